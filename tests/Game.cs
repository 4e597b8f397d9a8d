using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game for a test, started as the start in example/ starts it, on its own copy of db.db and
/// its own PlayerPrefs file, with the engine's log captured.
/// </summary>
public sealed class Game : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    public Game()
    {
        Directory.CreateDirectory(folder);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "db.db"), Path.Combine(folder, "db.db"));
        Application.dataPath = Application.persistentDataPath = folder;
        Advertisement.result = ShowResult.Finished;
        Store.paid = false;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(folder, true);
    }

    public string Log => log.ToString();
    public GameManager GM => UnityEngine.Object.FindObjectOfType<GameManager>();
    public bulletControler Shot => GM.bController;
    public string Kills => GameObject.Find("killedBirdCountTxt").GetComponent<UnityEngine.UI.Text>().text;
    public GameObject[] Birds => Engine.scene.Where(g => g.GetComponent<BirdController>() != null && g.activeSelf).ToArray();
    public int Money => Convert.ToInt32(Sql("SELECT amount FROM Money"));

    public void Start()
    {
        GameScene.Start();
        Frames(GameScene.FrameTime);
    }

    public void Frames(float seconds, Func<bool> until = null)
    {
        for (float t = 0; t < seconds && until?.Invoke() != true; t += GameScene.FrameTime) Engine.Step(GameScene.FrameTime);
    }

    public void Press(string button)
    {
        Assert.True(GameScene.Press(button), button + " is not on screen");
        Frames(GameScene.FrameTime);
    }

    /// <summary>Launches a shot with no birds in the scene, that ends past the distance.</summary>
    public void Launch()
    {
        foreach (var bird in Birds) bird.SetActive(false);
        GameScene.Touch(1, 1);
    }

    public void RunOut()
    {
        Launch();
        Frames(10, () => GM.gameOverpanel.activeSelf);
    }

    public GameObject Place(string tag, Vector3 at)
    {
        var s = BackgroundScroller.Instance;
        var prefab = new[] { s.BirdPrefab, s.B2Prefab, s.B3Prefab, s.B4Prefab, s.B5Prefab, s.B6Prefab, s.B7Prefab }.First(p => p.tag == tag);
        return UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
    }

    /// <summary>Puts a bird just above the rising shot and aims at it until it is hit.</summary>
    public void Hit(string tag)
    {
        var bird = Place(tag, Shot.transform.position + new Vector3(0, 1, 0));
        Aim(bird, 1);
        Assert.False(bird.activeSelf, tag + " was not hit");
    }

    /// <summary>Drags the shot under the bird every frame, as a player aims.</summary>
    public void Aim(GameObject bird, float seconds)
    {
        Frames(seconds, () =>
        {
            GameScene.Drag(bird.transform.position.x);
            return !bird.activeSelf;
        });
    }

    /// <summary>How many of 100 game overs show an interstitial; about one in five while ads are on.</summary>
    public int Interstitials()
    {
        var before = Log.Length;
        for (int i = 0; i < 100; i++) GM.GameOver();
        return Log.Substring(before).Split('\n').Count(line => line.StartsWith("ad video"));
    }

    /// <summary>A last visit that many whole minutes ago, as SetVizitTIme writes it.</summary>
    public static string MinutesAgo(double minutes) =>
        DateTime.Now.AddMinutes(-minutes - 0.5).ToString(new System.Globalization.CultureInfo("en-US"));

    public object Sql(string sql, object value = null)
    {
        using var connection = new SqliteConnection("URI=file:" + Path.Combine(folder, "db.db"));
        connection.Open();
        using var command = new SqliteCommand(sql, connection);
        command.Parameters.Add(new SqliteParameter("@value", value));
        return command.ExecuteScalar();
    }
}
