/*
 * Moves an enemy left with a random trait, and ends the game once it passes the spawnpoint's x.
 */
using UnityEngine;
using static staticScript;

public class enemymove : MonoBehaviour
{
    public float speed = 2.0f;
    public GameObject spawnpoint;
    private Rigidbody2D rb;
    private string trait;
    public Sprite newSprite;
    public Sprite[] trait_sprite;
    private string[] all_trait = {"sword", "staff", "bow", "shield"};
    // Start is called before the first frame update
    void Start()
    {
        int r = Random.Range(0,4);
        rb = GetComponent<Rigidbody2D>();
        // Speed grows with the shared thetime, so with speed 2 and thetime 1.3 the enemy moves at
        // -3.3.
        rb.velocity = new Vector2(-speed-thetime,0);
        trait = all_trait[r];
        // trait_sprite must hold four sprites in all_trait order.
        GetComponent<SpriteRenderer>().sprite = trait_sprite[r];
        gameObject.tag = trait;
    }

    // Update is called once per frame
    void Update()
    {   
        if ((transform.position.x) < (spawnpoint.transform.position.x)) {
            lose = true;
            Destroy(gameObject);
        }
    }

}
