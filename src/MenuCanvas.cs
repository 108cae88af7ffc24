using UnityEngine;

/// <summary>
/// Menu Canvas - this component is applied to prefabs that contains Menus / Popups.
/// This is used to keep track of the prefabs holding Menus and Popups, so that they can be reused.
/// Menu's / Popup's all have a parent MenuCanvas - once a menu is closed, the canvas can be freed from use?
/// </summary>
[RequireComponent(typeof(Canvas))]
public class MenuCanvas : MonoBehaviour 
{
	private bool _isDirty = false;
	private Canvas _canvas = null;

	public Canvas Canvas { 
		get { 
			if (_canvas == null)
			{
				_canvas = GetComponent<Canvas>();
			}
			return _canvas; 
		} 
	}

	public Menu Menu { get; private set; }

	public static MenuCanvas Create(int sortingOrder)
	{
		// Spawn the canvas
		GameObject prefab = Resources.Load(typeof(MenuCanvas).ToString()) as GameObject;
		GameObject canvas_go = Instantiate(prefab);
		return canvas_go.GetComponent<MenuCanvas>().Setup(sortingOrder);
	}

	private MenuCanvas Setup(int sortingOrder)
	{
		Canvas.sortingOrder = sortingOrder;
		// Reset so the spawned canvas is not left offset from its prefab position.
		GetComponent<RectTransform>().anchoredPosition = Vector3.zero;

		// Without an object named CameraGUI the canvas keeps no world camera and only logs a
		// warning.
		GameObject camera_gui = GameObject.Find("CameraGUI");
		if (camera_gui != null)
		{
			CameraGUI cam = camera_gui.GetComponent<CameraGUI>();
			if (cam != null)
			{
				Canvas.worldCamera = cam.Camera;
			}
			else 
			{
				Debug.LogWarning("Scene must have CameraGUI");
			}
		}
		else 
		{
			Debug.LogWarning("CameraGUI GameObject not found");
		}

		return this;
	}

	public void SetAsParent(Transform t)
	{
		// We may need to wait a frame or so before parenting
		// because the loading of the menu isn't synchronous
		this.YieldAndExecute( ()=>
		{
			// False keeps local position and scale rather than world ones.
			t.SetParent(transform, false);
			Refresh();
		});
	}

	public void SetAsParent(Menu menu)
	{
		SetAsParent(menu.transform);
		// Menu is set at once, while its parenting waits a frame.
		Menu = menu;
	}

	public void SetAsParent(Popup popup)
	{
		// We may need to wait a frame or so before parenting
		// because the loading of the menu isn't synchronous
		this.YieldAndExecute( ()=> 
		{
			popup.SetParent(transform);
			Refresh();
		});
	}

	public void Refresh()
	{
		// Kinda lame, but we have to wait a frame for these to get cleaned up first
		_isDirty = true;
	}

	private void LateUpdate()
	{
		if(_isDirty)
		{
			ApplySortingOrder();
			_isDirty = false;
		}
	}

	private void ApplySortingOrder()
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		foreach(Renderer r in renderers)
		{
			// Renderers such as particle systems ignore canvas order, so they copy it to draw
			// alongside the UI.
			r.sortingOrder = Canvas.sortingOrder;
		}
	}
}
