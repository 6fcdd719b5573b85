using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{
    [SerializeField] private Slider sfx;
    [SerializeField] private Slider music;

    // Start is called before the first frame update
    void Start()
    {
        // PlayerPrefs.GetFloat returns 0 when the key was never saved, so a first run starts both
        // sliders at 0.
        music.value = PlayerPrefs.GetFloat("VolumeLevel");
        sfx.value = PlayerPrefs.GetFloat("Sfx");

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void sfxHandler()
    {
        // Both sliders drive the same global AudioListener.volume, so the last one moved sets the
        // level.
        AudioListener.volume = sfx.value;
        PlayerPrefs.SetFloat("Sfx",sfx.value);
    }

    public void musicHandler()
    {
        AudioListener.volume = music.value;
        PlayerPrefs.SetFloat("VolumeLevel", music.value);
    }
}
