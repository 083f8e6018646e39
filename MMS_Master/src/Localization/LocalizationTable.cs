/*
 * Holds XPath strings into the language file, grouped in nested static classes by the part of the
 * menu they belong to, for lookups through LocalizationMgr.SelectSingleValue or SelectSingleNode.
 * Each path starts with //MMS_Master and follows element names down to the text, and the last
 * element of each path matches its constant's name. The class nesting mirrors the path only in
 * part.
 */
namespace MMS_Master.Localization
{
  /// <summary>
  /// XPaths into the language file (see <see cref="LocalizationMgr"/>) that several pages share,
  /// by the part of the menu they belong to.
  /// </summary>
  public static class LocalizationTable
  {
    /// <summary>
    /// Texts of the engineering setup.
    /// </summary>
    public static class EngSetupTable
    {
      /// <summary>
      /// Texts of the shared-directory (Mocha) node settings.
      /// </summary>
      public static class Mocha
      {
        /// <summary>
        /// The path goes through EngSetup/NodeSetting/Mocha, deeper than the class nesting that
        /// holds it.
        /// </summary>
        public const string SharedDirectoryNotSet = "//MMS_Master/EngSetup/NodeSetting/Mocha/SharedDirectoryNotSet";
      }
    }

    /// <summary>
    /// Texts of the image store backup and restore.
    /// </summary>
    public static class ImageStoreBackupRestoreTable
    {
      /// <summary>
      /// Being const, these strings are compiled into each caller. A renamed element in the
      /// language file needs the matching path changed here and the callers rebuilt.
      /// </summary>
      public const string Backup_ExternalDeviceMissing = "//MMS_Master/ImageStore/BackupRestore/Backup_ExternalDeviceMissing";
      public const string Backup_UnableToCreateTempFolder = "//MMS_Master/ImageStore/BackupRestore/Backup_UnableToCreateTempFolder";
      public const string BackupCacheAborted = "//MMS_Master/ImageStore/BackupRestore/BackupCacheAborted";
      /// <summary>
      /// The same final name appears under Message in MessageViewTable; the two constants select
      /// different elements and cannot stand in for each other.
      /// </summary>
      public const string BackupCacheFailed = "//MMS_Master/ImageStore/BackupRestore/BackupCacheFailed";
      public const string BackupFailedNoImagesInCache = "//MMS_Master/ImageStore/BackupRestore/BackupFailedNoImagesInCache";
      public const string BackupIssueCancelling = "//MMS_Master/ImageStore/BackupRestore/BackupIssueCancelling";
      public const string BackupPathCreationFailure = "//MMS_Master/ImageStore/BackupRestore/BackupPathCreationFailure";
      public const string BackupPathDeletionFailure = "//MMS_Master/ImageStore/BackupRestore/BackupPathDeletionFailure";
      public const string BackupPathDisconnected = "//MMS_Master/ImageStore/BackupRestore/BackupPathDisconnected";
      public const string ClearCachePrompt = "//MMS_Master/ImageStore/BackupRestore/ClearCachePrompt";
      public const string EmptyMins = "//MMS_Master/ImageStore/BackupRestore/EmptyMins";
      public const string ImageBackupDeletionConfirmation = "//MMS_Master/ImageStore/BackupRestore/ImageBackupDeletionConfirmation";
      public const string ImageLoadFailed = "//MMS_Master/ImageStore/BackupRestore/ImageLoadFailed";
      public const string ImageRestored = "//MMS_Master/ImageStore/BackupRestore/ImageRestored";
      public const string ImageSaved = "//MMS_Master/ImageStore/BackupRestore/ImageSaved";
      public const string ImageSavedFailed = "//MMS_Master/ImageStore/BackupRestore/ImageSavedFailed";
      public const string ImageXMLMismatchPrompt = "//MMS_Master/ImageStore/BackupRestore/ImageXMLMismatchPrompt";
      /// <summary>
      /// XPath element names are case-sensitive, so the language file must spell the lowercase mins
      /// and secs elements exactly so.
      /// </summary>
      public const string mins = "//MMS_Master/ImageStore/BackupRestore/mins";
      public const string NoAvailableImagesFound = "//MMS_Master/ImageStore/BackupRestore/NoAvailableImagesFound";
      public const string NoDefinedBackupPath = "//MMS_Master/ImageStore/BackupRestore/NoDefinedBackupPath";
      public const string NoDefinedRestorePath = "//MMS_Master/ImageStore/BackupRestore/NoDefinedRestorePath";
      public const string NoValidImageFound = "//MMS_Master/ImageStore/BackupRestore/NoValidImageFound";
      public const string Restore_UnableToCreateTempFolder = "//MMS_Master/ImageStore/BackupRestore/Restore_UnableToCreateTempFolder";
      public const string RestoreCacheAborted = "//MMS_Master/ImageStore/BackupRestore/RestoreCacheAborted";
      public const string RestoreCacheFailed = "//MMS_Master/ImageStore/BackupRestore/RestoreCacheFailed";
      public const string RestoreIssueCancelling = "//MMS_Master/ImageStore/BackupRestore/RestoreIssueCancelling";
      public const string RestorePathDisconnected = "//MMS_Master/ImageStore/BackupRestore/RestorePathDisconnected";
      public const string RestorePathIsNotFound = "//MMS_Master/ImageStore/BackupRestore/RestorePathIsNotFound";
      public const string ScheduleBackupCacheFailed = "//MMS_Master/ImageStore/BackupRestore/ScheduleBackupCacheFailed";
      /// <summary>
      /// The underscore is part of the element name; nothing splits the name at it.
      /// </summary>
      public const string ScheduleBackupCancelled_NoImagesInCache = "//MMS_Master/ImageStore/BackupRestore/ScheduleBackupCancelled_NoImagesInCache";
      public const string ScheduleBackupCancelled_RunningTask = "//MMS_Master/ImageStore/BackupRestore/ScheduleBackupCancelled_RunningTask";
      public const string secs = "//MMS_Master/ImageStore/BackupRestore/secs";
      public const string TimeoutClearingCache = "//MMS_Master/ImageStore/BackupRestore/TimeoutClearingCache";
      /// <summary>
      /// Like every path here, it resolves against the document of the language selected at the
      /// moment of lookup, so a language change takes effect at the next lookup.
      /// </summary>
      public const string UnableToGetMetadataFile = "//MMS_Master/ImageStore/BackupRestore/UnableToGetMetadataFile";
    }

