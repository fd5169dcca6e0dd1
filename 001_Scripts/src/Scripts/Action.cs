/// <summary>
/// Turns a numeric action id into a preset bundle of costs and flags, and builds the display text
/// for that action. The constructor stores the id and at once calls CreateAction, which walks a
/// chain of if blocks, fills the matching preset and returns. An id with no block leaves every
/// field at its default. GetName and GetActionDescription map the same ids to GameText strings.
/// ActionCooldown and ActionReset handle the per-use state that CreateAction never sets.
/// GetPercentage and GetDamage read the static Combat.AttackingUnit on each call, so they need an
/// attacking unit to be set first.
/// </summary>
[System.Serializable]
public class Action
{
    /// <summary>
    /// The key for every lookup in this class. It selects the preset block in CreateAction and the
    /// switch case in GetName and GetActionDescription. The ids handled are 0–6, then groups
    /// starting at 100, 120, 140, 160, 180, 200, 220, 240, 300, 310 and 320, then 400, 500, 501,
    /// 600, 601, 1000 and 1001.
    /// </summary>
    public int actionNumber;

    /// <summary>
    /// Group index written by CreateAction, ranging from 0 to 12. Each block of ids shares one
    /// value: for example, 100–103 give 1, 180–184 give 5, and 400, 500, 501, 600, 601, 1000 and
    /// 1001 all give 12.
    /// </summary>
    public int actionType;
    /// <summary>
    /// Position of the action inside its group, counted from 0 in most groups (for example, 183
    /// gives 3). In group 12 the values are assigned one by one: 500 gives 0, 501 gives 1, 400
    /// gives 4, 600 gives 5, 601 gives 6, 1000 gives 7 and 1001 gives 8.
    /// </summary>
    public int actionIcon;

    /// <summary>
    /// Set by every preset, either to a literal 0 or 1 or to GameData.actionStaminaCostSmall or
    /// GameData.actionStaminaCostLarge. For example, the 120 and 160 groups and 200–203 use the
    /// large constant, while 204 uses the small one.
    /// </summary>
    public int actionStaminaCost;
    /// <summary>
    /// Nonzero only in the 180 and 200 groups. Actions 181 and 201 cost 3, and 180, 182, 183, 200,
    /// 202 and 203 cost 1. Actions 184 and 204 never assign it, so it stays 0 for them.
    /// </summary>
    public int actionAmmoCost;
    /// <summary>
    /// No preset sets this flag; ActionReset clears it back to false.
    /// </summary>
    public bool actionOneTimeWasUsed;
    /// <summary>
    /// Remaining turns of cooldown. ActionCooldown counts it down and ActionReset zeroes it;
    /// nothing in this class raises it.
    /// </summary>
    public int actionCooldown;

    /// <summary>
    /// Every preset assigns this flag, either true or false, unlike the flags below it, which are
    /// only ever set to true.
    /// </summary>
    public bool actionRequiresTarget;
    /// <summary>
    /// Gates GetPercentage: when this flag is false, that method returns an empty string for the
    /// action.
    /// </summary>
    public bool actionIsAttack;
    /// <summary>
    /// Gates GetDamage the same way; some attacks, such as 101, 103 and 142, are attacks without
    /// this flag, so they show a hit chance but no damage.
    /// </summary>
    public bool actionIsDamage;
    /// <summary>
    /// Set only by actions 1000 and 1001.
    /// </summary>
    public bool actionForbidden;
    /// <summary>
    /// Set by 121, 161, 201, 244, 1000 and 1001. For attacks, GetPercentage checks this flag last,
    /// so it forces the text to 100%.
    /// </summary>
    public bool actionScatterAttack;
    public bool actionHealing;
    public bool actionStaminaBuff;

    /// <summary>
    /// Needs no other setup: the preset is filled before the constructor returns, so the costs and
    /// flags can be read straight away.
    /// </summary>
    public Action(int _actionNumber)
    {
        actionNumber = _actionNumber;

        CreateAction();
    }

