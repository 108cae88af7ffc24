/*
 * Builds the summary that stands in for several museum-full notifications arriving close together.
 * It uses the same title, icon and target as a single one, with the count in the message.
 */
using System;
using UnityEngine;

public class MuseumNotificationStacker : NotificationStacker
{
	public MuseumNotificationStacker(float stackingDelay, Action<GameNotification> queueAction) : base(stackingDelay, queueAction)
	{
	}

	protected override GameNotification CreateStackedNotification(int stackCount)
	{
		// The icon is created anew each time CreateIcon is called.
		return new GameNotification
		{
			Title = new LocalizedText("txt_museumNotificationTitle"),
			Message = new LocalizedText("txt_museumStackedNotificationDescr", new object[]
			{
				stackCount
			}),
			CreateIcon = (() => ImageHelper.CreateImage("iconMuseum", ImageHelper.FailMode.useDefault)),
			Target = LocationNotificationTarget.museums
		};
	}
}
