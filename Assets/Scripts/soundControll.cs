using UnityEngine;

public class soundControll : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void muteSound()
    {
        // A saved soundOnOff of 0, or no saved value, allows toggling; any other value blocks it.
        if (PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            // Toggles, so repeated calls alternate pause and resume.
            AudioListener.pause = !AudioListener.pause;
        }
    }
    public void sound_() 
    {
        // Only resumes; never pauses.
        if(PlayerPrefs.GetInt("soundOnOff") == 0 && AudioListener.pause)
        {
            AudioListener.pause = false;         
        }         
    }    
}
