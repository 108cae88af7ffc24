using UnityEngine;

/// <summary>
/// Base of the popups that PopupManager stacks; each one is shown under its own MenuCanvas.
/// </summary>
public class Popup : MonoBehaviour
{
	public void SetParent(Transform parent)
	{
		// False keeps the popup's local place inside the canvas.
		transform.SetParent(parent, false);
	}

	/// <summary>
	/// Button method: closes the popup on top, which is this one while it is shown.
	/// </summary>
	public void Close()
	{
		AutoSingleton<PopupManager>.Instance.Pop();
	}
}
