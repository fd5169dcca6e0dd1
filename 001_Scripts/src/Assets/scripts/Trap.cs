/*
 * Handles a placed trap: when set off, it plays a sound, raises vigilance and fear, switches to a
 * destruction sprite and wipes out every nearby party. Every caravan, mercenary, regulator,
 * expeditionary and refugee party within 350 units is destroyed, and so are the units of the first
 * player party if it is in range. Detonation also starts a countdown; each CountdownToClear call
 * lowers it, and at zero the trap leaves Lists.TrapList and its GameObject is destroyed.
 */
using static Raiders;
using UnityEngine;

public class Trap : MonoBehaviour
{
    public string trapName;
    /// <summary>
    /// Index into TileSpritesHexArray.instance.DestructionSprites, so it must be within that
    /// array's bounds.
    /// </summary>
    public int trapType;
    public bool trapDetonated;

    public bool trapDestroyed;

    /// <summary>
    /// Only DetonateTrap sets this, so CountdownToClear called before detonation counts down from
    /// whatever the field already holds.
    /// </summary>
    public int trapCountdown;
    public void DetonateTrap()
    {
        GameSounds.instance.PlayOther(10);
        trapDetonated = true;
        trapCountdown = GameData.debrisCountdown;
        WastelandVigilance.AdjustVigilance(GameData.infamyFromTrap);
        PlayerOperation.AddFear(false, GameData.fearFromTrap, true);
        GetComponent<SpriteRenderer>().sprite = TileSpritesHexArray.instance.DestructionSprites[trapType];
        // The destruction sprite is shown at a fixed scale of 160 on every axis, whatever the
        // trap's scale was before.
        GetComponent<SpriteRenderer>().transform.localScale = new Vector3(160, 160, 160);

        DestroyCloseParty();
        PlayerOperation.atrocitiesCommitted++;
    }

    void DestroyCloseParty()
    {
        int range = 350;

        // Walks backwards so indices still ahead stay valid if DestroyParty removes the party from
        // its list.
        for (int TempIndex = Lists.CaravanList.Count - 1; TempIndex >= 0; TempIndex--)
        {
            if (Vector3.Distance(Lists.CaravanList[TempIndex].transform.position, transform.position) < range)
            {
                GenerateAsset.instance.GeneratePartyDebris(Lists.CaravanList[TempIndex]);
                Lists.CaravanList[TempIndex].DestroyParty();
            }
        }
        for (int TempIndex = Lists.MercenaryPartyList.Count - 1; TempIndex >= 0; TempIndex--)
        {
            if (Vector3.Distance(Lists.MercenaryPartyList[TempIndex].transform.position, transform.position) < range)
            {
                GenerateAsset.instance.GeneratePartyDebris(Lists.MercenaryPartyList[TempIndex]);
                Lists.MercenaryPartyList[TempIndex].DestroyParty();
            }
        }
        for (int TempIndex = Lists.RegulatorPartyList.Count - 1; TempIndex >= 0; TempIndex--)
        {
            if (Vector3.Distance(Lists.RegulatorPartyList[TempIndex].transform.position, transform.position) < range)
            {
                GenerateAsset.instance.GeneratePartyDebris(Lists.RegulatorPartyList[TempIndex]);
                Lists.RegulatorPartyList[TempIndex].DestroyParty();
            }
        }
        for (int TempIndex = Lists.ExpeditionaryPartyList.Count - 1; TempIndex >= 0; TempIndex--)
        {
            if (Vector3.Distance(Lists.ExpeditionaryPartyList[TempIndex].transform.position, transform.position) < range)
            {
                GenerateAsset.instance.GeneratePartyDebris(Lists.ExpeditionaryPartyList[TempIndex]);
                Lists.ExpeditionaryPartyList[TempIndex].DestroyParty();
            }
        }
        for (int TempIndex = Lists.RefugeeList.Count - 1; TempIndex >= 0; TempIndex--)
        {
            if (Vector3.Distance(Lists.RefugeeList[TempIndex].transform.position, transform.position) < range)
            {
                GenerateAsset.instance.GeneratePartyDebris(Lists.RefugeeList[TempIndex]);
                Lists.RefugeeList[TempIndex].DestroyParty();
            }
        }
        // Only index 0 of the player list is checked; with no player party the method ends here.
        if (Lists.PlayerPartyList.Count == 0)
            return;
        if (Vector3.Distance(Lists.PlayerPartyList[0].transform.position, transform.position) < range)
        {
            GenerateAsset.instance.GeneratePartyDebris(Lists.PlayerPartyList[0]);
            for (int TempIndex = Lists.PlayerPartyList[0].UnitsAttached.Count - 1; TempIndex >= 0; TempIndex--)
            {
                Lists.PlayerPartyList[0].UnitsAttached[TempIndex].UnitKill(6);
            }
            // Empties the unit list after each unit has been killed, leaving the party object with
            // no units.
            Lists.PlayerPartyList[0].UnitsAttached.Clear();
        }
    }
    public void CountdownToClear()
    {
        trapCountdown--;
        if (trapCountdown <= 0)
        {
            trapDestroyed = true;
            // Removes every trap flagged as destroyed, not only this one, before this object is
            // destroyed.
            Lists.TrapList.RemoveAll(item => item.trapDestroyed);
            Destroy(gameObject);
        }
    }
}
