using UnityEngine;

/// <summary>
/// Game GUI, showing a center mark.
/// </summary>
public class GameGUI : MonoBehaviour
{
    /// <summary>
    /// Receives GUIManager's messages when on the same GameObject. Disabling stops OnGUI, which
    /// hides the mark while paused.
    /// </summary>
    private void OnResume()
    {
        enabled = true;
    }

    private void OnPause()
    {
        enabled = false;
    }

    void OnGUI()
    {
        // GUI.skin.label.CalcSize() can be used to calculate size based on skin.
        Vector2 labelSize = GUI.skin.label.CalcSize(new GUIContent("+"));

        // Label at the center of the screen.
        GUI.Label(new Rect(
            0, 0,
            labelSize.x, labelSize.y)
        {
            center = new Vector2(Screen.width, Screen.height) / 2
        },
        "+");
    }
}
