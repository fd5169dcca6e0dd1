using System;
using UnityEngine;

// The perks of a raider.
public class PerksWindow : MonoBehaviour
{
    const string Pending = "Hideout and organisation: BanditBaseWindow, OperationWindow and the screens they hold";

    public void Open(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }
}
