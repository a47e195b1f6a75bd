using UnityEngine;

/// <summary>
/// A sprite drawn with the given alpha, 0 clear to 1 opaque.
/// </summary>
public class MSprite : MonoBehaviour {

	public float alpha = 1f;
}
