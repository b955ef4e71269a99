using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary> Drives the game as a player and the host would: load a scene, click, stand, run frames. </summary>
public static class Play
{
    static Play() => Scenes.Register();

    /// <summary> A new game: nothing saved, the scene loaded and its first frame run. </summary>
    public static void Scene(int buildIndex)
    {
        PlayerPrefs.DeleteAll();
        MenuController.Calledfrom_LevelsNext = false;
        Host.asyncLoadSeconds = 0;
        Host.quit = false;
        Time.timeScale = 1;
        SceneManager.LoadScene(buildIndex);
        Host.Frame();
    }

    /// <summary> A scene of the test's own, as a scene file would hold the objects it builds. </summary>
    public static void Build(System.Action build)
    {
        Host.Register(99, build);
        Scene(99);
    }

    public static GameObject Find(string name) => Host.Find(name);

    public static T Find<T>(string name) => Find(name).GetComponent<T>();

    public static bool Shown(string name) => Find(name).activeInHierarchy;

    public static bool Click(string name) => Host.Click(Find<Button>(name));

    public static void Run(float seconds) => Host.Run(seconds);

    public static Game_controller Game => Find<Game_controller>("Player");

    public static Neighbour_controller Neighbour => Find<Neighbour_controller>("Neighbour");

    /// <summary> Puts the player at x, z on the ground, facing along +z turned by the angle. </summary>
    public static void Stand(float x, float z, float turn = 0, float y = 1)
    {
        var player = Find("Player").transform;
        player.position = new Vector3(x, y, z);
        player.rotation = Quaternion.Euler(0, turn, 0);
        Host.Frame();
    }

    /// <summary> Stands in front of the thing in the yard's row and clicks the action button it shows. </summary>
    public static void Use(string thing, string button)
    {
        Stand(Find(thing).transform.position.x, -33);
        Assert.True(Click(button), button);
    }

    /// <summary> Picks the thing up, drops it and puts it where the throw would land. </summary>
    public static void Throw(string thing, Vector3 landing, string pick = "Pick")
    {
        Use(thing, pick);
        Host.Frame();
        Assert.True(Click("Drop"));
        Find(thing).transform.position = landing;
        Host.Frame();
    }

    public static T Get<T>(object target, string field) => (T)Scenes.Field(target, field).GetValue(target);
}
