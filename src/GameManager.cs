/*
 * Keeps the player's money and the upgrade tables in memory and drives the upgrade, game-over,
 * offline-earnings and settings UI from them. Start finds the SQLite file (copying the packaged
 * one out on Android), loads money plus the Distance and Strength tables, and builds the
 * offline-earnings table in code. UpdateUpgradePanel then reads the current levels from
 * PlayerPrefs and copies counts and prices into fields and texts. Each purchase writes the new
 * balance to the Money table and to money.amount before calling UpdateUpgradePanel, because that
 * method reloads qurrentmoney from money.amount. Collecting after a game over stores the balance,
 * reports it to Play Games and reloads scene 1.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using System.Data;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using DG.Tweening;
using UnityEngine.Purchasing;

public class GameManager : MonoBehaviour
{

    private bool vibrate;
    //data base
    public SqliteConnection con_db;
    public SqliteConnection testConnection;
    public SqliteCommand cmd_db;
    public SqliteDataReader rdr;
    private string path;
    public bulletControler bController;
    /// <summary>
    /// Distance rows keyed by level, filled once in Start. UpdateUpgradePanel indexes it with the
    /// stored length level, so a level with no row throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int, Distance> Lengthdb;


    public GameObject loadingScreenObj;
    public Slider slider;
    private AsyncOperation async;
    /// <summary>
    /// In-memory copy of the Money row. UpdateUpgradePanel resets qurrentmoney from it, so any
    /// change to qurrentmoney must be copied here first or it is lost.
    /// </summary>
    Money money;
    private Dictionary<int, Strength> Strengthdb;
    //lvl
    public  GameObject gameOverpanel;
    public  GameObject OfflineEarningpanel;
    public  GameObject UiPanel;
    public  Button vibrateBtn;
    public  Sprite vibrateImageYes;
    public  Sprite vibrateImageNo;
    public ParticleSystem gameoverParticle;

    public Button collectBtn;
    public Button x2Btn;
    public Button settingsBtn;
    public RectTransform settingsBtnRectTransform;
    public  Text moneyTxt;
    public  Text gameOverMoneyTxt;
    public  Text offlineEarningMoneyTxt;
    public  Text LenpriceTxt;
    public  Text StrengthpriceTxt;
    public Text offlineEarnPriceTxt;
    public  Text BtnDistanceTxt;
    public  Text BtnStrengthTxt;
    public  Text BtnOfflineTxt;

    public Text txt;
    public Text BirdToCatchNumberTxt;
    public Animator gameOverAnimator;

    private float qurrentLenprice;
    private float qurrentStrengthprice;

    public int qurrentLength;
    public int qurrrentStrength;
    public float qurrentmoney;
    private int qurrentlengthlvl;
    private int qurrentStrengthlvl;
    private int qurrentOfflineEarnlvl;

    private float qurrentoflineEarnAmount;
    private float qurrentoflineEarnprice;

    private string timeFromDbstring;
    private DateTime timeFromDb;
    private DateTime timeNow;
    /// <summary>
    /// Whole minutes since the stored last visit, truncated toward zero. It stays 0 when TimeMethod
    /// finds no previous visit.
    /// </summary>
    private int MinutesOfline;

    public GameObject cameraGameObj;
    private CameraController cr;
   

    /// <summary>
    /// Offline-earning levels 1 to 11, built by Getofflinelvl. For each level, amount is money per
    /// offline minute and price is what it costs to move on to the next level.
    /// </summary>
    private Dictionary<int, Earn> dict;
    public class Earn
    {
        public int lvl;
        public float amount;
        public float price;
    }

    /// <summary>
    /// Reads every Distance row by column position: level, then distance, then price.
    /// Dictionary.Add throws on a repeated level, so a second call without clearing Lengthdb fails.
    /// </summary>
    public void GetDistancesFromDb()
    {
        con_db.Open();
        if (con_db.State == System.Data.ConnectionState.Open)
        {
            cmd_db = new SqliteCommand("Select*From Distance", con_db);
            rdr = cmd_db.ExecuteReader();

            while (rdr.Read())
            {
                Distance newDistance = new Distance();
                newDistance.lvl = Convert.ToInt32(rdr[0]);
                newDistance.distance = Convert.ToInt32(rdr[1]);
                newDistance.price = Convert.ToInt32(rdr[2]);
                Lengthdb.Add(newDistance.lvl, newDistance);
            }
            rdr.Close();
     

        }
        con_db.Close();
    }
    /// <summary>
    /// If Money has several rows the last one read wins; if it has none, money.amount keeps its
    /// previous value.
    /// </summary>
    public void GetMoneyFromDb()
    {
        con_db.Open();
        if (con_db.State == System.Data.ConnectionState.Open)
        {
            cmd_db = new SqliteCommand("Select amount From Money", con_db);
            rdr = cmd_db.ExecuteReader();

            while (rdr.Read())
            {
                money.amount = rdr.GetInt32(0);
            }
            rdr.Close();
        }
        con_db.Close();
    }
    /// <summary>
    /// The UPDATE has no WHERE clause, so it sets amount on every row of Money. The value is an
    /// int, so callers truncate their float balance first.
    /// </summary>
    public void SetMoneyToDB(int amount)
    {
        con_db.Open();
        if(con_db.State == System.Data.ConnectionState.Open)
        {
            Debug.Log("conectionshi shevedit");
            cmd_db = new SqliteCommand("UPDATE Money SET  amount = @amount", con_db);
            cmd_db.Parameters.Add(new SqliteParameter("@amount", amount));
            cmd_db.ExecuteNonQuery();
        }
        else
        {
            moneyTxt.text = "error";
        }
        con_db.Close();
    }

    /// <summary>
    /// Same pattern as GetDistancesFromDb: columns are read as level, count and price, and a
    /// repeated level makes Add throw.
    /// </summary>
    public void GetStrengthFromDb()
    {
        con_db.Open();

        if (con_db.State == System.Data.ConnectionState.Open)
        {
            cmd_db = new SqliteCommand("Select*From Strength", con_db);
            rdr = cmd_db.ExecuteReader();

            while (rdr.Read())
            {
                Strength newStrength = new Strength();
                newStrength.lvl = Convert.ToInt32(rdr[0]);
                newStrength.count = Convert.ToInt32(rdr[1]);
                newStrength.price = Convert.ToInt32(rdr[2]);
                Strengthdb.Add(newStrength.lvl, newStrength);
            }
            rdr.Close();
        }
        con_db.Close();
    }
    /// <summary>
    /// The time is written as en-US text. TimeMethod parses it with the same culture, so the two
    /// must change together or parsing can fail or misread day and month.
    /// </summary>
    public void SetVizitTIme()
    {
 
        con_db.Open();

        if (con_db.State == System.Data.ConnectionState.Open)
        {
            cmd_db = new SqliteCommand("UPDATE Time SET  LastVisit = @time", con_db);
            cmd_db.Parameters.Add(new SqliteParameter("@time", DateTime.Now.ToString(new System.Globalization.CultureInfo("en-US"))));
            cmd_db.ExecuteNonQuery();
        }
        else
        {
            moneyTxt.text = "error";
        }
        con_db.Close();
    }

    /// <summary>
    /// Returns the LastVisit of the last row read, or an empty string when the table has no rows.
    /// </summary>
    public  string GetLastVizitTIme()
    {
        string timevizit = string.Empty;
        con_db.Open();
        if (con_db.State == System.Data.ConnectionState.Open)
        {
            cmd_db = new SqliteCommand("Select LastVisit From Time", con_db);
            rdr = cmd_db.ExecuteReader();

            

            while (rdr.Read())
            {
                timevizit = rdr.GetString(0);
            }
            rdr.Close();
            
        }
        con_db.Close();
        return timevizit;
    }
    /// <summary>
    /// The level comes from PlayerPrefs and defaults to 1. A stored level outside 1 to 11 makes the
    /// lookups at the end throw.
    /// </summary>
    public void Getofflinelvl()
    {
        qurrentOfflineEarnlvl = PlayerPrefs.GetInt("offlineEarnLvl",1);
        dict = new Dictionary<int, Earn>();
        Earn newEarn = new Earn();
        newEarn.lvl = 1;
        newEarn.amount = 1;
        newEarn.price = 50;
        dict.Add(newEarn.lvl,newEarn);
        newEarn = new Earn();
        newEarn.lvl = 2;
        newEarn.amount = 1.2f;
        newEarn.price = 150;
        dict.Add(newEarn.lvl, newEarn);
        newEarn = new Earn();
        newEarn.lvl = 3;
        newEarn.amount = 1.3f;
        newEarn.price = 300;
        dict.Add(newEarn.lvl, newEarn);
        newEarn = new Earn();
        newEarn.lvl = 4;
        newEarn.amount = 1.4f;
        newEarn.price = 600;
        dict.Add(newEarn.lvl, newEarn);
        newEarn = new Earn();
        newEarn.lvl = 5;
        newEarn.amount = 1.5f;
        newEarn.price = 1200;
        dict.Add(newEarn.lvl, newEarn);
        newEarn = new Earn();
        newEarn.lvl = 6;
        newEarn.amount = 1.6f;
        newEarn.price = 2400;
        dict.Add(newEarn.lvl, newEarn);

        newEarn = new Earn();
        newEarn.lvl = 7;
        newEarn.amount = 1.7f;
        newEarn.price = 8000;
        dict.Add(newEarn.lvl, newEarn);

        newEarn = new Earn();
        newEarn.lvl = 8;
        newEarn.amount = 1.8f;
        newEarn.price = 15000;
        dict.Add(newEarn.lvl, newEarn);

        newEarn = new Earn();
        newEarn.lvl = 9;
        newEarn.amount = 1.9f;
        newEarn.price = 20000;
        dict.Add(newEarn.lvl, newEarn);

        newEarn = new Earn();
        newEarn.lvl = 10;
        newEarn.amount = 2;
        newEarn.price = 45000;
        dict.Add(newEarn.lvl, newEarn);

        newEarn = new Earn();
        newEarn.lvl = 11;
        newEarn.amount = 2.1f;
        newEarn.price = 50000;
        dict.Add(newEarn.lvl, newEarn);

        // For example, at level 1 the next purchase costs 50 and brings level 2, which earns 1.2
        // per minute.
        qurrentoflineEarnAmount = dict[qurrentOfflineEarnlvl].amount;
        qurrentoflineEarnprice = dict[qurrentOfflineEarnlvl].price;
    }
   
    /// <summary>
    /// A stored value of "0" is taken as no previous visit. In that case the current time is saved
    /// and MinutesOfline stays 0.
    /// </summary>
    private void TimeMethod()
    {

        timeFromDbstring = GetLastVizitTIme();

        if (timeFromDbstring == "0")
        {
            SetVizitTIme();
        }
        else
        {

            timeNow = DateTime.Now;
            var culture = new System.Globalization.CultureInfo("en-US");

            timeFromDb = Convert.ToDateTime(timeFromDbstring, culture);
            // For example, a last visit 2 hours 30 minutes ago gives TotalMinutes 150, so
            // MinutesOfline is 150.
            var timeOfline = timeNow - timeFromDb;
            MinutesOfline = (int)timeOfline.TotalMinutes;
        }


    }

    /// <summary>
    /// The order matters. The connection must exist before any Get call, UpdateUpgradePanel needs
    /// both tables and money loaded, and TimeMethod must run before the offline check reads
    /// MinutesOfline.
    /// </summary>
    void Start()
    {
        if (checkVibrate())
        {
            vibrateBtn.GetComponent<Image>().sprite = vibrateImageYes;
        }
        else
        {
            vibrateBtn.GetComponent<Image>().sprite = vibrateImageNo;
        }

        cr = cameraGameObj.GetComponent<CameraController>();



        try
        {
            // On Android the database bundled in the APK is read through a jar: URL and written to
            // persistentDataPath only if no copy exists there yet. Later launches keep using that
            // copy, so changes to the bundled file do not reach an existing install.
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + "db.db";

            }
            else
            {
                path = Application.persistentDataPath + "/db.db";

                if (!File.Exists(path))
                {
                    WWW loadDbtoAndroid = new WWW("jar:file://" + Application.dataPath + "!/" + "assets" + "/" + "db.db");
                    // Spins on the main thread until the WWW request completes, so the frame
                    // blocks for the whole copy.
                    while (!loadDbtoAndroid.isDone) { }
                    File.WriteAllBytes(path, loadDbtoAndroid.bytes);
                }
            }
            // Any exception above is only logged. In that case con_db is left without a connection
            // and the Get calls below throw when they call Open.
            con_db = new SqliteConnection("URI=file:" + path);
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }

        money = new Money();
        Lengthdb = new Dictionary<int, Distance>();
        Strengthdb = new Dictionary<int, Strength>();
        
        GetMoneyFromDb();
        GetDistancesFromDb();
        GetStrengthFromDb();
        Getofflinelvl();

        UpdateUpgradePanel();
        
        TimeMethod();

        // Offline earnings are offered only after more than 60 and fewer than 10090 minutes away,
        // and only above level 1. For example, 90 minutes at level 10 (rate 2) shows "+180$".
        if (MinutesOfline > 60 && qurrentOfflineEarnlvl >1 && MinutesOfline < 10090 )
        {
            OfflineEarningpanel.SetActive(true);
            offlineEarningMoneyTxt.text = "+" + (offlineMoneyCalc()).ToString() + "$";
    }
        // Runs on every launch, so the next offline period is measured from this start.
        SetVizitTIme();

    }




    public void RestartApp()
    {
        bController.ResetValues();
        loadScreenExample();
    }
    public void loadScreenExample()
    {
        StartCoroutine(loadingScreen());
    }
    /// <summary>
    /// Scene 1 loads with activation held back. Unity stops reporting progress at 0.9 until
    /// activation is allowed, so that value is the cue to fill the slider and let the scene switch
    /// in.
    /// </summary>
    IEnumerator loadingScreen()
    {
        loadingScreenObj.gameObject.SetActive(true);
        async = SceneManager.LoadSceneAsync(1);
        async.allowSceneActivation = false;
        while (!async.isDone)
        {
            slider.value = async.progress;
            if (async.progress == 0.9f)
            {
                slider.value = 1f;
                async.allowSceneActivation = true;
            }
            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// Unless ads were removed, Random.Range(1, 6) returns 1 to 5 and only 3 shows the
    /// interstitial, a one-in-five chance. The shown total comes from the PlayerPrefs key qmoney,
    /// counted up from 0 over 2 seconds, and is skipped when that key is 0.
    /// </summary>
    public void GameOver()
    {
        if (PlayerPrefs.GetString("ads", "true") == "true")
        {
            int adschance = UnityEngine.Random.Range(1, 6);
            if (adschance == 3)
            {
                if (Advertisement.IsReady("video"))
                {
                    Advertisement.Show("video");
                }
            }
        }
        bController.BulletDown();

        cr.offset.y = 5;
        gameOverpanel.SetActive(true);
        moneyTxt.gameObject.SetActive(true);
        txt.text = GetRandomTxt();
        var start = PlayerPrefs.GetFloat("qmoney", 0);
        if (start != 0)
        {
            StartCoroutine(ChangeMoney(0, start, 2));
        }

        gameOverAnimator.SetTrigger("GameOver");
        gameoverParticle.Play();
    }
    

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so the index is 1, 2 or 3 and the
    /// final empty return is never reached.
    /// </summary>
    string GetRandomTxt()
    {
        int textIndex = UnityEngine.Random.Range(1, 4);
        if(textIndex == 1)
        {
            return "Good Job Hunter!";
        }else if(textIndex == 2)
        {
            return "Woow Impressive!";
        }
        else if(textIndex == 3)
        {
            return "Amazing";
        }
        return string.Empty;
    }

    /// <summary>
    /// Saves the balance, posts it to the money leaderboard, and unlocks at most one achievement
    /// from the bands below. Bounds are strict: 6500 unlocks achievement_6000, but exactly 6000
    /// unlocks none. Exceptions are rethrown, so a failing Play Games call also skips RestartApp.
    /// </summary>
    public void CollectBtnClick()
    {
        gameOverpanel.SetActive(false);
        SetMoneyToDB((int)qurrentmoney);
        try
        {
            PlayGamesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_money, (long)qurrentmoney);
            //5000 
           if(qurrentmoney > 5000 && qurrentmoney < 6000)
            {
                PlayGamesScript.UnlockAchievement(GPGSIds.achievement_5000);
            }
           else if (qurrentmoney > 6000 && qurrentmoney < 7000)
            {
                PlayGamesScript.UnlockAchievement(GPGSIds.achievement_6000);
            }
            else if (qurrentmoney > 7000 && qurrentmoney < 8000)
            {
                PlayGamesScript.UnlockAchievement(GPGSIds.achievement_7000);
            }
            else if (qurrentmoney > 8000 && qurrentmoney < 9000)
            {
                PlayGamesScript.UnlockAchievement(GPGSIds.achievement_8000);

            }
            else if (qurrentmoney > 1000000)
            {
                PlayGamesScript.UnlockAchievement(GPGSIds.achievement_woow_one_milion);

            }

        }
        catch (Exception)
        {

            throw;
        }
        
        RestartApp();
    }

    public void X2ButtonClick()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = AdResult };
            Advertisement.Show("rewardedVideo", options);
        }

    }
    public void X2OfflineButtonClick()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = AdResultoffline };
            Advertisement.Show("rewardedVideo", options);
        }
        
    }
    /// <summary>
    /// A failed or skipped ad falls back to the normal collect. A finished ad adds a tenth,
    /// truncated: 1000 becomes 1100. This path does not post to the leaderboard.
    /// </summary>
    void AdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                CollectBtnClick();
                break;
            case ShowResult.Skipped:
                CollectBtnClick();
                break;
            case ShowResult.Finished:
                gameOverpanel.SetActive(false);
                SetMoneyToDB((int)qurrentmoney + (int)(qurrentmoney / 10));
                RestartApp();
                break;
        }
    }
    /// <summary>
    /// Only a finished ad doubles the offline payout. Failed or skipped ads still pay it once.
    /// </summary>
    void AdResultoffline(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                OfflineCollectBtnClick(0);
                break;

            case ShowResult.Skipped:
                OfflineCollectBtnClick(0);
                break;
            case ShowResult.Finished:
                OfflineCollectBtnClick(2);
                break;

        }
    }
    float offlineMoneyCalc()
    {
        return qurrentoflineEarnAmount * MinutesOfline;
    }

    /// <summary>
    /// The per-minute rate times the minutes is truncated to int before any doubling. For example,
    /// 150 minutes at rate 1 pays 150, and dabl 2 makes it 300. Any value other than 2 pays once.
    /// </summary>
    public void OfflineCollectBtnClick(int dabl)
    {
        int offlinemoney = (int)offlineMoneyCalc();
        float end;
        if (dabl == 2)
        {
             end = qurrentmoney + offlinemoney * dabl;
        }
        else
        {
             end = qurrentmoney + offlinemoney;
        }
        OfflineEarningpanel.SetActive(false);
        // The coroutine is started with the old balance before qurrentmoney is overwritten, so the
        // text counts from the old value up to the new one.
        StartCoroutine(ChangeMoneyafterOffline(qurrentmoney, end, 2));
        qurrentmoney = end;
        SetMoneyToDB((int)qurrentmoney);
        money.amount = (int)qurrentmoney;
    }

    /// <summary>
    /// Updates the game-over text once per frame over duration seconds. The loop can end before
    /// reaching the exact end value, so the final line sets it.
    /// </summary>
    IEnumerator ChangeMoney(float start, float end, float duration)
    {
        float elapsed = 0;
        while (elapsed < duration)
        {
            float shownMoney = Mathf.Lerp(Convert.ToInt32(start), Convert.ToInt32(end), elapsed / duration);
            gameOverMoneyTxt.text = Mathf.Round(shownMoney).ToString() + " $";
            elapsed += Time.deltaTime;
            yield return null;

        }
        gameOverMoneyTxt.text = Convert.ToInt32(end).ToString() + " $";
    }

    /// <summary>
    /// Same count-up as ChangeMoney but on moneyTxt. It vibrates at the end when vibration is
    /// enabled, so each purchase and each offline collect can vibrate once.
    /// </summary>
    IEnumerator ChangeMoneyafterOffline(float start, float end, float duration)
    {
        float elapsed = 0;
        while (elapsed < duration)
        {
            float shownMoney = Mathf.Lerp(Convert.ToInt32(start), Convert.ToInt32(end), elapsed / duration);
            moneyTxt.text = Mathf.Round(shownMoney).ToString() + " $";
            elapsed += Time.deltaTime;
            yield return null;

        }
        moneyTxt.text = Convert.ToInt32(end).ToString() + " $";

        if (checkVibrate())
        {
            Handheld.Vibrate();
            Debug.Log("vibrate");
        }
    }

    /// <summary>
    /// The balance must be strictly greater than the price, so an equal balance cannot buy. The cap
    /// is checked before the increment, so level 17 can still buy level 18, which needs a Distance
    /// row 18.
    /// </summary>
    public void OnBtnLengthClick()
    {
        if(qurrentmoney > qurrentLenprice && qurrentlengthlvl <=17)
        {
            float tempMoney = qurrentmoney - qurrentLenprice;
            StartCoroutine(ChangeMoneyafterOffline(qurrentmoney, tempMoney, 2));
            qurrentmoney = tempMoney;
            SetMoneyToDB((int)qurrentmoney);
            PlayerPrefs.SetInt("lengthlvl", qurrentlengthlvl + 1);
            money.amount = (int)qurrentmoney;
            UpdateUpgradePanel();
            Debug.Log(qurrentlengthlvl + "  " + qurrentLength);
            // qurrentlengthlvl was refreshed by UpdateUpgradePanel, so this tests the level just
            // reached. Reaching 12 reloads the scene.
            if (qurrentlengthlvl == 12)
            {
                RestartApp();
            }
        }
    }

    /// <summary>
    /// Levels below 25 can buy, so 25 is the highest reachable and needs a Strength row.
    /// </summary>
    public void OnBtnStrengthClick()
    {
        if(qurrentmoney > qurrentStrengthprice && qurrentStrengthlvl < 25)
        {
            float tempMoney = qurrentmoney - qurrentStrengthprice;
            StartCoroutine(ChangeMoneyafterOffline(qurrentmoney, tempMoney, 2));
            qurrentmoney = tempMoney;
            SetMoneyToDB((int)qurrentmoney);
            PlayerPrefs.SetInt("strengthlvl", (qurrentStrengthlvl + 1));
            money.amount = (int)qurrentmoney;
            UpdateUpgradePanel();
        }
    }
    /// <summary>
    /// Stored levels default to 2 for length and 1 for strength and offline. The offline rate and
    /// price are not recomputed here; they are kept from Getofflinelvl or OnBtnofflineClick.
    /// </summary>
    public void UpdateUpgradePanel()
    {
        qurrentlengthlvl = PlayerPrefs.GetInt("lengthlvl", 2);
        qurrentStrengthlvl = PlayerPrefs.GetInt("strengthlvl", 1);
        qurrentOfflineEarnlvl = PlayerPrefs.GetInt("offlineEarnLvl", 1);
        BtnStrengthTxt.text = Strengthdb[qurrentStrengthlvl].count.ToString();
        BtnDistanceTxt.text = Lengthdb[qurrentlengthlvl].distance.ToString();
        qurrrentStrength = Strengthdb[qurrentStrengthlvl].count;
        BtnOfflineTxt.text = "+$"+qurrentoflineEarnAmount+"/min";
        offlineEarnPriceTxt.text = qurrentoflineEarnprice.ToString() + " $";


        BirdToCatchNumberTxt.text = qurrrentStrength.ToString();
         StrengthpriceTxt.text = Strengthdb[qurrentStrengthlvl].price.ToString() + " $";
        qurrentLength = Lengthdb[qurrentlengthlvl].distance;
  
        
        // money.amount is an int, so any fraction in the balance is dropped here.
        qurrentmoney = money.amount;
        qurrentLenprice = Lengthdb[qurrentlengthlvl].price;
        qurrentStrengthprice = Strengthdb[qurrentStrengthlvl].price;
        LenpriceTxt.text = qurrentLenprice.ToString() + " $";
        moneyTxt.text = qurrentmoney.ToString() + " $";
        
    }

    /// <summary>
    /// Pays the price of the current level, then moves up one. Levels up to 10 can buy, so 11, the
    /// last entry in dict, is the highest.
    /// </summary>
    public void OnBtnofflineClick()
    {
        if (qurrentmoney > qurrentoflineEarnprice && qurrentOfflineEarnlvl <=10)
        {
            float tempMoney = qurrentmoney - qurrentoflineEarnprice;
            StartCoroutine(ChangeMoneyafterOffline(qurrentmoney, tempMoney, 2));
            qurrentmoney = tempMoney;
            SetMoneyToDB((int)qurrentmoney);
            qurrentOfflineEarnlvl ++;
            qurrentoflineEarnAmount = dict[qurrentOfflineEarnlvl].amount;
            qurrentoflineEarnprice = dict[qurrentOfflineEarnlvl].price;
            PlayerPrefs.SetInt("offlineEarnLvl", qurrentOfflineEarnlvl);
            money.amount = (int)qurrentmoney;
            UpdateUpgradePanel();
       }
    }

    /// <summary>
    /// The key vibrate is 0 for on (the default when unset) and 1 for off. Each call flips it and
    /// swaps the icon to match.
    /// </summary>
    public void vibrateControl()
    {
        if (checkVibrate())
        {
            vibrateBtn.GetComponent<Image>().sprite = vibrateImageNo;
            PlayerPrefs.SetInt("vibrate", 1);
        }
        else
        {
            vibrateBtn.GetComponent<Image>().sprite = vibrateImageYes;
            PlayerPrefs.SetInt("vibrate", 0);
        }
    }

    public bool checkVibrate()
    {
        if (PlayerPrefs.GetInt("vibrate", 0) == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
       
    }

    // The remove-ads purchase calls this once it completes. GameOver then shows no interstitial.
    public void RemoveAds()
    {
        PlayerPrefs.SetString("ads", "false");
    }
    public void OnSettingsBtnClick()
    {
        if (!UiPanel.active)
        {
            UiPanel.SetActive(true);

        }
        else
        {
            UiPanel.SetActive(false);
        }
       
    }

    /// <summary>
    /// Clears every PlayerPrefs key, so levels, the ads flag, vibration and qmoney go back to their
    /// defaults on the next read. The balance in the database is not touched.
    /// </summary>
    public void OnRestartBtnClick()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Tweens the settings button to a fixed anchored position over one second and hides the
    /// settings panel at once.
    /// </summary>
    public void DIsableUiBtnAndpanel()
    {
        settingsBtnRectTransform.DOAnchorPos(new Vector2(125f, -590.3f), 1);
        UiPanel.SetActive(false);
    }

    public void ShowAchievements()
    {
        PlayGamesScript.ShowAchievementsUI();
    }

    
    public void ShowLeaderBoard()
    {
        PlayGamesScript.ShowLeaderboardsUI();
    }
}

/// <summary>
/// One Distance row. price is the cost shown and charged while the player is at lvl.
/// </summary>
class Distance
{
    public int lvl { get; set; }
    public int distance { get; set; }
    public int price { get; set; }

    public override string ToString()
    {
        return string.Format("[lvl: Id={0}, distance={1},  price={2}", lvl, distance, price);
    }
}
/// <summary>
/// One Strength row. count appears on the strength button and in BirdToCatchNumberTxt.
/// </summary>
class Strength
{
    public int lvl { get; set; }
    public int count { get; set; }
    public int price { get; set; }

    public override string ToString()
    {
        return string.Format("[lvl: Id={0}, count={1},  price={2}", lvl, count, price);
    }
}

class Lvl
{
    public int lenLvl { get; set; }
    public int strenLvl { get; set; }

    public override string ToString()
    {
        return string.Format("lenLvl={0}, strenLvl={1}", lenLvl, strenLvl);
    }
}
class Money
{
    public int amount { get; set; }
}
