/// <summary>
/// Describes food by its rarity, its FoodType and a world id string.
/// </summary>
public interface IFishFood
{
	Rarity GetFoodRarity();

	FoodType GetFoodType();

	string GetFoodWorldId();
}
