/*
 * Checks that Escape toggles pause: time nearly stops, the cursor shows and the crosshair label
 * goes, and a second Escape restores play.
 */
using UnityEngine;
using Xunit;

public class PauseTests : SceneTest
{
    [Fact]
    public void EscapePausesAndResumes()
    {
        // While playing, a "+" label is drawn at the screen centre.
        Assert.Contains("+ at (640, 360)", GUI.labels);

        Engine.Press(KeyCode.Escape);
        Engine.Frame(Frame);
        Assert.True(GUIManager.IsPause);
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.True(Cursor.visible);
        Assert.Empty(GUI.labels);

        Engine.Press(KeyCode.Escape);
        Engine.Frame(Frame);
        Assert.True(GUIManager.IsPlaying);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Cursor.visible);
        Assert.Contains("+ at (640, 360)", GUI.labels);
    }
}
