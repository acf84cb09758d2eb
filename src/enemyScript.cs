using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static staticScript;

public class enemyScript : MonoBehaviour
{
    public GameObject enemyPrefab;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(enemywave());
    }
    private void spawn(){
        GameObject enemy = Instantiate(enemyPrefab);
        enemy.transform.position = transform.position;
        // Each spawn adds 0.1 to the shared speed bonus, so later enemies move faster.
        thetime += 0.1f;
        
    }
    IEnumerator enemywave() {
        while (!lose) {
            // Integer bounds give a whole-second wait of 1 to 4; the upper bound 5 is never
            // reached.
            yield return new WaitForSeconds(Random.Range(1,5));
            spawn();
        }
    }
}
