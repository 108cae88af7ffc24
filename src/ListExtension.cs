using System.Collections.Generic;

public static class ListExtension
{
	/// <summary>
	/// n distinct items of the list in random order; the list itself is left as it was.
	/// </summary>
	public static List<T> PickRandom<T>(this List<T> list, int n)
	{
		List<T> pool = new List<T>(list);
		List<T> picked = new List<T>();
		for (int i = 0; i < n; i++)
		{
			int index = UnityEngine.Random.Range(0, pool.Count);
			picked.Add(pool[index]);
			pool.RemoveAt(index);
		}
		return picked;
	}
}
