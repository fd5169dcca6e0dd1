using UnityEngine;

// Hourly temperature of the desert: hottest at 14:00 (44°C), coldest at 2:00 (14°C).
public static class Temperature
{
    public static int temperatureDegrees = 32;

    public static void AdjustTemperature()
    {
        int hoursFromHottest = Mathf.Abs(GameTime.instance.hour - 14);
        if (hoursFromHottest > 12)
        {
            hoursFromHottest = 24 - hoursFromHottest;
        }
        temperatureDegrees = 44 - hoursFromHottest * 5 / 2;
    }
}
