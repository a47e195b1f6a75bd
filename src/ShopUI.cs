using UnityEngine;

/// <summary>
/// The shop window. It starts closed; Show opens it, and BaseWindow's OnEnable brings it in front
/// of the other windows.
/// </summary>
public class ShopUI : BaseWindow
{
	public static ShopUI Instance { get; private set; }

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public new void Show()
	{
		gameObject.SetActive(true);
	}
}
