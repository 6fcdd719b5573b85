using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Splash : MonoBehaviour
{
    public bl_SceneLoader loader;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        // Holds the splash for 3.5 seconds of scaled time before loading the main menu.
        yield return new WaitForSeconds(3.5f);
        loader.LoadLevel("MainMenu");

    }
   
}
