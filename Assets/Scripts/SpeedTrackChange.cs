/*
 * Replaces the poster's material with the speedMaterial entry at the index given to cgangeMat.
 */
using UnityEngine;

public class SpeedTrackChange : MonoBehaviour
{
   
   [SerializeField] Material[] speedMaterial;
   [SerializeField] GameObject poster;
   public void cgangeMat(int matNumber)
    {

        poster.GetComponent<Renderer>().material = speedMaterial[matNumber];
    }
}
