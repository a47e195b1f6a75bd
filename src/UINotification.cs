using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A notification with an icon and a text, placed and sized by its parameters.
/// </summary>
public class UINotification : MonoBehaviour
{
	public float time;
	public bool autoClose;
	public System.Action onClosed;

	/// <summary>
	/// Shows a notification for time seconds, or 3 seconds when time is 0. With autoClose false it stays
	/// until destroyed. onClosed, when given, runs once it closes.
	/// </summary>
	public static UINotification ShowNotification(Sprite icon, string text, float time, bool autoClose, System.Action onClosed, UINotificationParameters parameters)
	{
		GameObject notification = new GameObject("Notification");
		notification.transform.position = new Vector3(Screen.width / 2f, Screen.height * parameters.height, 0f);
		notification.transform.localScale = new Vector3(parameters.scale, parameters.scale, 1f);

		GameObject iconObject = new GameObject("Icon");
		iconObject.transform.SetParent(notification.transform);
		iconObject.AddComponent<Image>().sprite = icon;

		GameObject textObject = new GameObject("Text");
		textObject.transform.SetParent(notification.transform);
		textObject.AddComponent<Text>().text = text;

		UINotification shown = notification.AddComponent<UINotification>();
		shown.time = time > 0 ? time : 3f;
		shown.autoClose = autoClose;
		shown.onClosed = onClosed;
		return shown;
	}

	void Update()
	{
		if (!autoClose)
			return;

		time -= Time.deltaTime;
		if (time <= 0)
		{
			Destroy(gameObject);
			if (onClosed != null)
				onClosed();
		}
	}
}
