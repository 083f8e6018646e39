using System;
using System.ComponentModel;
using System.Windows.Data;
using LogNut;
using SharedEnums;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Refresh and selection helpers over the page's left and right browsers. Each refresh may be
    /// called from a worker or timer thread and runs on the UI thread.
    /// </summary>
    public partial class ImageStore_Library : PageBase
    {
        /// <summary>
        /// Shows image changes: the image store browsers re-read their folders and the disk image
        /// browsers update at once. The path names the file or folder that changed; an empty path
        /// refreshes every image view.
        /// </summary>
        internal void ImageBrowserRefresh(string path)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)(() => ImageBrowserRefresh(path)));
                return;
            }

            try
            {
                ImageStoreBrowserLeft.Refresh();
                ImageStoreBrowserRight.Refresh();

                if (string.IsNullOrEmpty(path) || IsPathInFolder(path, ImageBrowserLeft.CurrentPath))
                    ImageBrowserLeft.SetImageUIRefuseUpdate(true, true);
                if (string.IsNullOrEmpty(path) || IsPathInFolder(path, ImageBrowserRight.CurrentPath))
                    ImageBrowserRight.SetImageUIRefuseUpdate(true, true);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static bool IsPathInFolder(string path, string folder)
        {
            return !string.IsNullOrEmpty(folder) && path.StartsWith(folder, StringComparison.OrdinalIgnoreCase);
        }

        private void ImageStoreFTPBrowserRefresh()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)ImageStoreFTPBrowserRefresh);
                return;
            }

            ImageStoreBrowserLeft.Refresh();
            ImageStoreBrowserRight.Refresh();
        }

        private void ClipThumbnailBrowserRefresh()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)ClipThumbnailBrowserRefresh);
                return;
            }

            ClipThumbnailBrowserLeft.Refresh();
            ClipThumbnailBrowserRight.Refresh();
        }

        private void RefreshAllBrowser()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)RefreshAllBrowser);
                return;
            }

            FileBrowserLeft.Refresh();
            FileBrowserRight.Refresh();
            ImageBrowserRefresh(string.Empty);
            ClipThumbnailBrowserRefresh();
        }

        private void SetMultiSelect(bool isMultiSelect)
        {
            ViewModel.IsMultiSelect = isMultiSelect;
            FileBrowserLeft.IsMultiSelect = isMultiSelect;
            FileBrowserRight.IsMultiSelect = isMultiSelect;
            ImageBrowserLeft.IsMultiSelect = isMultiSelect;
            ImageBrowserRight.IsMultiSelect = isMultiSelect;
        }

        /// <summary>
        /// A browser is at its root with no path (drive or bin list) or, for the image store, at
        /// the suite's FTP root folder.
        /// </summary>
        private void checkIsAnyBrowerAtRootPath()
        {
            ViewModel.IsAnyBrowserRootDirView = IsBrowserAtRootPath(ViewModel.LeftBrowser) || IsBrowserAtRootPath(ViewModel.RightBrowser);
        }

        private static bool IsBrowserAtRootPath(BrowserModel browser)
        {
            return browser.IsCurrentPathEmpty ||
                   (browser.Type == BrowserView.ImageStore && browser.CurrentPath == FTPManager.ImageStoreFTPRootPath);
        }

        /// <summary>
        /// The suite decides the image store root folder, so every browser is re-read.
        /// </summary>
        private void OnWhatSuiteAmIPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshAllBrowser();
        }

        /// <summary>
        /// Done images are listed and empty slots hidden; other states keep the default.
        /// </summary>
        private void OnCacheViewSourceFilter(object sender, FilterEventArgs e)
        {
            try
            {
                CacheModel cache = e.Item as CacheModel;
                if (cache.State == eImageState.Done)
                {
                    e.Accepted = true;
                }
                else if (cache.State == eImageState.None)
                {
                    e.Accepted = false;
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }
    }
}
