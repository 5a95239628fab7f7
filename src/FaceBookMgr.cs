/*
 * Wraps the Facebook SDK for a Unity game: it starts the SDK, then runs login, account binding,
 * screenshot upload, friend paging and invites, and reports each outcome to a NetworkManager
 * callback. The login, bind, upload and invite-list entry points share the busy flag IsSendPK.
 * Each SDK callback clears the flag on entry and sets it again just before it issues the next
 * asynchronous request. A login runs read login, then the "/me" graph call, then a server login or
 * a list fetch chosen by LoginType. A bind runs read login, then "/me", then the server bind, then
 * the step PlatformBindType selects. Progress lives in fields such as CallBack, LoginType, Msg and
 * the paging cursors, so each new flow overwrites the callback of the one before.
 */
#define NO_DEBUG

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Boomlagoon.JSON;
using Facebook.Unity;
using Revolt3;
using static Revolt3.User.Data;
using UnityEngine;

public class FaceBookMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static LogOut reaches instance state through it.
    /// </summary>
    public static FaceBookMgr Ins = null;

    /// <summary>
    /// Reads the SDK's state on every access rather than caching it, so it reflects logouts made
    /// anywhere.
    /// </summary>
    public static bool IsLoggedIn => Facebook.Unity.FB.IsLoggedIn;

    /// <summary>
    /// Counts the distinct friend ids gathered from the pages fetched so far, not the user's total
    /// friends.
    /// </summary>
    public int FriendCount
    {
        get { return FriendList.Count; }
    }

    /// <summary>
    /// Read permissions asked for by every read login here: the plain login, the bind, the upload
    /// and the invite-list flows.
    /// </summary>
    private List<string> Permissions1 = new List<string>() { "public_profile", "email", "user_friends", "user_photos" };
    /// <summary>
    /// Needed before posting to "/me/photos"; UploadScreenShot checks the current token for it
    /// before asking again.
    /// </summary>
    private List<string> Permissions2 = new List<string>() { "publish_actions" };

    /// <summary>
    /// Tokens sent in the last AppRequest; InviteFriendListResult uses them to drop those entries
    /// from the user's invite list after success.
    /// </summary>
    private List<string> InviteFriendList = new List<string>();

    private List<string> FriendList = new List<string>();
    /// <summary>
    /// Page size for GetFriendList, and also the step FriendCountOffset advances by per page.
    /// </summary>
    private int FriendCountLimit = 50;
    /// <summary>
    /// Paging cursor for "/me/friends"; empty means the next request starts at the first page.
    /// </summary>
    private string NextFriendList = string.Empty;

    private int AllFriendCountLimit = 50;

    private int InviteFriendCountLimit = 50;
    /// <summary>
    /// Paging cursor for "/me/invitable_friends"; empty means the first page.
    /// </summary>
    private string NextInviteFriendList = string.Empty;

    void OnDestroy()
    {
        Ins = null;
    }

    /// <summary>
    /// Profile values filled from the "/me" responses; user_id is emptied at the start of a login
    /// and on every failure branch.
    /// </summary>
    public string user_id = string.Empty;
    public string access_token = string.Empty;
    public string user_name = string.Empty;
    public string user_email = string.Empty;
    public string pic_url;
    /// <summary>
    /// Number of FriendList entries already forwarded to the server; SendFriendInfo sends only the
    /// entries at or after this index.
    /// </summary>
    private int SendFriendInfoCount = 0;

    void Awake()
    {
        // Resets paging state and lists before Ins is published, including the UserData lists when
        // GameManager already exists.
        InitFBData();

        Ins = this;
        // FB.Init runs only while the SDK is uninitialized; if the component is created again
        // later, only the app activation step repeats.
        if (!FB.IsInitialized)
        {
            FB.Init(() =>
                {
                    InitCallback();
                },
                (isGameShown) =>
                {
                    OnHideUnity(isGameShown);
                });
        }
        else
        {
            ActivateAPP();
        }
    }

    /// <summary>
    /// Logs the app activation with the SDK and then checks for a Facebook deep link; it runs after
    /// init succeeds or straight from Awake.
    /// </summary>
    private void ActivateAPP()
    {
        FB.ActivateApp();
        ValuePotionManager.CheckFacebookDeepLink();
    }

    /// <summary>
    /// Resetting the cursors, finish flags and SendFriendInfoCount makes the next friend or invite
    /// fetch start again at page one and resend every id.
    /// </summary>
    private void InitFBData()
    {
        FriendCountOffset = 0;
        IsFriendListFinish = false;
        NextFriendList = string.Empty;
        SendFriendInfoCount = 0;

        InviteFriendCountOffset = 0;
        IsInviteFriendListFinish = false;
        NextInviteFriendList = string.Empty;

        InviteFriendList.Clear();

        FriendList.Clear();
        if (GameManager.Instance != null && GameManager.Instance.UserData != null)
        {
            GameManager.Instance.UserData.FriendList.Clear();
            GameManager.Instance.UserData.InviteFBFriendList.Clear();
        }
    }

    /// <summary>
    /// Acts only while logged in. It needs Ins, because it clears the instance's cached lists after
    /// the SDK logout.
    /// </summary>
    public static void LogOut()
    {
        if (FB.IsLoggedIn)
        {
            FB.LogOut();
            Ins.InitFBData();
        }
    }

    /// <summary>
    /// Called once FB.Init finishes; activation happens only if the SDK reports itself initialized.
    /// </summary>
    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            ActivateAPP();
            Debug.Log("!!! Success to Initialize the Facebook SDK : IsLoggedIn = " + FB.IsLoggedIn);
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    /// <summary>
    /// Freezes game time while the SDK hides the game, such as behind a login dialog, and restores
    /// normal speed when the game is shown again.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("!!! OnHideUnity : isGameShown = " + isGameShown);
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Busy flag: while true, the login, bind, upload and invite-list entry points return at once
    /// without calling their callback.
    /// </summary>
    bool IsSendPK = false;
    int PlatformBindType = 0; //0:login 1:upload screen shot 2:invite friendList

    /// <summary>
    /// Chooses what Callback_LoginApiMe does after "/me": 0 runs the server login (CallFBLogin), 1
    /// fetches invitable friends (SendInviteFriendList), and any other value reports OK and fetches
    /// friends (CallOnlyFBLogin uses 2).
    /// </summary>
    int LoginType = 0;

    /// <summary>
    /// Result callback shared by every flow except friend paging; each entry point replaces it, so
    /// only the latest caller is notified.
    /// </summary>
    private NetworkManager.CallbackResult CallBack;
    private NetworkManager.ActionResult Action;
    private NetworkManager.onCallBack OnCallBack;

    /// <summary>
    /// Like CallFBLogin, but it makes no server login: once "/me" succeeds it reports OK and
    /// requests one page of friends.
    /// </summary>
    public void CallOnlyFBLogin(NetworkManager.CallbackResult _callback)
    {
        if (IsSendPK)
        {
            return;
        }
        IsSendPK = true;

        CallBack = _callback;

        LoginType = 2;
        // Cleared so user_id holds a value only after this login succeeds.
        user_id = string.Empty;

        // If a session already exists, the login dialog is skipped and the profile is requested
        // directly.
        if (!FB.IsLoggedIn)
        {
            Debug.Log("!!! CallFBLogin : LogInWithReadPermissions");
            FB.LogInWithReadPermissions(Permissions1, LoginResult);
        }
        else
        {
            Debug.Log("!!! CallFBLogin : FB.API");
            FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_LoginApiMe);
        }
    }

    /// <summary>
    /// Full login: the SDK session and profile end in NetworkManager.Login with the Facebook user
    /// id.
    /// </summary>
    public void CallFBLogin(NetworkManager.CallbackResult _callback)
    {
        if (IsSendPK)
        {return;}
        IsSendPK = true;

        CallBack = _callback;

        LoginType = 0;
        user_id = string.Empty;

        if (!FB.IsLoggedIn)
        {
            Debug.Log("!!! CallFBLogin : LogInWithReadPermissions");
            FB.LogInWithReadPermissions(Permissions1, LoginResult);
        }
        else
        {
            Debug.Log("!!! CallFBLogin : FB.API");
            FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_LoginApiMe);
        }
    }

    /// <summary>
    /// Handles the read-login dialog result. Null, error, cancel and empty results each clear
    /// user_id and report ERR_HTTP_ERROR with their own message. A successful LoginType 0 keeps the
    /// token and requests "/me". Other login types first require the logged-in account to match the
    /// bound Facebookid.
    /// </summary>
    protected void LoginResult(ILoginResult result)
    {
        Debug.Log("!!! LoginResult");
        // Cleared before branching so every failure path leaves the flow unlocked; the success
        // paths set it again because another request follows.
        IsSendPK = false;
        uWaiting.Show(false, this);

        if (result == null)
        {
            user_id = string.Empty;
            if (CallBack != null)
            {
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Null Response");
            }
        }
        else if (!string.IsNullOrEmpty(result.Error))
        {
            user_id = string.Empty;
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error); }
        }
        else if (result.Cancelled)
        {
            user_id = string.Empty;
            if (CallBack != null)
            {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, Constants.STR.Msg_FaceBookLoginCancel);}
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            if (LoginType == 0)
            {
                IsSendPK = true;

                access_token = result.AccessToken.TokenString;
                user_id = result.AccessToken.UserId;

                uWaiting.Show(true, this);

                FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_LoginApiMe);
            }
            else
            {
                // An empty stored Facebookid means no account is bound yet, so any user is
                // accepted; otherwise the ids must be equal.
                if (NetworkManager.Instance.Facebookid.Length == 0 || NetworkManager.Instance.Facebookid == result.AccessToken.UserId)
                {
                    IsSendPK = true;

                    access_token = result.AccessToken.TokenString;
                    user_id = result.AccessToken.UserId;

                    uWaiting.Show(true, this);

                    FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_LoginApiMe);
                }
                else
                {
                    user_id = string.Empty;
                    // Calls the SDK logout directly rather than LogOut, so cached friend and
                    // invite data is kept.
                    FB.LogOut();

                    if (CallBack != null)
                    { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, Constants.STR.Msg_AnotherFaceBookLogin); }
                }
            }
        }
        else
        {
            user_id = string.Empty;
            if (CallBack != null)
            {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Empty Response");}
        }
    }

    /// <summary>
    /// Parses the "/me" response for id, name, optional email and picture.data.url. It rejects an
    /// id that differs from a bound Facebookid, stores the profile, then dispatches on LoginType. A
    /// cancelled graph call is reported as OK, unlike a cancelled login.
    /// </summary>
    private void Callback_LoginApiMe(IGraphResult _IResult)
    {
        Debug.Log("!!! Callback_LoginApiMe");
        IsSendPK = false;
        uWaiting.Show(false, this);

        if (_IResult == null)
        {
            user_id = string.Empty;
            if (CallBack != null)
            {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API : Null Response");}
        }
        else if (!string.IsNullOrEmpty(_IResult.Error))
        {
            user_id = string.Empty;
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error); }
        }
        else if (_IResult.Cancelled)
        {
            user_id = string.Empty;
            if (CallBack != null)
            {CallBack(NetworkManager.HttpResult.OK);}
        }
        else if (!string.IsNullOrEmpty(_IResult.RawResult))
        {
            Debug.Log("!!! Callback API Me : Success Response = " + _IResult.RawResult);

            JSONObject _json = JSONObject.Parse(_IResult.RawResult);
            string _id = _json.GetString("id");

            // This check runs even for LoginType 0, whose login step did not compare ids; a null
            // or empty bound id accepts any account.
            if (NetworkManager.Instance.Facebookid != null && NetworkManager.Instance.Facebookid.Length > 0 && _id != NetworkManager.Instance.Facebookid)
            {
                user_id = string.Empty;
                if (CallBack != null)
                { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, Constants.STR.Msg_AnotherFaceBookLogin); }
            }
            else
            {
                string _name = _json.GetString("name");
                // Email is read only if present in the response; otherwise user_email is set
                // empty.
                if (_json.ContainsKey("email"))
                {
                    string email = _json.GetString("email");
                    user_email = Constants.DecodeEncodedNonAsciiCharacters(email);
                }
                else
                {user_email = string.Empty;}
                
                string _nameNoEncoding = Constants.DecodeEncodedNonAsciiCharacters(_name);
                // The picture URL sits three levels deep in the response: picture, then data, then
                // url.
                string _pic_url = _json.GetObject("picture").GetObject("data").GetString("url");

                // Set again because the server login or list request that follows must finish
                // before another flow may start.
                IsSendPK = true;

                // Unescapes JSON-style slashes, e.g. "a\/b" becomes "a/b", and stores the result
                // in both pic_url and UserData.PicUrl.
                GameManager.Instance.UserData.PicUrl = pic_url = _pic_url.Replace("\\/", "/");
                user_id = _id;
                user_name = _nameNoEncoding;

                if (LoginType == 0)
                {
                    uWaiting.Show(true, this);

                    // The server's result code and message are passed to the caller unchanged
                    // after the busy flag and waiting overlay are cleared.
                    NetworkManager.Instance.Login(Constants.facebook, user_id, string.Empty, (_err, _ErrorMsg) =>
                    {
                        IsSendPK = false;
                        uWaiting.Show(false, this);
                        if (CallBack != null)
                        { CallBack(_err, _ErrorMsg); }
                    });
                }
                else if (LoginType == 1)
                {
                    // Invite path from SendInviteFriendList; its result reaches CallBack through
                    // Callback_InviteFriendList.
                    GetInviteFriendList();
                }
                else
                {
                    // The caller hears OK before the friend page is requested; GetFriendList gets
                    // no callback here, so its result is not reported.
                    if (CallBack != null)
                    { CallBack(NetworkManager.HttpResult.OK); }

                    GetFriendList();
                }
            }
        }
        else
        {
            user_id = string.Empty;
            if (CallBack != null)
            {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API Me : Empty Response");}
        }
    }

    /// <summary>
    /// Always opens the read-login dialog, even with an existing session. _Type is kept for
    /// CallBack_PlatformBind: 0 finishes a login, 1 continues a screenshot upload, and anything
    /// else continues the invite-list fetch.
    /// </summary>
    public void PlatformBind(int _Type, NetworkManager.CallbackResult _callback)
    {
        if (IsSendPK)
        {return;}
        IsSendPK = true;

        Debug.Log("!!! PlatformBind");

        CallBack = _callback;

        PlatformBindType = _Type;

        FB.LogInWithReadPermissions(Permissions1, PlatformBindResult);
    }

    /// <summary>
    /// Same result checks as LoginResult, but with no account-match test and no waiting overlay;
    /// success keeps the token and requests "/me".
    /// </summary>
    protected void PlatformBindResult(ILoginResult result)
    {
        Debug.Log("!!! PlatformBindResult");

        IsSendPK = false;

        if (result == null)
        {if (CallBack != null)
         {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Null Response");}
        }
        else if (!string.IsNullOrEmpty(result.Error))
        { if (CallBack != null)
          { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error); }
        }
        else if (result.Cancelled)
        {if (CallBack != null)
         {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, Constants.STR.Msg_FaceBookLoginCancel);}
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            IsSendPK = true;

            user_id = result.AccessToken.UserId;
            access_token = result.AccessToken.TokenString;

            FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_PlatformBindApiMe);
        }
        else
        {if (CallBack != null)
         {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Empty Response");}
        }
    }

    /// <summary>
    /// Reads id, name and picture (not email) and sends a bind request to the server. pic_url is
    /// copied into UserData only after the server accepts the bind.
    /// </summary>
    private void Callback_PlatformBindApiMe(IGraphResult _IResult)
    {
        Debug.Log("!!! Callback_PlatformBindApiMe");
        IsSendPK = false;

        if (_IResult == null)
        {if (CallBack != null)
         {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API : Null Response");}
        }
        else if (!string.IsNullOrEmpty(_IResult.Error))
        {
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error); }
        }
        else if (_IResult.Cancelled)
        {
            if (CallBack != null)
            {CallBack(NetworkManager.HttpResult.OK);}
        }
        else if (!string.IsNullOrEmpty(_IResult.RawResult))
        {
            Debug.Log("!!! Callback PlatformBind Api Me : Success Response = " + _IResult.RawResult);

            JSONObject _json = JSONObject.Parse(_IResult.RawResult);
            string _id = _json.GetString("id");
            string _name = _json.GetString("name");
            string _nameNoEncoding = Constants.DecodeEncodedNonAsciiCharacters(_name);
            string _pic_url = _json.GetObject("picture").GetObject("data").GetString("url");

            IsSendPK = true;
            pic_url = _pic_url.Replace("\\/", "/");
            user_id = _id;
            user_name = _nameNoEncoding;

            // The Facebook user id is passed in two argument positions, followed by the name and
            // the user's country.
            NetworkManager.Instance.PlatformBind(Constants.facebook, Constants.PlatformBind_Type.FACEBOOK, user_id, user_id, user_name, GameManager.Instance.UserData.Country, CallBack_PlatformBind);
        }
        else
        {
            if (CallBack != null)
            {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API Me : Empty Response");}
        }
    }

    /// <summary>
    /// On success it publishes the picture URL; on failure it logs out, which also clears cached
    /// friend data. It then continues according to PlatformBindType.
    /// </summary>
    private void CallBack_PlatformBind(NetworkManager.HttpResult err, string _ErrorMsg = "")
    {
        Debug.Log("!!! CallBack_PlatformBind : err = " + err);
        IsSendPK = false;

        if (err == NetworkManager.HttpResult.OK)
        {GameManager.Instance.UserData.PicUrl = pic_url;}
        else
        {LogOut();}

        if (PlatformBindType == 0)//login
        {
            if (CallBack != null)
            { CallBack(err, _ErrorMsg); }
            if (err == NetworkManager.HttpResult.OK)
            {GetFriendList();}
        }
        else if (PlatformBindType == 1)//upload
        {
            // Upload branch: CallBack is not called here on success; it is reached later through
            // the permission request and the photo post.
            if (err == NetworkManager.HttpResult.OK)
            {
                GetFriendList();

                FB.LogInWithPublishPermissions(Permissions2, Callback_SetPublishPermission);
            }
            else
            {
                if (CallBack != null)
                { CallBack(err, _ErrorMsg); }
            }
        }
        else//invite friend list
        {
            if (err == NetworkManager.HttpResult.OK)
            { GetInviteFriendList(); }
            else
            { if (CallBack != null)
              { CallBack(err, _ErrorMsg); }
            }
        }
    }

    /// <summary>
    /// Caption kept in a field because permission and login steps run asynchronously before
    /// TakeScreenshot uses it.
    /// </summary>
    string Msg;
    /// <summary>
    /// Chooses a path by session state. A session with "publish_actions" takes the screenshot at
    /// once. A session without it asks for publish permission first. With no session, an account
    /// with a Facebook id logs in, reads "/me", then asks for publish permission. With neither, the
    /// user is asked to bind.
    /// </summary>
    public void UploadScreenShot(string _Msg, NetworkManager.CallbackResult _callback)
    {
        if (IsSendPK)
        {return;}
        IsSendPK = true;

        CallBack = _callback;
        Msg = _Msg;

        if (IsLoggedIn)
        {
            if (AccessToken.CurrentAccessToken != null && AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
            {
                StartCoroutine(TakeScreenshot(Msg));
            }
            else
            {
                uWaiting.Show(true, this);

                FB.LogInWithPublishPermissions(Permissions2, Callback_SetPublishPermission);
            }
        }
        else
        {
            if (NetworkManager.Instance.IsFacebookID)
            {
                uWaiting.Show(true, this);

                FB.LogInWithReadPermissions(Permissions1, UploadScreenShotResult);
            }
            else
            {
                // Released before the dialog so that PlatformBind(1), called from "Yes", is not
                // rejected as busy; a "No" leaves nothing to release.
                IsSendPK = false;
                UISystem.uMsgBox_YesNo.Value msgValue = new UISystem.uMsgBox_YesNo.Value(Constants.STR.Title_FaceBookPlatformBind, Constants.STR.Msg_UploadScreenShotFaceBookPlatformBind, eCautionButtonType.YES_NO, Callback_UploadScreenShotPlatformBindYes);
                UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, msgValue);
            }
        }
    }

    private void Callback_UploadScreenShotPlatformBindYes()
    {
        Debug.Log("!!! Callback_UploadScreenShotPlatformBindYes");
        // Reuses the callback captured by UploadScreenShot, so the bind chain reports to the
        // original caller.
        PlatformBind(1, CallBack);
    }

    /// <summary>
    /// Read-login result for the upload path. Here the logged-in id must exactly equal the stored
    /// Facebookid; a mismatch runs the full LogOut and reports the another-account message.
    /// </summary>
    protected void UploadScreenShotResult(ILoginResult result)
    {
        IsSendPK = false;
        uWaiting.Show(false, this);

        if (result == null)
        {if (CallBack != null)
         {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Null Response");}
        }
        else
        {Debug.Log("!!! UploadScreenShotResult : Cancelled = " + result.Cancelled);
            if (!string.IsNullOrEmpty(result.Error))
            { if (CallBack != null)
              { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error); }
            }
            else if (result.Cancelled)
            {if (CallBack != null)
             {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, Constants.STR.Msg_FaceBookLoginCancel);}
            }
            else if (!string.IsNullOrEmpty(result.RawResult))
            {
                if (NetworkManager.Instance.Facebookid == result.AccessToken.UserId)
                {
                    IsSendPK = true;

                    user_id = result.AccessToken.UserId;
                    access_token = result.AccessToken.TokenString;

                    FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_UploadScreenShotApiMe);
                }
                else
                {
                    LogOut();

                    if (CallBack != null)
                    { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, Constants.STR.Msg_AnotherFaceBookLogin); }
                }
            }
            else
            {if (CallBack != null)
             {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Empty Response");}
            }

        }

    }

    /// <summary>
    /// Stores the profile and picture, saves the Facebook id and provider into PlayerPrefs, then
    /// asks for publish permission, which leads on to the screenshot.
    /// </summary>
    private void Callback_UploadScreenShotApiMe(IGraphResult _IResult)
    {
        IsSendPK = false;
        uWaiting.Show(false, this);

        if (_IResult == null)
        {if (CallBack != null)
         {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API : Null Response");}
        }
        else
        {Debug.Log("!!! Callback_UploadScreenShotApiMe : RawResult = " + _IResult.RawResult);
            if (!string.IsNullOrEmpty(_IResult.Error))
            { if (CallBack != null)
              { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error); }
            }
            else if (_IResult.Cancelled)
            {if (CallBack != null)
             {CallBack(NetworkManager.HttpResult.OK);}
            }
            else if (!string.IsNullOrEmpty(_IResult.RawResult))
            {
                Debug.Log("!!! Callback API Me : Success Response = " + _IResult.RawResult);

                JSONObject _json = JSONObject.Parse(_IResult.RawResult);
                if (_json != null)
                {
                    string _id = _json.GetString("id");
                    string _name = _json.GetString("name");
                    string _nameNoEncoding = Constants.DecodeEncodedNonAsciiCharacters(_name);
                    string _pic_url = _json.GetObject("picture").GetObject("data").GetString("url");

                    IsSendPK = true;

                    pic_url = _pic_url.Replace("\\/", "/");
                    GameManager.Instance.UserData.PicUrl = pic_url;
                    user_id = _id;
                    user_name = _nameNoEncoding;

                    PlayerPrefs.SetString(Constants.PlayerPrefs.FBID, user_id);
                    PlayerPrefs.SetString(Constants.PlayerPrefs.PID, Constants.facebook);

                    FB.LogInWithPublishPermissions(Permissions2, Callback_SetPublishPermission);
                }
                else
                { if (CallBack != null)
                  { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API Me : Empty Response"); }
                }
            }
            else
            { if (CallBack != null)
              { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API Me : Empty Response"); }
            }
        }
    }

    /// <summary>
    /// Final permission step before the screenshot. Every failure branch hides the waiting overlay
    /// and reports an error. On success the overlay is left to TakeScreenshot, which closes all
    /// overlays itself.
    /// </summary>
    private void Callback_SetPublishPermission(ILoginResult result)
    {
        IsSendPK = false;

        if (result == null)
        {
            uWaiting.Show(false, this);

            if (CallBack != null)
            {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback PublishPermission : Null Response");}
        }
        else
        {Debug.Log("!!! Callback_SetPublishPermission : Cancelled = " + result.Cancelled);
            if (!string.IsNullOrEmpty(result.Error))
            {
                uWaiting.Show(false, this);

                if (CallBack != null)
                { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error); }
            }
            else if (result.Cancelled)
            {
                uWaiting.Show(false, this);

                if (CallBack != null)
                {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, Constants.STR.Msg_FaceBookLoginCancel);}
            }
            else if (!string.IsNullOrEmpty(result.RawResult))
            {
                StartCoroutine(TakeScreenshot(Msg));
            }
            else
            {
                uWaiting.Show(false, this);

                if (CallBack != null)
                {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback PublishPermission : Empty Response");}
            }
        }
    }

    /// <summary>
    /// Coroutine that captures the full screen and posts it with the caption to "/me/photos".
    /// Callback_Screenshot reports the result.
    /// </summary>
    IEnumerator TakeScreenshot(string _Msg)
    {
        // Overlays are closed first so they are not captured in the image.
        uWaiting.CloseAll();

        // ReadPixels must run after the frame has finished rendering, or it would read an
        // incomplete back buffer.
        yield return new WaitForEndOfFrame();
        var width = Screen.width;
        var height = Screen.height;
        // Full-screen RGB24 texture without mipmaps, matching the read rectangle from (0,0) to the
        // screen size.
        var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        byte[] screenshot = tex.EncodeToPNG();

        var wwwForm = new WWWForm();

        // The texture is destroyed right after encoding, since only the PNG bytes are needed from
        // here on.
        UnityEngine.Object.DestroyImmediate(tex);

        // Turns each two-character backslash-n sequence into a real newline, e.g. the text
        // "Hi\nThere" becomes two lines.
        _Msg = _Msg.Replace("\\n", "\n");
        
        yield return new WaitForEndOfFrame();

        uWaiting.Show(true, this);

        // The image goes in the "image" form field and the caption in "caption".
        wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
        wwwForm.AddField("caption", _Msg);

        FB.API("/me/photos", HttpMethod.POST, Callback_Screenshot, wwwForm);
    }

    /// <summary>
    /// Treats both a cancelled post and a non-empty response as success; only null, error and empty
    /// results are failures.
    /// </summary>
    private void Callback_Screenshot(IGraphResult _IResult)
    {
        IsSendPK = false;
        uWaiting.Show(false, this);

        if (_IResult == null)
        {if (CallBack != null)
         {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "ScreenShot : Null Response");}
        }
        else
        {Debug.Log("!!! Callback_Screenshot : RawResult = " + _IResult.RawResult);
            if (!string.IsNullOrEmpty(_IResult.Error))
            {
                if (CallBack != null)
                { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error); }
            }
            else if (_IResult.Cancelled)
            {if (CallBack != null)
             {CallBack(NetworkManager.HttpResult.OK);}
            }
            else if (!string.IsNullOrEmpty(_IResult.RawResult))
            {
                if (CallBack != null)
                { CallBack(NetworkManager.HttpResult.OK); }
            }
            else
            { if (CallBack != null)
              { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "ScreenShot : Empty Response"); }
            }
        }
    }

    /// <summary>
    /// friendlist
    /// </summary>
    private NetworkManager.CallbackResult CallBack_FriendList;

    /// <summary>
    /// Grows by FriendCountLimit for each page that returns a body, e.g. 50 then 100, whatever the
    /// actual page size.
    /// </summary>
    private int FriendCountOffset = 0;
    /// <summary>
    /// Set when a response shows no further page; after that, both friend fetch methods return
    /// false until InitFBData resets it.
    /// </summary>
    private bool IsFriendListFinish = false;
    /// <summary>
    /// Requests one page of friends and returns true, or returns false without a request when
    /// logged out or already finished. It does not check IsSendPK. The callback is kept for
    /// Callback_FriendList and SendFriendInfo.
    /// </summary>
    public bool GetFriendList(NetworkManager.CallbackResult _callback = null)
    {
        if (IsLoggedIn && !IsFriendListFinish)
        {
            CallBack_FriendList = _callback;

            // The first request has no cursor; later ones pass the stored "after" cursor to
            // continue where the last page ended.
            if (NextFriendList == null || NextFriendList.Length == 0)
            {FB.API("/me/friends?pretty=0&limit=" + FriendCountLimit.ToString("0"), HttpMethod.GET, Callback_FriendList);}
            else
            {FB.API("/me/friends?pretty=0&limit=" + FriendCountLimit.ToString("0") + "&after=" + NextFriendList, HttpMethod.GET, Callback_FriendList);}

            return true;
        }

        {return false;}
    }

    /// <summary>
    /// Handles one friends page. It updates the cursor or finish flag, adds new ids to FriendList,
    /// and hands them to SendFriendInfo, which notifies the caller. It also clears IsSendPK, which
    /// the CallOnlyFBLogin chain leaves set.
    /// </summary>
    private void Callback_FriendList(IGraphResult _IResult)
    {
        IsSendPK = false;

        if (_IResult == null)
        {if (CallBack_FriendList != null)
         {CallBack_FriendList(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback_FriendList : Null Response");}
        }
        else
        {Debug.Log("!!! Callback_FriendList : RawResult = " + _IResult.RawResult);
            if (!string.IsNullOrEmpty(_IResult.Error))
            {
                if (CallBack_FriendList != null)
                { CallBack_FriendList(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error); }
            }
            else if (_IResult.Cancelled)
            {if (CallBack_FriendList != null)
             {CallBack_FriendList(NetworkManager.HttpResult.OK);}
            }
            else if (!string.IsNullOrEmpty(_IResult.RawResult))
            {
                FriendCountOffset += FriendCountLimit;

                JSONObject _json = JSONObject.Parse(_IResult.RawResult);

                if (_json != null)
                {
                    JSONArray _data = _json.GetArray("data");

                    JSONObject _paging = _json.GetObject("paging");
                    // A next page is assumed only when "paging" has both "next" and "cursors" and
                    // the cursors contain "after"; any missing piece marks the list finished.
                    if (_paging != null && _paging.ContainsKey("next") && _paging.ContainsKey("cursors"))
                    {
                        if (_paging.GetObject("cursors").ContainsKey("after"))
                        {NextFriendList = _paging.GetObject("cursors").GetString("after");}
                        else
                        {
                            NextFriendList = string.Empty;
                            IsFriendListFinish = true;
                        }
                    }
                    else
                    {
                        NextFriendList = string.Empty;
                        IsFriendListFinish = true;
                    }

                    if (_data != null && _data.Length > 0)
                    {
                        for (int i = 0; i < _data.Length; i++)
                        {
                            // Ids already collected from earlier pages are skipped, so FriendList
                            // holds each id once.
                            string _FriendId = _data[i].Obj.GetString("id");
                            if (!FriendList.Contains(_FriendId))
                            {FriendList.Add(_FriendId);}
                        }
                    }

                    // Sends only the ids added since the last send; the caller's callback fires
                    // from there.
                    SendFriendInfo();
                }
                else
                {
                    // A body that fails to parse ends paging and is reported as OK with no ids
                    // added.
                    NextFriendList = string.Empty;
                    IsFriendListFinish = true;

                    if (CallBack_FriendList != null)
                    {CallBack_FriendList(NetworkManager.HttpResult.OK);}
                }
            }
            else
            {if (CallBack_FriendList != null)
             {CallBack_FriendList(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback_FriendList : Empty Response");}
            }
        }
    }

    /// <summary>
    /// Starts like GetFriendList, but its callback keeps requesting pages until no cursor remains,
    /// then sends all new ids together. It shares the cursor, finish flag and FriendList with
    /// GetFriendList, so it resumes wherever paged calls stopped.
    /// </summary>
    public bool GetAllFriendList(NetworkManager.CallbackResult _callback = null)
    {
        if (IsLoggedIn && !IsFriendListFinish)
        {
            CallBack_FriendList = _callback;

            if (NextFriendList == null || NextFriendList.Length == 0)
            {FB.API("/me/friends?pretty=0&limit=" + AllFriendCountLimit.ToString("0"), HttpMethod.GET, Callback_AllFriendList);}
            else
            {FB.API("/me/friends?pretty=0&limit=" + AllFriendCountLimit.ToString("0") + "&after=" + NextFriendList, HttpMethod.GET, Callback_AllFriendList);}

            return true;
        }

        {return false;}
    }

    private void Callback_AllFriendList(IGraphResult _IResult)
    {
        IsSendPK = false;

        if (_IResult == null)
        {if (CallBack_FriendList != null)
         {CallBack_FriendList(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback_AllFriendList : Null Response");}
        }
        else
        {Debug.Log("!!! Callback_AllFriendList : RawResult = " + _IResult.RawResult);
            if (!string.IsNullOrEmpty(_IResult.Error))
            {
                if (CallBack_FriendList != null)
                { CallBack_FriendList(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error); }
            }
            else if (_IResult.Cancelled)
            {
                if (CallBack_FriendList != null)
                {CallBack_FriendList(NetworkManager.HttpResult.OK);}
            }
            else if (!string.IsNullOrEmpty(_IResult.RawResult))
            {
                // Uses the same counter and step as the single-page fetch.
                FriendCountOffset += FriendCountLimit;

                JSONObject _json = JSONObject.Parse(_IResult.RawResult);
                if (_json != null)
                {
                    JSONArray _data = _json.GetArray("data");

                    JSONObject _paging = _json.GetObject("paging");
                    if (_paging != null && _paging.ContainsKey("next") && _paging.ContainsKey("cursors"))
                    {
                        if (_paging.GetObject("cursors").ContainsKey("after"))
                        {NextFriendList = _paging.GetObject("cursors").GetString("after");}
                        else
                        {
                            NextFriendList = string.Empty;
                            IsFriendListFinish = true;
                        }
                    }
                    else
                    {
                        NextFriendList = string.Empty;
                        IsFriendListFinish = true;
                    }

                    if (_data != null && _data.Length > 0)
                    {
                        for (int i = 0; i < _data.Length; i++)
                        {
                            string _FriendId = _data[i].Obj.GetString("id");
                            if (!FriendList.Contains(_FriendId))
                            {FriendList.Add(_FriendId);}
                        }
                    }

                    // A non-empty cursor triggers the next page at once. For example, 120 friends
                    // at 50 per page takes three requests and then one SendFriendInfo with up to
                    // 120 ids.
                    if (NextFriendList.Length > 0)
                    {
                        FB.API("/me/friends?pretty=0&limit=" + AllFriendCountLimit.ToString("0") + "&after=" + NextFriendList, HttpMethod.GET, Callback_AllFriendList);
                    }
                    else
                    {
                        SendFriendInfo();
                    }
                }
                else
                {
                    // A body that fails to parse ends paging and sends whatever ids were gathered
                    // so far.
                    NextFriendList = string.Empty;
                    IsFriendListFinish = true;

                    SendFriendInfo();
                }
            }
            else
            {if (CallBack_FriendList != null)
             {CallBack_FriendList(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback_FriendList : Empty Response");}
            }
        }
    }

    /// <summary>
    /// Sends the ids from SendFriendInfoCount to the end of FriendList. For example, a first page
    /// of 50 sends ids 0–49, and a second page adding 30 sends ids 50–79. With nothing new it
    /// reports OK without a server call.
    /// </summary>
    private void SendFriendInfo()
    {
        List<string> list = new List<string>();

        for (int i = SendFriendInfoCount; i < FriendList.Count; i++)
        { list.Add(FriendList[i]); }
        // Advanced before the request is made, so ids are not sent again even if this request
        // fails.
        SendFriendInfoCount = FriendList.Count;

        if (list.Count > 0)
        { NetworkManager.Instance.SendFaceBook(list.ToArray(), Callback_FindFBFriendList); }
        else
        {
            if (CallBack_FriendList != null)
            { CallBack_FriendList(NetworkManager.HttpResult.OK); }
        }
    }

    /// <summary>
    /// Merges the server's answer into UserData only on OK; the caller receives the result code
    /// either way, without a message.
    /// </summary>
    private void Callback_FindFBFriendList(NetworkManager.HttpResult _err, JSONObject _json)
    {
        if (_err == NetworkManager.HttpResult.OK)
        { GameManager.Instance.UserData.FromJsonObjectFBFriend(_json); }

        if (CallBack_FriendList != null)
        { CallBack_FriendList(_err); }
    }

    /// <summary>
    /// Invite Friend
    /// </summary>
    public void AppInvite(NetworkManager.CallbackResult _callback)
    {
        // Opens the mobile app-invite dialog. The waiting overlay is shown and then hidden after
        // one second by a timer, whether or not the dialog has returned.
        uWaiting.Show(true, this);

        CallBack = _callback;
        FB.Mobile.AppInvite(
            new Uri("https://fb.me/APP_LINK_ID"),
            new Uri("https://images.example/invite_preview.png"),
            CallbackAppInvite
        );

        // Invoke looks up the method by its name, so HideWaitingUI must keep that exact name.
        Invoke("HideWaitingUI", 1.0f);
    }

    private void HideWaitingUI()
    {
        uWaiting.Show(false, this);
    }

    /// <summary>
    /// Reports cancel and success both as OK; only null, error and empty responses are errors.
    /// </summary>
    protected void CallbackAppInvite(IResult result)
    {
        uWaiting.Show(false, this);
        Debug.Log("!!! HandleResult");

        if (result == null)
        {
            Debug.Log("!!! Null Response");
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Null Response"); }
            return;
        }

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("!!! Error Response:\n" + result.Error);
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error); }
        }
        else if (result.Cancelled)
        {
            Debug.Log("!!! Cancelled Response:\n" + result.RawResult);
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.OK); }
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("!!! Success Response:\n" + result.RawResult);
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.OK); }
        }
        else
        {
            Debug.Log("!!! Empty Response\n");
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Empty Response"); }
        }
    }

    /// <summary>
    /// invite friend
    /// </summary>
    int InviteFriendCountOffset = 0;
    /// <summary>
    /// Once set, SendInviteFriendList returns false at once and never calls its callback.
    /// </summary>
    bool IsInviteFriendListFinish = false;
    /// <summary>
    /// Returns false when busy, when every page is loaded, or when it shows the bind prompt;
    /// otherwise it returns true after starting a request. It fetches the next page directly if
    /// logged in. Otherwise it logs in with LoginType 1 if the account has a Facebook id, or offers
    /// a bind that continues with type 2.
    /// </summary>
    public bool SendInviteFriendList(NetworkManager.CallbackResult _callback)
    {
        if (IsSendPK)
        { return false; }
        if (IsInviteFriendListFinish)
        { return false; }

        IsSendPK = true;

        uWaiting.Show(true, this);

        CallBack = _callback;

        if (IsLoggedIn)
        {
            GetInviteFriendList();
        }
        else
        {
            if (NetworkManager.Instance.IsFacebookID)
            {
                LoginType = 1;
                FB.LogInWithReadPermissions(Permissions1, LoginResult);
            }
            else
            {
                // Unlocked before the prompt so PlatformBind(2) from "Yes" can proceed.
                IsSendPK = false;
                uWaiting.Show(false, this);

                UISystem.uMsgBox_YesNo.Value msgValue = new UISystem.uMsgBox_YesNo.Value(Constants.STR.Title_FaceBookPlatformBind, Constants.STR.Msg_FriendListFaceBookPlatformBind, eCautionButtonType.YES_NO, Callback_InviteFriendListPlatformBindYes);
                UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, msgValue);

                return false;
            }
        }

        {return true;}
    }
    private void Callback_InviteFriendListPlatformBindYes()
    {
        Debug.Log("!!! Callback_UploadScreenShotPlatformBindYes");
        // Reuses CallBack from SendInviteFriendList, so the bind chain reports the fetched page to
        // the same caller.
        PlatformBind(2, CallBack);
    }

    /// <summary>
    /// Requests one page of invitable friends; only the first request carries pretty=0, while later
    /// ones pass the "after" cursor.
    /// </summary>
    private void GetInviteFriendList()
    {
        if (NextInviteFriendList == null || NextInviteFriendList.Length == 0)
        { FB.API("/me/invitable_friends?pretty=0&limit=" + InviteFriendCountLimit.ToString("0"), HttpMethod.GET, Callback_InviteFriendList); }
        else
        { FB.API("/me/invitable_friends?limit=" + InviteFriendCountLimit.ToString("0") + "&after=" + NextInviteFriendList, HttpMethod.GET, Callback_InviteFriendList); }
    }

    /// <summary>
    /// Handles one invitable-friends page. It updates the cursor or finish flag, turns each entry
    /// into an FBFriend, adds those whose token is not yet in UserData.InviteFBFriendList, and
    /// reports OK once per page.
    /// </summary>
    private void Callback_InviteFriendList(IGraphResult _IResult)
    {
        uWaiting.Show(false, this);

        IsSendPK = false;

        if (_IResult == null)
        {if (CallBack != null)
         {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback_FriendList : Null Response");}
        }
        else
        {
            if (!string.IsNullOrEmpty(_IResult.Error))
            {
                if (CallBack != null)
                { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error); }
            }
            else if (_IResult.Cancelled)
            {
                if (CallBack != null)
                {CallBack(NetworkManager.HttpResult.OK);}
            }
            else if (!string.IsNullOrEmpty(_IResult.RawResult))
            {
                InviteFriendCountOffset += InviteFriendCountLimit;

                JSONObject _json = JSONObject.Parse(_IResult.RawResult);

                JSONArray _data = _json.GetArray("data");

                // With no "paging" object this page is treated as the last one.
                if (_json != null && _json.ContainsKey("paging"))
                {
                    JSONObject _paging = _json.GetObject("paging");

                    if (_paging.ContainsKey("next") && _paging.ContainsKey("cursors"))
                    {
                        if (_paging.GetObject("cursors").ContainsKey("after"))
                        {NextInviteFriendList = _paging.GetObject("cursors").GetString("after");}
                        else
                        {
                            NextInviteFriendList = string.Empty;
                            IsInviteFriendListFinish = true;
                        }
                    }
                    else
                    {
                        NextInviteFriendList = string.Empty;
                        IsInviteFriendListFinish = true;
                    }
                }
                else
                {
                    NextInviteFriendList = string.Empty;
                    IsInviteFriendListFinish = true;
                }

                if (_data.Length > 0)
                {
                    for (int i = 0; i < _data.Length; i++)
                    {
                        FBFriend temp = new FBFriend(_data[i].Obj);

                        // Duplicates are found by token with a linear scan of the whole list for
                        // each new entry.
                        bool isAdd = true;
                        for (int j = 0; j < GameManager.Instance.UserData.InviteFBFriendList.Count; j++)
                        {
                            if (temp.token == GameManager.Instance.UserData.InviteFBFriendList[j].token)
                            {
                                isAdd = false;
                                break;
                            }
                        }

                        if (isAdd)
                        { GameManager.Instance.UserData.InviteFBFriendList.Add(temp); }
                    }
                }

                // The caller is told once per page; it must call SendInviteFriendList again to
                // load more.
                if (CallBack != null)
                { CallBack(NetworkManager.HttpResult.OK); }
            }
            else
            {if (CallBack != null)
             {CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback_InviteFriendList : Empty Response");}
            }
        }
    }

    //invite friend send
    public void SendInvitingFriends(bool _IsAllCheck, NetworkManager.CallbackResult _callback)
    {
        // Collects the tokens of selected invite entries in list order and sends them in one
        // AppRequest. Only the first 50 are taken, e.g. 70 selected entries send the first 50 and
        // leave the rest selected.
        uWaiting.Show(true, this);

        CallBack = _callback;

        int count = 0;
        InviteFriendList.Clear();
        for (int i = 0; i < GameManager.Instance.UserData.InviteFBFriendList.Count; i++)
        {
            if (GameManager.Instance.UserData.InviteFBFriendList[i].IsSelected)
            {
                InviteFriendList.Add(GameManager.Instance.UserData.InviteFBFriendList[i].token);
                count++;
                // The count is checked after each add, so the list stops at exactly 50 tokens.
                if (count >= 50)
                { break; }
            }
        }

        // Sends the fixed message to the collected recipients, leaving the other request options
        // empty; InviteFriendListResult handles the reply.
        FB.AppRequest("Come play this great game!",
            InviteFriendList, null,
            null, null, null, string.Empty, InviteFriendListResult);
    }

    /// <summary>
    /// After a successful send, each invited token's entry is removed from
    /// UserData.InviteFBFriendList so it is not offered again. A cancel is reported as OK and
    /// removes nothing.
    /// </summary>
    protected void InviteFriendListResult(IResult result)
    {
        uWaiting.Show(false, this);

        Debug.Log("!!! HandleResult");

        if (result == null)
        {
            Debug.Log("!!! Null Response");
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Null Response"); }
            return;
        }

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("!!! Error Response:\n" + result.Error);
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error); }
        }
        else if (result.Cancelled)
        {
            Debug.Log("!!! Cancelled Response:\n" + result.RawResult);
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.OK); }
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("!!! Success Response:\n" + result.RawResult);

            for (int i = 0; i < InviteFriendList.Count; i++)
            {
                for (int j = 0; j < GameManager.Instance.UserData.InviteFBFriendList.Count; j++)
                {
                    if (GameManager.Instance.UserData.InviteFBFriendList[j].token == InviteFriendList[i])
                    {
                        // Only the first match per token is removed; the paging dedup keeps tokens
                        // unique, so one removal is enough.
                        GameManager.Instance.UserData.InviteFBFriendList.RemoveAt(j);
                        break;
                    }
                }
            }

            // Cleared so a later result cannot remove the same recipients again.
            InviteFriendList.Clear();
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.OK); }
        }
        else
        {
            Debug.Log("!!! Empty Response\n");
            if (CallBack != null)
            { CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Empty Response"); }
        }
    }
}
