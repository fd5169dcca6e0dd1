using UnityEngine;

// Holds the map sprites of locations, their debris, destruction and special tiles (filled in the scene).
public class TileSpritesHexArray : MonoBehaviour
{
    // Static Instance For TileSpritesHexArray
    public static TileSpritesHexArray instance;

    /// <summary>
    /// These lengths only apply until the scene's serialized arrays replace them. The counts set in
    /// the scene are what any index into these arrays meets.
    /// </summary>
    [Header("Locations")]
    public Sprite[] IndustrySprites = new Sprite[9];
    public Sprite[] SettlementSprites = new Sprite[7]; // one per settlement name (GameText.town1..town7)
    public Sprite[] TribeSprites = new Sprite[1];
    public Sprite[] SlaversSprites = new Sprite[1];
    public Sprite[] ArmsDealerSprites = new Sprite[1];
    public Sprite[] HideoutSprites = new Sprite[2];

    [Header("Debris")]
    public Sprite[] IndustryDebrisSprites = new Sprite[9];
    /// <summary>
    /// There is a citadel debris sprite but no citadel location sprite in this class.
    /// </summary>
    public Sprite[] SettlementDebrisSprites = new Sprite[7]; // one per settlement name (GameText.town1..town7)
    public Sprite[] TribeDebrisSprites = new Sprite[1];
    public Sprite[] CitadelDebrisSprites = new Sprite[1];
    public Sprite[] SlaverDebrisSprites = new Sprite[1];
    public Sprite[] ArmsDealerDebrisSprites = new Sprite[1];
    public Sprite[] HideoutDebrisSprites = new Sprite[2];

    [Header("Destruction")]
    public Sprite[] DestructionSprites = new Sprite[3]; // napalm, mustard gas, tactical nuke

    [Header("Special Tiles")]
    public Sprite[] SpecialSprites = new Sprite[12]; // sets the number of special tiles: one per landsail (6) and artillery (6) blueprint

    // Singleton initialization
    void Awake()
    {
        // The first instance stays; a duplicate destroys its own object.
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
