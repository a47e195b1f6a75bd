/// <summary>
/// Where a notification shows, as a share of the screen height from the bottom, and how big it is.
/// </summary>
public class UINotificationParameters
{
	public static readonly UINotificationParameters TopSmall = new UINotificationParameters(0.9f, 1f);
	public static readonly UINotificationParameters TopBig = new UINotificationParameters(0.9f, 1.5f);
	public static readonly UINotificationParameters MiddleSmall = new UINotificationParameters(0.5f, 1f);
	public static readonly UINotificationParameters MiddleBig = new UINotificationParameters(0.5f, 1.5f);
	public static readonly UINotificationParameters BottomSmall = new UINotificationParameters(0.1f, 1f);
	public static readonly UINotificationParameters BottomBig = new UINotificationParameters(0.1f, 1.5f);

	public readonly float height;
	public readonly float scale;

	public UINotificationParameters(float height, float scale)
	{
		this.height = height;
		this.scale = scale;
	}
}
