using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the game scene (build index 1) as its scene file would, with its
/// Inspector values and references, and presses its buttons as their OnClick names.
/// </summary>
public static class GameScene
{
    public const float FrameTime = 1f / 60;

    static readonly Dictionary<string, GameObject> parts = new Dictionary<string, GameObject>();

    /// <summary>A button's object, and the handler its OnClick names.</summary>
    static readonly Dictionary<string, (string button, Action<GameManager, GameObject> click)> buttons =
        new Dictionary<string, (string, Action<GameManager, GameObject>)>
        {
            ["distance"] = ("BtnDistance", (gm, b) => gm.OnBtnLengthClick()),
            ["strength"] = ("BtnStrength", (gm, b) => gm.OnBtnStrengthClick()),
            ["offline"] = ("BtnOffline", (gm, b) => gm.OnBtnofflineClick()),
            ["collect"] = ("collectBtn", (gm, b) => gm.CollectBtnClick()),
            ["x2"] = ("x2Btn", (gm, b) => gm.X2ButtonClick()),
            ["offline-collect"] = ("BtnOfflineCollect", (gm, b) => gm.OfflineCollectBtnClick(1)),
            ["offline-x2"] = ("BtnOfflineX2", (gm, b) => gm.X2OfflineButtonClick()),
            ["settings"] = ("settingsBtn", (gm, b) => gm.OnSettingsBtnClick()),
            ["vibrate"] = ("vibrateBtn", (gm, b) => gm.vibrateControl()),
            ["restart"] = ("BtnRestart", (gm, b) => gm.OnRestartBtnClick()),
            ["achievements"] = ("BtnAchievements", (gm, b) => gm.ShowAchievements()),
            ["leaderboard"] = ("BtnLeaderboard", (gm, b) => gm.ShowLeaderBoard()),
            ["remove-ads"] = ("BtnRemoveAds", (gm, b) => b.GetComponent<IAPButton>().PurchaseProduct()),
        };

    public static IEnumerable<string> ButtonNames => buttons.Keys;

    /// <summary>Registers the scene and loads it.</summary>
    public static void Start()
    {
        SceneManager.Register(1, Build);
        SceneManager.LoadScene(1);
    }

    /// <summary>A touch that begins at a screen point, for one frame.</summary>
    public static void Touch(float x, float y)
    {
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
        Engine.Step(FrameTime);
        Input.touches = new Touch[0];
    }

    /// <summary>Presses on the shot and drags it sideways to x.</summary>
    public static void Drag(float x)
    {
        var shot = UnityEngine.Object.FindObjectOfType<bulletControler>().transform;
        Engine.MouseDrag(shot.gameObject, new Vector3(x, shot.position.y, 0));
    }

    /// <summary>Presses a button; false when it is not on screen.</summary>
    public static bool Press(string name)
    {
        var (button, click) = buttons[name];
        var buttonObj = GameObject.Find(button);
        if (buttonObj == null) return false;
        click(UnityEngine.Object.FindObjectOfType<GameManager>(), buttonObj);
        return true;
    }

    static void Build()
    {
        parts.Clear();
        var birds = new List<GameObject>();
        foreach (var tag in new[] { "b1", "b2", "b3", "b4", "b5", "b6", "b7bonus" })
        {
            var bird = Engine.Prefab(new GameObject(tag) { tag = tag });
            bird.AddComponent<BirdController>();
            bird.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.5f);
            birds.Add(bird);
        }
        var popUp = Engine.Prefab(new GameObject("popUpText"));
        var popUpAnimator = popUp.AddComponent<Animator>();
        popUpAnimator.clip = new AnimationClip { name = "popUp", length = 1 };
        popUp.AddComponent<Text>();
        popUp.AddComponent<pointTextAnim>().animator = popUpAnimator;
        Resources.Register("Prefabs/popUpText", popUp);

        Part("Canvas", typeof(GameObject));
        Part("CanvasGameProcess", typeof(GameObject));
        ((Text)Part("killedBirdCountTxt", typeof(Text))).text = "0";
        Part("PointTxt", typeof(Text));

