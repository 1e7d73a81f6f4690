/*
 * Paged level picker. Awake splits LevelManager's level data into pages, then builds every page,
 * paginator item and level item once and keeps the level items in one flat list. Each open only
 * refreshes the items' status and reselects the remembered page. The selected page index is the
 * shared state: it decides which page object and paginator are active and which prev/next buttons
 * show, and it is saved to preferences whenever it changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CyneVik;
using CyneVik.Tir3D;

public class SelectLevelWindow : WindowPopup
{
    [Space(10)]
    public RectTransform pagesContainer;
    public RectTransform paginatorContainer;

    [Header("PRefabs")]
    public LevelItemPrefab levelItemPrefab;
    public GameObject pageItemPrefab;
    public PaginatorItemPrefab paginatorItemPrefab;
    
    [Space]
    public GameObject prevPageButton;
    public GameObject nextPageButton;

    public int countLevelItemsPerPage = 30;
    /// <summary>
    /// One array of level data per page, as returned by Split; its length is the page count and
    /// matches the pages and paginator lists.
    /// </summary>
    private LevelData_New[][] pagesLevel;

    private List<GameObject> pages;
    private List<PaginatorItemPrefab> pagePaginators;
    /// <summary>
    /// Holds the level items in page order, so a list index equals the global level index used in
    /// OpenWindow.
    /// </summary>
    private List<LevelItemPrefab> cachedLevelItems;
    private int selectedPage;

    private void Awake()
    {
        cachedLevelItems = new List<LevelItemPrefab>();
        pages = new List<GameObject>();
        pagePaginators = new List<PaginatorItemPrefab>();

        // Read before the pages are built, because CreatePage uses it to decide which page starts
        // visible.
        selectedPage = PlayerPrefsX.GetInt(Vars.SELECTED_PAGE, 0);
        pagesContainer.ClearTransform();
        paginatorContainer.ClearTransform();

        pagesLevel = Singleton<LevelManager>.Instance.levelDatas.Split(countLevelItemsPerPage);
        // A page stored when there were more levels is brought back to the last page.
        selectedPage = Mathf.Clamp(selectedPage, 0, pagesLevel.Length - 1);

        for (int i = 0; i < pagesLevel.Length; i++)
        {
            var pageContainer = CreatePage(i);

            for (int j = 0; j < pagesLevel[i].Length; j++)
            {
                LevelItemPrefab levelItem = Instantiate<LevelItemPrefab>(levelItemPrefab, pageContainer, worldPositionStays: false);
                cachedLevelItems.Add(levelItem);

            }

        }

    }

    public override void OpenWindow()
    {
        // Index i is the global level: with 30 items per page, the first item on the second page
        // gets level 30.
        for (int i = 0; i < cachedLevelItems.Count; i++)
        {
            cachedLevelItems[i].UpdateLevelInfo(i, Singleton<LevelManager>.Instance.GetLevelStatus(i));
        }

        SelectPage(selectedPage);
        base.OpenWindow();
    }

    public void Button_Go_Menu()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CloseWindow();
        Singleton<MenuManager>.Instance.ChangeState(MenuState.MainMenu);
    }

    public void Button_NextPage()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        // Clamped, so on the last of 3 pages (index 2) Next asks for 2 and nothing changes.
        int nextPageIndex = Mathf.Clamp(selectedPage + 1, 0, pages.Count - 1);
        SelectPage(nextPageIndex);
    }

    public void Button_PrevPage()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        int prevPageIndex = Mathf.Clamp(selectedPage - 1, 0, pages.Count - 1);
        SelectPage(prevPageIndex);

    }


    private Transform CreatePage(int indexPage)
    {
        
        GameObject page = Instantiate<GameObject>(pageItemPrefab, pagesContainer,worldPositionStays:false);
        // Only the remembered page starts active; the rest stay hidden until selected.
        page.SetActive(indexPage == selectedPage);
        pages.Add(page);

        PaginatorItemPrefab paginator = Instantiate<PaginatorItemPrefab>(paginatorItemPrefab, paginatorContainer);
        // Passes SelectPage so that clicking a paginator switches to its page.
        paginator.InitPaginator(indexPage, indexPage == selectedPage, SelectPage);
        pagePaginators.Add(paginator);

        return page.transform;
    }


    private void SelectPage(int indexPage)
    {
        // Reselecting the current page changes nothing but still refreshes the prev/next buttons,
        // as happens on open.
        if (selectedPage != indexPage)
        {
            pagePaginators[selectedPage].IsActive = false;
            pages[selectedPage].SetActive(false);
            selectedPage = Mathf.Clamp(indexPage,0,pages.Count-1);

            PlayerPrefsX.SetInt(Vars.SELECTED_PAGE, selectedPage);
            pages[selectedPage].SetActive(true);
            pagePaginators[selectedPage].IsActive = true;
        }

        CheckPrevNextButtonVisible();
    }

    private void  CheckPrevNextButtonVisible()
    {
        prevPageButton.SetActive(selectedPage!=0);
        nextPageButton.SetActive(selectedPage != pagesLevel.Length-1);
    }

}
