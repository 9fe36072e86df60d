/*
 * Runs a 30-second clicking minigame. Each of four click handlers adds one egg to the session
 * count and to the saved total, and plays feedback animations. Each handler also advances the
 * shared anima_int counter, which chooses the chicken animation and sounds. Update runs the
 * countdown, then hides the click buttons and shows the exit button. It also refreshes the
 * displayed totals from PlayerPrefs every frame and raises the saved high score when the session
 * count reaches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class gerenciarminijogo1 : MonoBehaviour {

    public Text eggtx;
    public int egg;
    public int novoegg;
    public int highegg;
    public Text hightx;
    public Text novotx;
    public Animation galinha;
    public string anima1;
    public string anima2;
    public string anima3;
    public string anima4;
    public string anima5;
    public AudioSource ad1;
    public AudioSource ad2;
    public AudioSource ad3;
    public AudioSource ad4;
    public AudioSource ad5;
    /// <summary>
    /// Shared by all four click handlers, so their tiers advance one common cycle that runs from 0
    /// up to 25 and back to 0.
    /// </summary>
    public int anima_int;
    public Animation score1plus;
    public Animation score2;
    public float tempo;
    public Text tempotx;
    public AudioSource cli1;
    public AudioSource cli2;
    public AudioSource cli3;
    public AudioSource cli4;
    public AudioSource cli5;
    public Animation penas;
    /// <summary>
    /// bo1 to bo5 are hidden and botaosair is shown once the timer runs out, so scoring stops and
    /// sair becomes reachable.
    /// </summary>
    public GameObject bo1, bo2, bo3, bo4, bo5, botaosair;

    // Use this for initialization
    void Start () {

        // Countdown in seconds; Update subtracts frame time until it is no longer positive.
        tempo = 30;
        anima_int = 0;
    }
	
	public void click1 () {
        penas.GetComponent<Animation>().Play("penas1");
        score1plus.GetComponent<Animation>().Play("sobeponto");
        score2.GetComponent<Animation>().Play("ponto");
        // novoegg counts this session only, while egg is the saved running total. It is written to
        // PlayerPrefs right away because Update reloads egg from there every frame.
        novoegg = novoegg + 1;
        egg = egg + 1;
        PlayerPrefs.SetInt("egg", egg);
        // These checks are not else-if, so a click that moves the counter across a tier boundary
        // also runs the next tier. For example, at 4 the first block makes it 5, then the second
        // block runs and makes it 6. Both sets of sounds play, and the second Play call is the
        // last one issued.
        if(anima_int < 5)
        {
            cli4.GetComponent<AudioSource>().Play();
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima1);
            ad5.GetComponent<AudioSource>().Play();
        }
        if(anima_int >= 5 && anima_int < 10)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima2);
            ad2.GetComponent<AudioSource>().Play();
            cli3.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 10 && anima_int < 20)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima3);
            ad3.GetComponent<AudioSource>().Play();
            cli2.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 20 && anima_int < 25)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima4);
            ad1.GetComponent<AudioSource>().Play();
            cli1.GetComponent<AudioSource>().Play();
        }
        // Reaching 25 wraps the counter to 0 in the same click, so that click has already run the
        // 20 to 24 tier as well.
        if (anima_int >= 25)
        {
            anima_int = 0;
        }

    }

    /// <summary>
    /// Same scoring as click1, but each tier uses a different animation and sounds. The same
    /// fall-through between tiers applies.
    /// </summary>
    public void click2()
    {
        penas.GetComponent<Animation>().Play("penas1");
        score1plus.GetComponent<Animation>().Play("sobeponto");
        score2.GetComponent<Animation>().Play("ponto");
        novoegg = novoegg + 1;
        egg = egg + 1;
        PlayerPrefs.SetInt("egg", egg);
        if (anima_int < 5)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima2);
            ad4.GetComponent<AudioSource>().Play();
            cli1.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 5 && anima_int < 10)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima3);
            ad3.GetComponent<AudioSource>().Play();
            cli2.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 10 && anima_int < 20)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima4);
            ad2.GetComponent<AudioSource>().Play();
            cli4.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 20 && anima_int < 25)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima5);
            ad1.GetComponent<AudioSource>().Play();
            cli3.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 25)
        {
            anima_int = 0;
        }
    }

    /// <summary>
    /// Follows the same pattern with another animation rotation, starting from anima3.
    /// </summary>
    public void click3()
    {
        penas.GetComponent<Animation>().Play("penas1");
        score1plus.GetComponent<Animation>().Play("sobeponto");
        score2.GetComponent<Animation>().Play("ponto");
        novoegg = novoegg + 1;
        egg = egg + 1;
        PlayerPrefs.SetInt("egg", egg);
        if (anima_int < 5)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima3);
            ad2.GetComponent<AudioSource>().Play();
            cli5.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 5 && anima_int < 10)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima4);
            ad3.GetComponent<AudioSource>().Play();
            cli4.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 10 && anima_int < 20)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima5);
            ad4.GetComponent<AudioSource>().Play();
            cli1.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 20 && anima_int < 25)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima1);
            ad5.GetComponent<AudioSource>().Play();
            cli3.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 25)
        {
            anima_int = 0;
        }
    }

    /// <summary>
    /// Follows the same pattern, starting from anima4.
    /// </summary>
    public void click4()
    {
        penas.GetComponent<Animation>().Play("penas1");
        score1plus.GetComponent<Animation>().Play("sobeponto");
        score2.GetComponent<Animation>().Play("ponto");
        novoegg = novoegg + 1;
        egg = egg + 1;
        PlayerPrefs.SetInt("egg", egg);
        if (anima_int < 5)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima4);
            ad1.GetComponent<AudioSource>().Play();
            cli5.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 5 && anima_int < 10)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima5);
            ad2.GetComponent<AudioSource>().Play();
            cli4.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 10 && anima_int < 20)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima1);
            ad1.GetComponent<AudioSource>().Play();
            cli3.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 20 && anima_int < 25)
        {
            anima_int = anima_int + 1;
            galinha.GetComponent<Animation>().Play(anima2);
            cli2.GetComponent<AudioSource>().Play();
        }
        if (anima_int >= 25)
        {
            anima_int = 0;
        }
    }

    public void sair()
    {
        
        // Loads the scene named mainmenu, leaving this minigame.
        Application.LoadLevel("mainmenu");
    }

    // Update is called once per frame
    void Update () {
        if (tempo > 0 )
        {
            tempo = tempo - Time.deltaTime;
            // The "##" format rounds to whole seconds. A value that rounds to zero prints as an
            // empty string.
            tempotx.text= tempo.ToString("##");
        }
        else
        {

            // The else branch runs on every frame after time is up, so these calls repeat each
            // frame rather than once.
            galinha.GetComponent<Animation>().Play("dizzy");
            

            bo1.SetActive(false);
            bo2.SetActive(false);
            bo3.SetActive(false);
            bo4.SetActive(false);
            bo5.SetActive(false);
            tempotx.text = "end";


            botaosair.SetActive(true);
            
            penas.GetComponent<Animation>().Stop("penas1");

        }
        // The high score is read before it may be updated below, so a new record appears in hightx
        // on the following frame.
        highegg = PlayerPrefs.GetInt("highegg");
        hightx.text = highegg.ToString();
        novotx.text = "+ " +  novoegg.ToString();
        // Reloading egg here keeps the field equal to the saved total between clicks.
        egg = PlayerPrefs.GetInt("egg");
        eggtx.text = egg.ToString();

        // The check uses >=, so a tie rewrites the same value. For example, with a stored 12,
        // reaching 12 writes 12 and reaching 13 writes 13.
        if (novoegg >= highegg )
        {
            PlayerPrefs.SetInt("highegg", novoegg);
            
        }
    }
}
