/*
 * Runs the main menu. Start initializes Unity Ads and asks the ad component to load an
 * interstitial. Every frame, Update opens the exit panel on the Escape key and keeps the sound
 * icons in step with the stored SoundValue. OnSound flips SoundValue between 1 and 0, and Update
 * turns the stored value back into the isSound flag and the visibility of SoundCross and btnSound.
 * The remaining handlers load level selection, open store pages, and open, confirm or dismiss the
 * exit panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UIMainMenuController : MonoBehaviour
{
    public GameObject MainPanel;
    /// <summary>
    /// Static, so it outlives scene loads, but Update rewrites it from SoundValue every frame: 0
    /// gives true and 1 gives false.
    /// </summary>
    private static bool isSound = true;
    public GameObject btnSound;
    public GameObject ADmob;
    public GameObject SoundCross;

    public GameObject exitPanel;

    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        ADmob.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitPanel.gameObject.SetActive(true);
            MainPanel.gameObject.SetActive(false);
            // Escape follows the same path as onExit, except that it plays no click sound.
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
        if (PlayerPrefs.GetInt("SoundValue")==1)
        {
            isSound = false;
            SoundCross.gameObject.SetActive(false);
            btnSound.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("SoundValue") == 0)
        {
            isSound = true;
            SoundCross.gameObject.SetActive(true);
            btnSound.gameObject.SetActive(false);
        }
    }
    public void OnSound()
    {
        btnSound.GetComponent<AudioSource>().Play();

        // Example: with SoundValue 0, isSound is true, so a tap stores 1 and hides SoundCross. The
        // next Update then sets isSound to false and activates btnSound.
        if (isSound)
        {
            isSound = false;
            PlayerPrefs.SetInt("SoundValue", 1);
            SoundCross.gameObject.SetActive(false);
            Debug.Log("ONN");
        }
        else if (!isSound)
        {
            isSound = true;
            PlayerPrefs.SetInt("SoundValue",0);
            SoundCross.gameObject.SetActive(true);
            Debug.Log("Off");
        }
    }
    public void OnPlay()
    {
        // The scene switch waits for the end of the frame, so the click sound and the interstitial
        // call below still run.
        Application.LoadLevel("LevelSelection");
        btnSound.GetComponent<AudioSource>().Play();
        ADmob.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();

    }
    public void RateUs()
    {
        btnSound.GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truckdriver3d.army.base");
    }

    //exit panel buttons Functions
    public void OnExitYes()
    {

        btnSound.GetComponent<AudioSource>().Play();

        Application.Quit();
    }
    public void OnExitNo()
    {
        btnSound.GetComponent<AudioSource>().Play();
        exitPanel.gameObject.SetActive(false);
        MainPanel.SetActive(true);
    }
    public void onExit() 
    { 
      btnSound.GetComponent<AudioSource>().Play();
       exitPanel.gameObject.SetActive(true);
       MainPanel.gameObject.SetActive(false);
       if(Advertisement.IsReady())
       { 
           Advertisement.Show(); 
       } 
   }
    public void OnMore()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
        
}
