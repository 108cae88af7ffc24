using System.Collections.Generic;

/// <summary>
/// Items picked at random in proportion to their weights.
/// </summary>
public class WeightedList<T>
{
	private List<T> _items = new List<T>();
	private List<float> _weights = new List<float>();
	private float _total;

	public void Add(T item, float weight)
	{
		_items.Add(item);
		_weights.Add(weight);
		_total += weight;
	}

	public T Pick()
	{
		float roll = UnityEngine.Random.Range(0f, _total);
		for (int i = 0; i < _items.Count; i++)
		{
			roll -= _weights[i];
			if (roll < 0f)
			{
				return _items[i];
			}
		}
		// A roll of exactly the total lands on the last item.
		return _items[_items.Count - 1];
	}
}
