/*
 * Supports the image-store library page with value lookups, folder preparation, page life-cycle
 * steps and clip-transfer tracking. Format strings and frame video modes are mapped to reference
 * types, converter line-rate categories, whole frame rates and per-category length limits, and
 * image IDs are turned into padded file names. Clip transfers are tracked through a queue in the
 * view model: AddItemToUpdateStatusQueue enqueues a token and starts TimerClock, and each tick
 * polls the head with ClipStore.CheckTransferStatus, removes it on done, abort or error, reports
 * the outcome, and stops the timer once the queue is empty. Both sides take a lock on the page
 * object, and the view model's paste-transfer flag is set and cleared as transfers end.
 * CleanUpResources and Resubscribe take down and restore the page's subscriptions, bindings and
 * browsers.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using MMS_Master.Pages.ImageStore;
using MMS_Master.CustomControls;
using SharedEnums;
using LogNut;
using MMS_Master.Utility;
using Devices;
using System.IO;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using MMS_Master.Localization;
using System.Xml;
using System.Timers;
using System.Threading;
using System.Runtime.InteropServices;
using MMS_Master;
using XfrOpState = MediaServerChannelControllerGlobals.XfrOpState;
namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Interaction logic for ImageStore_Library.xaml
    /// </summary>
    public partial class ImageStore_Library : PageBase
    {
        /// <summary>
        /// Maps a numeric job activity to the localized label shown for it. The number is turned
        /// into text and parsed back into eJobActivity by Enum.Parse, then Load, Save and Normalize
        /// each read their own node under ImageStore/Library. Any other activity value falls
        /// through the switch and yields an empty string.
        /// </summary>
        private string GetCurrentJobActivity(uint jobActivity)
        {
            eJobActivity job_activity = (eJobActivity)Enum.Parse(typeof(eJobActivity), jobActivity.ToString());
            switch (job_activity)
            {
                case eJobActivity.Load:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Loading").InnerText;

                case eJobActivity.Save:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Saving").InnerText;
                case eJobActivity.Normalize:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Normalizing").InnerText;
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the zero-padded file name for an image ID. The "0000" format pads short IDs, so 7
        /// gives "0007.eif" and 12 with isAudio gives "0012.eaf", while IDs with five or more
        /// digits keep all of them, as in 12345 giving "12345.eif".
        /// </summary>
        private static string GetFileNameWithExt(uint imageID, bool isAudio = false)
        {
            string fullName = "";
            if (isAudio)
                fullName = imageID.ToString("0000") + ".eaf";
            else
                fullName = imageID.ToString("0000") + ".eif";
            return fullName;
        }

        /// <summary>
        /// Routes a path to one of two browsers. When LibraryHelper.HasImage reports image content
        /// the image browser takes it, otherwise the file browser does. ChangePath runs only when
        /// the chosen browser is not already at that path, and the other browser is left untouched.
        /// The return value tells the caller which view to show: true for the image view.
        /// </summary>
        private bool SetBrowserTypeWhenPathChanged(IBrowser file, IBrowser image, string path)
        {
            bool isImageView = false;
            if (LibraryHelper.HasImage(path))//image
            {
                if (image.CurrentPath != path)
                {
                    image.ChangePath(path);
                }
                isImageView = true;
            }
            else//file
            {
                if (file.CurrentPath != path)
                {
                    file.ChangePath(path);
                }
                isImageView = false;
            }

            return isImageView;
        }
        /// <summary>
        /// Turns a format string into one fixed reference type per format, for example "1080i" to
        /// eHD1080i2997_RefType and "720p" to eHD720p5994_RefType. Any other string, including null
        /// or a different case such as "1080I", leaves the default eNONE_RefType. This method and
        /// IsLineRateSupported list the same seven strings.
        /// </summary>
        private eRefType GetLineRate(string format)
        {
            eRefType lineRate = eRefType.eNONE_RefType;
            switch (format)
            {
                case "525i":
                    lineRate = eRefType.eNTSC_RefType;
                    break;
                case "625i":
                    lineRate = eRefType.ePAL_RefType;
                    break;
                case "720p":
                    lineRate = eRefType.eHD720p5994_RefType;
                    break;
                case "1080i":
                    lineRate = eRefType.eHD1080i2997_RefType;
                    break;
                case "1080p":
                    lineRate = eRefType.eHD1080p2997_RefType;
                    break;
                case "1080sf":
                    lineRate = eRefType.eHD1080sf2997_RefType;
                    break;
                case "2160p":
                    lineRate = eRefType.eHD2160p2997_RefType;
                    break;
            }
            return lineRate;
        }
        /// <summary>
        /// Collapses a frame video mode into the converter's line-rate category. Progressive 1080
        /// modes, including the _2, _3 and _4 variants, map to UltraHDR. Interlaced 1080 maps to
        /// HD1080, segmented-frame 1080 to HD1080sf, 2160 and UHDsf modes to UHD3, and the NTSC and
        /// PAL families to HD525 and HD625. A mode not listed keeps the starting value HD1080, so
        /// it is treated like interlaced 1080.
        /// </summary>
        public VideoLineRate GetConverterLineRate(eFrameVideoMode refType)
        {
            VideoLineRate lineRate = VideoLineRate.HD1080;
            switch (refType)
            {
                case eFrameVideoMode.eHD1080p50:
                case eFrameVideoMode.eHD1080p5994:
                case eFrameVideoMode.eHD1080p6000:
                case eFrameVideoMode.eHD1080p50_2:
                case eFrameVideoMode.eHD1080p5994_2:
                case eFrameVideoMode.eHD1080p6000_2:
                case eFrameVideoMode.eHD1080p50_3:
                case eFrameVideoMode.eHD1080p5994_3:
                case eFrameVideoMode.eHD1080p6000_3:
                case eFrameVideoMode.eHD1080p50_4:
                case eFrameVideoMode.eHD1080p5994_4:
                case eFrameVideoMode.eHD1080p6000_4:
                case eFrameVideoMode.eHD1080p2398:
                case eFrameVideoMode.eHD1080p2400:
                case eFrameVideoMode.eHD1080p2500:
                case eFrameVideoMode.eHD1080p2997:
                case eFrameVideoMode.eHD1080p3000:
                case eFrameVideoMode.eHD1080p2398_2:
                case eFrameVideoMode.eHD1080p2400_2:
                case eFrameVideoMode.eHD1080p2500_2:
                case eFrameVideoMode.eHD1080p2997_2:
                case eFrameVideoMode.eHD1080p3000_2:
                    lineRate = VideoLineRate.UltraHDR;
                    break;
                case eFrameVideoMode.eHD1080i50:
                case eFrameVideoMode.eHD1080i5994:
                case eFrameVideoMode.eHD1080i6000:
                    lineRate = VideoLineRate.HD1080;
                    break;
                case eFrameVideoMode.eNTSC:
                case eFrameVideoMode.eNTSCsf:
                    lineRate = VideoLineRate.HD525;
                    break;
                case eFrameVideoMode.ePAL:
                case eFrameVideoMode.ePALsf:
                    lineRate = VideoLineRate.HD625;
                    break;
                case eFrameVideoMode.eHD720p50:
                case eFrameVideoMode.eHD720p5994:
                case eFrameVideoMode.eHD720p6000:
                    lineRate = VideoLineRate.HD720;
                    break;
                case eFrameVideoMode.eHD1080psf2398:
                case eFrameVideoMode.eHD1080psf2400:
                case eFrameVideoMode.eHD1080psf2500:
                case eFrameVideoMode.eHD1080psf2997:
                case eFrameVideoMode.eHD1080psf3000:
                case eFrameVideoMode.eHD1080psf2398_2:
                case eFrameVideoMode.eHD1080psf2400_2:
                case eFrameVideoMode.eHD1080psf2500_2:
                case eFrameVideoMode.eHD1080psf2997_2:
                case eFrameVideoMode.eHD1080psf3000_2:
                    lineRate = VideoLineRate.HD1080sf;
                    break;
                case eFrameVideoMode.eHD2160p50:
                case eFrameVideoMode.eHD2160p5994:
                case eFrameVideoMode.eHD2160p6000:
                case eFrameVideoMode.eHD2160p2398:
                case eFrameVideoMode.eHD2160p2400:
                case eFrameVideoMode.eHD2160p2500:
                case eFrameVideoMode.eHD2160p2997:
                case eFrameVideoMode.eHD2160p3000:
                case eFrameVideoMode.eUHDsf2398:
                case eFrameVideoMode.eUHDsf2400:
                case eFrameVideoMode.eUHDsf2500:
                case eFrameVideoMode.eUHDsf2997:
                case eFrameVideoMode.eUHDsf3000:
                case eFrameVideoMode.eHD2160p50_2:
                case eFrameVideoMode.eHD2160p5994_2:
                case eFrameVideoMode.eHD2160p6000_2:
                case eFrameVideoMode.eHD2160p2398_2:
                case eFrameVideoMode.eHD2160p2400_2:
                case eFrameVideoMode.eHD2160p2500_2:
                case eFrameVideoMode.eHD2160p2997_2:
                case eFrameVideoMode.eHD2160p3000_2:
                case eFrameVideoMode.eHD2160p50_3:
                case eFrameVideoMode.eHD2160p5994_3:
                case eFrameVideoMode.eHD2160p6000_3:
                    lineRate = VideoLineRate.UHD3;
                    break;
            }
            return lineRate;
        }
        /// <summary>
        /// Gives the whole-number frame rate for a mode, read from the digits in its name with any
        /// fraction dropped. For example, 5994 gives 59, 2997 gives 29 and 2398 gives 23, while 50,
        /// 25, 60, 30 and 24 pass through unchanged. NTSC joins the 29 group and PAL the 25 group.
        /// Modes not listed keep the starting value 30.
        /// </summary>
        public int GetConverterFrameRate(eFrameVideoMode refType)
        {

            int framerate = 30;
            switch (refType)
            {

                case eFrameVideoMode.eHD720p50:
                case eFrameVideoMode.eHD1080p50:
                case eFrameVideoMode.eHD1080p50_2:
                case eFrameVideoMode.eHD1080p50_3:
                case eFrameVideoMode.eHD1080p50_4:
                case eFrameVideoMode.eHD2160p50:
                case eFrameVideoMode.eHD2160p50_2:
                case eFrameVideoMode.eHD2160p50_3:
                    framerate = 50;
                    break;
                case eFrameVideoMode.ePAL:
                case eFrameVideoMode.ePALsf:
                case eFrameVideoMode.eHD1080i50:
                case eFrameVideoMode.eHD1080psf2500:
                case eFrameVideoMode.eHD1080p2500:
                case eFrameVideoMode.eHD1080psf2500_2:
                case eFrameVideoMode.eHD1080p2500_2:
                case eFrameVideoMode.eHD2160p2500:
                case eFrameVideoMode.eUHDsf2500:
                case eFrameVideoMode.eHD2160p2500_2:
                    framerate = 25;
                    break;

                case eFrameVideoMode.eHD720p5994:
                case eFrameVideoMode.eHD1080p5994:
                case eFrameVideoMode.eHD1080p5994_2:
                case eFrameVideoMode.eHD1080p5994_3:
                case eFrameVideoMode.eHD1080p5994_4:
                case eFrameVideoMode.eHD2160p5994:
                case eFrameVideoMode.eHD2160p5994_2:
                case eFrameVideoMode.eHD2160p5994_3:
                    framerate = 59;
                    break;


                // Interlaced 1080 at 5994 is grouped with the 2997 progressive and segmented
                // modes, so eHD1080i5994 yields 29, not 59; eHD1080i50 and eHD1080i6000 likewise
                // give 25 and 30.
                case eFrameVideoMode.eNTSC:
                case eFrameVideoMode.eNTSCsf:
                case eFrameVideoMode.eHD1080i5994:
                case eFrameVideoMode.eHD1080psf2997:
                case eFrameVideoMode.eHD1080p2997:
                case eFrameVideoMode.eHD1080psf2997_2:
                case eFrameVideoMode.eHD1080p2997_2:
                case eFrameVideoMode.eHD2160p2997:
                case eFrameVideoMode.eUHDsf2997:
                case eFrameVideoMode.eHD2160p2997_2:
                    framerate = 29;
                    break;

                case eFrameVideoMode.eHD720p6000:
                case eFrameVideoMode.eHD1080p6000:
                case eFrameVideoMode.eHD1080p6000_2:
                case eFrameVideoMode.eHD1080p6000_3:
                case eFrameVideoMode.eHD1080p6000_4:
                case eFrameVideoMode.eHD2160p6000:
                case eFrameVideoMode.eHD2160p6000_2:
                case eFrameVideoMode.eHD2160p6000_3:
                    framerate = 60;
                    break;
                case eFrameVideoMode.eHD1080i6000:
                case eFrameVideoMode.eHD1080psf3000:
                case eFrameVideoMode.eHD1080p3000:
                case eFrameVideoMode.eHD1080psf3000_2:
                case eFrameVideoMode.eHD1080p3000_2:
                case eFrameVideoMode.eHD2160p3000:
                case eFrameVideoMode.eUHDsf3000:
                case eFrameVideoMode.eHD2160p3000_2:
                    framerate = 30;
                    break;
                case eFrameVideoMode.eHD1080psf2398:
                case eFrameVideoMode.eHD1080p2398:
                case eFrameVideoMode.eHD1080psf2398_2:
                case eFrameVideoMode.eHD1080p2398_2:
                case eFrameVideoMode.eHD2160p2398:
                case eFrameVideoMode.eUHDsf2398:
                case eFrameVideoMode.eHD2160p2398_2:
                    framerate = 23;
                    break;
                case eFrameVideoMode.eHD1080psf2400:
                case eFrameVideoMode.eHD1080p2400:
                case eFrameVideoMode.eHD1080psf2400_2:
                case eFrameVideoMode.eHD1080p2400_2:
                case eFrameVideoMode.eHD2160p2400:
                case eFrameVideoMode.eUHDsf2400:
                case eFrameVideoMode.eHD2160p2400_2:
                    framerate = 24;
                    break;
            }
            return framerate;
        }

        /// <summary>
        /// Returns the EIF length limit for a line-rate category: 505 for the three 1080
        /// categories, 2973 for HD525, 2512 for HD625 and 1136 for HD720. UHD3 and any other value
        /// get 0.
        /// </summary>
        private int GetMaxEifClipLength(VideoLineRate lineRate)
        {

            int maxLength = 0;
            switch (lineRate)
            {
                case VideoLineRate.HD1080:
                case VideoLineRate.UltraHDR:
                case VideoLineRate.HD1080sf:
                    maxLength = 505;
                    break;
                case VideoLineRate.HD525:
                    maxLength = 2973;
                    break;
                case VideoLineRate.HD625:
                    maxLength = 2512;
                    break;
                case VideoLineRate.HD720:
                    maxLength = 1136;
                    break;
            }
            return maxLength;
        }

        /// <summary>
        /// Returns the ISF length limit from a different table: 3932 for UHD3, 16124 for the three
        /// 1080 categories and 32380 for HD720. HD525 and HD625 are not listed, so they get 0 here,
        /// although GetMaxEifClipLength gives them non-zero limits.
        /// </summary>
        private int GetMaxIsfClipLength(VideoLineRate lineRate)
        {
            int maxLength = 0;
            switch (lineRate)
            {
                case VideoLineRate.UHD3:
                    maxLength = 3932;
                    break;
                case VideoLineRate.HD1080:
                case VideoLineRate.UltraHDR:
                case VideoLineRate.HD1080sf:
                    maxLength = 16124;
                    break;
                case VideoLineRate.HD720:
                    maxLength = 32380;
                    break;
            }
            return maxLength;
        }

        /// <summary>
        /// Reports whether a format string can be used on this frame. The six SD and HD formats are
        /// accepted unconditionally. "2160p" is accepted only when Devices.Frame.Instance.IsSalsa
        /// is true, and every other string, null included, is rejected.
        /// </summary>
        private bool IsLineRateSupported(string format)
        {
            bool isLineRateSupported = false;
            switch (format)
            {
                case "2160p":
                    if(Devices.Frame.Instance.IsSalsa)
                        isLineRateSupported = true;
                    break;

                case "525i":
                case "625i":
                case "720p":
                case "1080i":
                case "1080p":
                case "1080sf":
                    isLineRateSupported = true;
                    break;
                default:
                    isLineRateSupported = false;
                    break;

            }
            return isLineRateSupported;
        }

        /// <summary>
        /// Computes how far the first requested image number must be shifted to land on the chosen
        /// start register. It returns 0 when the start-register box is unchecked. Otherwise the
        /// range text is cut at the first comma and then at the first dash to isolate its leading
        /// number. For example, "3-7,10" yields "3", and with a start register of 20 the offset is
        /// 17. Text that is not a number, including an empty leading piece, makes Convert.ToUInt32
        /// throw FormatException, and nothing here catches it.
        /// </summary>
        private uint GetRegOffset()
        {

            string strNum = ImagesRange_TB.Text;
            string strFrontNum = string.Empty;
            uint regOffset = 0;
            if (StartRegister_chkBox.IsChecked == true)
            {
                // Both splits run even when only one separator is present. Splitting on an absent
                // character returns the whole string as the single element, so "5-9" and "5,9"
                // both give "5".
                if (strNum.Contains(",") || strNum.Contains("-"))
                {
                    string[] strFrondArray = strNum.Split(',');                    
                    strFrondArray = strFrondArray[0].Split('-');                    
                    strFrontNum = strFrondArray[0];
                }
                else
                {
                    strFrontNum = strNum;
                }
                //Offset = to register start num - the front of  num
                regOffset = Convert.ToUInt32(StartRegister_TB.Text)
                          - Convert.ToUInt32(strFrontNum);
            }

            return regOffset;
        }
        /// <summary>
        /// Returns the current folder of the right-hand browser that matches the view, file or
        /// image. Any other view value gives an empty string.
        /// </summary>
        private string GetCurrentDirPath(BrowserView browserView)
        {
            string targetFileLocation = string.Empty;

            if (browserView == BrowserView.FileFolder)
            {
                targetFileLocation = FileBrowserRight.CurrentPath;
            }
            else if (browserView == BrowserView.ImageFolder)
            {
                targetFileLocation = ImageBrowserRight.CurrentPath;
            }
            return targetFileLocation;
        }

        /// <summary>
        /// Asks the user, through a modal confirmation dialog owned by the main window, whether the
        /// running clip transfer should be aborted. ShowDialog blocks until the dialog closes, and
        /// the dialog's Result is passed back unchanged for the caller to act on.
        /// </summary>
        private MMS_DialogResult ConfirmAbortClipTransfer()
        {
            MMS_ToAll_Dialog_Box Dialog_Result = new MMS_ToAll_Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText,
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/DoYouWantToAbortCurrentClipTransfer").InnerText);
            Dialog_Result.Owner = Application.Current.MainWindow;
            Dialog_Result.MMS_Icon = DialogBoxIcon.Confirmation;
            Dialog_Result.ShowDialog();
            return Dialog_Result.Result;
        }
        /// <summary>
        /// Takes the page down when it is left. Event subscriptions are dropped first; then
        /// switcher, external device and system config state are reset, the image list is unbound
        /// and all four browsers are unloaded. After that the status message is cleared, and the
        /// base class cleans up last. An exception from any step is logged and swallowed, so the
        /// steps after it, base cleanup included, do not run.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                Unsubscribe();

                ResetSystemSwitcherState();

                ResetExternalDeviceState();

                ResetSystemConfigState();

                UnbindImageList();

                FileBrowserLeft.Unload();
                FileBrowserRight.Unload();
                ImageBrowserLeft.Unload();
                ImageBrowserRight.Unload();

                this.SetMessage(string.Empty);

                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Brings the page back after CleanUpResources. Subscriptions and the image-list binding
        /// are restored, and the four browsers reload. All browsers are then refreshed before the
        /// base class resubscribes. As with cleanup, a failing step is logged and the remaining
        /// steps are skipped.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                Subscribe();

                RebindImageList();

                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();
                ImageBrowserLeft.Reload();
                ImageBrowserRight.Reload();

                RefreshAllBrowser();

                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Prepares folders before a clip is staged on a temporary path. C:\Images\Temp is created
        /// when missing, and C:\Images is then shared. When the temp folder already exists, sharing
        /// is redone only if the security or share check finds C:\Images not writable. Afterwards,
        /// a file with the same clip name in USBTempPath is deleted so the new copy does not meet
        /// an old one, or USBTempPath is created if it does not exist.
        /// </summary>
        public void InitUSBTempForClip(string USBTempPath, string clipName)
        {
            if (!Directory.Exists("C:\\Images\\Temp"))
            {
                FileFolderSystemHelper.CreateFolderRecursively("C:\\Images\\Temp");
                FileFolderSystemHelper.CreateSharedFolderIfNo("C:\\Images");
            }
            else
            {
                if (!FileFolderSystemHelper.IsFolderSecuritySetWritable("C:\\Images") || !FileFolderSystemHelper.IsShareFolderWritable("C:\\Images"))
                {
                    FileFolderSystemHelper.CreateSharedFolderIfNo("C:\\Images");
                }
            }
            if (Directory.Exists(USBTempPath))
            {
                if(File.Exists(USBTempPath + "\\" + clipName))
                {
                    FileFolderSystemHelper.DeleteFile(USBTempPath + "\\" + clipName);
                }
            }
            else
            {
                FileFolderSystemHelper.CreateFolderRecursively(USBTempPath);
            }
        }
        /// <summary>
        /// Does the same folder preparation as InitUSBTempForClip. The difference is that the entry
        /// cleared under USBTempPath is a folder named binName, removed through DeleteDirectory
        /// rather than as a single file.
        /// </summary>
        public void InitUSBTempForClipBin(string USBTempPath, string binName)
        {
            if (!Directory.Exists("C:\\Images\\Temp"))
            {
                FileFolderSystemHelper.CreateFolderRecursively("C:\\Images\\Temp");
                FileFolderSystemHelper.CreateSharedFolderIfNo("C:\\Images");
            }
            else
            {
                if (!FileFolderSystemHelper.IsFolderSecuritySetWritable("C:\\Images") || !FileFolderSystemHelper.IsShareFolderWritable("C:\\Images"))
                {
                    FileFolderSystemHelper.CreateSharedFolderIfNo("C:\\Images");
                }
            }
            if (Directory.Exists(USBTempPath))
            {
                if (Directory.Exists(USBTempPath + "\\" + binName))
                {
                    FileFolderSystemHelper.DeleteDirectory(USBTempPath + "\\" + binName);
                }
            }
            else
            {
                FileFolderSystemHelper.CreateFolderRecursively(USBTempPath);
            }
        }
        /// <summary>
        /// 使用timer定时时钟获取clip进度与状态信息，信息作用于界面并存储queue中 
        /// </summary>
        /// <param name="isTemp">true 是Temp Clip，false为过滤文件夹里的Clip</param>
        /// <param name="clipName">clip名称</param>
        /// <param name="token">Token值</param>
        /// <param name="isImport">true 为Import，false 为 Export</param>
        /// <param name="oriTargetPathDir">如果是从USB盘直接Import，则是USB路径，否则是空</param>
        private void AddItemToUpdateStatusQueue(bool isTemp, string clipName, int token, bool isImport, string oriTargetPathDir = "")
        {
            try
            {
                // This lock on the page object is the same one the timer tick takes, so an item is
                // never enqueued while a tick is reading or removing the queue head. The timer is
                // started here because the tick stops it whenever it finds the queue empty. Items
                // are then polled one at a time in the order they were added.
                lock (this)
                {
                    if (!TimerClock.Enabled)
                    {
                        TimerClock.Start();
                    }
                    ViewModel.EnqueueQueueToUpdateStatus(new DiskFileInfoForTimer(isTemp, clipName, token, isImport, oriTargetPathDir));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Removes the item at the head of the status queue. If the dequeue throws, the failure is
        /// only logged, and the tick carries on as though the item had been removed.
        /// </summary>
        private void RemoveItemFromUpdateStatusQueue(DiskFileInfoForTimer diskFileInfoForTimer)
        {
            try
            {
                ViewModel.DequeueQueueToUpdateStatus();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Polls the transfer status of the oldest queued clip on each timer tick. Only the queue
        /// head is checked, using its token with ClipStore.CheckTransferStatus, so later transfers
        /// wait until the head reaches done, abort or error and is removed. The whole tick runs
        /// under the same lock as AddItemToUpdateStatusQueue.
        /// </summary>
        private void ClipStoreTimerClock_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            //query Clip transfer status...
            try
            {
                lock (this)
                {
                    if (ViewModel.QueueToUpdateStatus.Count == 0)
                    {
                        TimerClock.Stop();
                        return;
                    }
                    DiskFileInfoForTimer diskFileInfo = ViewModel.QueueToUpdateStatus.Peek();
                    float percent = 0;
                    string state; int error;
                    Devices.ClipStore.Instance.CheckTransferStatus(diskFileInfo.Token, out percent, out state, out error);
                    // The state comes back as text and is parsed into XfrOpState. A string that
                    // does not parse throws ArgumentException, which lands in the catch block
                    // below and leaves the item queued for the next tick.
                    XfrOpState xfrOpState = (XfrOpState)Enum.Parse(typeof(XfrOpState), state);
                    switch (xfrOpState)
                    {
                        // Queued and active transfers stay in the queue and fall through to the
                        // final else branch, which shows the progress percentage.
                        case XfrOpState.XFR_ST_QUE:
                        case XfrOpState.XFR_ST_ACTIVE:
                            break;
                        case XfrOpState.XFR_ST_DONE:
                        case XfrOpState.XFR_ST_ABORT:
                            // The item removed here is the one returned by Peek above, because
                            // both happen under the same lock. The state is checked again below to
                            // report completion or abort.
                            RemoveItemFromUpdateStatusQueue(diskFileInfo);
                            break;
                        case XfrOpState.XFR_ST_ERROR:
                            // An error ends the transfer here. The paste flag is cleared and the
                            // item removed before the message is built, and this case returns at
                            // its end without reaching the completion handling further down.
                            ViewModel.IsPasteTransferring = false;
                            RemoveItemFromUpdateStatusQueue(diskFileInfo);
                            //Get ItemTransterError Message
                            int lError = error;
                            // The low byte is masked off. When the remaining bits equal the one
                            // fixed value checked next, the masked code is used for the lookup, so
                            // codes that differ from it only in the low byte all resolve to one
                            // message. lError keeps the full code for the hex text.
                            int lError2 = (int)(error & 0xffffff00);
                            if (lError2 == -2147156224)
                            {
                                error = lError2;
                            }
                            string errorString = ""; string errorHex_String = "";

                            // Codes defined in E_K2ErrorCodes are looked up under ServerMessage by
                            // member name. A missing localization node falls back to the hex code
                            // followed by the unspecified-error text.
                            if (Enum.IsDefined(typeof(E_K2ErrorCodes), error))//k2 error code
                            {
                                E_K2ErrorCodes lError3 = (E_K2ErrorCodes)Enum.Parse(typeof(E_K2ErrorCodes), error.ToString());

                                XmlNode errorNode = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ServerMessage/" + lError3.ToString());
                                if (errorNode == null)
                                {
                                    errorHex_String = Enum.Format(typeof(E_K2ErrorCodes), lError, "x");
                                    errorString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Error0x").InnerText + errorHex_String + ": " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ServerMessage/UnspecifiedError").InnerText;
                                    
                                }
                                else
                                {
                                    errorString = errorNode.InnerText;
                                }
                            }
                            else
                            {
                                // Codes outside the enum are treated as HRESULTs, and the message
                                // of the exception built from them is used.
                                // Marshal.GetExceptionForHR returns null for a success code, in
                                // which case the hex code and the unknown-error text are shown
                                // instead.
                                if (Marshal.GetExceptionForHR(error) != null)
                                    errorString = Marshal.GetExceptionForHR(error).Message;
                                else
                                    errorString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Error0x").InnerText + Enum.Format(typeof(E_K2ErrorCodes), lError, "x") + ": " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/UnknownError").InnerText;
                            }
                            // The hex text is recomputed from the unmasked code, so the debug
                            // string below has it whichever lookup branch ran.
                            errorHex_String = Enum.Format(typeof(E_K2ErrorCodes), lError, "x");
                            string localErrStr = ""; string dbgErrStr = "";
                            // Import failures scroll and refresh both thumbnail browsers. For a
                            // clip staged on a temporary path, they also delete that staged
                            // source.
                            if (diskFileInfo.IsImport)
                            {
                                localErrStr = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/ErrorOccuredWhileTransferring").InnerText + " " + diskFileInfo.ClipName + ": " + errorString;
                                dbgErrStr = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/ErrorOccuredWhileTransferring").InnerText + " " + diskFileInfo.ClipName + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/toSummit").InnerText + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Error0x").InnerText + errorHex_String + ": " + errorString;

                                this.SetStaticMessage(localErrStr);

                                ClipThumbnailBrowserRight.ScrollToTopWorkaround();
                                ClipThumbnailBrowserLeft.ScrollToTopWorkaround();
                                ClipThumbnailBrowserRight.Refresh();
                                ClipThumbnailBrowserLeft.Refresh();
                                //clean temp disk
                                if (diskFileInfo.IsTemp)
                                {
                                    diskFileInfo.DeleteTemporaryImportSource();
                                }
                            }
                            else if (!diskFileInfo.IsImport)
                            {
                                localErrStr = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/ErrorOccuredWhileTransferring").InnerText + " " + diskFileInfo.ClipName + ": " + errorString;
                                dbgErrStr = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/ErrorOccuredWhileTransferring").InnerText + " " + diskFileInfo.ClipName + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/fromSummit").InnerText + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Error0x").InnerText + errorHex_String + ": " + errorString;
                                // On export failure the clip at GetOriginalClipPath is deleted. If
                                // that deletion throws, the exception text is logged and replaces
                                // the error message just shown.
                                this.SetStaticMessage(localErrStr);

                                // Delete the clip when export fails.
                                try
                                {
                                    FileFolderSystemHelper.DeleteFile(diskFileInfo.GetOriginalClipPath);      // Delete clip from Image Store when Export error.
                                }
                                catch (Exception ex)
                                {
                                    LogManager.Log(string.Format("ClipStoreTimerClock_Tick : Exception {0}", ex.Message));
                                    this.SetStaticMessage(ex.Message);
                                }
                                
                                
                            }
                            // The debug text, which adds the direction and hex code, goes only to
                            // the log; the user sees the shorter localized message.
                            LogManager.LogError(string.Format("ClipStoreTimerClock_Tick : Error {0}", dbgErrStr));

                            return;
                    }
                    // Done and aborted items were already dequeued in the switch, so what remains
                    // here is reporting and follow-up work.
                    if (xfrOpState == XfrOpState.XFR_ST_DONE)
                    {
                        // An export that went to a temporary path is followed here by copying the
                        // temporary clip to OriTargetPathDir through FileCopy_Temp_ToDisk. The
                        // paste flag is set to true for that copy, and no completion message is
                        // shown.
                        if (diskFileInfo.IsTemp && !diskFileInfo.IsImport)
                        {
                            ViewModel.IsPasteTransferring = true;
                            FileCopy_Temp_ToDisk(diskFileInfo.GetTemporaryClipPath, diskFileInfo.OriTargetPathDir);
                        }
                        else
                        {
                            string Message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Transfer").InnerText
                                        + " " + diskFileInfo.ClipName + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/completed").InnerText;
                            ViewModel.IsPasteTransferring = false;
                            this.SetStaticMessage(Message);
                            // Only imports refresh the thumbnail browsers and clean temporary
                            // sources; a completed direct export just reports success.
                            if (diskFileInfo.IsImport)
                            {
                                ClipThumbnailBrowserRight.ScrollToTopWorkaround();
                                ClipThumbnailBrowserLeft.ScrollToTopWorkaround();
                                ClipThumbnailBrowserRight.Refresh();
                                ClipThumbnailBrowserLeft.Refresh();
                                //clean temp disk
                                if (diskFileInfo.IsTemp)
                                {
                                    diskFileInfo.DeleteTemporaryImportSource();
                                }
                            }

                        }
                    }
                    else if (xfrOpState == XfrOpState.XFR_ST_ABORT)
                    {
                        string Message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Transferring").InnerText
                                        + " " + diskFileInfo.ClipName + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/aborted").InnerText;
                        this.SetStaticMessage(Message);
                        ViewModel.IsPasteTransferring = false;
                        if (diskFileInfo.IsImport)
                        {
                            ClipThumbnailBrowserRight.ScrollToTopWorkaround();
                            ClipThumbnailBrowserLeft.ScrollToTopWorkaround();
                            // The thread sleeps for 1.5 seconds between scrolling and refreshing
                            // while still holding the lock. During that time,
                            // AddItemToUpdateStatusQueue and any other tick wait.
                            System.Threading.Thread.Sleep(1500);
                            ClipThumbnailBrowserRight.Refresh();
                            ClipThumbnailBrowserLeft.Refresh();
                            //clean temp disk
                            if (diskFileInfo.IsTemp)
                            {
                                diskFileInfo.DeleteTemporaryImportSource();
                            }
                        }
                    }
                    else
                    {
                        // Progress uses SetMessage rather than SetStaticMessage. It shows the
                        // float percentage as returned: the localized prefix, then the clip name,
                        // then a value such as 42.5 followed by " %".
                        this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Transferring").InnerText
                                        + " " + diskFileInfo.ClipName + " : " + percent.ToString() + " %");
                    }
                }
            }
            catch (Exception ex)
            {
                // When a tick fails with an empty queue, the paste flag is cleared and the timer
                // stopped. With items still queued, the timer keeps running and the head is polled
                // again on the next tick. Only the exception message "No Clip Store Comm" is shown
                // on the page, and every exception is logged.
                if (ViewModel.QueueToUpdateStatus.Count == 0)
                {
                    ViewModel.IsPasteTransferring = false;
                    if (TimerClock.Enabled)
                    {
                        TimerClock.Stop();
                    }
                }
                if (ex.Message == "No Clip Store Comm")
                {
                    this.SetStaticMessage(ex.Message);
                }
                LogManager.LogException(ex);
            }
        }
        #region properties
        /// <summary>
        /// Exposes the page's view model through the base type. The setter casts, so assigning a
        /// non-null model that is not an ImageStoreLibrary_ViewModel throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return viewModel;
            }
            protected set
            {
                viewModel = (ImageStoreLibrary_ViewModel)value;
            }

        }
        /// <summary>
        /// Gives typed access to the same field, which the status-queue code reads for the queue
        /// and the paste-transfer flag.
        /// </summary>
        public ImageStoreLibrary_ViewModel ViewModel { get { return viewModel; } }

        #endregion

    }
}
