/*
 * Gives combat code one shared instance holding every body-part sprite a unit is drawn from:
 * heads, shields, shell casings, animal and human-shield poses, armor by weapon stance, weight and
 * pose, and weapons by class, hands and pose. The sizes in the field initializers are only
 * defaults, because Unity replaces them with the arrays serialized in the scene. The arrays are
 * plain data and nothing in this class reads or changes them.
 */
using UnityEngine;

// Holds the body part sprites of the combat units (filled in the scene).
public class UnitSprites : MonoBehaviour
{
    // Static Instance For UnitSprites
    public static UnitSprites instance;

    [Header("Heads")]
    public Sprite[] MaleHead = new Sprite[4]; // as many as GameSprites.MalePortraits
    public Sprite[] FemaleHead = new Sprite[4]; // as many as GameSprites.FemalePortraits
    public Sprite[] TribalHead = new Sprite[1]; // as many as GameSprites.TribalPortraits

    /// <summary>
    /// Each shield weight has a normal array and a block array, with two sprites each by default.
    /// </summary>
    [Header("Shields")]
    public Sprite[] ShieldLight = new Sprite[2];
    public Sprite[] ShieldHeavy = new Sprite[2];
    public Sprite[] ShieldLightBlock = new Sprite[2];
    public Sprite[] ShieldHeavyBlock = new Sprite[2];

    /// <summary>
    /// The animal and human-shield arrays hold one sprite per pose by default.
    /// </summary>
    [Header("Misc")]
    public Sprite[] ShellCasings = new Sprite[3];
    public Sprite[] IdleAnimal = new Sprite[1];
    public Sprite[] AttackAnimal = new Sprite[1];
    public Sprite[] HurtAnimal = new Sprite[1];
    public Sprite[] HumanShieldIdleNone = new Sprite[1];
    public Sprite[] HumanShieldHurtNone = new Sprite[1];

    // Armor sprites by armor iconNumber; the None arrays hold the bare body (0) and the tribal body (1)
    [Header("Armor Idle")]
    public Sprite[] ArmorMelee1hIdleNone = new Sprite[2];
    /// <summary>
    /// The Light, Medium and Heavy sets hold three sprites by default, one more than the None and
    /// Soldier sets.
    /// </summary>
    public Sprite[] ArmorMelee1hIdleLight = new Sprite[3];
    public Sprite[] ArmorMelee1hIdleMedium = new Sprite[3];
    public Sprite[] ArmorMelee1hIdleHeavy = new Sprite[3];
    public Sprite[] ArmorMelee1hIdleSoldier = new Sprite[2];
    public Sprite[] ArmorMelee2hIdleNone = new Sprite[2];
    public Sprite[] ArmorMelee2hIdleLight = new Sprite[3];
    public Sprite[] ArmorMelee2hIdleMedium = new Sprite[3];
    public Sprite[] ArmorMelee2hIdleHeavy = new Sprite[3];
    public Sprite[] ArmorMelee2hIdleSoldier = new Sprite[2];
    /// <summary>
    /// The idle pose has no ranged one-handed sets; only the attack pose declares them.
    /// </summary>
    public Sprite[] ArmorRanged2hIdleNone = new Sprite[2];
    public Sprite[] ArmorRanged2hIdleLight = new Sprite[3];
    public Sprite[] ArmorRanged2hIdleMedium = new Sprite[3];
    public Sprite[] ArmorRanged2hIdleHeavy = new Sprite[3];
    public Sprite[] ArmorRanged2hIdleSoldier = new Sprite[2];

