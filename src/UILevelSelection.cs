/*
 * Drives the level selection screen. Start resets the time scale, makes sure an unlocked-level
 * count exists in PlayerPrefs and asks the ad component to load an interstitial. Update then hides
 * one lock object per unlocked level every frame and mirrors the SoundValue setting onto the
 * button sound object. The lock objects also act as the gate: each handler from two to Ten loads
 * its scene only while its lock is inactive. Every handler first plays the click sound and asks
 * the ad component to show and then load an interstitial. Picking a level stores its number under
 * levelNumber, which the in-level controller reads for the briefing, unlocking and the next-level
 * button.
 */
using UnityEngine;

public class UILevelSelection : MonoBehaviour
{
    public GameObject truck;
    public GameObject btnSound;
    /// <summary>
    /// Must carry an AndroidGoogleAdsExample component, because Start and every click handler fetch
    /// it with GetComponent and call it directly; a missing component makes those calls throw.
    /// </summary>
    public GameObject ADMOB;

    int unLockedLevels;
    int levelNo;
    /// <summary>
    /// There is one lock object for each level from 2 to 10, and level 1 has none. Update only ever
    /// deactivates them, so a lock stays as the scene placed it until the stored count reaches its
    /// level.
    /// </summary>
    public GameObject lock2;
    public GameObject lock3;
    public GameObject lock4;
    public GameObject lock5;
    public GameObject lock6;
    public GameObject lock7;
    public GameObject lock8;
    public GameObject lock9;
    public GameObject lock10;
    /// <summary>
    /// Hidden in Start and shown only after a level load has been requested, while this scene is
    /// still on screen.
    /// </summary>
    public GameObject loading;
    void Start()
    {
        // Reset the time scale, which the in-game screens set to 0 while a level is paused, failed
        // or completed, so this scene never starts frozen.
        Time.timeScale = 1;
        // PlayerPrefs.GetInt returns 0 for a missing key, so 0 means nothing has been unlocked
        // yet, and 1 is written so that only level 1 is open. The field keeps the 0 that was read
        // before the write.
        unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
        if (unLockedLevels == 0)
        {
            PlayerPrefs.SetInt("unlockedLevels", 1);
        }
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        loading.gameObject.SetActive(false);
    }

