/*
 * A news entry that keeps its own read state, shows as localized text with an icon, can be
 * executed and serializes to a Hashtable.
 */
using System;
using System.Collections;
using UnityEngine;

public interface INews
{
	bool IsNewsFeedType(NewsFeedType type);

	DateTime GetTimestamp();

	bool IsRead();

	void Read();

	GameObject GetIcon();

	LocalizedText GetTitle();

	LocalizedText GetDescription();

	void Execute();

	Hashtable ToJsonData();
}
