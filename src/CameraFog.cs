using UnityEngine;

/// <summary>
/// The fog over the gameplay camera; GameManager only keeps a field of it.
/// </summary>
public class CameraFog : MonoBehaviour
{
}
