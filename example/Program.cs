// The start: plays the engine's part for the game's scripts. It loads the scene, then takes one command a line
// on standard input (see README); after each it runs a frame and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Facebook.Unity;
using Multiplayer;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

const float frame = 1f / 60f;
PushNotification push = new PushNotification(new string[0], 0);
Scene.Load();
Engine.Frame(frame);
Print();

string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (w.FirstOrDefault())
        {
            case null:
                continue;
            case "press":
                Engine.Press(Enum.Parse<KeyCode>(w[1]));
                break;
            case "send":
                GameObject target = GameObject.Find(w[1]);
                if (target == null)
                {
                    Console.WriteLine("no object " + w[1]);
                    continue;
                }
                target.SendMessage(w[2], SendMessageOptions.RequireReceiver);
                break;
            case "wait":
                for (float t = 0; t < float.Parse(w[1]); t += frame)
                {
                    Thread.Sleep(16);
                    Engine.Frame(frame);
                }
                break;
            case "leaderboard":
                Users.NickNameRealUser = w[1];
                Users.ScoreRealUser = int.Parse(w[2]);
                Users.LevelRealUser = int.Parse(w[3]);
                Scene.OpenLeaderboard();
                break;
            case "level":
                CustomLevel.selectedLevel = int.Parse(w[1]);
                Object.Instantiate(GameObject.Find("Level"));
                break;
            case "register":
                AppUsers.Instance.LoginEmailAndRegisterUser(w[1], () => Console.WriteLine("register: success"), () => Console.WriteLine("register: fail"));
                break;
            case "facebook":
                FB.profile = new Dictionary<string, object> { ["id"] = "1", ["name"] = w[1], ["email"] = w[1] };
                AppUsers.Instance.LoginFBAndRegisterUser(() => Console.WriteLine("facebook: success"), () => Console.WriteLine("facebook: fail"));
                break;
            case "ads" when w[1] == "enable":
                AdsManager.Instance.EnabledAds(Enum.Parse<AdsManager.AdType>(w[2]));
                break;
            case "ads" when w[1] == "disable":
                AdsManager.Instance.DisableAds(Enum.Parse<AdsManager.AdType>(w[2]), Enum.Parse<AdsManager.PeriodType>(w[3]));
                break;
            case "interstitial":
                AdsManager.Instance.ShowInterstitial();
                break;
            case "rewarded":
                AdsManager.Instance.ShowRewardedVideo(() => Console.WriteLine("rewarded: delegate ran"));
                break;
            case "push":
                Application.platform = RuntimePlatform.Android;
                push = new PushNotification(new[] { string.Join(" ", w.Skip(2)) }, int.Parse(w[1]));
                break;
            case "pushed":
                Console.WriteLine("getSend: " + push.getSend() + ", currentMessage: " + push.currentMessage());
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                continue;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("cannot run \"" + line + "\": " + e.Message);
        continue;
    }
    Engine.Frame(frame);
    Print();
}
if (Application.quitRequested)
    Console.WriteLine("application quit");
PlayerPrefs.Save();

// The screen: the active objects with their texts, the time scale and cursor, the GUI labels drawn and the
// materials' textures.
void Print()
{
    Console.WriteLine("--- screen ---");
    foreach (Transform root in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
        PrintObject(root, "");
    Console.WriteLine("time scale " + Time.timeScale + ", cursor " + (Cursor.visible ? "visible" : "hidden"));
    foreach (string label in GUI.labels)
        Console.WriteLine("gui label " + label);
    foreach (Material mat in Object.FindObjectsOfType<CustomLevel>()[0].mats)
        Console.WriteLine("material " + mat.name + ": " + (mat.mainTexture == null ? "none" : mat.mainTexture.name));
}

void PrintObject(Transform t, string indent)
{
    GameObject go = t.gameObject;
    if (!go.activeSelf)
        return;
    string line = indent + go.name;
    if (go.GetComponent<Text>() is Text text)
        line += " \"" + text.text + "\"";
    if (go.GetComponent<MLabel>() is MLabel label)
        line += " \"" + label.text + "\"";
    if (go.GetComponent<Image>() is Image image && !image.enabled)
        line += " (image hidden)";
    if (go.GetComponent<Canvas>() is Canvas canvas)
        line += " canvas order " + canvas.sortingOrder;
    if (t.position.ToString() != "(0.0, 0.0, 0.0)")
        line += " at " + t.position;
    if (t.localScale.x != 1f)
        line += " scale " + t.localScale.x;
    Console.WriteLine(line);
    for (int i = 0; i < t.childCount; i++)
        PrintObject(t.GetChild(i), indent + "  ");
}
