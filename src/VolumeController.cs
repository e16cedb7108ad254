using UnityEngine;
using UnityEngine.UI;

public class VolumeController : MonoBehaviour
{
    public Slider volumeSlider;
    public AudioSource audioSource;
    // Start est appelé avant le premier frame update
    void Start()
    {
        // Set before the listener is added, so this first value never calls SetVolume.
        volumeSlider.value = audioSource.volume;
        volumeSlider.onValueChanged.AddListener(SetVolume);

    }

    void SetVolume(float volume)
    {
        audioSource.volume = volume;
    }
}
