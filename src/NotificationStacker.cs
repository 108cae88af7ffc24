/*
 * Debounces bursts of notifications. StackNotification collects them and resets a timer, and
 * MaybeQueueNotification, polled every frame, forwards them once none has arrived for the delay. A
 * lone notification passes through unchanged, while two or more become one summary from
 * CreateStackedNotification.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class NotificationStacker
{
	protected List<GameNotification> _stackedNotifs;

	protected float _stackingDelay;

	/// <summary>
	/// Unscaled time of the most recent arrival, so the delay counts from the last one and ignores
	/// time scale.
	/// </summary>
	protected float _stackTime;

	protected Action<GameNotification> _queue;

	public NotificationStacker(float stackingDelay, Action<GameNotification> queueAction)
	{
		this._stackedNotifs = new List<GameNotification>();
		this._stackingDelay = stackingDelay;
		this._queue = queueAction;
	}

	private void Queue(GameNotification gn)
	{
		if (this._queue != null)
		{
			this._queue(gn);
		}
	}

	public void StackNotification(GameNotification gn)
	{
		this._stackedNotifs.Add(gn);
		this._stackTime = Time.unscaledTime;
	}

	private bool HasPendingNotification()
	{
		return this._stackedNotifs.Count > 0 && Time.unscaledTime >= this._stackTime + this._stackingDelay;
	}

	public void MaybeQueueNotification()
	{
		if (this.HasPendingNotification())
		{
			if (this._stackedNotifs.Count > 1)
			{
				this.Queue(this.CreateStackedNotification(this._stackedNotifs.Count));
			}
			else
			{
				this.Queue(this._stackedNotifs[0]);
			}
			this.ClearStack();
		}
	}

	private void ClearStack()
	{
		this._stackedNotifs.Clear();
	}

	protected abstract GameNotification CreateStackedNotification(int stackCount);
}
