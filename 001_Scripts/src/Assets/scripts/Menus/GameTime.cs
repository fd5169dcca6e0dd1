using System;
using UnityEngine;

// The game's clock: hours, days, months and years, and the speed they pass at.
public class GameTime : MonoBehaviour
{
    const string Pending = "World map, time and the world's life: WorldMapHex, Tile, GenerateAsset, GameTime and the hourly and daily tick";

    public static GameTime instance;

    [Header("Date")]
    public int hour;
    public int day;
    public int month;
    public int year;
    public int startYear;
    public int counter;

    [Header("Labels")]
    public string timePeriodLabel;
    public string monthLabel;

    [Header("Speed")]
    public int gameSpeedSetting;
    public float moveSpeed;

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
    }

    public string GetMonthLabel()
    {
        throw new NotImplementedException(Pending);
    }

    public void SetGameSpeed(int _speed)
    {
        throw new NotImplementedException(Pending);
    }

    public string SaveString()
    {
        throw new NotImplementedException(Pending);
    }

    public void LoadString(string _time)
    {
        throw new NotImplementedException(Pending);
    }

    public void GameReset()
    {
        throw new NotImplementedException(Pending);
    }
}
