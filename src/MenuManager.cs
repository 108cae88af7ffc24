using System.Collections.Generic;

/// <summary>
/// The stack of open menus, each on its own MenuCanvas; only the top one is active. Showing the main
/// menu raises GameEvents' MainMenuShown.
/// </summary>
public class MenuManager : AutoSingleton<MenuManager>
{
	private List<MenuCanvas> _canvases = new List<MenuCanvas>();

	public void Push(Menu menu)
	{
		if (_canvases.Count > 0)
		{
			_canvases[_canvases.Count - 1].Menu.gameObject.SetActive(false);
		}
		// Menus sort by their place in the stack, below the popups.
		MenuCanvas canvas = MenuCanvas.Create(_canvases.Count);
		canvas.SetAsParent(menu);
		_canvases.Add(canvas);
		OnShown(menu);
	}

	/// <summary>
	/// Destroys the top menu with its canvas and shows the one below.
	/// </summary>
	public void Pop()
	{
		MenuCanvas top = _canvases[_canvases.Count - 1];
		_canvases.Remove(top);
		Destroy(top.Menu.gameObject);
		Destroy(top.gameObject);
		if (_canvases.Count > 0)
		{
			Menu menu = _canvases[_canvases.Count - 1].Menu;
			menu.gameObject.SetActive(true);
			OnShown(menu);
		}
	}

	private void OnShown(Menu menu)
	{
		if (menu is MenuMain)
		{
			GameEvents.OnMainMenuShown();
		}
	}
}
