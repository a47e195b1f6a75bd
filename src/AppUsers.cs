using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;

#if !UNITY_IOS
using Facebook.Unity;
#endif

public class AppUsers : MonoBehaviour { 

    public enum APPTYPE
    {
        UNSORTED,
        ALL,
        KID,
        GIRL,
        BOY,
        ADULT,
        UTILITY,
        CREATIVE,
    }
    public delegate void Delegate();

    public static AppUsers Instance { get; set; }

    public static bool IsRegistered { get { return PlayerPrefs.GetInt("NetAuth", 0) == 1; } set { PlayerPrefs.SetInt("NetAuth", value ? 1 : 0); } }
    public static string UserInfo { get { return PlayerPrefs.GetString("UserInfo"); } set { PlayerPrefs.SetString("UserInfo", value); } }
    public APPTYPE AppType = APPTYPE.BOY; 
    public string RegisterUrl = "https://appusers.example/appusers/?method=user.register";

    Delegate _success;
    Delegate _fail;

    void Start()
    {
        Social.localUser.Authenticate((bool success) => {
           
        });
    }
    string toLocale(SystemLanguage language)
    {
        switch(language)
        {
            case SystemLanguage.Afrikaans:
                return "af";
            case SystemLanguage.Arabic:
                return "ar";
            case SystemLanguage.Basque:
                return "eu";
            case SystemLanguage.Belarusian:
                return "be";
            case SystemLanguage.Bulgarian:
                return"bg";
            case SystemLanguage.Catalan:
                return "ca";
            case SystemLanguage.Chinese:
                return "zh";
            case SystemLanguage.ChineseSimplified:
                return "zh";
            case SystemLanguage.ChineseTraditional:
                return "zh";
            case SystemLanguage.Czech:
                return "cs";
            case SystemLanguage.Danish:
                return "da";
            case SystemLanguage.Dutch:
                return "nl";
            case SystemLanguage.English:
                return "en";
            case SystemLanguage.Estonian:
                return "et";
            case SystemLanguage.French:
                return "fr";
            case SystemLanguage.German:
                return "de";
            case SystemLanguage.Greek:
                return "el";
            case SystemLanguage.Hebrew:
                return "he";
            case SystemLanguage.Hungarian:
                return "hu";
            case SystemLanguage.Icelandic:
                return "is";
            case SystemLanguage.Indonesian:
                return "id";
            case SystemLanguage.Italian:
                return "it";
            case SystemLanguage.Japanese:
                return "ja";
            case SystemLanguage.Korean:
                return "ko";
            case SystemLanguage.Latvian:
                return "lv";
            case SystemLanguage.Lithuanian:
                return "lt";
            case SystemLanguage.Norwegian:
                return "nb";
            case SystemLanguage.Polish:
                return "pl";
            case SystemLanguage.Portuguese:
                return "pt";
            case SystemLanguage.Romanian:
                return "ro";
            case SystemLanguage.Russian:
                return "ru";
            case SystemLanguage.SerboCroatian:
                return "sr";
            case SystemLanguage.Slovak:
                return "sk";
            case SystemLanguage.Slovenian:
                return "sl";
            case SystemLanguage.Spanish:
                return "es";
            case SystemLanguage.Swedish:
                return "sv";
            case SystemLanguage.Thai:
                return "th";
            case SystemLanguage.Turkish:
                return "tr";
            case SystemLanguage.Ukrainian:
                return "uk";
            case SystemLanguage.Unknown:
                return "en";
            case SystemLanguage.Vietnamese:
                return "vi";
            default:
                return "en";
        }
    }
    void Awake()
    {
        if (AppUsers.Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            AppUsers.Instance = this;
        }
        else
            Destroy(this);

#if !UNITY_IOS
        if(!FB.IsInitialized)
            FB.Init(InitCallback, null);
        else
            FB.ActivateApp();
#endif
    }

#if !UNITY_IOS
    void InitCallback()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }
#endif

    public void LoginEmailAndRegisterUser(string email, Delegate success, Delegate fail = null)
    {
        if(IsRegistered && success != null)
        {
            success.Invoke();
            return;
        }
        _success = success;
        _fail = fail;
        DateTime localNow = DateTime.Now;
        double timeZoneOffset = (localNow - localNow.ToUniversalTime()).TotalHours;

        var param = new Dictionary<string, object>();
        param.Add("locale", toLocale(Application.systemLanguage));
        param.Add("timezone", timeZoneOffset);
        param.Add("name",string.Empty);
        param.Add("email",email);

        StartCoroutine(registerUser(email, MiniJSON.Json.Serialize(param)));
    }

    public void LoginFBAndRegisterUser(Delegate success, Delegate fail = null)
    {

        if (IsRegistered && success != null)
        {

            success.Invoke();
            return;
        }
        _success = success;
        _fail = fail;
        var permissions = new List<string>();
        permissions.Add("public_profile");
        permissions.Add("email");
        permissions.Add("user_friends");

#if !UNITY_IOS
        FB.LogInWithReadPermissions(permissions, OnFBLoginComplete);
#endif
    }

#if !UNITY_IOS
    void OnFBLoginComplete(IResult result)
    {
        FB.API("/me?fields=id,birthday,devices,education,locale,religion,timezone,gender,name,email", HttpMethod.GET, OnFBGetInfoComplete);
    }

    void OnFBGetInfoComplete(IResult result)
    {
        Debug.Log("get info: " + result.RawResult);

        Dictionary<string, object> dict = MiniJSON.Json.Deserialize(result.RawResult) as Dictionary<string, object>;
        if (dict == null || !dict.ContainsKey("email"))
        {
            error("Error: no e-mail");
            return;
        }
        string email = dict["email"].ToString();

        StartCoroutine(registerUser(email, result.RawResult));
    }
#endif

    IEnumerator registerUser(string email, string info)
    {
        WWWForm form = new WWWForm();
        form.AddField("email", email);
        form.AddField("type", AppType.ToString());
        form.AddField("platform", Application.platform.ToString());
        form.AddField("info", info);
        form.AddField("appname", Application.productName);
        form.AddField("appid", Application.bundleIdentifier);

        WWW www = new WWW(RegisterUrl, form);
        
        yield return www;

        if(!string.IsNullOrEmpty(www.error))
        {
            error("Error: " + www.error);
        }
        else
        {
            complete(www.text);
            UserInfo = info;
        }
    }

    void complete(string data)
    {
        Debug.Log(data);
        Dictionary<string, object> dict = MiniJSON.Json.Deserialize(data) as Dictionary<string, object>;
        string status = dict["status"].ToString();

        if (status == "ok")
        {
            Delegate success = _success;
            _success = null;
            _fail = null;

            if (success != null)
                success();

            IsRegistered = true;
        }
        else
        {
            Delegate fail = _fail;
            _success = null;
            _fail = null;

            if (fail != null)
                fail();
        }
    }

    void error(string data)
    {
        Delegate fail = _fail;
        _success = null;
        _fail = null;

        Debug.Log(data);

        if (fail != null)
            fail();
    }
}
