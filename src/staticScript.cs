/*
 * Holds game state shared statically across scripts and scenes, reset by gameflowScript and
 * toplay.
 */
using UnityEngine;

public class staticScript : MonoBehaviour
{
    public static int trait;
    public static string[] all_trait = {"sword", "staff", "bow", "shield"};
    public static float thetime = 1;
    public static int score = 0;
    public static bool lose = false;
    public static int amount = 0;
}
