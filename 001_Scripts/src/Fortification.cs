/*
 * Describes one base fortification whose integer fortificationType, 0 to 5, selects every per-type
 * value: build hours, display texts from GameText, defending unit count, damage bonus and wood and
 * scrap costs from GameData. A caller sets the type with InitializeFortification, may test
 * CheckFortificationCanBuild against current stock, then starts work with a BuildFortification
 * overload, which loads the countdown from the build hours; CompleteFortification marks it built.
 * For player-owned fortifications the paying overload takes resources from the first entry of
 * Lists.PlayerBaseList, and completion adds the fortification to that base's FortificationNews.
 */
using UnityEngine;

[System.Serializable]
public class Fortification
{
    /// <summary>
    /// Selects every per-type value below; a type outside 0 to 5 falls to the default branches,
    /// giving 0 hours, empty texts, 0 units, 0 damage and no permission to build.
    /// </summary>
    public int fortificationType;
    public bool fortificationIsBuilt;
    public int fortificationBuildTimeHours;
    /// <summary>
    /// Set from fortificationBuildTimeHours when building starts; nothing in this class decrements
    /// it.
    /// </summary>
    public int fortificationBuildTimeHoursCountdown;
    public bool wasDestroyed;
    public bool playerOwned;

    /// <summary>
    /// Stays null unless the paying BuildFortification overload stores a value.
    /// </summary>
    public int? buttonCache;

    /// <summary>
    /// Type must be set before AssignFortificationSpecifications runs, since that switch reads it
    /// to pick the build hours.
    /// </summary>
    public void InitializeFortification(int _type, bool humanOwned)
    {
        playerOwned = humanOwned;
        fortificationType = _type;

        AssignFortificationSpecifications();
    }

    /// <summary>
    /// For an unknown type the build hours keep whatever value they already had.
    /// </summary>
    public void AssignFortificationSpecifications()
    {
        switch (fortificationType)
        {
            case 0:
                fortificationBuildTimeHours = 40;
                break;
            case 1:
                fortificationBuildTimeHours = 40;
                break;
            case 2:
                fortificationBuildTimeHours = 40;
                break;
            case 3:
                fortificationBuildTimeHours = 100;
                break;
            case 4:
                fortificationBuildTimeHours = 100;
                break;
            case 5:
                fortificationBuildTimeHours = 120;
                break;
            default:
                break;
        }
    }

    public string GetName()
    {
        string temp = "";

        switch (fortificationType)
        {
            case 0:
                temp = GameText.ditch;
                break;
            case 1:
                temp = GameText.mounds;
                break;
            case 2:
                temp = GameText.pikes;
                break;
            case 3:
                temp = GameText.walls;
                break;
            case 4:
                temp = GameText.gate;
                break;
            case 5:
                temp = GameText.bunker;
                break;
            default:
                break;

        }

        return temp;

    }

    public string GetDescription()
    {
        string temp = "";

        switch (fortificationType)
        {
            case 0:
                temp = GameText.ditchDesc;
                break;
            case 1:
                temp = GameText.moundsDesc;
                break;
            case 2:
                temp = GameText.pikesDesc;
                break;
            case 3:
                temp = GameText.wallsDesc;
                break;
            case 4:
                temp = GameText.gateDesc;
                break;
            case 5:
                temp = GameText.citadelDesc;
                break;
            default:
                break;

        }

        return temp;

    }

    public string GetFortificationRequirementDescription()
    {
        string temp = "";

        switch (fortificationType)
        {
            case 0:
                temp = GameText.ditchReq;
                break;
            case 1:
                temp = GameText.moundsReq;
                break;
            case 2:
                temp = GameText.pikesReq;
                break;
            case 3:
                temp = GameText.wallsReq;
                break;
            case 4:
                temp = GameText.gateReq;
                break;
            case 5:
                temp = GameText.citadelReq;
                break;
            default:
                break;

        }

        return temp;
    }

    /// <summary>
    /// For type 3 this builds GameText.units + " (3)  ■ " + GameText.damage + " (15%)".
    /// </summary>
    public string GetFortificationDefenseDescription()
    {
        return GameText.units + " (" + GetFortificationUnitNumber() + ")" + "  " + "■" + " " + GameText.damage + " (" + GetFortificationUnitDamage() + "%" + ")";
    }

    /// <summary>
    /// Types 0 to 2 give 2 units and types 3 to 5 give 3; GetFortificationUnitDamage splits the
    /// same way, 10 against 15.
    /// </summary>
    public int GetFortificationUnitNumber()
    {
        int number = 0;

        switch (fortificationType)
        {
            case 0:
                number = 2;
                break;
            case 1:
                number = 2;
                break;
            case 2:
                number = 2;
                break;
            case 3:
                number = 3;
                break;
            case 4:
                number = 3;
                break;
            case 5:
                number = 3;
                break;
            default:
                break;
        }

        return number;
    }

