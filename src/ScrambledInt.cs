/// <summary>
/// An int kept in memory XORed with a random key, so it cannot be found by its plain value.
/// </summary>
public class ScrambledInt
{
	private int _key = UnityEngine.Random.Range(int.MinValue, int.MaxValue);
	private int _scrambled;

	public ScrambledInt(int value)
	{
		Value = value;
	}

	public int Value
	{
		get { return _scrambled ^ _key; }
		set { _scrambled = value ^ _key; }
	}
}