    /// <summary>
    /// Each matching block assigns its fields and returns, so only the first block whose id matches
    /// runs. A block writes only the fields it lists and never clears the others. If actionNumber
    /// changes and this method runs again on the same object, a flag left true by the earlier
    /// preset stays true. An unknown id changes nothing, so a new object keeps zero costs and false
    /// flags.
    /// </summary>
    public void CreateAction()
    {
        // Action 0 is the basic targeted damaging attack of group 0, paid with the small stamina
        // constant.
        if (actionNumber == 0)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 0;
            actionIcon = 0;

            return;
        }

        // Actions 1 and 4–6 share the same shape: a literal cost of 1, no target and no extra
        // flags.
        if (actionNumber == 1)
        {
            actionStaminaCost = 1;

            actionRequiresTarget = false;

            actionType = 0;
            actionIcon = 1;

            return;
        }

        // Action 2 costs no stamina and only sets the stamina-buff flag.
        if (actionNumber == 2)
        {
            actionStaminaCost = 0;

            actionRequiresTarget = false;
            actionStaminaBuff = true;

            actionType = 0;
            actionIcon = 2;

            return;
        }

        // Action 3 is the healing preset of group 0 and costs 1.
        if (actionNumber == 3)
        {
            actionStaminaCost = 1;

            actionRequiresTarget = false;
            actionHealing = true;

            actionType = 0;
            actionIcon = 3;

            return;
        }

        if (actionNumber == 4)
        {
            actionStaminaCost = 1;

            actionRequiresTarget = false;

            actionType = 0;
            actionIcon = 4;

            return;
        }

        if (actionNumber == 5)
        {
            actionStaminaCost = 1;

            actionRequiresTarget = false;

            actionType = 0;
            actionIcon = 5;

            return;
        }

        if (actionNumber == 6)
        {
            actionStaminaCost = 1;

            actionRequiresTarget = false;

            actionType = 0;
            actionIcon = 6;

            return;
        }

        // Group 1 (100–103) uses the small cost throughout. Only 100 and 102 carry the damage
        // flag; 101 and 103 are attacks without it.
        if (actionNumber == 100)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 1;
            actionIcon = 0;

