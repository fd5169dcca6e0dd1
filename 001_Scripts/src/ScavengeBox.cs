/*
 * Moves the resources left on CurrentTile into the first player party, each limited by the weight
 * the party can still carry, and adds the amounts to the player operation's totals. All of the
 * tile's schematics go to the operation, every unit in the party loses morale, and the label and
 * button then show whether the tile still holds anything. OnEnable resets the texts and re-enables
 * the button each time the box is shown.
 */
using UnityEngine;
using UnityEngine.UI;

// The box offered while the player's party stands on a tile with something to scavenge: scavenging clears the tile's
// debris into the party as far as it can carry (the raiders dislike the work) and picks up its schematics.
public class ScavengeBox : MonoBehaviour
{
    public Tile CurrentTile;
    public Text Label;
    public Button ScavengeButton;

    void Awake()
    {
        ScavengeButton.onClick.AddListener(Scavenge);
    }

    void OnEnable()
    {
        Label.text = GameText.itemsToScavenge;
        ScavengeButton.GetComponentInChildren<Text>().text = GameText.scavenge;
        ScavengeButton.interactable = true;
    }

    public void Scavenge()
    {
        Party party = Lists.PlayerPartyList[0];

        // Wood is taken first and gets the first claim on free capacity. Scrap, garbage and rubber
        // each see only the space left after the resources before them.
        int wood = Carry(party, CurrentTile.inventoryWood, GameData.woodWeight);
        party.inventoryWood += wood;
        CurrentTile.inventoryWood -= wood;
        Raiders.PlayerOperation.woodScavenged += wood;

        int scrap = Carry(party, CurrentTile.inventoryScrap, GameData.scrapWeight);
        party.inventoryScrap += scrap;
        CurrentTile.inventoryScrap -= scrap;
        Raiders.PlayerOperation.scrapScavenged += scrap;

        int garbage = Carry(party, CurrentTile.inventoryGarbage, GameData.garbageWeight);
        party.inventoryGarbage += garbage;
        CurrentTile.inventoryGarbage -= garbage;
        Raiders.PlayerOperation.garbageScavenged += garbage;

        int rubber = Carry(party, CurrentTile.inventoryRubber, GameData.rubberWeight);
        party.inventoryRubber += rubber;
        CurrentTile.inventoryRubber -= rubber;
        Raiders.PlayerOperation.rubberScavenged += rubber;

        Raiders.PlayerOperation.OrganizationLandSailSchematics.AddRange(CurrentTile.SchematicsAttached);
        Raiders.PlayerOperation.OrganizationArtillerySchematics.AddRange(CurrentTile.ArtillerySchematicsAttached);
        CurrentTile.SchematicsAttached.Clear();
        CurrentTile.ArtillerySchematicsAttached.Clear();
        CurrentTile.ChangeTileSprite();

        foreach (Unit unit in party.UnitsAttached)
        {
            unit.AdjustMorale(7, -GameData.moraleScavenging);
        }
        Raiders.PlayerOperation.CheckScavengeAmount();
        Raiders.PlayerOperation.AdjustTotalScavengeCollected();
        GameSounds.instance.PlaySmallButton();

        Label.text = CurrentTile.CheckIfEmpty() ? GameText.nothingMoreToScavenge : GameText.itemsToScavenge;
        ScavengeButton.interactable = !CurrentTile.CheckIfEmpty();
    }

    // How much of a resource the party can still carry
    static int Carry(Party _party, int _amount, int _weight)
    {
        // Free weight is divided by the unit weight with integer division, then clamped to
        // 0..amount. Example: capacity 100, inventory 73 and weight 5 give 27 / 5 = 5 units, or
        // fewer if the tile has fewer. An over-full party gives a negative number, which clamps to
        // 0.
        return Mathf.Clamp((_party.GetWeightCapacity() - _party.GetInventoryWeight()) / _weight, 0, _amount);
    }
}
