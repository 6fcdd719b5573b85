using UnityEngine;

public class CarSelection : MonoBehaviour
{
    /// <summary>
    /// The chosen car, read by the store: the first car (1) until another is chosen.
    /// </summary>
    public static int carNumber = 1;
}
