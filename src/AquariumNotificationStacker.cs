/*
 * Builds the one summary notification that stands in for several aquarium "fish grown"
 * notifications arriving close together, carrying their count and pointing at the aquarium.
 */
using System;
using UnityEngine;

public class AquariumNotificationStacker : NotificationStacker
{
	public AquariumNotificationStacker(float stackingDelay, Action<GameNotification> queueAction) : base(stackingDelay, queueAction)
	{
	}

	protected override GameNotification CreateStackedNotification(int stackCount)
	{
		// The icon is built once, when the summary is made, and CreateIcon returns that same
		// object on every call.
		GameObject icon = ImageHelper.CreateImage("iconAquarium", ImageHelper.FailMode.useDefault);
		LocalizedText message = new LocalizedText("txt_aquariumMultipleFishGrown", new object[]
		{
			stackCount
		});
		return new GameNotification
		{
			Message = message,
			CreateIcon = (() => icon),
			Target = LocationNotificationTarget.aquarium
		};
	}
}
