/*
 * Tests of the leaderboard layout, window stacking, notification presets and lifetime, bonus
 * drops, level textures and push notification timing, each on a fresh scene. Most steps drive the
 * scene by SendMessage or by frames. The push test waits in real time instead.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Multiplayer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobsTests : SceneTest
{
    /// <summary>
    /// Returns the texts of every Text under the row at index, in hierarchy order: name, level,
    /// score.
    /// </summary>
    static string[] Row(Transform table, int index) =>
        table.GetChild(index).gameObject.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();

    [Fact]
    public void LeaderboardShowsTheTopAndThePlayerAmongNeighbours()
    {
        Users.NickNameRealUser = "Ann";
        Users.ScoreRealUser = 550;
        Users.LevelRealUser = 3;
        Scene.OpenLeaderboard();
        Transform table = GameObject.Find("Table").transform;
        List<User> top = Users.Instance.currentUsers;
        // currentUsers is sorted by ascending score (checked at the end), so index i has rank 100
        // - i and top[99] is rank 1.
        int p = top.FindIndex(u => u.name == "Ann");

        // Nine rows: ranks 1 to 3, a "..." separator, then five rows centred on the player.
        Assert.Equal(9, table.childCount);
        // Rank 1 is lime, rank 2 yellow and rank 3 plain.
        Assert.Equal(new[] { "<color=\"lime\">1." + top[99].name + "</color>", "<color=\"lime\">" + top[99].level + "</color>", "<color=\"lime\">" + top[99].score + "</color>" }, Row(table, 0));
        Assert.StartsWith("<color=\"yellow\">2." + top[98].name, Row(table, 1)[0]);
        Assert.Equal(new[] { "3." + top[97].name, top[97].level.ToString(), top[97].score.ToString() }, Row(table, 2));
        Assert.Equal(new[] { "...", "", "" }, Row(table, 3));
        // The separator row has its Image disabled, and the neighbour rows have theirs enabled.
        Assert.False(table.GetChild(3).gameObject.GetComponentInChildren<Image>().enabled);
        Assert.True(table.GetChild(4).gameObject.GetComponentInChildren<Image>().enabled);
        // Row 4 holds index p + 2, the rank two above the player, and row 8 holds p - 2. For
        // example, p = 40 puts ranks 58 to 62 in rows 4 to 8. The player's row is checked on its
        // own below.
        for (int row = 4, i = p + 2; row < 9; row++, i--)
            if (i != p)
                Assert.Equal(new[] { (100 - i) + "." + top[i].name, top[i].level.ToString(), top[i].score.ToString() }, Row(table, row));
        // The player's row is red and sits at row 6.
        Assert.Equal(new[] { "<color=\"red\">" + (100 - p) + ".Ann</color>", "<color=\"red\">3</color>", "<color=\"red\">550</color>" }, Row(table, 6));
        Assert.True(top.Select(u => u.score).SequenceEqual(top.Select(u => u.score).OrderBy(s => s)));
    }

    [Theory]
    [InlineData(1000000, 3)]
    [InlineData(-1, 98)]
    public void LeaderboardKeepsNeighbourRowsAtTheEnds(int score, int shownRank)
    {
        Users.NickNameRealUser = "Ann";
        Users.ScoreRealUser = score;
        Scene.OpenLeaderboard();

        Transform table = GameObject.Find("Table").transform;
        Assert.Equal(9, table.childCount);
        Assert.StartsWith("<color=\"red\">" + shownRank + ".Ann", Row(table, 6)[0]);
    }

    [Fact]
    public void OpenedWindowComesToTheFront()
    {
        // OpenShop sent to Debug opens the shop with its canvas sorted above the Debug canvas.
        GameObject.Find("Debug").SendMessage("OpenShop", SendMessageOptions.RequireReceiver);
        Canvas shop = ShopUI.Instance.GetComponent<Canvas>();
        Canvas other = GameObject.Find("Debug").GetComponent<Canvas>();
        Assert.True(shop.gameObject.activeSelf);
        Assert.True(shop.sortingOrder > other.sortingOrder);

        shop.gameObject.SetActive(false);
        // Debug is pushed 5 above the shop, so reopening must raise the shop's sortingOrder past
        // it again.
        other.sortingOrder = shop.sortingOrder + 5;
        GameObject.Find("Debug").SendMessage("OpenShop", SendMessageOptions.RequireReceiver);
        Assert.True(shop.sortingOrder > other.sortingOrder);
    }

    [Fact]
    public void NotificationShowsIconAndTextAtItsPresetAndCloses()
    {
        // The TopBig preset places the notification at (640, 648) with scale 1.5. Positions are
        // compared as Vector3 strings with one decimal.
        GameObject.Find("Debug").SendMessage("TopBig", SendMessageOptions.RequireReceiver);
        GameObject shown = GameObject.Find("Notification");
        Assert.Equal("(640.0, 648.0, 0.0)", shown.transform.position.ToString());
        Assert.Equal(1.5f, shown.transform.localScale.x);
        Assert.Same(GameObject.Find("Debug").GetComponent<NotificationDebug>().icon, shown.GetComponentInChildren<Image>().sprite);
        Assert.Equal("Test notification", shown.GetComponentInChildren<Text>().text);

        // The notification lasts past 2.9 seconds and is gone by 3.1.
        Run(2.9f);
        Assert.NotNull(GameObject.Find("Notification"));
        Run(0.2f);
        Assert.Null(GameObject.Find("Notification"));
    }

    [Fact]
    public void BonusDropsByChance()
    {
        BonusSpawner spawner = GameObject.Find("Spawner").GetComponent<BonusSpawner>();
        spawner.transform.position = new Vector3(2f, 1f, 0f);
        // With a chance of 0 nothing is cloned. With 100, exactly one Coin or Heart is cloned, 0.5
        // above the spawner: (2, 1) becomes (2, 1.5).
        spawner.dropChance = 0;
        spawner.Spawn();
        Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => t.name.EndsWith("(Clone)"));

        spawner.dropChance = 100;
        spawner.Spawn();
        Transform bonus = Object.FindObjectsOfType<Transform>().Single(t => t.name.EndsWith("(Clone)"));
        Assert.Contains(bonus.name, new[] { "Coin(Clone)", "Heart(Clone)" });
        Assert.Equal("(2.0, 1.5, 0.0)", bonus.position.ToString());
    }

    [Fact]
    public void LevelTexturesFollowTheSelectedLevel()
    {
        // Set before Instantiate so that the copy reads it on its first frame, then reset because
        // it is static.
        CustomLevel.selectedLevel = 1;
        CustomLevel level = Object.Instantiate(GameObject.Find("Level")).GetComponent<CustomLevel>();
        Engine.Frame(Frame);
        CustomLevel.selectedLevel = 0;

        Assert.All(level.mats, mat => Assert.Same(level.txt[1], mat.mainTexture));
    }

    [Fact]
    public void PushNotificationIsSentAfterItsInterval()
    {
        // The platform is set to Android before construction. The interval is 1, so the message is
        // not yet sent at 0.8 seconds, is sent within 5 seconds, and is one of the given strings.
        Application.platform = RuntimePlatform.Android;
        string[] strings = { "Come back", "Your reward waits" };
        PushNotification push = new PushNotification(strings, 1);
        Thread.Sleep(800);
        Assert.False(push.getSend());

        Assert.True(SpinWait.SpinUntil(push.getSend, 5000));
        Assert.Contains(push.currentMessage(), strings);
    }
}
