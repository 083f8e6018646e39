/*
 * Runs image conversion for the image store library page. It reads the frame's video mode from
 * SystemResources, turns it into line rates and clip length limits, and passes the work to the
 * converter through runImageStoreApp as one space-separated command string, where a result of 0
 * means success. 4K and 8K sources and still sequences are converted into the fixed folder
 * C:\Images\Temp and then packed into .eif or .isf clip files; CreateClipFrom4KSequence empties
 * that folder before it starts and removeTempImages can empty it afterwards. A second part reads
 * the frame's job list to show save and load progress, turn job state codes into localized
 * messages and remove failed jobs. The remaining helpers detach and rebind the cache list views,
 * start the message-erase timer and map status values to text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Diagnostics;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO;
using LogNut;
using MMS_Master;
using MMS_Master.Localization;
using MMS_Master.Utility;
using SharedEnums;
using System.Collections.ObjectModel;
using Devices;
using Path = System.IO.Path;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Interaction logic for ImageStore_Library.xaml
    /// </summary>
    public partial class ImageStore_Library : PageBase
    {
		/// <summary>
		/// Maps the frame's current video mode to a hardware line rate code. Linear, Hlg and COMP
		/// variants of a format share the code of their base format, so for example UHD2160P50Hlg
		/// and UHD2160P50 both yield hwLineRate2160p50.
		/// </summary>
		private static SharedEnums.eHwLineRateCode getImageLineRate(Metadata metadata)
		{
			SharedEnums.eHwLineRateCode imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRateUndefined;

			var mode = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
			// A frame that reports no mode yields hwLineRateUndefined instead of an exception,
			// unlike the conversion methods below, which throw or return false.
			if (mode == null)
			{
				return imageOpLineRate;
			}

			// The mode is converted through its name, so Enum.Parse throws ArgumentException if
			// the frame reports a name that eFrameVideoMode does not define.
			SharedEnums.eFrameVideoMode frameVideoMode = (SharedEnums.eFrameVideoMode)Enum.Parse(typeof(SharedEnums.eFrameVideoMode), mode.ToString());

			switch (frameVideoMode)
			{
				//525 NTSC
				case SharedEnums.eFrameVideoMode.NTSC:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate525i2997;
						break;
					}
				//625 PAL
				case SharedEnums.eFrameVideoMode.PAL:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate625i25;
						break;
					}
				//1035i59.94
				case SharedEnums.eFrameVideoMode.HD1035I5994:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1035i5994;
						break;
					}
				//1080i59.94 Rec709
				case SharedEnums.eFrameVideoMode.HD709I5994:
				case SharedEnums.eFrameVideoMode.HD709I5994Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate709i5994;
						break;
					}
				//1080i50 Rec709
				case SharedEnums.eFrameVideoMode.HD709I50:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate709i50;
						break;
					}
				case SharedEnums.eFrameVideoMode.HD709I60:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate709i60;
						break;
					}
				case SharedEnums.eFrameVideoMode.HD1035I50:
					{
						// HD1035I50 is listed explicitly but returns the same undefined value as
						// the default branch.
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRateUndefined;
						break;
					}
				case SharedEnums.eFrameVideoMode.HD1035I60:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1035i60;
						break;
					}
				//720p23.98
				case SharedEnums.eFrameVideoMode.HD720P2398:
				case SharedEnums.eFrameVideoMode.HD720P2398Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate720p2398;
						break;
					}
				//720p29.97
				case SharedEnums.eFrameVideoMode.HD720P2997:
				case SharedEnums.eFrameVideoMode.HD720P2997Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate720p2997;
						break;
					}
				//720p59.94
				case SharedEnums.eFrameVideoMode.HD720P5994:
				case SharedEnums.eFrameVideoMode.HD720P5994Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate720p5994;
						break;
					}
				//720p50
				case SharedEnums.eFrameVideoMode.HD720P50:
				case SharedEnums.eFrameVideoMode.HD720P50Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate720p50;
						break;
					}
				case SharedEnums.eFrameVideoMode.HD720P60:
				case SharedEnums.eFrameVideoMode.HD720P60Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate720p60;
						break;
					}
				//1080i59.94
				case SharedEnums.eFrameVideoMode.HD1080I5994:
				case SharedEnums.eFrameVideoMode.COMP1080I5994:
				case SharedEnums.eFrameVideoMode.HD1080I5994Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1080i5994;
						break;
					}
				//1080i50
				case SharedEnums.eFrameVideoMode.HD1080I50:
				case SharedEnums.eFrameVideoMode.COMP1080I50:
				case SharedEnums.eFrameVideoMode.HD1080I50Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1080i50;
						break;
					}
				case SharedEnums.eFrameVideoMode.HD1080I60:
				case SharedEnums.eFrameVideoMode.COMP1080I60:
				case SharedEnums.eFrameVideoMode.HD1080I60Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1080i60;
						break;
					}
				case SharedEnums.eFrameVideoMode.HD1440I5994:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1440i5994;
						break;
					}
				case SharedEnums.eFrameVideoMode.HD1440I50:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1440i50;
						break;
					}
				case SharedEnums.eFrameVideoMode.HD1440I60:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1440i60;
						break;
					}
				//1080p50
				case SharedEnums.eFrameVideoMode.HD1080P50:
				case SharedEnums.eFrameVideoMode.HD1080P50Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1080p50;
						break;
					}
				//1080p59.94
				case SharedEnums.eFrameVideoMode.HD1080P5994:
				case SharedEnums.eFrameVideoMode.HD1080P5994Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1080p5994;
						break;
					}
				case SharedEnums.eFrameVideoMode.HD1080P2997:
				case SharedEnums.eFrameVideoMode.HD1080P2997Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1080p2997;
						break;
					}
				//1080p25
				case SharedEnums.eFrameVideoMode.HD1080P25:
				case SharedEnums.eFrameVideoMode.HD1080P25Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1080p25;
						break;
					}
				//1080p30
				case SharedEnums.eFrameVideoMode.HD1080P30:
				case SharedEnums.eFrameVideoMode.HD1080P30Linear:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate1080p30;
						break;
					}
				case SharedEnums.eFrameVideoMode.UHD2160P50:
				case SharedEnums.eFrameVideoMode.UHD2160P50Linear:
				case SharedEnums.eFrameVideoMode.UHD2160P50Hlg:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate2160p50;
						break;
					}
				case SharedEnums.eFrameVideoMode.UHD2160P5994:
				case SharedEnums.eFrameVideoMode.UHD2160P5994Linear:
				case SharedEnums.eFrameVideoMode.UHD2160P5994Hlg:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate2160p5994;
						break;
					}
				case SharedEnums.eFrameVideoMode.UHD2160P2997:
				case SharedEnums.eFrameVideoMode.UHD2160P2997Linear:
				case SharedEnums.eFrameVideoMode.UHD2160P2997Hlg:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate2160p2997;
						break;
					}
				case SharedEnums.eFrameVideoMode.UHD2160P25:
				case SharedEnums.eFrameVideoMode.UHD2160P25Linear:
				case SharedEnums.eFrameVideoMode.UHD2160P25Hlg:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate2160p25;
						break;
					}
				case SharedEnums.eFrameVideoMode.UHD2160P30:
				case SharedEnums.eFrameVideoMode.UHD2160P30Linear:
				case SharedEnums.eFrameVideoMode.UHD2160P30Hlg:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate2160p30;
						break;
					}
				case SharedEnums.eFrameVideoMode.UHD2160I5994:
				case SharedEnums.eFrameVideoMode.UHD2160I5994Linear:
				case SharedEnums.eFrameVideoMode.UHD2160I5994Hlg:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate2160i5994;
						break;
					}
				case SharedEnums.eFrameVideoMode.UHD2160I50:
				case SharedEnums.eFrameVideoMode.UHD2160I50Linear:
				case SharedEnums.eFrameVideoMode.UHD2160I50Hlg:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate2160i50;
						break;
					}
				case SharedEnums.eFrameVideoMode.UHD2160I60:
				case SharedEnums.eFrameVideoMode.UHD2160I60Linear:
				case SharedEnums.eFrameVideoMode.UHD2160I60Hlg:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRate2160i60;
						break;
					}
				// Any mode not listed above returns hwLineRateUndefined, so callers must treat
				// that value as unsupported.
				default:
					{
						imageOpLineRate = SharedEnums.eHwLineRateCode.hwLineRateUndefined;
						break;
					}
			}
			return imageOpLineRate;
		}

		/// <summary>
		/// Runs the argument string through cmd.exe /C without a console window or shell execution,
		/// and blocks the calling thread until the process exits or the wait runs out.
		/// </summary>
		private static bool processNewDosCommand(string cmdargs)
		{
            Process cmd = new Process
            {
                StartInfo = new ProcessStartInfo("cmd.exe", "/C " + cmdargs)
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                },
                EnableRaisingEvents = true
            };

            try
            {
                cmd.Start();
                // 240000 ms is four minutes; on timeout the process is killed and false returned.
                // A true result only means the process exited within that time, because its exit
                // code is not read.
                if (!cmd.WaitForExit(240000))
                {
                    cmd.Kill();
                    LogManager.LogDebug("The cmd  " + cmdargs + " timed out");
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Errors while starting or waiting end up here; the current stack trace is logged
                // with the exception before the process is killed.
                LogManager.LogException("Unable to execute " + cmdargs, ex);
                LogManager.LogDebug("StackTrace: " + Environment.StackTrace);
                cmd.Kill();
                return false;
            }
		}

		//Calls the ImageStoreConverter to convert the source image to the destination format and resolution
		private bool ConvertToCorrectFileExt(string sourcePath, ref string targetPath, string description4K, bool imageWas4K)
		{
            //Maintain layering of dispolying conversion process that way we know what is being affected.
			this.SetMessage(string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Converting").InnerText, FileFolderSystemHelper.GetDirectoryOrFilename(sourcePath)));
			// Only a result of 0 from runImageStoreApp counts as success; any other value makes
			// the method return false.
			int result = 0;

			//__________Check which Frame Video Mode is active
			var mode = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
			// Here a missing mode is fatal: the exception reaches the caller before any command
			// runs and before targetPath is touched.
			if (mode == null)
			{
				throw new Exception("Unable to Convert. Frame failed to respond with Frame Operating Mode.");
			}

			//Get Converter Frame Mode
			var lineRate = GetConverterLineRate((SharedEnums.eFrameVideoMode)Enum.Parse(typeof(SharedEnums.eFrameVideoMode), mode.ToString()));
			var frameRate = GetConverterFrameRate((SharedEnums.eFrameVideoMode)Enum.Parse(typeof(SharedEnums.eFrameVideoMode), mode.ToString()));

			var maxEifClipLength = GetMaxEifClipLength(lineRate);
			var maxIsfClipLength = GetMaxIsfClipLength(lineRate);
			var frameVideoMode = (SharedEnums.eFrameVideoMode)Enum.Parse(typeof(SharedEnums.eFrameVideoMode), mode.ToString());

			// The three link mode flags are bools, so the interpolated string carries them as True
			// or False.
			var qlm = IsQuadLinkMode();
			var singleIs4K = Is4kMode();
			var s8k2SIMode = Is8k2SIMode();

            //Removed .ToUpper so that user typed names are not modified
            string tempSource = Uri.EscapeUriString(sourcePath);
            // Uri.EscapeUriString turns spaces into %20, so a path containing spaces stays one
            // token in the space-separated command line.
            string tempTarget = Uri.EscapeUriString(targetPath);
			// The arguments are positional and separated by spaces, so their order here must match
			// what the converter reads; description4K must not contain spaces or it splits into
			// extra tokens.
			var cmdargs = $"convert {tempSource} {tempTarget} {description4K} {imageWas4K} {lineRate} {frameRate} {maxEifClipLength} {maxIsfClipLength} {qlm} {singleIs4K} {s8k2SIMode} {frameVideoMode}";
			result = runImageStoreApp(cmdargs);

			// For HD1080I2398 the target name is switched to .isf unconditionally. Otherwise it is
			// switched only when no file exists at the .eif path after conversion, so the ref
			// parameter hands the caller the name that applies.
			if(lineRate == VideoLineRate.HD1080I2398)
			{
				targetPath = targetPath.Replace(".eif", ".isf");
			}
			else if (File.Exists(targetPath) == false && targetPath.Contains(".eif"))
			{
				targetPath = targetPath.Replace(".eif", ".isf");
			}

			return result == 0;
		}

		/// <summary>
		/// Splits each source image from idPairs into a block of four consecutive still IDs in
		/// C:\Images\Temp, using the split command that fits the active link mode. It then asks the
		/// converter to build one clip from that folder and returns whether that last step
		/// succeeded.
		/// </summary>
		private bool CreateClipFrom4KSequence(List<IDPair> idPairs, int itotalStills, uint targetID, uint originalID)
		{
			//Added a way to intercept and cancel the save sequence when a job still has yet to be completed
			//Next still will not be processed, but will allow for the process to finish execution
			uint startingId = 0;
			// The temp folder is emptied before any split so that leftover stills from an earlier
			// run cannot mix with the new ones; a file that cannot be deleted throws out of the
			// method.
			DirectoryInfo dir = new DirectoryInfo(@"C:\Images\Temp");
			foreach (var file in dir.EnumerateFiles())
			{
				file.Delete();
			}

			int img8KCount = 0;
			bool successBool = true;
			bool success = true;
			List<string> fileExts = new List<string>();
			uint destEndId = 0;
			// The array is sized for every pair, including pairs that are skipped, so its length
			// and not the number of converted images drives the .eif or .isf choice below.
			uint[] destIdList = new uint[idPairs.Count];
			int destIdListCounter = 0;
			foreach (var pair in idPairs)
			{
				// Cancellation is checked before each image, so an image already being split is
				// finished and the following ones are not started.
				if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
				{
					break;
				}
				// A pair whose source image is not found in the left browser is skipped and
				// reserves no IDs.
				var img = ImageBrowserLeft.FindImage(pair.FromID);

				if (img == null)
				{
					continue;
				}

				if (img != null)
				{
					if (ImageIO.is4KImage(img.Path))
						img8KCount++;
				}

				fileExts.Add(Path.GetExtension(img.Path));

				// ID blocks never overlap: each image takes startingId to startingId + 3, and a
				// requested ToID inside the previous block moves to the next free ID. For example,
				// ToIDs 10 then 11 give blocks 10-13 and 14-17.
				if (pair.ToID <= destEndId)
				{
					startingId = destEndId + 1;
				}
				else
				{
					startingId = pair.ToID;
				}

				destIdList[destIdListCounter] = startingId;
				destIdListCounter++;

				this.SetMessage(string.Format("Converting {0} to 1080p Images", Path.GetFileName(img.Path)));
				//Added Uri.EscapeUriString to ensure that these sourcePaths are escaped to work with ImageStoreConverter
				string tempPath = Uri.EscapeUriString(img.Path);
				// The order of the checks sets priority: 8K 2SI first, then 8K quad, then 2SI, and
				// gen4k only when none of these modes is active.
				if (Is8k2SIMode())
				{
					this.SetMessage(string.Format("Converting {0} to 2160p Images", Path.GetFileName(img.Path)));
					success = runImageStoreApp($"gen8K2SI {tempPath} {startingId} {@"C:\Images\Temp"}") == 0;
				}
				else if (Is8kQuadMode())
				{
					this.SetMessage(string.Format("Converting {0} to 2160p Images", Path.GetFileName(img.Path)));
					success = runImageStoreApp($"gen8KSDQS {tempPath} {startingId} {@"C:\Images\Temp"}") == 0;
				}
				else
				{
					this.SetMessage(string.Format("Converting {0} to 1080p Images", Path.GetFileName(img.Path)));
					if (Is2SIMode())
					{
						success = runImageStoreApp($"gen2SI {tempPath} {startingId} {@"C:\Images\Temp"}") == 0;
					}
					else
					{
						success = runImageStoreApp($"gen4k {tempPath} {startingId} {@"C:\Images\Temp"}") == 0;
					}
				}

				// The first failed split ends the loop, and the method then returns false without
				// building a clip.
				if (success == false)
				{
					break;
				}

				// destEndId ends as the last ID of the last block and is later copied to
				// lastIDUsed; with blocks 10-13 and 14-17 it ends at 17.
				destEndId = startingId + 3;
			}

			if (success == false)
			{
				this.SetMessage($"Image Conversion Failed");
				return false;
			}

			this.SetMessage($"Image Conversion Completed Successfully");
			string ext = ".eif";
			//_______Get frame mode
			var mode = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
			if (mode == null)
			{
				throw new Exception("Unable to Convert. Frame failed to respond with Frame Operating Mode.");
			}

			//Get Converter Frame Modes
			var lineRate = GetConverterLineRate((SharedEnums.eFrameVideoMode)Enum.Parse(typeof(SharedEnums.eFrameVideoMode), mode.ToString()));

			var maxEifClipLength = GetMaxEifClipLength(lineRate);
			var maxIsfClipLength = GetMaxIsfClipLength(lineRate);
			// .isf is chosen for HD1080I2398 or when there are more pairs than an .eif clip
			// allows, and the limit passed on becomes the .isf one. If the .eif limit were 100,
			// then 120 pairs would switch to .isf.
			if ((lineRate == VideoLineRate.HD1080I2398) || (destIdList.Count() > maxEifClipLength))
			{
				ext = ".isf";
				maxEifClipLength = maxIsfClipLength;
			}

			var imageCacheSize = 0;
			// A missing ImageStoreMaxClipLength leaves the cache size argument at 0; a value that
			// is not numeric makes int.Parse throw.
			var clipMaxLength = SystemResources.Frame.SystemConfig.ImageStoreMaxClipLength.Property;
			if (clipMaxLength != null)
			{
				imageCacheSize = int.Parse(clipMaxLength.ToString());
			}

			// The source path position gets a fixed placeholder word, and the temp folder is
			// passed as a separate argument together with the counts, IDs, line rate, limit and
			// extension.
			success = runImageStoreApp($"createclip4kseq dummySourcePath {itotalStills} {originalID} {targetID} {lineRate} {maxEifClipLength} {imageCacheSize} {@"C:\Images\Temp"} {ext}") == 0;
			// lastIDUsed is updated whether or not createclip4kseq succeeds.
			lastIDUsed = (int)destEndId;
			return success;
		}

		private void removeTempImages()
		{
			// Deletes every file in C:\Images\Temp. An IOException on one file is logged and shown
			// to the user, and the loop goes on to the next file; other exception types are not
			// caught here.
			DirectoryInfo dir = new DirectoryInfo(@"C:\Images\Temp");
			foreach (var file in dir.GetFiles())
			{
				try
				{
					file.Delete();
				}
				catch (IOException ex)
				{
					LogManager.LogException(ex);
					ShowErrorMsg("Deleting temporary Files failed " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Builds a clip from a still sequence whose range is bounded by the first and last FromID,
		/// so idPairs must hold at least one pair or the indexing throws. Every failed check is
		/// logged and returns false, and targetFile is set before the cache check, so the caller
		/// sees a path even when that check fails.
		/// </summary>
		private bool CreateClipFromSequence(string sourcePath, ref string targetFile, List<IDPair> idPairs, uint targetID, int stillCount)
		{
			uint startingId = idPairs[0].FromID;
			uint endingId = idPairs[idPairs.Count - 1].FromID;

			var frameVideoMode = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
			if (frameVideoMode == null)
			{
				LogManager.LogError("Unable to Convert. Frame failed to respond with Frame Operating Mode.");
				return false;
			}

			//Get Converter Frame Mode
			var mode = GetConverterLineRate((SharedEnums.eFrameVideoMode)Enum.Parse(typeof(SharedEnums.eFrameVideoMode), frameVideoMode.ToString()));
			var maxEifClipLength = GetMaxEifClipLength(mode);
			var maxIsfClipLength = GetMaxIsfClipLength(mode);
			string clipExt = ".eif";

			//Check incoming is below the current threshold
			if (MMS_Window_Model.GetInstance().IsVxWorks && stillCount > maxEifClipLength)
			{
				LogManager.LogError($"Unable to Convert. Too many images to create clip. Requesting = {stillCount}, Max Amount = {maxEifClipLength}");
				return false;
			}

			// On Linux, a count over the .eif limit or the HD1080I2398 rate switches to .isf,
			// which has its own limit checked next. On other platforms the clip stays .eif with no
			// length check.
			if (MMS_Window_Model.GetInstance().IsLinux && ((mode == VideoLineRate.HD1080I2398) || (stillCount > maxEifClipLength)))
			{

				clipExt = ".isf";

				if (stillCount > maxIsfClipLength)
				{
					LogManager.LogError($"Unable to Convert. Too many images to create clip. Requesting = {stillCount}, Max Amount = {maxIsfClipLength}");
					return false;
				}
			}

			// The ID is zero-padded to at least four digits, so ID 7 gives C:\Images\Temp\0007.eif
			// and ID 12345 gives 12345 with no truncation.
			targetFile = $"{@"C:\Images\Temp"}\\{targetID.ToString("0000")}{clipExt}";

			var maxCacheSize = SystemResources.Frame.StillStore.MaxCache.Property;
			var currentCacheSize = SystemResources.Frame.StillStore.CachedFields.Property;
			if (maxCacheSize == null || currentCacheSize == null)
			{
				LogManager.LogError("Unable to read Imagestore's available cache");
				return false;
			}

			int maxCache = int.Parse(maxCacheSize.ToString());
			int cachedField = int.Parse(currentCacheSize.ToString());

			// Free cache is the maximum minus the fields already cached: with MaxCache 1000 and
			// 950 cached, 50 remain and a request for 60 stills is refused.
			int availCache = maxCache - cachedField;
			if (availCache < stillCount)
			{
				LogManager.LogError($"Unable to Convert. No more space available. Requesting = {stillCount}, Available = {availCache}");
				return false;
			}

			//Added Uri.EscapeUriString to ensure that sourcePath is escaped to work with ImageStoreConverter
			string tempSrc = Uri.EscapeUriString(sourcePath);
			string tempTarget = Uri.EscapeUriString(targetFile);
			// Only the first and last FromID are sent, so the pairs between them do not affect the
			// command.
			bool success = runImageStoreApp($"createclipseq {tempSrc} {startingId} {endingId} {targetID} {tempTarget} {mode}") == 0;

			if (success)
			{
				this.SetMessage($"Image Conversion Completed Successfully");
				return true;
			}

			this.SetMessage($"Image Conversion Failed");
			return false;
		}

		/// <summary>
		/// Shows percent done with two decimals: frame 3 of 12 gives 25.00%. The division is done
		/// in float, so a totalFrame of 0 does not throw and instead shows Infinity or NaN.
		/// </summary>
		private void UpdateConversionProgress(int currentFrame, int totalFrame, string sourcePath)
		{
			float progressPercent = 0;
			progressPercent = ((float)currentFrame / (float)totalFrame) * 100;

			//updates conversion progress in Message Box
			this.SetMessage(string.Format("{0} {1} {2}%", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Converting").InnerText
				, FileFolderSystemHelper.GetDirectoryOrFilename(sourcePath), progressPercent.ToString("0.00")));
		}

		/// <summary>
		/// Infers a line rate from pixel size: 720 wide with 486, 487 or 488 lines is NTSC, 720x576
		/// is PAL, 1280x720 is HD720P5994, 1920x1080 picks progressive or interlaced from
		/// isProgressive, and 3840x2160 also gives HD1080P5994.
		/// </summary>
		private VideoLineRate GetLineRate(int width, int height, bool isProgressive)
		{
			// Any size not matched below keeps this default of HD1080I5994.
			VideoLineRate frameRate = VideoLineRate.HD1080I5994;
			if ((width == 720) && (height == 487))
				frameRate = VideoLineRate.NTSC;

			else if ((width == 720) && (height == 486))
				frameRate = VideoLineRate.NTSC;

			else if ((width == 720) && (height == 488))
				frameRate = VideoLineRate.NTSC;

			else if ((width == 720) && (height == 576))
				frameRate = VideoLineRate.PAL;

			else if ((width == 1280) && (height == 720))
				frameRate = VideoLineRate.HD720P5994;

			else if ((width == 1920) && (height == 1080))
			{
				if (isProgressive)
				{
					frameRate = VideoLineRate.HD1080P5994;
				}
				else
				{
					frameRate = VideoLineRate.HD1080I5994;
				}
			}
			else if ((width == 3840) && (height == 2160))
				frameRate = VideoLineRate.HD1080P5994;

			return frameRate;
		}

		private void UnbindImageList()
		{
			// Detaches both cache lists and the shared CollectionViewSource so the model can
			// change without the views updating; RebindImageList restores all three.
			Cache_FromList_List.ItemsSource = null;
			Cache_ToList_List_.ItemsSource = null;

			var csvm = this.Resources["CacheViewSource"] as CollectionViewSource;
			csvm.Source = null;
			// The filter handler is removed here and added again in RebindImageList, so calling
			// the two as a pair keeps exactly one subscription.
			csvm.Filter -= new FilterEventHandler(OnCacheViewSourceFilter);
		}

		private void RebindImageList()
		{
			// Get the CollectionViewSource from Resources.
			var csvm = this.Resources["CacheViewSource"] as CollectionViewSource;
			// Bindings are rebuilt in order: the view source is bound to PageModel.CacheListModel
			// first, then both ListViews are bound to that one view source, so both lists show the
			// same filtered items.
			Binding sourceBinding = new Binding("CacheListModel");
			sourceBinding.Source = PageModel;
			BindingOperations.SetBinding(csvm, CollectionViewSource.SourceProperty, sourceBinding);
			// Subscribe to the Filter event.
			csvm.Filter += new FilterEventHandler(OnCacheViewSourceFilter);

			Binding leftSourceBinding = new Binding();
			leftSourceBinding.Source = csvm;
			BindingOperations.SetBinding(Cache_FromList_List, ListView.ItemsSourceProperty, leftSourceBinding);

			Binding rightSourceBinding = new Binding();
			rightSourceBinding.Source = csvm;
			BindingOperations.SetBinding(Cache_ToList_List_, ListView.ItemsSourceProperty, rightSourceBinding);
		}

		private void ShowJobListProgress()
		{
			// During backup, editing or restore only the executing flag is set. Otherwise the
			// method reports the current job's progress, handles error or information states by
			// removing that job, and ends the operation once the list has gone idle.
			if (MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.Backup ||
				MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.Editing ||
				MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.RestoreSave ||
				MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.RestoreLoad)
			{
				ViewModel.IsImageOpExecuting = true;
			}
			else
			{
				var jobs = SystemResources.Frame.ListCollection.JobList as ListJob;
				var currentIndex = jobs.CurrentItemIndex;
				//this is saved locally in case Frame sends an empty list

				var items = SystemResources.Frame.ListCollection.JobList.ItemList as ObservableCollection<ListJob.JobDispItem>;
				// Progress is reported only for a non-empty list whose current item is not in
				// ERROR activity. Otherwise the idle branch below may end the operation. A current
				// index past the end of the list keeps the operation running without progress.
				if (items != null && (items.Count > 0) && (currentIndex >= items.Count || items[currentIndex].Activity != (uint)eJobActivity.ERROR))
				{
					ViewModel.IsImageOpExecuting = true;

					//Added .Activity != (uint)eJobActivity.ERROR) to ensure that the invalid progress isn't updated in MMS
					if (!isJobItemStateError && !ImageStoreDelegationModel.Instance.IsCancellingCopy && currentIndex < items.Count)
					{
						////during a save or load operation this item will show progress
						if (items[currentIndex].Progress != 100.0f && !ImageStoreDelegationModel.Instance.IsCancellingCopy)
						{
							// Progress is rounded to two decimals, so 42.857 shows as 42.86; an
							// item at exactly 100 gets no progress message.
							var truncProgress = Math.Round(items[currentIndex].Progress, 2);
							this.SetMessage(string.Format("{0} {1}: {2}%", GetCurrentJobActivity(items[currentIndex].Activity), GetFileNameWithExt(items[currentIndex].ImageID, false), truncProgress.ToString()));
							ViewModel.ExecutingJob = (eJobActivity)Enum.ToObject(typeof(eJobActivity), items[currentIndex].Activity);
						}

						//check if there are errors with device
						var state = (eJobListState)Enum.ToObject(typeof(eJobListState), items[currentIndex].State);
						// Both flags are recomputed from the current item's state each time this
						// branch runs.
						isJobItemStateError = IsJobListStateError(state);
						isAdditionalInformationNecessary = IsAdditionalInformationNecessary(state);
						if (isJobItemStateError)
						{
							var txt = string.Format("{0} {1}: {2} {3}. {4}", GetCurrentJobActivity(items[currentIndex].Activity), GetFileNameWithExt(items[currentIndex].ImageID, false), LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText, GetJobListStateError(state), LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/JobsWillBeDeleted").InnerText);
							this.SetMessage(txt);
							LogManager.LogDebug($"Job task issue with Image ID: {items[currentIndex].ImageID}. Job Task error code: {state}");
							// A job in an error state is removed from the job list and both flags
							// are reset, so the same item is not reported as an error again.
							cacheManager.RemoveFromJobList(items[currentIndex].ImageID);
							isJobItemStateError = false;
							isAdditionalInformationNecessary = false;
						}
						else if (isAdditionalInformationNecessary)
						{
							// Information states, which IsAdditionalInformationNecessary limits to
							// hwJobListNoAudioFile, are shown with their localized text, and the
							// job is removed in the same way as an error.
							var txt = string.Format("{0} {1}: {2} {3}", GetCurrentJobActivity(items[currentIndex].Activity), GetFileNameWithExt(items[currentIndex].ImageID, true), LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText, GetJobListStateInformation(state));
							this.SetMessage(txt);
							LogManager.LogDebug($"Job task information with Image ID: {items[currentIndex].ImageID}. Job Task information code: {state}");
							cacheManager.RemoveFromJobList(items[currentIndex].ImageID);
							isJobItemStateError = false;
							isAdditionalInformationNecessary = false;
						}
					}
				}
				else
				{
					// The operation ends only when no save items are queued and a job is still
					// marked as executing: the refresh timer stops, the browser refreshes once,
					// and then both flags are cleared.
					if ((enqueueSaveItem.Count == 0) && (ViewModel.ExecutingJob != eJobActivity.INACTIVE))
					{
						BroswerRefreshTimer.Stop();
						ImageBrowserRefresh(string.Empty);
						ViewModel.ExecutingJob = SharedEnums.eJobActivity.INACTIVE;
						ViewModel.IsImageOpExecuting = false;
					}
				}
			}
		}

		private bool IsJobListStateError(eJobListState state)
		{
			// Fourteen states count as errors, the same fourteen that GetJobListStateError has
			// messages for; hwJobListFileNotFound and every unlisted state return false.
			switch (state)
			{
				case eJobListState.hwJobListNoJob:
				case eJobListState.hwJobListFileOpened:
				case eJobListState.hwJobListTFtpUnknown:
				case eJobListState.hwJobListTFtpNotFound:
				case eJobListState.hwJobListCommandError:
				case eJobListState.hwJobListErrUnknown:
				case eJobListState.hwJobListErrOpenFailed:
				case eJobListState.hwJobListErrCommunication:
				case eJobListState.hwJobListErrProtocol:
				case eJobListState.hwJobListErrCompression:
				case eJobListState.hwJobListErrNoFsysSpace:
				case eJobListState.hwJobListErrImageNotFound:
				case eJobListState.hwJobListErrFileNotFound:
				case eJobListState.hwJobListErrImageLocked:
					return true;
				case eJobListState.hwJobListFileNotFound:
					break;
			}
			return false;
		}

		private bool IsAdditionalInformationNecessary(eJobListState state)
		{
			// Only hwJobListNoAudioFile needs extra information, and GetJobListStateInformation
			// holds its message.
			switch (state)
			{
				case eJobListState.hwJobListNoAudioFile:
					return true;
			}
			return false;
		}

		private string GetJobListStateError(eJobListState state)
		{
			// Any state without a case, including hwJobListFileNotFound, returns this empty
			// string.
			string returnResult = "";
			try
			{
				switch (state)
				{
					case eJobListState.hwJobListNoJob:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/BadRequest").InnerText;
						break;
					case eJobListState.hwJobListFileOpened:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Unauthorized").InnerText;
						break;
					case eJobListState.hwJobListTFtpUnknown:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Forbidden").InnerText;
						break;
					case eJobListState.hwJobListTFtpNotFound:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotFound").InnerText;
						break;
					case eJobListState.hwJobListCommandError:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InternalError").InnerText;
						break;
					case eJobListState.hwJobListErrUnknown:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotImplemented").InnerText;
						break;
					case eJobListState.hwJobListErrOpenFailed:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Overloaded").InnerText;
						break;
					case eJobListState.hwJobListErrCommunication:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Timeout").InnerText;
						break;
					case eJobListState.hwJobListErrProtocol:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SizeExceeded").InnerText;
						break;
					case eJobListState.hwJobListErrCompression:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InsufficientSpace").InnerText;
						break;
					case eJobListState.hwJobListErrNoFsysSpace:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ImageNotFound").InnerText;
						break;
					case eJobListState.hwJobListErrImageNotFound:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/FileNotFound").InnerText;
						break;
					case eJobListState.hwJobListErrFileNotFound:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/FileError").InnerText;
						break;
					case eJobListState.hwJobListErrImageLocked:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ImageLocked").InnerText;
						break;
					case eJobListState.hwJobListFileNotFound:
						break;
				}
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
				return "";
			}
			return returnResult;
		}

		private string GetJobListStateInformation(eJobListState state)
		{
			// Returns the localized text for an information state. Other states give an empty
			// string, and a failed lookup is logged and gives an empty string too.
			string returnResult = "";
			try
			{
				switch (state)
				{
					case eJobListState.hwJobListNoAudioFile:
						returnResult = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/AudioFileNotFoundForLoad").InnerText;
						break;
				}
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
				return "";
			}
			return returnResult;
		}

		private void StartTimerToEraseMessageBoxString(int seconds)
		{
			// The interval is set to the given number of seconds before the timer starts; any
			// exception from setting or starting it is logged and not passed on.
			try
			{
				EraseWindowMessageTimerClock.Interval = TimeSpan.FromSeconds(seconds);
				EraseWindowMessageTimerClock.Start();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private string GetImageOpStatus(ImageOpStatus status)
		{
			// Maps each status to its localized label; any status without a case returns an empty
			// string.
			switch (status)
			{
				case ImageOpStatus.Saving:
					return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Saving").InnerText;
				case ImageOpStatus.Loading:
					return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Loading").InnerText;
				case ImageOpStatus.Completed:
					return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/CompletedSuccessfully").InnerText;
				case ImageOpStatus.Cancelled:
					return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Cancelled").InnerText;
				case ImageOpStatus.Error:
					return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Cancelled").InnerText;
				default:
					return string.Empty;
			}
		}
	}
}
