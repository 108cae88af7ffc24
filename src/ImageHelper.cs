using System;
using UnityEngine;

/// <summary>
/// Builds UI images. The game's art is not part of this build, so a named sprite is never found:
/// callers get the default image or nothing, as their FailMode asks.
/// </summary>
public static class ImageHelper
{
	public enum FailMode
	{
		useDefault,
		nothing
	}

	public static GameObject CreateImage(string spriteName, FailMode failMode)
	{
		return failMode == FailMode.useDefault ? CreateDefaultImage() : null;
	}

	public static GameObject CreateDefaultImage()
	{
		GameObject image = new GameObject("DefaultImage");
		image.AddComponent<RectTransform>();
		return image;
	}

	/// <summary>
	/// There is no network: the image is the default one, handed to onLoaded as well when given.
	/// </summary>
	public static GameObject CreateImageFromUrl(string url, Action<GameObject> onLoaded)
	{
		GameObject image = CreateDefaultImage();
		if (onLoaded != null)
		{
			onLoaded(image);
		}
		return image;
	}
}
