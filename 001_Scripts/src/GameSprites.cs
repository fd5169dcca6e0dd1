/*
 * Holds sprite arrays that are filled in the scene, behind a singleton, along with lookups that
 * pick a sprite by an item's itemCategory and then index the chosen array by its iconNumber. Each
 * setter first clears or defaults its target and returns early on a null item. The target stays at
 * that cleared or default value when the category matches no case. Helmets use categories 0 to 3,
 * armour 4 to 7 and weapons 10 to 15, and the icon, portrait and combat-sprite lookups share these
 * numbers. The two accessory methods decide from the first equipped helmet whether a face
 * accessory is drawn.
 */
using UnityEngine;
using UnityEngine.UI;

// Holds the game's interface sprites (filled in the scene) and picks the sprite for an item or a portrait part.
public class GameSprites : MonoBehaviour
{
    // Static Instance For GameSprites
    public static GameSprites instance;

    /// <summary>
    /// The array sizes in these initializers are only defaults; Unity replaces them with the arrays
    /// serialized in the scene, so every iconNumber used must fit the lengths set there.
    /// </summary>
    [Header("Icons")]
    public Sprite[] Icons = new Sprite[18];
    public Sprite[] IconsLocation = new Sprite[9];
    /// <summary>
    /// LocationScreen.PopulateStatus indexes this array by a location's produceType.
    /// </summary>
    public Sprite[] Resources = new Sprite[9];
    public Sprite[] Products = new Sprite[5];
    public Sprite[] Consumables = new Sprite[4];
    public Sprite[] Livestock = new Sprite[1];
    public Sprite[] Raiderpedia = new Sprite[28];
    public Sprite[] Party = new Sprite[9];
    public Sprite[] Banners = new Sprite[3];
    public Sprite[] Laws = new Sprite[30];
    public Sprite[] Morale = new Sprite[3];
    public Sprite[] Rank = new Sprite[4];
    public Sprite[] Class = new Sprite[3];
    public Sprite[] Classes = new Sprite[3];

    [Header("Portraits")]
    public Sprite[] MalePortraits = new Sprite[4]; // soldiers pick Random.Range(0, 4)
    public Sprite[] FemalePortraits = new Sprite[4]; // soldiers pick Random.Range(0, 4)
    public Sprite[] TribalPortraits = new Sprite[1]; // only Random.Range(0, Length) picks it
    public Sprite[] SpecialistPortraits = new Sprite[4];
    public Sprite[] TradesmenPortraits = new Sprite[28];
    public Sprite[] HostagePortraits = new Sprite[9];
    public Sprite[] AccessoriesPortrait = new Sprite[13];
    /// <summary>
    /// Only element 0 is read, as the default in GetArmorShoulders, so the array must not be empty.
    /// </summary>
    public Sprite[] NoArmorShoulders = new Sprite[1];
    public Sprite[] LightArmorShoulders = new Sprite[3];
    public Sprite[] MediumArmorShoulders = new Sprite[3];
    public Sprite[] HeavyArmorShoulders = new Sprite[3];
    public Sprite[] SoldierArmorShoulders = new Sprite[2];
    public Sprite[] LightHelmetsPortrait = new Sprite[11];
    public Sprite[] MediumHelmetsPortrait = new Sprite[11];
    public Sprite[] HeavyHelmetsPortrait = new Sprite[7];
    public Sprite[] VeryHeavyHelmetsPortrait = new Sprite[5];

    [Header("Equipment")]
    public Sprite[] LightHelmets = new Sprite[11];
    public Sprite[] MediumHelmets = new Sprite[11];
    public Sprite[] HeavyHelmets = new Sprite[7];
    public Sprite[] VeryHeavyHelmets = new Sprite[5];
    public Sprite[] LightArmor = new Sprite[3];
    public Sprite[] MediumArmor = new Sprite[3];
    public Sprite[] HeavyArmor = new Sprite[3];
    public Sprite[] SoldierArmor = new Sprite[2];
    /// <summary>
    /// Nothing in this class reads the shield arrays; LocationScreen.GetIcon picks the light array
    /// for category 8 and the heavy array for any other category.
    /// </summary>
    public Sprite[] ShieldsLight = new Sprite[2];
    public Sprite[] ShieldsHeavy = new Sprite[2];
    public Sprite[] EdgedOneHandWeapons = new Sprite[4];
    public Sprite[] EdgedTwoHandWeapons = new Sprite[3];
    public Sprite[] BluntOneHandWeapons = new Sprite[3];
    public Sprite[] BluntTwoHandWeapons = new Sprite[3];
    public Sprite[] RangedOneHandWeapons = new Sprite[3];
    public Sprite[] RangedTwoHandWeapons = new Sprite[3];
    public Sprite[] Accessories = new Sprite[29]; // the 28 accessories of Item.GetName and the crown

