/*
 * Pauses and resumes the game on Escape by broadcasting OnPause or OnResume to every script on
 * this GameObject, including its own handlers. Pause state lives only in Time.timeScale, which
 * IsPause and IsPlaying read, and the first GUIManager found in the scene is cached in a static
 * field.
 */
using UnityEngine;


public class GUIManager : MonoBehaviour
{
    public static bool IsPause
    {
        get
        {
            return Time.timeScale <= 0.1f;
        }
    }

    public static bool IsPlaying
    {
        get
        {
            return !IsPause;
        }
    }

    private static GUIManager _guiManager;

    public static GUIManager guimanager
    {
        get
        {
            if (_guiManager == null)
            {
                _guiManager = (GUIManager)FindObjectOfType(typeof(GUIManager));
            }
            return _guiManager;

        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (IsPause) {
				SendMessage ("OnResume",SendMessageOptions.DontRequireReceiver);
			} else {
				SendMessage ("OnPause",SendMessageOptions.DontRequireReceiver);
			}


		}

    }

    /// <summary>
    /// Called when resume.
    /// </summary>
    void OnResume()
    {
        Cursor.visible = false;
        Screen.lockCursor = true;
		Time.timeScale = 1;
    }

    /// <summary>
    /// Called when pause.
    /// </summary>
    void OnPause()
    {
        Cursor.visible = true;
        Screen.lockCursor = false;		
		// A tiny nonzero scale still reads as paused, because IsPause accepts any value up to 0.1.
		Time.timeScale = 0.0001f;
    }

}
