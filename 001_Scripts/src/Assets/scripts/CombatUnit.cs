/*
 * Drives the on-screen figure of one combat unit: it answers the human player's mouse hover and
 * clicks, and swaps pose objects and sprites to show the unit idle, attacking, hurt or blocking,
 * with separate single-sprite poses for animals. Each pose-building method first hides every pose
 * root through ResetGameObjects and recomputes weaponType from the first equipped weapon. It then
 * activates one pose root and fills that pose's body and weapon renderers. Last, it redraws head,
 * accessory, helmet and shield across all pose layers. Choices come from the held Unit and from
 * static Combat state such as the turn flags and the selected action. Status icons, speech
 * bubbles, action text and the red tint are separate calls that leave the pose alone.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static Raiders;

/// <summary>
/// Each pose group in the inspector repeats the same head, accessory, helmet, body and weapon
/// layers. That way the Assign methods can paint the same gear into whichever pose is shown, and
/// switching poses only means toggling pose roots.
/// </summary>
public class CombatUnit : MonoBehaviour
{
    /// <summary>
    /// When set, AssignHead hides the idle and 1H melee hurt heads, and AssignArmorToBody swaps in
    /// the human-shield body for pose codes 0 and 10. These are the same two poses whose heads are
    /// hidden.
    /// </summary>
    public bool isHumanShield;
    [Header ("Misc")]
    public Unit UnitContained;
    public Text UnitName;
    /// <summary>
    /// Pose code written by DetermineWeaponType: 0 melee one-handed, 1 melee two-handed, 2 ranged
    /// one-handed, 3 ranged two-handed, 4 no weapon. Codes 0 to 3 are only set when WeaponEquipped
    /// has at least one entry, which the pose methods rely on when they read index 0.
    /// </summary>
    public int weaponType;
    public HealthBar UnitHealthBar;
    public Image CasualtyImage;
    /// <summary>
    /// Swing-trail overlays for melee attacks. AssignAttackSprites turns all three off and then
    /// turns on at most one, chosen by the weapon's item number.
    /// </summary>
    public SpriteRenderer MotionSmallOneHanded;
    public SpriteRenderer MotionMediumOneHanded;
    public SpriteRenderer MotionLargeOneHanded;
    [Header ("Status Bar")]
    public GameObject StatusBar;
    [Header("Status Icons")]
    public Image StunnedIcon;
    public Image BleedingIcon;
    public Image StaminaIcon;
    public Image BlockIcon;
    public Image SuppressedIcon;
    public Image ArmorWreckedIcon;
    public Image StrengthInNumbersIcon;
    public Image HarshLanguageIcon;
    [Header("Speech And Action Text")]
    public SpeechBubble UnitSpeechBubble;
    public Text ActionText;
    /// <summary>
    /// Visible only while an enemy is hovered with an action selected. ShowHitChance writes the
    /// percentage; OnMouseExit, OnMouseDown and the early-return path of OnMouseOver's caller state
    /// hide it.
    /// </summary>
    public TextMeshProUGUI HitChanceLabel;
    [Header ("Game Objects")]
    public GameObject IdleState;
    public GameObject IdleAnimalState;
    public GameObject Melee1hAttack;
    public GameObject Melee2hAttack;    
    public GameObject Ranged1hAttack;
    public GameObject Ranged2hAttack;
    public GameObject AttackAnimal;
    public GameObject Melee1hHurt;
    public GameObject Melee2hHurt;    
    public GameObject Ranged1hHurt;
    public GameObject Ranged2hHurt;
    public GameObject HurtAnimal;
    [Header("Idle Sprites")]
    public SpriteRenderer HeadIdle;
    public SpriteRenderer AccessoryIdle;
    public SpriteRenderer HelmetIdle;
    public SpriteRenderer BodyIdle;
    public SpriteRenderer WeaponIdle;
    public SpriteRenderer ShieldIdle;
    public SpriteRenderer BodyAnimalIdle;
    [Header("Attack Melee 1H Sprites")]
    public SpriteRenderer Head1hMeleeAttack;
    public SpriteRenderer Accessory1hMeleeAttack;
    public SpriteRenderer Helmet1hMeleeAttack;
    public SpriteRenderer Body1hMeleeAttack;
    public SpriteRenderer Weapon1hMeleeAttack;
    public SpriteRenderer Shield1hMeleeAttack;
    /// <summary>
    /// Shown during a 1H melee attack only when AssignAttackSprites receives _blocking as true. The
    /// 2H counterpart below follows the same rule for two-handed melee.
    /// </summary>
    public SpriteRenderer BlockImpact1HWeapon;
    [Header("Attack Melee 2H Sprites")]
    public SpriteRenderer Head2hMeleeAttack;
    public SpriteRenderer Accessory2hMeleeAttack;
    public SpriteRenderer Helmet2hMeleeAttack;
    public SpriteRenderer Body2hMeleeAttack;
    public SpriteRenderer Weapon2hMeleeAttack;
    public SpriteRenderer BlockImpact2HWeapon;
    [Header("Attack Ranged 1H Sprites")]
    public SpriteRenderer Head1hRangedAttack;
    public SpriteRenderer Accessory1hRangedAttack;
    public SpriteRenderer Helmet1hRangedAttack;
    public SpriteRenderer Body1hRangedAttack;
    public SpriteRenderer Weapon1hRangedAttack;
    /// <summary>
    /// Two flash variants for the 1H ranged attack. Which one lights, if any, depends on the
    /// weapon's item number and the selected action.
    /// </summary>
    public SpriteRenderer MuzzleFlashPistol;
    public SpriteRenderer MuzzleFlashPistolTwo;
    /// <summary>
    /// Grouped with the ranged 1H attack layers, but it is switched off by AssignShield and on by
    /// AssignShieldBlock unless the block is a bash.
    /// </summary>
    public SpriteRenderer ShieldImpact;
    [Header("Attack Ranged 2H Sprites")]
    public SpriteRenderer Head2hRangedAttack;
    public SpriteRenderer Accessory2hRangedAttack;
    public SpriteRenderer Helmet2hRangedAttack;
    public SpriteRenderer Body2hRangedAttack;
    public SpriteRenderer Weapon2hRangedAttack;
    /// <summary>
    /// Three flash variants for the 2H ranged attack, one per listed rifle item number. Any other
    /// item number shows none of them.
    /// </summary>
    public SpriteRenderer MuzzleFlashRifle;
    public SpriteRenderer MuzzleFlashRifleM1;
    public SpriteRenderer MuzzleFlashRifleLee; 
    [Header("Hurt Melee 1H Sprites")]
    public SpriteRenderer Head1hMeleeHurt;
    public SpriteRenderer Accessory1hMeleeHurt;
    public SpriteRenderer Helmet1hMeleeHurt;
    public SpriteRenderer Body1hMeleeHurt;
    public SpriteRenderer Weapon1hMeleeHurt;
    public SpriteRenderer Shield1hMeleeHurt;
    /// <summary>
    /// Blood overlays. Spatter is used for ranged hits and hits with no attacking unit; a swipe is
    /// used for melee hits. Each hurt group below has the same pair.
    /// </summary>
    public SpriteRenderer Melee1hBloodSwipe;
    public SpriteRenderer Melee1hBloodSpatter;
    [Header("Hurt Melee 2H Sprites")]
    public SpriteRenderer Head2hMeleeHurt;
    public SpriteRenderer Accessory2hMeleeHurt;
    public SpriteRenderer Helmet2hMeleeHurt;
    public SpriteRenderer Body2hMeleeHurt;
    public SpriteRenderer Weapon2hMeleeHurt;
    public SpriteRenderer Melee2hBloodSwipe;
    public SpriteRenderer Melee2hBloodSpatter;
    [Header("Hurt Ranged 1H Sprites")]
    public SpriteRenderer Head1hRangedHurt;
    public SpriteRenderer Accessory1hRangedHurt;
    public SpriteRenderer Helmet1hRangedHurt;
    public SpriteRenderer Body1hRangedHurt;
    public SpriteRenderer Weapon1hRangedHurt;
    public SpriteRenderer Ranged1hBloodSwipe;
    public SpriteRenderer Ranged1hBloodSpatter;
    [Header("Hurt Ranged 2H Sprites")]
    public SpriteRenderer Head2hRangedHurt;
    public SpriteRenderer Accessory2hRangedHurt;
    public SpriteRenderer Helmet2hRangedHurt;
    public SpriteRenderer Body2hRangedHurt;
    public SpriteRenderer Weapon2hRangedHurt;
    public SpriteRenderer Ranged2hBloodSwipe;
    public SpriteRenderer Ranged2hBloodSpatter;
    [Header("Attack Animal")]
    public SpriteRenderer AttackAnimalBody;
    [Header("Hurt Animal")]
    public SpriteRenderer HurtAnimalBody;
    public SpriteRenderer AnimalBloodSwipe;
    public SpriteRenderer AnimalBloodSpatter;
    [Header("Casing")]
    public SpriteRenderer PistolCasing;
    public SpriteRenderer RifleCasing;
    [Header("Slot")]
    public SpriteRenderer UnitSlot;
    [Header("Shadow")]
    public SpriteRenderer UnitShadow;
    public SpriteRenderer Explosion;

    /// <summary>
    /// Unity calls this when the unit's collider is clicked. Outside the human player's active,
    /// unfinished combat turn, or before an action is chosen, it only hides the hit chance label.
    /// Clicks on player-owned units do nothing.
    /// </summary>
    void OnMouseDown()
    {        
        if(!Combat.humanTurn || !Combat.combatStarted || Combat.combatOver || !Combat.actionSelected)
        {
            HitChanceLabel.gameObject.SetActive(false);
            return;
        }
        if(!UnitContained.isPlayerOwned)
        {
            // The enemy is stored as Combat's defender before CheckIfTargetValid runs, which takes
            // no argument. The unit stays stored as defender even when the check then fails.
            Combat.DetermineDefendingUnit(UnitContained);
            if(Combat.CheckIfTargetValid())
            {
                // The label is hidden before the action runs, so it does not remain over the unit
                // during the action.
                HitChanceLabel.gameObject.SetActive(false);
                Combat.ExecuteAction();
            }   
        }        
    }

    /// <summary>
    /// Unity calls this every frame the pointer stays over the collider. The hit chance, the defend
    /// profile panel and the highlight colour are therefore refreshed continuously. Nothing happens
    /// outside the human's live turn or while the combat close-up view is active.
    /// </summary>
    void OnMouseOver()
    {
        if(!Combat.humanTurn || !Combat.combatStarted || Combat.combatOver || CombatUI.instance.combatCloseUpActivated)
        {
            return;
        }
        // Light red highlight (210,175,175 out of 255) for five idle layers. It overwrites any
        // TintUnit colour on those five, while ShieldIdle and BodyAnimalIdle keep theirs.
        Color tmpColor = new Color(210.0f/255.0f, 175.0f/255.0f, 175.0f/255.0f, 1.0f);
        // humanTurn is already known to be true at this point. The hit chance appears only for
        // enemies while an action is selected; on friendly units or with no action, the label is
        // hidden.
        if(Combat.humanTurn && !UnitContained.isPlayerOwned && Combat.actionSelected)
        {
            ShowHitChance();
        }
        else
        {
            HitChanceLabel.gameObject.SetActive(false);
        }
        
        // Any hovered unit, friend or foe, fills the defend profile panel and becomes CombatUI's
        // highlighted unit.
        CombatUI.instance.PopulateUnitDefendProfilePanel(UnitContained);
        CombatUI.instance.HighlightedUnit = UnitContained;

        // GetComponent on a SpriteRenderer returns the SpriteRenderer on the same GameObject, so
        // these lines colour the same renderers held in the fields.
        BodyIdle.GetComponent<SpriteRenderer>().color = tmpColor;
        HeadIdle.GetComponent<SpriteRenderer>().color = tmpColor;
        HelmetIdle.GetComponent<SpriteRenderer>().color = tmpColor;
        WeaponIdle.GetComponent<SpriteRenderer>().color = tmpColor;
        AccessoryIdle.GetComponent<SpriteRenderer>().color = tmpColor;
    }
    /// <summary>
    /// Unity calls this when the pointer leaves the collider. It hides the label and resets the
    /// five idle layers to plain white, which also clears a TintUnit colour on them. The profile
    /// panel and highlighted unit are filled with this unit again, so they keep showing it after
    /// the pointer leaves.
    /// </summary>
    void OnMouseExit()
    {
        Color tmpColor = new Color(255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f, 1.0f);
        HitChanceLabel.gameObject.SetActive(false);
        CombatUI.instance.PopulateUnitDefendProfilePanel(UnitContained);
        CombatUI.instance.HighlightedUnit = UnitContained;
        BodyIdle.GetComponent<SpriteRenderer>().color = tmpColor;
        HeadIdle.GetComponent<SpriteRenderer>().color = tmpColor;
        HelmetIdle.GetComponent<SpriteRenderer>().color = tmpColor;
        WeaponIdle.GetComponent<SpriteRenderer>().color = tmpColor;
        AccessoryIdle.GetComponent<SpriteRenderer>().color = tmpColor;
    }

    public void PrepareToAttackMovement()
    {

    }

    /// <summary>
    /// Puts the figure into its hurt pose for a hit from _hittingUnit, which may be null; the hurt
    /// methods then show blood spatter. AssignHurtSprites runs before the animal check. For
    /// animals, AssignHurtSpriteAnimal then hides every pose root again and shows only the animal
    /// hurt pose.
    /// </summary>
    public void DamageMovement(Unit _hittingUnit)
    {
        AssignHurtSprites(_hittingUnit);
        if(!UnitContained.isAnimal)
        {
            AssignHurtSprites(_hittingUnit);
        }
        else
        {
            AssignHurtSpriteAnimal(_hittingUnit);
        }
    }

    /// <summary>
    /// Builds the percentage shown over a hovered enemy. It starts from the attacker's GetHitChance
    /// and subtracts 10 or 20 for listed action numbers. Later checks may then overwrite the value
    /// outright. Finally it adds the stun bonus for a stunned target and clamps the result to
    /// 0–100.
    /// </summary>
    void ShowHitChance()
    {
        // Either value may be missing between actions. The method then returns after nothing more
        // than the checks, and the label keeps whatever text it had.
        if(Combat.SelectedAction == null || Combat.AttackingUnit == null)
        {
            return;
        }
        HitChanceLabel.gameObject.SetActive(true);
        // these values should match the hit chance calc found in Unit.cs
        int tmpHitChance = Combat.AttackingUnit.GetHitChance();

        // The three subtraction lists share no action number, so an action takes at most one
        // penalty. Example: a GetHitChance of 75 with action 123 gives 55, and with action 100
        // gives 65.
        if(Combat.SelectedAction.actionNumber == 100 || Combat.SelectedAction.actionNumber == 120 || Combat.SelectedAction.actionNumber == 140 || Combat.SelectedAction.actionNumber == 160 ||
           Combat.SelectedAction.actionNumber == 180 || Combat.SelectedAction.actionNumber == 200 )
        {
            tmpHitChance -= 10;
        }
        if(Combat.SelectedAction.actionNumber == 102 || Combat.SelectedAction.actionNumber == 202)
        {
            tmpHitChance -= 10;
        }
        if(Combat.SelectedAction.actionNumber == 123 || Combat.SelectedAction.actionNumber == 162 || Combat.SelectedAction.actionNumber == 203)
        {
            tmpHitChance -= 20;
        }
        // From here the checks assign instead of adjust, and a later match wins over an earlier
        // one. For example, action 163 flagged as a scatter attack ends at 100, not 30.
        if(Combat.SelectedAction.actionNumber == 400)
        {
            tmpHitChance = 10;
        }
        if(Combat.SelectedAction.actionNumber == 163)    // Pop Smoke
        {
            tmpHitChance = 30;
        }
        if(Combat.SelectedAction.actionScatterAttack || Combat.SelectedAction.actionNumber == 1001)
        {
            tmpHitChance = 100;
        }
        if(Combat.SelectedAction.actionNumber == 103 || Combat.SelectedAction.actionNumber == 142 || Combat.SelectedAction.actionNumber == 143 || Combat.SelectedAction.actionNumber == 181 ||
            Combat.SelectedAction.actionNumber == 182 || Combat.SelectedAction.actionNumber == 183 || Combat.SelectedAction.actionNumber == 220 || Combat.SelectedAction.actionNumber == 241 ||
            Combat.SelectedAction.actionNumber == 600)
        {
            tmpHitChance = 100;
        }

        // The stun bonus is read from the hovered defender and added after the overrides, so it
        // raises the fixed values too. Action 400 against a stunned target shows 10 plus
        // GameData.stunnedHitBonus.
        if(UnitContained.isStunned)
        {
            tmpHitChance += GameData.stunnedHitBonus;
        }

        // Clamping keeps the label between 0 and 100. A base of 5 with action 102 gives -5 and
        // shows 0%, and a fixed 100 plus a stun bonus still shows 100%.
        tmpHitChance = Mathf.Clamp(tmpHitChance, 0, 100);
        HitChanceLabel.text = tmpHitChance + "%";
        if(UnitContained.isStunned)
        {
            // For stunned targets the label becomes two lines: the percentage, then the stunned
            // text.
            HitChanceLabel.text = HitChanceLabel.text + "\n" + GameText.stunned;
        }

    }

    /// <summary>
    /// Hides only the pose roots. Child layers such as blood, flashes and casings keep their own
    /// active flags, so each pose method resets the overlays it uses after re-enabling its root.
    /// </summary>
    public void ResetGameObjects()
    {
        IdleState.gameObject.SetActive(false);
        IdleAnimalState.gameObject.SetActive(false);
        Melee1hAttack.gameObject.SetActive(false);
        Melee2hAttack.gameObject.SetActive(false);
        Ranged1hAttack.gameObject.SetActive(false);        
        Ranged2hAttack.gameObject.SetActive(false);
        AttackAnimal.gameObject.SetActive(false);
        Melee1hHurt.gameObject.SetActive(false);
        Melee2hHurt.gameObject.SetActive(false);
        Ranged1hHurt.gameObject.SetActive(false);
        Ranged2hHurt.gameObject.SetActive(false);
        HurtAnimal.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the first equipped weapon decides the pose; any later entries are ignored. Example: a
    /// first weapon with isRanged true and isTwoHanded false gives 2, and one with both false gives
    /// 0.
    /// </summary>
    public void DetermineWeaponType()
    {       
        if(UnitContained.WeaponEquipped.Count != 0)    // based on ranged or melee and 1 or 2 handed
        {
            if(UnitContained.WeaponEquipped[0].isRanged)
            {
                if(UnitContained.WeaponEquipped[0].isTwoHanded)
                {
                    weaponType = 3;
                }
                else
                {
                    weaponType = 2;
                }
            }
            else
            {
                if(UnitContained.WeaponEquipped[0].isTwoHanded)
                {
                    weaponType = 1;
                }
                else
                {
                    weaponType = 0;
                }
            }
        }
        else
        {
            // With no weapon the code is 4. The pose methods draw it with the 1H melee bodies and
            // the weapon layer hidden.
            weaponType = 4;
        }
    }

    /// <summary>
    /// Paints one head sprite into all nine head layers: idle plus four attack and four hurt poses.
    /// The sprite comes from MaleHead, FemaleHead or TribalHead, indexed by the portrait number.
    /// </summary>
    public void AssignHead()
    {
        int tmpHead = 0;
        tmpHead = UnitContained.portraitNumber;
        if(!UnitContained.isTribal)
        {
            // The leader of the player's side shows the player's chosen portrait while the initial
            // character is still alive; otherwise the unit's own portrait number stays. Tribal
            // units never reach this override.
            if(UnitContained.isPlayerLeader && PlayerOperation.OrganizationPlayerCharacter.initialCharacterStillAlive)
            {
                tmpHead = PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber;
            }
            // The same gender choice is repeated for each layer, so every pose gets the sprite
            // from the same array and index as the idle head.
            if(UnitContained.isMale)
            {
                HeadIdle.sprite = UnitSprites.instance.MaleHead[tmpHead];  
            }
            else
            {
                HeadIdle.sprite = UnitSprites.instance.FemaleHead[tmpHead];
            }

            if(UnitContained.isMale)
            {
                Head1hMeleeHurt.sprite = UnitSprites.instance.MaleHead[tmpHead];  
            }
            else
            {
                Head1hMeleeHurt.sprite = UnitSprites.instance.FemaleHead[tmpHead];
            }

            if(UnitContained.isMale)
            {
                Head2hMeleeHurt.sprite = UnitSprites.instance.MaleHead[tmpHead];  
            }
            else
            {
                Head2hMeleeHurt.sprite = UnitSprites.instance.FemaleHead[tmpHead];
            }

            if(UnitContained.isMale)
            {
                Head1hRangedHurt.sprite = UnitSprites.instance.MaleHead[tmpHead];  
            }
            else
            {
                Head1hRangedHurt.sprite = UnitSprites.instance.FemaleHead[tmpHead];
            }

            if(UnitContained.isMale)
            {
                Head2hRangedHurt.sprite = UnitSprites.instance.MaleHead[tmpHead];  
            }
            else
            {
                Head2hRangedHurt.sprite = UnitSprites.instance.FemaleHead[tmpHead];
            }

            if(UnitContained.isMale)
            {
                Head1hMeleeAttack.sprite = UnitSprites.instance.MaleHead[tmpHead];  
            }
            else
            {
                Head1hMeleeAttack.sprite = UnitSprites.instance.FemaleHead[tmpHead];
            }

            if(UnitContained.isMale)
            {
                Head2hMeleeAttack.sprite = UnitSprites.instance.MaleHead[tmpHead];  
            }
            else
            {
                Head2hMeleeAttack.sprite = UnitSprites.instance.FemaleHead[tmpHead];
            }

            if(UnitContained.isMale)
            {
                Head1hRangedAttack.sprite = UnitSprites.instance.MaleHead[tmpHead];  
            }
            else
            {
                Head1hRangedAttack.sprite = UnitSprites.instance.FemaleHead[tmpHead];
            }

            if(UnitContained.isMale)
            {
                Head2hRangedAttack.sprite = UnitSprites.instance.MaleHead[tmpHead];  
            }
            else
            {
                Head2hRangedAttack.sprite = UnitSprites.instance.FemaleHead[tmpHead];
            }
        }
        else
        {

            // Tribal heads ignore gender and the leader override, and are still indexed by the
            // unit's portrait number.
            HeadIdle.sprite = UnitSprites.instance.TribalHead[tmpHead];
            Head1hMeleeHurt.sprite = UnitSprites.instance.TribalHead[tmpHead];
            Head2hMeleeHurt.sprite = UnitSprites.instance.TribalHead[tmpHead];
            Head1hRangedHurt.sprite = UnitSprites.instance.TribalHead[tmpHead];
            Head2hRangedHurt.sprite = UnitSprites.instance.TribalHead[tmpHead];
            Head1hMeleeAttack.sprite = UnitSprites.instance.TribalHead[tmpHead];
            Head2hMeleeAttack.sprite = UnitSprites.instance.TribalHead[tmpHead];
            Head1hRangedAttack.sprite = UnitSprites.instance.TribalHead[tmpHead];
            Head2hRangedAttack.sprite = UnitSprites.instance.TribalHead[tmpHead];
        }
        
        // Only the idle and 1H melee hurt heads are toggled. These match the two pose codes, 0 and
        // 10, where AssignArmorToBody substitutes the human-shield body. The other seven head
        // layers keep their current active state.
        if(isHumanShield)
        {
            HeadIdle.gameObject.SetActive(false);
            Head1hMeleeHurt.gameObject.SetActive(false);
        }
        else
        {
            HeadIdle.gameObject.SetActive(true);
            Head1hMeleeHurt.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// All nine accessory layers are switched off first. A unit that has no wearable accessory, or
    /// fails the visibility check, therefore shows none instead of a sprite left from an earlier
    /// call.
    /// </summary>
    public void AssignAccessory()
    {
        AccessoryIdle.gameObject.SetActive(false);
        Accessory1hMeleeHurt.gameObject.SetActive(false);
        Accessory2hMeleeHurt.gameObject.SetActive(false);
        Accessory1hRangedHurt.gameObject.SetActive(false);
        Accessory2hRangedHurt.gameObject.SetActive(false);
        Accessory1hMeleeAttack.gameObject.SetActive(false);
        Accessory2hMeleeAttack.gameObject.SetActive(false);
        Accessory1hRangedAttack.gameObject.SetActive(false);
        Accessory2hRangedAttack.gameObject.SetActive(false);

        // Both the unit's own check and GameSprites' visibility rule must pass. Then every layer
        // is shown with the AccessoriesPortrait entry at wearableAccessoryIconNumber.
        if(UnitContained.CheckIfWearableAccessory() && GameSprites.instance.CheckWearableAccessoryVisibilityCombatUnit(UnitContained))
        {
            AccessoryIdle.gameObject.SetActive(true);
            Accessory1hMeleeHurt.gameObject.SetActive(true);
            Accessory2hMeleeHurt.gameObject.SetActive(true);
            Accessory1hRangedHurt.gameObject.SetActive(true);
            Accessory2hRangedHurt.gameObject.SetActive(true);
            Accessory1hMeleeAttack.gameObject.SetActive(true);
            Accessory2hMeleeAttack.gameObject.SetActive(true);
            Accessory1hRangedAttack.gameObject.SetActive(true);
            Accessory2hRangedAttack.gameObject.SetActive(true);
            AccessoryIdle.sprite = GameSprites.instance.AccessoriesPortrait[UnitContained.wearableAccessoryIconNumber];
            Accessory1hMeleeHurt.sprite = GameSprites.instance.AccessoriesPortrait[UnitContained.wearableAccessoryIconNumber];
            Accessory2hMeleeHurt.sprite = GameSprites.instance.AccessoriesPortrait[UnitContained.wearableAccessoryIconNumber];
            Accessory1hRangedHurt.sprite = GameSprites.instance.AccessoriesPortrait[UnitContained.wearableAccessoryIconNumber];
            Accessory2hRangedHurt.sprite = GameSprites.instance.AccessoriesPortrait[UnitContained.wearableAccessoryIconNumber];
            Accessory1hMeleeAttack.sprite = GameSprites.instance.AccessoriesPortrait[UnitContained.wearableAccessoryIconNumber];
            Accessory2hMeleeAttack.sprite = GameSprites.instance.AccessoriesPortrait[UnitContained.wearableAccessoryIconNumber];
            Accessory1hRangedAttack.sprite = GameSprites.instance.AccessoriesPortrait[UnitContained.wearableAccessoryIconNumber];
            Accessory2hRangedAttack.sprite = GameSprites.instance.AccessoriesPortrait[UnitContained.wearableAccessoryIconNumber];
        }
    }

    /// <summary>
    /// With at least one helmet equipped, all nine helmet layers are shown. Each renderer is
    /// handed, with the first helmet, to GameSprites.GetHelmetPortrait to be filled. With no
    /// helmet, all nine are hidden.
    /// </summary>
    public void AssignHelmet()
    {
        if(UnitContained.HelmetEquipped.Count != 0)
        {
            HelmetIdle.gameObject.SetActive(true);
            Helmet1hMeleeHurt.gameObject.SetActive(true);
            Helmet2hMeleeHurt.gameObject.SetActive(true);
            Helmet1hRangedHurt.gameObject.SetActive(true);
            Helmet2hRangedHurt.gameObject.SetActive(true);
            Helmet1hMeleeAttack.gameObject.SetActive(true);
            Helmet2hMeleeAttack.gameObject.SetActive(true);
            Helmet1hRangedAttack.gameObject.SetActive(true);
            Helmet2hRangedAttack.gameObject.SetActive(true);
            GameSprites.instance.GetHelmetPortrait(UnitContained.HelmetEquipped[0], HelmetIdle);
            GameSprites.instance.GetHelmetPortrait(UnitContained.HelmetEquipped[0], Helmet1hMeleeHurt);
            GameSprites.instance.GetHelmetPortrait(UnitContained.HelmetEquipped[0], Helmet2hMeleeHurt);
            GameSprites.instance.GetHelmetPortrait(UnitContained.HelmetEquipped[0], Helmet1hRangedHurt);
            GameSprites.instance.GetHelmetPortrait(UnitContained.HelmetEquipped[0], Helmet2hRangedHurt);
            GameSprites.instance.GetHelmetPortrait(UnitContained.HelmetEquipped[0], Helmet1hMeleeAttack);
            GameSprites.instance.GetHelmetPortrait(UnitContained.HelmetEquipped[0], Helmet2hMeleeAttack);
            GameSprites.instance.GetHelmetPortrait(UnitContained.HelmetEquipped[0], Helmet1hRangedAttack);
            GameSprites.instance.GetHelmetPortrait(UnitContained.HelmetEquipped[0], Helmet2hRangedAttack);
        }
        else
        {
            HelmetIdle.gameObject.SetActive(false);
            Helmet1hMeleeHurt.gameObject.SetActive(false);
            Helmet2hMeleeHurt.gameObject.SetActive(false);
            Helmet1hRangedHurt.gameObject.SetActive(false);
            Helmet2hRangedHurt.gameObject.SetActive(false);
            Helmet1hMeleeAttack.gameObject.SetActive(false);
            Helmet2hMeleeAttack.gameObject.SetActive(false);
            Helmet1hRangedAttack.gameObject.SetActive(false);
            Helmet2hRangedAttack.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Shield layers exist only for idle and the two 1H melee poses. ShieldImpact is switched off
    /// here because only AssignShieldBlock turns it on.
    /// </summary>
    public void AssignShield()
    {
        ShieldImpact.gameObject.SetActive(false);

        if(UnitContained.ShieldEquipped.Count != 0)
        {   
            // Only the first equipped shield is drawn. Its iconNumber indexes the sprite array for
            // its category.
            Shield shield = UnitContained.ShieldEquipped[0];
            ShieldIdle.gameObject.SetActive(true);            
            Shield1hMeleeHurt.gameObject.SetActive(true);
            Shield1hMeleeAttack.gameObject.SetActive(true);
            // Any category other than ShieldLight falls to the heavy arrays.
            if(shield.itemCategory == ItemCategories.ShieldLight)
            {
                ShieldIdle.sprite = UnitSprites.instance.ShieldLight[shield.iconNumber];
                Shield1hMeleeHurt.sprite = UnitSprites.instance.ShieldLight[shield.iconNumber];
                Shield1hMeleeAttack.sprite = UnitSprites.instance.ShieldLight[shield.iconNumber];
            }
            else
            {
                ShieldIdle.sprite = UnitSprites.instance.ShieldHeavy[shield.iconNumber];
                Shield1hMeleeHurt.sprite = UnitSprites.instance.ShieldHeavy[shield.iconNumber];
                Shield1hMeleeAttack.sprite = UnitSprites.instance.ShieldHeavy[shield.iconNumber];
            }            
        }
        else
        {
            ShieldIdle.gameObject.SetActive(false);
            Shield1hMeleeHurt.gameObject.SetActive(false);
            Shield1hMeleeAttack.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets one body renderer from the first armour's category, its icon number and a pose code.
    /// Codes 0 and 2 use the idle 1H arrays, 1 idle melee 2H, 3 idle ranged 2H, 5 to 8 the four
    /// attack poses, 10 and 12 the melee 1H hurt arrays, 11 melee 2H hurt and 13 ranged 2H hurt.
    /// Other codes, and categories matching no case, leave the sprite unchanged.
    /// </summary>
    public void AssignArmorToBody(SpriteRenderer _sprite, int _poseType)
    {
        // With no armour equipped, category and icon both stay 0, and the switches below look for
        // a case matching 0.
        int tmpItemCategory = 0;
        int tmpIconNumber = 0;
        
        if(UnitContained.ArmorEquipped.Count != 0)
        {
            tmpItemCategory = UnitContained.ArmorEquipped[0].itemCategory;
            tmpIconNumber = UnitContained.ArmorEquipped[0].iconNumber;
        }
        // Tribal units use icon 1 whatever armour they wear, including none.
        if(UnitContained.isTribal)     // every body sprite for tribal is the same
        {
            tmpIconNumber = 1;
        }

        // Each pose block below has the same five categories. Only the array family changes with
        // the pose code.
        if(_poseType == 0)   // melee 1H and ranged 1H   
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hIdleNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hIdleLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hIdleMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hIdleHeavy[tmpIconNumber];
                    break;
                // Combat fatigues have one sprite per pose, so index 0 is used whatever the
                // armour's iconNumber is.
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hIdleSoldier[0];
                    break;
            }
        }
        
        if(_poseType == 1)   // melee 2H
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hIdleNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hIdleLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hIdleMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hIdleHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hIdleSoldier[0];
                    break;                
            }
        }

        // Code 2 is what AssignIdleSprites passes for a ranged 1H weapon. It reads the same idle
        // 1H arrays as code 0.
        if(_poseType == 2)   // shields
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hIdleNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hIdleLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hIdleMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hIdleHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hIdleSoldier[0];
                    break;                
            }
        }

        if(_poseType == 3)   // ranged 2H
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hIdleNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hIdleLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hIdleMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hIdleHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hIdleSoldier[0];
                    break;                
            }
        }

        // Attack codes 5 to 8 are what AssignAttackSprites passes for weaponType 0 to 3; unarmed
        // units also get 5.
        if(_poseType == 5)   // melee 1h
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hAttackNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hAttackLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hAttackMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hAttackHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hAttackSoldier[0];
                    break;
            }
        }

        if(_poseType == 6)   // melee 2h
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hAttackNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hAttackLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hAttackMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hAttackHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hAttackSoldier[0];
                    break;
            }
        }

        if(_poseType == 7)   // ranged 1h
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged1hAttackNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged1hAttackLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged1hAttackMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged1hAttackHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged1hAttackSoldier[0];
                    break;
            }
        }

        if(_poseType == 8)   // ranged 2h
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hAttackNone[tmpIconNumber];
                    break;    
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hAttackLight[tmpIconNumber];
                    break;
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hAttackMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hAttackHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hAttackSoldier[0];
                    break;
            }
        }

        // Hurt codes 10 to 13 are used by both AssignHurtSprites and AssignBlockSprites, so a
        // block shows the same body as a hit.
        if(_poseType == 10)   // 1h hurt
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hHurtNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hHurtLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hHurtMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hHurtHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hHurtSoldier[0];
                    break;
            }
        }

        if(_poseType == 11)   // 2h hurt melee
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hHurtNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hHurtLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hHurtMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hHurtHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee2hHurtSoldier[0];
                    break;
            }
        }

        // Code 12, the ranged 1H hurt pose, reads the melee 1H hurt arrays, the same as code 10.
        if(_poseType == 12)   // 1h hurt ranged
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hHurtNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hHurtLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hHurtMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hHurtHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorMelee1hHurtSoldier[0];
                    break;
            }
        }

        if(_poseType == 13)   // 2h hurt ranged
        {
            switch(tmpItemCategory)
            {
                case ItemCategories.None:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hHurtNone[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorLight:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hHurtLight[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorMedium:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hHurtMedium[tmpIconNumber];
                    break;                
                case ItemCategories.ArmorHeavy:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hHurtHeavy[tmpIconNumber];
                    break;
                case ItemCategories.ArmorCombatFatigues:
                    _sprite.sprite = UnitSprites.instance.ArmorRanged2hHurtSoldier[0];
                    break;
            }
        }

        // This check comes after the armour switches, so it overrides the armour sprite just set,
        // but only for pose 0 and pose 10.
        if(isHumanShield)
        {
            if(_poseType == 0)
            {
                _sprite.sprite = UnitSprites.instance.HumanShieldIdleNone[0];
            }
            if(_poseType == 10)
            {
                _sprite.sprite = UnitSprites.instance.HumanShieldHurtNone[0];
            }
        }

    }

    /// <summary>
    /// Sets a weapon renderer from the weapon's category and iconNumber for _type 0 (idle), 1
    /// (attack) or 2 (hurt). _weapon must be non-null. Non-weapon categories and other _type values
    /// leave the sprite unchanged.
    /// </summary>
    public void AssignWeaponToBody(SpriteRenderer _sprite, Item _weapon, int _type)
    {
        // The six weapon categories map one to one onto six sprite arrays per type, all indexed by
        // iconNumber.
        if(_type == 0)   // Idle
        {
            switch(_weapon.itemCategory)
            {
                case ItemCategories.WeaponMeleeSharp:
                    _sprite.sprite = UnitSprites.instance.EdgedIdle1h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponMeleeSharpTwoHanded:
                    _sprite.sprite = UnitSprites.instance.EdgedIdle2h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponMeleeBlunt:
                    _sprite.sprite = UnitSprites.instance.BluntIdle1h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponMeleeBluntTwoHanded:
                    _sprite.sprite = UnitSprites.instance.BluntIdle2h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponRangedSmall:
                    _sprite.sprite = UnitSprites.instance.RangedIdle1h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponRangedLarge:
                    _sprite.sprite = UnitSprites.instance.RangedIdle2h[_weapon.iconNumber];
                    break;
            }
        }
        if(_type == 1)      // Attack
        {
            switch(_weapon.itemCategory)
            {
                case ItemCategories.WeaponMeleeSharp:
                    _sprite.sprite = UnitSprites.instance.EdgedAttack1h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponMeleeSharpTwoHanded:
                    _sprite.sprite = UnitSprites.instance.EdgedAttack2h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponMeleeBlunt:
                    _sprite.sprite = UnitSprites.instance.BluntAttack1h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponMeleeBluntTwoHanded:
                    _sprite.sprite = UnitSprites.instance.BluntAttack2h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponRangedSmall:
                    _sprite.sprite = UnitSprites.instance.RangedAttack1h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponRangedLarge:
                    _sprite.sprite = UnitSprites.instance.RangedAttack2h[_weapon.iconNumber];
                    break;
            }
        }
        // In the hurt set only the one-handed melee and small ranged categories have hurt arrays.
        // Two-handed melee and large ranged weapons reuse their idle sprites.
        if(_type == 2)     // Hurt
        {
            switch(_weapon.itemCategory)
            {
                case ItemCategories.WeaponMeleeSharp:
                    _sprite.sprite = UnitSprites.instance.EdgedHurt1h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponMeleeSharpTwoHanded:
                    _sprite.sprite = UnitSprites.instance.EdgedIdle2h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponMeleeBlunt:
                    _sprite.sprite = UnitSprites.instance.BluntHurt1h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponMeleeBluntTwoHanded:
                    _sprite.sprite = UnitSprites.instance.BluntIdle2h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponRangedSmall:
                    _sprite.sprite = UnitSprites.instance.RangedHurt1h[_weapon.iconNumber];
                    break;
                case ItemCategories.WeaponRangedLarge:
                    _sprite.sprite = UnitSprites.instance.RangedIdle2h[_weapon.iconNumber];
                    break;
            }
        }
    }

    /// <summary>
    /// Shield setup for the block pose, used by AssignBlockSprites in place of AssignShield. With a
    /// shield equipped, _bash hides the impact sprite and otherwise shows it. The hurt layer then
    /// gets the block variant of the shield sprite.
    /// </summary>
    public void AssignShieldBlock(bool _bash)
    {
        if(UnitContained.ShieldEquipped.Count != 0)
        {   
            Shield shield = UnitContained.ShieldEquipped[0];
            ShieldIdle.gameObject.SetActive(true);  
            if(_bash)
            {
                ShieldImpact.gameObject.SetActive(false);
            }          
            else
            {
                ShieldImpact.gameObject.SetActive(true);          
            }  
            Shield1hMeleeHurt.gameObject.SetActive(true);
            Shield1hMeleeAttack.gameObject.SetActive(true);
            // The change is relative: each call adds 2 to whatever order the renderer already has.
            Shield1hMeleeHurt.sortingOrder += 2;        // need the shield to actually go "in front" to make it look right
            
            // As in AssignShield, every non-light category uses the heavy block array, indexed by
            // the first shield's iconNumber.
            if(shield.itemCategory == ItemCategories.ShieldLight)
            {
                Shield1hMeleeHurt.sprite = UnitSprites.instance.ShieldLightBlock[shield.iconNumber];
            }
            else
            {
                Shield1hMeleeHurt.sprite = UnitSprites.instance.ShieldHeavyBlock[shield.iconNumber];
            }            
        }
        else
        {
            // With no shield, the three shield layers are hidden and the impact sprite keeps its
            // previous state.
            ShieldIdle.gameObject.SetActive(false);
            Shield1hMeleeHurt.gameObject.SetActive(false);
            Shield1hMeleeAttack.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Builds the idle pose. weaponType is recomputed before the switch because it chooses the body
    /// pose. Head, accessory, helmet and shield are redrawn last, after the body.
    /// </summary>
    public void AssignIdleSprites()
    {
        ResetGameObjects();
        IdleState.gameObject.SetActive(true);
        DetermineWeaponType();

        // The weapon sprite uses the first weapon's idle art. With no weapon the layer is hidden,
        // matching weaponType 4.
        if(UnitContained.WeaponEquipped.Count != 0)
        {
            Item tmpWeapon = UnitContained.WeaponEquipped[0];
            AssignWeaponToBody(WeaponIdle, tmpWeapon, 0);
            WeaponIdle.gameObject.SetActive(true);
        }
        else
        {
            WeaponIdle.gameObject.SetActive(false);
        }
        
        // weaponType maps straight onto pose codes 0 to 3. Code 2 draws with the same arrays as 0,
        // and unarmed falls back to 0.
        switch(weaponType)  // melee 1H and ranged 1H    
        {
            case 0:
                AssignArmorToBody(BodyIdle, 0);
                break;            
            case 1:   // 2H melee
                AssignArmorToBody(BodyIdle, 1);
                break;            
            case 2:
                AssignArmorToBody(BodyIdle, 2);
                break;            
            case 3:   // 2H ranged
                AssignArmorToBody(BodyIdle, 3);
                break;
            case 4: // unarmed
                AssignArmorToBody(BodyIdle, 0);
                break;
        }
        AssignHead();
        AssignAccessory();
        AssignHelmet();
        AssignShield();
    }

    /// <summary>
    /// Builds the attack pose from weaponType. It activates one pose root, sets the body through
    /// pose codes 5 to 8, applies the weapon's attack sprite, and adds per-weapon effects.
    /// _blocking shows the impact sprite on melee weapons. The ranged branches read
    /// Combat.SelectedAction, so an action must be selected before this runs for a ranged unit.
    /// </summary>
    public void AssignAttackSprites(bool _blocking)
    {
        ResetGameObjects();
        DetermineWeaponType();
        
        switch(weaponType)
        {
            case 0:  // Melee 1h
                Melee1hAttack.gameObject.SetActive(true);
                AssignArmorToBody(Body1hMeleeAttack, 5);            // the "5" = melee 1h attack
                Weapon1hMeleeAttack.gameObject.SetActive(true);
                // Index 0 exists here because weaponType 0 to 3 is only set when WeaponEquipped is
                // non-empty.
                Item tmpMelee1hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon1hMeleeAttack, tmpMelee1hWeapon, 1);
                if(_blocking)
                {
                    BlockImpact1HWeapon.gameObject.SetActive(true);
                }
                else
                {
                    BlockImpact1HWeapon.gameObject.SetActive(false);
                }
            break;
            
            case 1:     // Melee 2h
                Melee2hAttack.gameObject.SetActive(true);
                AssignArmorToBody(Body2hMeleeAttack, 6);            // the "6" = melee 2h attack
                Weapon2hMeleeAttack.gameObject.SetActive(true);
                Item tmpMelee2hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon2hMeleeAttack, tmpMelee2hWeapon, 1);
                if(_blocking)
                {
                    BlockImpact2HWeapon.gameObject.SetActive(true);
                }
                else
                {
                    BlockImpact2HWeapon.gameObject.SetActive(false);
                }
            break;

            case 2:     // ranged 1H
                Ranged1hAttack.gameObject.SetActive(true);
                AssignArmorToBody(Body1hRangedAttack, 7);            // the "7" = ranged 1h attack
                Weapon1hRangedAttack.gameObject.SetActive(true);
                Item tmpRanged1hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon1hRangedAttack, tmpRanged1hWeapon, 1); 
                // Flashes and the casing start hidden so effects from an earlier shot do not stay
                // visible. Then, for actions other than 184 and 601, item 1401 lights the first
                // flash, 1400 and 1402 the second, and the casing appears for any pistol.
                MuzzleFlashPistol.gameObject.SetActive(false);      // default case
                MuzzleFlashPistolTwo.gameObject.SetActive(false);   // default case
                PistolCasing.gameObject.SetActive(false);           // default case
                if(Combat.SelectedAction.actionNumber != 184 && Combat.SelectedAction.actionNumber != 601 && UnitContained.WeaponEquipped[0].itemNumber == 1401) // Colt Peacemaker
                {
                    MuzzleFlashPistol.gameObject.SetActive(true); 
                }
                if(Combat.SelectedAction.actionNumber != 184 && Combat.SelectedAction.actionNumber != 601)    // Interrogate
                {
                    if(UnitContained.WeaponEquipped[0].itemNumber == 1400 || UnitContained.WeaponEquipped[0].itemNumber == 1402)     // Colt Navy and Walch
                    {
                        MuzzleFlashPistolTwo.gameObject.SetActive(true); 
                    }
                }
                if(Combat.SelectedAction.actionNumber != 184 && Combat.SelectedAction.actionNumber != 601)    // Interrogate
                {
                    PistolCasing.gameObject.SetActive(true);
                }                
            break;

            case 3:     // ranged 2H
                Ranged2hAttack.gameObject.SetActive(true);
                AssignArmorToBody(Body2hRangedAttack, 8);            // the "8" = ranged 2h attack
                Weapon2hRangedAttack.gameObject.SetActive(true);
                Item tmpRanged2hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon2hRangedAttack, tmpRanged2hWeapon, 1);
                MuzzleFlashRifle.gameObject.SetActive(false);       // default
                MuzzleFlashRifleM1.gameObject.SetActive(false);     // default
                MuzzleFlashRifleLee.gameObject.SetActive(false);    // default
                RifleCasing.gameObject.SetActive(false);            // default
                // For actions other than 204 and 601, each listed rifle item number lights its own
                // flash. Any other rifle shows no flash but still ejects a casing.
                if(Combat.SelectedAction.actionNumber != 204 && Combat.SelectedAction.actionNumber != 601 && UnitContained.WeaponEquipped[0].itemNumber == 1500) // Winchester   
                {
                    MuzzleFlashRifleM1.gameObject.SetActive(true); 
                }
                if(Combat.SelectedAction.actionNumber != 204 && Combat.SelectedAction.actionNumber != 601 && UnitContained.WeaponEquipped[0].itemNumber == 1501) // Enfield
                {
                    MuzzleFlashRifle.gameObject.SetActive(true);                     
                }
                if(Combat.SelectedAction.actionNumber != 204 && Combat.SelectedAction.actionNumber != 601 && UnitContained.WeaponEquipped[0].itemNumber == 1502) // Lee
                {
                    MuzzleFlashRifleLee.gameObject.SetActive(true);                     
                }                
                // The casing sprite is chosen even when the casing will stay hidden for actions
                // 204 and 601.
                if(UnitContained.WeaponEquipped[0].itemNumber == 1501)   // use the Enfield shell casing
                {
                    RifleCasing.sprite = UnitSprites.instance.ShellCasings[2];
                }
                else
                {
                    RifleCasing.sprite = UnitSprites.instance.ShellCasings[1];
                }
                if(Combat.SelectedAction.actionNumber != 204 && Combat.SelectedAction.actionNumber != 601)    // Interrogate
                {
                    RifleCasing.gameObject.SetActive(true);
                }

            break;

            // Unarmed units use the 1H melee attack body with the weapon layer and block impact
            // hidden, whatever _blocking says.
            case 4: // unarmed
                Melee1hAttack.gameObject.SetActive(true);
                AssignArmorToBody(Body1hMeleeAttack, 5);            // the "5" = melee 1h attack
                Weapon1hMeleeAttack.gameObject.SetActive(false);
                BlockImpact1HWeapon.gameObject.SetActive(false);
            break;
        }

        // Motion trails are cleared for every pose. Then only melee codes 0 and 1 pick one by item
        // number, so unarmed code 4 never reads WeaponEquipped[0]. Item numbers not listed get no
        // trail.
        MotionSmallOneHanded.gameObject.SetActive(false);
        MotionMediumOneHanded.gameObject.SetActive(false);
        MotionLargeOneHanded.gameObject.SetActive(false);

        if(weaponType == 0 || weaponType == 1)
        {
            switch(UnitContained.WeaponEquipped[0].itemNumber)
            {
                case 1000:  // Machete
                    MotionMediumOneHanded.gameObject.SetActive(true);
                    break;
                case 1001:  // Knife
                    MotionSmallOneHanded.gameObject.SetActive(true);
                    break;
                case 1002:  // Hatchet
                    MotionSmallOneHanded.gameObject.SetActive(true);
                    break;
                case 1003:  // Katana
                    MotionMediumOneHanded.gameObject.SetActive(true);
                    break;
                case 1200:  // Club
                    MotionSmallOneHanded.gameObject.SetActive(true);
                    break;
                case 1201:  // Sledge
                    MotionLargeOneHanded.gameObject.SetActive(true);
                    break;
                case 1202:  // Baseball Bat
                    MotionMediumOneHanded.gameObject.SetActive(true);
                    break;                                        
            }
        }

        // Gear layers are redrawn after the pose so each attack pose shows the same head,
        // accessory, helmet and shield as idle.
        AssignHead();
        AssignAccessory();
        AssignHelmet();
        AssignShield();
    }

    
    /// <summary>
    /// Builds the hurt pose. It sets the body through pose codes 10 to 13, applies the weapon's
    /// hurt sprite, and chooses one blood overlay by how the hit was delivered. _hittingUnit may be
    /// null.
    /// </summary>
    public void AssignHurtSprites(Unit _hittingUnit)
    {
        ResetGameObjects();
        DetermineWeaponType();

        if(UnitContained.WeaponEquipped.Count != 0)
        {
            WeaponIdle.gameObject.SetActive(true);
        }
        else
        {
            WeaponIdle.gameObject.SetActive(false);
        }

        switch(weaponType)    
        {
            case 0:  // Melee 1h  
                Melee1hHurt.gameObject.SetActive(true);
                AssignArmorToBody(Body1hMeleeHurt, 10);            // the "10" = hurt 1h melee
                Weapon1hMeleeHurt.gameObject.SetActive(true);
                Item tmpMelee1hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon1hMeleeHurt, tmpMelee1hWeapon, 2);   
                // Both overlays are cleared before one is chosen: a ranged hitter gives spatter, a
                // melee hitter a swipe, and a null hitter spatter. The same pattern repeats in
                // every case.
                Melee1hBloodSwipe.gameObject.SetActive(false);
                Melee1hBloodSpatter.gameObject.SetActive(false);
                if(_hittingUnit != null)
                {
                    if(_hittingUnit.isRanged)    // blood spallter for ranged attack
                    {
                        Melee1hBloodSpatter.gameObject.SetActive(true);
                    }
                    else    // blood swipe for melee attack
                    {
                        Melee1hBloodSwipe.gameObject.SetActive(true);
                    }
                }
                else   // bonus damage causes null
                {
                    Melee1hBloodSpatter.gameObject.SetActive(true);
                }
            break;

            case 1:     // Melee 2h
                Melee2hHurt.gameObject.SetActive(true);
                AssignArmorToBody(Body2hMeleeHurt, 11);            // the "11" = hurt 2h melee
                Weapon2hMeleeHurt.gameObject.SetActive(true);
                Item tmpMelee2hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon2hMeleeHurt, tmpMelee2hWeapon, 2);   
                Melee2hBloodSwipe.gameObject.SetActive(false);
                Melee2hBloodSpatter.gameObject.SetActive(false);
                if(_hittingUnit != null)
                {
                    if(_hittingUnit.isRanged)    // blood spallter for ranged attack
                    {
                        Melee2hBloodSpatter.gameObject.SetActive(true);
                    }
                    else    // blood swipe for melee attack
                    {
                        Melee2hBloodSwipe.gameObject.SetActive(true);
                    }
                }
                else   // bonus damage causes null
                {
                    Melee2hBloodSpatter.gameObject.SetActive(true);
                }

            break;

            case 2:     // ranged 1H
                Ranged1hHurt.gameObject.SetActive(true);
                AssignArmorToBody(Body1hRangedHurt, 12);            // the "12" = hurt 1h ranged
                Weapon1hRangedHurt.gameObject.SetActive(true);
                Item tmpRanged1hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon1hRangedHurt, tmpRanged1hWeapon, 2);  
                Ranged1hBloodSwipe.gameObject.SetActive(false);
                Ranged1hBloodSpatter.gameObject.SetActive(false);
                if(_hittingUnit != null)
                {
                    if(_hittingUnit.isRanged)    // blood spallter for ranged attack
                    {
                        Ranged1hBloodSpatter.gameObject.SetActive(true);
                    }
                    else    // blood swipe for melee attack
                    {
                        Ranged1hBloodSwipe.gameObject.SetActive(true);
                    }
                }
                else   // bonus damage causes null
                {
                    Ranged1hBloodSpatter.gameObject.SetActive(true);
                }
            break;

            case 3:     // ranged 2H
                Ranged2hHurt.gameObject.SetActive(true);
                AssignArmorToBody(Body2hRangedHurt, 13);            // the "13" = hurt 2h ranged
                Weapon2hRangedHurt.gameObject.SetActive(true);
                Item tmpRanged2hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon2hRangedHurt, tmpRanged2hWeapon, 2);  
                Ranged2hBloodSwipe.gameObject.SetActive(false);
                Ranged2hBloodSpatter.gameObject.SetActive(false);
                if(_hittingUnit != null)
                {
                    if(_hittingUnit.isRanged)    // blood spallter for ranged attack
                    {
                        Ranged2hBloodSpatter.gameObject.SetActive(true);
                    }
                    else    // blood swipe for melee attack
                    {
                        Ranged2hBloodSwipe.gameObject.SetActive(true);
                    }
                }
                else   // bonus damage causes null
                {
                    Ranged2hBloodSpatter.gameObject.SetActive(true);
                }

            break;
            
            // Unarmed units take the 1H melee hurt body with the weapon layer hidden.
            case 4: // unarmed with 1h hurt
                Melee1hHurt.gameObject.SetActive(true);
                AssignArmorToBody(Body1hMeleeHurt, 10);            // the "10" = hurt 1h melee
                Weapon1hMeleeHurt.gameObject.SetActive(false);
                Melee1hBloodSwipe.gameObject.SetActive(false);
                Melee1hBloodSpatter.gameObject.SetActive(false);
                if(_hittingUnit != null)
                {
                    if(_hittingUnit.isRanged)    // blood spallter for ranged attack
                    {
                        Melee1hBloodSpatter.gameObject.SetActive(true);
                    }
                    else    // blood swipe for melee attack
                    {
                        Melee1hBloodSwipe.gameObject.SetActive(true);
                    }
                }
                else   // bonus damage causes null
                {
                    Melee1hBloodSpatter.gameObject.SetActive(true);
                }
            break;
        }
        
        // Action 163 hides every blood overlay after the choice above, whatever pose was picked.
        // With no selected action the blood stays as chosen.
        if(Combat.SelectedAction != null)
        {
            if(Combat.SelectedAction.actionNumber == 163)    // Pop Smoke
            {
                Melee1hBloodSwipe.gameObject.SetActive(false);
                Melee1hBloodSpatter.gameObject.SetActive(false);
                Melee2hBloodSwipe.gameObject.SetActive(false);
                Melee2hBloodSpatter.gameObject.SetActive(false);
                Ranged1hBloodSwipe.gameObject.SetActive(false);
                Ranged1hBloodSpatter.gameObject.SetActive(false);
                Ranged2hBloodSwipe.gameObject.SetActive(false);
                Ranged2hBloodSpatter.gameObject.SetActive(false);
            }
        }

        // Ordinary shield drawing here, unlike AssignBlockSprites, so the hurt shield shows its
        // normal sprite.
        AssignHead();
        AssignAccessory();
        AssignHelmet();
        AssignShield();
    }

    /// <summary>
    /// Reuses the hurt poses and bodies for a block, with both blood overlays of the chosen pose
    /// hidden. It finishes with AssignShieldBlock instead of AssignShield, so a shield shows its
    /// block sprite and possibly the impact.
    /// </summary>
    public void AssignBlockSprites(bool _bash)
    {
        ResetGameObjects();
        DetermineWeaponType();

        if(UnitContained.WeaponEquipped.Count != 0)
        {
            WeaponIdle.gameObject.SetActive(true);
        }
        else
        {
            WeaponIdle.gameObject.SetActive(false);
        }

        // The cases match AssignHurtSprites apart from the blood, so the body and weapon sprites
        // for a block and a hit are the same.
        switch(weaponType)    
        {
            case 0:  // Melee 1h  
                Melee1hHurt.gameObject.SetActive(true);
                AssignArmorToBody(Body1hMeleeHurt, 10);            // the "10" = hurt 1h melee
                Weapon1hMeleeHurt.gameObject.SetActive(true);
                Item tmpMelee1hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon1hMeleeHurt, tmpMelee1hWeapon, 2);   
                Melee1hBloodSwipe.gameObject.SetActive(false);
                Melee1hBloodSpatter.gameObject.SetActive(false);
            break;

            case 1:     // Melee 2h
                Melee2hHurt.gameObject.SetActive(true);
                AssignArmorToBody(Body2hMeleeHurt, 11);            // the "11" = hurt 2h melee
                Weapon2hMeleeHurt.gameObject.SetActive(true);
                Item tmpMelee2hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon2hMeleeHurt, tmpMelee2hWeapon, 2);   

                Melee2hBloodSwipe.gameObject.SetActive(false);
                Melee2hBloodSpatter.gameObject.SetActive(false);
            break;

            case 2:     // ranged 1H
                Ranged1hHurt.gameObject.SetActive(true);
                AssignArmorToBody(Body1hRangedHurt, 12);            // the "12" = hurt 1h ranged
                Weapon1hRangedHurt.gameObject.SetActive(true);
                Item tmpRanged1hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon1hRangedHurt, tmpRanged1hWeapon, 2);  
                Ranged1hBloodSwipe.gameObject.SetActive(false);
                Ranged1hBloodSpatter.gameObject.SetActive(false);
            break;

            case 3:     // ranged 2H
                Ranged2hHurt.gameObject.SetActive(true);
                AssignArmorToBody(Body2hRangedHurt, 13);            // the "13" = hurt 2h ranged
                Weapon2hRangedHurt.gameObject.SetActive(true);
                Item tmpRanged2hWeapon = UnitContained.WeaponEquipped[0];
                AssignWeaponToBody(Weapon2hRangedHurt, tmpRanged2hWeapon, 2);  
                Ranged2hBloodSwipe.gameObject.SetActive(false);
                Ranged2hBloodSpatter.gameObject.SetActive(false);
            break;
            
            case 4: // unarmed with 1h hurt
                Melee1hHurt.gameObject.SetActive(true);
                AssignArmorToBody(Body1hMeleeHurt, 10);            // the "10" = hurt 1h melee
                Weapon1hMeleeHurt.gameObject.SetActive(false);
                Melee1hBloodSwipe.gameObject.SetActive(false);
                Melee1hBloodSpatter.gameObject.SetActive(false);
            break;
        }

        AssignHead();
        AssignAccessory();
        AssignHelmet();
        AssignShieldBlock(_bash);
    }

    
    /// <summary>
    /// Animal poses are a single body sprite in IdleAnimal, AttackAnimal or HurtAnimal, indexed by
    /// the unit's portrait number. No head or gear layers are drawn.
    /// </summary>
    public void AssignBodyAnimal()
    {
        ResetGameObjects();
        IdleAnimalState.gameObject.SetActive(true);
        BodyAnimalIdle.sprite = UnitSprites.instance.IdleAnimal[UnitContained.portraitNumber];        
    }

    public void AssignAttackSpriteAnimal()
    {
        ResetGameObjects();
        AttackAnimal.gameObject.SetActive(true);
        AttackAnimalBody.sprite = UnitSprites.instance.AttackAnimal[UnitContained.portraitNumber];
    }

    /// <summary>
    /// Hurt pose for animals. The blood choice follows the same rule as AssignHurtSprites.
    /// </summary>
    public void AssignHurtSpriteAnimal(Unit _hittingUnit)
    {
        ResetGameObjects();
        HurtAnimal.gameObject.SetActive(true);
        HurtAnimalBody.sprite = UnitSprites.instance.HurtAnimal[UnitContained.portraitNumber];
        // Only the chosen overlay is switched on here. The other keeps its previous active state,
        // because ResetGameObjects touches only pose roots.
        if(_hittingUnit == null || _hittingUnit.isRanged)    // blood spallter for ranged attack or bonus damage
        {
            AnimalBloodSpatter.gameObject.SetActive(true);
        }
        else    // blood swipe for melee attack
        {
            AnimalBloodSwipe.gameObject.SetActive(true);
        }        
    }

    /// <summary>
    /// Random.Range with int arguments excludes its upper bound, so it returns 0 to 99. For the
    /// idle types, values 50 to 99 cancel the speech; for type 12, values 20 to 99 do. Every other
    /// type always shows: the bubble is activated, then GetSpeechBlurb picks text for the type.
    /// </summary>
    public void ActivateSpeechBubble(int _type)
    {
        if(_type == 0 || _type == 1 || _type == 20 || _type == 21 || _type == 22 )       // idle speech, only shows 50% of the time
        {
            if(Random.Range(0,100) >= 50)
            {
                return;
            }
        }

        if(_type == 12)       // struck by critical
        {
            if(Random.Range(0,100) >= 20)    // 20% chance of roaring pain speech
            {
                return;
            }
        }
        UnitSpeechBubble.gameObject.SetActive(true);
        UnitSpeechBubble.GetSpeechBlurb(_type);
    }

    /// <summary>
    /// Recomputes the icons from scratch on each call, so icons for cleared flags disappear. All
    /// eight are hidden, then each is shown if its flags on the unit are set.
    /// </summary>
    public void UpdateStatusBar()
    {
        Unit tmpUnit = UnitContained;
        StunnedIcon.gameObject.SetActive(false);
        BleedingIcon.gameObject.SetActive(false);
        StaminaIcon.gameObject.SetActive(false);
        BlockIcon.gameObject.SetActive(false);
        SuppressedIcon.gameObject.SetActive(false);
        ArmorWreckedIcon.gameObject.SetActive(false);
        StrengthInNumbersIcon.gameObject.SetActive(false);
        HarshLanguageIcon.gameObject.SetActive(false);

        if(tmpUnit.isStunned)
        {
            StunnedIcon.gameObject.SetActive(true);
        }
        if(tmpUnit.isBleeding)
        {
            BleedingIcon.gameObject.SetActive(true);
        }
        // One stamina icon covers either of two flags.
        if(tmpUnit.wasBangCocked || tmpUnit.wasKneeCapped)
        {
            StaminaIcon.gameObject.SetActive(true);
        }
        if(tmpUnit.wasSuppressed)
        {
            SuppressedIcon.gameObject.SetActive(true);
        }        
        if(tmpUnit.wasArmorWrecked)
        {
            ArmorWreckedIcon.gameObject.SetActive(true);
        } 
        if(tmpUnit.isHitBonused)
        {
            StrengthInNumbersIcon.gameObject.SetActive(true);
        }
        // Either bonus being non-zero shows the block icon, negative values included.
        if(tmpUnit.shieldsUpCombatBonus != 0 || tmpUnit.guardedStanceCombatBonus != 0)
        {
            BlockIcon.gameObject.SetActive(true);
        }        
        if(tmpUnit.wasHarshLanguaged)
        {
            HarshLanguageIcon.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the clip named ActionTextAnimation on the legacy Animation component of ActionText.
    /// The clip name must match one on that component.
    /// </summary>
    public void PlayActionText()
    {
        // the GO is active false by default so it actually plays
        ActionText.GetComponent<Animation>().Play("ActionTextAnimation");
    }

    /// <summary>
    /// Sets dark red (135,25,25 out of 255) on all seven idle layers, including shield and animal
    /// body. A later hover or exit overwrites the colour of five of them, but not ShieldIdle or
    /// BodyAnimalIdle.
    /// </summary>
    public void TintUnit()
    {
        Color tmpColor = new Color(135.0f/255.0f, 25.0f/255.0f, 25.0f/255.0f, 1.0f);
        HeadIdle.color = tmpColor;
        AccessoryIdle.color = tmpColor;
        HelmetIdle.color = tmpColor;
        BodyIdle.color = tmpColor;
        WeaponIdle.color = tmpColor;
        ShieldIdle.color = tmpColor;
        BodyAnimalIdle.color = tmpColor;
    }
}
