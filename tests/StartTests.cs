/*
 * Checks the game's start with the objects the example builds: the splash's timed load of
 * MainMenu, and the loading screen's pref reset and survival.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : EmptyScene
{
    private static void BuildFirstScene()
    {
        Add<LoadingScreen>("LoadingScreen");
        var splash = Add<Splash>("Splash");
        splash.loader = splash.gameObject.AddComponent<bl_SceneLoader>();
    }

    [Fact]
    public void SplashLoadsMainMenuAfterThreeAndAHalfSeconds()
    {
        BuildFirstScene();
        Host.Frame(0.02f);
        // Game time reaches 3.42 s here and 3.62 s next, so the load falls between them.
        Host.Frame(3.4f);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Host.Frame(0.2f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LoadingScreenResetsPrefsAndSurvivesTheLoad()
    {
        PlayerPrefs.SetInt("UINumber", 3);
        PlayerPrefs.SetInt("FirstLogin", 1);
        BuildFirstScene();
        Assert.Equal(0, PlayerPrefs.GetInt("UINumber"));
        Assert.Equal(0, PlayerPrefs.GetInt("FirstLogin"));
        for (int frame = 0; frame < 200; frame++)
            Host.Frame(0.02f);
        // LoadScene keeps only roots marked by DontDestroyOnLoad.
        Assert.NotNull(GameObject.Find("LoadingScreen"));
        Assert.Null(GameObject.Find("Splash"));
    }
}
