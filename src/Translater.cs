/*
 * Holds every user-visible UI string as a static field and swaps the whole set when a language is
 * chosen. setLang upper-cases a code and runs the matching translateTo* method, or setAutoLang,
 * which picks one from the device language. It then calls translateText, which copies five of the
 * strings into Text components wired on the Main Camera's Translater. Each translateTo* also
 * writes its code to PlayerPrefs under "Lang", so the choice persists. The fields are static, so
 * every caller shares them. A field that a language does not assign keeps the previous language's
 * value or the "[TRANSLATE ERROR]" default.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class Translater : MonoBehaviour {
    /// <summary>
    /// Labels are assigned in the scene. translateText reads only indices 0 to 4, so the array
    /// needs at least five entries in this fixed order: start, sign-in, boss, infinite mode, daily
    /// bonus.
    /// </summary>
    public Text[] texts;
    /// <summary>
    /// "[TRANSLATE ERROR]" is the visible default, shown when a string is read before any
    /// translateTo* has run or when no applied language sets it.
    /// </summary>
    public static string languageFullName = "[TRANSLATE ERROR]";
    public static string languageShortName = "[TRANSLATE ERROR]";
    public static string startGame = "[TRANSLATE ERROR]";
    public static string wave = "[TRANSLATE ERROR]";
    public static string boss = "[TRANSLATE ERROR]";
    public static string level = "[TRANSLATE ERROR]";
    /// <summary>
    /// Only translateToRU assigns this, so in every other language it shows the default or leftover
    /// Russian text from an earlier switch.
    /// </summary>
    public static string needMoreLevel = "[TRANSLATE ERROR]";
    public static string XPToNextLevel = "[TRANSLATE ERROR]";
    public static string dailyBonus = "[TRANSLATE ERROR]";

    /*GPG_SINGIN_MENU*/
    public static string GPGSingInError = "[TRANSLATE ERROR]";
    public static string GPGSingInNeed = "[TRANSLATE ERROR]";
    public static string GPGSingIn = "[TRANSLATE ERROR]";
    public static string GPGSProfile = "[TRANSLATE ERROR]";

    /*ONE WAVE MODE*/
    public static string need10LevelToOneWaveMode = "[TRANSLATE ERROR]";
    public static string OneWaveMode = "[TRANSLATE ERROR]";

    /*RATE_ME*/
    public static string rateMeMessage = "[TRANSLATE ERROR]";
    public static string rateMeThanksMessage = "[TRANSLATE ERROR]";

    /*CHEATS*/
    public static string CHEATCommand_NotExit = "[TRANSLATE ERROR]";
    public static string CHEATCommand_NotHave_ = "[TRANSLATE ERROR]";
    public static string CHEATCommandInvalid = "[TRANSLATE ERROR]";
    public static string CHEATNeedOn = "[TRANSLATE ERROR]";
    public static string CHEATHelp = "[TRANSLATE ERROR]";
    public static string CHEATHelpXp = "[TRANSLATE ERROR]";
    public static string CHEATHelpLang = "[TRANSLATE ERROR]";
    static void translateText()
    {
        // Looks up Main Camera by name on every call. It throws if that object or its Translater
        // component is missing, or if texts has fewer than five elements.
        Text[] t = GameObject.Find("Main Camera").GetComponent<Translater>().texts;

        t[0].text = startGame;
        t[1].text = GPGSingIn;
        t[2].text = boss;
        t[3].text = OneWaveMode;
        t[4].text = dailyBonus;
    }
    public static void translateToRU()
    {
        // Every translateTo* stores its own code, so a language picked through AUTO is saved as
        // the resolved code, never as "AUTO".
        PlayerPrefs.SetString("Lang", "RU");
        //game
        languageFullName = "Русский";
        languageShortName = "RU";
        startGame = "Начать игру";
        // wave and level end with a space so a number can be appended directly, for example wave
        // followed by 3 gives "Волна 3".
        wave = "Волна ";
        boss = "БОСС";
        level = "Уровень ";

        //GSPG
        GPGSingInError = "Войти не удалось";

        //ONE WAVE MODE
        need10LevelToOneWaveMode = "Для игры в бесконечном режиме требуется уровень <color=red>10</color> или выше";
        OneWaveMode = "Бесконечный режим";

        //RATE_ME:
        rateMeMessage = "Поздравляем{0}! Вы достигли {1} уровня!\nПохоже, Вам действительно понравилась наша игра.\nМы будем признательны вам, если вы поставите игре оценку в Google Play и напишите небольшой комментарий!";
        rateMeThanksMessage = "Большое спасибо{0}!\nНадеемся, вы поставили 5 звёзд! :D\nЕсли так, то попробуйте и другие игры peldeFen!\nУдачной игры!";

        GPGSingInNeed = "Сначала необходимо войти";
        GPGSingIn = "Войти";
        GPGSProfile = "Профиль";
        XPToNextLevel = "Нужно ещё ";
        needMoreLevel = "Слишком низкий уровень";
        dailyBonus = "Ежедневный бонус";


        //CHEAT:

        CHEATCommandInvalid = "Ошибка при исполнении.";
        CHEATCommand_NotExit = "Команды \"{0}\" не существует.";
        CHEATCommand_NotHave_ = "Команда \"{0}\" не содержит \"{1}\".";
        CHEATNeedOn = "Для использования этой команды необходимо включить читы.";
        CHEATHelp = "xp - задаёт/получает XP/Уровень\nlang - задаёт/получает язык приложения\ngame - настройки приложения";
        CHEATHelpXp = "set - Устанавливает колличество XP.\nadd - Добавляет колличество XP.\nget - Выводит колличество XP.";
        CHEATHelpLang = "set - Устанавливает язык приложения.\nget - Выводит язык приложения.";

    }
    public static void translateToEN()
    {
        // English does not assign needMoreLevel or any CHEAT string, so switching from RU to EN
        // leaves those in Russian.
        PlayerPrefs.SetString("Lang", "EN");
        //game
        languageFullName = "English";
        languageShortName = "EN";
        startGame = "Start game";
        wave = "Wave ";
        boss = "BOSS";
        level = "Level ";

        //GSPG
        GPGSingInError = "Login failed";

        //ONE WAVE MODE
        need10LevelToOneWaveMode = "To play in endless mode requires level <color=red>10</color> or higher";
        OneWaveMode = "Infinite mode";


        //RATE_ME:
        rateMeMessage = "Congratulations{0}! You have reached level {1}! \nYou seem to really like our game.\nWe'll appreciate it if you put the rating on Google Play and write a small comment!";
        rateMeThanksMessage = "Many thanks{0}!\nWe hope you put 5 stars! :D \nIf so, then try other games peldeFen!\nFunny games!";

        GPGSingInNeed = "You must first sign in.";
        GPGSingIn = "Log In";
        GPGSProfile = "Profile";
        XPToNextLevel = "Need more ";
        dailyBonus = "Daily Bonus";
    }
    public static void translateToKO()
    {
        PlayerPrefs.SetString("Lang", "KO");
        //game
        languageFullName = "Korean";
        languageShortName = "KO";
        startGame = "놀이";
        wave = "파 ";
        boss = "BOSS";
        level = "레벨 ";

        //GSPG
        GPGSingInError = "실패 로그인";

        //ONE WAVE MODE
        need10LevelToOneWaveMode = "무한 모드에서 재생하려면 <color=red>10</color> 레벨 이상이 필요합니다";
        OneWaveMode = "무한 모드";

        //RATE_ME:
        rateMeMessage = "{0} 축하합니다! 당신은 수준 7에 도달했습니다!\n우리 게임을 정말 좋아하는 것 같다.\nWe'll 만약 당신이 Google 플레이에 평가를 넣어 고 작은 코멘트!\nBy 방법을, 성취 수준 7에 대 한 당신이 선물을 얻을 감사! 저장소에\nLook!";
        rateMeThanksMessage = "많은 감사{0}!\nWe 희망 5 별 넣어! :D\n그렇다면 다른 게임을 시도하십시오 peldeFen!\nFunny 게임!";

        GPGSingInNeed = "로그인하십시오";
        GPGSingIn = "로그인";
        GPGSProfile = "윤곽";
        XPToNextLevel = "우리는 또 다른 ";
        dailyBonus = "매일 보너스";
    }
    public static void translateToJA()
    {
        PlayerPrefs.SetString("Lang", "JA");
        //game
        languageFullName = "Japanese";
        languageShortName = "JA";
        startGame = "ゲームをスタート";
        wave = "波 ";
        boss = "BOSS";
        level = "レベル ";

        //GSPG
        GPGSingInError = "失敗したログイン";

        //ONE WAVE MODE
        need10LevelToOneWaveMode = "無限モードで再生するには、<color=red>10</color>レベル以上が必要です";
        OneWaveMode = "無限モード";

        //RATE_ME:
        rateMeMessage = "おめでとう{0}！ あなたはレベル7に達しました\n私たちのゲームが本当に好きなようです\nWe'llはあなたがGoogle Playで評価を入れて、小さなコメントを書く場合はそれを感謝します\nBy方法、達成レベル7のために店で\nNLook！";
        rateMeThanksMessage = "多くのありがとう{0}！\nWeあなたが5つ星を入れて願っています！ ：D\nそうなら、他のゲームを試してくださいpeldeFen\nFunnyゲーム！";

        GPGSingInNeed = "ログインしてください";
        GPGSingIn = "ログイン";
        GPGSProfile = "プロフィール";
        XPToNextLevel = "私たちは、別の ";
        dailyBonus = "毎日のボーナス";
    }
    public static void translateToFI()
    {
        PlayerPrefs.SetString("Lang", "FI");
        //game
        languageFullName = "Finnish";
        languageShortName = "FI";
        startGame = "aloittaa pelin";
        wave = "aalto ";
        boss = "BOSS";
        level = "tasolla ";

        //GSPG
        GPGSingInError = "Kirjautuminen epäonnistui";

        //ONE WAVE MODE
        need10LevelToOneWaveMode = "Pelata loputon tila vaatii <color=red>10</color> tai sitä ylempään";
        OneWaveMode = "Loputon tilassa";

        GPGSingInNeed = "Kirjaudu";
        GPGSingIn = "Kirjaudu sisään";
        GPGSProfile = "Profiili";
        XPToNextLevel = "Tarvitsemme toisen ";
        dailyBonus = "Päivittäinen bonus";
    }
    public static void translateToZH()
    {
        PlayerPrefs.SetString("Lang", "ZH");
        //game
        languageFullName = "Chinese";
        languageShortName = "ZH";
        startGame = "開始遊戲";
        wave = "波 ";
        boss = "老闆";
        level = "等級 ";

        //GSPG
        GPGSingInError = "登錄失敗";

        //ONE WAVE MODE
        need10LevelToOneWaveMode = "在無盡的模式播放，需要<color=red>10</color>級或更高";
        OneWaveMode = "無盡模式";

        GPGSingInNeed = "請登錄";
        GPGSingIn = "登錄";
        GPGSProfile = "輪廓";
        XPToNextLevel = "我們需要另一個 ";
        dailyBonus = "每日紅利";
    }
    public static void translateToUK()
    {
        // Here UK is the Ukrainian code, and setAutoLang maps SystemLanguage.Ukrainian to this
        // method.
        PlayerPrefs.SetString("Lang", "UK");
        //game
        languageFullName = "Ukrainian";
        languageShortName = "UK";
        startGame = "Почни гру";
        wave = "Хвиля ";
        boss = "BOSS";
        level = "Рівень ";

        //GSPG
        GPGSingInError = "Помилка логіну";

        //ONE WAVE MODE
        need10LevelToOneWaveMode = "Для гри в нескінченному режимі потрібно рівень <color=red>10</color> або вище";
        OneWaveMode = "Нескінченний режим";

        //RATE_ME:
        rateMeMessage = "Вітаємо {0}! Ви досягли {1} рівня!\nПохоже, Вам дійсно сподобалася наша гра.\nМи будемо вдячні вам, якщо ви поставите грі оцінку в Google Play і напишіть невеличкий коментар!";
        rateMeThanksMessage = "Велике спасибі{0}!\nНадеемся, ви поставили 5 зірок! :D\nЕслі так, то спробуйте і інші ігри peldeFen!\nУдачной гри!";

        GPGSingInNeed = "Спочатку необхідно увійти";
        GPGSingIn = "Увійти";
        GPGSProfile = "Профіль";
        XPToNextLevel = "Потрібно ще ";
        dailyBonus = "Щоденний бонус";
    }
    /// <summary>
    /// RU, EN, UK, KO, JA, FI, ZH and AUTO are handled. Any other code is logged and falls back to
    /// English. The labels are refreshed after every branch.
    /// </summary>
    public static void setLang(string lang)
    {
        // ToUpper makes the match case-insensitive, so "ru" and "Ru" both reach translateToRU. A
        // null lang throws here before any language is applied.
        switch (lang.ToUpper())
        {
            case "RU":
                translateToRU();
                break;
            case "EN":
                translateToEN();
                break;
            case "UK":
                translateToUK();
                break;
            case "KO":
                translateToKO();
                break;
            case "JA":
                translateToJA();
                break;
            case "FI":
                translateToFI();
                break;
            case "ZH":
                translateToZH();
                break;
            // AUTO is resolved again from the device language on every request.
            case "AUTO":
                setAutoLang();
               break;
            default:
                // GameController.log is called with true as its second argument. An unknown code
                // still applies English and refreshes the labels, rather than leaving the previous
                // language on screen.
                GameController.log("The language is not supported. Installed by EN.", true);
                translateToEN();
                break;
        }
        translateText();
    }
    static void setAutoLang()
    {
        // Only Russian, English and Ukrainian device languages are mapped. KO, JA, FI and ZH are
        // reachable only by an explicit code, and every other system language gets English.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Russian:
                translateToRU();
                break;
            case SystemLanguage.English:
                translateToEN();
                break;
            case SystemLanguage.Ukrainian:
                translateToUK();
                break;
            default: //Англюский будет занчится по умолчанию :)
                translateToEN();
                break;
        }
    }
}
