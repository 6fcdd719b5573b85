/*
 * Drives the integer parameter "gateOpen" on the Animator of every left and right gate object at
 * once. The value comes from held keys (A sets 1, B sets 2, C sets 0) checked each frame, or from
 * any value passed to gateState. Start first gathers both arrays into gateContainer.
 */
using UnityEngine;

public class GateAnimation : MonoBehaviour
{
  public GameObject[]  lGate;
  public GameObject[] rGate;
  private GameObject[][] gateContainer = new GameObject[2][];
  
  void Start()
    {
        gateContainer[0] = lGate;
        gateContainer[1] = rGate;
    }
   void Update()
    {
    if (Input.GetKey(KeyCode.A))
        {
            animateGate("gateOpen", 1);
        }
        if (Input.GetKey(KeyCode.B))
        {
            animateGate("gateOpen", 2);
        }
        if (Input.GetKey(KeyCode.C))
        {
            animateGate("gateOpen", 0);
        }
    }
  
 private void animateGate(string intName, int value)
    {
        for (int i = 0; i < gateContainer.Length; i++)
        {     
            for (int j = 0; j < gateContainer[i].Length; j++)
            {
                // Each gate object needs an Animator, or GetComponent returns null and this call
                // throws.
                gateContainer[i][j].GetComponent<Animator>().SetInteger(intName, value);
            
            }
            
        }
        
        
    }
  public void gateState(int state)
    {
        animateGate("gateOpen", state);
    }
}
