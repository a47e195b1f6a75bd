using UnityEngine;

/// <summary>
/// A button. A click reaches it as the message OnClick and runs onClick with this button.
/// </summary>
public class MButton : MonoBehaviour {

	public delegate void ClickDelegate(MButton button);

	public ClickDelegate onClick;

	void OnClick()
	{
		if (onClick != null)
			onClick(this);
	}
}
