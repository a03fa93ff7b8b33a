/*
 * Bridges the game to an Android ad SDK and the host activity. Start initializes the SDK, ties
 * game audio to its pause and resume callbacks, and starts a request for ad percentages from a
 * remote endpoint. ShowInsert and ShowVideo gate each ad through Rate with those static
 * percentages, so until the request finishes both use the default 100 and always pass. Rewarded
 * outcomes add 400 to 599 gold to the player data, save it and refresh a menu, either through the
 * reward callback in ShowVideo or through AndroidSdkResult.
 */
using System;
using System.Collections;
using UnityEngine;

public class YAdsController : MonoBehaviour
{
    /// <summary>
    /// These are percent chances from 0 to 100 read through Rate, and 100 is also the fallback when
    /// the rate request fails.
    /// </summary>
    static int insertRate = 100;
    static int videoRate = 100;
    static int bannerRate = 100;
    static int rewardInsertRate = 100;
    static int rewardVideoRate = 100;
    string GameID ;
    string ChannelID;

    static float CDTime = 0;
    static bool canShowInsert = true;

    void Start()
    {
        Debug.Log("yyy YAdsController  " + gameObject.name);
        // The object survives scene loads only when a GameObject named AndroidCallUnity exists at
        // Start; otherwise it is destroyed with its scene.
        if (GameObject.Find("AndroidCallUnity"))
        {
            DontDestroyOnLoad(transform.gameObject);
        }
        Debug.Log(GetPackageName());
        // SDK setup is wrapped so that a failure is logged and Start still goes on to set the IDs
        // and start the rate request.
        try
        {
            welvabex.SdkLoader.init();
            // Setting the global listener to 0 on pause and 1 on resume means any volume the game
            // set elsewhere is replaced when the music resumes.
            welvabex.LyGames.onPauseMusic(() => { AudioListener.volume = 0; });
            welvabex.LyGames.onResumeMusic(() => { AudioListener.volume = 1; });
        }
        catch (Exception e)
        {
            Debug.LogError("Exception: " + e);
        }
        // Both IDs must be set before StartCoroutine below, because GetOpen builds its request
        // string from them.
        ChannelID = "YOUR_CHANNEL_ID";
        GameID = "YOUR_GAME_ID";

        StartCoroutine(GetOpen());
    }

    public static int RewardInsertRate
    {
        get { return rewardInsertRate; }
    }

    public static void ShowToast(string message)
    {
        // This call is not inside a try block, so a failing Java call here reaches the caller.
        new AndroidJavaObject("com.yy.yy.UnityActivity", new object[0]).Call("ShowToast", new object[]
        {
            message
        });
        Debug.Log("YAdsController ShowToast " + message);
    }

    public static void Exit()
    {
        try
        {

            Debug.Log("YAdsController Exit ");

            // The game quits only when the SDK callback reports true; otherwise it keeps running.
            welvabex.LyGames.openExitGame((bool isConfirmExit) =>
            {
                if (isConfirmExit)
                {
                    Application.Quit();
                }
            });

        }
        catch (Exception e)
        {
            Debug.LogError("Exception: " + e);
        }
    }


    public static bool IsShowAdButton()
    {
        try
        {
            var result = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
            .GetStatic<AndroidJavaObject>("currentActivity")
            .Call<bool>("isShowAdButton");
            Debug.Log("YAdsController IsShowAdButton " + result);
            return result;
        }
        catch (Exception e)
        {
            Debug.LogError("Exception: " + e);
            // Any exception in the Java call is logged and treated as false.
            return false;
        }
    }


    public static void ShowInsert(int type, string desc)
    {
        try
        {
            if (canShowInsert)
            {
                canShowInsert = false;
                CDTime = 0;
            }

            // With insertRate at 30, Rate returns true for random values 0 to 29, so about 30
            // calls in 100 reach openAd.
            if (!Rate(insertRate))
            {
                Debug.Log("insert not show");
                return;
            }

            Debug.Log("YAdsController ShowInsert" + type);
            // Types 1 to 5 replace desc with a fixed placement name, and any other type sends the
            // caller's desc unchanged.
            switch (type)
            {
                case 1: desc = "yysc_cp_gameover"; break;
                case 2: desc = "yysc_cp_setting"; break;
                case 3: desc = "yysc_cp_pause"; break;
                case 4: desc = "yysc_cp_2min"; break;
                case 5: desc = "yysc_cp_changeview"; break;
            }
            welvabex.LyAds.openAd(desc);
        }
        catch (Exception e)
        {
            Debug.LogError("Exception: " + e);
        }
    }


