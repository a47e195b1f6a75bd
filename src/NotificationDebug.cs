/// <summary>
/// Public methods that each show the same test notification with the icon sprite through
/// UINotification.ShowNotification, in one of six layouts: top, middle or bottom, each small or
/// big. The other arguments are identical in every call. OpenShop instead shows the shop through
/// ShopUI's shared Instance.
/// </summary>
public class NotificationDebug : UnityEngine.MonoBehaviour {


	public UnityEngine.Sprite icon;



	public void TopSmall()
	{
		UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.TopSmall);
	}

	public void TopBig()
	{
		UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.TopBig);
	}

	public void MiddleSmall()
	{
		UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.MiddleSmall);
	}

	public void MiddleBig()
	{
		UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.MiddleBig);
	}

	public void BottomSmall()
	{
		UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.BottomSmall);
	}

	public void BottomBig()
	{
		UINotification.ShowNotification(icon, "Test notification", 0, true, null, UINotificationParameters.BottomBig);
	}


	public void OpenShop()
	{
		ShopUI.Instance.Show();
	}

}
