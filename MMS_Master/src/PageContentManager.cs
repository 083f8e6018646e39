/*
 * Shows menu pages in WPF collections and keeps a most-recently-used cache of page
 * ContentControls, so pages are reused rather than rebuilt. ShowPageAsync wraps a request in an
 * UpdatePageContentMessage queued on the UI updater, and that message's UpdateUI calls ShowPage.
 * ShowPage picks the modern (IPageBase) or legacy (PageBase) path from the container. Each path
 * reuses or cleans up the current page, initializes the container's page for the menu ID, then
 * moves its control to the end of pageList or adds it, evicting the oldest once MaxPages is
 * exceeded. The drop-down tab methods move a control from the main host into tabPageElements, and
 * ClearPageInDropDownTab puts the main page back, all through shared current-page properties.
 */
#region Using

using CsLib;
using EMS.Interfaces.Pages;
using LogNut;
using MMS_Master.Pages;
using MMS_Master.Properties;
using SwitcherMenuShared;
using SwitcherMenuShared.Threading;
using System;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using UIShared.UIUpdate;

#endregion Using

namespace MMS_Master
{
  /// <summary>
  /// A manager to showing pages.
  /// All the control pages are created only once.
  /// Accomplished using a List to cache some number of
  /// pages specified in GVRegisgry.
  /// </summary>
  public class PageContentManager
  {
    #region Constructor
    /// <summary>
    /// MaxPages comes from GvRegistry.RenderCacheCount and is raised to at least 1, so a setting of
    /// 0 or below still caches one page. The first collection hosts main pages and the second hosts
    /// the drop-down tab page.
    /// </summary>
    public PageContentManager(UIElementCollection pageElements, UIElementCollection tabPageElements)
    {
      MaxPages = GvRegistry.RenderCacheCount;
      MaxPages = Math.Max(1, MaxPages);
      this.pageElements = pageElements;
      this.tabPageElements = tabPageElements;
    }
    #endregion Constructor

    #region Public Properties
    /// <summary>
    /// Gets the current page in MMS_Window.
    /// </summary>
    public PageBase CurrentPage { get; private set; }

    public IPageBase CurrentPageModern { get; private set; }

    /// <summary>
    /// Holds the control of the main page. HideAllPages and HideCurrentPage set it to null, and
    /// ReattachCurrentContentControl re-adds it to the host after a tab page closes.
    /// </summary>
    private ContentControl CurrentContentControl { get; set; }

    /// <summary>
    /// Gets the currrent page shown in drop down tab.
    /// </summary>
    public PageBase CurrentTabPage { get; private set; }

    public IPageBase CurrentTabPageModern { get; private set; }

    /// <summary>
    /// Set by both ShowPage paths. ClearPageInDropDownTab and ReattachCurrentContentControl reuse
    /// it to re-initialize the main page.
    /// </summary>
    public string CurrentMenuID { get; private set; }
    #endregion Public Properties

    /// <summary>
    /// Shows nothing itself. It queues a message that carries the container's dispatcher and whose
    /// UpdateUI calls ShowPage with these arguments.
    /// </summary>
    public void ShowPageAsync(IUserControlContainer container, string menuID)
    {
      UpdatePageContentMessage message = updateMessageFactory.CreateUpdatePageContentMessage(this, container, menuID);
      UIUpdater.Instance.MessageQueue.AddShowPageMessage(message);
    }

