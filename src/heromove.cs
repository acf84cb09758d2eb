using UnityEngine;
using static staticScript;

public class heromove : MonoBehaviour
{
    public float speed = 1.0f;
    private Rigidbody2D rb;
    private bool used;
    public string trait;
    public Sprite[] trait_sprite;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(speed,0);
        // Copies the trait chosen by the key press; the index must stay within 0 to 3.
        trait = all_trait[staticScript.trait];
        GetComponent<SpriteRenderer>().sprite = trait_sprite[staticScript.trait];
        gameObject.tag = trait;
    }
    //collision detection
    //destroy the hero
    void OnCollisionEnter2D(Collision2D other){
        // A solid collision removes the hero and frees one slot under the cap of five.
        if (used) return;
        used = true;
        Destroy(gameObject);
        staticScript.amount--;
    }
    //trigger detection
    //destroy the hero; if it beats the other object,
    //destroy that one too and score plus 1, otherwise speed up
    void OnTriggerEnter2D(Collider2D collision) {
        // The hero is always used up on a trigger contact, whether it wins or loses.
        if (used) return;
        used = true;
        Destroy(gameObject);
        staticScript.amount--;
        // Compares tags, so both objects must carry one of the four trait tags.
        if (check_win(this.gameObject.tag, collision.gameObject.tag)) {
            Destroy(collision.gameObject);
            staticScript.score += 1;
        }
        else{
            // A loss, including a tie between equal traits, speeds up later enemies by 0.1.
            thetime += 0.1f;
        }
    }
    //check if the two object wins
    //game logic:
    //sword > staff > bow > shield > sword
    private bool check_win(string htrait, string etrait) {
        // A four-step cycle: each trait beats exactly one other and loses to exactly one.
        if ((htrait == "sword" && etrait == "staff")
         || (htrait == "staff" && etrait == "bow")
         || (htrait == "bow" && etrait == "shield")
         || (htrait == "shield" && etrait == "sword")) {
             return true;
        }
        else {
            return false;
        } 
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
