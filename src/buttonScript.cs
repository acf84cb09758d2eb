using UnityEngine;
using UnityEngine.UI;

public class buttonScript : MonoBehaviour
{
    public GameObject imageDisplay;
    public Texture image;
    public void DisplayImage(Texture texture)
    {
        // Assumes imageDisplay carries a RawImage; without one GetComponent returns null and this
        // throws.
        imageDisplay.GetComponent<RawImage>().texture = texture;
    }
    // Start is called before the first frame update
    void Start()
    {
        DisplayImage(image);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
