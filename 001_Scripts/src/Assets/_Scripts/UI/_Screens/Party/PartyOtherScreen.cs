/*
 * Fills the party's non-unit panel (travel stats, carried goods, trap weapons, captives,
 * specialists and banner) for the first player party and handles the buttons on it. Open picks the
 * party, runs the four section builders, then sets the mount and dismount buttons. Most action
 * methods change the party or operation and then call Open again, so the panel redraws from the
 * new values; DropTrap reruns only ResourcesSection. Goods and captives come from the party
 * itself, while trap weapons, specialists and the banner come from Raiders.PlayerOperation.
 * ResourceItems, DumpButtons and the DumpResource switch share one index order for the fourteen
 * goods.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartyOtherScreen : MonoBehaviour
{
    /// <summary>
    /// Set only in Open. Every other method reads it, so they rely on Open having run at least
    /// once.
    /// </summary>
    [HideInInspector] Party SelectedPlayerParty;

    [Header("Labels")]
    public IconTextTwoColumns WeightLabel;
    public Text ResourcesLabel;
    public Text BannerLabel;
    public Text StatusLabel;
    public Text NoSpecialists;
    public IconTextTwoColumns CaptivesLabel;

    [Header("Info Labels")]
    public IconText InfoLabel1;
    public IconText InfoLabel2;
    public IconText InfoLabel3;
    public IconText InfoLabel4;

    [Header("Resources")]
    public IconTextTwoColumns[] ResourceItems;

    [Header("Banner")]
    public Image PartyBanner;
    public Text BannerName;

    [Header("Specialists")]
    public Image CartographerPortrait;
    public Image PorterPortrait;
    public Image ScoutPortrait;
    public Image HeraldPortrait;

    [Header("Buttons")]
    public Button ViewBannerButton;
    /// <summary>
    /// Needs at least 14 entries. Button i empties the good shown in ResourceItems[i] by calling
    /// DumpResource(i).
    /// </summary>
    public Button[] DumpButtons;
    public Button ReleaseCaptivesButton;
    public Button ButcherCaptivesButton;
    public Button MountAllButton;
    public Button DismountAllButton;
    public Button NapalmButton;
    public Button GasButton;
    public Button NukeButton;

    [Header("Misc")]
    public BannerLarge BannerLargeWindow;

    public IconTextTwoColumns CamelLine;

    public void Open()
    {
        // Always index 0 of the player party list, so an empty list throws here.
        SelectedPlayerParty = Lists.PlayerPartyList[0];
        InformationSection();
        ResourcesSection();
        ManPowerSection();
        ShowBanner();

        // Mount All is offered only while camels remain and at least one unit is still on foot.
        if (SelectedPlayerParty.inventoryCamels != 0 && !SelectedPlayerParty.CheckAllPartyMounted())
        {
            ToggleButtons.ShowButton(MountAllButton);
        }
        else
        {
            ToggleButtons.HideButton(MountAllButton);
        }

        // Dismounting puts a camel back into inventory (see DismountAll), so the button needs room
        // under livestock capacity and at least one mounted unit. With capacity 10 and 10 camels
        // it stays hidden, even if units are mounted.
        if (SelectedPlayerParty.inventoryCamels < SelectedPlayerParty.GetLivestockCapacity() && SelectedPlayerParty.CheckHowManyPartyMounted() != 0)
        {
            ToggleButtons.ShowButton(DismountAllButton);
        }
        else
        {
            ToggleButtons.HideButton(DismountAllButton);
        }
    }

    void InformationSection()
    {
        StatusLabel.text = GameText.status;

        InfoLabel1.Label.text = SelectedPlayerParty.GetDisplayedSpeedPerHour() + " KPH";
        InfoLabel2.Label.text = string.Format("{0}°C", Temperature.temperatureDegrees);
        InfoLabel3.Label.text = SelectedPlayerParty.SiegeMachinesAttached.Count.ToString();

        float weight = SelectedPlayerParty.GetWeightCapacity();
        float currentWeight = SelectedPlayerParty.GetInventoryWeight();

        // "n0" prints with group separators and no decimals, so 1234.6 of a 2000 capacity shows
        // roughly as "1,235/2,000", depending on the current culture.
        InfoLabel4.Label.text = SelectedPlayerParty.GetInventoryWeight().ToString("n0") + "/" + SelectedPlayerParty.GetWeightCapacity().ToString("n0");
    }

    void ResourcesSection()
    {
        ResourcesLabel.text = GameText.resources;

        ResourceItems[0].Label.text = GameText.camels;
        ResourceItems[0].LabelTwo.text = SelectedPlayerParty.inventoryCamels.ToString();
        // Each good's tooltip is its description, then a new line, then the take-back-to-base hint
        // in parentheses.
        ResourceItems[0].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.camelDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[1].Label.text = GameText.cattle;
        ResourceItems[1].LabelTwo.text = SelectedPlayerParty.inventoryCattle.ToString();
        ResourceItems[1].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cattleDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[2].Label.text = GameText.cotton;
        ResourceItems[2].LabelTwo.text = SelectedPlayerParty.inventoryCotton.ToString();
        ResourceItems[2].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cottonDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[3].Label.text = GameText.wood;
        ResourceItems[3].LabelTwo.text = SelectedPlayerParty.inventoryWood.ToString();
        ResourceItems[3].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.woodDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[4].Label.text = GameText.barley;
        ResourceItems[4].LabelTwo.text = SelectedPlayerParty.inventoryBarley.ToString();
        ResourceItems[4].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.barleyDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[5].Label.text = GameText.garbage;
        ResourceItems[5].LabelTwo.text = SelectedPlayerParty.inventoryGarbage.ToString();
        ResourceItems[5].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.garbageDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[6].Label.text = GameText.scrap;
        ResourceItems[6].LabelTwo.text = SelectedPlayerParty.inventoryScrap.ToString();
        ResourceItems[6].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.scrapDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[7].Label.text = GameText.hide;
        ResourceItems[7].LabelTwo.text = SelectedPlayerParty.inventoryHide.ToString();
        ResourceItems[7].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.hideDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[8].Label.text = GameText.saltpeter;
        ResourceItems[8].LabelTwo.text = SelectedPlayerParty.inventorySaltpeter.ToString();
        ResourceItems[8].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.saltpeterDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[9].Label.text = GameText.plastic;
        ResourceItems[9].LabelTwo.text = SelectedPlayerParty.inventoryPlastic.ToString();
        ResourceItems[9].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.plasticDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[10].Label.text = GameText.leather;
        ResourceItems[10].LabelTwo.text = SelectedPlayerParty.inventoryLeather.ToString();
        ResourceItems[10].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.leatherDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[11].Label.text = GameText.steel;
        ResourceItems[11].LabelTwo.text = SelectedPlayerParty.inventorySteel.ToString();
        ResourceItems[11].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.steelDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[12].Label.text = GameText.cloth;
        ResourceItems[12].LabelTwo.text = SelectedPlayerParty.inventoryCloth.ToString();
        ResourceItems[12].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.clothDesc + "\n(" + GameText.takeBackToBase + ")");

        ResourceItems[13].Label.text = GameText.rubber;
        ResourceItems[13].LabelTwo.text = SelectedPlayerParty.inventoryRubber.ToString();
        ResourceItems[13].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.rubberDesc + "\n(" + GameText.takeBackToBase + ")");

        // Slots 14 to 16 read operation-wide stocks rather than the party's. They get no tooltip
        // here and have no dump button.
        ResourceItems[14].Label.text = GameText.napalm;
        ResourceItems[14].LabelTwo.text = Raiders.PlayerOperation.inventoryNapalm.ToString();

        ResourceItems[15].Label.text = GameText.mustardGas;
        ResourceItems[15].LabelTwo.text = Raiders.PlayerOperation.inventoryMustardGas.ToString();

        // A plural "s" is appended to the nuke label.
        ResourceItems[16].Label.text = GameText.tacticalNuke + "s";
        ResourceItems[16].LabelTwo.text = Raiders.PlayerOperation.inventoryTacticalNuke.ToString();

        // Each weapon's drop button is shown only for a stock above zero. This is what keeps
        // DropTrap from being reached with an empty stock.
        if (Raiders.PlayerOperation.inventoryNapalm <= 0)
        {
            ToggleButtons.HideButton(NapalmButton);
        }
        else
        {
            ToggleButtons.ShowButton(NapalmButton);
        }

        if (Raiders.PlayerOperation.inventoryMustardGas <= 0)
        {
            ToggleButtons.HideButton(GasButton);    
        }
        else
        {
            ToggleButtons.ShowButton(GasButton);
        }

        if (Raiders.PlayerOperation.inventoryTacticalNuke <= 0)
        {
            ToggleButtons.HideButton(NukeButton);    
        }
        else
        {
            ToggleButtons.ShowButton(NukeButton);
        }

        // Dump buttons appear only for strictly positive stock, so dumping a good that is already
        // empty is never offered.
        if (SelectedPlayerParty.inventoryCamels > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[0]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[0]);
        }

        if (SelectedPlayerParty.inventoryCattle > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[1]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[1]);
        }

        if (SelectedPlayerParty.inventoryCotton > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[2]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[2]);
        }

        if (SelectedPlayerParty.inventoryWood > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[3]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[3]);
        }

        if (SelectedPlayerParty.inventoryBarley > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[4]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[4]);
        }

        if (SelectedPlayerParty.inventoryGarbage > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[5]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[5]);
        }

        if (SelectedPlayerParty.inventoryScrap > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[6]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[6]);
        }

        if (SelectedPlayerParty.inventoryHide > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[7]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[7]);
        }

        if (SelectedPlayerParty.inventorySaltpeter > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[8]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[8]);
        }

        if (SelectedPlayerParty.inventoryPlastic > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[9]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[9]);
        }

        if (SelectedPlayerParty.inventoryLeather > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[10]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[10]);
        }

        if (SelectedPlayerParty.inventorySteel > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[11]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[11]);
        }

        if (SelectedPlayerParty.inventoryCloth > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[12]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[12]);
        }

        if (SelectedPlayerParty.inventoryRubber > 0)
        {
            ToggleButtons.ShowButton(DumpButtons[13]);    
        }
        else
        {
            ToggleButtons.HideButton(DumpButtons[13]);
        }
    }

    void ManPowerSection()
    {
        CaptivesLabel.Label.text = GameText.captives;
        // Shown as count over capacity, for example "3/5".
        CaptivesLabel.LabelTwo.text = SelectedPlayerParty.captives + "/" + SelectedPlayerParty.GetCaptiveCapacity();

        // Both captive buttons start inactive and are switched on only when captives exist.
        ReleaseCaptivesButton.gameObject.SetActive(false);
        ButcherCaptivesButton.gameObject.SetActive(false);

        if (SelectedPlayerParty.captives != 0)
        {
            ReleaseCaptivesButton.gameObject.SetActive(true);
            ButcherCaptivesButton.gameObject.SetActive(true);
        }

        // The butcher button also goes through ToggleButtons, based on
        // ProduceUtility.CheckCanButcher and separate from the captive count.
        if (!ProduceUtility.CheckCanButcher(SelectedPlayerParty))
        {
            ToggleButtons.HideButton(ButcherCaptivesButton);
        }
        else
        {
            ToggleButtons.ShowButton(ButcherCaptivesButton);
        }

        if (Raiders.PlayerOperation.hasCartographer)
        {
            CartographerPortrait.gameObject.SetActive(true);
        }
        else
        {
            CartographerPortrait.gameObject.SetActive(false);
        }

        if (Raiders.PlayerOperation.hasPorter)
        {
            PorterPortrait.gameObject.SetActive(true);
        }
        else
        {
            PorterPortrait.gameObject.SetActive(false);
        }

        if (Raiders.PlayerOperation.hasScout)
        {
            ScoutPortrait.gameObject.SetActive(true);
        }
        else
        {
            ScoutPortrait.gameObject.SetActive(false);
        }

        if (Raiders.PlayerOperation.hasHerald)
        {
            HeraldPortrait.gameObject.SetActive(true);
        }
        else
        {
            HeraldPortrait.gameObject.SetActive(false);
        }

        // Portraits are fixed by index: 0 cartographer, 1 porter, 2 scout, 3 herald.
        // SpecialistPortraits needs at least four sprites.
        CartographerPortrait.sprite = GameSprites.instance.SpecialistPortraits[0];
        PorterPortrait.sprite = GameSprites.instance.SpecialistPortraits[1];
        ScoutPortrait.sprite = GameSprites.instance.SpecialistPortraits[2];
        HeraldPortrait.sprite = GameSprites.instance.SpecialistPortraits[3];

        // The no-specialists label always stays active. When any specialist is present its text is
        // emptied instead of the label being hidden.
        NoSpecialists.gameObject.SetActive(true);
        
        if(!Raiders.PlayerOperation.hasHerald && !Raiders.PlayerOperation.hasCartographer && !Raiders.PlayerOperation.hasScout && !Raiders.PlayerOperation.hasPorter)
        {
            NoSpecialists.text = GameText.noSpecialists;
        }
        else
        {
            NoSpecialists.text = "";
        }
    }

    /// <summary>
    /// Sets the whole stock of one good to zero, using the same index as ResourceItems and
    /// DumpButtons. An index outside 0 to 13 changes nothing but still plays the sounds and
    /// redraws.
    /// </summary>
    public void DumpResource(int _index)
    {
        GameSounds.instance.PlaySmallButton();
        GameSounds.instance.PlayOther(17);

        switch (_index)
        {
            case 0: SelectedPlayerParty.inventoryCamels = 0; break;
            case 1: SelectedPlayerParty.inventoryCattle = 0; break;
            case 2: SelectedPlayerParty.inventoryCotton = 0; break;
            case 3: SelectedPlayerParty.inventoryWood = 0; break;
            case 4: SelectedPlayerParty.inventoryBarley = 0; break;
            case 5: SelectedPlayerParty.inventoryGarbage = 0; break;
            case 6: SelectedPlayerParty.inventoryScrap = 0; break;
            case 7: SelectedPlayerParty.inventoryHide = 0; break;
            case 8: SelectedPlayerParty.inventorySaltpeter = 0; break;
            case 9: SelectedPlayerParty.inventoryPlastic = 0; break;
            case 10: SelectedPlayerParty.inventoryLeather = 0; break;
            case 11: SelectedPlayerParty.inventorySteel = 0; break;
            case 12: SelectedPlayerParty.inventoryCloth = 0; break;
            case 13: SelectedPlayerParty.inventoryRubber = 0; break;
        }
        // Redraws the panel, so the emptied good shows 0 and its dump button is hidden.
        Open();
    }   

    void ShowBanner()
    {
        BannerLabel.text = GameText.totems;

        // Open runs this on every redraw. Clearing the listeners first stops clicks from stacking,
        // which would otherwise open the banner window once per earlier Open.
        ViewBannerButton.onClick.RemoveAllListeners();
        ViewBannerButton.onClick.AddListener(() =>
        {
            // The lambda reads SelectedPlayerParty when clicked, not when it was added.
            BannerLargeWindow.Open(SelectedPlayerParty);
        });

        BannerName.text = "";
        // The banner sprite comes from the operation's bannerNumber. The name text is blanked, and
        // both the banner and the name carry the same description tooltip.
        PartyBanner.sprite = GameSprites.instance.Banners[Raiders.PlayerOperation.bannerNumber];

        PartyBanner.GetComponent<TooltipTrigger>().CustomTooltipMessage(Raiders.PlayerOperation.GetBannerDescription());
        BannerName.GetComponent<TooltipTrigger>().CustomTooltipMessage(Raiders.PlayerOperation.GetBannerDescription());
    }

    public void ReleaseCaptives()
    {
        // The party method does the work. Open then refreshes the counts and the captive buttons.
        SelectedPlayerParty.ReleaseCaptives();
        GameSounds.instance.PlaySmallButton();
        Open();
    }

    public void ButcherCaptives()
    {
        SelectedPlayerParty.ButcherCaptive();
        GameSounds.instance.PlaySmallButton();
        Open();
    }

    /// <summary>
    /// Every unit on foot takes one camel while any remain, and Open redraws after each mount. With
    /// 3 units on foot and 2 camels, the first two are mounted, camels reach 0, and the third stays
    /// on foot. If no unit is mounted, Open is not called.
    /// </summary>
    public void MountAll()
    {
        GameSounds.instance.PlayOther(8);
        foreach (Unit _unit in SelectedPlayerParty.UnitsAttached)
        {
            if (!_unit.isMounted)
            {
                if (SelectedPlayerParty.inventoryCamels != 0)
                {
                    _unit.isMounted = true;
                    SelectedPlayerParty.inventoryCamels--;
                    SelectedPlayerParty.CheckAllPartyMounted();
                    Open();
                }
            }
        }
    }

    /// <summary>
    /// Every mounted unit gives back one camel while inventory stays under livestock capacity. With
    /// capacity 5, 4 camels and 3 mounted units, one unit dismounts, camels reach 5, and the other
    /// two stay mounted.
    /// </summary>
    public void DismountAll()
    {
        GameSounds.instance.PlayOther(8);
        foreach (Unit _unit in SelectedPlayerParty.UnitsAttached)
        {
            if (_unit.isMounted)
            {
                if (SelectedPlayerParty.inventoryCamels < SelectedPlayerParty.GetLivestockCapacity())
                {
                    _unit.isMounted = false;
                    SelectedPlayerParty.inventoryCamels++;
                    SelectedPlayerParty.CheckAllPartyMounted();
                    Open();
                }
            }
        }
    }

    /// <summary>
    /// _wmd is 0 for napalm, 1 for mustard gas and 2 for a tactical nuke. The same index goes to
    /// GenerateTrap. Nothing here checks the stock; the drop buttons are hidden at zero.
    /// </summary>
    public void DropTrap(int _wmd)
    {
        switch (_wmd)
        {
            case 0: Raiders.PlayerOperation.inventoryNapalm--; break;
            case 1: Raiders.PlayerOperation.inventoryMustardGas--; break;
            case 2: Raiders.PlayerOperation.inventoryTacticalNuke--; break;
        }

        // The trap is placed at the first player party's current position.
        GenerateAsset.instance.GenerateTrap(Lists.PlayerPartyList[0].transform.position, _wmd);
        Raiders.MiscGameData.iedTrapLaid = true;
        // Only the resources section is refreshed, which updates the weapon counts and hides a
        // weapon's button once its stock reaches zero.
        ResourcesSection();
    }
}
