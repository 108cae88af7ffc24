// Stands in for the Unity engine's Coroutine: an IEnumerator stepped once a frame by the host, which
// waits a frame on null, on a nested Coroutine until it ends, and on WaitForSeconds for its game
// time. Not the real engine.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		private readonly MonoBehaviour _owner;
		private readonly IEnumerator _routine;
		private Coroutine _waitFor;
		private float _resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			_owner = owner;
			_routine = routine;
		}

		internal bool IsDone { get; private set; }

		/// <summary>
		/// Runs the routine to its next yield, unless what it waits for is not over yet.
		/// </summary>
		internal void Step()
		{
			if (IsDone)
			{
				return;
			}
			if (_owner == null || !_owner.gameObject.activeInHierarchy)
			{
				IsDone = true;
				return;
			}
			if ((_waitFor != null && !_waitFor.IsDone) || Time.time < _resumeTime)
			{
				return;
			}
			_waitFor = null;
			if (!_routine.MoveNext())
			{
				IsDone = true;
				return;
			}
			_waitFor = _routine.Current as Coroutine;
			WaitForSeconds wait = _routine.Current as WaitForSeconds;
			_resumeTime = wait != null ? Time.time + wait.Seconds : 0f;
		}
	}
}