    [Header("Modifications")]
    public Sprite[] EdgedOneHandModifications = new Sprite[3];
    public Sprite[] EdgedTwoHandModifications = new Sprite[4];
    public Sprite[] BluntOneHandModifications = new Sprite[3];
    public Sprite[] BluntTwoHandModifications = new Sprite[4];
    public Sprite[] RangedOneHandModifications = new Sprite[4];
    public Sprite[] RangedTwoHandModifications = new Sprite[5];
    public Sprite[] HelmetModifications = new Sprite[3];
    public Sprite[] ArmorModifications = new Sprite[3];

    [Header("Buildings And Locations")]
    public Sprite[] Buildings = new Sprite[26];
    public Sprite[] Fortifications = new Sprite[6];
    public Sprite[] Hideout = new Sprite[1];
    public Sprite[] Citadel = new Sprite[1];
    public Sprite[] Settlements = new Sprite[7]; // one per settlement name (GameText.town1..town7)
    public Sprite[] Industries = new Sprite[9];

    // Singleton initialization
    void Awake()
    {
        // Singleton set on the first Awake; a later copy destroys its own GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Sets the image to the weapon's icon
    public void GetWeaponIcon(Image _image, Item _weapon)
    {
        // Clearing first means a null weapon or an unlisted category leaves an empty image rather
        // than the previous item's sprite.
        _image.sprite = null;

        if (_weapon == null)
        {
            return;
        }

        // Categories 10 to 15 run edged, blunt, ranged, each one-handed then two-handed; for
        // example, category 13 picks BluntTwoHandWeapons. An iconNumber beyond the array's length
        // throws IndexOutOfRangeException.
        switch (_weapon.itemCategory)
        {
            case 10:
                _image.sprite = EdgedOneHandWeapons[_weapon.iconNumber];
                break;
            case 11:
                _image.sprite = EdgedTwoHandWeapons[_weapon.iconNumber];
                break;
            case 12:
                _image.sprite = BluntOneHandWeapons[_weapon.iconNumber];
                break;
            case 13:
                _image.sprite = BluntTwoHandWeapons[_weapon.iconNumber];
                break;
            case 14:
                _image.sprite = RangedOneHandWeapons[_weapon.iconNumber];
                break;
            case 15:
                _image.sprite = RangedTwoHandWeapons[_weapon.iconNumber];
                break;
        }
    }

    // Sets the image to the armor's icon
    public void GetArmorIcon(Armor _armor, Image _image)
    {
        // Unlike GetWeaponIcon, this method and the helmet lookups take the item first and the
        // image second.
        _image.sprite = null;

        if (_armor == null)
        {
            return;
        }

        // 4 is light, 5 medium, 6 heavy and 7 soldier armour; GetArmorShoulders uses the same
        // numbering.
        switch (_armor.itemCategory)
        {
            case 4:
                _image.sprite = LightArmor[_armor.iconNumber];
                break;
            case 5:
                _image.sprite = MediumArmor[_armor.iconNumber];
                break;
            case 6:
                _image.sprite = HeavyArmor[_armor.iconNumber];
                break;
            case 7:
                _image.sprite = SoldierArmor[_armor.iconNumber];
                break;
        }
    }

    // Sets the image to the helmet's icon
    public void GetHelmetIcon(Helmet _helmet, Image _image)
    {
        _image.sprite = null;

        if (_helmet == null)
        {
            return;
        }

        // 0 is light, 1 medium, 2 heavy and 3 very heavy; both GetHelmetPortrait overloads use the
        // same numbering, so a change to one mapping must be made in all three methods.
        switch (_helmet.itemCategory)
        {
            case 0:
                _image.sprite = LightHelmets[_helmet.iconNumber];
                break;
            case 1:
                _image.sprite = MediumHelmets[_helmet.iconNumber];
                break;
            case 2:
                _image.sprite = HeavyHelmets[_helmet.iconNumber];
                break;
            case 3:
                _image.sprite = VeryHeavyHelmets[_helmet.iconNumber];
                break;
        }
    }

    // Sets the combat unit's helmet sprite
    public void GetHelmetPortrait(Helmet _helmet, SpriteRenderer _sprite)
    {
        // Overload for a SpriteRenderer, used for combat units; the Image overload below maps
        // helmets to exactly the same portrait arrays.
        _sprite.sprite = null;

        if (_helmet == null)
        {
            return;
        }

        switch (_helmet.itemCategory)
        {
            case 0:
                _sprite.sprite = LightHelmetsPortrait[_helmet.iconNumber];
                break;
            case 1:
                _sprite.sprite = MediumHelmetsPortrait[_helmet.iconNumber];
                break;
            case 2:
                _sprite.sprite = HeavyHelmetsPortrait[_helmet.iconNumber];
                break;
            case 3:
                _sprite.sprite = VeryHeavyHelmetsPortrait[_helmet.iconNumber];
                break;
        }
    }

    // Sets the portrait's helmet image
    public void GetHelmetPortrait(Helmet _helmet, Image _image)
    {
        // Overload for a UI Image; it must stay in step with the SpriteRenderer overload above.
        _image.sprite = null;

        if (_helmet == null)
        {
            return;
        }

        switch (_helmet.itemCategory)
        {
            case 0:
                _image.sprite = LightHelmetsPortrait[_helmet.iconNumber];
                break;
            case 1:
                _image.sprite = MediumHelmetsPortrait[_helmet.iconNumber];
                break;
            case 2:
                _image.sprite = HeavyHelmetsPortrait[_helmet.iconNumber];
                break;
            case 3:
                _image.sprite = VeryHeavyHelmetsPortrait[_helmet.iconNumber];
                break;
        }
    }

    // Sets the portrait's shoulders image to the armor worn (bare shoulders without armor)
    public void GetArmorShoulders(Armor _armor, Image _image)
    {
        // Bare shoulders are set before the null check, so a missing armour or an unlisted
        // category shows bare shoulders instead of nothing.
        _image.sprite = NoArmorShoulders[0];

        if (_armor == null)
        {
            return;
        }

        switch (_armor.itemCategory)
        {
            case 4:
                _image.sprite = LightArmorShoulders[_armor.iconNumber];
                break;
            case 5:
                _image.sprite = MediumArmorShoulders[_armor.iconNumber];
                break;
            case 6:
                _image.sprite = HeavyArmorShoulders[_armor.iconNumber];
                break;
            case 7:
                _image.sprite = SoldierArmorShoulders[_armor.iconNumber];
                break;
        }
    }

    // Shows the portrait's accessory image only when the unit's helmet leaves the face visible
    public void CheckWearableAccessoryVisibility(Unit _unit, Image _image)
    {
        _image.gameObject.SetActive(CheckWearableAccessoryVisibilityCombatUnit(_unit));
    }

    // A face accessory is hidden under a full helmet (very heavy helmets) or a helmet that masks the face
    public bool CheckWearableAccessoryVisibilityCombatUnit(Unit _unit)
    {
        // Only the first slot counts: an empty list or a null first slot means no helmet, so the
        // accessory stays visible.
        if (_unit.HelmetEquipped.Count == 0 || _unit.HelmetEquipped[0] == null)
        {
            return true;
        }

        Helmet _helmet = _unit.HelmetEquipped[0];

        // The category test comes before the item numbers, so a very heavy helmet hides the
        // accessory whatever its itemNumber.
        if (_helmet.itemCategory == 3)
        {
            return false;
        }

        // Other categories hide the accessory only for the listed item numbers; for example, item
        // 102 of category 1 falls through and returns true.
        switch (_helmet.itemNumber)
        {
            case 0:     // Potato Sack
            case 101:   // Gas Mask Helmet
            case 104:   // Leather Hat (executioner mask)
            case 105:   // Catcher Mask
            case 106:   // Plague Mask
            case 110:   // Hockey Mask
            case 200:   // Welding Helmet
                return false;
        }

        return true;
    }
}
