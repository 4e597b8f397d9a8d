using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game and plays a player's part, one action a line from standard input:
///   touch X Y    a touch that begins at screen point (X, Y)
///   drag X       drag the shot sideways to X
///   wait S       let S seconds pass
///   press NAME   press a button (see GameScene for the names)
/// After each line it prints what the player sees.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Start();
        Engine.Step(GameScene.FrameTime);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line);
            try
            {
                Act(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException)
            {
                Console.WriteLine("? touch X Y | drag X | wait S | press " + string.Join("|", GameScene.ButtonNames));
                continue;
            }
            Show();
        }
    }

    static void Act(string[] words)
    {
        switch (words[0])
        {
            case "touch":
                GameScene.Touch(Number(words[1]), Number(words[2]));
                break;
            case "drag":
                GameScene.Drag(Number(words[1]));
                Engine.Step(GameScene.FrameTime);
                break;
            case "wait":
                for (float t = 0; t < Number(words[1]); t += GameScene.FrameTime) Engine.Step(GameScene.FrameTime);
                break;
            case "press":
                if (!GameScene.Press(words[1])) Console.WriteLine(words[1] + " is not on screen");
                Engine.Step(GameScene.FrameTime);
                break;
            default:
                throw new FormatException();
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Show()
    {
        var gm = UnityEngine.Object.FindObjectOfType<GameManager>();
        var money = gm.moneyTxt.gameObject.activeSelf ? gm.moneyTxt.text : "(hidden)";
        Console.WriteLine($"  money {money} | distance {gm.BtnDistanceTxt.text} for {gm.LenpriceTxt.text} | strength {gm.BtnStrengthTxt.text} for {gm.StrengthpriceTxt.text} | offline {gm.BtnOfflineTxt.text} for {gm.offlineEarnPriceTxt.text}");
        var open = new List<string>();
        foreach (var panel in new[] { gm.gameOverpanel, gm.OfflineEarningpanel, gm.UiPanel, gm.loadingScreenObj })
            if (panel.activeSelf) open.Add(panel.name);
        Console.WriteLine($"  kills {GameObject.Find("killedBirdCountTxt").GetComponent<Text>().text} | shot at x {gm.bController.transform.position.x}, height {gm.bController.distance} | open: {string.Join(", ", open)}");
        if (gm.gameOverpanel.activeSelf) Console.WriteLine($"  game over: {gm.txt.text} {gm.gameOverMoneyTxt.text}");
        if (gm.OfflineEarningpanel.activeSelf) Console.WriteLine($"  offline earning: {gm.offlineEarningMoneyTxt.text}");
    }
}
