/*
 * Plays sound clips from button presses through the AudioSource on the same object. A saved
 * play-over setting decides whether a new press cuts off sounds that are still playing. Start
 * reads that setting from PlayerPrefs, writes 1 first if it is missing, and sets the toggle to
 * match. Escape or EndApplication quits the app, and GoToLink opens one of four store pages by
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScript : MonoBehaviour
{
    public AudioClip[] clip;
    public AudioClip[] sponsorSounds;
    /// <summary>
    /// Counts sponsor presses for the whole session and is never reset, so it drives the staged
    /// behaviour of ButtonSpondsoredPress.
    /// </summary>
    private int sponsorPressCount = 0;

    public Toggle poToggle;

    private AudioSource audioSource;

    public bool playOver = true;

    public GameObject gpArrow; 

    // Start is called before the first frame update
    void Start()
    {

        audioSource = this.gameObject.GetComponent<AudioSource>();

        gpArrow.SetActive(false);

        if (PlayerPrefs.HasKey("playOverLaughingKey"))
        {
            CheckSavedPlayOverToggle();
        }
        else
        {
            // On first launch play-over defaults to on.
            PlayerPrefs.SetInt("playOverLaughingKey", 1);
            CheckSavedPlayOverToggle();
        }

    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void EndApplication()
    {
        Application.Quit();
    }


    public void GoToLink(int i)
    {
        if (i == 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.farts&hl=en");
        }
        else if (i == 1)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.laughing");
        }
        else if(i == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sumnum");
        }
    }

    //Button press with i inside(instruction var).
    public void ButtonPress(int i)
    {
        if (!playOver)
        {
            audioSource.Stop();
        }
            // PlayOneShot layers over clips that are still playing unless the Stop above has run,
            // which is how play-over off cuts sounds short.
            audioSource.PlayOneShot(clip[i]);
    }

    //Plays the sponsor sounds in turn, then shows the arrow, then opens the store link
    public void ButtonSpondsoredPress()
    {
        if (!playOver)
        {
            audioSource.Stop();
        }

        // With 2 sponsor sounds, presses 1 and 2 play them, press 3 shows the arrow, and press 4
        // and every later press open the store link for index 0.
        if (sponsorPressCount < sponsorSounds.Length)
        {
            audioSource.PlayOneShot(sponsorSounds[sponsorPressCount]);
        }
        else if (sponsorPressCount == sponsorSounds.Length)
        {
            gpArrow.SetActive(true);
        }
        else if (sponsorPressCount > sponsorSounds.Length)
        {
            GoToLink(0);
        }

        sponsorPressCount++;    
    }    


    ////Toggle Play Over implementation
    public void PlayOverToggle()
    {
        // Stops the current sound whichever way the toggle moved, then saves the new mode.
        audioSource.Stop();
        if (poToggle.isOn)
        {
            playOver = true; 
            //save state
            PlayerPrefs.SetInt("playOverLaughingKey", 1);

        }
        else if (!poToggle.isOn)
        {
            playOver = false;
            //save state
            PlayerPrefs.SetInt("playOverLaughingKey", 0);
        }
    }

    //toggle check on start
    public void CheckSavedPlayOverToggle()
    {
        // Only 1 and 0 are handled, so any other stored value leaves playOver and the toggle as
        // they were.
        if (PlayerPrefs.GetInt("playOverLaughingKey") == 1)
        {
            playOver = true;
            poToggle.isOn = true;
        }
        else if(PlayerPrefs.GetInt("playOverLaughingKey") == 0)
        {
            playOver = false;
            poToggle.isOn = false;
        }
    }

    //Random button
    public void ButtonRandomPress()
    {
        if (!playOver)
        {
            audioSource.Stop();
        }
        // The int overload excludes clip.Length, so the index is always in range for a non-empty
        // array.
        int i = Random.RandomRange(0, clip.Length);
        audioSource.PlayOneShot(clip[i]);
    }


}
