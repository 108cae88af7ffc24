using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the engine's scene, the player, the singletons and the events, so they all run
/// in this one collection, one at a time, with the databases loaded once and saved data kept in a
/// folder of their own.
/// </summary>
[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameCollection.Setup>
{
	public class Setup
	{
		public Setup()
		{
			EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "fishing-tests-" + Guid.NewGuid().ToString("N"));
			Databases.Load();
		}
	}
}
