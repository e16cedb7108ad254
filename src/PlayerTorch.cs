/*
 * Toggles the Light on this object between intensity 5 and 0 each time the a key is pressed.
 */
using UnityEngine;

public class PlayerTorch : MonoBehaviour
{
    public bool flashOn = false;

    public Light torch;
    public void Awake()
    {
        // Replaces any torch assigned in the Inspector with this object's own Light.
        torch = GetComponent<Light>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown("a"))
        {
            flashOn = !flashOn;
        }

        if(flashOn == true)
        {
            torch.intensity = 5f;
        }
        else
        {
            torch.intensity = 0;
        }
        
    }
}
