/*
 * Runs an arcade shooter session from menu to game over and keeps the player's long-term progress.
 * Static fields hold the shared state, and spawn controllers, enemies and the player read them.
 * startGame resets the session, builds a fresh object root, spawns the configured player and
 * starts the spawner for the chosen mode. Enemies and bonuses report back through KilledEnemy,
 * GetBonus and DestroyMeteor. playerKill turns the session score into persistent XP, records,
 * leaderboard reports and a saved replay file. Update animates menus, the shop, the score counter,
 * the boss bar and a queued console from gameState on every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using UnityEngine.SocialPlatforms;
using System;
using System.IO;
using System.Text;
public class GameController : MonoBehaviour
{
    #region game settings
    /// <summary>
    /// Update scales this player's AudioSource volume by the game-over splash alpha and by its two
    /// volume sliders.
    /// </summary>
    public MainCameraScript musicPlayer;
    /// <summary>
    /// Assigned in Start from this object's AudioSource and kept static, so it is shared by every
    /// instance.
    /// </summary>
    public static AudioSource soundSourse;
    #endregion
    #region object settings
    /// <summary>
    /// Root of every object spawned in a session. startGame destroys the previous root and creates
    /// a new "ObjectParent", and spawnEnemy parents enemies under it.
    /// </summary>
    [HideInInspector]
    public static Transform objectParent;
    /// <summary>
    /// The player created by startGame. toMenu and the cheat buttons dereference it, so they need a
    /// game to have been started first.
    /// </summary>
    [HideInInspector]
    public static PlayerScript ps;
    public GameObject playerPrefab;
    public Transform[] enemy;
    public Transform[] boss;
    public Transform meteor;
    #endregion
    #region score settings
    /// <summary>
    /// Displayed score: Update eases it toward score, and the score text always shows this value
    /// rather than score itself.
    /// </summary>
    private float gameScore = 0;
    /// <summary>
    /// Target score: IncreaseScore adds to it directly, and playerKill converts it to XP.
    /// </summary>
    private float score = 0;
    public Text scoreText;
    public Text waveText;
    public AudioClip nextWave;
    /// <summary>
    /// Central mode switch read by Update and by every open/close toggle; most toggles only act
    /// from specific states.
    /// </summary>
    public static gameStates gameState = gameStates.menu;
    /// <summary>
    /// Bosses of the current boss wave. Update drops null or dead entries and sums the remaining
    /// health for the HP bar.
    /// </summary>
    public static List<EnemyScript> bossES = new List<EnemyScript>();
    /// <summary>
    /// Denominator of the boss HP bar; Update resets it to 0 when the last boss is gone.
    /// </summary>
    public static float maxBossHP = 0;
    public Image gameOverSplash;
    public RectTransform menuBody;
    public RectTransform statBody;
    public Text statTimeLeftInSession;
    public Text statXPInSession;
    public GameObject statXPInSessionModifer;
    /// <summary>
    /// Counts up only while gameState is game, so pauses and menus add nothing; it timestamps every
    /// recorded Stat.
    /// </summary>
    public float timeLeftInSession = 0;
    /// <summary>
    /// Resting X positions of the menu and stat panels, captured in Start; Update slides the panels
    /// between here and one screen width off.
    /// </summary>
    private float openMenuPositionX;
    private float openStatPositionX;
    /// <summary>
    /// Switched on by startGame and off by playerKill.
    /// </summary>
    public GameObject[] hideWithGameOver;
    public static gameModes gameMode;
    #endregion
    #region Статические
    private RectTransform xpCounterProgressBarLine;
    private RectTransform xpCounterProgressBarLineInShop;
    private Text xpCounterLevelProgress;
    private Text xpCounterLevelCounter;
    private Text xpCounterLevelCounterInShop;
    /// <summary>
    /// Cumulative XP thresholds indexed by 0-based level, built in Start.
    /// </summary>
    private long[] levelXp;
    [HideInInspector]
    public static int playerLevel;
    /// <summary>
    /// Persisted as a string under "xp", because PlayerPrefs stores only int, float and string.
    /// </summary>
    private long playerXp;
    private long playerDestroyerEnemysInNormalMode;
    private long playerDestroyerEnemysInInfinityMode;
    private GameObject shopMenu;
    private RectTransform shopBody;
    public GameObject EverydayBonusPanel;
    public Text EverydayBonusText;
    public GameObject messageBotton;
    public GameObject messageButton1;
    public GameObject GPGMenuButtom;
    public GameObject PauseButtom;
    public GameObject SettingsButtom;
    public Sprite GPGGuestAvatar;
    public string GPGGuestName;
    public Image ButtonLogin;
    public Image UserAvatar;
    public Image ButtonSync;
    public Text UserName;
    public Text messageText;

    public Image itemInfoImage;
    public Transform itemInfoBar1;
    public Transform itemInfoBar2;
    public Transform itemInfoBar3;
    public Sprite speedIcon;
    public Sprite reloadTimeIcon;
    public Sprite hookResistIcon;
    public Sprite damageIcon;
    public Sprite regenerationIcon;
    public RectTransform lvlProgressBar;
    public Text lvlText;
    public Button applyButton;
    public Color itemEnabled;
    public Color itemDisabled;
    /// <summary>
    /// Index of the ship last shown in the item panel, or -1 before any ship was shown;
    /// selectShopItem applies it.
    /// </summary>
    private int itemInfoIDShip = -1;

    /// <summary>
    /// Per-item unlock thresholds compared against the 0-based playerLevel; index i matches index i
    /// of the skin and stat arrays.
    /// </summary>
    public int[] playerLevelForWearpons;
    public int[] playerLevelForShip;
    public Sprite[] playerSkins;
    /// <summary>
    /// Index into playerSkins, shipSpeed, shipRegenerationTime and shipHookResistTime, persisted as
    /// "PlayerShipID".
    /// </summary>
    private int shipSkinSelected;
    public Button[] ShopItemsWearpons;
    public Button[] ShopItemsShips;
    public float[] shipSpeed;
    public float[] shipRegenerationTime;
    public float[] shipHookResistTime;
    public Sprite[] wearponSkins;
    public float[] wearponSpeed;
    public float[] wearponDamage;
    public float[] wearponRealodTime;
    #endregion

    /// <summary>
    /// Text found in Start; Update shows the queued log lines on it one at a time.
    /// </summary>
    public static Text console;
    public static bool bossWave;
    public RectTransform CounterBossHPProgressBar;
    public Animator CounterBossHPAnim;
    /// <summary>
    /// Reset to 0 by startGame.
    /// </summary>
    public static float difficulty;
    /// <summary>
    /// Counts every kill in a session, sub-enemies and bosses included; playerKill adds it to the
    /// lifetime totals.
    /// </summary>
    private int KilledEnemyInSession;
    public Standart_SpawnController SCStandart;
    public OneWave_SpawnController SCOneWave;
    /// <summary>
    /// statSpritesNames, statSpritesImages and statModiferImages are parallel arrays that Start
    /// turns into the two dictionaries below and then drops.
    /// </summary>
    public string[] statSpritesNames;
    public Sprite[] statSpritesImages;
    public Dictionary<string, Sprite> statSprites;
    public Sprite[] statModiferImages;
    public Dictionary<string, Sprite> statModifers;
    /// <summary>
    /// Per-session counters keyed by names such as "kiledEnemys" plus an enemy type; printStats
    /// needs every key present in statSprites and statModifers.
    /// </summary>
    public Dictionary<string, uint> statValues;
    public Transform[] stats;
    /// <summary>
    /// Set in startGame to 1.1 times the player's border; spawnEnemy keeps spawns outside this
    /// rectangle.
    /// </summary>
    private float spawnBorderX;
    private float spawnBorderY;
    /// <summary>
    /// Time-stamped snapshots of destroyed enemies and meteors for replay and for saveStatistic;
    /// cleared at startGame.
    /// </summary>
    public List<Stat> statistic;
    public Sprite[] statisticSprites;
    public GameObject[] betaOnly;
    /// <summary>
    /// Seconds left before the console may show the next queued line.
    /// </summary>
    private float nextLogWait;
    private int recordInInfinityMode;
    private int recordInNormalMode;
    public static bool BETAVERSION = false;
    /// <summary>
    /// FIFO of pending console lines filled by the static log method and drained by Update.
    /// </summary>
    private ArrayList logs = new ArrayList();
    #region
    /// <summary>
    /// Описывает команду, полученную от чита.
    /// </summary>
    public void applyCheat(string cheat)
    {
        // Words are split on single spaces: the first picks a group (xp, lang, game), the second
        // an action, the third an argument. A missing word throws IndexOutOfRangeException, which
        // the outer catch reports as an invalid command.
        try
        {
            string[] args = cheat.Split(' ');
            #region конфигурация
            // Parsed with Convert.ToInt64, so non-numeric or out-of-range text goes to the inner
            // catch and is reported as a bad value.
            long count = 0;
            switch (args[0])
            {
                #region xp
                case "xp":
                    switch (args[1])
                    {
                        // Changes XP only in beta mode and does not write it to PlayerPrefs;
                        // getPlayerLevel refreshes the level, the bars and the leaderboard report.
                        case "set":
                            if (BETAVERSION)
                            {
                                try
                                {
                                    count = Convert.ToInt64(args[2]);
                                }
                                catch
                                {
                                    log("Некорректное значение", true);
                                    return;
                                }
                                // Zero and negative values are rejected for set, but add accepts
                                // negatives so XP can be lowered.
                                if (count <= 0)
                                {
                                    log("Значение должно быть больше 0.", true);
                                    return;
                                }
                                playerXp = count;
                                getPlayerLevel();
                                log(string.Format("XP установлен {0}. {1} {2}.", playerXp, Translater.level, playerLevel + 1), false);
                            }
                            else {
                                openOrCloseMessage(Translater.CHEATNeedOn);
                            }
                            break;
                        // Adds a signed amount; "xp add -100" lowers XP by 100 and recomputes the
                        // level.
                        case "add":
                            if (BETAVERSION)
                            {
                                try
                                {
                                    count = Convert.ToInt64(args[2]);
                                }
                                catch
                                {
                                    log("Некорректное значение", true);
                                    return;
                                }
                                if(count == 0) {
                                    log("Значение должно быть не равно 0.", true);
                                    return;
                                }
                                playerXp += count;
                                getPlayerLevel();
                                log(string.Format("XP установлен {0}. {1} {2}.", playerXp, Translater.level, playerLevel + 1), false);
                            }
                            else
                            {
                                openOrCloseMessage(Translater.CHEATNeedOn);
                            }
                            break;
                        case "get":
                            // Allowed outside beta mode; the level is printed 1-based, so an index
                            // of 2 reads as level 3.
                            log(string.Format("XP {0}. {1} {2}.", playerXp, Translater.level, playerLevel+1), false);
                            break;
                        case "help":
                            openOrCloseMessage(Translater.CHEATHelpXp);
                            break;
                        default:
                            log(string.Format(Translater.CHEATCommand_NotHave_, args[0], args[1]), true);
                            break;
                    }
                    break;
                #endregion
                #region lang
                // The lang group works without beta mode.
                case "lang":
                    switch (args[1])
                    {
                        case "set":
                            // Stores the language code through Translater and then quits the
                            // application, so nothing else runs with the new setting in this run.
                            Translater.setLang(args[2]);
                            Application.Quit();
                            break;
                        case "get":
                            log(string.Format("{0} - {1}", Translater.languageShortName, Translater.languageFullName), false);
                            break;
                        case "help":
                            openOrCloseMessage(Translater.CHEATHelpLang);
                            break;
                        default:
                            log(string.Format(Translater.CHEATCommand_NotHave_, args[0], args[1]), true);
                            break;
                    }
                    break;
                #endregion
                #region game
                case "game":
                    switch (args[1])
                    {
                        case "exit":
                            Application.Quit();
                            break;
                        // replay shows the last session at one fifth of the recorded timing;
                        // replaySBS uses a fixed step per object.
                        case "replay":
                            if (BETAVERSION)
                            {
                                showStatic();
                            }
                            else
                            {
                                openOrCloseMessage(Translater.CHEATNeedOn);
                            }
                            break;
                        case "replaySBS":
                            if (BETAVERSION)
                            {
                                showStatic(false);
                            }
                            else
                            {
                                openOrCloseMessage(Translater.CHEATNeedOn);
                            }
                            break;
                        // Only the words "on" and "off" are accepted as the third word; anything
                        // else logs the second and third words as an unknown command.
                        case "beta":
                            if (args[2] == "on")
                            {
                                BETAVERSION = true;
                                Application.Quit();
                            }
                            else if (args[2] == "off")
                            {
                                if (BETAVERSION)
                                {
                                    BETAVERSION = false;
                                    Application.Quit();
                                }
                                else
                                {
                                    openOrCloseMessage(Translater.CHEATNeedOn);
                                }
                            }
                            else
                            {
                                log(string.Format(Translater.CHEATCommand_NotHave_, args[1], args[2]), true);
                            }
                            break;
                        default:
                            log(string.Format(Translater.CHEATCommand_NotHave_, args[0], args[1]), true);
                            break;
                    }
                    break;
                #endregion
                default:
                    log(string.Format(Translater.CHEATCommand_NotExit, args[0]), true);
                    break;
            }
            #endregion
        } catch { log(Translater.CHEATCommandInvalid, true); };
    }
    void Start()
    {
        // Requires an object named "CONSOLE" in the scene; it stays hidden until Update has a log
        // line to show.
        console = GameObject.Find("CONSOLE").GetComponent<Text>();
        console.gameObject.SetActive(false);
        #region betaMode
        // Non-error log lines are queued only in beta mode, so this warning is the first line the
        // console shows.
        if (BETAVERSION)
        {
            log("ВНИМАНИЕ! ВКЛЮЧЁН БЕТА-РЕЖИМ!");
        }
        else
        {
            // GameObject.Find only finds active objects, so TimerText must start active for this
            // call to find it.
            GameObject.Find("TimerText").SetActive(false);
        }
        if (BETAVERSION)
        {
            foreach(GameObject obj in betaOnly)
            {
                obj.SetActive(true);
            }
        }
        #endregion
        #region lang
        // "AUTO" is the default when no language was saved.
        Translater.setLang(PlayerPrefs.GetString("Lang", "AUTO"));
        #endregion
        soundSourse = GetComponent<AudioSource>();
        #region ui
        // These UI lookups by object name must run before the first getPlayerLevel call, which
        // writes to all of them.
        xpCounterProgressBarLine = GameObject.Find("progressBarLine").GetComponent<RectTransform>();
        xpCounterProgressBarLineInShop = GameObject.Find("progressBarLineInShop").GetComponent<RectTransform>();
        xpCounterLevelProgress = GameObject.Find("levelProgress").GetComponent<Text>();
        xpCounterLevelCounter = GameObject.Find("levelCounter").GetComponent<Text>();
        xpCounterLevelCounterInShop = GameObject.Find("levelCounterInShop").GetComponent<Text>();
        shopMenu = GameObject.Find("shopMenu");
        shopBody = GameObject.Find("shopBody").GetComponent<RectTransform>();
        #endregion
        #region level settings
        // Thresholds grow by a third of the previous value, capped at 1,000,000 per level: 250,
        // 333, 444, 592 and so on, so later levels cost a flat million each. The last entry is only
        // the next threshold of the top level index, 180.
        levelXp = new long[182];
        levelXp[0] = 0;
        levelXp[1] = 250;
        for (int i = 2; i < levelXp.Length; i++)
        {
            levelXp[i] = levelXp[i - 1] + ((levelXp[i - 1] / 3) > 1000000 ? 1000000 : (levelXp[i - 1] / 3));
            if(levelXp[i-1] >= levelXp[i])
            {
                break;
            }
        }
        // The saved XP string is parsed as a 32-bit unsigned value and then widened to long.
        playerXp = Convert.ToUInt32(PlayerPrefs.GetString("xp", "0"));
        recordInNormalMode = PlayerPrefs.GetInt("recordInNormalMode", 0);
        recordInInfinityMode = PlayerPrefs.GetInt("recordInInfinityMode", 0);
        // Lifetime kill totals are kept as strings so they can hold 64-bit values.
        playerDestroyerEnemysInNormalMode = Convert.ToInt64(PlayerPrefs.GetString("playerDestroyerEnemysInNormalMode", "0"));
        playerDestroyerEnemysInInfinityMode = Convert.ToInt64(PlayerPrefs.GetString("playerDestroyerEnemysInInfinityMode", "0"));

        #region google play
        // Play Games becomes the Social platform here. Sign-in is attempted when "GPGSingUp" is 1
        // or missing; AuthenticateToGPG stores 0 or -1 after a sign-out or a failure, and those
        // values skip the attempt.
        PlayGamesPlatform.Activate();
        if (PlayerPrefs.GetInt("GPGSingUp", 1) == 1)
        {
            AuthenticateToGPG();
        }
        #endregion
        #region everyday bonus
        // The first launch stores today as the last game date, so no bonus is given on that day.
        if (PlayerPrefs.GetString("lastGame", string.Empty) == string.Empty)
        {
            // The date is stored as eight digits, a 4-digit year followed by a 2-digit month and a
            // 2-digit day, using pad with '0'.
            PlayerPrefs.SetString("lastGame", pad(DateTime.Now.Year, 4, '0') + pad(DateTime.Now.Month, 2, '0') + pad(DateTime.Now.Day, 2, '0'));
        }
        string lastGameDate = PlayerPrefs.GetString("lastGame");
        // The difference is taken between calendar dates, so any later day, even one minute after
        // midnight, gives TotalDays of at least 1.
        TimeSpan days = DateTime.Now.Date - new DateTime(Convert.ToInt32(lastGameDate.Substring(0, 4)), Convert.ToInt32(lastGameDate.Substring(4, 2)), Convert.ToInt32(lastGameDate.Substring(6, 2)));
        if (days.TotalDays >= 1)
        {
            PlayerPrefs.SetString("lastGame", pad(DateTime.Now.Year,4,'0') + pad(DateTime.Now.Month, 2, '0') + pad(DateTime.Now.Day, 2, '0'));
            // The shop opens behind the bonus panel. openOrCloseShop hides the panel if it is
            // shown, and it is only shown again a few lines below.
            openOrCloseShop();
            getPlayerLevel();
            // Bonus is a fifth of the next threshold. Example: 400 XP sits at index 2, the next
            // threshold levelXp[3] is 444, so the bonus is 88. It is computed before the top-level
            // check, so the panel still shows an amount at level 180.
            long xpUp = levelXp[playerLevel+1] / 5;
            if(playerLevel < 180)
            {
                playerXp += xpUp;
                getPlayerLevel();
                PlayerPrefs.SetString("xp", playerXp.ToString());
                ReportScore(GPGSIds.leaderboard_xp, playerXp, "leaderboard_xp");
            }
            EverydayBonusText.text = "+" + round(xpUp) + " XP";
            log(string.Format("Ежедневный бонус: {0} + {1}", playerXp, xpUp));
            EverydayBonusPanel.SetActive(true);
            // Puts the shop at its open position at once instead of sliding it in; the else branch
            // parks it one screen height below.
            shopBody.localPosition = Vector2.zero;
        }
        else
        {
            shopBody.localPosition = new Vector2(0, -Screen.height);
            EverydayBonusPanel.SetActive(false);
        }
        #endregion
        // Covers the no-bonus path, and otherwise refreshes the UI after the bonus.
        getPlayerLevel();
        #endregion
        #region ship wearpons
        // Fills the shop panel with the current ship. Because it is already selected, showItemInfo
        // leaves the apply button disabled.
        shipSkinSelected = PlayerPrefs.GetInt("PlayerShipID", 0);
        showItemInfo(true, shipSkinSelected);
        #endregion
        #region internal
        // Read after layout so the panels' own scene positions become their open positions.
        openMenuPositionX = menuBody.localPosition.x;
        openStatPositionX = statBody.localPosition.x;
        statSprites = new Dictionary<string, Sprite>();
        statModifers = new Dictionary<string, Sprite>();
        statValues = new Dictionary<string, uint>();
        // The three source arrays must be the same length. A repeated name makes Dictionary.Add
        // throw and ends Start early.
        for (int i = 0; i < statSpritesNames.Length; i++)
        {
            statSprites.Add(statSpritesNames[i], statSpritesImages[i]);
            statModifers.Add(statSpritesNames[i], statModiferImages[i]);
        }
        // Only the dictionaries are read after this point.
        statSpritesImages = null;
        statSpritesNames = null;
        statModiferImages = null;
        statistic = new List<Stat>();
        #endregion
    }
    /// <summary>
    /// The level is the number of thresholds in levelXp[0..180] not above playerXp, minus one.
    /// Example: 400 XP passes 0, 250 and 333 but not 444, so the level is 2 (shown as 3), 44 XP
    /// remain, and the bar is (400-333)/(444-333) ≈ 0.60.
    /// </summary>
    private void getPlayerLevel()
    {
        playerLevel = -1;
        // A negative value can come from a wrapped addition. Both cases pin XP to long.MaxValue
        // and the level to 180, show "MAX" and fill both bars.
        if (playerXp >= long.MaxValue || playerXp < 0)
        {
            playerXp = long.MaxValue;
            playerLevel = 180;
            xpCounterLevelCounterInShop.text = xpCounterLevelCounter.text = Translater.level + (playerLevel + 1);
            xpCounterLevelProgress.text = "MAX";
            xpCounterProgressBarLineInShop.anchorMax = xpCounterProgressBarLine.anchorMax = Vector2.one;
            return;
        }
        // Stops one short of the end, so playerLevel + 1 is at most 181 and always indexes levelXp
        // safely.
        for (int i = 0; i < levelXp.Length - 1; i++)
        {
            if (levelXp[i] <= playerXp)
            {
                playerLevel++;
            }
            else { break; }
        }
        xpCounterLevelCounterInShop.text = xpCounterLevelCounter.text = Translater.level + (playerLevel + 1);
        xpCounterLevelProgress.text = Translater.XPToNextLevel + round(levelXp[playerLevel + 1] - playerXp) + " XP";
        xpCounterProgressBarLineInShop.anchorMax = xpCounterProgressBarLine.anchorMax = new Vector2((playerXp - levelXp[playerLevel]) / (float)(levelXp[playerLevel + 1] - levelXp[playerLevel]), 1);
        // Saved for other readers of "playerLevel". ReportScore only sends values above the last
        // saved one, so repeated calls cost nothing after the first success.
        PlayerPrefs.SetInt("playerLevel", playerLevel);
        ReportScore(GPGSIds.leaderboard_level, playerLevel + 1, "leaderboard_level");
        #region achivments
        // Unlocked once the second weapon's level requirement is met; startGame reports the same
        // achievement from laserAccess.
        if (playerLevel >= playerLevelForWearpons[1])
        {
            ReportProgress(GPGSIds.achievement_tatatatatata, 100, "achievement_tatatatatata");
        }
        if (playerXp > 1000000)
        {
            ReportProgress(GPGSIds.achievement_i_need_more_xp, 100, "achievement_i_need_more_xp");
        }
        #endregion
        #region RateMe
        // Shown once, at level index 6 (shown as level 7), through the overload that adds a store
        // button. The flag is set even if the current state keeps the message panel from opening.
        if (PlayerPrefs.GetInt("RateMe", 0) == 0 && playerLevel >= 6)
        {
            openOrCloseMessage(String.Format(Translater.rateMeMessage, (Social.localUser.authenticated ? ", " + Social.localUser.userName : String.Empty), playerLevel + 1), "Google Play");
            PlayerPrefs.SetInt("RateMe", 1);
        }
        #endregion
    }

    /// <summary>
    /// Shortens a number to one decimal place and a suffix by cutting digits, not rounding: 999
    /// stays "999", 1234 becomes "1.2K", and 1999999 becomes "1.9M". Thirteen or more characters
    /// are returned unchanged.
    /// </summary>
    string round(long num)
    {
        string final = num.ToString();
        if(final.Length <= 3)
        {
            return final;
        }else if(3 < final.Length && final.Length <= 6)
        {
            return final.Substring(0, final.Length-3) + "." + final[final.Length-3] + "K";
        }
        else if (6 < final.Length && final.Length <= 9)
        {
            return final.Substring(0, final.Length - 6) + "." + final[final.Length - 6] + "M";
        }
        else if(9 < final.Length && final.Length <= 12)
        {
            return final.Substring(0, final.Length - 9) + "." + final[final.Length - 9] + "B";
        }
        return final;
    }
    #endregion
    #region обновление
    void Update()
    {
        // Each frame closes deltaTime of the gap plus 0.01. Example: gap 100 at 0.02 s per frame
        // gives a first step of 2.01. Gaps under 0.01 are overshot, and the opposite branch then
        // steps back.
        if (score > gameScore)
        {
            gameScore += Time.deltaTime * (score - gameScore) + 0.01f;
            // A zero increase only rewrites the score text from gameScore.
            IncreaseScore(0);
        }
        if (score < gameScore)
        {
            gameScore -= Time.deltaTime * (gameScore - score) + 0.01f;
            IncreaseScore(0);
        }
        // The splash fades from 0.5 to 0 at 0.5 alpha per second, so it takes one second. Music
        // rises from 0.75 to 1 times the sliders, and slide runs from 0 (panels at rest) to 1
        // (menu one screen width left, stats one screen width right).
        if (gameState == gameStates.game)
        {
            timeLeftInSession += Time.deltaTime;
            if (gameOverSplash.color.a > 0)
            {
                gameOverSplash.color = new Color(0f, 0f, 0f, Mathf.Clamp(gameOverSplash.color.a - Time.deltaTime / 2, 0, 0.5f));
                musicPlayer.GetComponent<AudioSource>().volume = (1f - gameOverSplash.color.a / 2) * musicPlayer.volumeAllSlider.value * musicPlayer.volumeMusicSlider.value;
                float slide = (0.5f - gameOverSplash.color.a) * 2;
                menuBody.localPosition = new Vector2(slide * (-Screen.width + openMenuPositionX) + (1 - slide) * openMenuPositionX, 0);
                statBody.localPosition = new Vector2(slide * (Screen.width + openStatPositionX) + (1 - slide) * openStatPositionX, 0);
            }
        }
        else if (gameState != gameStates.pause)
        {
            if (gameOverSplash.color.a < 0.5f)
            {
                gameOverSplash.color = new Color(0f, 0f, 0f, Mathf.Clamp(gameOverSplash.color.a + Time.deltaTime / 2, 0, 0.5f));
                musicPlayer.GetComponent<AudioSource>().volume = (1f - gameOverSplash.color.a / 2) * musicPlayer.volumeAllSlider.value * musicPlayer.volumeMusicSlider.value;
                float slide = (0.5f - gameOverSplash.color.a) * 2;
                menuBody.localPosition = new Vector2(slide * (-Screen.width + openMenuPositionX) + (1 - slide) * openMenuPositionX, 0);
                statBody.localPosition = new Vector2(slide * (Screen.width + openStatPositionX) + (1 - slide) * openStatPositionX, 0);
            }
        }
        if (gameState == gameStates.menu)
        {
            // The Submit input starts standard mode (0), which only begins from the menu state.
            if (Input.GetButtonDown("Submit"))
            {
                startGame(0);
            }
        }
        if (gameState == gameStates.shop)
        {
            // The slide runs at 4 per second, so opening takes 0.25 s. The backdrop alpha is (1 -
            // slide) / 2 and reaches 0.5 when fully open.
            if (shopBody.localPosition.y < 0)
            {
                float slide = shopBody.localPosition.y / -Screen.height;
                slide = Mathf.Clamp(slide - Time.deltaTime * 4, 0, 1);
                shopBody.localPosition = new Vector2(0, slide * -Screen.height);
                shopMenu.GetComponent<Image>().color = new Color(0, 0, 0, (1 - slide) / 2);
            }
        }
        else
        {
            // slide is clamped to 1, so the panel comes to rest one screen height below its open
            // position.
            if (shopBody.localPosition.y > -Screen.height * 2)
            {
                float slide = shopBody.localPosition.y / -Screen.height;
                slide = Mathf.Clamp(slide + Time.deltaTime * 4, 0, 1);
                shopBody.localPosition = new Vector2(0, slide * -Screen.height);
                shopMenu.GetComponent<Image>().color = new Color(0, 0, 0, (1 - slide) / 2);
            }
        }
        // The shop object stays active only while part of the panel is above the bottom edge.
        if ((shopBody.localPosition.y > -Screen.height) != shopMenu.gameObject.activeSelf)
        {
            shopMenu.gameObject.SetActive(shopBody.localPosition.y > -Screen.height);
        }
        // The splash object is turned off only when its alpha is exactly 0.
        if ((gameOverSplash.color.a != 0) != gameOverSplash.gameObject.activeSelf)
        {
            gameOverSplash.gameObject.SetActive(gameOverSplash.color.a != 0);
        }
        #region Boss
        if (bossWave)
        {
            float totalHP = 0;
            for (int i = 0; i < bossES.Count; i++)
            {
                // Removing at i and stepping i back keeps the next entry from being skipped.
                if (bossES[i] != null && bossES[i].health > 0)
                {
                    totalHP += bossES[i].health;
                }
                else
                {
                    bossES.RemoveAt(i);
                    i--;
                }
            }
            // The bar fraction is the remaining health over maxBossHP. Example: 300 left of 1200
            // fills a quarter of the bar.
            CounterBossHPProgressBar.anchorMax = new Vector2(totalHP / maxBossHP, 1);
            // Once no living boss remains, the bar closes, the boss wave ends and the maximum
            // resets for the next wave.
            if (totalHP == 0 || bossES.Count <= 0)
            {
                CounterBossHPAnim.SetBool("Open", false);
                bossWave = false;
                CounterBossHPProgressBar.anchorMax = Vector2.up;
                maxBossHP = 0;
            }
        }
        #endregion
        #region Консоль
        // A new line can replace the current one only after its time runs out, or at once when the
        // console is hidden. The timer uses unscaled time, so setSpeed does not change it.
        if (nextLogWait <= 0 || !console.gameObject.activeSelf)
        {
            if (logs.Count > 0)
            {
                string log = (string)logs[0];
                if (!console.gameObject.activeSelf)
                {
                    console.gameObject.SetActive(true);
                }
                console.text = log;
                // The "ERROR: " prefix added by log marks a line to be shown in red.
                console.color = log.StartsWith("ERROR: ") ? Color.red : Color.white;
                // Display time is one second plus one second per ten characters; a 40-character
                // line stays for 5 s.
                nextLogWait = 1 + log.Length / 10f;
                logs.RemoveAt(0);
                // Returning skips this frame's timer decrement, so the new line keeps its full
                // time.
                return;
            }
        }
        nextLogWait -= Time.unscaledDeltaTime;
        #endregion
    }
    /// <summary>
    /// Корутина, отвечающая за появление и скрытие надписей о новом этапе и так далее.
    /// </summary>
    public IEnumerator showMessageLabel(string message)
    {
        waveText.text = message;
        // A label that is still visible restarts from transparent so the new text fades in from
        // zero.
        if (waveText.color.a > 0)
        {
            waveText.color = new Color(waveText.color.r, waveText.color.g, waveText.color.b, 0);
        }
        // Fades in over about 0.5 s. The inner loop freezes the fade while the game is not
        // running, so a paused label keeps its alpha.
        while (waveText.color.a < 1)
        {
            waveText.color = new Color(waveText.color.r, waveText.color.g, waveText.color.b, Mathf.Clamp(waveText.color.a + Time.deltaTime * 2, 0, 1));
            while (gameState != gameStates.game)
            {
                yield return null;
            }
            yield return null;
        }
        // WaitForSeconds uses scaled time, so the one-second hold follows Time.timeScale.
        yield return new WaitForSeconds(1);
        while (gameState != gameStates.game)
        {
            yield return null;
        }
        while (waveText.color.a > 0)
        {
            waveText.color = new Color(waveText.color.r, waveText.color.g, waveText.color.b, Mathf.Clamp(waveText.color.a - Time.deltaTime * 2, 0, 1));
            while (gameState != gameStates.game)
            {
                yield return null;
            }
            yield return null;
        }
    }
    #endregion
    #region Статистика
    /// <summary>
    /// Sums per-key counts for the session; a key's first value creates its entry.
    /// </summary>
    void addToStat(string stat, uint value)
    {
        if (statValues.ContainsKey(stat))
        {
            statValues[stat] += value;
        }
        else
        {
            statValues.Add(stat, value);
        }
    }
    /// <summary>
    /// Fills the slots in dictionary enumeration order. A key missing from statSprites or
    /// statModifers throws KeyNotFoundException.
    /// </summary>
    void printStats()
    {
        int i = 0;
        foreach (KeyValuePair<string, uint> stat in statValues)
        {
            stats[i].GetChild(0).GetComponent<Image>().sprite = statSprites[stat.Key];
            stats[i].GetChild(0).GetChild(0).GetComponent<Image>().sprite = statModifers[stat.Key];
            // The modifier icon shows only when a modifier sprite exists for that stat.
            stats[i].GetChild(0).GetChild(0).gameObject.SetActive(statModifers[stat.Key] != null); 
            stats[i].GetChild(1).GetComponent<Text>().text = round(stat.Value);
            stats[i].gameObject.SetActive(true);
            i++;
            // Stats beyond the number of slots are not shown; the while loop below hides the
            // unused slots.
            if(i >= stats.Length)
            {
                break;
            }
        }
        while (i < stats.Length)
        {
            stats[i].gameObject.SetActive(false);
            i++;
        }
    }
    #endregion
    #region конфигурация
    /// <summary>
    /// Static entry point: it finds the GameController on "Main Camera" for each call. Errors are
    /// always queued; other lines are queued only in beta mode.
    /// </summary>
    public static void log(string message, bool isError = false)
    {
        if (isError)
        {
            GameObject.Find("Main Camera").GetComponent<GameController>().logs.Add("ERROR: " + message);
        }
        else if (BETAVERSION)
        {
            GameObject.Find("Main Camera").GetComponent<GameController>().logs.Add(message);
        }
    }

    /// <summary>
    /// Событие; вызывается при уничтожении врага.
    /// </summary>
    public void KilledEnemy(EnemyScript sendler)
    {
        // Every kill counts toward the session total, and the standard-mode spawner is told about
        // each one.
        KilledEnemyInSession++;
        if (gameMode == gameModes.standart)
        {
            SCStandart.KilledEnemy();
        }
        // Bosses and regular enemies add score. Sub-enemies only add to their own stat, so they
        // give no score.
        if (sendler.boss)
        {
            IncreaseScore(sendler.score);
            addToStat("kiledEnemysBOSS" + sendler.enemyType, 1);
            ReportProgress(GPGSIds.achievement_overgrown, 100, "achievement_overgrown");
        }
        else if(!sendler.subEnemy)
        {
            addToStat("kiledEnemys" + sendler.enemyType, 1);
            IncreaseScore(sendler.score);
        }
        else
        {
            addToStat("kiledEnemysSUB" + sendler.enemyType, 1);
        }
        // The snapshot is taken before Destroy, so the sender must still be intact when it calls
        // this method.
        statistic.Add(new Stat(timeLeftInSession, sendler.GetComponent<SpriteRenderer>().sprite, sendler.transform.position, sendler.transform.localEulerAngles.z, sendler.transform.localScale.x, sendler.name, statisticSprites, sendler.score));
        Destroy(sendler.gameObject);
    }
    /// <summary>
    /// Событие; вызывается при получении бонуса (обрабатывается статистикой)
    /// </summary>
    public void GetBonus(bonusScript sendler)
    {
        // The stat key is "getBonus" followed by the bonus type.
        addToStat("getBonus" + sendler.bonusType, 1);
    }
    /// <summary>
    /// Событие; вызывается при уничтожении метеорита (обрабатывается статистикой)
    /// </summary>
    public void DestroyMeteor(MeteorsScript sendler)
    {
        addToStat("destroyMeteors", 1);
        // Recorded for replay like an enemy, but meteors add no score here and are not destroyed
        // by this method.
        statistic.Add(new Stat(timeLeftInSession, sendler.GetComponent<SpriteRenderer>().sprite, sendler.transform.position, sendler.transform.localEulerAngles.z, sendler.transform.localScale.x, sendler.name, statisticSprites, sendler.score));
    }
    /// <summary>
    /// Событие; вызывается при старте новой волны
    /// </summary>
    public void NextWave(int waveNumber, int enemyInSession, float score)
    {
        // Only the wave counter stat changes here.
        addToStat("wave", 1);
    }
    /// <summary>
    /// Описывает появление врагов в определённой точке.
    /// </summary>
    public Transform spawnEnemy(Transform enemy, float randDistance = 0)
    {
        // A distance of zero or less picks a random one. Random.Range with int bounds gives a
        // whole number from 10 to 24; the angle is likewise a whole degree from 0 to 359.
        if(randDistance <= 0)
        {
            randDistance = UnityEngine.Random.Range(10, 25);
        }
        float angle = UnityEngine.Random.Range(0, 360);
        float Y = transform.position.y + Mathf.Sin(angle * Mathf.Deg2Rad) * randDistance;
        float X = transform.position.x + Mathf.Cos(angle * Mathf.Deg2Rad) * randDistance;
        // A point inside the protected rectangle moves to the corner of its quadrant. Example: (3,
        // -2) becomes (spawnBorderX, -spawnBorderY), and a zero coordinate counts as positive.
        if (spawnBorderX > X && X > -spawnBorderX && spawnBorderY > Y && Y > -spawnBorderY)
        {
            if(X < 0)
            {
                X = -spawnBorderX;
            }
            else
            {
                X = spawnBorderX;
            }
            if (Y < 0)
            {
                Y = -spawnBorderY;
            }
            else
            {
                Y = spawnBorderY;
            }
        }
        // The spawned enemy uses this controller's rotation and is parented under objectParent, so
        // it goes away when the next session replaces the root.
        return Instantiate(enemy, new Vector3(X, Y, 0), transform.rotation, objectParent);
    }
    /// <summary>
    /// Увеличивает счёт игрока.
    /// </summary>
    public void IncreaseScore(float increase)
    {
        // Negative increases are accepted; playerKill uses one to clear a small score.
        score += increase;
        // The text shows the eased gameScore rounded up and padded to ten digits.
        scoreText.text = pad(Mathf.CeilToInt(gameScore), 10);
    }
    /// <summary>
    /// Left-pads to the given length with the symbol, then cuts anything longer from the right,
    /// e.g. pad(7) gives "007" and pad(12345) gives "123".
    /// </summary>
    string pad(object num, int length=3, char symb='0')
    {
        // num goes through ToString, so floats follow the current culture's number format.
        string number = num.ToString();
        while(number.Length < length)
        {
            number = symb + number;
        }
        if(number.Length > length)
        {
            number = number.Substring(0, length);
        }
        return number;
    }
    #endregion
    #region рекорды и достижения gpg
    public static void ReportScore(string scoreID, long score, string scoreName)
    {
        try
        {
            // Only sends a value above the last one saved in PlayerPrefs under scoreName; the
            // saved value is updated once the callback says the send worked.
            if (Social.localUser.authenticated && score > 0 && score > PlayerPrefs.GetFloat(scoreName, 0))
            {
                // The callback may run later; the saved threshold changes only when the callback
                // reports success.
                Social.ReportScore(score, scoreID, (bool success) =>
                {
                    if (success)
                    {
                        log("Счёт \"" + scoreName + "\" записан (" + score + ")");
                        PlayerPrefs.SetFloat(scoreName, score);
                    }
                    else
                    {
                        log("Ошибка записи счёта \"" + scoreName + "\"", true);
                    }
                });
            }
        }
        catch(Exception e)
        {
            // Failures are only logged; nothing is queued for retry.
            log(e.ToString(), true);
        }
    }
    /// <summary>
    /// Same gating as ReportScore. Once 100 has been sent successfully, later calls for that
    /// achievement skip the network.
    /// </summary>
    public static void ReportProgress(string scoreID, float progress, string progressName)
    {
        try {
            if (Social.localUser.authenticated && progress > PlayerPrefs.GetFloat(progressName, 0))
            {
                    Social.ReportProgress(scoreID, progress, (bool success) =>
                    {
                        if (success)
                        {
                            log("Прогресс \"" + progressName + "\" записан (" + progress + "%)");
                            PlayerPrefs.SetFloat(progressName, progress);
                        }
                        else
                        {
                            log("Ошибка записи прогресса \"" + progressName + "\"", true);
                        }
                    });
            }
        }
        catch (Exception e)
        {
            log(e.ToString(), true);
        }
    }
    /// <summary>
    /// Counts made while signed out build up in PlayerPrefs under eventName and go out with the
    /// next signed-in report. Example: 30 saved offline plus a new 12 sends 42 and resets the store
    /// to 0. Zero or negative counts are ignored.
    /// </summary>
    public static void ReportEvent(string eventID, int count, string eventName)
    {
        if (count > 0)
        {
            try
            {
                if (Social.localUser.authenticated)
                {
                    PlayGamesPlatform.Instance.Events.IncrementEvent(eventID, Convert.ToUInt32(count + PlayerPrefs.GetInt(eventName, 0)));
                    PlayerPrefs.SetInt(eventName, 0);
                } else
                {
                    PlayerPrefs.SetInt(eventName, count + PlayerPrefs.GetInt(eventName, 0));
                }
            }
            catch (Exception e)
            {
                // After an exception the count is added back to the stored total so it can be sent
                // later.
                log(e.ToString(), true);
                PlayerPrefs.SetInt(eventName, count + PlayerPrefs.GetInt(eventName, 0));
            }
        }
    }
    #endregion
    /// <summary>
    /// Событие; вызывает метод убийства игрока в PlayerScript
    /// </summary>
    public void toMenu()
    {
        // Sets the player's lives to zero and asks PlayerScript to re-evaluate them; the end of
        // the session is left to that script.
        ps.live = 0;
        ps.updateLiveSystem();
    }
    /// <summary>
    /// Завершение игры.
    /// </summary>
    public void playerKill()
    {
        // A score under 10 is dropped to zero, both target and displayed, so no XP or record comes
        // from it.
        if (score < 10)
        {
            IncreaseScore(-score);
            gameScore = score = 0;
        }
        // Splits whole seconds into hours, minutes and seconds. Example: 3725 s shows "1h 2m 5s".
        int seccund = Mathf.FloorToInt(timeLeftInSession);
        int minutes = 0;
        int hours = 0;
        while (seccund >= 60)
        {
            minutes++;
            seccund -= 60;
        }
        while (minutes >= 60)
        {
            hours++;
            minutes -= 60;
        }
        if (hours > 0)
        {
            statTimeLeftInSession.text = hours + "h " + minutes + "m " + seccund + "s ";
        }
        else if (minutes > 0)
        {
            statTimeLeftInSession.text = minutes + "m " + seccund + "s ";
        }
        else
        {
            statTimeLeftInSession.text = seccund + "s";
        }
        statTimeLeftInSession.transform.parent.gameObject.SetActive(true);
        statXPInSession.text = round(Convert.ToInt64(score));
        statXPInSession.transform.parent.gameObject.SetActive(true);
        printStats();

        // Beta sessions stop the spawner but change no totals, events or records. A new record
        // shows the modifier icon next to the session XP.
        if (gameMode == gameModes.standart)
        {
            SCStandart.enabled = false;
            SCStandart.stopGame();
            if (!BETAVERSION)
            {
                // The leaderboard receives the total with this session's kills added.
                playerDestroyerEnemysInNormalMode += KilledEnemyInSession;
                ReportScore(GPGSIds.leaderboard_destroyed_enemys_normal_mode, playerDestroyerEnemysInNormalMode, "leaderboard_destroyed_enemys_normal_mode");
                PlayerPrefs.SetString("playerDestroyerEnemysInNormalMode", playerDestroyerEnemysInNormalMode.ToString());
                ReportEvent(GPGSIds.event_scored_points_standart_mode, Mathf.CeilToInt(score), "event_scored_points_standart_mode");
                ReportEvent(GPGSIds.event_killed_the_opponents_standart_mode, KilledEnemyInSession, "event_killed_the_opponents_standart_mode");
                if (recordInNormalMode < score)
                {
                    statXPInSessionModifer.SetActive(true);
                    PlayerPrefs.SetInt("recordInNormalMode", recordInNormalMode = Mathf.CeilToInt(score));
                    ReportScore(GPGSIds.leaderboard_high_score_normal_mode, Mathf.CeilToInt(score), "leaderboard_high_score_normal_mode");
                }
                else
                {
                    statXPInSessionModifer.SetActive(false);
                }
            }else
            {
                statXPInSessionModifer.SetActive(false);
            }
        }
        else if (gameMode == gameModes.oneWave)
        {
            SCOneWave.enabled = false;
            SCOneWave.stopGame();
            if (!BETAVERSION)
            {
                playerDestroyerEnemysInInfinityMode += KilledEnemyInSession;
                ReportScore(GPGSIds.leaderboard_destroyed_enemys_infinite_mode, playerDestroyerEnemysInInfinityMode, "leaderboard_destroyed_enemys_infinite_mode");
                PlayerPrefs.SetString("playerDestroyerEnemysInInfinityMode", playerDestroyerEnemysInInfinityMode.ToString());
                ReportEvent(GPGSIds.event_scored_points_onewave_mode, Mathf.CeilToInt(score), "event_scored_points_onewave_mode");
                ReportEvent(GPGSIds.event_killed_the_opponents_onewave_mode, KilledEnemyInSession, "event_killed_the_opponents_onewave_mode");
                if (recordInInfinityMode < score)
                {
                    statXPInSessionModifer.SetActive(true);
                    PlayerPrefs.SetInt("recordInInfinityMode", recordInInfinityMode = Mathf.CeilToInt(score));
                    ReportScore(GPGSIds.leaderboard_high_score_infinite_mode, Mathf.CeilToInt(score), "leaderboard_high_score_infinite_mode");
                }
                else
                {
                    statXPInSessionModifer.SetActive(false);
                }
            }
            else
            {
                statXPInSessionModifer.SetActive(false);
            }
        }
        // XP grows by the rounded-up score unless the player is at the top level or in beta mode;
        // a wrapped negative total is pinned to long.MaxValue.
        if (playerLevel < 180 && !BETAVERSION)
        {
            playerXp += Mathf.CeilToInt(score);
            if (playerXp >= long.MaxValue || playerXp < 0)
            {
                playerXp = long.MaxValue;
            }
            PlayerPrefs.SetString("xp", playerXp.ToString());
            ReportScore(GPGSIds.leaderboard_xp, playerXp, "leaderboard_xp");
        }
        // The state returns to menu before getPlayerLevel, because a message opened there only
        // takes over from the menu, shop or GPG states.
        gameState = gameStates.menu;
        getPlayerLevel();
        saveStatistic(score);
        // StopCoroutine with a name affects coroutines started by that name. The label alpha is
        // cleared on the next line in any case.
        StopCoroutine("showMessageLabel");
        waveText.color = new Color(waveText.color.r, waveText.color.g, waveText.color.b, 0);
        for (int i = 0; i < hideWithGameOver.Length; i++)
        {
            hideWithGameOver[i].SetActive(false);
        }
    }
    /// <param name="waitForTime">Ожидать ли считывания информации о вашей попытке в игре.</param>
    public IEnumerator showStatistic(bool waitForTime=true)
    {
        // Replays the recorded session. Each entry becomes a bare sprite under a "Statistic" root,
        // grouped by name, while the Canvas and the live object root are hidden.
        log("Statistic is loading...");
        Transform parent = new GameObject().transform;
        parent.name = "Statistic";
        parent.SetParent(objectParent.parent);
        float timeLastShow = 0;
        Color cl = new Color(1, 1, 1, 0.7f);
        Dictionary<string, Transform> names = new Dictionary<string, Transform>();
        for (int i = 0; i < statistic.Count; i++)
        {
            if (!names.ContainsKey(statistic[i].Name))
            {
                Transform obj = new GameObject().transform;
                obj.name = statistic[i].Name;
                obj.SetParent(parent);
                names.Add(statistic[i].Name, obj);
            }
        }
        GameObject canvas = GameObject.Find("Canvas");
        canvas.SetActive(false);
        objectParent.gameObject.SetActive(false);
        log("Statistic is showing...");
        for (int i = 0; i < statistic.Count; i++)
        {
            GameObject newObj = new GameObject();
            newObj.transform.SetParent(names[statistic[i].Name]);
            newObj.transform.localPosition = statistic[i].Point;
            newObj.transform.localScale = new Vector2(statistic[i].Size, statistic[i].Size);
            // Rotation is applied through a Rigidbody2D with zero gravity, so the sprites keep
            // their recorded angle and do not fall.
            newObj.AddComponent<Rigidbody2D>().rotation = statistic[i].Rotation;
            newObj.GetComponent<Rigidbody2D>().gravityScale = 0;
            newObj.AddComponent<SpriteRenderer>().sprite = statisticSprites[statistic[i].SpriteID];
            // With timing, the waits are one fifth of the real gaps: kills at 10 s and 25 s wait 2
            // s and then 3 s.
            if (waitForTime)
            {
                yield return new WaitForSeconds((statistic[i].Time - timeLastShow) / 5);
                timeLastShow = statistic[i].Time;
            }
            else
            {
                // Without timing, the step is 60 / count clamped to 0.25–1 s, so it is 1 s for 30
                // entries, 0.5 s for 120 and 0.25 s for 400.
                if (timeLastShow <= 0)
                {
                    timeLastShow = Mathf.Clamp(60 / (float)statistic.Count, 0.25f, 1);
                }
                yield return new WaitForSeconds(timeLastShow);
            }
            // Each sprite appears untinted and is dimmed to 70% alpha after its wait.
            newObj.GetComponent<SpriteRenderer>().color = cl;
        }
        log("Statistic showing is ended");
        // The scene stays on the replay for 5 s before the UI and the live objects come back and
        // the replay root is destroyed.
        yield return new WaitForSeconds(5);
        canvas.SetActive(true);
        objectParent.gameObject.SetActive(true);
        Destroy(GameObject.Find("Statistic"));
        print("End");
    }
    public void showStatic(bool waitForTime=true)
    {
        // statistic is cleared at each startGame, so this replays only the last session and does
        // nothing before one has been recorded.
        if (statistic.Count > 0)
        {
            StartCoroutine(showStatistic(waitForTime));
        }
    }
    /// <summary>
    /// Overwrites savedLastGame.txt in persistentDataPath after every game that recorded at least
    /// one entry.
    /// </summary>
    private void saveStatistic(float score)
    {
        if(statistic.Count <= 0)
        {
            log("Нет данных");
            return;
        }
        #region сохранение статистических данных
        #region стр. 1
        string[] saveArray = new string[5 + statistic.Count];
        // The header holds the entry count padded to 3 (pad cuts a longer count from the right),
        // the version padded with spaces to 10, and B for beta or P otherwise.
        saveArray[0] = pad(statistic.Count) + pad(Application.version, 10, ' ') + (BETAVERSION ? 'B' : 'P');
        saveArray[1] = Application.identifier;
        saveArray[2] = score.ToString();
        saveArray[3] = playerXp.ToString();
        saveArray[4] = DateTime.Now.ToString();
        #endregion
        #region данные
        for (int i = 0; i < statistic.Count; i++)
        {
            // Each row is 97 fixed-width characters: name 20, x 15, y 15, rotation 15, size 7,
            // score 7, sprite index 3, time 15. Shorter values are left-padded with spaces and
            // longer ones are cut from the right.
            saveArray[i + 5] = pad(statistic[i].Name, 20, ' ') + pad(statistic[i].Point.x, 15, ' ') + pad(statistic[i].Point.y, 15, ' ') + pad(statistic[i].Rotation, 15, ' ') + pad(statistic[i].Size, 7, ' ') + pad(statistic[i].Score, 7, ' ') + pad(statistic[i].SpriteID, 3, ' ') + pad(statistic[i].Time, 15, ' ');
        }
        #endregion
        string path = Application.persistentDataPath + "/savedLastGame.txt";
        File.WriteAllLines(path, saveArray, Encoding.UTF8);
        print("Игра сохранена в: " + path);
        #endregion
    }
    #region работа с игровыми меню
    /// <summary>
    /// Кнопка; вызывает переход в игровой режим
    /// </summary>
    public void startGame(int GameMode)
    {
        // One-wave mode needs level index 9 or more (shown as level 10); lower levels get a
        // message and the call returns.
        if(GameMode == 1 && playerLevel <= 8)
        {
            openOrCloseMessage(Translater.need10LevelToOneWaveMode);
            return;
        }
        gameModes gameMode = (gameModes)GameMode;
        // A new session starts only from the menu state; in any other state this call does
        // nothing.
        if (gameState == gameStates.menu)
        {
            if (BETAVERSION)
            {
                PlayerPrefs.SetInt("betaData", 1);
            }
            timeLeftInSession = 0;
            musicPlayer.newBackgroundSkin();
            statValues.Clear();
            gameScore = score = 0;
            scoreText.text = Mathf.CeilToInt(gameScore).ToString();
            bossES.Clear();
            KilledEnemyInSession = 0;
            // Every per-session value is reset here, before the spawner for the chosen mode
            // starts.
            difficulty = 0;
            IncreaseScore(0);
            gameState = gameStates.game;
            GameController.gameMode = gameMode;
            if (gameMode == gameModes.standart)
            {
                SCStandart.enabled = true;
                SCStandart.startGame();
            }
            if(gameMode == gameModes.oneWave)
            {
                SCOneWave.enabled = true;
                SCOneWave.startGame();
            }
            for (int i = 0; i < hideWithGameOver.Length; i++)
            {
                hideWithGameOver[i].SetActive(true);
            }
            #region создание игровых обьектов
            // Destroying the old root removes every leftover enemy and object from the previous
            // session.
            if (objectParent != null)
            {
                Destroy(objectParent.gameObject);
            }
            GameObject newParent = new GameObject();
            newParent.name = "ObjectParent";
            newParent.transform.position = Vector3.zero;
            objectParent = newParent.transform;

            // The player is created without a parent, so it is not under objectParent and is not
            // removed when that root is replaced.
            ps = Instantiate(playerPrefab, Vector3.zero, transform.rotation).GetComponent<PlayerScript>();
            ps.gameObject.name = playerPrefab.name;
            ps.GetComponent<SpriteRenderer>().sprite = playerSkins[shipSkinSelected];
            ps.wearponIcons = wearponSkins;
            ps.damage = new float[wearponDamage.Length];
            for (int i = 0; i < wearponDamage.Length; i++)
            {
                // Each weapon gains 5% damage per level index: at index 10 a base of 2 becomes 3.
                ps.damage[i] = wearponDamage[i] * (playerLevel * 0.05f + 1);
            }
            ps.liveRegeneration = shipRegenerationTime[shipSkinSelected];
            ps.playerSpeed = shipSpeed[shipSkinSelected];
            ps.maxHookResistTime = shipHookResistTime[shipSkinSelected];

            // laserAccess rises once for each weapon whose level requirement is met, starting from
            // the prefab's own value.
            foreach (int item in playerLevelForWearpons)
            {
                if (item <= playerLevel)
                {
                    ps.laserAccess++;
                }
            }
            #endregion
            #region achivments
            if (ps.laserAccess >= 2)
            {
                ReportProgress(GPGSIds.achievement_tatatatatata, 100, "achievement_tatatatatata");
            }
            #endregion
            CounterBossHPAnim.SetBool("Open", false);
            statistic.Clear();
            // The spawn borders are taken from PlayerScript's static border sizes at the moment
            // the game starts.
            spawnBorderX = PlayerScript.borderSizeX * 1.1f;
            spawnBorderY = PlayerScript.borderSizeY * 1.1f;
        }
    }
    /// <summary>
    /// Кнопка; закрывает игру
    /// </summary>
    public void quit()
    {
        print("Выход...");
        // Saving first keeps the PlayerPrefs changes made since the last save.
        PlayerPrefs.Save();
        Application.Quit();
    }
    /// <summary>
    /// Кнопка; в игре даёт команду для смены орудия.
    /// </summary>
    public void nextPlayerWearpon()
    {
        ps.nextWearpon();
    }
    /// <summary>
    /// Кнопка; открывает или закрывает магазин. Так же отвечает за обновление предметов магазина.
    /// </summary>
    public void openOrCloseShop()
    {
        // From any state other than shop, including game, this call switches to shop; closing
        // always returns to the menu.
        if (gameState == gameStates.shop)
        {
            gameState = gameStates.menu;
        }
        else {
            gameState = gameStates.shop;
            if(EverydayBonusPanel.activeSelf)
            {
                EverydayBonusPanel.SetActive(false);
            }
            // Reaching the shop rechecks the all-items achievement against the current level.
            updateShopItems();
        }
    }
    /// <summary>
    /// Кнопка; открывает или закрывает настройки.
    /// </summary>
    public void openOrCloseSettings()
    {
        // The settings, GPG menu and pause toggles each switch between one state and its base
        // state and show or hide the matching panel object.
        if(gameState == gameStates.settings)
        {
            gameState = gameStates.menu;
            SettingsButtom.SetActive(false);
        }
        else
        {
            gameState = gameStates.settings;
            SettingsButtom.SetActive(true);
        }
    }
    /// <summary>
    /// Кнопка; открывает или закрывает GPG.
    /// </summary>
    public void openOrCloseGPGMenu()
    {
        if (gameState == gameStates.GPGMenu)
        {
            gameState = gameStates.menu;
            GPGMenuButtom.SetActive(false);
        }
        else
        {
            gameState = gameStates.GPGMenu;
            GPGMenuButtom.SetActive(true);
        }
    }
    /// <summary>
    /// Кнопка; открывает или закрывает паузу.
    /// </summary>
    public void openOrClosePause()
    {
        // Pause and game switch back and forth here; while paused, Update freezes the splash and
        // showMessageLabel holds its label.
        if (gameState == gameStates.pause)
        {
            gameState = gameStates.game;
            PauseButtom.SetActive(false);
        }
        else
        {
            gameState = gameStates.pause;
            PauseButtom.SetActive(true);
        }
    }
    /// <summary>
    /// Обновляет информацию в магазине и отображает необходимые текст и выбранный компонент.
    /// </summary>
    void showItemInfo(bool showPlayer, int ID)
    {
        if (showPlayer)
        {
            itemInfoIDShip = ID;
            itemInfoImage.sprite = playerSkins[ID];
            itemInfoBar1.GetChild(0).GetComponent<Image>().sprite = speedIcon;
            itemInfoBar1.GetChild(1).GetComponent<Text>().text = shipSpeed[ID].ToString();
            itemInfoBar2.GetChild(0).GetComponent<Image>().sprite = regenerationIcon;
            itemInfoBar2.GetChild(1).GetComponent<Text>().text = shipRegenerationTime[ID].ToString();
            itemInfoBar3.GetChild(0).GetComponent<Image>().sprite = hookResistIcon;
            itemInfoBar3.GetChild(1).GetComponent<Text>().text = shipHookResistTime[ID].ToString();
            // Unlock progress is (level + 1) / (required + 1), capped at 1. Example: index 4
            // against a requirement of 9 gives 5/10, shown as "5 / 10 (50%)".
            float levelProgress = Mathf.Clamp((playerLevel + 1) / (playerLevelForShip[ID] + 1f), 0, 1);
            lvlProgressBar.anchorMax = new Vector2(levelProgress, 1);
            if (levelProgress >= 1)
            {
                lvlText.text = String.Format("{0} / {1}", (playerLevel + 1), (playerLevelForShip[ID] + 1));
                lvlProgressBar.GetComponent<Image>().color = itemEnabled;
                // Apply is enabled only for an unlocked ship that is not the current one.
                applyButton.interactable = shipSkinSelected != ID;
            }
            else {
                lvlText.text = String.Format("{0} / {1}\n({2}%)", (playerLevel + 1), (playerLevelForShip[ID] + 1), Math.Round(levelProgress * 100));
                lvlProgressBar.GetComponent<Image>().color = itemDisabled;
                applyButton.interactable = false;
            }
        }
        else
        {
            itemInfoImage.sprite = wearponSkins[ID];
            itemInfoBar1.GetChild(0).GetComponent<Image>().sprite = speedIcon;
            itemInfoBar1.GetChild(1).GetComponent<Text>().text = wearponSpeed[ID].ToString();
            itemInfoBar2.GetChild(0).GetComponent<Image>().sprite = reloadTimeIcon;
            itemInfoBar2.GetChild(1).GetComponent<Text>().text = wearponRealodTime[ID].ToString();
            itemInfoBar3.GetChild(0).GetComponent<Image>().sprite = damageIcon;
            // Damage shows the base value and the level bonus, base × level × 0.05 rounded to two
            // places, matching what startGame applies.
            itemInfoBar3.GetChild(1).GetComponent<Text>().text = String.Format("{0}\n+ {1}", wearponDamage[ID], Math.Round(wearponDamage[ID] * (playerLevel * 0.05f), 2));
            float levelProgress = Mathf.Clamp((playerLevel + 1) / (playerLevelForWearpons[ID] + 1f), 0, 1);
            lvlProgressBar.anchorMax = new Vector2(levelProgress, 1);
            if (levelProgress >= 1)
            {
                lvlText.text = String.Format("{0} / {1}", (playerLevel + 1), (playerLevelForWearpons[ID] + 1));
                lvlProgressBar.GetComponent<Image>().color = itemEnabled;
            }
            else {
                lvlText.text = String.Format("{0} / {1}\n({2}%)", (playerLevel + 1), (playerLevelForWearpons[ID] + 1), Math.Round(levelProgress * 100));
                lvlProgressBar.GetComponent<Image>().color = itemDisabled;
            }
            // Weapons are never applied from the shop, so the button stays off.
            applyButton.interactable = false;
        }
    }
    /// <summary>
    /// Открывает или закрывает панель сообщений.
    /// </summary>
    public void openOrCloseMessage(string message=null)
    {
        // An empty message closes the panel and returns to the state it was opened from. A close
        // while already in shop only hides the panel; any other state is logged.
        if(message == null || message.Length <= 0)
        {
            if(gameState == gameStates.messageOnMenu)
            {
                gameState = gameStates.menu;
                messageBotton.SetActive(false);
            } else if (gameState == gameStates.messageOnShop)
            {
                gameState = gameStates.shop;
                messageBotton.SetActive(false);
            }
            else if (gameState == gameStates.messageOnGPGMenu)
            {
                gameState = gameStates.GPGMenu;
                messageBotton.SetActive(false);
            }
            else if(gameState == gameStates.shop)
            {
                gameState = gameStates.shop;
                messageBotton.SetActive(false);
            }
            else
            {
                log("Ошибка состояния: " + gameState);
            }
        }
        else if (gameState == gameStates.menu)
        {
            gameState = gameStates.messageOnMenu;
            messageText.text = message;
            messageBotton.SetActive(true);
        }
        else if (gameState == gameStates.shop)
        {
            gameState = gameStates.messageOnShop;
            messageText.text = message;
            messageBotton.SetActive(true);
        }
        else if (gameState == gameStates.GPGMenu)
        {
            gameState = gameStates.messageOnGPGMenu;
            messageText.text = message;
            messageBotton.SetActive(true);
        }
        // This overload never leaves the extra action button visible.
        if(messageButton1.activeSelf)
        {
            messageButton1.SetActive(false);
        }
    }
    /// <summary>
    /// Открывает или закрывает панель сообщений и показывает кнопку с функцией (вызов функции выполнен через Unity).
    /// </summary>
    public void openOrCloseMessage(string message, string button1Text)
    {
        // Same opening rules as the one-argument overload, but the extra button is always labelled
        // and shown, even when the state does not change.
        if (gameState == gameStates.menu)
        {
            gameState = gameStates.messageOnMenu;
            messageText.text = message;
            messageBotton.SetActive(true);
        }
        else if (gameState == gameStates.shop)
        {
            gameState = gameStates.messageOnShop;
            messageText.text = message;
            messageBotton.SetActive(true);
        }
        else if (gameState == gameStates.GPGMenu)
        {
            gameState = gameStates.messageOnGPGMenu;
            messageText.text = message;
            messageBotton.SetActive(true);
        }
        messageButton1.transform.GetChild(0).gameObject.GetComponent<Text>().text = button1Text;
        if (!messageButton1.activeSelf)
        {
            messageButton1.SetActive(true);
        }
    }
    /// <summary>
    /// Кнопка; выдаётся при запросе отзыва; откроет Google Play с страницей оценки игры.
    /// </summary>
    public void messageButtonClick()
    {
        // Opens the game's Google Play store page, then passes a thanks message to the message
        // panel.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.RalveTra.SpaceShooter");
        openOrCloseMessage(String.Format(Translater.rateMeThanksMessage, Social.localUser.authenticated ? ", " + Social.localUser.userName : String.Empty));
    }
    /// <summary>
    /// Кнопка; восстанавливает прогресс из таблиц лидеров Google Play Games.
    /// </summary>
    public void GetBackUp()
    {
        try
        {
            // The button turns amber while the work runs. Each leaderboard keeps the larger of the
            // local value and the current user's stored score, so a restore never lowers progress.
            if (Social.localUser.authenticated)
            {
                ButtonSync.color = new Color(0.78f, 0.59f, 0);
                // LoadScores is asynchronous, so the level is recomputed again when the XP arrives;
                // the button is reset before any restored value arrives.
                Social.LoadScores(GPGSIds.leaderboard_xp, scores =>
                {
                    if (scores.Length > 0)
                    {
                        foreach (var item in scores)
                        {
                            if (item.userID == Social.localUser.id)
                            {
                                playerXp = Math.Max(playerXp, item.value);
                                PlayerPrefs.SetString("xp", playerXp.ToString());
                                log("Бэкап XP: УДАЧНО");
                                getPlayerLevel();
                            }
                        }
                    }
                });
                Social.LoadScores(GPGSIds.leaderboard_high_score_normal_mode, scores =>
                {
                    if (scores.Length > 0)
                    {
                        foreach (var item in scores)
                        {
                            if (item.userID == Social.localUser.id)
                            {
                                // Leaderboard values are long, and Convert.ToInt32 throws for
                                // values outside the int range.
                                recordInNormalMode = Math.Max(recordInNormalMode, Convert.ToInt32(item.value));
                                PlayerPrefs.SetInt("recordInNormalMode", recordInNormalMode);
                                log("Бэкап рекорда в нормальном режиме: УДАЧНО");
                            }
                        }
                    }
                });
                Social.LoadScores(GPGSIds.leaderboard_high_score_infinite_mode, scores =>
                {
                    if (scores.Length > 0)
                    {
                        foreach (var item in scores)
                        {
                            if (item.userID == Social.localUser.id)
                            {
                                recordInInfinityMode = Math.Max(recordInInfinityMode, Convert.ToInt32(item.value));
                                PlayerPrefs.SetInt("recordInInfinityMode", recordInInfinityMode);
                                log("Бэкап рекорда в бесконечном режиме: УДАЧНО");
                            }
                        }
                    }
                });
                PlayerPrefs.Save();
                getPlayerLevel();
                ButtonSync.color = Color.black;
            }
            else
            {
                ButtonSync.color = Color.black;
                openOrCloseMessage(Translater.GPGSingInNeed);
            }
        }
        catch
        {
            // Only exceptions thrown while starting the loads land here; errors inside the
            // callbacks do not reach this catch.
            log("Бэкап: ОШИБКА", true);
            ButtonSync.color = Color.red;
        }
    }
    public void showItemInfoForShip(int ID)
    {
        // One-argument wrappers so UI buttons can pass only the item index.
        showItemInfo(true, ID);
    }
    public void showItemInfoForWearpon(int ID)
    {
        showItemInfo(false, ID);
    }
    public void selectShopItem()
    {
        // The chosen ship is saved at once but only takes effect at the next startGame.
        if(itemInfoIDShip > -1)
        {
            shipSkinSelected = itemInfoIDShip;
            PlayerPrefs.SetInt("PlayerShipID", itemInfoIDShip);
            applyButton.interactable = false;
        }
    }
    public void updateShopItems()
    {
        int total = 0;
        for(int i = 0; i < ShopItemsShips.Length; i++)
        {
            // Counts unlocked items with the 0-based level, as the shop's info and a game do.
            if (playerLevel >= playerLevelForShip[i])
            {
                total++;
            }
        }
        for (int i = 0; i < ShopItemsWearpons.Length; i++)
        {
            if (playerLevel >= playerLevelForWearpons[i])
            {
                total++;
            }
        }
        // The achievement is reported when every ship and every weapon is unlocked.
        if (total >= ShopItemsWearpons.Length + ShopItemsShips.Length)
        {
            ReportProgress(GPGSIds.achievement_i_need_more_items, 100, "achievement_i_need_more_items");
        }
    }
    public void AuthenticateToGPG()
    {
        try
        {
            // The same button signs in when signed out and signs out when signed in. In beta mode
            // sign-in is refused with a message.
            if (!Social.localUser.authenticated)
            {
                if (!BETAVERSION)
                {
                    ButtonLogin.color = new Color(0.78f, 0.59f, 0);
                    Social.localUser.Authenticate((bool success) =>
                    {
                        // A missing key or -1 means no sign-in has succeeded yet. The first
                        // success restores progress through GetBackUp, and every success stores 1
                        // so Start signs in automatically.
                        bool firstSingIn = PlayerPrefs.GetInt("GPGSingUp", -1) == -1;
                        if (success)
                        {
                            UserName.text = Social.localUser.userName;
                            if (firstSingIn)
                            {
                                GetBackUp();
                            }
                            PlayerPrefs.SetInt("GPGSingUp", 1);
                            ButtonLogin.color = new Color(0.08f, 0.71f, 0.09f);
                            GameObject.Find("GPGText").GetComponent<Text>().text = Social.localUser.userName;
                        }
                        else
                        {
                            openOrCloseMessage(Translater.GPGSingInError);
                            UserName.text = GPGGuestName;
                            UserAvatar.sprite = GPGGuestAvatar;
                            // A failure before any success keeps -1, so the first-time restore
                            // still runs later; after an earlier success it stores 0, which turns
                            // off automatic sign-in.
                            if (firstSingIn)
                            {
                                PlayerPrefs.SetInt("GPGSingUp", -1);
                            }
                            else
                            {
                                PlayerPrefs.SetInt("GPGSingUp", 0);
                            }
                            ButtonLogin.color = Color.red;
                            GameObject.Find("GPGText").GetComponent<Text>().text = Translater.GPGSingIn;
                        }
                    });
                }
                else
                {
                    openOrCloseMessage(Translater.GPGSingInError);
                }
            }
            else
            {
                ButtonLogin.color = new Color(0.78f, 0.59f, 0);
                PlayGamesPlatform.Instance.SignOut();
                ButtonLogin.color = Color.black;
                UserName.text = GPGGuestName;
                UserAvatar.sprite = GPGGuestAvatar;
                // Signing out stores 0, so the next launch does not sign in automatically.
                PlayerPrefs.SetInt("GPGSingUp", 0);
                GameObject.Find("GPGText").GetComponent<Text>().text = Translater.GPGSingIn;
            }
        }
        catch (Exception e)
        {
            log(e.ToString(), true);
            openOrCloseMessage(Translater.GPGSingInError);
        }
    }
    public void showLeaderboardUI()
    {
        try
        {
            // The button is amber while the call runs, black when done or when a sign-in message
            // is shown instead, and red on an exception.
            GameObject.Find("ButtonLedearBoard").GetComponent<Image>().color = new Color(0.78f, 0.59f, 0);
            if (Social.localUser.authenticated)
            {
                Social.ShowLeaderboardUI();
                GameObject.Find("ButtonLedearBoard").GetComponent<Image>().color = Color.black;
            }
            else
            {
                openOrCloseMessage(Translater.GPGSingInNeed);
                GameObject.Find("ButtonLedearBoard").GetComponent<Image>().color = Color.black;
            }
        }
        catch(Exception e)
        {
            log(e.ToString(), true);
            GameObject.Find("ButtonLedearBoard").GetComponent<Image>().color = Color.red;
        }
    }
    /// <summary>
    /// Показывает достижения в Google Play.
    /// </summary>
    public void showAchievementsUI()
    {
        try
        {
            // Same colour and sign-in handling as showLeaderboardUI, for the achievements screen.
            GameObject.Find("ButtonAchivments").GetComponent<Image>().color = new Color(0.78f, 0.59f, 0);
            if (Social.localUser.authenticated)
            {
                Social.ShowAchievementsUI();
                GameObject.Find("ButtonAchivments").GetComponent<Image>().color = Color.black;
            }
            else
            {
                openOrCloseMessage(Translater.GPGSingInNeed);
                GameObject.Find("ButtonAchivments").GetComponent<Image>().color = Color.black;
            }
        }
        catch (Exception e)
        {
            log(e.ToString(), true);
            GameObject.Find("ButtonAchivments").GetComponent<Image>().color = Color.red;
        }
    }
    #endregion
    #region чит-команды
    /// <summary>
    /// Кнопка чита; в игре уничтожает всех врагов.
    /// </summary>
    public void debug()
    {
        // Acts only in standard mode; the spawner's own debug method does the work.
        if (gameMode == gameModes.standart)
        {
            SCStandart.debug();
        }
    }
    /// <summary>
    /// Кнопка чита; уничтожает всех врагов.
    /// </summary>
    public void destroyEnemys()
    {
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag("enemy"))
        {
            // Each object tagged "enemy" must carry an EnemyScript, or GetComponent returns null
            // and the call throws.
            obj.GetComponent<EnemyScript>().Kill();
        }
    }
    /// <summary>
    /// Кнопка чита; уничтожает все метеориты.
    /// </summary>
    public void destroyMeteors()
    {
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag("meteor"))
        {
            obj.GetComponent<MeteorsScript>().Kill(true);
        }
    }
    /// <summary>
    /// Кнопка чита; включает или выключает автоматическую стрельбу.
    /// </summary>
    public void onOffAutoFire()
    {
        // Switches between off (0) and int.MaxValue.
        if (ps.autoFire > 0)
        {
            ps.autoFire = 0;
        }
        else
        {
            ps.autoFire = int.MaxValue;
        }
    }
    /// <summary>
    /// Кнопка чита; устанавливает скорость выполнения игровых событий.
    /// </summary>
    public void setSpeed(float speed)
    {
        // Changes Time.timeScale, which also stretches WaitForSeconds in the coroutines; the
        // console timer uses unscaled time and is not affected.
        Time.timeScale = speed;
    }
    /// <summary>
    /// Кнопка чита; устанавливает игроку настройки "бога".
    /// </summary>
    public void setGodMode()
    {
        // Sets lives, regeneration, hook resistance and freeze defence to int.MaxValue, raises
        // only the first weapon's damage, shortens the fire interval of weapon index 1 and fixes
        // speed at 5.
        ps.maxHookResistTime = int.MaxValue;
        ps.liveRegeneration = int.MaxValue;
        ps.maxLive = int.MaxValue;
        ps.live = int.MaxValue;
        ps.damage[0] = int.MaxValue;
        ps.timeBetweenFires[1] = 0.001f;
        ps.playerSpeed = 5;
        ps.freezeDef = int.MaxValue;
    }
    /// <summary>
    /// Кнопка чита; даёт игроку неограниченый бонус двойного выстрела.
    /// </summary>
    public void setDoubleShotBonus()
    {
        // A running double-shot timer is cleared; otherwise it is set to a very large value.
        if(ps.doubleShotTime > 0)
        {
            ps.doubleShotTime = 0;
        }
        else
        {
            ps.doubleShotTime = 1073741824;
        }
    }
    #endregion
}