    /// <summary>
    /// Texts of the image store library.
    /// </summary>
    public static class ImageStoreLibraryTable
    {
      /// <summary>
      /// Library paths sit beside BackupRestore under ImageStore.
      /// </summary>
      public const string CopyingFrameFTPShareLocation = "//MMS_Master/ImageStore/Library/CopyingFrameFTPShareLocation";
      public const string Loading = "//MMS_Master/ImageStore/Library/Loading";
      public const string Saving = "//MMS_Master/ImageStore/Library/Saving";
    }

    /// <summary>
    /// Messages of the message view and its dialogs.
    /// </summary>
    public static class MessageViewTable
    {
      /// <summary>
      /// Message paths sit directly under MMS_Master/Message, one level shallower than the
      /// ImageStore ones.
      /// </summary>
      public const string AudioFileNotFoundForLoad = "//MMS_Master/Message/AudioFileNotFoundForLoad";
      public const string BackupCacheCompletedError = "//MMS_Master/Message/BackupCacheCompletedError";
      public const string BackupCacheCompletedSuccessfully = "//MMS_Master/Message/BackupCacheCompletedSuccessfully";
      /// <summary>
      /// It selects Message/BackupCacheFailed, a different element from the one in
      /// ImageStoreBackupRestoreTable.
      /// </summary>
      public const string BackupCacheFailed = "//MMS_Master/Message/BackupCacheFailed";
      public const string BackupCacheWasCancelled = "//MMS_Master/Message/BackupCacheWasCancelled";
      public const string ClearingCache = "//MMS_Master/Message/ClearingCache";
      public const string Confirmation = "//MMS_Master/Message/Confirmation";
      public const string EnterScheduledBackupSettings = "//MMS_Master/Message/EnterScheduledBackupSettings";
      /// <summary>
      /// When the element is missing, SelectSingleValue returns an empty string, so the text shows
      /// blank rather than throwing.
      /// </summary>
      public const string Error = "//MMS_Master/Message/Error";
      public const string Information = "//MMS_Master/Message/Information";
      public const string InvalidMetadataFile = "//MMS_Master/Message/InvalidMetadataFile";
      public const string OperationAbortedNoFrameCom = "//MMS_Master/Message/OperationAbortedNoFrameCom";
      public const string RestoreCacheCompletedError = "//MMS_Master/Message/RestoreCacheCompletedError";
      public const string RestoreCacheCompletedSuccessfully = "//MMS_Master/Message/RestoreCacheCompletedSuccessfully";
      public const string RestoreCacheWasCancelled = "//MMS_Master/Message/RestoreCacheWasCancelled";
      public const string RestoringImages = "//MMS_Master/Message/RestoringImages";
      public const string SavingImages = "//MMS_Master/Message/SavingImages";
      public const string StoppingBackup = "//MMS_Master/Message/StoppingBackup";
      /// <summary>
      /// The last of the Message paths. Each entry needs its own element directly under Message in
      /// every language file, or the lookup finds nothing.
      /// </summary>
      public const string StoppingRestore = "//MMS_Master/Message/StoppingRestore";
    }
  }
}
