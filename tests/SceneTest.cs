// Each test starts a fresh scene on the stand-in engine; scenes are built as the example builds them.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.NewScene();
        ScoreManager.score = 0;
    }

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    // Live copies of a prefab.
    protected static int Count(string prefab) => Host.sceneObjects.Count(g => g.name == prefab + "(Clone)");

    protected static void Run(float seconds) => Host.Run(seconds);

    protected static void Frame() => Host.Frame();

    protected static void Near(float expected, float actual, float within = 0.05f) =>
        Assert.InRange(actual, expected - within, expected + within);
}
