/*
 * Tests of AppUsers registration by e-mail and Facebook against the local users server in
 * Scene.server, whose users list records every accepted form. The result string collects callback
 * names, so repeated or missing callbacks show.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class UsersTests : SceneTest
{
    /// <summary>
    /// Each callback appends "success" or "fail".
    /// </summary>
    string result;

    void Register(string email)
    {
        AppUsers.Instance.LoginEmailAndRegisterUser(email, () => result += "success", () => result += "fail");
        // One frame lets the request complete and its callback run.
        Engine.Frame(Frame);
    }

    Dictionary<string, string> LastUser() => Scene.server.users.Last();

    [Fact]
    public void EmailRegistersWithTheSystemLocale()
    {
        Application.systemLanguage = SystemLanguage.German;
        Register("ann@example.com");
        // The German system language gives locale "de" in the posted info. The language is reset
        // afterwards for later steps.
        Application.systemLanguage = SystemLanguage.English;

        Assert.Equal("success", result);
        Assert.True(AppUsers.IsRegistered);
        Assert.Equal("ann@example.com", LastUser()["email"]);
        Assert.Equal("BOY", LastUser()["type"]);
        Assert.Contains("\"locale\":\"de\"", LastUser()["info"]);

        // A second registration succeeds, but the last stored user is still the first one.
        Register("other@example.com");
        Assert.Equal("successsuccess", result);
        Assert.Equal("ann@example.com", LastUser()["email"]);
    }

    [Fact]
    public void EmptyEmailFails()
    {
        // An empty e-mail fails and stores nothing.
        int before = Scene.server.users.Count;
        Register("");

        Assert.Equal("fail", result);
        Assert.False(AppUsers.IsRegistered);
        Assert.Equal(before, Scene.server.users.Count);
    }

    [Fact]
    public void FacebookRegistersTheProfile()
    {
        FB.profile = new Dictionary<string, object> { ["name"] = "Bo", ["email"] = "bo@example.com" };
        AppUsers.Instance.LoginFBAndRegisterUser(() => result = "success", () => result = "fail");
        Engine.Frame(Frame);

        Assert.Equal("success", result);
        Assert.Equal("bo@example.com", LastUser()["email"]);
        Assert.Contains("\"name\":\"Bo\"", LastUser()["info"]);
        Assert.True(AppUsers.IsRegistered);
    }

    [Fact]
    public void RegistrationWithoutEmailOrServerFails()
    {
        // A profile without an e-mail fails at once, before any frame.
        FB.profile = new Dictionary<string, object> { ["name"] = "Bo" };
        AppUsers.Instance.LoginFBAndRegisterUser(() => result += "success", () => result += "fail");
        Assert.Equal("fail", result);

        // Port 1 on loopback has no server, so the request fails and the user stays unregistered.
        AppUsers.Instance.RegisterUrl = "http://127.0.0.1:1/appusers/";
        Register("ann@example.com");
        Assert.Equal("failfail", result);
        Assert.False(AppUsers.IsRegistered);
    }
}
