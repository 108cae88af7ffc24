/// <summary>
/// Lets an item supply its own key of type T through GetId.
/// </summary>
public interface ISerializableDictionaryItem<T>
{
	T GetId();
}
