/*
 * Adds two audio sources to this object at runtime, one for the horn clip and one for the button
 * clip; the clips are read when addSoundToScene runs, so they must be assigned before it.
 */
using UnityEngine;

public class audioManager : MonoBehaviour
{
    [HideInInspector]
    public AudioClip hornSound;
    [HideInInspector]
    public AudioClip buttonSound;
    [HideInInspector]
    public AudioSource hornSoundSource;
    [HideInInspector]
    public AudioSource buttonSoundSource;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void addSoundToScene()
    {
        // Each call adds another pair of sources to the object.
        hornSoundSource = gameObject.AddComponent<AudioSource>();
        buttonSoundSource = gameObject.AddComponent<AudioSource>();
        hornSoundSource.clip = hornSound;
        buttonSoundSource.clip = buttonSound;
        hornSoundSource.rolloffMode = AudioRolloffMode.Custom;
        buttonSoundSource.rolloffMode = AudioRolloffMode.Custom;
        hornSoundSource.Stop();
        buttonSoundSource.Stop();
    }
}
