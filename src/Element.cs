public enum Element
{
	/// <summary>
	/// Element kinds, with None at 0 as the default of any Element field.
	/// </summary>
	None,
	Dark,
	Electric,
	Fire,
	Grass,
	Ice,
	Light
}
