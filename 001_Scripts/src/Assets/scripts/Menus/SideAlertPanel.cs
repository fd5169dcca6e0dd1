/*
 * Polls game state on a timer and shows or hides each alert box in SideBoxes, with one fixed array
 * slot per condition. Start schedules UpdateBoxStatus, which reads the first player party and
 * first base from Lists, along with PlayerOperation and MiscGameData flags, and toggles each
 * slot's GameObject. Slots guarded by a list count keep their last state while that list is empty.
 * Indexes 0 to 17 are used, so SideBoxes needs at least 18 entries or the update throws.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;
using TMPro;

public class SideAlertPanel : MonoBehaviour
{
    /// <summary>
    /// The inspector order decides which box each check drives: slot 0 is the small-party alert and
    /// slot 17 the prisoner-escape alert.
    /// </summary>
    public SideAlertBox[] SideBoxes;

    // Called before the first frame update
    private void Start() 
    {
        // Calls UpdateBoxStatus by name, first after 1 second and then every 3 seconds, so alerts
        // can lag state changes by up to 3 seconds; renaming the method breaks this string lookup
        // without a compile error.
        InvokeRepeating("UpdateBoxStatus", 1f, 3f);
    }

    // Call to update side alert boxes
    private void UpdateBoxStatus() 
    {
        // Party Size is Small
        if (Lists.PlayerPartyList.Count != 0) {
            // Only the first party counts: 2 units shows the alert, 3 hides it.
            if (Lists.PlayerPartyList[0].UnitsAttached.Count <= 2) {
                SideBoxes[0].gameObject.SetActive(true);
            }
            else {
                SideBoxes[0].gameObject.SetActive(false);
            }   
        }
        

        // High Recon
        if (PlayerOperation.fear >= PlayerOperation.CalculateMaximumFear()) {
            SideBoxes[1].gameObject.SetActive(true);
        }
        else {
            SideBoxes[1].gameObject.SetActive(false);
        }

        // Black Market
        if (PlayerOperation.blackMarketAvailable && PlayerOperation.blackMarketChipsAvailable > 0)
        {
            SideBoxes[2].gameObject.SetActive(true);
        }
        else {
            SideBoxes[2].gameObject.SetActive(false);
        }

        // Able To Build
        if (Lists.PlayerBaseList.Count != 0) {
            // Shows only when nothing is under construction and fewer than 26 buildings exist; at
            // 26, or while building, it hides.
            if (!Lists.PlayerBaseList[0].buildingIsBeingBuilt && Lists.PlayerBaseList[0].BuildingsConstructed.Count < 26)
            {
                SideBoxes[3].gameObject.SetActive(true);
            }
            else {
                SideBoxes[3].gameObject.SetActive(false);
            }
        }
        
        // Low Food Before Raid
        SideBoxes[4].gameObject.SetActive(false);
        // The box is reset to hidden just above, so with no party it stays hidden; water of 30 or
        // less, or meat of 0 or less, shows it, e.g. water 30 with meat 5 shows it, water 31 with
        // meat 1 does not.
        if (Lists.PlayerPartyList.Count != 0) {
            if (Lists.PlayerPartyList[0].inventoryWater <= 30 || Lists.PlayerPartyList[0].inventoryMeat <= 0)
            {
                SideBoxes[4].gameObject.SetActive(true);
            }
        }
        

        // Low Morale Before Raid
        SideBoxes[5].gameObject.SetActive(false);
        // One unit at morale 400 or less is enough; the loop stops at the first match.
        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.morale <= 400)
            {
                SideBoxes[5].gameObject.SetActive(true);
                break;
            }
        }

        // Low Ammo Before Raid
        if (Lists.PlayerPartyList.Count != 0) {
            if (Lists.PlayerPartyList[0].inventoryAmmo <= 20)
            {
                SideBoxes[6].gameObject.SetActive(true);
            }
            else
            {
                SideBoxes[6].gameObject.SetActive(false);
            }

            // Ammo warning (for story event)
            if (Lists.PlayerPartyList[0].inventoryAmmo <= 20)
            {
                // Only ever set true here, never cleared, so once ammo reaches 20 or below the
                // flag stays set.
                MiscGameData.lowAmmoReported = true;
            }
        }
        
        // Able To Find Hideout
        if (Lists.PlayerPartyList.Count != 0 && Lists.PlayerBaseList.Count != 0) {
            if (Lists.PlayerBaseList[0].hideoutLocationDiscovered)
            {
                SideBoxes[7].gameObject.SetActive(true);
            }
            else
            {
                SideBoxes[7].gameObject.SetActive(false);
            }

            // Hideout alert (for story event)
            // Vigilance hideout hunt
            if (PlayerOperation.isGovernor && WastelandVigilance.expeditionDefeated)
            {
                // Runs after the discovery check, so this override wins and hides the box even
                // when the hideout is discovered.
                SideBoxes[7].gameObject.SetActive(false);
            }
        }

        // Unit Can Level
        SideBoxes[8].gameObject.SetActive(false);
        foreach (Unit unit in Lists.PlayerUnits)
        {
            // Units with autoLevel set are skipped even when newLevel is true.
            if (unit.newLevel && !unit.autoLevel)
            {
                SideBoxes[8].gameObject.SetActive(true);
                break;
            }
        }

        // Units Need Repairs Before Defense
        if (Lists.PlayerBaseList.Count != 0) {
            // Shows when the first base has no attached units.
            if (Lists.PlayerBaseList[0].UnitsAttached.Count <= 0)
            {
                SideBoxes[9].gameObject.SetActive(true);
            }
            else
            {
                SideBoxes[9].gameObject.SetActive(false);
            }
        }

        // Bandit Ran Away From Battle
        if (MiscGameData.raiderRanAway) 
        {
            SideBoxes[10].gameObject.SetActive(true);
        }
        else {
            SideBoxes[10].gameObject.SetActive(false);
        }

        // Bandit Died During Arena
        if (MiscGameData.raiderDiedArena) 
        {
            SideBoxes[11].gameObject.SetActive(true);
        }
        else {
            SideBoxes[11].gameObject.SetActive(false);
        }

        // No Sergeant Or No Lieutenant
        if (!PlayerOperation.hasSergeant || !PlayerOperation.hasLieutenant) 
        {
            SideBoxes[12].gameObject.SetActive(true);
        }
        else {
            SideBoxes[12].gameObject.SetActive(false);
        }

        // Have Leadership Points To Spend
        if (PlayerOperation.OrganizationPlayerCharacter.leadershipPoints > 0) 
        {
            SideBoxes[13].gameObject.SetActive(true);
        }
        else {
            SideBoxes[13].gameObject.SetActive(false);
        }

        // Characters Escape Base Battle
        if (MiscGameData.manpowerEscaped) 
        {
            SideBoxes[14].gameObject.SetActive(true);
        }
        else {
            SideBoxes[14].gameObject.SetActive(false);
        }

        // Player Leader Defeat - New Leader
        if (MiscGameData.newLeader) 
        {
            SideBoxes[15].gameObject.SetActive(true);
        }
        else {
            SideBoxes[15].gameObject.SetActive(false);
        }

        // Able To Build Fortifications
        if (Lists.PlayerBaseList.Count != 0) {
            // Shows while no fortification is in progress and fewer than 6 are built.
            if (!Lists.PlayerBaseList[0].fortificationIsBeingBuilt && Lists.PlayerBaseList[0].CheckHowManyFortificationsBuilt() < 6)
            {
                SideBoxes[16].gameObject.SetActive(true);
            }
            else
            {
                SideBoxes[16].gameObject.SetActive(false);
            }
        }

        // Characters Escape From Prison
        if (MiscGameData.prisonerEscaped) 
        {
            SideBoxes[17].gameObject.SetActive(true);
        }
        else {
            SideBoxes[17].gameObject.SetActive(false);
        }
    }
}
