using UnityEngine;

/// <summary>
/// The scene's picture sharing; GameManager only hands it out.
/// </summary>
public class SharePicture : MonoBehaviour
{
}
