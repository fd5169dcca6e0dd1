/*
 * Holds the player's leader: identity, leadership levels, combat stats and two point pools, with
 * methods that raise or lower levels and stats by an integer index. Every leadership level and
 * eight of the combat stats have a Temporary twin that the Add and Subtract methods change
 * together with the base value. CreateCharacter picks a random gender, portrait and name, rolls
 * the combat stats through GenerateTempStats, zeroes the leadership levels and bonuses, and fills
 * both point pools from GameData. AddToStat and SubtractFromStat spend and refund skillPoints at
 * the same GameData cost, so each undoes the other.
 */
using System;

/// <summary>
/// The attribute lets serializers that honour it store all the public fields listed below.
/// </summary>
[System.Serializable]
public class PlayerCharacter
{
    /// <summary>
    /// Starts true for every new instance; no method in this class changes it.
    /// </summary>
    public bool initialCharacterStillAlive = true;
    
    /// <summary>
    /// Leaves every field at its default value; CreateCharacter is what fills in a usable
    /// character.
    /// </summary>
    public PlayerCharacter()
    {
    }

    #region Fields

    public string playerName;
    public bool playerMale;
    public int playerPortraitNumber;
    /// <summary>
    /// CreateCharacter sets leadershipPoints from GameData; no code in this class writes
    /// totalLeadershipPoints.
    /// </summary>
    public int leadershipPoints;
    public int totalLeadershipPoints;

    /// <summary>
    /// Base leadership levels. Indices 0–11 of the Add, Subtract and Check methods map to twelve of
    /// them, running from negotiation at 0 to shrewdness at 11. disciplineLevel has no index.
    /// </summary>
    public int crueltyLevel;
    public int mobilizationLevel;
    public int negotiationLevel;
    public int intimidationLevel;
    public int motivationLevel;
    public int greedLevel;
    public int disciplineLevel;
    public int subterfugeLevel;
    public int organizationLevel;
    public int logisticsLevel;
    public int determinationLevel;
    public int charismaLevel;
    public int shrewdnessLevel;

    /// <summary>
    /// Each changes by one together with its base level in AddLeadershipLevel and
    /// SubtractLeadershipLevel. CreateCharacter does not reset these, so they keep whatever values
    /// they held before.
    /// </summary>
    public int crueltyLevelTemporary;
    public int mobilizationLevelTemporary;
    public int negotiationLevelTemporary;
    public int intimidationLevelTemporary;
    public int motivationLevelTemporary;
    public int greedLevelTemporary;
    public int disciplineLevelTemporary;
    public int subterfugeLevelTemporary;
    public int organizationLevelTemporary;
    public int logisticsLevelTemporary;
    public int determinationLevelTemporary;
    public int charismaLevelTemporary;
    public int shrewdnessLevelTemporary;

    /// <summary>
    /// AddToStat spends from this pool and SubtractFromStat refunds it. Neither checks the balance,
    /// so it goes negative if the caller does not test it first.
    /// </summary>
    public int skillPoints;

    public int initiative;
    public int hitPoints;
    public int armorPoints;
    public int stamina;
    public int hitChance;
    public int hitDamage;
    public int criticalChance;
    public int criticalDamage;
    public int blockChance;

    /// <summary>
    /// Changed together with their base stats by AddToStat and SubtractFromStat. GenerateTempStats
    /// writes only the base fields.
    /// </summary>
    public int initiativeTemporary;
    public int hitPointsTemporary;
    public int armorPointsTemporary;
    public int staminaTemporary;
    public int hitChanceTemporary;
    public int hitDamageTemporary;
    public int criticalChanceTemporary;
    public int criticalDamageTemporary;
    
    /// <summary>
    /// CreateCharacter sets these to zero; nothing else in this class changes them.
    /// </summary>
    public int hitPointsBonus;
    public int staminaBonus;
    public int hitChanceBonus;
    public int hitDamageBonus;
    public int criticalChanceBonus;
    public int criticalDamageBonus;
    
    #endregion
    
    #region functions

    /// <summary>
    /// Adds one to the indexed level and its Temporary twin; an index outside 0–11 changes nothing.
    /// This method does not check the cap of 10, which is enforced only in
    /// CheckCanAddLeadershipLevel.
    /// </summary>
    public void AddLeadershipLevel(int _input)
    {
        switch (_input)
        {
            case 0:
                negotiationLevel++;
                negotiationLevelTemporary++;
                break;
            case 1:
                intimidationLevel++;
                intimidationLevelTemporary++;
                break;
            case 2:
                determinationLevel++;
                determinationLevelTemporary++;
                break;
            case 3:
                organizationLevel++;
                organizationLevelTemporary++;
                break;
            case 4:
                logisticsLevel++;
                logisticsLevelTemporary++;
                break;
            case 5:
                subterfugeLevel++;
                subterfugeLevelTemporary++;
                break;
            case 6:
                mobilizationLevel++;
                mobilizationLevelTemporary++;
                break;
            case 7:
                charismaLevel++;
                charismaLevelTemporary++;
                break;
            case 8:
                crueltyLevel++;
                crueltyLevelTemporary++;
                // Only the cruelty case refreshes the header panel, and only once
                // MiscGameData.gameStarted is true; the other levels change without a header
                // update.
                if (Raiders.MiscGameData.gameStarted)
                {
                    HeaderPanel.instance.UpdateStats();
                }
                break;
            case 9:
                motivationLevel++;
                motivationLevelTemporary++;
                break;
            case 10:
                greedLevel++;
                greedLevelTemporary++;
                break;
            case 11:
                shrewdnessLevel++;
                shrewdnessLevelTemporary++;
                break;
        }
    }
    
