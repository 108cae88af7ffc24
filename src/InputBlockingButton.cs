using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Has the same behaviour as a Button UI component, except it blocks all input
/// while clicking that button
/// </summary>
public class InputBlockingButton : Button 
{
	private bool _wasEnabled;

	/// <summary>
	/// Remembers whether touch input was on, so release restores it only when this press turned it
	/// off.
	/// </summary>
	public override void OnPointerDown(PointerEventData eventData)
	{
		_wasEnabled = AutoSingleton<InputManager>.Instance.IsTouchInputEnabled;
		if(_wasEnabled)
		{
			AutoSingleton<InputManager>.Instance.IsTouchInputEnabled = false;
		}

		base.OnPointerDown(eventData);
	}

	public override void OnPointerUp(PointerEventData eventData)
	{
		// If input was already off at press time it stays off after release.
		if(_wasEnabled)
		{
			AutoSingleton<InputManager>.Instance.IsTouchInputEnabled = true;
		}

		base.OnPointerUp(eventData);
	}
}
