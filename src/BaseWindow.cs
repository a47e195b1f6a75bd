using UnityEngine;

/// <summary>
/// Base class for what outta be UI windows. Implement closing style here
/// </summary>
[RequireComponent (typeof(Canvas))]
public class BaseWindow : MonoBehaviour 
{
	/// <summary>
	/// Runs on every activation, so re-enabling a window also brings it forward.
	/// </summary>
	protected virtual void OnEnable()
	{
		this.SetToFront ();
	}

	private void SetToFront()
	{
		gameObject.GetComponent<Transform>().SetAsLastSibling ();

		// Not using anything clever. The number of windows open will never be that large.
		Canvas[] windows = GameObject.FindObjectsOfType<Canvas> ();
		if (windows.Length > 0) 
		{
			// Sorts ascending by sortingOrder so the last canvas is the highest; this window's own
			// canvas counts too, so it moves up even when already in front.
			System.Array.Sort (windows, delegate(Canvas x, Canvas y) 
			                   { 
				if (x.sortingOrder > y.sortingOrder)
					return 1;
				if (x.sortingOrder < y.sortingOrder)
					return -1;
				return 0;
			}
			);
			// Set the current windows z's higher.
			gameObject.GetComponent<Canvas> ().sortingOrder = windows [windows.Length - 1].sortingOrder + 1;
		}
	}

	protected virtual void Show()
	{
		SetToFront ();
	}

	protected virtual void Close()
	{
		Destroy (gameObject);
	}
}
