/*
 * Shared support for the image store pages. It holds a lazily created singleton with a volatile
 * copy-cancel flag, the property-name constants, the backup day enum, and path helpers written as
 * string extensions. The factory wraps a target in a UI update message, and each message's
 * UpdateUI later calls one refresh method on that target or on its ViewModel.
 */
using System;
using Devices;
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Shared state of the image store pages: a copy in progress is cancelled by setting
    /// IsCancellingCopy, which every copy loop polls.
    /// </summary>
    public class ImageStoreDelegationModel
    {
        /// <summary>
        /// This stays null until Instance is first read, and every later read returns the same
        /// object.
        /// </summary>
        private static ImageStoreDelegationModel instance;

        public static ImageStoreDelegationModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new ImageStoreDelegationModel();
                return instance;
            }
        }

        /// <summary>
        /// Volatile makes a write from one thread visible to loops running on other threads without
        /// a stale cached value.
        /// </summary>
        public volatile bool IsCancellingCopy;
    }

    /// <summary>
    /// Names of the backup view model properties raised through OnPropertyChanged.
    /// </summary>
    public static class UIProps
    {
        /// <summary>
        /// Each value equals its own constant's name, so renaming a property means editing the
        /// string here to match.
        /// </summary>
        public const string ScheduledHour = "ScheduledHour";
        public const string ScheduledMin = "ScheduledMin";
        public const string ScheduledTimeType = "ScheduledTimeType";
        public const string ScheduleIsEnabled = "ScheduleIsEnabled";
        public const string ISAutoReStoreEnabled = "ISAutoReStoreEnabled";
        public const string IsRemoteStorage = "IsRemoteStorage";
        public const string ScheduledDaysOfWeek = "ScheduledDaysOfWeek";
        public const string IsAllDaySelected = "IsAllDaySelected";
        public const string ImageStoreDiskAvailableSpace = "ImageStoreDiskAvailableSpace";
        public const string BackUpStatusMsgList = "BackUpStatusMsgList";
        public const string CurrentPath = "CurrentPath";
        public const string CurrentBrowserPath = "CurrentBrowserPath";
        public const string BrowserSelectedPaths = "BrowserSelectedPaths";
        public const string ScheduledBackPath = "ScheduledBackPath";
        public const string LocalBackPath = "LocalBackPath";
        public const string LocalBackupRestoreControl = "LocalBackupRestoreControl";
        public const string TimeToFinish = "TimeToFinish";
        public const string DateTime = "DateTime";
        public const string BackupRestoreFailure = "BackupRestoreFailure";
        public const string CacheListModel = "CacheListModel";
    }

    /// <summary>
    /// Day of the scheduled backup; the value is also the index into ScheduledDaysOfWeek.
    /// </summary>
    public enum E_DayType
    {
        /// <summary>
        /// Sunday starts at 0, so Saturday is 6 and AllDays is 7, one past the last day index.
        /// </summary>
        Sunday = 0,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        AllDays
    }

    public enum UpdateRequest
    {
        CacheViewSource = 0
    }

    public static class ImageStoreBackUpUpdateUIMessageFactory
    {
        /// <summary>
        /// Only this factory method targets the view model directly; the others target the backup
        /// page control.
        /// </summary>
        public static UIUpdateMessage CreateUpdateCacheViewSourceRefreshMessage(ImageStoreBackup_ViewModel model, int index)
        {
            return new UpdateBackupCacheViewSourceRefreshMessage() { TargetControl = model, Index = index };
        }

        public static UIUpdateMessage CreateImageStoreAutoRestoreMessageEnable(ImageStore_Backup control)
        {
            return new UpdateISAutoReStoreMessageEnable() { TargetControl = control };
        }

        public static UIUpdateMessage CreateImageStoreAutoRestoreMessageLoad(ImageStore_Backup control)
        {
            return new UpdateISAutoReStoreMessageLoad() { TargetControl = control };
        }

        public static UIUpdateMessage CreateImageStoreAutoRestoreMessageSave(ImageStore_Backup control)
        {
            return new UpdateISAutoReStoreMessageSave() { TargetControl = control };
        }

        public static UIUpdateMessage CreateUpdateImageStoreAvailableDiskSpaceMessage(ImageStore_Backup control)
        {
            return new UpdateImageStoreAvailableDiskSpaceMessage() { TargetControl = control };
        }
    }

    /// <summary>
    /// The view model refresh runs whenever the message is processed, with no further checks in
    /// UpdateUI.
    /// </summary>
    public class UpdateBackupCacheViewSourceRefreshMessage : UIUpdateMessage<ImageStoreBackup_ViewModel>
    {
        public int Index { get; set; }

        public override void UpdateUI()
        {
            TargetControl.UpdateCacheViewSource();
        }
    }

    /// <summary>
    /// The Library messages go through TargetControl.ViewModel, so the page's ViewModel must be set
    /// before UpdateUI runs.
    /// </summary>
    public class UpdateClipStoreUIMessage : UIUpdateMessage<ImageStore_Library>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateClipStoreUI();
        }
    }

    public class UpdateLeftBrowserPropertyMessage : UIUpdateMessage<ImageStore_Library>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateLeftBrowserProperty();
        }
    }

    public class UpdateCacheViewSourceRefreshMessage : UIUpdateMessage<ImageStore_Library>
    {
        public int Index { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateCacheViewSource();
        }
    }

    public class UpdateJobListProcessMessage : UIUpdateMessage<ImageStore_Library>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateJobListProcess();
        }
    }

    /// <summary>
    /// As a static readonly field, DEFAULT_DID is computed once, when the class is first used, and
    /// is shared from then on.
    /// </summary>
    public static class UCPPConstants
    {
        /// <summary>
        /// The image store manager device, which owns the auto restore save and load PIDs.
        /// </summary>
        public static readonly E_DID DEFAULT_DID = CPLHelper.EncodeDIDImageStoreAutoReStoreSaveLoad();
    }

    public static class ImageStorePathExtensions
    {
        /// <summary>
        /// A local path as this machine shares it: "C:\img\a.eif" gives "\\HOST\C$\img\a.eif".
        /// A path that is already UNC, or not rooted at a drive, is returned unchanged.
        /// </summary>
        public static string ConvertPathToUnc(this string path)
        {
            // Length is checked before path[1] is read, so a one-character path such as "a" is
            // returned rather than throwing. A relative path such as "img\a.eif" is also returned
            // unchanged, because its second character is not a colon.
            if (string.IsNullOrEmpty(path) || path.StartsWith(@"\\") || path.Length < 2 || path[1] != ':')
                return path;

            // The drive letter keeps its case, and a bare drive works too. "c:\x" gives
            // "\\HOST\c$\x", and "D:" gives "\\HOST\D$" because Substring(2) is empty.
            return @"\\" + Environment.MachineName + @"\" + path[0] + "$" + path.Substring(2);
        }

        /// <summary>
        /// The last part of a path: the name of the file or folder.
        /// </summary>
        public static string GetDirectoryOrFilename(this string path)
        {
            // This only forwards to FileFolderSystemHelper, so that callers can write
            // path.GetDirectoryOrFilename().
            return MMS_Master.Utility.FileFolderSystemHelper.GetDirectoryOrFilename(path);
        }
    }
}