    public int GetFortificationUnitDamage()
    {
        int bonus = 0;

        switch (fortificationType)
        {
            case 0:
                bonus = 10;
                break;
            case 1:
                bonus = 10;
                break;
            case 2:
                bonus = 10;
                break;
            case 3:
                bonus = 15;
                break;
            case 4:
                bonus = 15;
                break;
            case 5:
                bonus = 15;
                break;
            default:
                break;
        }

        return bonus;
    }

    /// <summary>
    /// Types 0 and 1 need nothing; others need every amount to reach its GameData field. Example:
    /// type 2 with 150 wood passes (150 &gt;= 100), type 3 with 250 wood and 150 scrap fails (150
    /// &lt; 200).
    /// </summary>
    public bool CheckFortificationCanBuild(int _wood, int _scrap, int _button)
    {
        bool canBuild = false;

        switch (fortificationType)
        {
            case 0:
                canBuild = true;
                break;
            case 1:
                canBuild = true;
                break;
            case 2:
                if (_wood >= GameData.pikesResources)
                {
                    canBuild = true;
                }
                break;
            case 3:
                if(_wood >= GameData.wallsWoodResources && _scrap >= GameData.wallsMetalResources)
                {
                    canBuild = true;
                }
                break;
            case 4:
                if (_wood >= GameData.gateWoodResources 
                    && _scrap >= GameData.gateMetalResources)
                {
                    canBuild = true;
                }
                break;
            case 5:
                if (_wood >= GameData.citadelWoodResources && _scrap >= GameData.citadelMetalResources)
                {
                    canBuild = true;
                }
                break;
            default:
                break;
        }

        return canBuild;

    }

    /// <summary>
    /// Restarts the countdown only: no carpenter reduction and no resource cost.
    /// </summary>
    public void BuildFortification()
    {
        fortificationBuildTimeHoursCountdown = fortificationBuildTimeHours;
    }

    public void BuildFortification(int _buttonCache, bool _playerOwned)
    {
        buttonCache = _buttonCache;
        // Must come before ConstructionBonuses, which subtracts from the countdown; in the other
        // order the reduction would be overwritten.
        fortificationBuildTimeHoursCountdown = fortificationBuildTimeHours;

        ConstructionBonuses();

        // Uses the parameter, not the playerOwned field, to decide whether to charge the player.
        if (_playerOwned)
        {
            switch(fortificationType)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    // Subtraction does not test the inventory; CheckFortificationCanBuild is the
                    // method that compares against these same GameData amounts.
                    Lists.PlayerBaseList[0].inventoryWood -= GameData.pikesResources;
                    break;
                case 3:
                    Lists.PlayerBaseList[0].inventoryWood -= GameData.wallsWoodResources;
                    Lists.PlayerBaseList[0].inventoryScrap -= GameData.wallsMetalResources;
                    break;
                case 4:
                    Lists.PlayerBaseList[0].inventoryWood -= GameData.gateWoodResources;
                    Lists.PlayerBaseList[0].inventoryScrap -= GameData.gateMetalResources;
                    break;
                case 5:
                    Lists.PlayerBaseList[0].inventoryWood -= GameData.citadelWoodResources;
                    Lists.PlayerBaseList[0].inventoryScrap -= GameData.citadelMetalResources;
                    // Type 5 also unlocks a Steam achievement through SteamAchievements.instance
                    // once its cost is taken.
                    SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_22");
                    break;
            }
        }
    }

    public void ConstructionBonuses()
    {
        if (Raiders.PlayerOperation.hasCarpenter == true)
        {
            // Takes 20% of the full build hours, truncated by the cast: 40 hours gives 8, leaving
            // a countdown of 32; 100 gives 20 (80); 120 gives 24 (96). Calling this again would
            // subtract a second time.
            double bonus = (this.fortificationBuildTimeHours) * 0.2f;
            this.fortificationBuildTimeHoursCountdown -= (int)bonus;
        }
    }

    public void CompleteFortification()
    {
        fortificationIsBuilt = true;

        if(playerOwned)
        {
            // Player-owned completions are queued in the first player base's FortificationNews and
            // play sound 1.
            Lists.PlayerBaseList[0].FortificationNews.Add(this);


            if (playerOwned)
            {
                GameSounds.instance.PlayOther(1);
            }
        }
    }

}
