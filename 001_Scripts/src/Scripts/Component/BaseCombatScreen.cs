/*
 * Presents the standoff before a fight at a raider hideout. Either the player's party attacks the
 * hideout's garrison, or an NPC party attacks it and the garrison defends. Open stores the base
 * and both parties, then chooses sounds, column labels, grids and which of Attack, Defend or
 * Destroy to offer from playerAttacking and whether the garrison is empty. The handlers close
 * BanditBaseWindow and pass the stored base and party to CombatUI. Attack only opens ProceedBox;
 * combat starts from ProceedWithAttack once Yes is pressed.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class BaseCombatScreen : MonoBehaviour
{
    RaiderHideout SelectedRaiderBase;
    Party SelectedPlayerParty;
    NPCParty SelectedEnemyParty;

    [Header("Labels")]
    public Text PlayerUnits;
    public Text EnemyUnits;
    public Text NoneLabel;
    public Text NoneLabelTwo;

    [Header("Message Panel")]
    public MessagePanel MessageSection;

    [Header("Buttons")]
    public Button AttackButton;
    public Button DefendButton;
    public Button DestroyButton;
    public Button CloseButton;

    [Header("Grids")]
    public GridLayoutGroup PlayerGrid;
    public GridLayoutGroup EnemyGrid;

    /// <summary>
    /// True when the player's party attacks the hideout; false when an NPC party attacks it and the
    /// garrison defends.
    /// </summary>
    bool playerAttacking;

    public void Open(RaiderHideout _base, Party _playerParty, NPCParty _enemyParty, bool _playerAttacking)
    {       
        SelectedRaiderBase = _base;
        SelectedPlayerParty = _playerParty;
        SelectedEnemyParty = _enemyParty;
        playerAttacking = _playerAttacking;
        BanditBaseWindow.instance.ScreenImage.gameObject.SetActive(true);
        PopulateMessagePanel(_playerAttacking);

        NoneLabel.text = GameText.none;
        NoneLabelTwo.text = GameText.none;
        NoneLabel.gameObject.SetActive(false);
        NoneLabelTwo.gameObject.SetActive(false);

        // NoneLabel sits on the player column and NoneLabelTwo on the enemy column; an empty
        // garrison flags whichever column it appears in.
        if (SelectedRaiderBase.UnitsAttached.Count <= 0 && !playerAttacking)
        {
            NoneLabel.gameObject.SetActive(true);
        }
        if (SelectedRaiderBase.UnitsAttached.Count <= 0 && playerAttacking)
        {
            NoneLabelTwo.gameObject.SetActive(true);
        }

        if (playerAttacking)
        {
            GameSounds.instance.PlayOther(11);
            PlayerUnits.text = GameText.attackers + ":\n";
            PopulateGrid(PlayerGrid, SelectedPlayerParty.UnitsAttached, 0);
            EnemyUnits.text = GameText.garrison + ":\n";
            PopulateGrid(EnemyGrid, SelectedRaiderBase.UnitsAttached, 1);
            AttackButton.gameObject.SetActive(true);
            ToggleButtons.ShowButton(CloseButton);
        }
        else
        {
            GameSounds.instance.PlayOther(12);
            GameSounds.instance.PlayOther(16);
            PlayerUnits.text = GameText.garrison + ":\n";
            PopulateGrid(PlayerGrid, SelectedRaiderBase.UnitsAttached, 0);
            EnemyUnits.text = GameText.attackers + ":\n";
            PopulateGrid(EnemyGrid, SelectedEnemyParty.UnitsAttached, 1);
            DefendButton.gameObject.SetActive(true);
            // The close button is hidden when defending, so Defend is the only way forward.
            ToggleButtons.HideButton(CloseButton);
        }

        DestroyButton.gameObject.SetActive(false);
        // Attacking an empty garrison offers Destroy in place of Attack and Defend.
        if(SelectedRaiderBase.UnitsAttached.Count <= 0 && playerAttacking)
        {
            DestroyButton.gameObject.SetActive(true);
            AttackButton.gameObject.SetActive(false);
            DefendButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the grid and adds one line item per unit, with _type 1 picking the mirrored prefab
    /// for the enemy column. Portrait, name and level always fill; the weapon icon appears only
    /// when the unit has at least one equipped weapon, and uses the first.
    /// </summary>
    void PopulateGrid(GridLayoutGroup _grid, List<Unit> _list, int _type)
    {
        for (int i = 0; i < _grid.transform.childCount; i++)
        {
            Destroy(_grid.transform.GetChild(i).gameObject);
        }
        foreach (Unit script in _list)
        {
            GameObject button = Instantiate(Resources.Load("UI-UnitLineItem")) as GameObject;
            if (_type == 1)
            {
                button = Instantiate(Resources.Load("UI-UnitLineItemReverse")) as GameObject;
            }
            button.transform.SetParent(_grid.transform, false);
            button.transform.localPosition = new Vector3(0, 0, 0);
            UnitLineItem info = button.GetComponent<UnitLineItem>();
            info.UnitPortrait.BuildPortrait(script);
            info.UnitLabel.text = script.unitName;
            info.LevelLabel.text = script.level.ToString();
            info.UnitButton.gameObject.SetActive(false);
            info.WeaponPortrait.gameObject.SetActive(false);
            if (script.WeaponEquipped.Count != 0)
            {
                info.WeaponPortrait.gameObject.SetActive(true);
                GameSprites.instance.GetWeaponIcon(info.WeaponPortrait, script.WeaponEquipped[0]);
            }
        }
    }
    public void PopulateMessagePanel(bool _playerAttacking)
    {
        // The greeting dialogue id depends on who attacks and, when defending, on the attacking
        // party's partyType.
        if (!_playerAttacking)
        {
            if (SelectedEnemyParty.partyType == 6) //Slaver
            {
                MessageSection.MessageLabel.text = MessageOutput.GetLocationGreetingDialogue(104);
            }
            else
            {
                MessageSection.MessageLabel.text = MessageOutput.GetLocationGreetingDialogue(101);
            }
        }
        else
        {
            MessageSection.MessageLabel.text = MessageOutput.GetLocationGreetingDialogue(102);
        }
        MessageSection.PlayerPortrait.gameObject.SetActive(true);
        MessageSection.EnemyPortrait.gameObject.SetActive(true);
        // When attacking, the garrison's first unit is drawn only if one exists, but the player's
        // party is indexed through UnitIndexToShow and must not be empty. When defending the roles
        // swap, and the NPC party's first unit is read directly.
        if (_playerAttacking)
        {
            if (SelectedRaiderBase.UnitsAttached.Count != 0)
            {
                MessageSection.EnemyPortrait.BuildPortrait(SelectedRaiderBase.UnitsAttached[0]);
            }
            MessageSection.PlayerPortrait.BuildPortrait(SelectedPlayerParty.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(SelectedPlayerParty.UnitsAttached)]);
        }
        else
        {
            if (SelectedRaiderBase.UnitsAttached.Count != 0)
            {
                MessageSection.PlayerPortrait.BuildPortrait(SelectedRaiderBase.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(SelectedRaiderBase.UnitsAttached)]);
            }
            MessageSection.EnemyPortrait.BuildPortrait(SelectedEnemyParty.UnitsAttached[0]);
        }
    }
    /// <summary>
    /// Clears the proceed-box flag and hides the box, closes the window, then opens base-defence
    /// combat with the stored base and attacking party.
    /// </summary>
    public void Defend()
    {
        UIStatus.proceedBoxOpen = false;
        ProceedBox.instance.gameObject.SetActive(false);
        BanditBaseWindow.instance.Close();
        CombatUI.instance.OpenBaseDefenseCombat(SelectedRaiderBase, SelectedEnemyParty);
    }
    public void Attack()
    {
        // ProceedBox is shared, so old Yes listeners are removed first; otherwise confirming would
        // also run handlers left by earlier uses.
        ProceedBox.instance.YesButton.onClick.RemoveAllListeners();
        UIStatus.proceedBoxOpen = true;
        ProceedBox.instance.gameObject.SetActive(true);
        ProceedBox.instance.PopulateAttackBox(SelectedPlayerParty.UnitsAttached, SelectedRaiderBase.UnitsAttached);
        ProceedBox.instance.YesButton.onClick.AddListener(() => ProceedWithAttack());
    }
    /// <summary>
    /// The base is destroyed through the window before the window is closed.
    /// </summary>
    public void DestroyEmptyBase()
    {
        GameSounds.instance.PlayOther(12);
        GameSounds.instance.PlayOther(13);
        BanditBaseWindow.instance.DestroyBase();
        BanditBaseWindow.instance.Close();
    }

    /// <summary>
    /// Runs from the ProceedBox Yes button: hides the box, closes the window, starts the attack
    /// combat, then plays the horn and stops the movement sounds.
    /// </summary>
    public void ProceedWithAttack()
    {
        UIStatus.proceedBoxOpen = false;
        ProceedBox.instance.gameObject.SetActive(false);
        BanditBaseWindow.instance.Close();
        CombatUI.instance.OpenBaseAttackCombat(SelectedRaiderBase, SelectedPlayerParty);
        GameSounds.instance.PlayHorn();
        MovementSounds.instance.StopMovement();
    }
}
