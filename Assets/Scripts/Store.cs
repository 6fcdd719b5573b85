/*
 * Runs a per-car upgrade shop whose levels, shown on sliders, are saved in PlayerPrefs under keys
 * built as car, "_shope_", shop, "_", item. Start shows the saved coin balance, and getData loads
 * the current car's first-item levels and prices. Mall receives UI events and reads the selected
 * object's name. Names starting "shope" select a shop and "shopeItem" selects an item. Any other
 * name is an upgrade press on the current shop and item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Store : MonoBehaviour
{
    [SerializeField] private Slider[] currentItemLevel = null;
    private int currentShope = 1;
    private int currentItem = 1;
    private int currentPlayer = 1;
    private int[] shope;
    private int[] shopeItem;
    private int[] itemType;
    
    private int totalCoins;
    [SerializeField] private Button[] shopButton = null;
    [SerializeField] private Text TotalCoin = null;
    [SerializeField] private Text[] updatePrice = null;
    /// <summary>
    /// Rows are picked by car number minus one and columns by level minus one, so car 2 at level 3
    /// shows 7000.
    /// </summary>
    private int[][] priceList = { new int[] { 1000, 2000, 3000, 4000, 5000 }, new int[] { 3000, 5000, 7000, 9000, 11000 }, new int[] { 5000, 8000, 11000, 14000, 17000 } };

    void Start()
    {
        totalCoins = PlayerPrefs.GetInt("Coin");
        TotalCoin.text = totalCoins + "";
    }

    public void getData()
    {

        // priceList has three rows, so only car numbers 1 to 3 index it.
        currentPlayer = CarSelection.carNumber;
        Debug.Log(currentPlayer + " currentPlayer");
        for (int i = 0; i < currentItemLevel.Length; i++)
        {
            // Slider i holds shop i+1, loaded from keys such as "2_shope_3_1".
            currentItemLevel[i].value = PlayerPrefs.GetInt(currentPlayer + "_shope_" + (i + 1) + "_" + 1);
            updatePrice[i].text = priceList[currentPlayer - 1][(int)currentItemLevel[i].value - 1] + "";
            
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void resetCurrentPlayerShop()
    {
        currentShope = 1;
    }

    public void Mall(BaseEventData eventData)
    {
        if (eventData.selectedObject == null)
        {
            return;
        }
        // "shope_2", for example, splits into prefix "shope" and id 2; int.Parse throws if the
        // second part is not a number.
        string name = eventData.selectedObject.name;
        string[] part = name.Split('_');
        int id = int.Parse(part[1]);
        if (part[0] == "shope")
        {
            currentShope = id;
            currentItemLevel[currentShope-1].value = PlayerPrefs.GetInt(currentPlayer + "_shope_" + currentShope + "_" + 1);
            // The chosen shop's button is drawn opaque and every other one at half alpha.
            for (int i = 1; i <= shopButton.Length; i++)
            {
                if (i == currentShope)
                {
                    shopButton[i -1].GetComponent<Image>().color = Color.white;
                }
                else
                {
                    shopButton[i -1].GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                }
            }
        }
        else if (part[0] == "shopeItem")
        {
            currentItem = id;
            // Switching item reloads the current shop's slider from that item's saved level.
            currentItemLevel[currentShope-1].value = PlayerPrefs.GetInt(currentPlayer + "_shope_" + currentShope + "_" + currentItem);
            Debug.Log(currentShope + "_" + currentItem);
        }
        else if (currentItem >= 1 && PlayerPrefs.GetInt(currentPlayer + "_shope_" + currentShope + "_" + (currentItem - 1)) > 4)
        {
            currentItemLevel[currentShope-1].value += 1;
            PlayerPrefs.SetInt(currentPlayer + "_shope_" + currentShope + "_" + currentItem, (int)currentItemLevel[currentShope-1].value);
        }
        else if (currentItem == 1)
        {
            // The price is read at the level before the upgrade, and coins are only taken below the
            // top level and when the balance covers it.
            if (currentItemLevel[currentShope - 1].value < priceList[currentPlayer - 1].Length && priceList[currentPlayer - 1][(int)currentItemLevel[currentShope - 1].value - 1] <= totalCoins)
            {
                // For car 1 at level 2 with 2500 coins, 2000 is taken, 500 remains and level 3 is
                // saved.
                totalCoins -= priceList[currentPlayer - 1][(int)currentItemLevel[currentShope - 1].value-1];
                // Saved under the same key Start reads.
                PlayerPrefs.SetInt("Coin", totalCoins);
                TotalCoin.text = totalCoins + "";
                currentItemLevel[currentShope-1].value +=1;
                PlayerPrefs.SetInt(currentPlayer + "_shope_" + currentShope + "_" + currentItem, (int)currentItemLevel[currentShope-1].value);
                // The shown price moves to the next level, which stays within the five prices.
                updatePrice[currentShope-1].text = priceList[currentPlayer - 1][(int)currentItemLevel[currentShope - 1].value - 1] + "";
            }
            else
            {
                Debug.Log("You have insufficent coin");
            }
            
        }
        else
        {
            // Reached when a later item is pressed before the previous item passed level 4.
            Debug.Log("First upgrade " + (currentItem-1));
        }

    }


}
