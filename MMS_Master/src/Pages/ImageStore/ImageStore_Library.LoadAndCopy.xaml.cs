/*
 * Converts image files that the device cannot use as they are, loads them into the image store
 * over FTP, and copies images between the two browser panes by numbered ID. LoadConverterdImage
 * and CopyFiles both ask the external converter app whether a source qualifies as 4k or 8k. If it
 * does, they generate four part images at consecutive IDs; if not, they convert it once, and some
 * link-mode sources are split into numQuads parts. Both methods share the lastIDUsed and
 * splitSource fields and lock the page object while they work in C:\Images\Temp. LoadImage pushes
 * one converted file to FTP. GetRangePairs and GetProcessIDPair turn the user's ID text into the
 * source/target pairs that CopyFiles works through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Devices.CPLClientDotNet;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.FileOps;
using MMS_Master.Utility;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Logique d'interaction pour ImageStore_Library.xaml
    /// </summary>
    public partial class ImageStore_Library : PageBase
    {
        /// <summary>
        /// Load Image converted by back-end routine into local temp folder
        /// </summary>
        /// <param name="imageItem">main source image</param>
        /// <param name="targetImageID">user desired new image id</param>
        /// <param name="destinationPath">pathname to destination folder </param>
        /// <returns>true if successful</returns>
        private bool LoadConverterdImage(IImageStoreItem imageItem, uint targetImageID, string destinationPath)
        {
            // Starts true and afterwards holds only the result of the last LoadImage call, so if
            // several parts are loaded, an earlier failed part is hidden by a later success; the
            // catch block returns false directly.
            bool success = true;
            bool converted = false;
            // These two flags record whether the converter's is4k and is8k probes accepted the
            // source. Together with the current mode, they decide whether the four-part generator
            // path is taken.
            bool success4k = false;
            bool success8k = false;
            string convertedPath;
            uint currID;
            string inPath;
      

            try
            {
                // The local temp folder is prepared before anything is written into it. The
                // generator, ffprobe and the converter all write their output there.
                PrepLocalTempImageFolder();
               
                this.SetMessage(string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Converting").InnerText, 
                        imageItem.Path.GetDirectoryOrFilename()));

                // The first converted path is built for the requested ID. Later steps rebuild it
                // for each ID that is actually used.
                convertedPath = GetConvertedPathEif(imageItem.Path, targetImageID);
                currID = targetImageID;

                // LinkMode ordering 
                if (IsQuadLinkMode())
                {
                    // changing to next higher ID available
                    if (targetImageID <= lastIDUsed) currID = (uint)(lastIDUsed + 1);
                    else currID = targetImageID;

                    // In link mode the ID moves past the last set already loaded. With lastIDUsed
                    // 8, a target of 5 becomes 9, while a target of 12 stays 12. A .tga source
                    // keeps the path built for the original target.
                    if (!Path.GetExtension(imageItem.Path).Equals(".tga"))
                    { 
                        convertedPath = GetConvertedPathEif(imageItem.Path, currID);
                    }               
                }

                // The first ID of the set is saved here because the generator loop below advances
                // currID. The load step needs to start again from this ID.
                uint quadStartID = currID;
                // The path is URI-escaped, so spaces become %20 and it reaches the converter as a
                // single argument. Callers treat exit code 0 from each probe as a yes.
                inPath = Uri.EscapeUriString(imageItem.Path);
                success4k = runImageStoreApp("is4k " + inPath) == 0;
                success8k = runImageStoreApp("is8k " + inPath) == 0;

                // CopyFiles locks the same object on its worker thread, so this block and a copy
                // never work in the shared temp folder at the same time.
                lock (this)
                {
                    // Because & binds tighter than ||, this reads as (4k mode and 4k probe ok) or
                    // (8k mode and 8k probe ok), and both operands of each & are evaluated. The
                    // same test appears again for loading and for cleanup, so all three steps take
                    // matching branches.
                    if (!Path.GetExtension(imageItem.Path).Equals(".tga") && !isMovie(Path.GetExtension(imageItem.Path)) &&
                        (Is4kMode() & success4k || Is8kMode() & success8k))
                    {
                        // The generator is chosen in this order: 8k 2SI, 8k quad, 2SI, and gen4k
                        // for everything else. Each one gets the start ID and the temp folder, and
                        // the loop below reads its outputs back by ID.
                        if (Is8k2SIMode())
                        {
                            converted = runImageStoreApp("gen8K2SI " + inPath + " " + currID + " C:\\Images\\Temp") == 0;
                        }
                        else if (Is8kQuadMode())
                        {
                            converted = runImageStoreApp("gen8KSDQS " + inPath + " " + currID + " C:\\Images\\Temp") == 0;
                        }
                        else
                        {
                            if (Is2SIMode())
                            {
                                converted = runImageStoreApp("gen2SI " + inPath + " " + currID + " C:\\Images\\Temp") == 0;
                            }
                            else
                            {
                                converted = runImageStoreApp("gen4k " + inPath + " " + currID + " C:\\Images\\Temp") == 0;
                            }
                        }

                        if (converted)
                        {
                            int counter = 1;
                            // convert the four generated images with consecutive IDs
                            for (int i = 0; i < 4; i++)
                            {
                                // Each generated part is C:\Images\Temp\ plus the four-digit ID
                                // plus the source extension. For example, ID 13 of a .png gives
                                // 0013.png. The converted part's name gets the suffix -1 to -4.
                                string quadPath = "C:\\Images\\Temp\\" + currID.ToString("0000") + Path.GetExtension(imageItem.Path);
                                convertedPath = GetConvertedPathEif(imageItem.Path, currID);
                                bool quadConverted = ConvertToCorrectFileExt(quadPath, ref convertedPath,
                                    Path.GetFileNameWithoutExtension(imageItem.Path) + "-" + counter.ToString(), true);

                                // If any part fails, the whole set is marked unconverted. The
                                // remaining parts are still processed and currID still moves on by
                                // four.
                                if (!quadConverted) converted = false;

                                currID++;
                                counter++;
                            }
                        }
                    }
                    else
                    {
                        // Outside link mode the single image goes back to the requested ID. In
                        // link mode the raised ID from above is kept.
                        if (!IsQuadLinkMode()) // if linkmode then loadImage will adjust accordingly 
                            currID = targetImageID; 

                        // detect the source video size to decide whether it must be split
                        string sizeFilePath = "C:\\Images\\Temp\\videoSize.txt";
                        // ffprobe writes a single width,height line for the first video stream
                        // into videoSize.txt. Any quotes in the source path are removed before it
                        // is wrapped in quotes, and 2>&1 sends error text into the same file.
                        string probeCmd = "ffprobe -v error -select_streams v:0 -show_entries stream=width,height -of csv=p=0 \"" +
                                          imageItem.Path.Replace("\"", string.Empty) + "\" > " + sizeFilePath + " 2>&1";
                        processNewDosCommand(probeCmd);

                        if (File.Exists(sizeFilePath))
                        {
                            // A reply such as "3840,2160" in 4k mode, or "7680,4320" in 8k mode,
                            // marks the source for splitting. Any other size leaves splitSource
                            // unchanged. If a two-field reply is not numeric, ToInt16 throws and
                            // control goes to the catch below.
                            string sizeText = File.ReadAllText(sizeFilePath).Trim('\n', '\r');
                            string[] dimensions = sizeText.Split(',');
                            if (dimensions.Length == 2)
                            {
                                int width = Convert.ToInt16(dimensions[0]);
                                int height = Convert.ToInt16(dimensions[1]);
                                if ((width == 3840 && height == 2160 && Is4kMode()) ||
                                    (width == 7680 && height == 4320 && Is8kMode()))
                                {
                                    // splitSource is a field and is not cleared here. CopyFiles
                                    // resets it after each item.
                                    splitSource = true;
                                }
                            }
                        }

                        // A single conversion is named by the four-digit ID, so ID 7 gives "0007".
                        // The ref argument receives the path of the file that was actually
                        // produced.
                        converted = ConvertToCorrectFileExt(imageItem.Path, ref convertedPath, currID.ToString("0000"), false);
                    }
                }

                // load 4k converted images
                if (!Path.GetExtension(imageItem.Path).Equals(".tga") && !isMovie(Path.GetExtension(imageItem.Path)) &&
                        (Is4kMode() & success4k || Is8kMode() & success8k))
                {
                    // The generator loop advanced currID by four (or not at all if the generator
                    // failed), so this goes back to the first ID of the set. E.g. a set at 13 to
                    // 16 leaves currID at 17; it is set back to 13 and reaches 17 again once all
                    // four parts load.
                    currID = quadStartID;
                    
                    for (int i = 0; i < 4; i++)                    
                    {
                        // Each part reuses whichever extension family the conversion produced. A
                        // path containing "isf" keeps the isf form, and any other path uses eif.
                        if (converted)
                        {
                            // now update the one destined to FTP
                            if (convertedPath.Contains("isf"))
                            {
                                convertedPath = GetConvertedPathIsf(imageItem.Path, currID);
                            }
                            else convertedPath = GetConvertedPathEif(imageItem.Path, currID);
                                                      
                            // The UNC form of every loaded path is stored under its image ID. An
                            // ID that is loaded again replaces the earlier entry.
                            convertedImagePaths[currID] = convertedPath.ConvertPathToUnc();

                            // The upload through LoadImage happens only when shouldDoConversion is
                            // set. When it is not, the converted path is only recorded in
                            // convertedImagePaths.
                            if (shouldDoConversion)
                            {
                                FileInfo fi = new FileInfo(convertedPath);
                                ImageItem item = new ImageItem(fi);
                                success = LoadImage(item, currID, convertedPath, destinationPath);
                            }

                            currID++;
                        }
                        else
                        {
                            // When conversion failed, the source's own ID is added to the failure
                            // list and the busy flag is cleared. currID is not advanced in this
                            // case.
                            failedConvertList.Add(imageItem.ImageID.ToString());
                            this.SetStaticMessage(string.Empty);
                            ViewModel.IsImageOpExecuting = false;
                        }
                    }
                    
                }
                else
                {
                    // In link mode the target follows the raised ID, so the map keys and uploads
                    // below use the ID that was actually converted.
                    if (IsQuadLinkMode()) targetImageID = currID;

                    // load single image
                    if (converted)
                    {
                        if (IsQuadLinkMode() && splitSource)
                        {
                            // A split source loads numQuads parts at consecutive IDs starting at
                            // currID. Here currID and targetImageID are the same, so the key and
                            // the path IDs match.
                            for (uint i = 0; i < numQuads; i++)
                            {
                                // now update the one destined to FTP
                                if (convertedPath.Contains("isf"))
                                {
                                    convertedPath = GetConvertedPathIsf(imageItem.Path,
                                                                        currID + i);
                                }
                                else
                                    convertedPath = GetConvertedPathEif(imageItem.Path,
                                                                        currID + i);

                                convertedImagePaths[targetImageID + i] = convertedPath.ConvertPathToUnc();

                                if (shouldDoConversion)
                                {

                                    FileInfo fi = new FileInfo(convertedPath);
                                    ImageItem item = new ImageItem(fi);
                                    success = LoadImage(item, targetImageID + i, convertedPath, destinationPath);
                                }
                            }
                            // currID ends one past the set. For example, start 9 with numQuads 4
                            // leaves it at 13.
                            currID += (uint)numQuads;
                        }
                        else
                        {
                            // A single image is recorded and loaded under the requested ID. currID
                            // then moves past it so that the link-mode bookkeeping below stays
                            // correct.
                            convertedImagePaths[targetImageID] = convertedPath.ConvertPathToUnc();

                            if (shouldDoConversion)
                            {
                                FileInfo fi = new FileInfo(convertedPath);
                                ImageItem item = new ImageItem(fi);
                                success = LoadImage(item, targetImageID, convertedPath, destinationPath);
                            }
                            currID++;
                           

                        }

                        
                    }
                    else
                    {
                        failedConvertList.Add(imageItem.ImageID.ToString());
                        this.SetStaticMessage(string.Empty);
                        ViewModel.IsImageOpExecuting = false; 
                    }
                }

                // Store the last used ID... used for auto id increment of successive link mode images
                if (IsQuadLinkMode() && !isMovie(Path.GetExtension(imageItem.Path)))
                {
                    // For example, a four-part set loaded at 9 to 12 leaves currID at 13, so
                    // lastIDUsed becomes 12 and the next link-mode image starts at 13. Movies
                    // leave lastIDUsed unchanged.
                    lastIDUsed = (int)currID - 1;
                }

                // clean up temp files
                if (!Path.GetExtension(imageItem.Path).Equals(".tga") && !isMovie(Path.GetExtension(imageItem.Path)) &&
                        (Is4kMode() & success4k || Is8kMode() & success8k))
                {
                    
                    // Four consecutive IDs starting at the current currID are cleared: the
                    // converted file, its audio partner and the generator's raw output in
                    // C:\Images\Temp.
                    for (int i = 0; i < 4; i++)                    
                    {
                        convertedPath = GetConvertedPathEif(imageItem.Path, currID);
                        FileFolderSystemHelper.DeleteFile(convertedPath);

                        string cvtAudio = GetAssociatedAudioPath(convertedPath);
                        FileFolderSystemHelper.DeleteFile(cvtAudio); 

                        string inFlowPath = "C:\\Images\\Temp\\" + currID.ToString("0000") + Path.GetExtension(imageItem.Path);
                        FileFolderSystemHelper.DeleteFile(inFlowPath); 
                        currID++;
                    }

                    // The browser is refreshed once the temp files are gone, and the result of the
                    // last load is returned.
                    ImageBrowserRefresh(string.Empty);
                     
                    return success;
                }
                else 
                {
                    // single image or link mode
                    if (IsQuadLinkMode() && splitSource)
                    {
                        // clean up temp files
                        currID = targetImageID;
                        // Split sources are cleaned up from the first ID of the set. Each part's
                        // converted file, audio file and temp input are removed.
                        for (int i = 0; i < 4; i++)                    
                        {
                            convertedPath = GetConvertedPathEif(imageItem.Path, currID);
                            FileFolderSystemHelper.DeleteFile(convertedPath);

                            string cvtAudio = GetAssociatedAudioPath(convertedPath);
                            FileFolderSystemHelper.DeleteFile(cvtAudio); 

                            string inFlowPath = "C:\\Images\\Temp\\" + currID.ToString("0000") + Path.GetExtension(imageItem.Path);
                            FileFolderSystemHelper.DeleteFile(inFlowPath); 
                            currID++;
                        }
                    }
                    else
                    {
                        // A single conversion leaves one converted file and one audio file to
                        // remove. After that the browser is refreshed.
                        FileFolderSystemHelper.DeleteFile(convertedPath);

                        string cvtTmp = GetAssociatedAudioPath(convertedPath);
                        FileFolderSystemHelper.DeleteFile(cvtTmp); 
                        ImageBrowserRefresh(string.Empty);
                    }

                    return success;
                }
                
            }
            catch (Exception e)
            {
                this.SetStaticMessage(string.Empty);
                LogManager.LogException(e);
                // The error dialog is queued on the dispatcher, so the method returns false
                // without waiting for the user to close it.
                Dispatcher.BeginInvoke(new ThreadStart(() =>
                {
                    ShowErrorMsg("Load Files failed " + e.Message);
                }));
                ViewModel.IsImageOpExecuting = false; 
                return false;
            }   
        }

        /// <summary>
        /// Runs the image store converter application and forwards its output as messages
        /// </summary>
        /// <param name="args">converter command line arguments</param>
        /// <returns>converter exit code</returns>
        private int runImageStoreApp(string args)
        {
            // A new wait handle is created for each run. The output handler signals it when the
            // converter's output ends, and it is closed and set to null once the process has
            // exited.
            _outputWaitHandle = new AutoResetEvent(false);
            // The converter executable is expected in the same folder as the running assembly.
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\ImageStoreConverterApp.exe";

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.Arguments = args;
            startInfo.FileName = appPath;
            // Redirecting standard output requires UseShellExecute to be false. Without it,
            // Process.Start throws.
            startInfo.RedirectStandardOutput = true;
            startInfo.UseShellExecute = false;

            Process process = Process.Start(startInfo);
            // The handler is attached before BeginOutputReadLine, so every line the converter
            // prints reaches it.
            process.OutputDataReceived += process_OutputDataReceived;
            process.BeginOutputReadLine();
            // This blocks the calling thread with no timeout until the converter exits. A
            // converter that hangs therefore stalls the whole load or copy.
            process.WaitForExit();

            int exitCode = process.ExitCode;
            // The handler is detached before the process is disposed, so no more output lines are
            // forwarded as messages.
            process.OutputDataReceived -= process_OutputDataReceived;
            process.Dispose();

            if (_outputWaitHandle != null)
            {
                _outputWaitHandle.Close();
                _outputWaitHandle = null;
            }

            return exitCode;
        }

        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // A null Data value is how the process reports the end of its redirected output. That
            // is when the wait handle is signalled.
            if (e.Data == null)
            {
                _outputWaitHandle.Set();
            }
            else
            {
                // Every line the converter prints is shown as the page's status message while the
                // conversion runs.
                this.SetMessage(e.Data);
            }
        }
      

        /// <summary>
        /// Loads image to new image id
        /// </summary>
        /// <param name="imageItem">source image</param>
        /// <param name="targetImageID">requested new image id</param>
        /// <param name="sourcePath">current image path</param>
        /// <param name="destinationPath">path to image storage device</param>
        /// <returns></returns>
        private bool LoadImage(IImageItem imageItem, uint targetImageID, string sourcePath, string destinationPath, uint sourceImageID = 0)
        {
            try
            {

               
                // success never changes. A false result comes only from the space check, an
                // invalid destination or an exception.
                bool success = true;
                // image file ext
                var ext = DetermineImageFileExt(sourcePath);
                // The audio extension is taken from the same source path, so the audio file is
                // expected next to the image under the same name.
                var extAudio = GetAssociatedAudioExt(sourcePath);

                string dir = string.Empty;
                string destPath = string.Empty;

             
                // The whole source path is lowercased and every occurrence of the image extension
                // is replaced with the audio extension. This gives the audio file that sits beside
                // the image.
                string srcAudioPath = sourcePath.ToLower().Replace(ext, extAudio);                
                // Destination names use the four-digit target ID. For example, 42 with ext gives
                // "0042" followed by that extension; audio uses the same number.
                string destImageName = string.Format("{0}{1}", targetImageID.ToString("0000"), ext);
                string destAudioName = string.Format("{0}{1}", targetImageID.ToString("0000"), extAudio);

                // The size is converted from bytes to KB. For example, 3,145,728 bytes is 3072 KB.
                // The load is refused when that value is equal to or greater than the available
                // space.
                var srcFileSize = FileFolderSystemHelper.getFileSize(sourcePath) / 1024; // convert to kb
                if (srcFileSize >= ViewModel.ImageStoreDiskAvailableSpace)
                {
                    LogManager.Warn($"LoadImage(): Not Enough Space Available In ImageStore To Proceed ");
                    LogManager.LogDebug($"File path = {sourcePath}");
                    LogManager.LogDebug($"File size = {srcFileSize} Kb");
                    LogManager.LogDebug($"ImageStore Disk Available = {ViewModel.ImageStoreDiskAvailableSpace} Kb");
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInImageStoreToProceed").InnerText);
                    return false;
                }

                // identify the type of destination and retrieve full destination path name
                if (destinationPath != null) // std destination
                {
                    // The FTP root itself cannot be a destination, and choosing it ends the load
                    // with false.
                    if (destinationPath.Equals(ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath))
                    {
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidDestPath").InnerText);
                        return false;
                    }
                    dir = destinationPath;
                    destPath = $"{dir}/{destAudioName}";

                    // Any files already stored under the target ID are deleted first, so the store
                    // does not keep an older image or audio file beside the new one.
                    DeleteAllImageFilesIfPresentOnFtp(dir, targetImageID);

                    // The file is uploaded under the lowercased ID name, for example 0042 followed
                    // by the extension.
                    FTPManager.HDCopyFileRenameToFTP(sourcePath, dir, destImageName.ToLower(), true);
                    // Only items whose Type is "MA" also have their audio file uploaded.
                    if (imageItem.Type != null && imageItem.Type.Equals("MA"))
                    {
                        FTPManager.HDCopyFileRenameToFTP(srcAudioPath, dir, destAudioName.ToLower(), true);
                    }

                    // Update the viewlist with newly loaded images
                    ImageBrowserRefresh(string.Empty);
                }
                else // std load
                {
                    // Without an explicit destination, the files go to the temp directory under
                    // the FTP root. From there the cache entry below moves them on.
                    dir = $"{ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath}/{FTPManager.FTPTempDir}";
                    destPath = $"{dir}/{destAudioName}";

                    DeleteAllImageFilesIfPresentOnFtp(dir, targetImageID);

                    FTPManager.HDCopyFileRenameToFTP(sourcePath, dir, destImageName.ToLower(), true);
                    // If Type is null, no audio is copied. Instead, a status message is shown that
                    // names sourceImageID, which reads "0000" when the optional argument was not
                    // given.
                    if (imageItem.Type != null)
                    {
                        if (imageItem.Type.Equals("MA"))
                        {
                            FTPManager.HDCopyFileRenameToFTP(srcAudioPath, dir, destAudioName.ToLower(), true);
                        }
                    } else 
                    { 
                        string srcImageName = $"{sourceImageID.ToString("0000")}{extAudio}";
                        string msg = $"{"Loading"} {srcImageName}: {LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText} {GetJobListStateInformation(SharedEnums.eJobListState.IN_FLOW_COMPLETE_UPLOAD_FAIL_AUDIO_MISSING)}";
                        this.SetMessage(msg);
                    }

                    // if destination = next store the results in cache to push back to FT
                    if (shouldDoConversion)
                    {
                        // The cache gets one VIDEO entry that uses the target ID as both of its
                        // IDs, with fixed SYS reference, 59.94p rate, IN_FLOW activity and
                        // start-upload state.
                        cacheManager.LoadSaveImageStore(FTPManager.FTPTempDir, targetImageID, targetImageID, 0,
                                                         SharedEnums.eElements.VIDEO, imageItem.Description,
                                                         SharedEnums.eRefType.SYS, SharedEnums.eVideoFrameRate._59_94p,
                                                         SharedEnums.eJobActivity.IN_FLOW, SharedEnums.eJobListState.IN_FLOW_START_UPLOAD);
                    }
                }

                return success;
            }
            catch (System.Exception e)
            {
                // Unlike LoadConverterdImage, this catch also clears IsLoading and shows the error
                // directly instead of queuing it.
                this.SetStaticMessage(string.Empty);
                LogManager.LogException(e);
                ShowErrorMsg("Load Files failed " + e.Message);
                ViewModel.IsLoading = false;
                ViewModel.IsImageOpExecuting = false; 
                return false;
            }
        }

        // conversion steps for 8k or 4k SD
        private bool copy4KFiles(string filePath, string destinationPath, uint startID)
        {
            // The result becomes false if the generator fails, if any of the four parts fails to
            // convert, or if an exception is thrown.
            bool success = true;
                        
            try
            {
                int counter = 1; 

                uint currID;
                // changing to next higher ID available
                if (startID <= lastIDUsed)  currID = (uint)(lastIDUsed + 1);
                else currID = startID;

                // lastIDUsed = -1 marks a fresh range. For a uint startID, the comparison startID
                // <= -1 is always false, so currID is startID. The field is then set to 0 so that
                // later calls compare against a real ID.
                if (lastIDUsed == -1) lastIDUsed = 0;

                // The path is escaped so that it stays a single converter argument. The generator
                // order below is the same as in LoadConverterdImage.
                var inPath = Uri.EscapeUriString(filePath);

                if (Is8k2SIMode())
                {
                    success = runImageStoreApp("gen8K2SI " + inPath + " " + currID + " C:\\Images\\Temp") == 0;
                }
                else if (Is8kQuadMode())
                {
                    success = runImageStoreApp("gen8KSDQS " + inPath + " " + currID + " C:\\Images\\Temp") == 0;
                }
                else
                {
                    if (Is2SIMode())
                    {
                        success = runImageStoreApp("gen2SI " + inPath + " " + currID + " C:\\Images\\Temp") == 0;
                    }
                    else
                    {
                        success = runImageStoreApp("gen4k " + inPath + " " + currID + " C:\\Images\\Temp") == 0;
                    }
                }

                if (success) 
                {
                    string quadPath, fourKPath;

                    var ext = DetermineImageFileExt(filePath);
                    // save the four images with consecutive IDs
                    for (int i = 0; i < 4; i++)                    
                    {
                        // for each img
                        quadPath = "C:\\Images\\Temp\\" + currID.ToString("0000") + ext;
                        // The eif path is only a first guess. ConvertToCorrectFileExt updates it
                        // through ref to the file it actually wrote.
                        fourKPath = GetConvertedPathEif(filePath, currID);
                        bool converted = ConvertToCorrectFileExt(quadPath, ref fourKPath,
                            Path.GetFileNameWithoutExtension(filePath) + "-" + counter.ToString(), true);

                        counter++;
                        // A failed part marks the whole copy as failed, but currID still advances,
                        // so later parts keep their intended IDs.
                        if (!converted) success = false;

                        // Copy To local
                        if (converted)
                        {
                            String destExt = DetermineImageFileExt(fourKPath);
                            // The destination name is the four-digit ID plus the extension that
                            // was actually produced, for example 0012.eif.
                            string destPath = $"{destinationPath}\\{currID.ToString("0000")}{destExt}";

                            // The source path is rebuilt in the matching family, eif or isf, for
                            // this ID. Doubled backslashes are collapsed, so "D:\Out\" plus
                            // "\0012.eif" becomes "D:\Out\0012.eif".
                            if (destExt.ToLower().Contains("eif"))
                            {
                                fourKPath = GetConvertedPathEif(filePath, currID);
                                destPath = destPath.Replace("\\\\", "\\");
                            }                                
                            else
                            {
                                fourKPath = GetConvertedPathIsf(filePath, currID);
                                destPath = destPath.Replace("\\\\", "\\");
                            }                                   
                                                        
                            this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText +
                                        $" {currID.ToString("0000")}{destExt}....");
                            // The copy goes through the cache manager. Only the image is copied
                            // for these generated parts.
                            cacheManager.CopyFile(fourKPath, destPath);

                            // Note: no audio here for 4k/8k import
                        }

                        // inc counter
                        currID++;
                    }

                    // For example, startID 20 with lastIDUsed 23 copies to IDs 24 to 27 and leaves
                    // lastIDUsed at 27. When the generator fails, lastIDUsed is not updated.
                    lastIDUsed = (int)currID - 1;
                    
                }
            }
            catch (System.Exception e)
            {
                LogManager.LogException(e);
                ShowErrorMsg("Error Generating Quad Images " + e.Message);
                success = false;
            }
            return success;
        }

        private bool isMovie(string ext) 
        {
            // The extension test ignores case. Only .mov, .avi and .mp4 count as movies; .tga and
            // every other extension are handled as stills.
            return (ext.ToLower().Equals(".mov") || ext.ToLower().Equals(".avi") || ext.ToLower().Equals(".mp4"));
        }

        /// <summary>
        /// Copies the Images from LeftView to RightView for the pair ids.
        /// </summary>
        /// <param name="idPair"></param>
        private void CopyFiles(RangeIDPair pair)
        {
            // If a copy is being cancelled, no new copy is started.
            if (ImageStoreDelegationModel.Instance.IsCancellingCopy) return;


            // The pair list and both pane paths are read here, before the worker thread starts.
            List<IDPair> idPairs = GetProcessIDPair(pair); 
            string sourcePath = ViewModel.LeftBrowser.CurrentPath;
            string destinationPath = ViewModel.RightBrowser.CurrentPath;
            bool PNGChecked =  ImageConversion_Btn.IsChecked.Value;

            if (string.IsNullOrEmpty(destinationPath))
            {
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidDestPath").InnerText);
                return;
            }
            // Copying a folder onto itself with no ID offset would change nothing, so this returns
            // without any message.
            if (sourcePath.Equals(destinationPath) && pair.StartID == 0)
            {
                return;
            }

            // All the work runs on a new thread, so the page stays responsive while conversions
            // block.
            Thread t = new Thread(() =>
            {
                try
                {
                    // This takes the same lock as LoadConverterdImage, so a copy and a load never
                    // share C:\Images\Temp at the same moment.
                    lock (this)
                    {
                        ViewModel.IsImageOpExecuting = true; 

                        this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationStarted").InnerText);

                        // Update notices for the right pane are turned off for the whole batch.
                        // They are turned back on after the loop and in the catch.
                        ImageBrowserRight.SetImageUIRefuseUpdate(false, false); // turn off transaction notices

                        foreach (IDPair id in idPairs)
                        {
                            // The cancel flag is checked before each pair. Pairs already copied
                            // stay in place, and the rest are skipped.
                            if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                            {
                                this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/OperationCancelled").InnerText);
                                break;
                            }

                            // The source is looked up by FromID. An ID with no image in the left
                            // pane is skipped with no message.
                            IImageStoreItem srcImage = ImageBrowserLeft.FindImage(id.FromID);

                            if (srcImage != null)
                            {                               
                                bool success = true;
                                string destPath = string.Empty;
                                string path = srcImage.Path;
                                bool isCompatible = IsCorrectFileExt(path);

                                // get rid of any prexisting files
                                DeleteAllImageFilesIfPresentOnDisk(destinationPath, id.ToID);
                                
                                // There are three cases: a compatible file copied as it is, a
                                // compatible file exported as PNG or AVI, and a foreign format
                                // that is converted first.
                                if (isCompatible && !PNGChecked)
                                {
                                    var ext = DetermineImageFileExt(path);
                                    var extAudio = GetAssociatedAudioExt(path);
                                    destPath = $"{destinationPath}\\{id.ToID.ToString("0000")}{ext}";
                                    destPath = destPath.Replace("\\\\", "\\");
                                    this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText +
                                               $" {id.ToID.ToString("0000")}{ext}....");
                                    cacheManager.CopyFile(path, destPath);

                                    // Copy audio if exists
                                    string audioPath = path.Replace(ext, extAudio);
                                    // The audio path is found by swapping the extension in both
                                    // paths. It is copied only when the source reports audio.
                                    string audioDestPath = destPath.Replace(ext, extAudio);
                                    if (srcImage.HasAudio) 
                                    {
                                        cacheManager.CopyFile(audioPath, audioDestPath);
                                    }
                                }
                                else if (isCompatible & PNGChecked)
                                {
                                    // check if still or movie
                                    if (((IImageItem)srcImage).Type.Equals("S"))
                                    {
                                        // output PNG                                        
                                        destPath = $"{destinationPath}\\{id.ToID.ToString("0000")}{".png"}";
                                        // Stills (Type "S") export as NNNN.png, and anything else
                                        // exports as NNNN.avi. The doubled backslash is collapsed
                                        // as elsewhere.
                                        destPath = destPath.Replace("\\\\", "\\");
                                        this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText +
                                                   $" {id.ToID.ToString("0000")}.PNG....");
                                        
                                    }
                                    else
                                    {
                                        // output AVI                                        
                                        destPath = $"{destinationPath}\\{id.ToID.ToString("0000")}{".avi"}";
                                        destPath = destPath.Replace("\\\\", "\\");
                                        this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText +
                                                   $" {id.ToID.ToString("0000")}.AVI....");
                                    }
                                    // convert
                                    success = ConvertToCorrectFileExt(path, ref destPath, "---", false);           
                                    // else nuke it
                                    if (!success)
                                    {
                                        // If the export fails, any partial output at the
                                        // destination is deleted.
                                        if (File.Exists(destPath))
                                            File.Delete(destPath);
                                    }             
                                            
                                }
                                else if (!isCompatible)
                                {
                                    // external formats                                        
                                    string inPath = Uri.EscapeUriString(srcImage.Path);
                                    // Foreign formats are probed in the same way as in
                                    // LoadConverterdImage. A qualifying still is handed to
                                    // copy4KFiles to generate four parts.
                                    var success4k = runImageStoreApp("is4k " + inPath) == 0;
                                    var success8k = runImageStoreApp("is8k " + inPath) == 0;

                                    if (!Path.GetExtension(srcImage.Path).Equals(".tga") && !isMovie(Path.GetExtension(srcImage.Path)) && 
                                         (Is4kMode() & success4k || Is8kMode() & success8k))
                                    {
                                        // if destINation is this same store, need to revise the id
                                        success = copy4KFiles(srcImage.Path, destinationPath, id.ToID);
                                    }
                                    else
                                    {
                                        // 4k or def SDI
                                        uint cnvID = id.ToID;
                                        // changing to next higher ID available
                                        if (IsQuadLinkMode())
                                        {
                                            // In link mode, an ID at or below the last one used is
                                            // moved to the next free ID. For example, ToID 5 with
                                            // lastIDUsed 8 becomes 9, and lastIDUsed becomes 9.
                                            if (cnvID <= lastIDUsed) 
                                            {
                                                cnvID = (uint)(lastIDUsed + 1);
                                                lastIDUsed++;
                                            }                                           
                                        }

                                        // The default is the eif image with eaf audio. If the
                                        // converter produced an isf file, the pair switches to isf
                                        // and iaf.
                                        string convExt = ".eif";
                                        string aconvExt = ".eaf";
                                        string convertedPath = GetConvertedPathEif(srcImage.Path, cnvID); 
                                        success = ConvertToCorrectFileExt(srcImage.Path, ref convertedPath,
                                                                            cnvID.ToString("0000"), false);

                                        if (convertedPath.Contains(".isf"))
                                        {
                                            convExt = ".isf";
                                            aconvExt = ".iaf";
                                        }

                                        if (success) 
                                        {
                                            // for link mode view just the 4 for now
                                            if (IsQuadLinkMode() && splitSource)
                                            {
                                                // A split source is copied as numQuads parts at
                                                // consecutive IDs from cnvID. Each destination is
                                                // cleared first, and each converted part is deleted
                                                // after it is copied.
                                                for (uint i = 0; i < numQuads; i++)
                                                {
                                                    // delete destination images 1st
                                                    DeleteAllImageFilesIfPresentOnDisk(destinationPath, cnvID + i);

                                                    if (convertedPath.Contains(".eif"))
                                                        convertedPath = GetConvertedPathEif(srcImage.Path, cnvID + i);
                                                    else if (convertedPath.Contains(".isf"))
                                                        convertedPath = GetConvertedPathIsf(srcImage.Path, cnvID + i);

                                                    destPath = $"{destinationPath}\\{(cnvID + i).ToString("0000")}{convExt}";
                                                    destPath = destPath.Replace("\\\\", "\\");
                                                    this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText +
                                                                $" {(cnvID + i).ToString("0000")}{convExt}....");
                                                    // Each part is copied under its own four-digit ID.
                                                    // Its audio partner follows when the source reports
                                                    // audio.
                                                    cacheManager.CopyFile(convertedPath, destPath);

                                                    // Copy audio if exists
                                                    string palPath = convertedPath.Replace(convExt, aconvExt);
                                                    string paldestPath = destPath.Replace(convExt, aconvExt);
                                                    if (srcImage.HasAudio) 
                                                    {
                                                        cacheManager.CopyFile(palPath, paldestPath);
                                                    }

                                                    // delete cvts
                                                    FileFolderSystemHelper.DeleteFile(convertedPath);
                                                }// end for
                                            }
                                            else
                                            {
                                                // A source that is not split is copied once under
                                                // cnvID, and its converted temp file is then
                                                // deleted.
                                                destPath = $"{destinationPath}\\{cnvID.ToString("0000")}{convExt}";
                                                destPath = destPath.Replace("\\\\", "\\");
                                                this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText +
                                                            $" {cnvID.ToString("0000")}{convExt}....");
                                                cacheManager.CopyFile(convertedPath, destPath);

                                                // Copy audio if exists
                                                string palPath = convertedPath.Replace(convExt, aconvExt);
                                                string paldestPath = destPath.Replace(convExt, aconvExt);
                                                if (srcImage.HasAudio) 
                                                {
                                                    cacheManager.CopyFile(palPath, paldestPath);
                                                }

                                                // delete cvts
                                                FileFolderSystemHelper.DeleteFile(convertedPath);
                                            }
                                        }
                                    }

                                    // always clean up temp folder something all .cnv... .thm... and .jpg...
                                    DirectoryInfo di = new DirectoryInfo("C:\\Images\\Temp");
                                    // After every foreign-format item, the whole temp folder is
                                    // emptied. A file that cannot be deleted is logged and
                                    // reported, and the loop goes on to the next file.
                                    foreach (FileInfo file in di.GetFiles())
                                    {
                                        try
                                        {
                                            file.Delete();
                                        }
                                        catch (IOException e)
                                        {
                                            LogManager.LogException(e);
                                            ShowErrorMsg("Deleting temporary Files failed " + e.Message);
                                        }
                                    }
                                }// end if else-if

                                // splitSource is cleared after each item so that a split source
                                // does not affect the next one.
                                splitSource = false;

                                // A failure shows the conversion-error dialog with the source ID.
                                // On success, the completion message is shown and the browser is
                                // refreshed at the last destination path.
                                if (!success)
                                {
                                    ShowIgnoreAllOkCancelDlg($"{LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/ImageConversionError").InnerText}: {srcImage.ImageID}");
                                }
                                else
                                {
                                    this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationCompleted").InnerText);
                                    ImageBrowserRefresh(destPath);
                                }
                            }// end if (srcImage != null)                            
                        }// end foreach (IDPair id in idPairs)


                        // After the batch, notices are turned back on, the busy flag is cleared
                        // and the browsers get a full refresh.
                        ImageBrowserRight.SetImageUIRefuseUpdate(true, false);

                        ViewModel.IsImageOpExecuting = false; 
                        ImageBrowserRefresh(string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    ShowErrorMsg("Copy Files failed " + ex.Message);
                    ImageBrowserRight.SetImageUIRefuseUpdate(true, false);
                    ViewModel.IsImageOpExecuting = false;
                    // splitSource is also cleared on failure, so the next copy starts unsplit.
                    splitSource = false; 
                }
            });
            t.Start(); 
        }

        private List<RangeIDPair> GetRangePairs(string inputStr)
        {
            // The input is a comma-separated list of single IDs or from-to ranges. For example,
            // "3,10-12" gives the pairs 3→3 and 10→12.
            string[] arr = inputStr.Split(',');
            List<RangeIDPair> list = new List<RangeIDPair>();
            int i = 0;

            foreach (string s in arr)
            {
                RangeIDPair pair = new RangeIDPair();
                if (s.Contains("-"))
                {
                    string[] str = s.Split('-');                    
                    // A dangling dash such as "5-" leaves an empty second part, and Convert throws
                    // FormatException. A negative number throws OverflowException.
                    pair.FromID = Convert.ToUInt32(str[0]);
                    pair.ToID = Convert.ToUInt32(str[1]);
                }
                else
                {
                    pair.ToID = pair.FromID = Convert.ToUInt32(s);
                }

                // When the register checkbox is ticked, every pair gets the register offset.
                // Otherwise the offset is 0.
                pair.StartID = StartRegister_chkBox.IsChecked.Value ? GetRegOffset() : 0;
                // Parsing any entry resets the link-mode ID counter, so the next copy or load
                // starts from its requested IDs.
                lastIDUsed = -1; 
                list.Add(pair);
                i++;
            }

            return list; 
        }

        private static List<IDPair> GetProcessIDPair(RangeIDPair pair)
        {
            // Each ID in the range is expanded into a source/target pair, with target = source +
            // StartID. For example, 10-12 with StartID 100 gives 10→110, 11→111 and 12→112.
            bool quads = IsQuadLinkMode();
            List<IDPair> IDPairs = new List<IDPair>();
            // The pairs always come out in ascending source order, whichever way round the range
            // was typed.
            if (pair.FromID < pair.ToID)
            {

                for (UInt32 i = pair.FromID; i <= pair.ToID; i++)
                {
                    UInt32 newIDNum = i + pair.StartID;

                    // Targets above 8999 are dropped. In link mode the limit is 8996, so the four
                    // IDs of a set still end at 8999 or below.
                    if ((!quads && newIDNum <= 8999) ||  // IS limitation
                        (quads && newIDNum < (9000 - 3)))  // quad link mode 
                    {
                        IDPair tmpPair = new IDPair(i, i + pair.StartID);
                        IDPairs.Add(tmpPair);
                    }
                    
                }
            }
            else
            {
                // A reversed range, or a single ID where FromID equals ToID, comes through this
                // branch.
                for (UInt32 i = pair.ToID; i <= pair.FromID; i++)
                {
                    UInt32 newIDNum = i + pair.StartID;

                    if ((!quads && newIDNum <= 8999) ||  // IS limitation
                        (quads && newIDNum < (9000 - 3)))  // quad link mode  
                    {
                        IDPair tmpPair = new IDPair(i, i + pair.StartID);
                        IDPairs.Add(tmpPair);
                    }
                }
            }

            return IDPairs;
        }

        /// <summary>
        /// Helper method to show modal dialog boxes
        /// </summary>
        /// <param name="title"> Dialog title </param>
        /// <param name="message">Dialog message</param>
        /// <param name="messageBoxButton">Ok, Cancel etc</param>
        /// <param name="dialogBoxIcon">Which image (icon) to display in dialog box</param>
        /// <param name="fontSize">Message string font size</param>
        /// <returns></returns>
        private bool ShowDialogBox(string title, string message, MessageBoxButton messageBoxButton, DialogBoxIcon dialogBoxIcon, int? fontSize = null)
        {
            // Builds a modal Dialog_Box with the given buttons and icon. A font size is applied
            // only when one is passed.
            Dialog_Box newMessageBox = new Dialog_Box(title, message, messageBoxButton);
            newMessageBox.MMS_Icon = dialogBoxIcon;
            if (fontSize != null)
            {
                newMessageBox.messageTextBox.FontSize = Convert.ToDouble(fontSize);
            }

            // show over current windows (always MMS_Window)
            newMessageBox.Owner = Application.Current.MainWindow;
            // The dialog is owned by the main window and kept on top of other windows.
            newMessageBox.Topmost = true;

            newMessageBox.ShowDialog();

            // The dialog's IsAccepted value is returned after it has closed.
            return newMessageBox.IsAccepted;
        }

        private bool IsSourceAndDestPathIdentical(string src, string dest)
        {
            // Both paths must be non-empty and equal as exact, case-sensitive strings. Paths that
            // differ only in case count as different.
            if (!string.IsNullOrEmpty(src) && !string.IsNullOrEmpty(dest) && src.Equals(dest))
            {
                ShowDialogBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText,
                               LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/CopyFailDueDestFolderSameAsSrcFolder1").InnerText +
                               LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/CopyFailDueDestFolderSameAsSrcFolder2").InnerText,
                               MessageBoxButton.OK,
                               DialogBoxIcon.Error,
                               20);
                // Returns true only after the user has closed the modal error dialog. Callers use
                // true to stop the copy.
                return true;
            }
            else return false;
        }
    }
}
