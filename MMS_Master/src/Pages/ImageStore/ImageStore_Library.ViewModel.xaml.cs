/*
 * Holds the state behind an image library page with two side-by-side browsers, left and right,
 * each switchable between cache, image store, file folder, image folder and clip store views. From
 * the pair of view types it works out which transfer direction applies and which image operation
 * is selected. Flags for copy and cut, running operations, deletes, backups, aborts and the
 * ClipStore tab raise property-change notifications for binding, and a queue of pending transfer
 * entries decides whether abort is offered. Refresh methods rebuild or update the cache list from
 * the frame's image and reserve lists under their data locks, and small message classes made by a
 * factory call those methods on UI update. Nested delete strategies run deletions on a
 * BackgroundWorker, with IsImageOpExecuting and status messages set before and after the work.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.IO;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Text.RegularExpressions;
using System.Drawing;

using MMS_Master.Utility;
using MMS_Master.CustomControls;

using UISharedResources = UIShared.UIResources;
using EMS;
using SharedEnums;
using MMS_Master.Localization;
using Devices.ImageStore;

using UIShared.UIUpdate;
using Devices.CplParameters;
using Devices;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Shared page state reached through Instance. The constructor is public, so other instances
    /// can still be made, each with its own browser models.
    /// </summary>
    public class ImageStoreLibrary_ViewModel : PageModelBase
    {
        /// <summary>
        /// Filled on the first read of Instance and reused after that.
        /// </summary>
        private static ImageStoreLibrary_ViewModel _instance = null;
        private bool isImageStoreConnected = true;
        private long imageStoreDiskAvailableSpace;

        /// <summary>
        /// Exposed through ExecutingJob, which raises no change notification, so bindings to it do
        /// not refresh when it is written.
        /// </summary>
        SharedEnums.eJobActivity executingJob;
        private bool isCopy = false;
        private bool isCut = false;
        /// <summary>
        /// The current operation. LeftBrowser, RightBrowser and IsLeftImageStoreViewBrowser force
        /// it to Copy whenever the browser pair forms a copy view.
        /// </summary>
        private ImageOperation imageOperation = ImageOperation.Swap;
        /// <summary>
        /// The most recent non-None operation. It is restored when the browser pair stops being a
        /// copy view.
        /// </summary>
        private ImageOperation lastImageOperation = ImageOperation.Swap;

        private bool isImageOpExecuting = false;
        private bool isMultiSelect = false;
        private bool isBusyDeleting = false;

        private bool clipStoreTabIsEnable;
        private System.Windows.Visibility clipStoreTabVisibility;

        private BrowserModel leftBrowser;
        private BrowserModel rightBrowser;

        private bool isAnyBrowserRootDirView = false;

        private bool isLeftImageViewBrowser;
        private bool isRightImageViewBrowser;

        /// <summary>
        /// While true, writes to IsImageOpExecuting change the window's JobListProcess and leave
        /// the flag itself alone.
        /// </summary>
        public bool IsLoading = false;

        private bool isForceAbort = false;
        private bool isAbortEnabled = false;
        private bool isPasteTransferring = false;

        /// <summary>
        /// Only one of the inputs to IsBackupOnProcess. The getter also reports true when the disk
        /// space and IsFromDisk conditions hold.
        /// </summary>
        private bool isBackupOnProcess;
        public bool IsImageStoreConnected
        {
            get
            {
                return isImageStoreConnected;
            }
            set
            {
                if (isImageStoreConnected != value)
                {
                    isImageStoreConnected = value;
                    OnPropertyChanged("IsImageStoreConnected");
                }
            }
        }

        public long ImageStoreDiskAvailableSpace
        {
            get
            {
                return imageStoreDiskAvailableSpace;
            }
            set
            {
                // The extra notification for IsBackupOnProcess is needed because its getter reads
                // this field.
                if (imageStoreDiskAvailableSpace != value)
                {
                    imageStoreDiskAvailableSpace = value;
                    OnPropertyChanged("ImageStoreDiskAvailableSpace");
                    OnPropertyChanged("IsBackupOnProcess");
                }
            }
        }


        /// <summary>
        /// Image Operation
        /// </summary>
        public ImageOperation ImageOperation
        {
            get
            {
                return imageOperation;
            }
            // Notifies only on a real change. The last-operation record below runs on every write,
            // even an unchanged one.
            set
            {
                if (imageOperation != value)
                {
                    imageOperation = value;
                    OnPropertyChanged("ImageOperation");
                }

                // None is never recorded. Switching to None and then back out of a copy view
                // restores the last real operation, not None.
                if (imageOperation != ImageOperation.None)
                {
                    lastImageOperation = imageOperation;
                }
            }
        }
        /// <summary>
        /// Plain pass-through with no OnPropertyChanged, unlike the other flags.
        /// </summary>
        public SharedEnums.eJobActivity ExecutingJob
        {
            get
            {
                return executingJob;
            }
            set
            {
                executingJob = value;
            }
        }

        public bool IsCopy
        {
            get
            {
                return isCopy;
            }
            set
            {
                if (isCopy != value)
                {
                    isCopy = value;
                    OnPropertyChanged("IsCopy");
                }
            }
        }

        public bool IsCut
        {
            get
            {
                return isCut;
            }
            set
            {
                if (isCut != value)
                {
                    isCut = value;

                    OnPropertyChanged("IsCut");
                }
            }
        }

        public bool IsImageOpExecuting
        {
            get
            {
                return isImageOpExecuting;
            }
            // Three outcomes: a change while not loading and not editing the job list updates the
            // flag and notifies. A change while loading sets the window's JobListProcess instead.
            // A change while not loading but in Editing is dropped.
            set
            {
                if (isImageOpExecuting != value && !IsLoading && MMS_Window_Model.GetInstance().JobListProcess != E_JobListProcess.Editing)
                {
                    isImageOpExecuting = value;
                    OnPropertyChanged("IsImageOpExecuting");
                }
                else if (isImageOpExecuting != value && IsLoading)
                {
                    // For example, writing true during loading sets JobListProcess to Editing.
                    // isImageOpExecuting stays false, so a later write of true still counts as a
                    // change.
                    MMS_Window_Model.GetInstance().JobListProcess = value ? E_JobListProcess.Editing : E_JobListProcess.None;
                }
            }
        }

        /// <summary>
        /// Load direction: image folder on the left, cache on the right.
        /// </summary>
        public bool IsLoadView
        {
            get
            {
                if (LeftBrowser.Type == BrowserView.ImageFolder && RightBrowser.Type == BrowserView.Cache)
                {
                    return true;
                }

                return false;

            }
        }

        /// <summary>
        /// Save direction: cache on the left, image folder or file folder on the right.
        /// </summary>
        public bool IsSaveView
        {
            get
            {
                if (LeftBrowser.Type == BrowserView.Cache && (RightBrowser.Type == BrowserView.ImageFolder || RightBrowser.Type == BrowserView.FileFolder))
                {
                    return true;
                }

                return false;
                
            }
        }

        /// <summary>
        /// Folder-to-folder copy, with an image folder on the left and an image folder or file
        /// folder on the right.
        /// </summary>
        public bool IsCopyFileView
        {
            get 
            {
                if (LeftBrowser.Type == BrowserView.ImageFolder && (RightBrowser.Type == BrowserView.ImageFolder || RightBrowser.Type == BrowserView.FileFolder))
                {
                    return true;
                }
                
                return false;
            }
        }

        /// <summary>
        /// Copy from an image folder on the left into the image store on the right.
        /// </summary>
        public bool IsFolderViewToImageStore
        {
            get 
            {
                return LeftBrowser.Type == BrowserView.ImageFolder && RightBrowser.Type == BrowserView.ImageStore;
            }        
        }

        /// <summary>
        /// Unlike the cache-based checks, the three image-store-on-the-left views also need
        /// IsLeftImageStoreViewBrowser to be true.
        /// </summary>
        public bool IsImageStoreToFolderView
        {
            get
            {
                return LeftBrowser.Type == BrowserView.ImageStore && IsLeftImageStoreViewBrowser
                    && (RightBrowser.Type == BrowserView.ImageFolder || RightBrowser.Type == BrowserView.FileFolder);
            }
        }

        public bool IsImageStoreToImageStoreView
        {
            // Also needs a non-empty CurrentPath on the right browser, so an image store target
            // with no path selected is not a copy view.
            get
            {
                return LeftBrowser.Type == BrowserView.ImageStore && IsLeftImageStoreViewBrowser
                    && (RightBrowser.Type == BrowserView.ImageStore && !String.IsNullOrEmpty(RightBrowser.CurrentPath));
            }
        }

        public bool IsImageStoreCopyView
        {
            get
            {
                return LeftBrowser.Type == BrowserView.ImageStore && IsLeftImageStoreViewBrowser
                    && RightBrowser.Type == BrowserView.Cache;
            }
        }

        /// <summary>
        /// Save from the cache into the image store. It does not need the left image-store flag.
        /// </summary>
        public bool IsImageStoreSaveView
        {
            get
            {
                return LeftBrowser.Type == BrowserView.Cache && RightBrowser.Type == BrowserView.ImageStore;
            }
        }

        /// <summary>
        /// Both browsers on the cache. This is the starting state that Init sets up.
        /// </summary>
        public bool IsSwapMoveView
        {
            get
            {
                if (LeftBrowser.Type == BrowserView.Cache && RightBrowser.Type == BrowserView.Cache)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// True when any one of the eight directional views matches. IsImageView, IsSwapMoveView
        /// and any pairing with ClipStore are not copy views, so those keep the remembered
        /// operation.
        /// </summary>
        public bool IsCopyView
        {
            get
            {
                if (IsLoadView || IsSaveView || IsCopyFileView || IsImageStoreCopyView || IsImageStoreSaveView || IsImageStoreToFolderView || IsFolderViewToImageStore || IsImageStoreToImageStoreView)
                {
                    return true;

                }
                return false;
            }
        }

        /// <summary>
        /// Both browsers on image folders. IsCopyFileView is also true in this case, so this pair
        /// still counts as a copy view.
        /// </summary>
        public bool IsImageView
        {
            get
            {
                if (LeftBrowser.Type == BrowserView.ImageFolder && RightBrowser.Type == BrowserView.ImageFolder)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsAnyBrowserRootDirView
        {
            get
            {
                return isAnyBrowserRootDirView;
            }

            set
            {
                if (isAnyBrowserRootDirView != value)
                {
                    isAnyBrowserRootDirView = value;

                    OnPropertyChanged("IsAnyBrowserRootDirView");
                }
            }
        }

        public bool IsMultiSelect
        {
            get
            {
                return isMultiSelect;
            }

            set
            {
                if (isMultiSelect != value)
                {
                    isMultiSelect = value;
                    OnPropertyChanged("IsMultiSelect");
                }
            }
        }

        /// <summary>
        /// Pending transfer entries in the order they were added. Its emptiness drives
        /// IsAbortEnabled through the two methods below.
        /// </summary>
        public Queue<DiskFileInfoForTimer> QueueToUpdateStatus { get; private set; }

        /// <summary>
        /// Abort is turned on only when the first entry goes into an empty queue. Later entries
        /// leave it as it is.
        /// </summary>
        public void EnqueueQueueToUpdateStatus(DiskFileInfoForTimer item)
        {
            if (QueueToUpdateStatus.Count == 0)
                IsAbortEnabled = true;
            QueueToUpdateStatus.Enqueue(item);
            OnPropertyChanged("QueueToUpdateStatus");
        }
        /// <summary>
        /// Queue&lt;T&gt;.Dequeue throws InvalidOperationException on an empty queue, so each call
        /// must match an earlier enqueue. Removing the last entry turns abort off.
        /// </summary>
        public void DequeueQueueToUpdateStatus()
        {
            QueueToUpdateStatus.Dequeue();
            if (QueueToUpdateStatus.Count == 0)
                IsAbortEnabled = false;
            OnPropertyChanged("QueueToUpdateStatus");
        }

        public bool IsForceAbort
        {
            get
            {
                return isForceAbort;
            }
            set
            {
                if (isForceAbort != value)
                {
                    isForceAbort = value;
                    OnPropertyChanged("IsForceAbort");
                }
            }
        }

        public bool IsAbortEnabled
        {
            get
            {
                return isAbortEnabled;
            }
            set
            {
                if (isAbortEnabled != value)
                {
                    isAbortEnabled = value;
                    OnPropertyChanged("IsAbortEnabled");
                }
            }
        }

        public bool IsPasteTransferring
        {
            get
            {
                return isPasteTransferring;
            }
            set
            {
                if (isPasteTransferring != value)
                {
                    isPasteTransferring = value;
                    OnPropertyChanged("IsPasteTransferring");
                }
            }
        }

        public bool IsBusyDeleting
        {
            get
            {
                return isBusyDeleting;
            }
            set
            {
                if (isBusyDeleting != value)
                {
                    isBusyDeleting = value;
                    OnPropertyChanged("IsBusyDeleting");
                }
            }
        }

        public bool ClipStoreTabIsEnable
        {
            get { return clipStoreTabIsEnable; }
            set
            {
                if (clipStoreTabIsEnable != value)
                {
                    clipStoreTabIsEnable = value;
                    OnPropertyChanged("ClipStoreTabIsEnable");
                }
            }
        }

        public System.Windows.Visibility ClipStoreTabVisibility
        {
            get { return clipStoreTabVisibility; }
            set
            {
                if (clipStoreTabVisibility != value)
                {
                    clipStoreTabVisibility = value;
                    OnPropertyChanged("ClipStoreTabVisibility");
                }
            }
        }

        public BrowserModel LeftBrowser
        {
            get
            {
                return leftBrowser;
            }
            // After storing the value, re-picks the operation even if the same browser is assigned
            // again, so a reassignment also re-evaluates the copy-view rule.
            set
            {
                if (leftBrowser != value)
                {
                    leftBrowser = value;
                    OnPropertyChanged("LeftBrowser");
                }

                // The null checks matter while Init runs: when LeftBrowser is set, RightBrowser is
                // still null, so this takes the else branch and restores the remembered Swap.
                if (LeftBrowser != null && RightBrowser != null && IsCopyView)
                {
                    // Writing Copy also records Copy as the last operation, so a later switch to a
                    // non-copy view restores Copy rather than what was chosen before the copy
                    // view.
                    ImageOperation = ImageOperation.Copy;
                }
                else
                {
                    ImageOperation = lastImageOperation;
                }
            }
        }

        public BrowserModel RightBrowser
        {
            get
            {
                return rightBrowser;
            }
            // IsCopyView reads LeftBrowser.Type without a null check here, so LeftBrowser must be
            // set first, as Init does.
            set
            {
                if (rightBrowser != value)
                {
                    rightBrowser = value;

                    OnPropertyChanged("RightBrowser");
                }

                if (IsCopyView)
                {
                    ImageOperation = ImageOperation.Copy;
                }
                else
                {
                    ImageOperation = lastImageOperation;
                }
            }
        }

        /// <summary>
        /// Re-picks the operation because three of the image-store copy views read this flag. The
        /// getter and setter use the isLeftImageViewBrowser field.
        /// </summary>
        public bool IsLeftImageStoreViewBrowser
        {
            get
            {
                return isLeftImageViewBrowser;
            }
            set
            {
                if (isLeftImageViewBrowser != value)
                {
                    isLeftImageViewBrowser = value;

                    OnPropertyChanged("IsLeftImageStoreViewBrowser");
                }

                if (LeftBrowser != null && RightBrowser != null && IsCopyView)
                {
                    ImageOperation = ImageOperation.Copy;
                }
                else
                {
                    ImageOperation = lastImageOperation;
                }
            }
        }

        public bool IsRightImageStoreViewBrowser
        {
            get
            {
                return isRightImageViewBrowser;
            }
            // Unlike the left flag, this one does not re-pick the operation, since no view
            // predicate reads it.
            set
            {
                if (isRightImageViewBrowser != value)
                {
                    isRightImageViewBrowser = value;

                    OnPropertyChanged("IsRightImageStoreViewBrowser");
                }
            }
        }

        public bool IsBackupOnProcess
        {
            // Also true when the reported free space is exactly 0, IsFromDisk is set and
            // Frame.Instance.IsMocha is false. Before the first disk-space update the field is 0,
            // so turning on IsFromDisk alone makes this true.
            get { return isBackupOnProcess || (imageStoreDiskAvailableSpace == 0 && isFromDisk && !Devices.Frame.Instance.IsMocha); }
            set
            {
                if (isBackupOnProcess != value)
                {
                    isBackupOnProcess = value;
                    OnPropertyChanged("IsBackupOnProcess");
                }
            }
        }

        bool isFromDisk = false;
        /// <summary>
        /// Raises IsBackupOnProcess as well, because that getter reads isFromDisk.
        /// </summary>
        public bool IsFromDisk
        {
            get { return isFromDisk; }
            set
            {
                if (isFromDisk != value)
                {
                    isFromDisk = value;
                    OnPropertyChanged("IsFromDisk");
                    OnPropertyChanged("IsBackupOnProcess");
                }
            }
        }

        /// <summary>
        /// Rebuilt by UpdateCacheViewSource. UpdateCacheLength changes durations in place.
        /// </summary>
        public ObservableCollection<ImageModel> CacheListModel { get; private set; }
        /// <summary>
        /// One browser model per view type for each side. Switching a side means assigning
        /// LeftBrowser or RightBrowser from these maps.
        /// </summary>
        public Dictionary<BrowserView, BrowserModel> LeftBrowserDic { get; private set; }
        public Dictionary<BrowserView, BrowserModel> RightBrowserDic { get; private set; }

        public ImageStoreLibrary_ViewModel()
        {
            // Sets members inherited from PageModelBase before Init assigns the browsers.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();

            // Created after Init. The browser setters Init triggers do not touch the queue, so
            // this order works.
            QueueToUpdateStatus = new Queue<DiskFileInfoForTimer>();
        }

        /// <summary>
        /// Builds separate model instances for each side, so the left and right browsers keep their
        /// own path and state even when they show the same view type.
        /// </summary>
        private void Init()
        {
            CacheListModel = new ObservableCollection<ImageModel>();
            LeftBrowserDic = new Dictionary<BrowserView, BrowserModel>()
            {
                { BrowserView.Cache, new CacheBrowserModel(this) },
                { BrowserView.ImageStore, new ImageStoreBrowserModel(this) },
                { BrowserView.FileFolder, new DiskBrowserModel(E_Tab.Disk, BrowserView.FileFolder, this) },
                { BrowserView.ImageFolder, new ImageBrowserModel(E_Tab.Disk, BrowserView.ImageFolder, this) },
                { BrowserView.ClipStore, new ClipBrowserModel(this) }
            };

            RightBrowserDic = new Dictionary<BrowserView, BrowserModel>()
            {
                { BrowserView.Cache, new CacheBrowserModel(this) },
                { BrowserView.ImageStore, new ImageStoreBrowserModel(this) },
                { BrowserView.FileFolder, new DiskBrowserModel(E_Tab.Disk, BrowserView.FileFolder, this) },
                { BrowserView.ImageFolder, new ImageBrowserModel(E_Tab.Disk, BrowserView.ImageFolder, this) },
                { BrowserView.ClipStore, new ClipBrowserModel(this) }
            };

            // Left must be assigned before right (see the RightBrowser setter). With both on
            // Cache, IsCopyView is false and the operation stays Swap.
            LeftBrowser = LeftBrowserDic[BrowserView.Cache];
            RightBrowser = RightBrowserDic[BrowserView.Cache];
        }

        /// <summary>
        /// Lazily creates the shared view model the message classes and pages work against.
        /// </summary>
        public static ImageStoreLibrary_ViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ImageStoreLibrary_ViewModel();

                return _instance;
            }
        }

        /// <summary>
        /// Works out tab visibility first, then enablement. Enablement can only be true when the
        /// tab is visible.
        /// </summary>
        public void UpdateClipStoreUI()
        {
            bool visible = PageHelper.IsValidClipStore(Devices.ClipStore.Instance.NumOfEnabledClipStore);

            if (!visible)
            {
                // Fallback when the enabled ClipStore count is not valid: the tab still shows if
                // the configured ClipStore address is the loopback address.
                string ipAddress = PageHelper.IPToString(SystemResources.Frame.SystemConfig.ClipStoreIPAddress);

                visible = ipAddress.Equals("127.0.0.1") ? true : false;
            }

            ClipStoreTabVisibility = visible ? Visibility.Visible : Visibility.Collapsed;

            if (visible)
            {
                // If ServerControlEnable has no value, this check is skipped entirely, including
                // the IsConnected test, and visible stays true.
                if (SystemResources.Frame.SystemConfig.ServerControlEnable.Property != null)
                    visible = Convert.ToBoolean(SystemResources.Frame.SystemConfig.ServerControlEnable.Property) && Devices.ClipStore.Instance.IsConnected;

                if (visible)
                {
                    visible = false;
                    // Enables the tab if any of the four ExternalDevices entries at indices 28
                    // through 31 has a non-null IsEnabled that converts to true. With none set,
                    // the tab is shown but disabled.
                    for (int i = 28; i < 32; i++)
                    {
                        object isEnabled = SystemResources.Frame.ExternalDevices[i].Extra.IsEnabled.Property;
                        if (isEnabled != null && Convert.ToBoolean(isEnabled))
                        {
                            visible = true;
                            break;
                        }
                    }
                }
            }

            ClipStoreTabIsEnable = visible;
        }
        /// <summary>
        /// Refreshes only the displayed duration of existing cache entries, matched by ID in the
        /// frame's image list while holding its lock. Entries with no match keep their old length,
        /// and none are added or removed.
        /// </summary>
        public void UpdateCacheLength()
        {
            ImageStoreSourceList list = SystemResources.Frame.ImageStore.ImageList;
            using (list.DataLock.AcquireLock())
            {
                using (IEnumerator<ImageModel> i = CacheListModel.GetEnumerator())
                {
                    while (i.MoveNext())
                    {
                        ImageModel image = i.Current;
                        ImageListItem item = list.ItemList.ToList().Find(a => a.ImageID == image.ID);
                        if (item != null)
                        {
                            // Duration text depends on both clip length and line rate, which is
                            // why a video frame update message triggers this.
                            image.ImageLength = CacheManager.GetDurationDisplayFromInt(item.ClipLength, item.ImageLineRate);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Reads the frame video mode and checks it with isQuadLinkFrameVideoMode. It returns false
        /// when the property has no value.
        /// </summary>
        private bool Is4KMode()
        {
            object value = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
            if (value == null) return false;

            // The boxed value must be exactly an Int16. Unboxing any other numeric type throws
            // InvalidCastException.
            SharedEnums.eFrameVideoMode VideoMode = (SharedEnums.eFrameVideoMode)((Int16)value);

            if (isQuadLinkFrameVideoMode(VideoMode))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds CacheListModel from scratch: active non-cache items from the image list first,
        /// then those from the reserve list. Each list is read under its own data lock.
        /// </summary>
        public void UpdateCacheViewSource()
        {
            try 
            {
                // Clearing first means an exception part-way leaves a partly rebuilt list. The
                // catch only logs it, and the final notification is skipped.
                CacheListModel.Clear();
                ImageStoreSourceList sourceList = SystemResources.Frame.ImageStore.ImageList;

                using (sourceList.DataLock.AcquireLock())
                {
                    foreach (ImageListItem item in sourceList.ItemList)
                    {
                        if (item.State == eImageState.Active && !item.IsCacheImage)
                        {
                            ImageModel model = new ImageModel(item.ImageID, this);
                            model.ImageName = item.ImageName;
                            model.ImageType = CacheManager.GetImageType(item.ClipLength, item.ImageLineRate, item.ImageComponents);
                            model.ImageLength = CacheManager.GetDurationDisplayFromInt(item.ClipLength, item.ImageLineRate);
                            model.ImageLineRate = CacheManager.GetImageLineRateText(item.ImageLineRate);
                            // Entries from the image list are marked as having content.
                            // Reserve-list entries below are marked as empty.
                            model.HasContent = CacheManager.GetYNFromBoolean(true);
                            model.State = item.State;

                            CacheListModel.Add(model);
                        }
                    }
                }

                ImageStoreSourceList reserveList = SystemResources.Frame.ImageStore.ReserveList;
                using (reserveList.DataLock.AcquireLock())
                {
                    foreach (ImageListItem item in reserveList.ItemList)
                    {
                        if (item.State == eImageState.Active && !item.IsCacheImage)
                        {
                            ImageModel model = new ImageModel(item.ImageID, this);
                            model.ImageName = item.ImageName;
                            model.ImageType = CacheManager.GetImageType(item.ClipLength, item.ImageLineRate, item.ImageComponents);
                            model.ImageLength = CacheManager.GetDurationDisplayFromInt(item.ClipLength, item.ImageLineRate);
                            model.ImageLineRate = CacheManager.GetImageLineRateText(item.ImageLineRate);
                            model.HasContent = CacheManager.GetYNFromBoolean(false);
                            model.State = item.State;

                            CacheListModel.Add(model);
                        }
                    }
                }

                OnPropertyChanged("CacheListModel");
            }
            catch (Exception ex)
            {
                // Any failure, including one while taking a lock, is logged and not rethrown.
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clears both clipboard modes when the left browser's properties change.
        /// </summary>
        public void UpdateLeftBrowserProperty()
        {
            IsCopy = false;
            IsCut = false;
        }

        /// <summary>
        /// Sets the backup flag for the four backup and restore states (Backup, BackupCancel,
        /// RestoreLoad, RestoreSave) and clears it for all others.
        /// </summary>
        public void UpdateJobListProcess()
        {
            switch (MMS_Window_Model.GetInstance().JobListProcess)
            {
                case E_JobListProcess.Backup:
                    IsBackupOnProcess = true;
                    break;

                case E_JobListProcess.BackupCancel:
                    IsBackupOnProcess = true;
                    break;

                case E_JobListProcess.RestoreLoad:
                    IsBackupOnProcess = true;
                    break;

                case E_JobListProcess.RestoreSave:
                    IsBackupOnProcess = true;
                    break;

                default:
                    IsBackupOnProcess = false;
                    break;
            }
        }

        public void UpdateImageStoreAvailableDiskSpace()
        {
            // The cast throws if the switcher property is not a DeviceProperty.
            DeviceProperty property = (DeviceProperty)SystemResources.Frame.SystemSwitcher_Global.ImageStoreDiskSpaceAvailKB;
            // When the property has no value, the previous free-space figure is kept.
            if (property.Property != null)
            {
                // The boxed value must be an Int64 to unbox. Storing 0 here can turn on
                // IsBackupOnProcess, as its getter describes.
                ImageStoreDiskAvailableSpace = (Int64)property.Property;
            }
        }

        public void UpdateImageStoreConnectedProcess()
        {
            // Copies the window-level connection state, so the page's flag only changes when this
            // message runs.
            IsImageStoreConnected = MMS_Window_Model.GetInstance().IsImageStoreConnected;
        }
    }

    /// <summary>
    /// Wraps a target page in a typed UI update message. Each message's UpdateUI later calls the
    /// matching view model refresh on that page.
    /// </summary>
    public class ImageStoreLibraryUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateClipStoreUIMessage(ImageStore_Library control)
        {
            var uiMessage = new UpdateClipStoreUIMessage() 
            { TargetControl = control };

            return uiMessage;
        }

        public UIUpdateMessage CreateUpdateVideoFrameUIMessage(ImageStore_Library control)
        {
            var uiMessage = new UpdateVideoFrameUIMessage()
            { TargetControl = control };

            return uiMessage;
        }

        public UIUpdateMessage CreateUpdateLeftBrowserPropertyMessage(ImageStore_Library control)
        {
            var uiMessage = new UpdateLeftBrowserPropertyMessage()
            { TargetControl = control };

            return uiMessage;
        }

        /// <summary>
        /// Besides the page, this message carries an index.
        /// </summary>
        public UIUpdateMessage CreateUpdateCacheViewSourceRefreshMessage(ImageStore_Library control, int index)
        {
            var uiMessage = new UpdateCacheViewSourceRefreshMessage()
            { TargetControl = control, Index = index };

            return uiMessage;
        }

        public UIUpdateMessage CreateUpdateJobistProcessMessage(ImageStore_Library control)
        {
            var uiMessage = new UpdateJobListProcessMessage()
            { TargetControl = control };

            return uiMessage;
        }

        public UIUpdateMessage CreateUpdateImageStoreConnectedMessage(ImageStore_Library control)
        {
            var uiMessage = new UpdateImageStoreConnectedUIMessage()
            { TargetControl = control };

            return uiMessage;
        }

        public UIUpdateMessage CreateUpdateImageStoreAvailableDiskSpaceMessage(ImageStore_Library control)
        {
            var uiMessage = new UpdateImageStoreLibraryAvailableDiskSpaceMessage()
            { TargetControl = control};

            return uiMessage;
        }
    }

    /// <summary>
    /// Runs the free-space refresh on the target page's view model.
    /// </summary>
    public class UpdateImageStoreLibraryAvailableDiskSpaceMessage : UIUpdateMessage<ImageStore_Library>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateImageStoreAvailableDiskSpace();
        }
    }

    /// <summary>
    /// Runs the connection refresh on the target page's view model.
    /// </summary>
    public class UpdateImageStoreConnectedUIMessage : UIUpdateMessage<ImageStore_Library>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateImageStoreConnectedProcess();
        }
    }

    /// <summary>
    /// Video frame updates only refresh cache durations, not the whole cache list.
    /// </summary>
    public class UpdateVideoFrameUIMessage : UIUpdateMessage<ImageStore_Library>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateCacheLength();
        }
    }

    public partial class ImageStore_Library : PageBase
    {
        /// <summary>
        /// Kinds of work reported through the status delegates below.
        /// </summary>
        private enum E_Operation
        {
            Copy = 0,
            Delete,
            CreateFolder,
            TransferFromTemp,
            TransferToTemp
        }
        /// <summary>
        /// Stage of an operation for status reporting: in progress, completed or failed.
        /// </summary>
        private enum E_Status
        {
            Progress = 0,
            Completed,
            Failed
        }
        /// <summary>
        /// The two 32-bit halves of a 64-bit file time, combined as (dwHighDateTime &lt;&lt; 32) |
        /// dwLowDateTime.
        /// </summary>
        public struct FILE_TIME
        {
            public UInt32 dwLowDateTime;
            public UInt32 dwHighDateTime;
        }

        /// <summary>
        /// Delegate shapes for calls marshalled onto the page's UI thread: dialogs, messages, space
        /// checks and progress status.
        /// </summary>
        delegate MMS_DialogResult DisplayDialogCallBack(string title, string message, bool isMultiFiles);
        delegate void MessageCallBackDelegate(string msg);
        delegate bool ShowConsolidateDialogCallBack(string clipURI);
        delegate void ShowMessageCallBack(string message);
        delegate bool GenericMessageDelegateCallBack();
        delegate bool IsFreeSpaceAvailableInHDForClipFromSummitCallBack(IList<string> selectedNames, string targetDirPath);
        delegate void TryCopyToClipToUSBCallBack(string srcPath, string destPath);
        delegate void UpdateMessageStatusDelegate(E_Operation operation, E_Status status, string sourcePath, string errorMsg);
        delegate void UpdateMessageWithProgressStatusDelegate(E_Operation operation, E_Status status, string sourcePath, double percent);
        delegate void GenericDelegateCallBack();

        /// <summary>
        /// One strategy per image operation. It receives the selected ranges.
        /// </summary>
        private interface IStrategyImageOperation
        {
            void Execute(ImageStore_Library parent, List<RangeIDPair> ranges);
        }

        private partial class StrategyImageOperationDelete : IStrategyImageOperation
        {
            /// <summary>
            /// Delete behaviour depends on the browser view being deleted from, so each view type
            /// gets its own strategy.
            /// </summary>
            interface IStrategyBrowserView
            {
                void Execute(ImageStore_Library parent, List<IDPair> idPairs);
            }

            private class StrategyBrowserViewImageFolder : IStrategyBrowserView
            {
                /// <summary>
                /// Marks an operation as running, posts a start message and deletes on a
                /// BackgroundWorker. Completion restores browser UI updates and clears the running
                /// flag. The flag writes follow the IsImageOpExecuting setter rules, so they have
                /// no effect while loading or editing.
                /// </summary>
                public void Execute(ImageStore_Library parent, List<IDPair> idPairs)
                {
                    parent.ViewModel.IsImageOpExecuting = true;
                    this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationStarted").InnerText);

                    BackgroundWorker worker = new BackgroundWorker();
                    worker.WorkerReportsProgress = true;
                    worker.DoWork += (s, e) =>
                    {
                        // Paired with the call in RunWorkerCompleted, which passes true, true.
                        // Together they bracket the whole delete loop.
                        parent.ImageBrowserLeft.SetImageUIRefuseUpdate(false, false);
                        foreach (IDPair pair in idPairs)
                        {
                            // Cancellation is checked before each file. Files already deleted stay
                            // deleted.
                            if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                            {
                                break;
                            }
                            // IDs with no matching image are skipped silently and report no
                            // progress.
                            IImageStoreItem item = parent.ImageBrowserLeft.FindImage(pair.FromID);
                            if (item != null)
                            {
                                FileFolderSystemHelper.DeleteFile(item.Path);
                                if (item.HasAudio)
                                {
                                    // The audio file that goes with the image is removed together
                                    // with it.
                                    string audioPath = GetAssociatedAudioPath(item.Path);
                                    FileFolderSystemHelper.DeleteFile(audioPath);
                                }
                                // The progress value carries the image ID, not a percentage.
                                // Unchecked casts round-trip, so an ID of 3000000000 becomes
                                // -1294967296 here and 3000000000 again after the uint cast below.
                                worker.ReportProgress((int)pair.FromID);
                            }
                        }
                    };
                    worker.RunWorkerCompleted += (s, e) =>
                    {
                        parent.ImageBrowserLeft.SetImageUIRefuseUpdate(true, true);
                        this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationCompleted").InnerText);
                        parent.ViewModel.IsImageOpExecuting = false;
                    };
                    // Turns the reported ID back into a file name for the "Deleting ... " status
                    // text.
                    worker.ProgressChanged += (s, e) => this.SetMessage(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " {0}....", GetFileNameWithExt((uint)e.ProgressPercentage, false)));
                    worker.RunWorkerAsync();
                }
            }

            private class StrategyBrowserViewImageStore : IStrategyBrowserView
            {
                /// <summary>
                /// Deletes through the cache manager instead of the file system, then refreshes the
                /// browser once the worker finishes. No progress is reported per item.
                /// </summary>
                public void Execute(ImageStore_Library parent, List<IDPair> idPairs)
                {
                    parent.ViewModel.IsImageOpExecuting = true;
                    this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationStarted").InnerText);

                    string sourcePath = parent.ImageStoreBrowserLeft.CurrentPath;
                    // Strips the suite root from the current path. For example,
                    // "/mnt/user/suite2/clips" becomes "clips".
                    string suiteRgx = ".*/user/suite[0-9]*/";
                    if (MMS_Window_Model.GetInstance().IsLinux)
                    {
                        // This pattern has no trailing slash, so "/x/user/imagestore/SUITE1/clips"
                        // becomes "/clips".
                        suiteRgx = ".*/user/imagestore/SUITE[0-9]*";
                    }

                    string sourcePathTrim = "";
                    Regex log = new Regex(suiteRgx);
                    sourcePathTrim = log.Replace(sourcePath, "");

                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += (s, e) =>
                    {
                        foreach (IDPair pair in idPairs)
                        {
                            if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                            {
                                break;
                            }
                            ImageStoreItem item = parent.ImageStoreBrowserLeft.FindImage(pair.FromID);
                            if (item != null)
                            {
                                // Each pair supplies source and target IDs. Every other argument
                                // is fixed for all deletes.
                                parent.cacheManager.DeleteImagesStoreItem(sourcePathTrim, pair.FromID, pair.ToID,
                                    0, SharedEnums.eElements.IMAGE_AND_WIPES, "", SharedEnums.eRefType.REF1_WITH_BORDER, SharedEnums.eVideoFrameRate.VIDEO_FRAME_RATE_60_FPS,
                                    SharedEnums.eJobActivity.JA_COPY_SINGLE_IMAGE, SharedEnums.eJobListState.JLS_TAKE);
                            }
                        }
                    };
                    worker.RunWorkerCompleted += (s, e) =>
                    {
                        this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationCompleted").InnerText);
                        parent.ViewModel.IsImageOpExecuting = false;
                        // Refreshes with an empty argument after every run, including a cancelled
                        // one.
                        parent.ImageBrowserRefresh(string.Empty);
                    };
                    worker.RunWorkerAsync();
                }
            }
        }
    }

    /// <summary>
    /// One queued transfer entry, held in QueueToUpdateStatus. It records whether a temporary copy
    /// and an import are involved, and where the clip was originally going.
    /// </summary>
    public class DiskFileInfoForTimer
    {
        public bool IsTemp { get; private set; }
        public string ClipName { get; private set; }
        public int Token { get; private set; }
        public bool IsImport { get; private set; }
        public string OriTargetPathDir { get; private set; }

        /// <summary>
        /// Defaults: not temporary, not an import, empty name and directory, token 0.
        /// </summary>
        protected DiskFileInfoForTimer()
            : this(false, "", 0, false, "")
        {
        }

        public DiskFileInfoForTimer(bool isTemp, string clipName, int token, bool isImport, string oriTargetPathDir)
        {
            IsTemp = isTemp;
            ClipName = clipName;
            Token = token;
            IsImport = isImport;
            OriTargetPathDir = oriTargetPathDir;
        }

        public string GetTemporaryClipPath
        {
            get
            {
                // Only temporary entries have this path. Reading it for any other entry throws.
                if (!IsTemp) throw new InvalidOperationException("Expecteded only ClipStore operation with temporary clip path involved!");
                // Always a fixed temporary directory plus the clip name. OriTargetPathDir is not
                // used here.
                return @"C:\Images\Temp\USBTemp3" + @"\" + ClipName;
            }        
        }  

        public string GetOriginalClipPath
        {
            get
            {
                // Joins with a single backslash: "D:\Out" and "clip" give "D:\Out\clip". A
                // directory that already ends in a backslash gives a doubled separator.
                return OriTargetPathDir + @"\" + ClipName;
            }        
        }                      

        /// <summary>
        /// Allowed only for entries that are both an import and temporary. Otherwise it throws
        /// before touching the file system.
        /// </summary>
        public void DeleteTemporaryImportSource()
        {
            if (!IsImport || !IsTemp) throw new InvalidOperationException("Expecteded only ClipStore Import operation with temporary clip path involved!");
            FileFolderSystemHelper.DeleteFile(GetTemporaryClipPath);
        }
    }

    /// <summary>
    /// A source and target image ID that cannot change after construction. The delete strategies
    /// use FromID to find the image.
    /// </summary>
    public class IDPair
    {
        public UInt32 FromID { get; private set; }
        public UInt32 ToID { get; private set; }

        /// <summary>
        /// Leaves both IDs at 0.
        /// </summary>
        protected IDPair()
        {
        }

        public IDPair(UInt32 fromId, UInt32 toId)
        {
            FromID = fromId;
            ToID = toId;
        }
    }

    /// <summary>
    /// A settable ID triple that starts at zero, passed as a list to image operation strategies.
    /// </summary>
    public class RangeIDPair
    {
        public RangeIDPair()
        {
            StartID = 0;
            ToID = 0;
            FromID = 0;
        }
        public UInt32 FromID { get; set; }
        public UInt32 ToID { get; set; }
        public UInt32 StartID { get; set; }
    }
}
