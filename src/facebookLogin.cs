/*
 * Logs in with Facebook and links the account to GameSparks. Start subscribes to GameSparks
 * availability; once connected, a saved FacebookLogin flag of 1 starts the same path as the
 * button. That path shows a waiting panel, initializes the Facebook SDK if needed, asks for read
 * permissions and sends the access token in a FacebookConnectRequest. Success stores the flag and
 * loads Menu; a cancelled login or a server error hides the panel.
 */
using Facebook.Unity;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class facebookLogin : MonoBehaviour
{
    [Header("Loading")]
    [SerializeField]
    private LoaderSceneManager loaderSceneManager;
    [SerializeField] private GameObject watingPanle;


    void Start()
    {
        // The loader is taken from this GameObject, so it must be attached to the same object.
        loaderSceneManager = GetComponent<LoaderSceneManager>();
        GS.GameSparksAvailable += OnGameSparksConnected;


    }


    void OnGameSparksConnected(bool _isConnected)
    {

        if (_isConnected)
        {
            if (PlayerPrefs.GetInt("FacebookLogin", 0) == 1)
            {
                FacebookConnect_bttn();
            }

            print("GameSparks Connected...");


        }
        else
        {
            print("GameSparks Not Connected...");
        }
    }

    public void FacebookConnect_bttn()
    {


        watingPanle.SetActive(true);

        
            if (!FB.IsInitialized)
            {
                // FB.Init calls ConnectGameSparksToGameSparks when it finishes, so the login
                // continues once the SDK is ready.
                FB.Init(ConnectGameSparksToGameSparks);
            }
            else
            {
                FB.ActivateApp();
                ConnectGameSparksToGameSparks();
            }
    }


    void ConnectGameSparksToGameSparks()
    {
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();
            var perms = new List<string>() { "public_profile", "email", "user_friends" };
            FB.LogInWithReadPermissions(perms, (result) =>
            {
                // A cancelled or failed Facebook login leaves IsLoggedIn false, so the panel is
                // hidden and nothing is sent to GameSparks.
                if (FB.IsLoggedIn)
                {

                    new FacebookConnectRequest().SetAccessToken(Facebook.Unity.AccessToken.CurrentAccessToken.TokenString)
                    .SetDoNotLinkToCurrentPlayer(false)
                    .SetSwitchIfPossible(true)
                    .Send((fbauth_response) =>
                    {
                        if (!fbauth_response.HasErrors)
                        {
                            // The stored flag makes later GameSparks connections start this login
                            // again without the button.
                            PlayerPrefs.SetInt("FacebookLogin", 1);
                            watingPanle.SetActive(true);
                            loaderSceneManager.loadScene("Menu");
                        }
                        else
                        {
                            watingPanle.SetActive(false);
                        }
                    });



                }
                else
                {
                    watingPanle.SetActive(false);
                }
            });
        }
        else
        {
            // If the SDK is still not initialized, the button path runs again, which calls Init
            // once more.
            FacebookConnect_bttn();
        }
    }
}
