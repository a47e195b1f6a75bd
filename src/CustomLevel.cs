/*
 * On start, gives every material in mats the texture txt[selectedLevel] as its main texture.
 */
using UnityEngine;

public class CustomLevel : MonoBehaviour {

    public Material [] mats;

    public Texture[] txt;

    public static int selectedLevel;
    void Start()
    {

        foreach (Material mat in mats)
        {
            mat.mainTexture = txt[selectedLevel];

        }
    }
}
