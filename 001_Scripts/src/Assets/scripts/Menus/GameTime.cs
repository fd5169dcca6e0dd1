using UnityEngine;

// The game's clock: hours (0-23), days (1-30), months (0-11) and years, and the speed they pass at.
// While a game runs and is not paused, an hour passes every 20 frames at speed 1, 10 at speed 2 and
// 5 at speed 3; a party then moves 5, 10 or 20 units a frame (speed * moveSpeed): a hex of 100 an hour.
// Each hour ends with BackgroundActions.HourEndActions, each day (at midnight) with DayEndActions.
public class GameTime : MonoBehaviour
{
    public static GameTime instance;

    [Header("Date")]
    public int hour;
    public int day;
    public int month;
    public int year;
    public int startYear = 2101;
    public int counter; // hours since the game began, counted 1 to 24 (BackgroundActions.AutoSave saves at 24)

    [Header("Labels")]
    public string timePeriodLabel;
    public string monthLabel;

    [Header("Speed")]
    public int gameSpeedSetting = 1; // 0 paused, 1 to 3
    public float moveSpeed;

    static readonly int[] framesPerHour = { 0, 20, 10, 5 };
    static readonly float[] moveSpeeds = { 0f, 5f, 10f, 20f };
    const int startHour = 8;
    const int daysPerMonth = 30;
    int framesThisHour;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        GameReset();
        SetGameSpeed(gameSpeedSetting);
    }

    void Update()
    {
        if (gameSpeedSetting == 0 || !Raiders.MiscGameData.gameStarted || GameData.isLoading)
        {
            return;
        }

        framesThisHour++;
        if (framesThisHour >= framesPerHour[gameSpeedSetting])
        {
            framesThisHour = 0;
            EndHour();
        }
    }

    void EndHour()
    {
        counter = counter % 24 + 1;
        hour++;
        if (hour == 24)
        {
            hour = 0;
            day++;
            if (day > daysPerMonth)
            {
                day = 1;
                month++;
                if (month == 12)
                {
                    month = 0;
                    year++;
                }
            }
            monthLabel = GetMonthLabel();
        }
        timePeriodLabel = GetTimePeriodLabel();

        try
        {
            BackgroundActions.HourEndActions();
        }
        finally
        {
            // the day's actions run even when a step of the hour failed
            if (hour == 0)
            {
                BackgroundActions.DayEndActions();
            }
        }
        GameOverScreen.instance.CheckLeader();
    }

    public string GetMonthLabel()
    {
        switch (month)
        {
            case 0: return GameText.january;
            case 1: return GameText.february;
            case 2: return GameText.march;
            case 3: return GameText.april;
            case 4: return GameText.may;
            case 5: return GameText.june;
            case 6: return GameText.july;
            case 7: return GameText.august;
            case 8: return GameText.september;
            case 9: return GameText.october;
            case 10: return GameText.november;
            default: return GameText.december;
        }
    }

    string GetTimePeriodLabel()
    {
        if (hour >= 5 && hour < 12)
        {
            return GameText.morning;
        }
        if (hour >= 12 && hour < 17)
        {
            return GameText.afternoon;
        }
        if (hour >= 17 && hour < 21)
        {
            return GameText.dusk;
        }
        return GameText.night;
    }

    public void SetGameSpeed(int _speed)
    {
        gameSpeedSetting = _speed;
        moveSpeed = moveSpeeds[_speed];
    }

    public string SaveString()
    {
        return hour + "|" + day + "|" + month + "|" + year + "|" + startYear + "|" + counter;
    }

    public void LoadString(string _time)
    {
        string[] array = _time.Split('|');
        hour = int.Parse(array[0]);
        day = int.Parse(array[1]);
        month = int.Parse(array[2]);
        year = int.Parse(array[3]);
        startYear = int.Parse(array[4]);
        counter = int.Parse(array[5]);
        framesThisHour = 0;
        monthLabel = GetMonthLabel();
        timePeriodLabel = GetTimePeriodLabel();
    }

    // Back to the first hour of the game (the speed stays as it is).
    public void GameReset()
    {
        hour = startHour;
        day = 1;
        month = 0;
        year = startYear;
        counter = 0;
        framesThisHour = 0;
        monthLabel = GetMonthLabel();
        timePeriodLabel = GetTimePeriodLabel();
    }
}