    /// <summary>
    /// This pose has melee one-handed, melee two-handed, ranged one-handed and ranged two-handed
    /// sets, five more arrays than the idle or hurt pose.
    /// </summary>
    [Header("Armor Attack")]
    public Sprite[] ArmorMelee1hAttackNone = new Sprite[2];
    public Sprite[] ArmorMelee1hAttackLight = new Sprite[3];
    public Sprite[] ArmorMelee1hAttackMedium = new Sprite[3];
    public Sprite[] ArmorMelee1hAttackHeavy = new Sprite[3];
    public Sprite[] ArmorMelee1hAttackSoldier = new Sprite[2];
    public Sprite[] ArmorMelee2hAttackNone = new Sprite[2];
    public Sprite[] ArmorMelee2hAttackLight = new Sprite[3];
    public Sprite[] ArmorMelee2hAttackMedium = new Sprite[3];
    public Sprite[] ArmorMelee2hAttackHeavy = new Sprite[3];
    public Sprite[] ArmorMelee2hAttackSoldier = new Sprite[2];
    /// <summary>
    /// These ranged one-handed sets follow the same three-or-two size pattern as the other stances.
    /// </summary>
    public Sprite[] ArmorRanged1hAttackNone = new Sprite[2];
    public Sprite[] ArmorRanged1hAttackLight = new Sprite[3];
    public Sprite[] ArmorRanged1hAttackMedium = new Sprite[3];
    public Sprite[] ArmorRanged1hAttackHeavy = new Sprite[3];
    public Sprite[] ArmorRanged1hAttackSoldier = new Sprite[2];
    public Sprite[] ArmorRanged2hAttackNone = new Sprite[2];
    public Sprite[] ArmorRanged2hAttackLight = new Sprite[3];
    public Sprite[] ArmorRanged2hAttackMedium = new Sprite[3];
    public Sprite[] ArmorRanged2hAttackHeavy = new Sprite[3];
    public Sprite[] ArmorRanged2hAttackSoldier = new Sprite[2];

    /// <summary>
    /// This pose follows the idle layout, with melee one-handed, melee two-handed and ranged
    /// two-handed sets and no ranged one-handed ones.
    /// </summary>
    [Header("Armor Hurt")]
    public Sprite[] ArmorMelee1hHurtNone = new Sprite[2];
    public Sprite[] ArmorMelee1hHurtLight = new Sprite[3];
    public Sprite[] ArmorMelee1hHurtMedium = new Sprite[3];
    public Sprite[] ArmorMelee1hHurtHeavy = new Sprite[3];
    public Sprite[] ArmorMelee1hHurtSoldier = new Sprite[2];
    public Sprite[] ArmorMelee2hHurtNone = new Sprite[2];
    public Sprite[] ArmorMelee2hHurtLight = new Sprite[3];
    public Sprite[] ArmorMelee2hHurtMedium = new Sprite[3];
    public Sprite[] ArmorMelee2hHurtHeavy = new Sprite[3];
    public Sprite[] ArmorMelee2hHurtSoldier = new Sprite[2];
    public Sprite[] ArmorRanged2hHurtNone = new Sprite[2];
    public Sprite[] ArmorRanged2hHurtLight = new Sprite[3];
    public Sprite[] ArmorRanged2hHurtMedium = new Sprite[3];
    public Sprite[] ArmorRanged2hHurtHeavy = new Sprite[3];
    public Sprite[] ArmorRanged2hHurtSoldier = new Sprite[2];

    /// <summary>
    /// Edged one-handed sets hold four sprites by default and every other weapon set three; each
    /// pose has its own arrays.
    /// </summary>
    [Header("Weapons")]
    public Sprite[] EdgedIdle1h = new Sprite[4];
    public Sprite[] EdgedIdle2h = new Sprite[3];
    public Sprite[] BluntIdle1h = new Sprite[3];
    public Sprite[] BluntIdle2h = new Sprite[3];
    public Sprite[] RangedIdle1h = new Sprite[3];
    public Sprite[] RangedIdle2h = new Sprite[3];
    public Sprite[] EdgedAttack1h = new Sprite[4];
    public Sprite[] EdgedAttack2h = new Sprite[3];
    public Sprite[] BluntAttack1h = new Sprite[3];
    public Sprite[] BluntAttack2h = new Sprite[3];
    public Sprite[] RangedAttack1h = new Sprite[3];
    public Sprite[] RangedAttack2h = new Sprite[3];
    /// <summary>
    /// The hurt pose declares weapon arrays only for one-handed weapons, with no two-handed hurt
    /// sets.
    /// </summary>
    public Sprite[] EdgedHurt1h = new Sprite[4];
    public Sprite[] BluntHurt1h = new Sprite[3];
    public Sprite[] RangedHurt1h = new Sprite[3];

    // Singleton initialization
    void Awake()
    {
        // A second UnitSprites destroys its whole GameObject, so the sprites reached through
        // instance stay those of the first one.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }
}
