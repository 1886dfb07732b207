/*
 * Handles registration and login by username through GameSparks. Input fields pass their values to
 * the setters. RegisterPlayerData and AuthorizePlayer check those values in a fixed order and show
 * the first failing rule as a notification; otherwise they send the request behind a waiting
 * panel. On success either path sets autoLogin to 1 and loads the Menu scene through the
 * LoaderSceneManager on the same object. On failure the panel is hidden and an error notice is
 * shown.
 */
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine;

public class RegistrationPlayer : MonoBehaviour
{

    [SerializeField] private string rDisplayName;
    [SerializeField] private string rUserName;
    [SerializeField] private string rPassowrd;
    [SerializeField] private string rRePassowrd;

    [SerializeField] private string lUserName;
    [SerializeField] private string lPassowrd;


    [SerializeField] private LoaderSceneManager loaderSceneManager;
    [SerializeField] private NotificationPanelManager notificationPanelManager;

    [SerializeField] private GameObject waitingPanel;
    private void Awake()
    {
        // Both helpers are taken from this GameObject, replacing any values set in the Inspector,
        // so they must be attached to the same object.
        loaderSceneManager = GetComponent<LoaderSceneManager>();
        notificationPanelManager = GetComponent<NotificationPanelManager>();
    }

    public void SetRDisplayName(string rDisplayName)
    {
        this.rDisplayName = rDisplayName;
    }
    public void SetRUserName(string rUserName)
    {
        this.rUserName = rUserName;
    }
    public void SetRPassowrd(string rPassowrd)
    {
        this.rPassowrd = rPassowrd;

    }

    public void SetRRePassowrd(string rRePassowrd)
    {
        this.rRePassowrd = rRePassowrd;
    }
   
    public void RegisterPlayerData()
    {
        // Checks run in field order and stop at the first empty field, so only one notice shows
        // per attempt; Unity serializes these strings as empty by default, so untouched fields
        // fail here.
        if (rDisplayName == string.Empty)
        {
            StartCoroutine(notificationPanelManager.pushNotification("ادخل الاسم داخل اللعبة ", 2f));
        }
        else if (rUserName == string.Empty)
        {
            StartCoroutine(notificationPanelManager.pushNotification("ادخل اسم المستخدم ", 2f));
        }
        else if (rPassowrd == string.Empty)
        {
            StartCoroutine(notificationPanelManager.pushNotification("ادخل كلمة المرور", 2f));
        }
        else if (rRePassowrd == string.Empty)
        {
            StartCoroutine(notificationPanelManager.pushNotification("اعد ادخال كلمه المرور", 2f));
        }
        else
        {
            // Matching is checked before length, so a pair like abc and abd reports a mismatch
            // rather than a short password.
            if (rPassowrd == rRePassowrd)
            {
                // At least six characters are required: 123456 passes, while 12345 shows the
                // too-short notice.
                if (rPassowrd.Length >= 6)
                {
                    // The waiting panel stays up on success until the Menu scene loads, and is
                    // hidden only on error.
                    waitingPanel.SetActive(true);
                    new RegistrationRequest()
                   .SetDisplayName(rDisplayName)
                   .SetPassword(rPassowrd)
                   .SetUserName(rUserName)
                .Send((response) =>
                {
                    if (!response.HasErrors)
                    {
                        // Saved in PlayerPrefs before the scene changes, so the flag persists
                        // between sessions.
                        PlayerPrefs.SetInt("autoLogin", 1);
                        login();

                    }
                    else
                    { 
                        waitingPanel.SetActive(false);
                        StartCoroutine(notificationPanelManager.pushNotification("خطء في التسجيل \n برجائ اعادة المحاولة", 3f));
                        Debug.Log("Error Registering Player");
                    }
                });
                }
                else
                {
                    StartCoroutine(notificationPanelManager.pushNotification("كلمة المرو اقل من 6 احرف", 2f));
                }
            }
            else
            {
                Debug.Log("Passowrd not equal rRePassowrd");
                StartCoroutine(notificationPanelManager.pushNotification("كلمة المرور غير متطابقه", 2f));
            }
        }
    }


  
    #region Authorize player on GameSparks using data from InputFields
    public void SetLUserName(string lUserName)
    {
        this.lUserName = lUserName;
    }
    public void SetLPassowrd(string lPassowrd)
    {
        this.lPassowrd = lPassowrd;
    }
    public void AuthorizePlayer()
    {
        // The username is checked before the password; an empty field shows its own notice and no
        // request is sent.
        if (lUserName == string.Empty)
        {
            StartCoroutine(notificationPanelManager.pushNotification("ادخل اسم المستخدم", 2f));
        }
        else if (lPassowrd == string.Empty)
        {
            StartCoroutine(notificationPanelManager.pushNotification("ادخل كلمه المرور", 2f));
        }
        else
        {
            waitingPanel.SetActive(true);
            new AuthenticationRequest().SetUserName(lUserName)
                        .SetPassword(lPassowrd)
                        .Send((response) =>
                        {
                            if (!response.HasErrors)
                            {
                                Debug.Log("Player Authenticated...");
                                PlayerPrefs.SetInt("autoLogin", 1);
                                login();
                            }
                            else
                            {
                                // The failure log includes the username but not the password.
                                Debug.Log("Error Authenticating Player... "+ lUserName);
                                waitingPanel.SetActive(false);
                                StartCoroutine(notificationPanelManager.pushNotification("خطء في اسم المستخدم او كلمة المرور", 3f));
                            }
                        });
        }
      
       

    }
    #endregion
    private void login()
    {
       
        
        // Shared by registration and login; goes through the loader so the progress canvas is
        // shown.
        loaderSceneManager.loadScene("Menu");

    }

}
