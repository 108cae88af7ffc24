using UnityEngine;

/// <summary>
/// The voices of what entities say; GameManager adds it, and with no audio it has nothing to do.
/// </summary>
public class EntityVoiceManager : MonoBehaviour
{
}