        var touchArea = new GameObject("touch area") { tag = "toucharea" };
        touchArea.transform.position = new Vector3(0, 1.5f, 0);
        var touchBox = touchArea.AddComponent<BoxCollider2D>();
        touchBox.size = new Vector2(6, 3);
        touchBox.isTrigger = true;
        var ground = new GameObject("ground") { tag = "ground" };
        ground.transform.position = new Vector3(0, -5, 0);
        ground.AddComponent<BoxCollider2D>().size = new Vector2(20, 10);

        var shot = new GameObject("shot");
        shot.AddComponent<Rigidbody2D>();
        shot.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        var bullet = shot.AddComponent<bulletControler>();
        bullet.throwForce = 8;

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraController>();
        follow.target = shot.transform;
        follow.offset = new Vector3(0, 2, 0);

        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.bController = bullet;
        gm.cameraGameObj = camera;
        bullet.gm = gm;
        Fill(gm);
        Fill(bullet);
        gm.vibrateBtn.gameObject.AddComponent<Image>();
        // The shoot clip's event: the shot leaves the player's hand.
        bullet.playerAnimator.onTrigger = trigger => bullet.bulletUp |= trigger == "shoot";

        new GameObject("DataBase").AddComponent<DataBase>();
        new GameObject("AudioManager").AddComponent<AudioManager>().sounds = new[]
        {
            new Sound { name = "Dead", clip = new AudioClip { name = "Dead" }, volume = 1, pitch = 1 },
        };
        new GameObject("PlayGames").AddComponent<PlayGamesScript>();

        var scroller = new GameObject("BackgroundScroller").AddComponent<BackgroundScroller>();
        scroller.backPrefab = Engine.Prefab(new GameObject("background"));
        scroller.BirdPrefab = birds[0];
        scroller.B2Prefab = birds[1];
        scroller.B3Prefab = birds[2];
        scroller.B4Prefab = birds[3];
        scroller.B5Prefab = birds[4];
        scroller.B6Prefab = birds[5];
        scroller.B7Prefab = birds[6];
        Fill(scroller);
        scroller.BackgroundSpawnPos.position = new Vector3(0, 0, 1);
        var markers = new[] { scroller.Bird1SpawnPos, scroller.Bird2SpawnPos, scroller.Bird3SpawnPos, scroller.Bird4SpawnPos, scroller.Bird5SpawnPos, scroller.Bird6SpawnPos, scroller.Bird7SpawnPos };
        for (int i = 0; i < markers.Length; i++) markers[i].position = new Vector3(-1, 5 + i, -2);

        foreach (var (button, panel) in new[]
        {
            ("BtnDistance", "upgradepanel"), ("BtnStrength", "upgradepanel"), ("BtnOffline", "upgradepanel"),
            ("collectBtn", "gameOverpanel"), ("x2Btn", "gameOverpanel"),
            ("BtnOfflineCollect", "OfflineEarningpanel"), ("BtnOfflineX2", "OfflineEarningpanel"),
            ("settingsBtn", "Canvas"), ("BtnAchievements", "Canvas"), ("BtnLeaderboard", "Canvas"),
            ("vibrateBtn", "UiPanel"), ("BtnRestart", "UiPanel"), ("BtnRemoveAds", "UiPanel"),
        })
            ((Button)Part(button, typeof(Button))).transform.SetParent(((GameObject)Part(panel, typeof(GameObject))).transform, false);
        var removeAds = parts["BtnRemoveAds"].AddComponent<IAPButton>();
        removeAds.productId = "remove_ads";
        removeAds.onPurchaseComplete = gm.RemoveAds;

        foreach (var hidden in new[] { "gameOverpanel", "OfflineEarningpanel", "UiPanel", "loadingScreenObj", "bulletObj" })
            parts[hidden].SetActive(false);
    }

    /// <summary>Fills each empty engine field of a script with the scene object of the field's name.</summary>
    static void Fill(Component script)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (field.GetValue(script) == null && field.FieldType.Namespace?.StartsWith("UnityEngine") == true && field.FieldType.IsSubclassOf(typeof(UnityEngine.Object)))
                field.SetValue(script, field.FieldType == typeof(Sprite) ? new Sprite { name = field.Name } : Part(field.Name, field.FieldType));
    }

    static UnityEngine.Object Part(string name, Type type)
    {
        if (!parts.TryGetValue(name, out var part)) parts[name] = part = new GameObject(name);
        return type == typeof(GameObject) ? part : part.GetComponent(type) ?? part.AddComponent(type);
    }
}
