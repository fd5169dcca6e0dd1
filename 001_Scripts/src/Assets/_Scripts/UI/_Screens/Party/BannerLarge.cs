using System;
using UnityEngine;

// The large banner of a party.
public class BannerLarge : MonoBehaviour
{
    const string Pending = "Encounters and locations: PartyWindow, LocationScreen, EventsWindow, ProduceUtility";

    public void Open(Party _party)
    {
        throw new NotImplementedException(Pending);
    }
}
