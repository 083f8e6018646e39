/*
 * Models the panes of the image store browser. BrowserModel holds what every pane shares: its view
 * type and tab, the current path, the selected paths and an item count. Each change is announced
 * through OnPropertyChanged so bindings such as the visibility converters can react. The
 * subclasses differ in how they answer IsImageExist, SelectAll, ItemCount and IsImageBrowserView.
 * Only the image and clip panes act on select-all, and only the image pane counts items from disk
 * and checks selections for image files. Each pane takes the owning library view model, which
 * select-all uses to switch on multi-select.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using MMS_Master.CustomControls;
using MMS_Master.Utility;
using System.Windows;
using LogNut;

namespace MMS_Master.Pages.ImageStore
{
    public abstract class BrowserModel : UIShared.ViewModel.ModelBase
    {
        private string currentPath;
        /// <summary>
        /// Computed on each read from CurrentPath, and true for a null or empty path.
        /// </summary>
        public bool IsCurrentPathEmpty
        {
            get
            {
                return string.IsNullOrEmpty(this.CurrentPath);
            }
        }

        /// <summary>
        /// Tells whether the selection collection is missing or empty. Its change notice is raised
        /// only when SelectedPaths is replaced, not when items are added to or removed from the
        /// collection.
        /// </summary>
        public bool IsSelectedPathEmpty
        {
            get
            {
                return (this.SelectedPaths == null || this.SelectedPaths.Count == 0);
            }
        }

        public E_Tab TabType
        {
            get; protected set;
        }

        public BrowserView Type
        {
            get; protected set;
        }

        public string CurrentPath
        {
            get
            {
                return currentPath;
            }
            set
            {
                if (currentPath != value)
                {
                    currentPath = value;
                    this.OnPropertyChanged("CurrentPath");
                }
            }
        }

        /// <summary>
        /// Virtual so a pane can compute the count instead of storing it. The base version stores
        /// the value and notifies only on change.
        /// </summary>
        public virtual int ItemCount
        {
            get
            {
                return this.itemCount;
            }
            set
            {
                if (this.itemCount != value)
                {
                    this.itemCount = value;
                    this.OnPropertyChanged("ItemCount");
                }
            }
        }

        private ObservableCollection<string> selectedPaths;
        public ObservableCollection<string> SelectedPaths
        {
            get
            {
                return selectedPaths;
            }
            // Notifies even when the same collection is assigned again. It also announces
            // IsSelectedPathEmpty because that value is derived from this one.
            set
            {
                selectedPaths = value;
                this.OnPropertyChanged("SelectedPaths");
                this.OnPropertyChanged("IsSelectedPathEmpty");
            }
        }

        private int itemCount;
        protected ImageStoreLibrary_ViewModel parent;

        /// <summary>
        /// state is the current checked state of select-all. Panes that act on it clear the
        /// selection and, when state is false, select everything.
        /// </summary>
        public abstract void SelectAll(IBrowser browser, bool state);

        public virtual bool IsImageExist()
        {
            return false;
        }

        /// <summary>
        /// The base pane never reports an image browser view and ignores assignments.
        /// </summary>
        public virtual bool IsImageBrowserView
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
    }

    public class CacheBrowserModel : BrowserModel
    {
        public CacheBrowserModel(ImageStoreLibrary_ViewModel parent)
        {
            this.Type = BrowserView.Cache;
            this.TabType = E_Tab.Cache;
            this.parent = parent;
        }

        public override bool IsImageExist()
        {
            return false;
        }

        public override void SelectAll(IBrowser browser, bool state)
        {
        }
    }

    public class ImageBrowserModel : BrowserModel
    {
        public override int ItemCount
        {
            get
            {
                // Ignores the stored count and rescans CurrentPath on every read, so the value
                // follows the folder's contents. An empty path gives 0.
                if (!this.IsCurrentPathEmpty)
                    return LibraryHelper.GetAllClips(this.CurrentPath).Count;
                return 0;
            }

            set
            {
                // Writes still go to the base field and raise ItemCount, which makes bindings
                // re-read the computed value.
                base.ItemCount = value;
            }
        }

        public ImageBrowserModel(E_Tab tabType, BrowserView type, ImageStoreLibrary_ViewModel parent)
        {
            this.Type = type;
            this.TabType = tabType;
            this.parent = parent;
        }

        private bool isImageBrowseView;
        public override bool IsImageBrowserView
        {
            get
            {
                return isImageBrowseView;
            }
            set
            {
                if (isImageBrowseView != value)
                {
                    isImageBrowseView = value;
                    this.OnPropertyChanged("IsImageBrowserView");
                }
            }
        }

        public override bool IsImageExist()
        {
            bool retVal = false;
            // Gives true as soon as one selected path is not an existing directory and has a
            // supported clip or still extension. For example, {"D:\Clips", "D:\Clips\a.mov"} gives
            // true when "mov" is among SupportedExts. A path that no longer exists is judged by
            // its extension alone.
            if (this.SelectedPaths != null)
            {
                foreach (string path in this.SelectedPaths)
                {
                    if (!Directory.Exists(path))
                    {
                        if (LibraryHelper.IsSupportedStandardClipStillFormat(Path.GetExtension(path)))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }
            return retVal;
        }

        public override void SelectAll(IBrowser browser, bool state)
        {
            // The selection is cleared first, so calling this with state true only deselects. With
            // false, it turns on multi-select before selecting every clip in the browser's current
            // path.
            browser.ClearSelection();
            if (!state)
            {
                this.parent.IsMultiSelect = !state;
                browser.SelectAllClips(browser.CurrentPath);
            }
        }
    }

    public class DiskBrowserModel : BrowserModel
    {
        public DiskBrowserModel(E_Tab tabType, BrowserView type, ImageStoreLibrary_ViewModel parent)
        {
            this.Type = type;
            this.TabType = tabType;
            this.parent = parent;
        }

        public override bool IsImageExist()
        {
            return false;
        }

        public override void SelectAll(IBrowser browser, bool state)
        {
        }
    }

    public class ClipBrowserModel : BrowserModel
    {
        public ClipBrowserModel(ImageStoreLibrary_ViewModel parent)
        {
            this.Type = BrowserView.ClipStore;
            this.TabType = E_Tab.ClipStore;
            this.parent = parent;
        }

        public override bool IsImageExist()
        {
            return false;
        }

        /// <summary>
        /// Same select-all behaviour as the image pane.
        /// </summary>
        public override void SelectAll(IBrowser browser, bool state)
        {
            browser.ClearSelection();
            if (!state)
            {
                this.parent.IsMultiSelect = !state;
                browser.SelectAllClips(browser.CurrentPath);
            }
        }
    }

    public class ImageStoreBrowserModel : BrowserModel
    {
        public ImageStoreBrowserModel(ImageStoreLibrary_ViewModel parent)
        {
            this.Type = BrowserView.ImageStore;
            this.TabType = E_Tab.ImageStore;
            this.parent = parent;
        }

        private bool isImageBrowseView;
        public override bool IsImageBrowserView
        {
            get
            {
                return isImageBrowseView;
            }
            set
            {
                if (isImageBrowseView != value)
                {
                    isImageBrowseView = value;
                    this.OnPropertyChanged("IsImageBrowserView");
                }
            }
        }

        /// <summary>
        /// The image store pane takes no action on select-all.
        /// </summary>
        public override void SelectAll(IBrowser browser, bool state)
        {
        }

    }
}
