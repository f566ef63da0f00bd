using UnityEngine;
using Facebook.Unity;
using System;

public class FB_Manager : MonoBehaviour {
    public static FB_Manager instance;
    void Awake()
    {
        instance = this;
    }
	void Start () {
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp();
        }

    }

    // Update is called once per frame
    void Update () {
		
	}
    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();
        }
        else
        {
        }
    }

    /// <summary>
    /// Freezes game time while the SDK's own view covers the game.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Reads the token's permissions when login succeeded.
    /// </summary>
    void AuthCallback(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            // AccessToken class will have session details
            var aToken = Facebook.Unity.AccessToken.CurrentAccessToken;
            foreach (string perm in aToken.Permissions)
            {
            }
        }
        else
        {
        }
    }

    private void ShareCallback(IShareResult result)
    {
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
           
        }
        else if (!String.IsNullOrEmpty(result.PostId))
        {
        }
        else
        {
            // Share succeeded without postID
        }
    }

    /// <summary>
    /// Shares a fixed image link with empty title and description.
    /// </summary>
    public void ShareFaceBook ()
    {
        FB.ShareLink(
            new Uri("http://www.zendalio.example/share/1200x628_house_share.jpg"),
            string.Empty,
            string.Empty,
            null,      
            ShareCallback);
    }

    public void FollowEvent()
    {
        Application.OpenURL("https://www.facebook.com");
    }





}
