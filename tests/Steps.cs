using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the level manager are one whole per process, as in the game: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Steps
{
	/// <summary>
	/// Starts the level through the example and runs its steps, each of which must be known.
	/// </summary>
	public static Scene Play (string level, params string[] steps) {
		var scene = Scene.Load(level);
		Assert.NotNull(scene);
		return scene.Then(steps);
	}

	public static Scene Then (this Scene scene, params string[] steps) {
		foreach (var step in steps)
			Assert.True(scene.Run(step), step);
		return scene;
	}

	public static string[] Shown (params GameObject[] objects) {
		return objects.Where(o => o.activeSelf).Select(o => o.name).ToArray();
	}

	public static string LastAsked () {
		return Engine.log.Last();
	}
}