    void Update()
    {
        // A count of 1 keeps every lock visible. Counts of 10 and up (UINController stores 11
        // after level 10) hide every lock.
        if (PlayerPrefs.GetInt("unlockedLevels") == 1)
        {
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 2)
        {
            // Each branch hides the locks of levels 2 up to the count. For example, a count of 4
            // hides lock2, lock3 and lock4 and leaves lock5 to lock10 as they are. The value is
            // read again every frame, so a count raised while this scene runs shows on the next
            // frame. Values below 1 match no branch.
            lock2.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 3)
        {
            lock2.gameObject.SetActive(false);
            lock3.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 4)
        {
            lock2.gameObject.SetActive(false);
            lock3.gameObject.SetActive(false);
            lock4.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 5)
        {
            lock2.gameObject.SetActive(false);
            lock3.gameObject.SetActive(false);
            lock4.gameObject.SetActive(false);
            lock5.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 6)
        {
            lock2.gameObject.SetActive(false);
            lock3.gameObject.SetActive(false);
            lock4.gameObject.SetActive(false);
            lock5.gameObject.SetActive(false);
            lock6.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 7)
        {
            lock2.gameObject.SetActive(false);
            lock3.gameObject.SetActive(false);
            lock4.gameObject.SetActive(false);
            lock5.gameObject.SetActive(false);
            lock6.gameObject.SetActive(false);
            lock7.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 8)
        {
            lock2.gameObject.SetActive(false);
            lock3.gameObject.SetActive(false);
            lock4.gameObject.SetActive(false);
            lock5.gameObject.SetActive(false);
            lock6.gameObject.SetActive(false);
            lock7.gameObject.SetActive(false);
            lock8.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 9)
        {
            lock2.gameObject.SetActive(false);
            lock3.gameObject.SetActive(false);
            lock4.gameObject.SetActive(false);
            lock5.gameObject.SetActive(false);
            lock6.gameObject.SetActive(false);
            lock7.gameObject.SetActive(false);
            lock8.gameObject.SetActive(false);
            lock9.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") >= 10)
        {
            lock2.gameObject.SetActive(false);
            lock3.gameObject.SetActive(false);
            lock4.gameObject.SetActive(false);
            lock5.gameObject.SetActive(false);
            lock6.gameObject.SetActive(false);
            lock7.gameObject.SetActive(false);
            lock8.gameObject.SetActive(false);
            lock9.gameObject.SetActive(false);
            lock10.gameObject.SetActive(false);
        }

        // SoundValue 0 deactivates the button sound object, and an AudioSource on an inactive
        // object does not play, so the click handlers stay silent. A value of 1 reactivates it,
        // and any other value leaves it unchanged.
        if (PlayerPrefs.GetInt("SoundValue")==0)
        {
            btnSound.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            btnSound.gameObject.SetActive(true);
        }
    }


    public void OnBackClick()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Level 1 has no lock object, so this handler loads Level1 without any check.
    /// </summary>
    public void OnOne()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        Application.LoadLevel("Level1");
        // Application.LoadLevel switches scenes only after the current frame ends, so this write
        // and the overlay still run here. levelNumber is stored before the level's controller
        // reads it in Start.
        PlayerPrefs.SetInt("levelNumber", 1);
        loading.gameObject.SetActive(true);
    }
    /// <summary>
    /// Unity button click events bind these public handlers by method name, so renaming any of them
    /// means rebinding it in the scene.
    /// </summary>
    public void two()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        // The click sound and the ad calls above run even when the level is locked. Only the scene
        // load, the stored number and the loading overlay depend on lock2 being inactive.
        if (lock2.activeSelf)
        {

        }
        else
        {
            Application.LoadLevel("Level2");
            PlayerPrefs.SetInt("levelNumber", 2);
            loading.gameObject.SetActive(true);
        }

    }

    public void three()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (lock3.activeSelf)
        {

        }
        else
        {
            Application.LoadLevel("Level3");
            PlayerPrefs.SetInt("levelNumber", 3);
            loading.gameObject.SetActive(true);
        }
    }
        public void four()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (lock4.activeSelf)
        { 

        }
        else
        {
            Application.LoadLevel("Level4");
            PlayerPrefs.SetInt("levelNumber", 4);
            loading.gameObject.SetActive(true);
        }
        }
        public void five()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (lock5.activeSelf)
        {
 
        }
        else
        {
            Application.LoadLevel("Level5");
            PlayerPrefs.SetInt("levelNumber", 5);
            loading.gameObject.SetActive(true);
        }
    }
        public void six()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (lock6.activeSelf)
        {

        }
        else
        {
            Application.LoadLevel("Level6");
            PlayerPrefs.SetInt("levelNumber", 6);
            loading.gameObject.SetActive(true);
        }
    }
        public void seven()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (lock7.activeSelf)
        {

        }
        else
        {
            Application.LoadLevel("Level7");
            PlayerPrefs.SetInt("levelNumber", 7);
            loading.gameObject.SetActive(true);
        }
    }
        public void eight()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (lock8.activeSelf)
        {

        }
        else
        {
            Application.LoadLevel("Level8");
            PlayerPrefs.SetInt("levelNumber", 8);
            loading.gameObject.SetActive(true);
        }
    }
        public void Nine()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (lock9.activeSelf)
        {

        }
        else
        {
            Application.LoadLevel("Level9");
            PlayerPrefs.SetInt("levelNumber", 9);
            loading.gameObject.SetActive(true);
        }
    }
        public void Ten()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        // Same lock-gated pattern as two, with 10 as both the scene suffix and the stored number.
        if (lock10.activeSelf)
        {

        }
        else
        {
            Application.LoadLevel("Level10");
            PlayerPrefs.SetInt("levelNumber", 10);
            loading.gameObject.SetActive(true);
        }
    }
}
