/*
 * Displays text entries from one of four shared lists (all, news, journal, spy) as a grid of
 * prefab items, with one filter button per list. Each Show method stores its list, hides its own
 * button while showing the other three, and rebuilds the grid through ShowTextList. Open always
 * lands on the combined list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewsScreen : MonoBehaviour
{
    [Header("Main")]
    public Text ScreenLabel;
    public Text NoneLabel;
    public GridLayoutGroup NewsGrid;
    public GameObject QuestJournal;
    [Header("Buttons")]
    public Button AllButton;
    public Button NewsButton;
    public Button JournalButton;
    public Button SpyButton;
    [HideInInspector]
    public List<string> ListToShow;

    public void Open()
    {
        ScreenLabel.text = GameText.news;
        this.NoneLabel.text = GameText.none;
        this.ShowAll();
    }

    /// <summary>
    /// Unity's Destroy is deferred to the end of the frame, so this index loop over childCount sees
    /// a stable set of old children while the new items are added after them.
    /// </summary>
    public void ShowTextList(List<string> _list)
    {
        for (int i = 0; i < this.NewsGrid.transform.childCount; i++) 
        {
            UnityEngine.Object.Destroy(this.NewsGrid.transform.GetChild(i).gameObject);
        }
        foreach (string current in _list)
        {
            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI-NewsItem"));
            // Passing false keeps the item from holding its world position, so it takes the grid's
            // local layout.
            gameObject.transform.SetParent(this.NewsGrid.transform, false);
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.GetComponent<NewsItem>().newsText.text = current;
        }
        // An empty list leaves the grid empty and shows the none label instead.
        if (_list.Count == 0)
        {
            this.NoneLabel.gameObject.SetActive(true);
            return;
        }
        this.NoneLabel.gameObject.SetActive(false);
    }

    public void ShowAll()
    {
        ListToShow = Lists.All;
        ToggleButtons.HideButton(this.AllButton);
        ToggleButtons.ShowButton(this.NewsButton);
        ToggleButtons.ShowButton(this.JournalButton);
        ToggleButtons.ShowButton(this.SpyButton);
        this.ShowTextList(this.ListToShow);
    }

    public void ShowNews()
    {
        this.ListToShow = Lists.News;
        ToggleButtons.ShowButton(this.AllButton);
        ToggleButtons.HideButton(this.NewsButton);
        ToggleButtons.ShowButton(this.JournalButton);
        ToggleButtons.ShowButton(this.SpyButton);
        this.ShowTextList(this.ListToShow);
    }

    public void ShowJournal()
    {
        this.ListToShow = Lists.Journal;
        ToggleButtons.ShowButton(this.AllButton);
        ToggleButtons.ShowButton(this.NewsButton);
        ToggleButtons.HideButton(this.JournalButton);
        ToggleButtons.ShowButton(this.SpyButton);
        this.ShowTextList(this.ListToShow);
    }

    public void ShowSpyNetwork()
    {
        this.ListToShow = Lists.Spy;
        ToggleButtons.ShowButton(this.AllButton);
        ToggleButtons.ShowButton(this.NewsButton);
        ToggleButtons.ShowButton(this.JournalButton);
        ToggleButtons.HideButton(this.SpyButton);
        this.ShowTextList(this.ListToShow);
    }

    /// <summary>
    /// Empties the shared news list itself, then reopens, which returns to the All view rather than
    /// staying on the current filter.
    /// </summary>
    public void ClearNews()
    {
        Lists.News.Clear();
        this.Open();
    }
}
