/*
 * Shows and selects one unlockable item whose state lives in PlayerPrefs. Update restyles the
 * label and art from stored values every frame, and usar records this item as the selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class GERMASK : MonoBehaviour {

    public int tipomask;
    public int numero;
    public Text status;
    public int locked;
    public string nomestring;
    public string nomestringtipo;
    public Image arte;
    // Use this for initialization
    void Start () {
		
	}
    public void usar()
    {
        if (locked == 2)
        {
            PlayerPrefs.SetInt(nomestringtipo, numero);
        }
    }

    // Update is called once per frame
    void Update () {
        tipomask =  PlayerPrefs.GetInt(nomestringtipo);
        // The lock key is nomestring with numero appended. Only the stored value 2 counts as
        // unlocked; any other value, including a missing key read as 0, shows LOCKED.
        locked = PlayerPrefs.GetInt(nomestring + numero);
        if (locked == 2)
        {


            arte.color = Color.white;
            if (tipomask == numero)
            {
                status.text = "IN USE";
                status.color = Color.blue;
            }
            if(tipomask != numero)
            {
                status.text = "UNLOCKED";
                status.color = Color.white;
            }

        }


        else
        {
            status.text = "LOCKED";
            status.color = Color.yellow;
            arte.color = Color.black;
        }

    }
}
