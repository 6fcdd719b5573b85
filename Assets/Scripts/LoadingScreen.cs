/*
 * Keeps its object across scene loads and, on waking, zeroes the stored UINumber and FirstLogin
 * preferences.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{

    public Texture loadingTexture;


    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        PlayerPrefs.SetInt("UINumber", 0);
        PlayerPrefs.SetInt("FirstLogin", 0);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