            return;
        }

        if (actionNumber == 101)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;

            actionType = 1;
            actionIcon = 1;

            return;
        }

        if (actionNumber == 102)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 1;
            actionIcon = 2;

            return;
        }

        if (actionNumber == 103)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;

            actionType = 1;
            actionIcon = 3;

            return;
        }

        // Group 2 (120–123) switches to the large cost constant.
        if (actionNumber == 120)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 2;
            actionIcon = 0;

            return;
        }

        // Action 121 is the first scatter attack; GetPercentage shows it as a sure hit.
        if (actionNumber == 121)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionScatterAttack = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 2;
            actionIcon = 1;

            return;
        }

        // Action 122 needs no target and sets no attack flag, so both display methods return empty
        // text for it.
        if (actionNumber == 122)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = false;

            actionType = 2;
            actionIcon = 2;

            return;
        }

        if (actionNumber == 123)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 2;
            actionIcon = 3;

            return;
        }

        // Group 3 (140–143) mirrors group 1 with the small cost. Here 141 also carries the damage
        // flag, while 142 and 143 do not.
        if (actionNumber == 140)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 3;
            actionIcon = 0;

            return;
        }

        if (actionNumber == 141)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 3;
            actionIcon = 1;

            return;
        }

        if (actionNumber == 142)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;

            actionType = 3;
            actionIcon = 2;

            return;
        }

        if (actionNumber == 143)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;

            actionType = 3;
            actionIcon = 3;

            return;
        }

        // Group 4 (160–163) mirrors group 2 with the large cost. Action 161 is the scatter
        // variant.
        if (actionNumber == 160)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 4;
            actionIcon = 0;

            return;
        }

        if (actionNumber == 161)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionScatterAttack = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 4;
            actionIcon = 1;

            return;
        }

        if (actionNumber == 162)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 4;
            actionIcon = 2;

            return;
        }

        if (actionNumber == 163)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionIsAttack = true;

            actionType = 4;
            actionIcon = 3;

            return;
        }

        // Group 5 (180–184) is the first to spend ammo on top of stamina.
        if (actionNumber == 180)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionAmmoCost = 1;

            actionType = 5;
            actionIcon = 0;

            return;
        }

        if (actionNumber == 181)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;

            actionAmmoCost = 3;

            actionType = 5;
            actionIcon = 1;

            return;
        }

        if (actionNumber == 182)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;

            actionAmmoCost = 1;

            actionType = 5;
            actionIcon = 2;

            return;
        }

        if (actionNumber == 183)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;
            
            actionAmmoCost = 1;

            actionType = 5;
            actionIcon = 3;

            return;
        }

        // Action 184 sets no ammo cost, so it keeps the default 0.
        if (actionNumber == 184)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 5;
            actionIcon = 4;

            return;
        }

        // Group 6 (200–204) pairs ammo with the large cost. Action 204 uses the small cost and no
        // ammo.
        if (actionNumber == 200)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionAmmoCost = 1;

            actionType = 6;
            actionIcon = 0;

            return;
        }

        if (actionNumber == 201)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionScatterAttack = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionAmmoCost = 3;

            actionType = 6;
            actionIcon = 1;

            return;
        }

        if (actionNumber == 202)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionAmmoCost = 1;

            actionType = 6;
            actionIcon = 2;

            return;
        }

        if (actionNumber == 203)
        {
            actionStaminaCost = GameData.actionStaminaCostLarge;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionAmmoCost = 1;

            actionType = 6;
            actionIcon = 3;

            return;
        }

        if (actionNumber == 204)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 6;
            actionIcon = 4;

            return;
        }

        // Action 220 needs a target but sets neither attack flag, so GetPercentage and GetDamage
        // return empty text for it.
        if (actionNumber == 220)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;

            actionType = 7;
            actionIcon = 0;

            return;
        }

        if (actionNumber == 221)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;

            actionType = 7;
            actionIcon = 1;

            return;
        }

        // Group 8 mixes healing (240), a targeted action (241), a stamina buff (242), a plain
        // action (243) and a scatter action without a target (244).
        if (actionNumber == 240)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;
            actionHealing = true;

            actionType = 8;
            actionIcon = 0;

            return;
        }

        if (actionNumber == 241)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;

            actionType = 8;
            actionIcon = 1;

            return;
        }

        if (actionNumber == 242)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;
            actionStaminaBuff = true;

            actionType = 8;
            actionIcon = 2;

            return;
        }

        if (actionNumber == 243)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;

            actionType = 8;
            actionIcon = 3;

            return;
        }

        if (actionNumber == 244)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;
            actionScatterAttack = true;

            actionType = 8;
            actionIcon = 4;

            return;
        }

        // Group 9 (300–303) holds four presets that differ only in icon.
        if (actionNumber == 300)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;

            actionType = 9;
            actionIcon = 0;

            return;
        }

        if (actionNumber == 301)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;

            actionType = 9;
            actionIcon = 1;

            return;
        }

        if (actionNumber == 302)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;

            actionType = 9;
            actionIcon = 2;

            return;
        }

        if (actionNumber == 303)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;

            actionType = 9;
            actionIcon = 3;

            return;
        }

        // Group 10 starts with an untargeted action (310), followed by three targeted attacks
        // (311–313).
        if (actionNumber == 310)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;

            actionType = 10;
            actionIcon = 0;

            return;
        }

        if (actionNumber == 311)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 10;
            actionIcon = 1;

            return;
        }

        if (actionNumber == 312)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;

            actionType = 10;
            actionIcon = 2;

            return;
        }

        if (actionNumber == 313)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;

            actionType = 10;
            actionIcon = 3;

            return;
        }

        // Group 11 (320–323) holds untargeted support actions: a stamina buff, two heals and one
        // plain action.
        if (actionNumber == 320)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;
            actionStaminaBuff = true;

            actionType = 11;
            actionIcon = 0;

            return;
        }

        if (actionNumber == 321)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;
            actionHealing = true;

            actionType = 11;
            actionIcon = 1;

            return;
        }

        if (actionNumber == 322)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;

            actionType = 11;
            actionIcon = 2;

            return;
        }

        if (actionNumber == 323)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;
            actionHealing = true;

            actionType = 11;
            actionIcon = 3;

            return;
        }

        // Action 400 is a damaging attack with a literal cost of 1. GetPercentage shows the
        // heavy-attack penalty constant for it in place of a hit chance.
        if (actionNumber == 400)
        {
            actionStaminaCost = 1;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 12;
            actionIcon = 4;

            return;
        }

        if (actionNumber == 500)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = false;

            actionType = 12;
            actionIcon = 0;

            return;
        }

        // Actions 501 and 601 cost no stamina.
        if (actionNumber == 501)
        {
            actionStaminaCost = 0;

            actionRequiresTarget = false;

            actionType = 12;
            actionIcon = 1;

            return;
        }

        if (actionNumber == 600)
        {
            actionStaminaCost = GameData.actionStaminaCostSmall;

            actionRequiresTarget = true;
            actionIsAttack = true;

            actionType = 12;
            actionIcon = 5;

            return;
        }

        if (actionNumber == 601)
        {
            actionStaminaCost = 0;

            actionRequiresTarget = true;
            actionIsAttack = true;
            actionIsDamage = true;

            actionType = 12;
            actionIcon = 6;

            return;
        }

        // Actions 1000 and 1001 are the only presets marked forbidden. Both are free, untargeted
        // scatter actions.
        if (actionNumber == 1000)
        {
            actionStaminaCost = 0;

            actionRequiresTarget = false;
            actionScatterAttack = true;

            actionForbidden = true;

            actionType = 12;
            actionIcon = 7;

            return;
        }

        if (actionNumber == 1001)
        {
            actionStaminaCost = 0;

            actionRequiresTarget = false;
            actionScatterAttack = true;

            actionForbidden = true;

            actionType = 12;
            actionIcon = 8;

            return;
        }
    }

    /// <summary>
    /// Counts the cooldown down by one per call and stops at zero. For example, a value of 2 goes
    /// to 1, then 0, then stays 0. The loop stops only at exactly zero.
    /// </summary>
    public void ActionCooldown()
    {
        if (actionCooldown == 0)
        {
            return;
        }

        actionCooldown--;
    }

    /// <summary>
    /// Clears the per-use state only. Costs and flags from CreateAction stay as they were.
    /// </summary>
    public void ActionReset()
    {
        actionCooldown = 0;
        actionOneTimeWasUsed = false;
    }

    /// <summary>
    /// Returns the GameText name for the current id. The cases match the ids in CreateAction; any
    /// other id falls through the switch and returns the empty initial value.
    /// </summary>
    public string GetName()
    {
        string actionName = "";

        switch (actionNumber)
        {
            case 0: { actionName = GameText.action0; } break;
            case 1: { actionName = GameText.action1; } break;
            case 2: { actionName = GameText.action2; } break;
            case 3: { actionName = GameText.action3; } break;
            case 4: { actionName = GameText.action4; } break;
            case 5: { actionName = GameText.action5; } break;
            case 6: { actionName = GameText.action6; } break;

            case 100: { actionName = GameText.action100; } break;
            case 101: { actionName = GameText.action101; } break;
            case 102: { actionName = GameText.action102; } break;
            case 103: { actionName = GameText.action103; } break;

            case 120: { actionName = GameText.action120; } break;
            case 121: { actionName = GameText.action121; } break;
            case 122: { actionName = GameText.action122; } break;
            case 123: { actionName = GameText.action123; } break;

            case 140: { actionName = GameText.action140; } break;
            case 141: { actionName = GameText.action141; } break;
            case 142: { actionName = GameText.action142; } break;
            case 143: { actionName = GameText.action143; } break;

            case 160: { actionName = GameText.action160; } break;
            case 161: { actionName = GameText.action161; } break;
            case 162: { actionName = GameText.action162; } break;
            case 163: { actionName = GameText.action163; } break;
            
            case 180: { actionName = GameText.action180; } break;
            case 181: { actionName = GameText.action181; } break;
            case 182: { actionName = GameText.action182; } break;
            case 183: { actionName = GameText.action183; } break;
            case 184: { actionName = GameText.action184; } break;

            case 200: { actionName = GameText.action200; } break;
            case 201: { actionName = GameText.action201; } break;
            case 202: { actionName = GameText.action202; } break;
            case 203: { actionName = GameText.action203; } break;
            case 204: { actionName = GameText.action204; } break;

            case 220: { actionName = GameText.action220; } break;
            case 221: { actionName = GameText.action221; } break;

            case 240: { actionName = GameText.action240; } break;
            case 241: { actionName = GameText.action241; } break;
            case 242: { actionName = GameText.action242; } break;
            case 243: { actionName = GameText.action243; } break;
            case 244: { actionName = GameText.action244; } break;

            case 300: { actionName = GameText.action300; } break;
            case 301: { actionName = GameText.action301; } break;
            case 302: { actionName = GameText.action302; } break;
            case 303: { actionName = GameText.action303; } break;

            case 310: { actionName = GameText.action310; } break;
            case 311: { actionName = GameText.action311; } break;
            case 312: { actionName = GameText.action312; } break;
            case 313: { actionName = GameText.action313; } break;

            case 320: { actionName = GameText.action320; } break;
            case 321: { actionName = GameText.action321; } break;
            case 322: { actionName = GameText.action322; } break;
            case 323: { actionName = GameText.action323; } break;

            case 400: { actionName = GameText.action400; } break;
            case 500: { actionName = GameText.action500; } break;
            case 501: { actionName = GameText.action501; } break;
            case 600: { actionName = GameText.action600; } break;
            case 601: { actionName = GameText.action601; } break;

            case 1000: { actionName = GameText.action1000; } break;
            case 1001: { actionName = GameText.action1001; } break;
        }

        return actionName;
    }

    /// <summary>
    /// Same lookup as GetName, but it reads the GameText description fields. An unlisted id also
    /// returns the empty string.
    /// </summary>
    public string GetActionDescription()
    {
        string actionDesc = "";

        switch (actionNumber)
        {
            case 0: { actionDesc = GameText.actionDesc0; } break;
            case 1: { actionDesc = GameText.actionDesc1; } break;
            case 2: { actionDesc = GameText.actionDesc2; } break;
            case 3: { actionDesc = GameText.actionDesc3; } break;
            case 4: { actionDesc = GameText.actionDesc4; } break;
            case 5: { actionDesc = GameText.actionDesc5; } break;
            case 6: { actionDesc = GameText.actionDesc6; } break;

            case 100: { actionDesc = GameText.actionDesc100; } break;
            case 101: { actionDesc = GameText.actionDesc101; } break;
            case 102: { actionDesc = GameText.actionDesc102; } break;
            case 103: { actionDesc = GameText.actionDesc103; } break;

            case 120: { actionDesc = GameText.actionDesc120; } break;
            case 121: { actionDesc = GameText.actionDesc121; } break;
            case 122: { actionDesc = GameText.actionDesc122; } break;
            case 123: { actionDesc = GameText.actionDesc123; } break;

            case 140: { actionDesc = GameText.actionDesc140; } break;
            case 141: { actionDesc = GameText.actionDesc141; } break;
            case 142: { actionDesc = GameText.actionDesc142; } break;
            case 143: { actionDesc = GameText.actionDesc143; } break;

            case 160: { actionDesc = GameText.actionDesc160; } break;
            case 161: { actionDesc = GameText.actionDesc161; } break;
            case 162: { actionDesc = GameText.actionDesc162; } break;
            case 163: { actionDesc = GameText.actionDesc163; } break;

            case 180: { actionDesc = GameText.actionDesc180; } break;
            case 181: { actionDesc = GameText.actionDesc181; } break;
            case 182: { actionDesc = GameText.actionDesc182; } break;
            case 183: { actionDesc = GameText.actionDesc183; } break;
            case 184: { actionDesc = GameText.actionDesc184; } break;

            case 200: { actionDesc = GameText.actionDesc200; } break;
            case 201: { actionDesc = GameText.actionDesc201; } break;
            case 202: { actionDesc = GameText.actionDesc202; } break;
            case 203: { actionDesc = GameText.actionDesc203; } break;
            case 204: { actionDesc = GameText.actionDesc204; } break;

            case 220: { actionDesc = GameText.actionDesc220; } break;
            case 221: { actionDesc = GameText.actionDesc221; } break;

            case 240: { actionDesc = GameText.actionDesc240; } break;
            case 241: { actionDesc = GameText.actionDesc241; } break;
            case 242: { actionDesc = GameText.actionDesc242; } break;
            case 243: { actionDesc = GameText.actionDesc243; } break;
            case 244: { actionDesc = GameText.actionDesc244; } break;

            case 300: { actionDesc = GameText.actionDesc300; } break;
            case 301: { actionDesc = GameText.actionDesc301; } break;
            case 302: { actionDesc = GameText.actionDesc302; } break;
            case 303: { actionDesc = GameText.actionDesc303; } break;

            case 310: { actionDesc = GameText.actionDesc310; } break;
            case 311: { actionDesc = GameText.actionDesc311; } break;
            case 312: { actionDesc = GameText.actionDesc312; } break;
            case 313: { actionDesc = GameText.actionDesc313; } break;

            case 320: { actionDesc = GameText.actionDesc320; } break;
            case 321: { actionDesc = GameText.actionDesc321; } break;
            case 322: { actionDesc = GameText.actionDesc322; } break;
            case 323: { actionDesc = GameText.actionDesc323; } break;

            case 400: { actionDesc = GameText.actionDesc400; } break;
            case 500: { actionDesc = GameText.actionDesc500; } break;
            case 501: { actionDesc = GameText.actionDesc501; } break;
            case 600: { actionDesc = GameText.actionDesc600; } break;
            case 601: { actionDesc = GameText.actionDesc601; } break;

            case 1000: { actionDesc = GameText.actionDesc1000; } break;
            case 1001: { actionDesc = GameText.actionDesc1001; } break;
        }

        return actionDesc;
    }

    /// <summary>
    /// Builds the hit-chance prefix "(N%) ■ " for attack actions. The checks below run in order,
    /// and each one that matches overwrites the text, so the last match wins. For example, if
    /// GetHitChance returned 70 and heavyAttackPenaltySmall were 10, action 100 would show "(60%) ■
    /// ". Action 121 would still end at "(100%) ■ " because the scatter check comes last.
    /// </summary>
    public string GetPercentage()
    {
        string additionalText = "";

        // Non-attack actions skip every rule and return the empty string.
        if (actionIsAttack)
        {
            // Default for attacks with no special rule: the attacking unit's current hit chance,
            // read when this method is called.
            additionalText = "(" + Combat.AttackingUnit.GetHitChance() + "%) ■ ";

            // For 400 the text is the penalty constant itself, not a value subtracted from the hit
            // chance.
            if (actionNumber == 400)
            {
                additionalText = "(" + GameData.heavyAttackPenaltySmall + "%) ■ ";
            }

            // Heavier attacks show the hit chance lowered by the small penalty constant.
            if 
            (
                actionNumber == 100 || actionNumber == 102 || actionNumber == 120 || 
                actionNumber == 140 || actionNumber == 160 || actionNumber == 180 || 
                actionNumber == 200 || actionNumber == 202
            )
            {
                additionalText = "(" + (Combat.AttackingUnit.GetHitChance() - GameData.heavyAttackPenaltySmall) + "%) ■ ";
            }

            // Actions 123, 162 and 203 subtract the large penalty constant in place of the small
            // one.
            if
            (
                actionNumber == 123 || actionNumber == 162 || actionNumber == 203
            )
            {
                additionalText = "(" + (Combat.AttackingUnit.GetHitChance() - GameData.heavyAttackPenaltyLarge) + "%) ■ ";
            }

            // Action 163 is an attack, but this blanks its percentage text entirely unless a later
            // check matches.
            if
            (
                actionNumber == 163
            )
            {
                additionalText = "";
            }

            // Ids listed here always show 100%, whatever the unit's hit chance, because this check
            // runs after the penalty checks.
            if 
            (
                actionNumber == 6   || 
                actionNumber == 103 || 
                actionNumber == 121 || actionNumber == 142 || actionNumber == 143 || 
                actionNumber == 161 || 
                actionNumber == 181 || actionNumber == 182 || actionNumber == 183 || 
                actionNumber == 220 || 
                actionNumber == 241 ||     
                actionNumber == 600
            )
            {
                additionalText = "(100%) ■ ";
            }

            // Checked last, so any scatter attack shows 100% regardless of the rules above. Action
            // 201 gets its 100% only from this check.
            if (actionScatterAttack)
            {
                additionalText = "(100%) ■ ";
            }
        }

        return additionalText;
    }

    /// <summary>
    /// Builds the damage prefix "(N Damage) ■ " for damaging actions, using the same
    /// last-match-wins order as GetPercentage. Halving uses integer division, so a hit damage of 13
    /// shows 6.
    /// </summary>
    public string GetDamage()
    {
        string additionalText = "";

        // Actions without the damage flag skip every rule and return the empty string.
        if (actionIsDamage)
        {
            // Default for damaging actions: the attacking unit's current hit damage.
            additionalText = "(" + Combat.AttackingUnit.GetHitDamage() + " Damage) ■ ";

            // Adds the small heavy-attack bonus to the base damage for 100, 140 and 180.
            if 
            (
                actionNumber == 100 || actionNumber == 140 || actionNumber == 180
            )
            {
                additionalText = "(" + (Combat.AttackingUnit.GetHitDamage() + GameData.heavyAttackBonusSmall) + " Damage) ■ ";
            }

            // Adds the medium bonus for 120, 160 and 200.
            if
            (
                actionNumber == 120 || actionNumber == 160 || actionNumber == 200
            )
            {
                additionalText = "(" + (Combat.AttackingUnit.GetHitDamage() + GameData.heavyAttackBonusMedium) + " Damage) ■ ";
            }

            // Adds the large bonus for 162 and 203.
            if
            (
                actionNumber == 162 || actionNumber == 203
            )
            {
                additionalText = "(" + (Combat.AttackingUnit.GetHitDamage() + GameData.heavyAttackBonusLarge) + " Damage) ■ ";
            }

            // Halves the base damage for this pair of ids.
            if
            (
                actionNumber == 101 || actionNumber == 141
            )
            {
                additionalText = "(" + (Combat.AttackingUnit.GetHitDamage() / 2) + " Damage) ■ ";
            }

            // Scatter attacks in this list also show half the base damage. For example, a hit
            // damage of 12 shows "(6 Damage) ■ ".
            if
            (
                actionNumber == 121 || actionNumber == 161 || actionNumber == 201
            )
            {
                additionalText = "(" + (Combat.AttackingUnit.GetHitDamage() / 2) + " Damage) ■ ";
            }

            // Subtracts the damage of the weapon at index 0 of WeaponEquipped, so that list must
            // have at least one entry here. For example, a hit damage of 12 and a weapon damage of
            // 5 show 7.
            if
            (
                actionNumber == 204 || actionNumber == 184 || actionNumber == 601
            )
            {
                additionalText = "(" + (Combat.AttackingUnit.GetHitDamage() - Combat.AttackingUnit.WeaponEquipped[0].GetWeaponDamage()) + " Damage) ■ ";
            }

            // Action 601 matched the previous check too. This check must stay after it so that its
            // halved value wins: with the same numbers, (12 − 5) / 2 gives 3.
            if
            (
                actionNumber == 601
            )
            {
                additionalText = "(" + ((Combat.AttackingUnit.GetHitDamage() - Combat.AttackingUnit.WeaponEquipped[0].GetWeaponDamage()) / 2) + " Damage) ■ ";
            }
        }

        return additionalText;
    }
}
