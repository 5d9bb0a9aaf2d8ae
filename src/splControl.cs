/*
 * Handles start-up in the splash scene. Awake creates the shared SDKControl, sets the default ad
 * settings, subscribes to the finish event and starts the SDK. At the same time, a 6 second timer
 * loads scene 1 if no finish event arrives. When the SDK finishes, the start_app interstitial is
 * shown and the exit ad is preloaded. The timer is then cancelled, and scene 1 loads after 0.7
 * seconds.
 */
using System.Collections;
using SDK.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class splControl : MonoBehaviour
{
    public InterstitialAdControl interAdControl;
    
    void Awake()
    {
        ConstantSdk.sdkControl = new SDKControl();
        ConstantSdk.sdkControl.setDefaultAdsAllParam("fb", "ca-app-pub-0000000000000000/0000000000", 1, 1, 30, 0, 0, 0);
        ConstantSdk.sdkControl.setDefaultAds("banner", "fb", "ca-app-pub-0000000000000000/0000000000", 1, 1, 0, 0, 0, 0);
        ConstantSdk.sdkControl.setDefaultAds("default", "admob", "ca-app-pub-0000000000000000/0000000000", 1, 1, 0, 0, 0, 0);
        ConstantSdk.sdkControl.setDefaultAds("default_banner", "admob", "ca-app-pub-0000000000000000/0000000000", 1, 1, 0, 0, 0, 0);

        ConstantSdk.sdkControl.onFinish += HandleOnFinish;
        ConstantSdk.sdkControl.startSDK();
        interAdControl = new InterstitialAdControl();

        // This coroutine is started by its string name so that StopCoroutine with the same string
        // in HandleOnFinish can cancel it. A coroutine started from an IEnumerator value could not
        // be stopped that way.
        StartCoroutine("RunGameonNetWorkError");
    }

    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
    }

    IEnumerator RunGameonNetWorkError()
    {
        yield return new WaitForSeconds(6);
        SceneManager.LoadScene(1);
    }
    IEnumerator StartGame()
    {
        yield return new WaitForSeconds(0.7f);
        SceneManager.LoadScene(1);
       
    }
    
    public void HandleOnFinish(object sender, System.EventArgs args)
    {
        interAdControl.loadAndShowAds("start_app");
        ConstantSdk.sdkControl.loadExitAds();
        StopCoroutine("RunGameonNetWorkError");
        StartCoroutine(StartGame());

    }

}
