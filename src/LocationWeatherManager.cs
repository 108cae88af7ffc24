using UnityEngine;

/// <summary>
/// The weather of the session: the effect its special fish call for (Invalid when none does).
/// </summary>
public class LocationWeatherManager : MonoBehaviour
{
	public WeatherEffect Effect
	{
		get; private set;
	}

	public void Setup(GameParams gameParams)
	{
		Effect = gameParams.GetWeatherEffect();
	}
}
