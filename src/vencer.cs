using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class vencer : MonoBehaviour
{
    public int egg;
    public int bugcoin;
    // Start is called before the first frame update
    void Start()
    {
        // A missing key reads as 0.
        egg = PlayerPrefs.GetInt("egg");
        bugcoin = PlayerPrefs.GetInt("bugcoin");
        StartCoroutine(comecar());
    }
    IEnumerator comecar()
    {
        yield return new WaitForSeconds(0.3f);
        // Adds to the totals read in Start, so any change saved during the pause is overwritten.
        egg = egg + 2000;
        PlayerPrefs.SetInt("egg", egg);
        bugcoin = bugcoin + 300;
        PlayerPrefs.SetInt("bugcoin", bugcoin);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