    /// <summary>
    /// Uses the same index map as AddLeadershipLevel. It applies no lower bound, so a level at 0
    /// becomes -1, and no case refreshes the header.
    /// </summary>
    public void SubtractLeadershipLevel(int _input)
    {
        switch (_input)
        {
            case 0:
                negotiationLevel--;
                negotiationLevelTemporary--;
                break;
            case 1:
                intimidationLevel--;
                intimidationLevelTemporary--;
                break;
            case 2:
                determinationLevel--;
                determinationLevelTemporary--;
                break;
            case 3:
                organizationLevel--;
                organizationLevelTemporary--;
                break;
            case 4:
                logisticsLevel--;
                logisticsLevelTemporary--;
                break;
            case 5:
                subterfugeLevel--;
                subterfugeLevelTemporary--;
                break;
            case 6:
                mobilizationLevel--;
                mobilizationLevelTemporary--;
                break;
            case 7:
                charismaLevel--;
                charismaLevelTemporary--;
                break;
            case 8:
                crueltyLevel--;
                crueltyLevelTemporary--;
                break;
            case 9:
                motivationLevel--;
                motivationLevelTemporary--;
                break;
            case 10:
                greedLevel--;
                greedLevelTemporary--;
                break;
            case 11:
                shrewdnessLevel--;
                shrewdnessLevelTemporary--;
                break;
        }
    }
    
