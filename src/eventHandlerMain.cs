/*
 * Runs the main menu. Awake restores the music mute state from GameVars. A policy panel stays up
 * until the player accepts it, and only after acceptance, which is stored in PlayerPrefs, are ads
 * initialized, an interstitial shown and Play Games activated. When GameVars.isLoggedIn is false,
 * the leaderboard and achievement buttons start sign-in instead. Both auth callbacks record the
 * outcome in GameVars and the socialSignIn pref, which decides whether acceptPolicy tries an
 * automatic sign-in.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

[Serializable]
public class eventHandlerMain : MonoBehaviour
{
    public GameObject mainHolder;
    public GameObject textHolder;
    private Image musicBtn;
    private Sprite musicOnBtn;
    public Sprite musicOffBtn;

    public virtual void Awake()
    {
        musicBtn = GameObject.Find("btn_music").GetComponent<Image>();
        // The sprite the button starts with is kept as the "on" image so musicBtnClick can restore
        // it after musicOffBtn has been swapped in.
        musicOnBtn = musicBtn.sprite;
        AudioListener.pause = false;
        //double cheack for buildin problem
        musicBtn = GameObject.Find("btn_music").GetComponent<Image>();
        musicOnBtn = musicBtn.sprite;
        AudioListener.pause = false;

        if (GameVars.disableMusic)
        {
            GetComponent<AudioSource>().mute = true;
            musicBtn.sprite = musicOffBtn;
        }
        else
        {
            GetComponent<AudioSource>().mute = false;
        }
    }

    public virtual void Start()
    {
        // A stored 1 means the policy was accepted in an earlier session, so the panel is hidden
        // and the same setup as acceptPolicy runs; otherwise nothing starts until acceptPolicy is
        // called.
        if (PlayerPrefs.GetInt("acceptPolicy") == 1)
        {
            textHolder.SetActive(false);

            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);

            PlayGamesPlatform.Activate();
        }
    }

    public virtual void acceptPolicy()
    {
        PlayerPrefs.SetInt("acceptPolicy", 1);
        textHolder.SetActive(false);

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);

        PlayGamesPlatform.Activate();
        // An unset key reads as 0, so the first acceptance tries to sign in; a failed attempt
        // stores 1 and stops later automatic attempts here.
        if (PlayerPrefs.GetInt("socialSignIn") == 0)
            Social.localUser.Authenticate(OnAutoFirstTime);
    }

    public virtual void leanMorePolicy()
    {
        Application.OpenURL("http://www.examplestudio.example/privacy-policy.html");
    }

    public virtual void leaderBoardBtn()
    {
        // When not signed in, this press only starts authentication, and the player must press
        // again after OnAuthCB succeeds to see the UI.
        if (!GameVars.isLoggedIn)
            Social.localUser.Authenticate(OnAuthCB);
        else
            Social.ShowLeaderboardUI();

    }

    public virtual void achievementsBtn()
    {
        if (!GameVars.isLoggedIn)
            Social.localUser.Authenticate(OnAuthCB);
        else
            Social.ShowAchievementsUI();
    }

    public virtual void social1Btn()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio");
    }

    public virtual void social2Btn()
    {
        Application.OpenURL("https://www.twitter.com/ExampleStudio");
    }

    public virtual void startGameBtn()
    {
        mainHolder.GetComponent<Animation>().Play("levelSelectAnimation");

    }

    public virtual void rateGameBtn()
    {
        Application.OpenURL("market://details?id=" + "com.example.tractor3dgraintrans");
    }

    public virtual void musicBtnClick()
    {
        // Mute, button sprite and GameVars.disableMusic change together so Awake restores the same
        // state later.
        if (!GameVars.disableMusic)
        {
            GetComponent<AudioSource>().mute = true;
            musicBtn.sprite = musicOffBtn;
            GameVars.disableMusic = true;
        }
        else
        {
            GetComponent<AudioSource>().mute = false;
            musicBtn.sprite = musicOnBtn;
            GameVars.disableMusic = false;
        }
    }

    public virtual void OnAuthCB(bool result)
    {
        if (result)
        {
            GameVars.isLoggedIn = true;
            PlayerPrefs.SetInt("socialSignIn", 0);
        }
        else
        {
            GameVars.isLoggedIn = false;
            PlayerPrefs.SetInt("socialSignIn", 1);
        }
    }

    /// <summary>
    /// Unlike OnAuthCB, a failure here leaves GameVars.isLoggedIn unchanged.
    /// </summary>
    public virtual void OnAutoFirstTime(bool result)
    {
        if (result)
        {
            GameVars.isLoggedIn = true;
            PlayerPrefs.SetInt("socialSignIn", 0);
        }
        else
        {
            PlayerPrefs.SetInt("socialSignIn", 1);
        }
    }
}
