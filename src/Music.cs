/*
 * Ties a volume slider to the AudioSource on the object named music, loads the saved volume into
 * both, and saves every slider change under the Volumen key.
 */
using UnityEngine;
using UnityEngine.UI;

public class Music : MonoBehaviour
{
    public Slider sliderVolumen;
    void Start()
    {
        AudioSource audioSource = GameObject.Find("music").GetComponent<AudioSource>();

        if(sliderVolumen != null && audioSource != null)
        {
            // Load saved volume
            sliderVolumen.value = PlayerPrefs.GetFloat("Volumen", 0.5f);
            audioSource.volume = sliderVolumen.value;
            
            // Add listener for changes in slider
            sliderVolumen.onValueChanged.RemoveListener(CambiarVolumen);
            sliderVolumen.onValueChanged.AddListener(CambiarVolumen);
        }
    }

    public void CambiarVolumen(float nuevoVolumen)
    {
        // Get the audio source component
        AudioSource audioSource = GameObject.Find("music").GetComponent<AudioSource>();

        if(audioSource!= null)
        {
            // Change the volume
            audioSource.volume = nuevoVolumen;

            // Save the volume
            PlayerPrefs.SetFloat("Volumen", nuevoVolumen);
        }           
    }
    /// <summary>
    /// Runs on every enable, so re-enabling the object resyncs the slider with the last saved
    /// volume.
    /// </summary>
    void OnEnable()
    {
        if(sliderVolumen != null)
        {
            sliderVolumen.value = PlayerPrefs.GetFloat("Volumen", 0.5f);
            sliderVolumen.onValueChanged.RemoveListener(CambiarVolumen);
            sliderVolumen.onValueChanged.AddListener(CambiarVolumen);
        }
    }
}
