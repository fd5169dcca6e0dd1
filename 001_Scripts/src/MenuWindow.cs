/*
 * Runs the game's menu window, both from the start screen and during play. It shows the main
 * button set, then switches to the save, load, options or credits sub-screens, and it asks for
 * confirmation before quitting or returning to the main menu. GenerateScreen opens the window.
 * During play it also pauses game time and disables the screen buttons, and Close undoes both; on
 * the start screen Close instead shows or keeps hiding the start buttons. The save and load lists
 * are rebuilt on each visit: CheckSaveFiles scans the SavedGames folder into saveTimes,
 * saveSlotTime and the newest-save fields, then GenerateSaveBoxUI builds one box per save from
 * that state. Because of this, CheckSaveFiles must run before GenerateSaveBoxUI, before NewSave
 * relies on nextSaveSlot, and before LoadLatest reads newestSaveSlot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SavegamePro;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuWindow : MonoBehaviour
{
	public Text ScreenLabel;

	public Button BackButton;

	public GameObject ButtonsContainer;

	public SaveScreen SavingScreen;

	public LoadScreen LoadingScreen;

	public OptionsScreen OptionsManagementScreen;

	public GameObject CreditsScreen;

	public Button SaveButton;

	public Button LoadButton;

	/// <summary>
	/// Numbered slot that NewSave writes to. GenerateSaveBoxUI raises it to one past the highest
	/// numbered save it lists, and nothing here ever lowers it.
	/// </summary>
	public int nextSaveSlot;

	/// <summary>
	/// Latest LastWriteTime among the scanned save files; it stays DateTime.MinValue when no save
	/// was found.
	/// </summary>
	public DateTime newestSaveTime;

	/// <summary>
	/// Second part of the newest save's file name: "quick", "auto" or a slot number as text. It is
	/// null when the scan found no save.
	/// </summary>
	public string newestSaveSlot;

	/// <summary>
	/// Write times of all scanned saves. After CheckSaveFiles they are sorted newest first, which
	/// is the order the numbered boxes appear in.
	/// </summary>
	public List<DateTime> saveTimes = new List<DateTime>();

	/// <summary>
	/// Maps each save's write time to its slot: 0 for the quick save, -1 for the auto save,
	/// otherwise the parsed slot number. Because the write time is the key, two files with exactly
	/// the same LastWriteTime make Add throw ArgumentException.
	/// </summary>
	public Dictionary<DateTime, int> saveSlotTime = new Dictionary<DateTime, int>();

	/// <summary>
	/// The window hides itself at scene start. The options screen still gets to set up its audio
	/// sliders first, before the window is ever opened.
	/// </summary>
	private void Start()
	{
		base.gameObject.SetActive(value: false);
		OptionsManagementScreen.SetAudioSliders();
	}

	/// <summary>
	/// The window is rebuilt, and the click sound played, only when it is not already showing. This
	/// stops a repeated Open from running the pause and button-disable steps again.
	/// </summary>
	public void Open()
	{
		RegularCursor();
		if (!base.gameObject.activeInHierarchy)
		{
			GameSounds.instance.PlayButton();
			GenerateScreen();
		}
	}

	public void OpenOptionsFromStart()
	{
		// Hides all five start-screen buttons so they don't sit behind the window. Close shows
		// them again unless a load has started.
		ToggleButtons.HideButton(StartScreen.instance.ContinueButton);
		ToggleButtons.HideButton(StartScreen.instance.StartButton);
		ToggleButtons.HideButton(StartScreen.instance.LoadButton);
		ToggleButtons.HideButton(StartScreen.instance.OptionsButton);
		ToggleButtons.HideButton(StartScreen.instance.ExitButton);
		GenerateScreen();
		OptionsClick();
	}

	public void OpenLoadFromStart()
	{
		ScreenLabel.text = GameText.load;
		ToggleButtons.HideButton(StartScreen.instance.ContinueButton);
		ToggleButtons.HideButton(StartScreen.instance.StartButton);
		ToggleButtons.HideButton(StartScreen.instance.LoadButton);
		ToggleButtons.HideButton(StartScreen.instance.OptionsButton);
		ToggleButtons.HideButton(StartScreen.instance.ExitButton);
		GenerateScreen();
		LoadClick();
	}

	/// <summary>
	/// Resets the window to its main button view, with every sub-screen hidden and no Back button.
	/// </summary>
	public void GenerateScreen()
	{
		base.gameObject.SetActive(value: true);
		SavingScreen.gameObject.SetActive(value: false);
		LoadingScreen.gameObject.SetActive(value: false);
		OptionsManagementScreen.gameObject.SetActive(value: false);
		CreditsScreen.gameObject.SetActive(value: false);
		ScreenLabel.text = "Menu";
		ButtonsContainer.gameObject.SetActive(value: true);
		BackButton.gameObject.SetActive(value: false);
		// On the start screen no game is running, so the method stops here and skips the save/load
		// visibility, the pause and the button deactivation.
		if (!Raiders.MiscGameData.gameStarted)
		{
			return;
		}
		// Saving and loading are not offered during combat or while the map or operation window is
		// open.
		if (Raiders.MiscGameData.combatMode || UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
		{
			ToggleButtons.HideButton(SaveButton);
			ToggleButtons.HideButton(LoadButton);
		}
		else
		{
			ToggleButtons.ShowButton(SaveButton);
			// Load is offered whenever the SavedGames folder exists; this checks only that the
			// folder is there, not whether it holds any saves.
			if (Directory.Exists(Application.persistentDataPath + "/SavedGames//"))
			{
				ToggleButtons.ShowButton(LoadButton);
			}
			else
			{
				ToggleButtons.HideButton(LoadButton);
			}
		}
		// Pauses only when no other window already holds the game paused and time is not yet
		// paused. Close reads utilityWindowOpen, set just below, when it decides whether to
		// unpause.
		if (!UIStatus.mapWindowOpen && !UIStatus.operationWindowOpen && !UIStatus.utilityWindowOpen && !TimePanel.instance.timePaused)
		{
			TimePanel.instance.PauseTime();
		}
		UIStatus.utilityWindowOpen = true;
		ScreenController.instance.DeactivateButtons();
	}

	public void SaveClick()
	{
		// GenerateSaveBoxUI only adds boxes, so the old ones are destroyed before the folder is
		// scanned again.
		foreach (Transform item in SavingScreen.grid)
		{
			UnityEngine.Object.Destroy(item.gameObject);
		}
		CheckSaveFiles();
		GenerateSaveBoxUI(isSave: true);
		ButtonsContainer.gameObject.SetActive(value: false);
		BackButton.gameObject.SetActive(value: true);
		SavingScreen.gameObject.SetActive(value: true);
		SavingScreen.Open();
	}

	public void LoadClick()
	{
		foreach (Transform item in LoadingScreen.grid)
		{
			UnityEngine.Object.Destroy(item.gameObject);
		}
		CheckSaveFiles();
		GenerateSaveBoxUI(isSave: false);
		ButtonsContainer.gameObject.SetActive(value: false);
		if (Raiders.MiscGameData.gameStarted)
		{
			BackButton.gameObject.SetActive(value: true);
		}
		LoadingScreen.gameObject.SetActive(value: true);
		LoadingScreen.Open();
	}

	/// <summary>
	/// Clears all earlier results first. A missing or empty folder therefore leaves empty
	/// collections, MinValue and a null slot.
	/// </summary>
	public void CheckSaveFiles()
	{
		saveTimes.Clear();
		saveSlotTime.Clear();
		newestSaveTime = DateTime.MinValue;
		newestSaveSlot = null;
		string text = Application.persistentDataPath + "/SavedGames/";
		if (!Directory.Exists(text))
		{
			return;
		}
		FileInfo[] files = new DirectoryInfo(text).GetFiles("*.sav*");
		foreach (FileInfo fileInfo in files)
		{
			// The name without its extension is split on "-". For example "SaveGame-3.sav" gives
			// ["SaveGame","3"], which is slot 3, and "SaveGame-quick.sav" gives slot 0. Files
			// whose first part is not "SaveGame" are skipped. A non-numeric second part other than
			// quick or auto makes int.Parse throw FormatException.
			string[] array = Path.GetFileNameWithoutExtension(fileInfo.Name).Split(char.Parse("-"));
			if (!(array[0] != "SaveGame"))
			{
				DateTime lastWriteTime = fileInfo.LastWriteTime;
				if (array[1] == "quick")
				{
					saveTimes.Add(lastWriteTime);
					saveSlotTime.Add(lastWriteTime, 0);
				}
				else if (array[1] == "auto")
				{
					saveTimes.Add(lastWriteTime);
					saveSlotTime.Add(lastWriteTime, -1);
				}
				else
				{
					int value = int.Parse(array[1]);
					saveTimes.Add(lastWriteTime);
					saveSlotTime.Add(lastWriteTime, value);
				}
				// Remembers the most recently written file of any kind, quick and auto included;
				// LoadLatest uses it.
				if (lastWriteTime > newestSaveTime)
				{
					newestSaveTime = lastWriteTime;
					newestSaveSlot = array[1];
				}
			}
		}
		// Sort orders the times oldest first, and Reverse then puts the newest first.
		saveTimes.Sort();
		saveTimes.Reverse();
	}

	/// <summary>
	/// When loading, the quick-save box comes first, then the auto-save box, then the numbered
	/// saves, newest first. When saving, the quick and auto boxes are left out and a "new save" box
	/// leads the list instead. Each box reads its name, date and portrait from a separate
	/// "Details-&lt;slot&gt;" savegame in the same folder.
	/// </summary>
	public void GenerateSaveBoxUI(bool isSave)
	{
		string path = Application.persistentDataPath + "/SavedGames/";
		if (!isSave && saveSlotTime.ContainsValue(0))
		{
			// Starts from the overall newest time and swaps in the write time of the entry mapped
			// to 0. If several entries map to 0, the last one enumerated wins.
			DateTime newestSaveTime = this.newestSaveTime;
			foreach (System.Collections.Generic.KeyValuePair<DateTime, int> item in saveSlotTime)
			{
				if (item.Value == 0)
				{
					newestSaveTime = item.Key;
				}
			}
			object obj = UnityEngine.Object.Instantiate(Resources.Load("UI-Save-Box"));
			GameObject gameObject = (GameObject)((obj is GameObject) ? obj : null);
			// This block runs only when isSave is false, so this always resolves to the load grid.
			Transform transform = (!isSave) ? LoadingScreen.grid : SavingScreen.grid;
			gameObject.transform.SetParent(transform, worldPositionStays: false);
			SaveBox component = gameObject.GetComponent<SaveBox>();
			component.RollOverPanel.gameObject.SetActive(value: false);
			component.saveSlot = "quick";
			component.isSave = isSave;
			component.menu = this;
			// Quick and auto saves can't be deleted from their boxes: the delete button is both
			// disabled and hidden.
			component.DeleteButton.interactable = false;
			component.DeleteButton.gameObject.SetActive(value: false);
			Savegame savegame = new Savegame(new SavegameSettings("Details-quick", path));
			bool saveSex = savegame.Load<bool>("SaveSex");
			int portraitNumber = savegame.Load<int>("SaveSprite");
			bool flag = false;
			// If Load throws ArgumentException for this key, the portrait falls back to the
			// non-tribal choice.
			try
			{
				flag = savegame.Load<bool>("SaveTribal");
			}
			catch (ArgumentException)
			{
				flag = false;
			}
			if (flag)
			{
				component.Portrait.sprite = GameSprites.instance.TribalPortraits[portraitNumber];
			}
			else
			{
				// The same portrait index selects from the male array when saveSex is true and
				// from the female array otherwise.
				component.Portrait.sprite = (saveSex ? GameSprites.instance.MalePortraits[portraitNumber] : GameSprites.instance.FemalePortraits[portraitNumber]);
			}
			component.SaveNameLabel.text = savegame.Load<string>("SaveName");
			component.GameDateLabel.text = savegame.Load<string>("SaveDate");
			component.SaveTypeLabel.text = "[Quick Save]";
			// This is the file's write time; the in-game date goes to GameDateLabel above.
			component.SaveGameDateLabel.text = newestSaveTime.ToString();
		}
		// Mirrors the quick-save block for the auto save, which is mapped to -1 and read from
		// "Details-auto".
		if (!isSave && saveSlotTime.ContainsValue(-1))
		{
			DateTime newestSaveTime2 = this.newestSaveTime;
			foreach (System.Collections.Generic.KeyValuePair<DateTime, int> item2 in saveSlotTime)
			{
				if (item2.Value == -1)
				{
					newestSaveTime2 = item2.Key;
				}
			}
			object obj2 = UnityEngine.Object.Instantiate(Resources.Load("UI-Save-Box"));
			GameObject gameObject2 = (GameObject)((obj2 is GameObject) ? obj2 : null);
			Transform transform2 = (!isSave) ? LoadingScreen.grid : SavingScreen.grid;
			gameObject2.transform.SetParent(transform2, worldPositionStays: false);
			SaveBox component2 = gameObject2.GetComponent<SaveBox>();
			component2.RollOverPanel.gameObject.SetActive(value: false);
			component2.saveSlot = "auto";
			component2.isSave = isSave;
			component2.menu = this;
			component2.DeleteButton.interactable = false;
			component2.DeleteButton.gameObject.SetActive(value: false);
			Savegame savegame2 = new Savegame(new SavegameSettings("Details-auto", path));
			bool saveSex2 = savegame2.Load<bool>("SaveSex");
			int portraitNumber2 = savegame2.Load<int>("SaveSprite");
			bool flag2 = false;
			try
			{
				flag2 = savegame2.Load<bool>("SaveTribal");
			}
			catch (ArgumentException)
			{
				flag2 = false;
			}
			if (flag2)
			{
				component2.Portrait.sprite = GameSprites.instance.TribalPortraits[portraitNumber2];
			}
			else
			{
				component2.Portrait.sprite = (saveSex2 ? GameSprites.instance.MalePortraits[portraitNumber2] : GameSprites.instance.FemalePortraits[portraitNumber2]);
			}
			component2.SaveNameLabel.text = savegame2.Load<string>("SaveName");
			component2.GameDateLabel.text = savegame2.Load<string>("SaveDate");
			component2.SaveTypeLabel.text = "[Auto Save]";
			component2.SaveGameDateLabel.text = newestSaveTime2.ToString();
		}
		// Only the save screen gets the "new save" box, and its button starts NewSave.
		if (isSave)
		{
			object obj3 = UnityEngine.Object.Instantiate(Resources.Load("UI-NewSave"));
			GameObject gameObject3 = (GameObject)((obj3 is GameObject) ? obj3 : null);
			Transform transform3 = SavingScreen.grid;
			gameObject3.transform.SetParent(transform3, worldPositionStays: false);
			NewSaveBox component3 = gameObject3.GetComponent<NewSaveBox>();
			component3.RollOverPanel.gameObject.SetActive(value: false);
			component3.SaveButton.onClick.AddListener(delegate
			{
				NewSave();
			});
		}
		// saveTimes is newest first, so numbered boxes follow that order. Slots 0 and -1 are
		// skipped here because they are either placed above or left out when saving.
		foreach (DateTime dateTime in saveTimes)
		{
			int num = saveSlotTime[dateTime];
			if (num != 0 && num != -1)
			{
				object obj4 = UnityEngine.Object.Instantiate(Resources.Load("UI-Save-Box"));
				GameObject gameObject4 = (GameObject)((obj4 is GameObject) ? obj4 : null);
				Transform transform4 = (!isSave) ? LoadingScreen.grid : SavingScreen.grid;
				gameObject4.transform.SetParent(transform4, worldPositionStays: false);
				SaveBox component4 = gameObject4.GetComponent<SaveBox>();
				component4.RollOverPanel.gameObject.SetActive(value: false);
				component4.saveSlot = num.ToString();
				component4.isSave = isSave;
				component4.menu = this;
				Savegame savegame3 = new Savegame(new SavegameSettings("Details-" + num, path));
				bool saveSex3 = savegame3.Load<bool>("SaveSex");
				int portraitNumber3 = savegame3.Load<int>("SaveSprite");
				bool flag3 = false;
				try
				{
					flag3 = savegame3.Load<bool>("SaveTribal");
				}
				catch (ArgumentException)
				{
					flag3 = false;
				}
				if (flag3)
				{
					component4.Portrait.sprite = GameSprites.instance.TribalPortraits[portraitNumber3];
				}
				else
				{
					component4.Portrait.sprite = (saveSex3 ? GameSprites.instance.MalePortraits[portraitNumber3] : GameSprites.instance.FemalePortraits[portraitNumber3]);
				}
				component4.SaveNameLabel.text = savegame3.Load<string>("SaveName");
				component4.GameDateLabel.text = savegame3.Load<string>("SaveDate");
				component4.SaveTypeLabel.text = "[Regular Save]";
				component4.SaveGameDateLabel.text = dateTime.ToString();
				// For example, with saves in slots 2 and 5 and nextSaveSlot at 0, it ends at 6.
				// Both the save and load paths update it this way.
				if (num >= nextSaveSlot)
				{
					nextSaveSlot = num + 1;
				}
			}
		}
	}

	public void LoadLatest()
	{
		// Set before Close, so that on the start screen Close keeps the start buttons hidden while
		// the load runs.
		GameData.isLoading = true;
		StartScreen.instance.saveLoad.QuickLoad(newestSaveSlot);
		Close();
	}

	public void NewSave()
	{
		Debug.Log("NEW SAVE");
		// With no numbered saves seen, the slot would be 0, which is the value used for the quick
		// save, so it is moved up to 1.
		if (nextSaveSlot == 0)
		{
			nextSaveSlot = 1;
		}
		StartScreen.instance.saveLoad.QuickSave(nextSaveSlot.ToString());
		Close();
	}

	public void OptionsClick()
	{
		ButtonsContainer.gameObject.SetActive(value: false);
		if (Raiders.MiscGameData.gameStarted)
		{
			BackButton.gameObject.SetActive(value: true);
		}
		OptionsManagementScreen.gameObject.SetActive(value: true);
		OptionsManagementScreen.Open();
	}

	public void CreditsClick()
	{
		ButtonsContainer.gameObject.SetActive(value: false);
		if (Raiders.MiscGameData.gameStarted)
		{
			BackButton.gameObject.SetActive(value: true);
		}
		CreditsScreen.gameObject.SetActive(value: true);
	}

	public void ExitGameClick()
	{
		RegularCursor();
		GameSounds.instance.PlayDrums();
		// The proceed box is one shared instance that also serves the main-menu prompt. Removing
		// the old listeners first keeps Yes from running an earlier prompt's action as well.
		ProceedBoxUtility.instance.YesButton.onClick.RemoveAllListeners();
		UIStatus.proceedBoxOpen = true;
		ProceedBoxUtility.instance.gameObject.SetActive(value: true);
		ProceedBoxUtility.instance.PopulateQuitGameBox();
		ProceedBoxUtility.instance.YesButton.onClick.AddListener(delegate
		{
			ProceedToQuit();
		});
	}

	public void MainMenuClick()
	{
		RegularCursor();
		GameSounds.instance.PlayDrums();
		ProceedBoxUtility.instance.YesButton.onClick.RemoveAllListeners();
		UIStatus.proceedBoxOpen = true;
		ProceedBoxUtility.instance.gameObject.SetActive(value: true);
		ProceedBoxUtility.instance.PopulateReturnToMainMenuBox();
		ProceedBoxUtility.instance.YesButton.onClick.AddListener(delegate
		{
			ProceedToMainMenu();
		});
	}

	/// <summary>
	/// Closes the prompt, starts the music and screen fades, then waits 0.3 s in a coroutine before
	/// resetting and loading scene 0, so the fade can begin before the scene changes.
	/// </summary>
	public void ProceedToMainMenu()
	{
		MusicSounds.instance.FadeOutMusic(0.5f);
		UIStatus.proceedBoxOpen = false;
		ProceedBoxUtility.instance.gameObject.SetActive(value: false);
		GameSounds.instance.PlayQuestDrum();
		ProceedBoxUtility.instance.YesButton.GetComponentInChildren<FadeScreenSet>().FadingOut();
		StartCoroutine(WaitToGoToMainMenu());
	}

	public IEnumerator WaitToGoToMainMenu()
	{
		yield return new WaitForSeconds(0.3f);
		GoToMainMenu();
	}

	public void GoToMainMenu()
	{
		// Game state is reset before scene 0, the first scene in the build settings, is loaded.
		ScreenController.instance.GameReset();
		SceneManager.LoadScene(0);
	}

	public void ProceedToQuit()
	{
		GameSounds.instance.PlayQuestDrum();
		UIStatus.proceedBoxOpen = false;
		ProceedBoxUtility.instance.gameObject.SetActive(value: false);
		Application.Quit();
	}

	public void RegularCursor()
	{
		// A null texture switches back to the default cursor.
		Cursor.SetCursor(null, new Vector2(19f, 5f), CursorMode.Auto);
	}

	public void Close()
	{
		GameSounds.instance.PlayCloseButton();
		base.gameObject.SetActive(value: false);
		// On the start screen: if a load has started, the start buttons stay hidden; otherwise
		// they are shown again.
		if (!Raiders.MiscGameData.gameStarted)
		{
			if (GameData.isLoading)
			{
				ToggleButtons.HideButton(StartScreen.instance.ContinueButton);
				ToggleButtons.HideButton(StartScreen.instance.StartButton);
				ToggleButtons.HideButton(StartScreen.instance.LoadButton);
				ToggleButtons.HideButton(StartScreen.instance.OptionsButton);
				ToggleButtons.HideButton(StartScreen.instance.ExitButton);
			}
			else
			{
				ToggleButtons.ShowButton(StartScreen.instance.ContinueButton);
				ToggleButtons.ShowButton(StartScreen.instance.StartButton);
				ToggleButtons.ShowButton(StartScreen.instance.LoadButton);
				ToggleButtons.ShowButton(StartScreen.instance.OptionsButton);
				ToggleButtons.ShowButton(StartScreen.instance.ExitButton);
			}
		}
		else
		{
			// During play the utility flag is cleared and any open prompt is dismissed. ProceedNo
			// runs before proceedBoxOpen is checked, and time resumes only if no map or operation
			// window, prompt or combat still needs the pause.
			UIStatus.utilityWindowOpen = false;
			ProceedBoxUtility.instance.ProceedNo();
			if (!UIStatus.mapWindowOpen && !UIStatus.operationWindowOpen && !UIStatus.proceedBoxOpen && !Raiders.MiscGameData.combatMode)
			{
				TimePanel.instance.UnPauseTime();
			}
			ScreenController.instance.ActivateButtons();
			UnitTracker.instance.ToggleView();
		}
	}
}