    public void ShowPage(IUserControlContainer container, string menuID)
    {
      try
      {
        // MenuPageId is cleared before either path runs, and only the modern path sets it again.
        // Any exception is logged and swallowed, so callers receive no error.
        MMS_Window_Model.GetInstance().MenuPageId = string.Empty;
        if (container.IsModern) ShowPageModern(container, menuID);
        else ShowPageLegacy(container, menuID);
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }

    private void ShowPageModern(IUserControlContainer container, string menuID)
    {
      Stopwatch stopwatch = new Stopwatch();
      try
      {
        stopwatch.Start();
        ContentControl contentControl;
        // An open tab page takes priority over the main page when deciding what to reuse or clean
        // up.
        IPageBase currentPage = CurrentTabPageModern ?? CurrentPageModern;

        bool shouldResubscribe = false;

        // If the container already holds a page of the current page's type, that page is only
        // re-targeted to the new menu ID, without resubscribing. Otherwise the old page is cleaned
        // up and disposed before the container's control is fetched.
        if (currentPage != null && container.ContainsPage(currentPage.GetType()))
        {
          container.GetContentControl(out contentControl);
          if (contentControl != null && menuID != null) InitializePageModern(contentControl, menuID, false);
        }
        else
        {
          if(currentPage != null)
          {
            UninitializePage(currentPage);
            currentPage.Dispose();
          }
          // The return value of GetContentControl decides whether the new page must resubscribe to
          // its data.
          shouldResubscribe = container.GetContentControl(out contentControl);
          InitializePageModern(contentControl, menuID, shouldResubscribe);
        }
        CurrentMenuID = menuID;
        MMS_Window_Model.GetInstance().MenuPageId = container.MenuPageId;

        // The manager switches only when a control was obtained: the tab page is dropped, the tab
        // host is cleared, and the control is either moved to the end of the cache or added as
        // new.
        if (contentControl != null)
        {
          CurrentPageModern = (IPageBase)contentControl.Content;
          CurrentContentControl = contentControl;
          CurrentTabPageModern = null;
          tabPageElements.Clear();

          if (pageList.Contains(contentControl)) MakePageVisible(contentControl);
          else AddNewPage(contentControl);
        }
      }
      finally
      {
        stopwatch.Stop();
        // Timing always goes to Trace; it reaches the status message and the log only when the
        // speed test flag is on.
        Trace.WriteLine(String.Format("ShowPage took {0} ms ({1})", stopwatch.ElapsedMilliseconds, menuID), "WARNING");
        if (GvRegistry.IsSpeedTestOn)
        {
          string msg = String.Format("ShowPage took {0} ms ({1})", stopwatch.ElapsedMilliseconds, menuID);
          MMS_Window_Model.GetInstance().StaticMessage = msg;
          LogManager.Warn(msg);
        }
      }
    }

    public void ShowPageLegacy(IUserControlContainer container, string menuID)
    {
      Stopwatch stopwatch = new Stopwatch();
      try
      {
        stopwatch.Start();
        ContentControl contentControl;
        PageBase currentPage = CurrentTabPage ?? CurrentPage;

        bool shouldResubscribe = false;

        if (currentPage != null && container.ContainsPage(currentPage.GetType()))
        {
          container.GetContentControl(out contentControl);
          if (contentControl != null && menuID != null) InitializePage(contentControl, menuID, false);
        }
        else
        {
          if(currentPage != null)
          {
            UninitializePage(currentPage);
            currentPage.Dispose();
          }
          shouldResubscribe = container.GetContentControl(out contentControl);
          if (contentControl != null && menuID != null) InitializePage(contentControl, menuID, shouldResubscribe);
        }
        CurrentMenuID = menuID;
        // CurrentPage changes only when the control has content, so an empty control leaves the
        // previous reference in place.
        if (contentControl.Content != null) CurrentPage = (PageBase)contentControl.Content;
        CurrentContentControl = contentControl;
        CurrentTabPage = null;
        tabPageElements.Clear();

        if (pageList != null && pageList.Contains(contentControl)) MakePageVisible(contentControl);
        else AddNewPage(contentControl);
      }
      finally
      {
        stopwatch.Stop();
        Trace.WriteLine(String.Format("ShowPage took {0} ms ({1})", stopwatch.ElapsedMilliseconds, menuID), "WARNING");
        if (GvRegistry.IsSpeedTestOn)
        {
          string msg = String.Format("ShowPage took {0} ms ({1})", stopwatch.ElapsedMilliseconds, menuID);
          MMS_Window_Model.GetInstance().StaticMessage = msg;
          LogManager.Warn(msg);
        }
      }
    }

    private static void UninitializePage(PageBase page)
    {
      page.CleanUpResources();
    }

    /// <summary>
    /// Tolerates null. Like the legacy overload it only calls CleanUpResources; disposal is left to
    /// the caller, and ShowPage disposes while the drop-down methods do not.
    /// </summary>
    private static void UninitializePage(IPageBase page)
    {
      if (page == null) return;
      page.CleanUpResources();
    }

    /// <summary>
    /// The steps run in this order: ModifyPage with the menu ID, an optional Resubscribe, then
    /// NavigationPath. The modern version sets NavigationPath before resubscribing.
    /// </summary>
    private static void InitializePage(ContentControl pageContentControl, string menuID, bool resubscribePage)
    {
      PageBase p = pageContentControl.Content as PageBase;
      p.ModifyPage(menuID);
      if (resubscribePage)
      {
        p.Resubscribe();
      }
      p.NavigationPath = menuID;
    }

    /// <summary>
    /// Returns without effect when the control is null or its content is not an IPageBase, because
    /// the inner overload also stops on null.
    /// </summary>
    private static void InitializePageModern(ContentControl pageContentControl, string menuID, bool resubscribePage)
    {
      if (pageContentControl == null) return;

      IPageBase p = pageContentControl.Content as IPageBase;
      InitializePageModern(p, menuID, resubscribePage);
    }

    private static void InitializePageModern(IPageBase page, string menuID, bool resubscribePage)
    {
      if (page == null) return;
      page.ModifyPage(menuID);
      page.NavigationPath = menuID;
      if (resubscribePage) page.Resubscribe();
    }

    /// <summary>
    /// Moving the control to the end of pageList marks it as most recently used, so eviction takes
    /// from the front. It is removed before HideAllPages runs, because callers have already set
    /// CurrentContentControl to it and the loop would otherwise null that reference and
    /// CurrentPage.
    /// </summary>
    private void MakePageVisible(ContentControl pageContentControl)
    {
      Stopwatch stopwatch = new Stopwatch();
      stopwatch.Start();
      try
      {
        pageList.Remove(pageContentControl);
        HideAllPages();
        pageList.Add(pageContentControl);
        pageContentControl.Visibility = Visibility.Visible;
      }
      finally
      {
        stopwatch.Stop();
        Trace.WriteLine(String.Format("MakePageVisible took {0}ms", stopwatch.ElapsedMilliseconds), "VERBOSE");
      }
    }

    /// <summary>
    /// HideAllPages runs before the new control joins pageList, so the newly set current control
    /// survives. Example: with MaxPages 3 and pageList [A,B,C], adding D gives a count of 4, which
    /// exceeds 3, so A leaves both collections and [B,C,D] remains. At most one control is evicted
    /// per call, and it is not disposed.
    /// </summary>
    private void AddNewPage(ContentControl pageContentControl)
    {
      Stopwatch stopwatch = new Stopwatch();
      stopwatch.Start();
      try
      {
        HideAllPages();
        pageElements.Add(pageContentControl);
        pageContentControl.Visibility = Visibility.Visible;

        pageList.Add(pageContentControl);
        if (pageList.Count > MaxPages)
        {
          pageElements.Remove(pageList[0]);
          pageList.RemoveAt(0);
        }
      }
      finally
      {
        stopwatch.Stop();
        Trace.WriteLine(String.Format("AddNewPage took {0}ms", stopwatch.ElapsedMilliseconds), "VERBOSE");
      }
    }

    public void ShowPageInDropDownTab(IUserControlContainer container, string menuID)
    {
      try
      {
        // The path is chosen by IsModern, as in ShowPage.
        if (container.IsModern) ShowPageInDropDownTabModern(container, menuID);
        else ShowPageInDropDownTabLegacy(container, menuID);
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }

    public void ShowPageInDropDownTabModern(IUserControlContainer container, string menuID)
    {
      Stopwatch stopwatch = new Stopwatch();

      try
      {
        stopwatch.Start();
        ContentControl contentControl;
        IPageBase currentPage = CurrentTabPageModern ?? CurrentPageModern;

        if (container.ContainsPage(currentPage.GetType()))
        {
          container.GetContentControl(out contentControl);
          if (contentControl != null && menuID != null)
            InitializePageModern(contentControl, menuID, false);
        }
        else
        {
          // The old page is only cleaned up, not disposed, so ReattachCurrentContentControl or
          // ClearPageInDropDownTab can initialize it again later.
          UninitializePage(currentPage);
          bool shouldResubscribe = container.GetContentControl(out contentControl);
          IPageBase page = contentControl.Content as IPageBase;
          if (page != null && menuID != null)
            InitializePageModern(page, menuID, shouldResubscribe);
        }

        if (contentControl != null)
        {
          // The control leaves the main cache and host before joining the tab host, since a WPF
          // element can have only one parent.
          RemovePage(contentControl);

          if (tabPageElements != null && !tabPageElements.Contains(contentControl))
          {
            tabPageElements.Clear();
            tabPageElements.Add(contentControl);
            contentControl.Visibility = Visibility.Visible;
          }

          // The tab and main pages are equal when an earlier call moved the main page itself into
          // the tab. Opening a different page in the tab then re-initializes the main control and
          // adds it back to the page host.
          IPageBase newTabPage = contentControl.Content as IPageBase;
          if (newTabPage != null &&
              (CurrentTabPageModern == CurrentPageModern &&
              !object.Equals(CurrentTabPageModern, newTabPage)))
          {
            ReattachCurrentContentControl();
          }
          CurrentTabPageModern = newTabPage;
        }
      }
      finally
      {
        stopwatch.Stop();
        Trace.WriteLine(String.Format("ShowPageInDropDownTab took {0}ms ({1})", stopwatch.ElapsedMilliseconds, menuID),
                        "WARNING");
      }
    }

    public void ShowPageInDropDownTabLegacy(IUserControlContainer container, string menuID)
    {
      Stopwatch stopwatch = new Stopwatch();

      try
      {
        stopwatch.Start();
        ContentControl contentControl;
        PageBase currentPage = CurrentTabPage ?? CurrentPage;

        if (container.ContainsPage(currentPage.GetType()))
        {
          container.GetContentControl(out contentControl);
          if (contentControl != null && menuID != null)
            InitializePage(contentControl, menuID, false);
        }
        else
        {
          UninitializePage(currentPage);
          bool shouldResubscribe = container.GetContentControl(out contentControl);
          if (contentControl != null && menuID != null)
            InitializePage(contentControl, menuID, shouldResubscribe);
        }

        if (contentControl != null)
        {
          RemovePage(contentControl);

          if (tabPageElements != null && !tabPageElements.Contains(contentControl))
          {
            tabPageElements.Clear();
            tabPageElements.Add(contentControl);
            contentControl.Visibility = Visibility.Visible;
          }

          PageBase newTabPage = contentControl.Content as PageBase;
          if (newTabPage != null &&
              (CurrentTabPage == CurrentPage &&
              !object.Equals(CurrentTabPage, newTabPage)))
          {
            ReattachCurrentContentControl();
          }
          CurrentTabPage = newTabPage;
        }
      }
      finally
      {
        stopwatch.Stop();
        Trace.WriteLine(String.Format("ShowPageInDropDownTab took {0}ms ({1})", stopwatch.ElapsedMilliseconds, menuID),
                        "WARNING");
      }
    }

    /// <summary>
    /// If the tab showed the main page itself, that control returns to the page host. Otherwise the
    /// tab page is cleaned up and the main page is re-initialized with resubscribe, because opening
    /// the tab had cleaned it up.
    /// </summary>
    public void ClearPageInDropDownTab()
    {
      Stopwatch stopwatch = new Stopwatch();
      stopwatch.Start();

      try
      {
        tabPageElements.Clear();
        if (CurrentTabPage == CurrentPage)
        {
          ReattachCurrentContentControl();
        }
        else
        {
          if (CurrentTabPage != null)
          {
            UninitializePage(CurrentTabPage);
            InitializePage(CurrentContentControl, CurrentMenuID, true);
          }
        }
        CurrentTabPage = null;
      }
      finally
      {
        stopwatch.Stop();
        Trace.WriteLine(String.Format("ClearPageInDropDownTab took {0}ms", stopwatch.ElapsedMilliseconds), "WARNING");
      }
    }

    /// <summary>
    /// Uses InitializePage for PageBase content and InitializePageModern otherwise. No eviction check
    /// is made when adding to pageList.
    /// </summary>
    private void ReattachCurrentContentControl()
    {
      if (CurrentContentControl != null)
      {
        if (CurrentContentControl.Content is PageBase) InitializePage(CurrentContentControl, CurrentMenuID, false);
        else InitializePageModern(CurrentContentControl, CurrentMenuID, false);
        pageElements.Add(CurrentContentControl);
        pageList.Add(CurrentContentControl);
      }
    }

    /// <summary>
    /// List.Remove returns false when the control is absent, so removing an uncached control from
    /// pageList does nothing.
    /// </summary>
    private void RemovePage(ContentControl contentControl)
    {
      pageList.Remove(contentControl);
      pageElements.Remove(contentControl);
    }

    /// <summary>
    /// Collapses every cached control and drops CurrentContentControl and CurrentPage if the
    /// current control is in the list. CurrentPageModern is left unchanged.
    /// </summary>
    private void HideAllPages()
    {
      foreach (ContentControl contentControl in pageList)
      {
        contentControl.Visibility = Visibility.Collapsed;
        if (contentControl == CurrentContentControl)
        {
          CurrentContentControl = null;
          CurrentPage = null;
        }
      }
    }

    /// <summary>
    /// Expects a current control, because CurrentContentControl is dereferenced directly.
    /// </summary>
    public void HideCurrentPage()
    {
      CurrentContentControl.Visibility = Visibility.Collapsed;
      CurrentContentControl = null;
      CurrentPage = null;
    }

    private readonly int MaxPages;
    private UIElementCollection pageElements;
    private UIElementCollection tabPageElements;
    /// <summary>
    /// Ordered from least to most recently shown, so index 0 is always the next to be evicted.
    /// </summary>
    private List<ContentControl> pageList = new List<ContentControl>();
    private PageContentUIUpdateMessageFactory updateMessageFactory = new PageContentUIUpdateMessageFactory();
  }

  public class UpdatePageContentMessage : UIUpdateMessage
  {
    public PageContentManager PageContentManager { get; set; }
    public IUserControlContainer UserControlContainer { get; set; }
    public String MenuID { get; set; }
    public String MenuPageId { get; set; }

    /// <summary>
    /// The hash follows MenuID when it is set and falls back to the object's default hash
    /// otherwise.
    /// </summary>
    public override int GetHashCode()
    {
      if (MenuID != null)
      {
        return MenuID.GetHashCode();
      }
      return base.GetHashCode();
    }

    /// <summary>
    /// Equality needs only matching hash codes and the right type, so two messages for the same
    /// MenuID compare equal even when they name different containers.
    /// </summary>
    public override bool Equals(Object obj)
    {
      return obj.GetHashCode() == GetHashCode() &&
             obj is UpdatePageContentMessage;
    }

    public override System.Windows.Threading.Dispatcher Dispatcher
    {
      get
      {
        return UserControlContainer.DispatcherObject.Dispatcher;
      }
    }

    /// <summary>
    /// Runs the synchronous ShowPage, which logs and swallows any exception.
    /// </summary>
    public override void UpdateUI()
    {
      PageContentManager.ShowPage(UserControlContainer, MenuID);
    }
  }

  public class PageContentUIUpdateMessageFactory
  {
    /// <summary>
    /// Fills the manager, container and menu ID; MenuPageId is left unset.
    /// </summary>
    public UpdatePageContentMessage CreateUpdatePageContentMessage(PageContentManager pageContentManager, IUserControlContainer container, string menuID)
    {
      UpdatePageContentMessage message = new UpdatePageContentMessage()
      {
        PageContentManager = pageContentManager,
        UserControlContainer = container,
        MenuID = menuID
      };
      return message;
    }
  }
}
