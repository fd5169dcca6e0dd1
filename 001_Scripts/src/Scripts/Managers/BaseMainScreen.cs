/*
 * Builds the hideout's main summary screen. Opening it for a raider base may raise that base's
 * discovery chance, then fills the discovery row and greeting and turns news into icon-and-text
 * rows in a grid. GenerateNews appends status lines (ammo, producing buildings, recruitment,
 * storage alerts) into the base's news lists. Open renders every list, plus tradesman and
 * accessory notes drawn from global lists, and then empties the base's lists so their entries
 * appear once. LeakBaseLocation sets up a shared confirmation box whose Yes button reveals the
 * first player base's location.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BaseMainScreen : MonoBehaviour
{
    /// <summary>
    /// Set by Open and read by every other method here, so Open must have run before
    /// PopulateBaseDiscovery is called on its own.
    /// </summary>
    [HideInInspector]
    public RaiderHideout SelectedRaiderBase;

    [Header("Labels")]
    public Text MessageLabel;
    public IconTextTwoColumns BaseDiscoveryLabel;
    public Text NoneLabel;

    [Header("Button")]
    public Button RevealButton;

    [Header("Grid")]
    public GridLayoutGroup NewsGrid;

    /// <summary>
    /// Rebuilds the whole screen for _base. A right-click open leaves the discovery chance
    /// untouched, and only a normal open raises it. Order matters: GenerateNews must fill the news
    /// lists before the rows are built, and the lists are cleared only after every row exists.
    /// </summary>
    public void Open(RaiderHideout _base, bool _rightClicked)
    {
        SelectedRaiderBase = _base;
        if (!_rightClicked)
        {
            SelectedRaiderBase.IncreaseChanceOfDiscovery();
        }
        
        PopulateBaseDiscovery();
        MessageLabel.text = MessageOutput.GetLocationGreetingDialogue(200);

        GenerateNews();

        // Destroy is deferred to the end of the frame, so the children stay in place and indexing
        // by i up to childCount reaches every old row.
        for (int i = 0; i < NewsGrid.transform.childCount; i++)
        {
            Destroy(NewsGrid.transform.GetChild(i).gameObject);
        }

        // Each news source below creates one row per entry from the UI-IconText prefab. SetParent
        // with false keeps the prefab's local layout so the grid can place it. Only the sprite and
        // label differ between sources.
        foreach (Building _nb in SelectedRaiderBase.BuildingsNews)
        {
            GameObject _newBox = Instantiate(Resources.Load("UI-IconText")) as GameObject;
            _newBox.transform.SetParent(NewsGrid.transform, false);
            _newBox.transform.localPosition = Vector3.zero;

            IconText _iconText = _newBox.GetComponent<IconText>();

            _iconText.Portrait.sprite = GameSprites.instance.Icons[13];
            _iconText.Label.text = _nb.GetName() + " " + GameText.built;
        }

        foreach (Fortification _nf in SelectedRaiderBase.FortificationNews)
        {
            GameObject _newBox = Instantiate(Resources.Load("UI-IconText")) as GameObject;
            _newBox.transform.SetParent(NewsGrid.transform, false);
            _newBox.transform.localPosition = Vector3.zero;

            IconText _iconText = _newBox.GetComponent<IconText>();

            _iconText.Portrait.sprite = GameSprites.instance.Icons[13];
            _iconText.Label.text = _nf.GetName() + " " + GameText.built;
        }

        foreach (string _na in SelectedRaiderBase.AmmoNews)
        {
            GameObject _newBox = Instantiate(Resources.Load("UI-IconText")) as GameObject;
            _newBox.transform.SetParent(NewsGrid.transform, false);
            _newBox.transform.localPosition = Vector3.zero;

            IconText _iconText = _newBox.GetComponent<IconText>();

            _iconText.Portrait.sprite = GameSprites.instance.Icons[12];
            _iconText.Label.text = _na;
        }

        foreach (string _nb in SelectedRaiderBase.BuildingNews)
        {
            GameObject _newBox = Instantiate(Resources.Load("UI-IconText")) as GameObject;
            _newBox.transform.SetParent(NewsGrid.transform, false);
            _newBox.transform.localPosition = Vector3.zero;

            IconText _iconText = _newBox.GetComponent<IconText>();

            _iconText.Portrait.sprite = GameSprites.instance.Icons[17];
            _iconText.Label.text = _nb;
        }

        foreach (string _nr in SelectedRaiderBase.RecruitNews)
        {
            GameObject _newBox = Instantiate(Resources.Load("UI-IconText")) as GameObject;
            _newBox.transform.SetParent(NewsGrid.transform, false);
            _newBox.transform.localPosition = Vector3.zero;

            IconText _iconText = _newBox.GetComponent<IconText>();

            _iconText.Portrait.sprite = GameSprites.instance.IconsLocation[8];
            _iconText.Label.text = _nr;
        }

        foreach (string _nr in SelectedRaiderBase.ResourceNews)
        {
            GameObject _newBox = Instantiate(Resources.Load("UI-IconText")) as GameObject;
            _newBox.transform.SetParent(NewsGrid.transform, false);
            _newBox.transform.localPosition = Vector3.zero;

            IconText _iconText = _newBox.GetComponent<IconText>();

            _iconText.Portrait.sprite = GameSprites.instance.IconsLocation[6];
            _iconText.Label.text = _nr;
        }

        // Tradesmen and accessories come from global player lists, not from the base, and are not
        // cleared below. These rows therefore reappear on every open while the condition holds.
        // Only the seven listed tradesman numbers get a row, each with its own text appended after
        // the name.
        foreach (Tradesman _ntd in Raiders.PlayerOperation.TradesmenCollected)
        {
            if (_ntd.tradesmanNumber == 14 || _ntd.tradesmanNumber == 16 || _ntd.tradesmanNumber == 17 || _ntd.tradesmanNumber == 24 || _ntd.tradesmanNumber == 25 || _ntd.tradesmanNumber == 26 || _ntd.tradesmanNumber == 27)
            {
                GameObject _newBox = Instantiate(Resources.Load("UI-IconText")) as GameObject;
                _newBox.transform.SetParent(NewsGrid.transform, false);
                _newBox.transform.localPosition = Vector3.zero;

                IconText _iconText = _newBox.GetComponent<IconText>();

                _iconText.Portrait.sprite = GameSprites.instance.IconsLocation[6];
                string _newsTradesman = _ntd.GetName() + ": ";
                if (_ntd.tradesmanNumber == 14)
                {
                    _newsTradesman += GameText.sd15;
                }
                if (_ntd.tradesmanNumber == 15)
                {
                    _newsTradesman += GameText.sd16;
                }
                if (_ntd.tradesmanNumber == 16)
                {
                    _newsTradesman += GameText.sd17;
                }
                if (_ntd.tradesmanNumber == 17)
                {
                    _newsTradesman += GameText.sd18;
                }
                if (_ntd.tradesmanNumber == 24)
                {
                    _newsTradesman += GameText.sd26;
                }
                if (_ntd.tradesmanNumber == 25)
                {
                    _newsTradesman += GameText.sd27;
                }
                if (_ntd.tradesmanNumber == 26)
                {
                    _newsTradesman += GameText.sd28;
                }
                if (_ntd.tradesmanNumber == 27)
                {
                    _newsTradesman += GameText.sd29;
                }

                _iconText.Label.text = _newsTradesman;
            }
        }

        // A unit yields a row only when its first equipped accessory is item 5502 or 5503. An
        // empty accessory list is skipped before [0] is read.
        foreach (Unit _nu in Lists.PlayerUnits)
        {
            if (_nu.AccessoryEquipped.Count != 0)
            {
                if(_nu.AccessoryEquipped[0].itemNumber == 5502 || _nu.AccessoryEquipped[0].itemNumber == 5503)
                {
                    GameObject _newBox = Instantiate(Resources.Load("UI-IconText")) as GameObject;
                    _newBox.transform.SetParent(NewsGrid.transform, false);
                    _newBox.transform.localPosition = Vector3.zero;

                    IconText _iconText = _newBox.GetComponent<IconText>();

                    _iconText.Portrait.sprite = GameSprites.instance.IconsLocation[6];
                    string _newsAcc = _nu.AccessoryEquipped[0].GetName();
                    if (_nu.AccessoryEquipped[0].itemNumber == 5502)
                    {
                        _newsAcc = _newsAcc + ": " + GameText.accessoryScrap;
                    }
                    if (_nu.AccessoryEquipped[0].itemNumber == 5503)
                    {
                        _newsAcc = _newsAcc + ": " + GameText.accessoryWood;
                    }

                    _iconText.Label.text = _newsAcc;
                }
            }
        }

        if (NewsGrid.transform.childCount == 0)
        {
            NoneLabel.text = GameText.nothingToReport;
        }
        else
        {
            NoneLabel.text = "";
        }

        // Empties the base's six news lists so their entries show once. This class refills only
        // the ammo, building, recruit and resource lists on the next Open. It never refills
        // BuildingsNews or FortificationNews.
        SelectedRaiderBase.BuildingsNews.Clear();
        SelectedRaiderBase.FortificationNews.Clear();
        SelectedRaiderBase.AmmoNews.Clear();
        SelectedRaiderBase.BuildingNews.Clear();
        SelectedRaiderBase.RecruitNews.Clear();
        SelectedRaiderBase.ResourceNews.Clear();
    }

    /// <summary>
    /// Appends status lines to the selected base's news lists. It only adds, so two calls without a
    /// clear in between would leave every line twice.
    /// </summary>
    void GenerateNews()
    {
        // Exactly one ammo line is always added. A count of 30 or less reads as low and 31 or more
        // as good, with the count in parentheses: 12 gives the low text followed by " (12).".
        if (SelectedRaiderBase.inventoryAmmo <= 30)
        {
            SelectedRaiderBase.AmmoNews.Add(GameText.ammoStoresLow + " (" + SelectedRaiderBase.inventoryAmmo + ").");
        }
        else
        {
            SelectedRaiderBase.AmmoNews.Add(GameText.ammoStoresGood + " (" + SelectedRaiderBase.inventoryAmmo + ").");
        }

        // A constructed building reports its daily production only when its output is nonzero and
        // its type is one of those listed. The line shows the name, the output in parentheses and
        // the short output description.
        foreach (Building _b in SelectedRaiderBase.BuildingsConstructed)
        {
            if (_b.buildingOutput != 0)
            {
                if (_b.buildingType == 4 || _b.buildingType == 11 || _b.buildingType == 12 || _b.buildingType == 13 || _b.buildingType == 15 || _b.buildingType == 16 || _b.buildingType == 17 || _b.buildingType == 18 || _b.buildingType == 19 || _b.buildingType == 21 || _b.buildingType == 24)
                {
                    SelectedRaiderBase.BuildingNews.Add(_b.GetName() + " (" + _b.buildingOutput + ") " + _b.GetCraftingOutputDescriptionShort() + " " + GameText.generatedPerDay);
                }
            }
        }

        if (SelectedRaiderBase.hasTavernBuilding && SelectedRaiderBase.UnitsAvailableForRecruitment.Count != 0)
        {
            SelectedRaiderBase.RecruitNews.Add(GameText.raidersAvailableForHire + " (" + SelectedRaiderBase.UnitsAvailableForRecruitment.Count + ")");
        }

        // Free garrison room is capacity minus attached units. With capacity 10 and 7 attached,
        // the line ends " (3)". No line is added when attached units reach capacity.
        if(SelectedRaiderBase.UnitsAttached.Count < Raiders.PlayerOperation.CalculateGarrisonCapacity(true))
        {
            SelectedRaiderBase.RecruitNews.Add(GameText.roomInGarrison + " (" + (Raiders.PlayerOperation.CalculateGarrisonCapacity(true) - SelectedRaiderBase.UnitsAttached.Count) + ")");
        }

        // The storage alert threshold starts at 250, and each type-8 building with nonzero output
        // shifts it by output minus 50. One such building with output 100 gives 300, and one with
        // output 30 lowers it to 230. Every resource below is compared against this one threshold
        // with >=.
        int _alertLevel = 250;
        foreach (Building _b in SelectedRaiderBase.BuildingsConstructed)
        {
            if (_b.buildingType == 8 && _b.buildingOutput != 0)
            {
                _alertLevel += _b.buildingOutput - 50;
            }
        }

        if (SelectedRaiderBase.inventoryWater >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.water + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryMeat >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.meat + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryBeer >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.beer + " " + GameText.nearStorageCapacity);
        }

        // Ammo can produce both the low/good line above and this storage alert.
        if (SelectedRaiderBase.inventoryAmmo >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.ammo + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryCotton >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.cotton + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryWood >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.wood + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryBarley >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.barley + " " + GameText.nearStorageCapacity);
        }
        if (SelectedRaiderBase.inventorySaltpeter >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.saltpeter + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryGarbage >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.garbage + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryHide >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.hide + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryScrap >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.scrap + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryPlastic >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.plastic + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryLeather >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.leather + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryCloth >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.cloth + " " + GameText.nearStorageCapacity);
        }

        if (SelectedRaiderBase.inventoryRubber >= _alertLevel)
        {
            SelectedRaiderBase.ResourceNews.Add(GameText.rubber + " " + GameText.nearStorageCapacity);
        }
    }

    /// <summary>
    /// Fills the discovery-chance row and the reveal button. The percentage and its hidden-state
    /// check use the first entry of Lists.PlayerBaseList, while the button follows
    /// SelectedRaiderBase.
    /// </summary>
    public void PopulateBaseDiscovery()
    {
        BaseDiscoveryLabel.Label.text = GameText.chanceOfHideoutDiscovery;

        // Once that base's location is discovered, its chance is no longer shown and "--" appears
        // instead.
        if (!Lists.PlayerBaseList[0].hideoutLocationDiscovered)
        {
            BaseDiscoveryLabel.LabelTwo.text = Lists.PlayerBaseList[0].chanceOfCompromise + "%";
        }
        else
        {
            BaseDiscoveryLabel.LabelTwo.text = "--";
        }

        // The reveal button appears only while the selected base is still hidden, and its tooltip
        // text is set each time it is shown.
        if (SelectedRaiderBase.hideoutLocationDiscovered)
        {
            RevealButton.gameObject.SetActive(false);
        }
        else
        {
            RevealButton.gameObject.SetActive(true);
            RevealButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.revealLocation);
        }
    }

    public void LeakBaseLocation()
    {
        GameSounds.instance.PlayDrums();

        // ProceedBox is a shared instance, so earlier Yes handlers are removed before the new one
        // is added. Without this, Yes would also run actions left over from earlier uses of the
        // box.
        ProceedBox.instance.YesButton.onClick.RemoveAllListeners();
        UIStatus.proceedBoxOpen = true;
        ProceedBox.instance.gameObject.SetActive(true);
        ProceedBox.instance.PopulateRevealBaseBox();
        // The reveal runs only if the player confirms, and it acts on the first player base, not
        // on SelectedRaiderBase.
        ProceedBox.instance.YesButton.onClick.AddListener(() => { Lists.PlayerBaseList[0].RevealBaseLocation(); });

        // Hides any tooltip still showing while the confirmation box is up.
        Tooltip.instance.HideToolTip();
    }
}
