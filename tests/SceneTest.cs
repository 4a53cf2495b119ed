using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty save and no car input, then opens a scene as the program does.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "DriftRacingTestPrefs.txt");
		PlayerPrefs.DeleteAll();
		RCC_CarControllerV3.NowShowDriftingText = CollisionDetection.NoDrifting = false;
		SubPointsScript.FirstSubPoint = SubPointsScript.SecondSubPoint = false;
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Assert.True(Program.Do(command), command);
	}
}
