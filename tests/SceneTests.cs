/*
 * Loads each build scene from 0 to 15 and runs it without input, failing if Debug.errorCount rose
 * and listing the logged errors.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void EverySceneRunsAMinuteWithNoInputAndLogsNoError()
    {
        for (int scene = 0; scene <= 15; scene++)
        {
            int errors = Debug.errorCount;
            Play.Scene(scene);
            Play.Run(60);
            Assert.True(errors == Debug.errorCount, "scene " + scene + ": " + string.Join("\n", Debug.logs.FindAll(l => l.StartsWith("Error"))));
        }
    }
}
