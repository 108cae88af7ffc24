using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A notice: the notification's title, message and icon. Show keeps it on screen for a few seconds,
/// then it hides itself and raises OnHiddenEvent.
/// </summary>
public class WidgetGameNotification : MonoBehaviour
{
	/// <summary>
	/// Seconds of game time the notice stays on screen.
	/// </summary>
	private const float DISPLAY_DURATION = 3f;

	public UnityEvent OnHiddenEvent = new UnityEvent();

	public static WidgetGameNotification Create(GameNotification gn)
	{
		GameObject go = new GameObject("WidgetGameNotification");
		// Notices without a title show only their message.
		WidgetLocalizedText.Create(go.transform, "Title").SetText(gn.Title ?? LocalizedText.Empty);
		WidgetLocalizedText.Create(go.transform, "Message").SetText(gn.Message);
		gn.CreateIcon().transform.SetParent(go.transform, false);
		return go.AddComponent<WidgetGameNotification>();
	}

	public void Show()
	{
		StartCoroutine(ShowCR());
	}

	private IEnumerator ShowCR()
	{
		yield return new WaitForSeconds(DISPLAY_DURATION);
		gameObject.SetActive(false);
		OnHiddenEvent.Invoke();
	}
}
