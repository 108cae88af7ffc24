using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows popups as a stack, each on its own MenuCanvas above the one below it. A normal popup waits
/// in a queue while another popup is open; an immediate one goes on top at once.
/// </summary>
public class PopupManager : AutoSingleton<PopupManager>
{
	/// <summary>
	/// Sorting order of the first popup's canvas; each open popup raises it by DEPTH_STEP.
	/// </summary>
	private const int BASE_DEPTH = 100;
	private const int DEPTH_STEP = 10;

	private List<Popup> _popups = new List<Popup>();
	private List<MenuCanvas> _canvases = new List<MenuCanvas>();
	private List<Popup> _queue = new List<Popup>();

	/// <summary>
	/// Open and queued popups.
	/// </summary>
	public int Count
	{
		get
		{
			ForgetDestroyed();
			return _popups.Count + _queue.Count;
		}
	}

	protected override void OnAwake()
	{
		DontDestroyOnLoad(gameObject);
		base.OnAwake();
	}

	private void OnEnable()
	{
		SystemEvents.EscapeKeyPressedEvent += OnEscapeKeyPressed;
	}

	private void OnDisable()
	{
		SystemEvents.EscapeKeyPressedEvent -= OnEscapeKeyPressed;
	}

	/// <summary>
	/// Escape closes the top popup a frame later, so the other handlers of the same key (the
	/// aquarium's quit) still see it open, whichever of them hears the key first.
	/// </summary>
	private void OnEscapeKeyPressed()
	{
		this.YieldAndExecute(Pop);
	}

	public void Push(Popup popup, PopupPriority priority)
	{
		ForgetDestroyed();
		if (priority == PopupPriority.immediate || _popups.Count == 0)
		{
			Show(popup);
		}
		else
		{
			// Hidden until its turn comes.
			popup.gameObject.SetActive(false);
			_queue.Add(popup);
		}
	}

	/// <summary>
	/// Destroys the popup on top with its canvas; once none is open, the next queued one is shown.
	/// </summary>
	public void Pop()
	{
		ForgetDestroyed();
		if (_popups.Count > 0)
		{
			int top = _popups.Count - 1;
			Destroy(_popups[top].gameObject);
			Destroy(_canvases[top].gameObject);
			_popups.RemoveAt(top);
			_canvases.RemoveAt(top);
		}
		if (_popups.Count == 0 && _queue.Count > 0)
		{
			Popup next = _queue[0];
			_queue.RemoveAt(0);
			Show(next);
		}
	}

	/// <summary>
	/// The canvas sorting order above every open popup.
	/// </summary>
	public int GetDepth()
	{
		ForgetDestroyed();
		return BASE_DEPTH + _popups.Count * DEPTH_STEP;
	}

	private void Show(Popup popup)
	{
		MenuCanvas canvas = MenuCanvas.Create(GetDepth());
		popup.gameObject.SetActive(true);
		canvas.SetAsParent(popup);
		_popups.Add(popup);
		_canvases.Add(canvas);
	}

	/// <summary>
	/// A single scene load destroys the popups and their canvases, since only this manager is kept.
	/// </summary>
	private void ForgetDestroyed()
	{
		for (int i = _popups.Count - 1; i >= 0; i--)
		{
			if (_popups[i] == null)
			{
				if (_canvases[i] != null)
				{
					Destroy(_canvases[i].gameObject);
				}
				_popups.RemoveAt(i);
				_canvases.RemoveAt(i);
			}
		}
		_queue.RemoveAll((Popup p) => p == null);
	}
}