    /// <summary>
    /// Returns false only when the indexed level equals 10; any other value, and any index outside
    /// 0–11, gives true. Example: charismaLevel 9 at index 7 gives true; after one
    /// AddLeadershipLevel(7) the level is 10 and the next check gives false.
    /// </summary>
    public bool CheckCanAddLeadershipLevel(int _input)
    {
        bool _answer = true;
        int _maxStatLevel = 10;
        
        switch (_input)
        {
            case 0:
                if (negotiationLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;

            case 1:
                if (intimidationLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
            case 2:
                if (determinationLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
            case 3:
                if (organizationLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
            case 4:
                if (logisticsLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
            case 5:
                if (subterfugeLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
            case 6:
                if (mobilizationLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
            case 7:
                if (charismaLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
            case 8:
                if (crueltyLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
            case 9:
                if (motivationLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
            case 10:
                if (greedLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
            case 11:
                if (shrewdnessLevel == _maxStatLevel)
                {
                    _answer = false;
                }
                break;
            
        }

        return _answer;
    }
    
    /// <summary>
    /// Indices 0–7 map to initiative, hit points, armor, stamina, hit chance, hit damage, critical
    /// chance and critical damage. Each raises the stat and its Temporary twin by one and subtracts
    /// that stat's GameData cost from skillPoints. blockChance has no index, and an unknown index
    /// changes nothing.
    /// </summary>
    public void AddToStat(int _index)
    {
        switch (_index)
        {
            //add one to initiative
            case 0:
                initiative++;
                initiativeTemporary++;
                skillPoints -= GameData.initiativeCost;
                break;
            
            //add one to hit points
            case 1:
                hitPoints++;
                hitPointsTemporary++;
                skillPoints -= GameData.hitPointCost;
                break;
            
            //add one to armorPoints
            case 2:
                armorPoints++;
                armorPointsTemporary++;
                skillPoints -= GameData.armorCost;
                break;
            
            //add one to stamina
            case 3:
                stamina++;
                staminaTemporary++;
                skillPoints -= GameData.staminaCost;
                break;
            
            //add one to hit chance
            case 4:
                hitChance++;
                hitChanceTemporary++;
                skillPoints -= GameData.hitChanceCost;
                break;
            
            //add one to hit damage
            case 5:
                hitDamage++;
                hitDamageTemporary++;
                skillPoints -= GameData.hitDamageCost;
                break;
            
            //add one to critical chance
            case 6:
                criticalChance++;
                criticalChanceTemporary++;
                skillPoints -= GameData.criticalChanceCost;
                break;
            
            //add one to criticalDamage
            case 7:
                criticalDamage++;
                criticalDamageTemporary++;
                skillPoints -= GameData.criticalDamageCost;
                break;
        }
    }
    
    /// <summary>
    /// Reverses AddToStat for the same index: the stat drops by one and the same cost is refunded.
    /// Example: with 10 skillPoints and a hit point cost of 2, AddToStat(1) leaves 8 and
    /// SubtractFromStat(1) brings it back to 10.
    /// </summary>
    public void SubtractFromStat(int _index)
    {
        switch (_index)
        {
            //subtract one from initiative
            case 0:
                initiative--;
                initiativeTemporary--;
                skillPoints += GameData.initiativeCost;
                break;
            
            //subtract one from hit points
            case 1:
                hitPoints--;
                hitPointsTemporary--;
                skillPoints += GameData.hitPointCost;
                break;
            
            //subtract one from armorPoints
            case 2:
                armorPoints--;
                armorPointsTemporary--;
                skillPoints += GameData.armorCost;
                break;
            
            //subtract one from stamina
            case 3:
                stamina--;
                staminaTemporary--;
                skillPoints += GameData.staminaCost;
                break;
            
            //subtract one from hit chance
            case 4:
                hitChance--;
                hitChanceTemporary--;
                skillPoints += GameData.hitChanceCost;
                break;
            
            //subtract one from hit damage
            case 5:
                hitDamage--;
                hitDamageTemporary--;
                skillPoints += GameData.hitDamageCost;
                break;
            
            //subtract one from critical chance
            case 6:
                criticalChance--;
                criticalChanceTemporary--;
                skillPoints += GameData.criticalChanceCost;
                break;
            
            //subtract one from criticalDamage
            case 7:
                criticalDamage--;
                criticalDamageTemporary--;
                skillPoints += GameData.criticalDamageCost;
                break;
        }
    }
    
    /// <summary>
    /// Rolls new base combat stats. UnityEngine.Random.Range with int arguments excludes the upper
    /// bound, so Range(70, 121) gives 70–120 and Range(0, _localLarge) gives 0 to _localLarge−1.
    /// For example, with statBonusLarge 10, initiative ends up in 70–129. armorPoints, blockChance
    /// and the Temporary fields are not written here.
    /// </summary>
    public void GenerateTempStats()
    {
        int _localSmall = GameData.statBonusSmall;
        int _localLarge = GameData.statBonusLarge;
        int _rand = UnityEngine.Random.Range(70, 121);
        
        initiative = _rand + UnityEngine.Random.Range(0, _localLarge);
        
        _rand = UnityEngine.Random.Range(20, 61);
        // Hit points get the small bonus roll; every other stat that gets a bonus uses the large
        // one.
        hitPoints = _rand + UnityEngine.Random.Range(0, _localSmall);
        
        _rand = UnityEngine.Random.Range(5, 9);
        // Stamina gets no bonus roll, so it always stays in 5–8.
        stamina = _rand;
        
        _rand = UnityEngine.Random.Range(40, 61);
        hitChance = _rand + UnityEngine.Random.Range(0, _localLarge);

        _rand = UnityEngine.Random.Range(10, 21);
        hitDamage = _rand + UnityEngine.Random.Range(0, _localLarge);
        
        _rand = UnityEngine.Random.Range(10, 50);
        // The upper bound of 50 is exclusive, so the base roll is 10–49 before the bonus is added.
        criticalChance = _rand + UnityEngine.Random.Range(0, _localLarge);

        _rand = UnityEngine.Random.Range(5, 11);
        criticalDamage = _rand + UnityEngine.Random.Range(0, _localLarge);
    }

    /// <summary>
    /// Builds a new random character. playerMale must be decided first because it chooses which
    /// portrait array and name list are used.
    /// </summary>
    public void CreateCharacter()
    {
        // Range(0, 2) returns 0 or 1, so each gender is picked with equal odds.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            playerMale = true;
        }
        else
        {
            playerMale = false;
        }

        if (playerMale)
        {
            // The portrait index is drawn from [0, Length) of the matching sprite array, so it is
            // a valid index whenever that array has at least one element.
            playerPortraitNumber = UnityEngine.Random.Range(0, GameSprites.instance.MalePortraits.Length);
            playerName = NameGenerator.MaleNames();
        }
        else
        {
            playerPortraitNumber = UnityEngine.Random.Range(0, GameSprites.instance.FemalePortraits.Length);
            playerName = NameGenerator.FemaleNames();
        }

        // Stats are rolled before the level and bonus resets below; those resets do not touch the
        // rolled fields.
        GenerateTempStats();
        
        //PLAYER LEADERSHIP

        crueltyLevel = 0;
        // All base leadership levels return to 0, including cruelty just above; the Temporary
        // levels keep their earlier values.
        mobilizationLevel = 0;
        negotiationLevel = 0;
        intimidationLevel = 0;
        motivationLevel = 0;
        greedLevel = 0;
        disciplineLevel = 0;
        subterfugeLevel = 0;
        organizationLevel = 0;
        logisticsLevel = 0;
        determinationLevel = 0;
        charismaLevel = 0;
        shrewdnessLevel = 0;
        
        hitPointsBonus = 0;
        staminaBonus = 0;
        hitChanceBonus = 0;
        hitDamageBonus = 0;
        criticalChanceBonus = 0;
        criticalDamageBonus = 0;

        // Both point pools start from GameData constants and replace any earlier balance.
        leadershipPoints = GameData.playerLeadershipPointsStart;
        skillPoints = GameData.playerSkillPointsStart;
    }

    #endregion
}
