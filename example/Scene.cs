// The start's scene, built in code as the scene file and the inspector would: fields are set on inactive
// objects, which are then activated. Art is blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>The users server replacement that AppUsers is pointed at.</summary>
    public static readonly UsersServer server = new UsersServer();
    static readonly List<GameObject> roots = new List<GameObject>();

    public static void Load()
    {
        Add<AdsManager>("Ads");
        Add<AppUsers>("Users").RegisterUrl = server.url + "?method=user.register";
        Add<GUIManager>("GUI").gameObject.AddComponent<GameGUI>();

        MExit exit = Add<MExit>("Exit");
        exit.accessBtn = Child<MButton>(exit.transform, "Yes");
        exit.cancelBtn = Child<MButton>(exit.transform, "No");
        exit.text = Child<MLabel>(exit.transform, "Label");
        exit.back = Child<MSprite>(exit.transform, "Back").gameObject;

        GameObject line = new GameObject("LineLeaderBoard");
        Child<Text>(line.transform, "Nick");
        Child<Image>(Child<Text>(line.transform, "Levels").transform, "Icon");
        Child<Text>(line.transform, "Score");
        Engine.Prefab(line, "LineLeaderBoard");
        new GameObject("Table");

        NotificationDebug debug = Add<NotificationDebug>("Debug");
        debug.icon = new Sprite { name = "icon" };
        debug.gameObject.AddComponent<Canvas>();
        Add<ShopUI>("Shop");

        BonusSpawner spawner = Add<BonusSpawner>("Spawner");
        spawner.bonuses = new[] { Engine.Prefab(new GameObject("Coin")), Engine.Prefab(new GameObject("Heart")) };
        spawner.dropChance = 50;

        CustomLevel level = Add<CustomLevel>("Level");
        level.mats = new[] { new Material { name = "Wall" }, new Material { name = "Floor" } };
        level.txt = new[] { new Texture { name = "Level0" }, new Texture { name = "Level1" } };

        ActivateAdded();
    }

    /// <summary>Opens the leaderboard: a new MultiplayerLeaderboard that fills the emptied table.</summary>
    public static void OpenLeaderboard()
    {
        Object.Destroy(GameObject.Find("Leaderboard"));
        Transform table = GameObject.Find("Table").transform;
        while (table.childCount > 0)
            Object.Destroy(table.GetChild(0).gameObject);
        Add<MultiplayerLeaderboard>("Leaderboard").textTable = table.gameObject;
        ActivateAdded();
    }

    static void ActivateAdded()
    {
        foreach (GameObject root in roots)
            root.SetActive(true);
        roots.Clear();
    }

    static T Add<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        roots.Add(go);
        return go.AddComponent<T>();
    }

    static T Child<T>(Transform parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }
}
