using UnityEngine;
using UnityEngine.UI;

// This script is for the RandomAd game object that loads a random image (advertisement) for the medal screen.
public class RandomAd : MonoBehaviour
{
    /// <summary>
    /// An empty list throws when an ad is loaded, because index 0 is out of range.
    /// </summary>
    public Sprite[] AdList;
    /// <summary>
    /// The max is exclusive, so 3 sprites give 0, 1 or 2.
    /// </summary>
    public static int AdNumber;
    /// <summary>
    /// Static, so it is shared by every RandomAd. Setting it false makes the next Update pick a new
    /// ad.
    /// </summary>
    public static bool AdLoaded;

    // Start is called before the first frame update
    void Start()
    {
        // Make sure the script knows that an ad has not been loaded yet.
        AdLoaded = false;
    }

    // Update is called once per frame
    void Update()
    {
        // If an ad is not loaded, load one.
        if (AdLoaded == false)
        {
            // The ad will start at 0 and up depending on the amount of ads in the list.
            loadAd();
        }
    }

    // Load an ad from the sprite list.
    void loadAd()
    {
        // Get a random number.
        AdNumber = Random.Range(0, AdList.Length);
        // Reference the UI image component.
        gameObject.GetComponent<Image>().overrideSprite = AdList[AdNumber];
        // Since we have loaded an ad, we don't need to do it anymore.
        AdLoaded = true;
    }
}
