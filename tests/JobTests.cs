using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of shared/jobs.md, driven as the example program drives them. The engine's state is static.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        File.Delete("PlayerPrefs.txt");
        Time.timeScale = 1;
        AudioListener.pause = false;
        Engine.quit = false;
    }

    static void Play(int level, params string[] commands)
    {
        Game.Load(level);
        foreach (var command in commands)
            Game.Run(command);
    }

    static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    [Fact]
    public void LoadingScreenSpinsThenLoadsTheMenuAfterFiveAndAHalfSeconds()
    {
        Play(0, "wait 5.4");
        Assert.Equal(0, Engine.level);
        Assert.Equal(270, Find("Spinner").transform.z);
        Game.Run("wait 0.1");
        Assert.Equal(1, Engine.level);
        Assert.Equal(1, Time.timeScale);
    }
}
