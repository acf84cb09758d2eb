/*
 * Spawns a hero here when an arrow key is pressed after the cooldown, passing the key's trait
 * index to it through staticScript.trait.
 */
using UnityEngine;

public class controllerScript : MonoBehaviour
{
    public GameObject heroPrefab;
    public float respawnTime = 1.0f;
    public float thistime;
    public float cooldowntime = 2.0f;
    // Start is called before the first frame update
    void Start(){}

    private void spawn(int trait) {
        if (staticScript.amount < 5) {
            GameObject hero = Instantiate(heroPrefab);
            hero.transform.position = transform.position;
            // Only a real spawn restarts the cooldown; presses blocked by the five-hero cap do
            // not.
            thistime = 0;
            staticScript.trait = trait;
            staticScript.amount++;
        }
    }
    void Update(){
        thistime += Time.deltaTime;
        if (thistime > cooldowntime) {
            // Right, down, left and up map to sword, staff, bow and shield through all_trait.
            if (Input.GetKeyDown("right")) {
                spawn(0);
            }
            else if (Input.GetKeyDown("down")) {
                spawn(1);
            }
            else if (Input.GetKeyDown("left")) {
                spawn(2);
            }
            else if (Input.GetKeyDown("up")) {
                spawn(3);
            }
        }
    }
}
