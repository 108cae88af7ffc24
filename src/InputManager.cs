using UnityEngine;

/// <summary>
/// Input shared by the whole game: whether touches are taken, and the Escape key, which it raises
/// as SystemEvents' EscapeKeyPressed. Kept across scenes.
/// </summary>
public class InputManager : AutoSingleton<InputManager>
{
	public bool IsTouchInputEnabled { get; set; } = true;

	protected override void OnAwake()
	{
		DontDestroyOnLoad(gameObject);
		base.OnAwake();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SystemEvents.OnEscapeKeyPressed();
		}
	}
}
