/*
 * Controls the in-level screen. Start looks up the truck, its body, the front wheels, the troop
 * sound and the main camera by name or tag, and reads the current level number. Update waits for
 * the static GamePlayValues flags to report a failed or completed level; it then freezes time and
 * swaps to the matching result panel, and on completion it raises the unlocked-level count. Button
 * handlers pause and resume, restart, return to the menu, go to the next level, open and close the
 * briefing, switch between two camera presets, and set the public movement flags while the drive
 * buttons are held. levelNumber and unlockedLevels in PlayerPrefs are shared with the level
 * selection screen.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UINController : MonoBehaviour
{
    GameObject troopSound;
    /// <summary>
    /// Set to 1 by OnPauseClick when it mutes the troop sound, so OnResumeClick turns that sound
    /// back on only if it had been playing.
    /// </summary>
    int troop;
    public GameObject RaceSound;
    GameObject Truck;
    GameObject TruckBody;
    GameObject fr;
    GameObject fl;
    public GameObject cameraView;
    /// <summary>
    /// Starts at 1, so the first OnCameraClick applies the close preset. Each click then alternates
    /// the value between 1 and 0.
    /// </summary>
    int timesclick = 1;
    /// <summary>
    /// Latch for the result handling in Update. Whichever of fail or complete is seen first sets
    /// it, and nothing in this class clears it. So the result block runs once per loaded instance
    /// of this component, and the other result block is skipped from then on.
    /// </summary>
    bool isAd;
    /// <summary>
    /// Static, so it keeps its value across scene loads; the menu and restart handlers clear it
    /// before loading.
    /// </summary>
    public static bool ispause = false;
    GameObject mainCamera;
    public GameObject ADMOB;
    public GameObject levelCompleteSound;
    public GameObject levelFailSound;
    public GameObject BtnSound;
    public GameObject PausePanel;
    public GameObject CompletePanel;
    public GameObject FailPanel;
    public GameObject GamePanel;
    /// <summary>
    /// Held-button state: each Down handler sets its flag and the matching Up handler clears it.
    /// </summary>
    public bool isMoveForward = false;
    public bool isMoveBackward = false;
    public bool isMoveRight = false;
    public bool isMoveLeft = false;
    int unLockedLevels;
    int levelNo;
    public GameObject BriefScreen;
    public GameObject L1;
    public GameObject L2;
    public GameObject L3;
    public GameObject L4;
    public GameObject L5;
    public GameObject L6;
    public GameObject L7;
    public GameObject L8;
    public GameObject L9;
    public GameObject L10;

    /// <summary>
    /// Keeps the unlock step in Update to a single run per instance.
    /// </summary>
    bool islevel = true;

    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns null when no active object has the given name. Each of these
        // objects must therefore exist and be active when the scene starts, because the handlers
        // below use them without checks.
        troopSound = GameObject.Find("TroopsLoading");
        Truck = GameObject.Find("Army Truck 2");
        TruckBody = GameObject.Find("MilitaryTruckBody");
        fr = GameObject.Find("FR");
        fl = GameObject.Find("FL");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        levelNo = PlayerPrefs.GetInt("levelNumber");
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        // The banner is requested only if the pause panel starts hidden.
        if(!PausePanel.activeSelf)
        {
            ADMOB.GetComponent<AndroidGoogleAdsExample>().CreateBannerUpperCneter();
        }
    
    }
    // Update is called once per frame
    void Update()
    {
        // Both result blocks mute the camera's audio, call B1Hide, show a Unity ad when IsReady
        // allows it, and deactivate the truck and every panel except their own.
        if (GamePlayValues.isLevelFailed == true && !isAd)
        {
            isAd = true;
            mainCamera.GetComponent<AudioSource>().enabled = false;
            ADMOB.GetComponent<AndroidGoogleAdsExample>().B1Hide();
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            Debug.Log("LevelFail");
            // A time scale of 0 freezes physics and anything timed by deltaTime behind the result
            // panel; menu, restart, resume, next and the brief's cross set it back to 1.
            Time.timeScale = 0;
            GamePanel.gameObject.SetActive(false);
            BriefScreen.SetActive(false);
            PausePanel.gameObject.SetActive(false);
            CompletePanel.gameObject.SetActive(false);
            FailPanel.gameObject.SetActive(true);
            Truck.gameObject.SetActive(false);
        }
        if (GamePlayValues.isLevelCompleted == true && !isAd)
        {
            isAd = true;
            mainCamera.GetComponent<AudioSource>().enabled = false;
            // Only the completed path also mutes the troop sound.
            troopSound.GetComponent<AudioSource>().enabled = false;
            ADMOB.GetComponent<AndroidGoogleAdsExample>().B1Hide();
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            Time.timeScale = 0;
            GamePanel.gameObject.SetActive(false);
            BriefScreen.SetActive(false);
            PausePanel.gameObject.SetActive(false);
            FailPanel.gameObject.SetActive(false);
            CompletePanel.gameObject.SetActive(true);
            Truck.gameObject.SetActive(false);
            levelCompleteSound.GetComponent<AudioSource>().enabled = true;
            if (islevel)
            {
                islevel = false;
                levelNo = PlayerPrefs.GetInt("levelNumber");
                // Each branch raises unlockedLevels to one past the completed level, but only when
                // the stored count is not already higher. Finishing level 3 with a count of 2, 3
                // or 4 stores 4, while a count of 7 skips every branch, so replaying an earlier
                // level never lowers progress. Because && binds tighter than ||, levelNumber 0
                // takes this branch whatever the count is, while level 1 needs a count of at most
                // 2.
                if (PlayerPrefs.GetInt("levelNumber") == 0 || PlayerPrefs.GetInt("levelNumber") == 1
                   && PlayerPrefs.GetInt("unlockedLevels") <= 2)
                {
                    PlayerPrefs.SetInt("levelNumber", 1);
                    PlayerPrefs.SetInt("unlockedLevels", 2);
                }
                else if (PlayerPrefs.GetInt("levelNumber") == 2
                    && PlayerPrefs.GetInt("unlockedLevels") <= 3)
                {
                    PlayerPrefs.SetInt("levelNumber", 2);
                    PlayerPrefs.SetInt("unlockedLevels", 3);
                }

                else if (PlayerPrefs.GetInt("levelNumber") == 3
                    && PlayerPrefs.GetInt("unlockedLevels") <= 4)
                {
                    PlayerPrefs.SetInt("levelNumber", 3);
                    PlayerPrefs.SetInt("unlockedLevels", 4);
                }
                else if (PlayerPrefs.GetInt("levelNumber") == 4
                    && PlayerPrefs.GetInt("unlockedLevels") <= 5)
                {
                    PlayerPrefs.SetInt("levelNumber", 4);
                    PlayerPrefs.SetInt("unlockedLevels", 5);
                }
                else if (PlayerPrefs.GetInt("levelNumber") == 5
                   && PlayerPrefs.GetInt("unlockedLevels") <= 6)
                {
                    PlayerPrefs.SetInt("levelNumber", 5);
                    PlayerPrefs.SetInt("unlockedLevels", 6);
                }
                else if (PlayerPrefs.GetInt("levelNumber") == 6
                   && PlayerPrefs.GetInt("unlockedLevels") <= 7)
                {
                    PlayerPrefs.SetInt("levelNumber", 6);
                    PlayerPrefs.SetInt("unlockedLevels", 7);
                }
                else if (PlayerPrefs.GetInt("levelNumber") == 7
                   && PlayerPrefs.GetInt("unlockedLevels") <= 8)
                {
                    PlayerPrefs.SetInt("levelNumber", 7);
                    PlayerPrefs.SetInt("unlockedLevels", 8);
                }
                else if (PlayerPrefs.GetInt("levelNumber") == 8
                   && PlayerPrefs.GetInt("unlockedLevels") <= 9)
                {
                    PlayerPrefs.SetInt("levelNumber", 8);
                    PlayerPrefs.SetInt("unlockedLevels", 9);
                }
                else if (PlayerPrefs.GetInt("levelNumber") == 9
                   && PlayerPrefs.GetInt("unlockedLevels") <= 10)
                {
                    PlayerPrefs.SetInt("levelNumber", 9);
                    PlayerPrefs.SetInt("unlockedLevels", 10);
                }
                else if (PlayerPrefs.GetInt("levelNumber") == 10
                   && PlayerPrefs.GetInt("unlockedLevels") <= 11)
                {
                    PlayerPrefs.SetInt("levelNumber", 10);
                    PlayerPrefs.SetInt("unlockedLevels", 11);
                }

            }
        }

        // Logs on every frame, including while the game is paused, because Update keeps running at
        // a time scale of 0.
        Debug.Log("levelNumber =========== "+PlayerPrefs.GetInt("levelNumber"));
    }

    public void OnMenuClick()
    {
        
        // The statics and the time scale are cleared before leaving, because a scene load resets
        // neither of them.
        ispause = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.isLevelCompleted = false;
        Time.timeScale = 1;
        BtnSound.GetComponent<AudioSource>().Play();
        Application.LoadLevel("MainMenu");
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
    }

    public void OnRestartClick()
    {
       
        // Without this reset, the reloaded level's controller would see the old result on its
        // first Update and open the result panel again.
        ispause = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.isLevelCompleted = false;
        Truck.gameObject.SetActive(true);
        Time.timeScale = 1;
        // Application.loadedLevel is the current scene's build index, so this reloads the same
        // level. The panel changes below still run in the outgoing scene until the frame ends.
        Application.LoadLevel(Application.loadedLevel);
        PausePanel.gameObject.SetActive(false);
        CompletePanel.gameObject.SetActive(false);
        BriefScreen.SetActive(false);
        FailPanel.gameObject.SetActive(false);
        BtnSound.GetComponent<AudioSource>().Play();
        
    }

    public void OnResumeClick()
    {
        ispause = false;
        ADMOB.GetComponent<AndroidGoogleAdsExample>().B1Show();
        // The troop sound is restored only when OnPauseClick found it enabled and muted it.
        if (troop == 1)
        {
            troop = 0;
            troopSound.GetComponent<AudioSource>().enabled = true;
        }
        Truck.gameObject.SetActive(true);
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.isLevelCompleted = false;
        Time.timeScale = 1;
        GamePanel.gameObject.SetActive(true);
        PausePanel.gameObject.SetActive(false);
        BriefScreen.SetActive(false);
        CompletePanel.gameObject.SetActive(false);
        FailPanel.gameObject.SetActive(false);
        BtnSound.GetComponent<AudioSource>().Play();
        
    }

    public void OnNextClick()
    {
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.isLevelCompleted = false;
        Truck.gameObject.SetActive(true);
        BtnSound.GetComponent<AudioSource>().Play();
        GamePanel.SetActive(true);
        CompletePanel.SetActive(false);
        BriefScreen.SetActive(false);
        FailPanel.SetActive(false);
        Time.timeScale = 1;
     
          // The panels and the time scale are restored before this chain runs. When levelNumber is
          // 10, or any value outside 0 to 9, no scene loads and the current level carries on with
          // the game panel showing. levelNumber 0, the PlayerPrefs default, counts as level 1 and
          // leads to Level2.
          if (PlayerPrefs.GetInt("levelNumber") == 0 || PlayerPrefs.GetInt("levelNumber") == 1)
            {
                Application.LoadLevel("Level2");
                PlayerPrefs.SetInt("levelNumber", 2);
            }
            else if (PlayerPrefs.GetInt("levelNumber") == 2)
            {
                Application.LoadLevel("Level3");
                PlayerPrefs.SetInt("levelNumber", 3);
            }

            else if (PlayerPrefs.GetInt("levelNumber") == 3)
            {
                Application.LoadLevel("Level4");
                PlayerPrefs.SetInt("levelNumber", 4);
            }
            else if (PlayerPrefs.GetInt("levelNumber") == 4)
            {
                Application.LoadLevel("Level5");
                PlayerPrefs.SetInt("levelNumber", 5);
            }
            else if (PlayerPrefs.GetInt("levelNumber") == 5)
            {
                Application.LoadLevel("Level6");
                PlayerPrefs.SetInt("levelNumber", 6);
            }
            else if (PlayerPrefs.GetInt("levelNumber") == 6)
            {
                Application.LoadLevel("Level7");
                PlayerPrefs.SetInt("levelNumber", 7);
            }
            else if (PlayerPrefs.GetInt("levelNumber") == 7)
            {
                Application.LoadLevel("Level8");
                PlayerPrefs.SetInt("levelNumber", 8);
            }
            else if (PlayerPrefs.GetInt("levelNumber") == 8)
            {
                Application.LoadLevel("Level9");
                PlayerPrefs.SetInt("levelNumber", 9);
            }
            else if (PlayerPrefs.GetInt("levelNumber") == 9)
            {
                Application.LoadLevel("Level10");
                PlayerPrefs.SetInt("levelNumber", 10);
            }
            
        
    }

    public void OnPauseClick()
    {
        // Records whether the troop sound was playing, so that resuming restores exactly that
        // state.
        if (troopSound.GetComponent<AudioSource>().enabled == true)
        {
            troop = 1;
            troopSound.GetComponent<AudioSource>().enabled = false;
        }
        // Only the forward flag is cleared; the backward and steering flags keep whatever their
        // buttons last set.
        isMoveForward = false;
        ispause = true;
        ADMOB.GetComponent<AndroidGoogleAdsExample>().B1Hide();
        // Clearing the result flags means a pending fail or complete does not replace the pause
        // panel on the next Update.
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.isLevelCompleted = false;
        PausePanel.gameObject.SetActive(true);
        GamePanel.gameObject.SetActive(false);
        BriefScreen.SetActive(false);
        CompletePanel.gameObject.SetActive(false);
        FailPanel.gameObject.SetActive(false);
        Time.timeScale = 0;
        BtnSound.GetComponent<AudioSource>().Play();
        Truck.gameObject.SetActive(false);
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
    }


    /// <summary>
    /// RaceSound is active while forward or backward is held. Releasing either button deactivates
    /// it, even if the other button is still held.
    /// </summary>
    public void OnRaceClickDown()
    {
        RaceSound.SetActive(true);
        isMoveForward = true;
        
    }
    public void OnRaceClickUp()
    {
        isMoveForward = false;
        RaceSound.SetActive(false);
    }
    public void OnBreakClickDown()
    {
        RaceSound.SetActive(true);
        isMoveBackward = true;
    }
    public void OnBreakClickUp()
    {
        isMoveBackward = false;
        RaceSound.SetActive(false);
    }
    /// <summary>
    /// The steering buttons only set flags and play no sound.
    /// </summary>
    public void OnRightClickDown()
    {
        isMoveRight = true;
    }
    public void OnRightClickUp()
    {
        isMoveRight = false;
    }
    public void OnLeftClickDown()
    {
        isMoveLeft = true;
    }
    public void OnLeftClickUp()
    {
        isMoveLeft = false;
    }

    public void OnCameraClick()
    {
        
        // Example: timesclick starts at 1, so the first click takes the second branch. That branch
        // sets Angle 0.82, height 1 and distance -2.99, shows cameraView, hides the truck body and
        // both front wheels, and stores 0. The next click restores Angle 27.95, height 2 and
        // distance 24.73, brings the hidden parts back and stores 1.
        if (timesclick == 0)
        {
            mainCamera.GetComponent<VehicleCamera>().Angle = 27.95f;
            mainCamera.GetComponent<VehicleCamera>().yRotation = 0;
            
            mainCamera.GetComponent<VehicleCamera>().height = 2f;
            mainCamera.GetComponent<VehicleCamera>().distance = 24.73f;
            cameraView.SetActive(false);
            TruckBody.SetActive(true);
            fr.SetActive(true);
            fl.SetActive(true);
            timesclick = 1;
        }
        else if (timesclick == 1)
        {
            mainCamera.GetComponent<VehicleCamera>().Angle = 0.82f;
            mainCamera.GetComponent<VehicleCamera>().yRotation = 0;
            mainCamera.GetComponent<VehicleCamera>().height = 1f;
            mainCamera.GetComponent<VehicleCamera>().distance = -2.99f;
            cameraView.SetActive(true);
            TruckBody.SetActive(false);
            fr.SetActive(false);
            fl.SetActive(false);
            timesclick = 0;
        }
    }

    /// <summary>
    /// Restores time and the game panel, but the level's L panel stays active inside the hidden
    /// BriefScreen.
    /// </summary>
    public void OnBriefCross()
    {

        Time.timeScale = 1;
        BriefScreen.SetActive(false);
        GamePanel.SetActive(true);
    }
     
    public void OnBriefing()
    {
        // Time stays frozen while the brief is open, until OnBriefCross sets it back to 1.
        Time.timeScale = 0;
        PlayerPrefs.GetInt("levelNumber");
        BriefScreen.SetActive(true);
        GamePanel.SetActive(false);
        PausePanel.SetActive(false);
        CompletePanel.SetActive(false);
        FailPanel.SetActive(false);
        // levelNumber 0 shows level 1's brief. Values above 10 activate no L panel, and panels
        // activated earlier are not hidden here.
        if (PlayerPrefs.GetInt("levelNumber") == 1 || PlayerPrefs.GetInt("levelNumber") == 0)
        {
            L1.SetActive(true);     
        }
        if (PlayerPrefs.GetInt("levelNumber") == 2)
        {
            L2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelNumber") == 3)
        {
            L3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelNumber") == 4)
        {
            L4.SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelNumber") == 5)
        {
            L5.SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelNumber") == 6)
        {
            L6.SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelNumber") == 7)
        {
            L7.SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelNumber") == 8)
        {
            L8.SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelNumber") == 9)
        {
            L9.SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelNumber") == 10)
        {
            L10.SetActive(true);
        }
    }

}