    public static void ShowVideo(int type, string desc)
    {
        try
        {
            if (!Rate(videoRate))
            {
                Debug.Log("video not show");
                return;
            }

            Debug.Log("YAdsController ShowVideo  " + desc);
            // The desc argument is only logged, and this call always uses the same placement name.
            welvabex.LyAds.openAd("yysc_sp_getcoin", (bool isOpenSuccess) =>
            {

            }, (bool isReward) =>
            {
                if (isReward)
                {
                    // Range with ints excludes the upper bound, so the reward is 400 to 599.
                    int rewardGold = UnityEngine.Random.Range(400, 600);
                    PlayerDataController.Instance.playerData.PlayerGold += rewardGold;
                    PlayerDataController.Instance.Save();
                    MainMenuManager.Instance.RefreshData();
                }
            });
        }
        catch (Exception e)
        {
            Debug.LogError("Exception: " + e);
        }
    }

    static bool bannerIsShow = false;
    static float bannerTime = 0;
    public static void ShowBanner()
    {
        try
        {
            bannerIsShow = true;
            Debug.Log("YAdsController ShowBanner");
            welvabex.LyAds.openAd("yysc_banner");
        }
        catch (Exception e)
        {
            Debug.LogError("Exception: " + e);
        }

    }

    public static void CloseBanner()
    {
        try
        {
            Debug.Log("YAdsController CloseBanner");
            welvabex.LyAds.closeAd("yysc_banner");
        }
        catch (Exception e)
        {
            Debug.LogError("Exception: " + e);
        }

    }

    IEnumerator GetOpen()
    {
        string url = "http://gameapi.example/ChinaMoreGame/getAdPercent.htm?gameId="+ GameID+"&channel="+ChannelID;
        using WWW data = new WWW(url);
        yield return data;
        while (!data.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
        Debug.Log(data.text);
        // An error or a body of -1 resets all five rates to 100.
        if (data.error != null || data.text=="-1")
        {
            insertRate = 100;
            videoRate = 100;
            bannerRate = 100;
            rewardInsertRate = 100;
            rewardVideoRate = 100;
        }
        else
        {
            // The body must hold at least five comma-separated integers in the order insert,
            // video, banner, reward insert, reward video; for example, 80,50,100,20,100 makes
            // insertRate 80. int.Parse throws on fewer parts or a non-number, which ends the
            // coroutine before the lines after it run.
            string[] rates = data.text.Split(',');
            insertRate = int.Parse(rates[0]);
            videoRate = int.Parse(rates[1]);
            bannerRate = int.Parse(rates[2]);
            rewardInsertRate = int.Parse(rates[3]);
            rewardVideoRate = int.Parse(rates[4]);
        }
        bannerIsShow = false;
        bannerTime = Time.realtimeSinceStartup - bannerRate;
    }

    public static string GetPackageName()
    {
        string packageName = "";
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject jo2 = jo.Call<AndroidJavaObject>("getApplicationContext"))
                {
                    packageName = jo2.Call<string>("getPackageName");
                }
            }
        }
        return packageName;
    }

    public static bool Rate(int rate)
    {
        // Range(0, 100) yields 0 to 99, so a rate of 100 always passes, a rate of n passes n
        // times in 100, and 0 or less never passes.
        return rate > UnityEngine.Random.Range(0, 100);
    }


    public void AndroidSdkResult(string msg)
    {
        Debug.Log("回调AndroidSdkResult " + msg);
        // Both substrings must appear in the same message, and any other message is only logged.
        if (msg.Contains("REWARD_VIDEO") && msg.Contains("success"))
        {
            Debug.Log("激励视频成功");
            int rewardGold = UnityEngine.Random.Range(400, 600);
            PlayerDataController.Instance.playerData.PlayerGold += rewardGold;
            PlayerDataController.Instance.Save();
            // A VehicleMenuManagerOffRoad must be on this same GameObject for the menu to refresh.
            transform.GetComponent<VehicleMenuManagerOffRoad>().menuManger.RefreshData();

        }

    }
}
