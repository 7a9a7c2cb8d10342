using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public class MainMenuListener : MonoBehaviour
{
    GameObject[] lionsArray;
    static   bool isDisable =   false;
    private PlayerSelectionCamera moveCamera;
    // Use this for initialization
    void Start()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }   
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }   
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }
       
#if UNITY_ANDROID || UNITY_IPHONE || UNITY_AMAZON
        if (gameObject.name.Equals("btn_PlayMM") && SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.PAUSEMENU)
        {
            Variables.rateCount++;
            if (Variables.rateCount >= 2)
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.RATEUS);
                Variables.rateCount = 0;
            }
        }
        #endif

    }

    void PunchLogo()
    {
        Invoke("PunchLogo", 3.5f);
		SingeltonBase<GameManager>.Instance.PurchaseProductResult("android.test.purchased",true,null,null);
    }
    // Update is called once per frame
    void Update()
    {
   
    }

    public void BtnOnClick()
    {
        #if UNITY_EDITOR||UNITY_ANDROID || UNITY_IPHONE || UNITY_AMAZON

        if (name.Equals("btn_PlayMM"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Play");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.VEHICLESELECTIONMENU);
            SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
             Hashtable hash = new Hashtable();
                hash.Add("time", 3);
                hash.Add("axis", "x");
                hash.Add("looktarget",GameObject.Find("MenuPlayers").transform.GetChild(0).position);
                hash.Add("position", GameObject.Find("pos1").transform.position);
                iTween.MoveTo(GameObject.Find("Main Camera"), hash);
                GameObject.Find("Main Camera").GetComponent<TranslateObject>().enabled=false;

        }
        else if (name.Equals("btn_Settings"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Settings");
                ShowSettingMenu();
            
        }
        else if (name.Equals("btn_Facebook"))
        {
           SingeltonBase<GAManager>.Instance.LogDesignEvent("Mainmenu");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
                SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
            ShowFacebook();
        
        }
        else if (name.Equals("btn_Twitter"))
        {
             SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
               SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Twitter");
            ShowTwitter();
            
        }
        else if (name.Equals("btn_MoreGames"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:MoreGames");
             SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            MoreGames();
           
        }
#endif
    }


    void PlayRoar()
    {
        
    }

    public void ShowFacebook()
    {

            UserPrefs.isFbFan = true;
        #if UNITY_ANDROID &&!UNITY_EDITOR
            Application.OpenURL("fb://profile/123456789012345");
        #elif UNITY_IPHONE && !UNITY_EDITOR
		UserPrefs.isFbFan=true;
		Application.OpenURL("fb://page/123456789012345");
        #else
        Application.OpenURL("http://www.facebook.com/123456789012345");
        #endif
        
    }

    public void ShowTwitter()
    {
            UserPrefs.isTwitterAnnouncer = true;
            #if UNITY_ANDROID && !UNITY_EDITOR
            Application.OpenURL("twitter://user?id=1000000001");
            #elif UNITY_IPHONE && !UNITY_EDITOR
            UserPrefs.isTwitterAnnouncer=true;
            Application.OpenURL("twitter://user?id=1000000001");
            #else
            Application.OpenURL("http://www.twitter.com/Brilaro");
            #endif
        
    }

    public void ShowSettingMenu()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
    }

    public void MoreGames()
    {
        #if UNITY_IPHONE
        Application.OpenURL("https://itunes.apple.com/developer/brilaro-inc./id100000000");
        #elif UNITY_ANDROID
        if(UserPrefs.isAmazonBuild)
        {
            Application.OpenURL("amzn://apps/android?s=com.brilaro");
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Brilaro%2C%20Inc.%20(Ticker%3A%20TAPM)");
        }
		#endif
    }

    public void DisableSignInButton()
    {
        if (UserPrefs.isGoogleSignedIn == true && name.Equals("btn_MoreGames"))
        {
            gameObject.SetActive(false);
        }
    }

    internal static void InitializeLabels()
    {
        

    }


}
