using UnityEngine;

/// <summary>
/// The weather part of a location scene, which the session holds; nothing in it yet.
/// </summary>
public class LocationWeatherManager : MonoBehaviour
{
}
