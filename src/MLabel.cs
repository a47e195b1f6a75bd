using UnityEngine;

/// <summary>
/// A text label.
/// </summary>
public class MLabel : MonoBehaviour {

	public string text;
}
