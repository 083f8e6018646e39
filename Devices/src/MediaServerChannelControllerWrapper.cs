using System.Net;
using System.Collections.Generic;
using MediaServerChannelController;
using System;
using System.Windows;
using System.Xml;
using System.Diagnostics;
using CsLib;

using LogNut;

using MediaServerChannelControllerGlobals;

/**
 * This wrapper class wraps the CPL's MediaServerChannelController class.
 */
public class MediaServerChannelControllerWrapper
{

    private NetK2ChannelController controller;

    public MediaServerChannelControllerWrapper(String appName, String server)
    {
        try
        {
            // Defaults are used only when the registry holds no value. They are then written back,
            // so the registry keeps the values used from the first run on.
            string username = "movie";
            string pass = "VIDEO_SERVER_PASSWORD";
            // A stored non-null value always wins over the default and is read through ToString.
            Object s = CsLib.GvRegistry.VideoStorageServerAccessUsername;
            if (s == null)
            {
                CsLib.GvRegistry.VideoStorageServerAccessUsername = username;
            }
            else
            {
                username = s.ToString();
            }
            s = CsLib.GvRegistry.VideoStorageServerAccessPassword;
            if (s == null)
            {
                CsLib.GvRegistry.VideoStorageServerAccessPassword = pass;
            }
            else
            {
                pass = s.ToString();
            }
            // The client name is the host name followed by a GUID in "N" form, which is 32 hex
            // digits with no hyphens. Each wrapper instance therefore registers under a distinct
            // name, even when several run on the same host.
            controller = new NetK2ChannelController(appName, Dns.GetHostName() + Guid.NewGuid().ToString("N"), username, pass);
            TCSTD.SetDefault(false, false, false);
        }
        catch (Exception e)
        {   
            LogNut.LogManager.LogException(e); 
        }
    } 

    public bool Connect(String server)
    {
        // Failures are reported as false rather than thrown, so callers can tell a refused
        // connection from an exception only through the trace output.
        try
        {
            // Calls made through the MediaServerChannelController cast bind to that type's member.
            // This matters wherever the derived controller declares a member with the same
            // signature.
            if (!((MediaServerChannelController.MediaServerChannelController)controller).OpenConnection(server))
            {
                return false;
            }
            return true;
        }
        catch (Exception e)
        {
            Trace.WriteLine("Failed to connect to media server. Exception = " + e.Message);
            return false;
        }

    }
    /// <summary>
    /// Always reports true, whatever CloseConnection did.
    /// </summary>
    public bool Disconnect()
    { 
        ((MediaServerChannelController.MediaServerChannelController)controller).CloseConnection();
        return true;
    }


    public bool Trimclip(string strClipName, int nMarkIn, int nMarkOut)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).TrimClip(strClipName, nMarkIn, nMarkOut);
    }

    /// <summary>
    /// This method is used to check to see connection to itself is up.
    /// </summary>
    public bool IsConnected()
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).IsConnected();
    }

    public bool GetCurrentVolumeBin(out string strVol, out string strBin)
    {
        return controller.GetCurrentVolumeBin(out strVol, out strBin);
    }
    public bool GetThumbnail(string uri, out Object clipProp)
    {
        return controller.GetThumbnail(uri, out clipProp);
    }

    public bool GetClipAttributes(String strClip, out SClipAttributes sClipAttr)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).GetClipAttributes(strClip, out sClipAttr);
    } 
    public bool GetStringClipLength(string strClip, out string strClipLength)
    {
        return (controller.GetStringClipLength(strClip, out strClipLength));
    }
    public bool CreateBin(string strBin)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).CreateBin(strBin);
    }
    public bool RenameBin(string strBin, string strNewBinName)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).RenameBin(strBin, strNewBinName);
    }

    /// <param name="strBin">strBin variable has to contain full path of the bin like local:///{4636EF69-2C62-11e1-9CF8-08002BE132DB}/MyVideos
    ///</param>
    public bool DeleteBin(string strBin)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).DeleteBin(strBin);
    }
    public bool RenameClip(string strClip, string strNewClipName)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).RenameClip(strClip, strNewClipName);
    }
    public bool TrimClip(String strClip, int nMarkIn, int nMarkOut)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).TrimClip(strClip, nMarkIn, nMarkOut);
    }

/**
 * Usually creates a sub clip on the same storage
 */

    public bool CreateSubclip(string strClip, string newStrClip, int nMarkIn, int nMarkOut)
    {
        // returns new clip name
         if (controller.CreateSubclip(strClip, newStrClip, nMarkIn, nMarkOut) == "")
             return false;

         return true;
    }

    private bool GetCurrentClipStartTime(string strClip, out int nStartTime)
    {
        // The out value is reset to 0 before the call, so a failed lookup still leaves a defined
        // value.
        nStartTime = 0;

        if (controller.GetIntClipStartTime(strClip, out nStartTime) == false)
        return false;

        return true;
    }

    private bool GetCurrentClipEndTime(string strClip, out int nEndTime)
    {
        nEndTime = 0;
        
        if (controller.GetIntClipEndTime(strClip, out nEndTime) == false)
        return false;

        return true;
    }

    public bool GetCurrentClipMarkIn(string strClip, out int nMarkIn)
    {
        nMarkIn = 0;

        if (controller.GetIntClipMarkIn(strClip, out nMarkIn) == false)
        return false;

        return true;
    }

    public bool GetCurrentClipMarkOut(string strClip, out int nMarkOut)
    {
        nMarkOut = 0;

        if (controller.GetIntClipMarkOut(strClip, out nMarkOut) == false)
        return false;

        return true;
    }

    public bool CreateThumbnail(String strClip, int nThumbnailMark)
    {
        return (controller.CreateThumbnail(strClip, nThumbnailMark));
    }
    
    
    public bool CreateJoinClip(string strClip1, string strClip2, string newStrClip)
    {
        return controller.CreateJoinClip(strClip1, strClip2, newStrClip);
    }

    /// <summary>
    /// This method returns a value based on whether or not clips exists in a server.
    /// If it does not exists it returns false.
    /// </summary>
    public bool IsClipExist(string strClip)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).IsClipExist(strClip);
    }
    

    public bool DeleteClip(String strClip)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).DeleteClip(strClip);
    }

    /// <summary>
    /// This method asynchronously Initiate media consolidation of the clip identified by the
    /// specified clip URI. A unique cookie identifying the asynchronous object is returned immediately. 
    /// </summary>
    public int StartMediaConsolidation(String strClip)
    {
        return controller.StartMediaConsolidation(strClip);
        
    }


    /// <summary>
    /// This method is used complete the media consolidation.
    /// </summary>
    public void CompleteMediaConsolidation(int cookie)
    {
        controller.CompleteMediaConsolidation(cookie);
    }

    /// <summary>
    /// This method gets Async Media Consolidation Status
    /// </summary>
    public bool GetAsyncOperationStatus(int cookie, out int percentage, out int errorCount)
    {
        return controller.GetAsyncOperationStatus(cookie, out percentage, out errorCount);
    }


 
    /// <summary>
    /// This method consolidates a clip using DeleteClipConsolidate of the Raw Api library
    /// DeleteClipConsolidate is used to consolidate a clip. Consolidation is the process of
    /// removing all the unnecessary data from a clip. The result is a source-only clip with
    /// only the source essence data, source timeline data, and companion data. The
    /// consolidation process may take several minutes to complete if the clip is large.
    /// </summary>
    public bool DeleteClipConsolidate(string strClip, out object errList, out object errUriList, out Exception exception)
    {
        return controller.DeleteClipConsolidate(strClip, out errList, out errUriList, out exception);
    }

    public int GetAllBins(out List<string> allBins)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).GetAllBins(out allBins);
    }

    public int GetAllClips(out List<string> arClips, string strBin)
    {
        return ((MediaServerChannelController.MediaServerChannelController)controller).GetAllClips(out arClips, strBin);
    }

    public String GetLocalStorageMedia()
    {
        return (controller.GetLocalStorageMedia());
    }

    /// <summary>
    /// This method will get the current video reference on the server
    /// Value can be Internal or External
    /// </summary>
    public String GetVideoRefStandard()
    {
        return (controller.GetVideoReference());
    }

    public bool ExportClip(string summitName, string summitClipPath, string shareClipUNC, out int token)
    {
        return (controller.ExportClip(summitName, summitClipPath, shareClipUNC, out token));
    }

    public bool ImportClip(string summitName, string summitClipPath, string shareClipUNC, out int token)
    {
        return (controller.ImportClip(summitName, summitClipPath, shareClipUNC, out token));
    }

    public bool IsBinExist(String strBin)
    {
        return (((MediaServerChannelController.MediaServerChannelController)controller).IsBinExist(strBin));
    }

    public bool MoveClip(String strClip, String strNewClip)
    {
        return (((MediaServerChannelController.MediaServerChannelController)controller).MoveClip(strClip, strNewClip));
    }

    /// <summary>
    /// This method will Checks the status of a prior requested file transfer.
    /// </summary>
    public bool CheckTransferStatus(int token, out float percentage, out XfrOpState xfrState, out int errorCode)
    {
        return (controller.CheckTransferStatus(token, out percentage, out xfrState, out errorCode));
    }



    public bool GetClipsProperties(String strVol, String strBin, out Object clipProp)
    {
        return (((MediaServerChannelController.MediaServerChannelController)controller).GetClipsProperties(strVol, strBin, out clipProp));
    }

    /// <summary>
    /// This a method track for a clip, it will add a sound track on channel 1/2 for the current player channels sound track down.
    /// </summary>
    public bool AddAudioTrack(String strClip, String strClipToAdd, int nMarkIn, int nMarkOut, int nOffset)
    {
        return (controller.AddAudioTrack(strClip, strClipToAdd, nMarkIn, nMarkOut, nOffset));
    }

    /// <summary>
    /// This method will remove all audio tracks from a clip.
    /// </summary>
    public bool RemoveAllAudioTracks(String strClip)
    {
        return (controller.RemoveAllAudioTracks(strClip));
    }
    

    /// <summary>
    /// This method adds a key track to an existing clip.
    /// </summary>
    public bool AddKeyTrack(string strClip, string strClipToAdd, int nMarkIn, int nMarkOut, int nOffset)
    {
        return (controller.AddKeyTrack(strClip, strClipToAdd, nMarkIn, nMarkOut, nOffset));
    }

    /// <summary>
    /// This method removes a key track from a clip.
    /// </summary>
    public bool RemoveKeyTrack(string strClip)
    {
        return (controller.RemoveKeyTrack(strClip));
    }

    /// <summary>
    /// This method returns the size of a clip in kilobytes.
    /// </summary>
    public int GetClipSize(string strClip)
    {
        return controller.GetClipSize(strClip);
    }

    /// <summary>
    /// This method loads a clip into the specified channel's current local storage.
    /// </summary>
    public bool Load(int chanIndex, string strClip)
    {
        return (controller.Load(chanIndex, strClip));
    }

    /// <summary>
    /// This method Ejects the clip in the specified playout channel.
    /// </summary>
    public bool Eject(int chanIndex)
    {
        return (controller.Eject(chanIndex));
    }

    /// <summary>
    /// This method sets channel to FastCue mode for trimming.
    /// </summary>
    public bool SetChannelToFastCue(int chanIndex)
    {
        return (controller.SetChannelToFastCue(chanIndex));
    }

    /// <summary>
    /// This method will set channel to default mode.
    /// Player ch: stops / ejects, disable the timeline and if there was still media loaded, then it will go into thumbnail mode.
    /// Recorder ch: stop any I/O operation
    /// </summary>
    public bool SetChannelToDefault(int chanIndex)
    {
        return (controller.SetChannelToDefault(chanIndex));
    }

    /// <summary>
    /// This method will set channel to play mode (timeline based, or thumbnail)
    /// </summary>
    public bool SetChannelToPlayer(int chanIndex)
    {
        return (controller.SetChannelToPlayer(chanIndex));
    }

    /// <summary>
    /// This method will set channel to record mode (transport disabled)
    /// </summary>
    public bool SetChannelToRecorder(int chanIndex)
    {
        return (controller.SetChannelToRecorder(chanIndex));
    }

    /// <summary>
    /// This method will get reference present status on the channel, all the external references and ANC time code as one value.
    /// </summary>
    public bool GetReferencePresentStatus(int chanIndex, out bool status)
    {
        return (controller.GetReferencePresentStatus(chanIndex, out status));
    }

    /// <summary>
    /// This method will get the reference lock status of the channel.
    /// </summary>
    public bool GetReferenceLockedStatus(int chanIndex, out bool status)
    {
        return (controller.GetReferenceLockedStatus(chanIndex, out status));
    }

    public bool GetANCVITCPresentStatus(int chanIndex, out bool status)
    {
        return (controller.GetANCVITCPresentStatus(chanIndex, out status));
    }

    public bool GetANCLTCPresentStatus(int chanIndex, out bool status)
    {
        return (controller.GetANCLTCPresentStatus(chanIndex, out status));
    }

    /// <summary>
    /// This method will get the respective ratio as "none", "CropHalf" or "Squeeze".
    /// </summary>
    public string GetAspectRatioConversionMode(int chanIndex)
    {
        return controller.GetAspectRatioConversionMode(chanIndex);
    }

    public string GetStillPlayMode(int chanIndex)
    {
        return controller.GetStillPlayMode(chanIndex);
    }

    /// <summary>
    /// This method returns a test mode of the channel.
    /// </summary>
    public string GetTestMode(int chanIndex)
    {
        return controller.GetTestMode(chanIndex);
    }

    /// <summary>
    /// This method will set the aspect ratio using the String values, "None", "Crop","Squeeze"
    /// </summary>
    public bool SetAspectRatioConversionMode(int chanIndex, string aspectRatioConversionMode)
    {
        return (controller.SetAspectRatioConversionMode(chanIndex, aspectRatioConversionMode));
    }

    /// <summary>
    /// This method will set still play mode for the respectie channel.
    /// </summary>
    public bool SetStillPlayMode(int chanIndex, string stillPlayMode)
    {
        return (controller.SetStillPlayMode(chanIndex, stillPlayMode));
    }

    /// <summary>
    /// This method will set the test mode to Bars, Noise or Off.
    /// </summary>
    public bool SetTestMode(int chanIndex, string testMode)
    {
        return (controller.SetTestMode(chanIndex, testMode));
    }

    public int GetVITCLine1(int chanIndex)
    {
        return controller.GetVITCLine1(chanIndex);
    }
    public int GetVITCLine2(int chanIndex)
    {
        return controller.GetVITCLine2(chanIndex);
    }
    public int GetVideoSampleOffset(int chanIndex)
    {
        return controller.GetVideoSampleOffset(chanIndex);
    }
    public int GetVideoLineOffset(int chanIndex)
    {
        return controller.GetVideoLineOffset(chanIndex);
    }

    public bool SetVITCLine1(int chanIndex, int vitcLine1)
    {
        return (controller.SetVITCLine1(chanIndex, vitcLine1));
    }

    public bool SetVITCLine2(int chanIndex, int vitcLine2)
    {
        return (controller.SetVITCLine2(chanIndex, vitcLine2));
    }

    public bool SetVideoSampleOffset(int chanIndex, int sampleOffset)
    {
        return (controller.SetVideoSampleOffset(chanIndex, sampleOffset));
    }

    public bool SetVideoLineOffset(int chanIndex, int lineOffset)
    {
        return (controller.SetVideoLineOffset(chanIndex, lineOffset));
    }

    public bool GetTimecodeSource(int chanIndex, out ETimerMode timerMode)
    {
        return controller.GetTimecodeSource(chanIndex, out timerMode);
    }

    public bool GetLTCTimecodeSource(int chanIndex, out ELTCTimerMode timerMode)
    {
        return controller.GetLTCTimecodeSource(chanIndex, out timerMode);
    }

    /// <summary>
    /// This method will set the timer mode of the channel to the following values.
    /// Internal Master, External Master, Recorded or Incoming (inpoint).
    /// </summary>
    public bool SetTimecodeSource(int chanIndex, ETimerMode timerMode)
    {
        return controller.SetTimecodeSource(chanIndex, timerMode);
    }

    public bool SetLTCTimecodeSource(int chanIndex, ELTCTimerMode timerMode)
    {
        return controller.SetLTCTimecodeSource(chanIndex, timerMode);
    }
    /// <summary>
    /// This method sets the EEMode of the channel to true or false.
    /// </summary>
    public bool SetEEMode(int chanIndex, bool bOn)
    {
        return (controller.SetEEMode(chanIndex, bOn));
    }

    /// <summary>
    /// This method gets the VideoInput format for a channel
    /// </summary>
    public string GetVideoInputFormat(int chanIndex)
    {
        return controller.GetVideoInputFormat(chanIndex);
    }

    /// <summary>
    /// This method will set the Video input format for the respective channel.
    /// </summary>
    public bool SetVideoInputFormat(int chanIndex, string videoInputFormat)
    {
        return (controller.SetVideoInputFormat(chanIndex, videoInputFormat));
    }

    /// <summary>
    ///  This method returns a false unless PAL format is founf for a channel.
    /// </summary>
    public bool HasInputFormatPAL(int chanIndex)
    {
        return controller.HasInputFormatPAL(chanIndex);
    }

    /// <summary>
    /// This method will get 720p capability of the current player.
    /// </summary>
    public bool HasInputFormat720p(int chanIndex)
    {
        return controller.HasInputFormat720p(chanIndex);
    }
    /// <summary>
    /// This method will get 1080i capability of the current player.
    /// </summary>
    public bool HasInputFormat1080i(int chanIndex)
    {
        return controller.HasInputFormat1080i(chanIndex);
    }

    /// <summary>
    ///  This method will get 1080p capability of the current player.
    /// </summary>
    public bool HasInputFormat1080p(int chanIndex)
    {
        return controller.HasInputFormat1080p(chanIndex);
    }

    public bool HasOutputFormatPAL(int chanIndex)
    {
        return controller.HasOutputFormatPAL(chanIndex);
    }

    public bool HasOutputFormat720p(int chanIndex)
    {
        return controller.HasOutputFormat720p(chanIndex);
    }

    public bool HasOutputFormat1080i(int chanIndex)
    {
        return controller.HasOutputFormat1080i(chanIndex);
    }

    public bool HasOutputFormat1080p(int chanIndex)
    {
        return controller.HasOutputFormat1080p(chanIndex);
    }

    public bool HasVideoOutputInterpolation(int chanIndex)
    {
        return controller.HasVideoOutputInterpolation(chanIndex);
    }

    /// <summary>
    ///  This method gets the compression format on the channel.
    /// </summary>
    public string GetCompressionFormat(int chanIndex)
    {
        return controller.GetCompressionFormat(chanIndex);
    }

    /// <summary>
    /// This method will set the channel to MPEG2 or Uncompressed with or without edit VANC or none.
    /// </summary>
    public bool SetCompressionFormat(int chanIndex, string compressionFormat)
    {
        return controller.SetCompressionFormat(chanIndex, compressionFormat);
    }

    /// <summary>
    ///  This method gets the timer mode on the chanel.
    /// </summary>
    public string GetTimerMode(int chanIndex)
    {
        return controller.GetTimerMode(chanIndex);
    }

    /// <summary>
    ///  This method will set the timer mode using the String (". "Internal Master", "External Master", "Recorded" or "Incoming (inpoint)".)
    /// </summary>
    public bool SetTimerMode(int chanIndex, string timerMode)
    {
        return controller.SetTimerMode(chanIndex, timerMode);
    }

    /// <summary>
    /// This method will get the current timecode input for the specified channel.
    /// </summary>
    public string GetCurrentTcInput(int chanIndex)
    {
        return controller.GetCurrentTcInput(chanIndex);
    }

    /// <summary>
    /// This method will Set the current timecode input for the specified channel. ("LTC","Internal","Disable","VITC", "System 1" or "System2")
    /// </summary>
    public bool SetCurrentTcInput(int chanIndex, string currentTCInput)
    {
        return controller.SetCurrentTcInput(chanIndex, currentTCInput);
    }

    /// <summary>
    /// This method will get the audio or video mode for the channel.
    /// </summary>
    public string GetGeneratorMode(int chanIndex)
    {
        return controller.GetGeneratorMode(chanIndex);
    }

    /// <summary>
    /// This method will set the Audio or video mode for the channel.
    /// </summary>
    public bool SetGeneratorMode(int chanIndex, string genMode)
    {
        return controller.SetGeneratorMode(chanIndex, genMode);
    }

    /// <summary>
    /// This method will get either 1,2 or 5 "Fields" per recording for the channel.
    /// </summary>
    public string GetFieldPerRiff(int chanIndex)
    {
        return controller.GetFieldPerRiff(chanIndex);
    }

    /// <summary>
    /// This method will set either 1,2 or 5 "fields" for the channel.
    /// </summary>
    public bool SetFieldPerRiff(int chanIndex, string fieldsPerRiff)
    {
        return controller.SetFieldPerRiff(chanIndex, fieldsPerRiff);
    }

    /// <summary>
    /// This method will determine whether the anc data is assigned to echannel or not.
    /// </summary>
    public bool GetAncDataAssigned(int chanIndex)
    {
        return controller.GetAncDataAssigned(chanIndex);
    }

    /// <summary>
    /// This method will assign the anc data to a channel. 
    /// </summary>
    public bool SetAncDataAssigned(int chanIndex, bool assigned)
    {
        return controller.SetAncDataAssigned(chanIndex, assigned);
    }

    /// <summary>
    /// This method gets the Channel type such as HD SDI, SD SDI or SDIAndIP
    /// </summary>
    public string GetChannelType(int chanIndex)
    {
        return controller.GetChannelType(chanIndex);
    }

    /// <summary>
    /// This method can set the channel type using the string values such as HDSdi, SdSdi or SdiAndIP
    /// </summary>
    public bool SetChannelType(int chanIndex, string channelType)
    {
        return controller.SetChannelType(chanIndex, channelType);
    }

    public string GetChannelDef(int chanIndex)
    {
        return controller.GetChannelDef(chanIndex);
    }

    public bool SetChannelDef(int chanIndex, string channelDef)
    {
        return controller.SetChannelDef(chanIndex, channelDef);
    }

    public string GetMPEGChromaFormat(int chanIndex)
    {
        return controller.GetMPEGChromaFormat(chanIndex);
    }

    public bool SetMPEGChromaFormat(int chanIndex, string chromaFormat)
    {
        return controller.SetMPEGChromaFormat(chanIndex, chromaFormat);
    }

    public string GetMPEGDataRate(int chanIndex)
    {
        return controller.GetMPEGDataRate(chanIndex);
    }

    public bool SetMPEGDataRate(int chanIndex, string dataRate)
    {
        return controller.SetMPEGDataRate(chanIndex, dataRate);
    }

    public string GetAVCIDataRate(int chanIndex)
    {
        return controller.GetAVCIDataRate(chanIndex);
    }

    public bool SetAVCIDataRate(int chanIndex, string dataRate)
    {
        return controller.SetAVCIDataRate(chanIndex, dataRate);
    }

    public bool SetAVCICompressionFormat(int chanIndex, string compressionFormat)
    {
        return controller.SetAVCICompressionFormat(chanIndex, compressionFormat);
    }

    public string GetDefaultAfd(int chanIndex)
    {
        return controller.GetDefaultAfd(chanIndex);
    }

    public bool SetDefaultAfd(int chanIndex, string defaultAfd)
    {
        return controller.SetDefaultAfd(chanIndex, defaultAfd);
    }

    public string GetDefaultAfdHd(int chanIndex)
    {
        return controller.GetDefaultAfdHd(chanIndex);
    }

    public bool SetDefaultAfdHd(int chanIndex, string defaultAfdHd)
    {
        return controller.SetDefaultAfdHd(chanIndex, defaultAfdHd);
    }

    public String GetVideoOutputFormat(int chanIndex)
    {
        return controller.GetVideoOutputFormat(chanIndex);
    }

    public bool SetVideoOutputFormat(int chanIndex, String videoOutputFormat)
    {
        return controller.SetVideoOutputFormat(chanIndex, videoOutputFormat);
    }

    public String GetHDComponentType(int chanIndex)
    {
        return controller.GetHDComponentType(chanIndex);
    }

    public bool SetHDComponentType(int chanIndex, String hdComponentType)
    {
        return controller.SetHDComponentType(chanIndex, hdComponentType);
    }

    public int GetVideoFieldOffset(int chanIndex)
    {
        return controller.GetVideoFieldOffset(chanIndex);
    }

    public bool SetVideoFieldOffset(int chanIndex, int videoFieldOffset)
    {
        return controller.SetVideoFieldOffset(chanIndex, videoFieldOffset);
    }

    public int GetVideoSubpixelOffset(int chanIndex)
    {
        return controller.GetVideoSubpixelOffset(chanIndex);
    }

    public bool SetVideoSubpixelOffset(int chanIndex, int videoSubpixelOffset)
    {
        return controller.SetVideoSubpixelOffset(chanIndex, videoSubpixelOffset);
    }

    public bool SetAudioTestMode(int chanIndex, String testMode)
    {
        return controller.SetAudioTestMode(chanIndex, testMode);
    }

    public bool GetChannelOfflineStatus(int chanIndex, out bool status)
    {
        return controller.GetChannelOfflineStatus(chanIndex, out status);
    }

    /// <summary>
    ///  This method determines the maximum data rate for MPEG format.
    /// </summary>
    public Int64 GetMaxMpegDataRate(int m_lChanIndex)
    {
        return controller.GetMaxMpegDataRate(m_lChanIndex);
    }

    public Int64 GetMaxSDDataRate(int m_lChanIndex)
    {
        return controller.GetMaxSDDataRate(m_lChanIndex);
    }

    public String GetXdcamDataRate(int m_lChanIndex)
    {
        return (controller.GetXdcamDataRate(m_lChanIndex));
    }


    public bool SetXdcamDataRate(int m_lChanIndex, String dataRate)
    {
        return (controller.SetXdcamDataRate(m_lChanIndex, dataRate));
    }

    public XmlNode GetVideoCodecComponent(int m_lChanIndex)
    {
        return (controller.GetVideoCodecComponent(m_lChanIndex));
    }

    public XmlNodeList GetSloMoRecorderNodeList(int m_lChanIndex)
    {
        return (controller.GetSloMoRecorderNodeList(m_lChanIndex));
    }

    public XmlNodeList GetCamKeyFillPlayerRecorderNodeList(int m_lChanIndex)
    {
        return (controller.GetCamKeyFillPlayerRecorderNodeList(m_lChanIndex));
    }

    /// <summary>
    /// This method converts duration to Pal timecode format.
    /// </summary>
    public static string PalTimecodeConverter(int duration)
    {
        int hh = duration / 180000; //60 minutes * 60 seconds * 50 fields

        int mm = (duration % 180000) / 3000; //60 seconds * 50 fields
        int ss = ((duration % 180000) % 3000) / 50; //one second has 50 fields
        // Frames are fields divided by 2 with truncation, so an odd leftover field is dropped. For
        // example, 51 gives "00:00:01.00".
        int ff = ((duration % 180000) % 3000 % 50) / 2; //one frame has 2 fields

        // The hours value is only padded to two digits. Durations of 100 hours or more produce a
        // longer string than PalTimecodeDecoder can parse.
        string timecode = hh.ToString("D2") + ":" + mm.ToString("D2") + ":" + ss.ToString("D2") + "." + ff.ToString("D2");
        return timecode;
    }

    /// <summary>
    /// This method converts duration to Ntsc timecode format.
    /// </summary>
    public static string NtscTimecodeConverter(int duration)
    {
        // The multiply by 1000 and the division by 60000d cancel, so this is duration / 216000,
        // truncated by the int cast.
        int hh = (int)(duration * 1000 / (60 * 60 * 60000d));

        int leftOver = (int)(duration - ((hh * 60 * 60 * 60) * 1000 / 1000d));
        int mm = (int)(leftOver * 1000 / (60 * 60 * 1000d));

        // The remainder drops to under 3600 fields, which leaves only seconds and fields.
        leftOver = (int)(leftOver - (mm * 60 * 60 * 1000) / 1000d);

        int ss = (int)(leftOver * 1000 / (60 * 1000d));
        // As in the PAL converter, frames are half the remaining fields, so an odd field is lost.
        int ff = (int)(leftOver - ss * 60 * 1000 / 1000d) / 2;

        string timecode = hh.ToString("D2") + ":" + mm.ToString("D2") + ":" + ss.ToString("D2") + "." + ff.ToString("D2");
        return timecode;
    }

    public static int PalTimecodeDecoder(string timecode)
    {
        string hourse = timecode.Substring(0, 2);
        string mins = timecode.Substring(3, 2);
        string secs = timecode.Substring(6, 2);
        string fields = timecode.Substring(9, 2);

        // This is the inverse of PalTimecodeConverter at 50 fields per second, with frames times
        // 2. "01:01:01.01" gives 180000 + 3000 + 50 + 2 = 183052. The result is always even, so an
        // odd duration round-trips to one less.
        int decoded = (Convert.ToInt32(hourse) * 180000) + (Convert.ToInt32(mins) * 3000) + (Convert.ToInt32(secs) * 50) + (Convert.ToInt32(fields) * 2);

        secs = null;
        hourse = null;
        fields = null;
        mins = null;

        return decoded;
    }

    public static int NtscTimecodeDecoder(string timecode)
    {
        string hourse = timecode.Substring(0, 2);
        string mins = timecode.Substring(3, 2);
        string secs = timecode.Substring(6, 2);
        string fields = timecode.Substring(9, 2);

        // Each unit is reduced to fields at 60 per second: an hour is 216000, a minute 3600 and a
        // second 60. The factors of 1000 cancel out.
        double hourseToFields = ((Convert.ToDouble(hourse) * 60 * 60 * 60000) / 1000d);
        double minsToFields = ((Convert.ToDouble(mins) * 60 * 60 * 1000) / 1000d);
        double secsToFields = ((Convert.ToDouble(secs) * 60 * 1000d) / 1000d);

        double fieldsToFields = Convert.ToDouble(fields) * 2;

        // "01:01:02.01" gives 216000 + 3600 + 120 + 2 = 219722. Convert.ToInt32 rounds the double
        // sum, although here every part is a whole number.
        int decoded = Convert.ToInt32(hourseToFields + minsToFields + secsToFields + fieldsToFields);

        secs = null;
        hourse = null;
        fields = null;
        mins = null;

        return decoded;
    }
    /// <summary>
    /// This method will abort a clip transfer in progress.
    /// </summary>
    public bool AbortClipTransfer(int token)
    {
        return controller.AbortClipTransfer(token);
    }

    public bool IsClipExist(string strClip, bool showException)
    {
        return controller.IsClipExist(strClip, showException);
    }

    public bool InvokeRenameBin(string oldURI, string newBin, out Object errList, out Object errUriList)
    {
        return controller.InvokeRenameBin(oldURI, newBin, out errList, out errUriList);
    }

    /// <summary>
    /// This method will remove a specific transfer in the server queue.
    /// </summary>
    public bool RemoveQueuedClipTransfer(int token)
    {
        return controller.RemoveQueuedClipTransfer(token);
    }

    /// <summary>
    /// This method will copy a clip...  This works well when the server does have enough space.
    /// </summary>
    public bool CopyClip(string strClip, string strNewClip)
    {
        return controller.CopyClip(strClip, strNewClip);
    }

    /// <summary>
    /// This method will set the xml data to its respective model.
    /// 
    /// There are three APIs to be called in order to successfully set the data.
    /// GetConfigXml()
    /// After obtaining XML data from above API, it must be modified pertaining to the values that needs to be updated.
    /// ValidateConfigXml()
    /// If there is an error in XML data while trying to update the domain, then exception will be thrown.  It will be handled accordingly. 
    /// SetConfigXml().
    /// 
    /// System must be restarted in order to take the updated XML data into affect.
    /// 
    /// </summary>
    public bool SetConfigXml(string xmlData)
    {
        return controller.SetConfigXml(xmlData);
    }

    /// <summary>
    /// This method will validate the respective XML data.
    /// </summary>
    public bool ValidateConfigXml(string xmlData)
    {
        return controller.ValidateConfigXml(xmlData);
    }

    /// <summary>
    /// This method will get the system model of the server.
    /// </summary>
    public string GetSystemModel()
    {
        return controller.GetSystemModel();
    }

    /// <summary>
    /// This method will Restart application services cleanly and initiate an application
    /// service shutdown/startup that can take an extended period of time.
    /// </summary>
    public bool SystemRestart()
    {
        return controller.SystemRestart();
    }

    /// <summary>
    /// This method will get information corresponding to current player's default state.
    /// </summary>
    public bool IsChannelDefault(int chanIndex)
    {
        return controller.IsChannelDefault(chanIndex);
    }

    public bool IsChannelPlayer(int chanIndex)
    {
        return controller.IsChannelPlayer(chanIndex);
    }

    /// <summary>
    /// This method will get information corresponding to current player's record state.
    /// </summary>
    public bool IsChannelRecorder(int chanIndex)
    {
        return controller.IsChannelRecorder(chanIndex);
    }

    /// <summary>
    /// This method allows thumbnail creation for the clip.
    /// </summary>
    public bool CreateThumbnail(string strClip, TC tcThumbnailMark)
    {
        return controller.CreateThumbnail(strClip, tcThumbnailMark);
    }

    public bool TrimClip(string strClip, TC tcMarkIn, TC tcMarkOut)
    {
        return controller.TrimClip(strClip, tcMarkIn, tcMarkOut);
    }

    /// <summary>
    /// This method will create a sub clip with time code..
    /// </summary>
    public bool CreateSubclip(string strClip, string newStrClip, TC tcMarkIn, TC tcMarkOut)
    {
        // Failure is signalled the same way as in the frame-count overload. Only an empty returned
        // name counts as failure.
        if (controller.CreateSubclip(strClip, newStrClip, tcMarkIn, tcMarkOut) == "")
            return false;

        return true;
    }

    public bool AddAudioTrack(string strClip, string strClipToAdd, TC tcMarkIn, int tcMarkOut, TC tcOffset)
    {
        return controller.AddAudioTrack(strClip, strClipToAdd, tcMarkIn, tcMarkOut, tcOffset);
    }

    public bool AddKeyTrack(string strClip, string strClipToAdd, TC tcMarkIn, int tcMarkOut, TC tcOffset)
    {
        return controller.AddKeyTrack(strClip, strClipToAdd, tcMarkIn, tcMarkOut, tcOffset);
    }

    /// <summary>
    /// This method checks if the AppServer is suspended.
    /// </summary>
    public bool IsAppServerSuspended()
    {
        return controller.IsAppServerSuspended();
    }

    /// <summary>
    /// This method checks if the MediaMgr is suspended.
    /// </summary>
    public bool IsMediaMgrSuspended()
    {
        return controller.IsMediaMgrSuspended();
    }

    /// <summary>
    /// This method renames the specified clip as specified when it is in local storage
    /// </summary>
    public bool RenameClip(string strClip, string strNewClipName, out Exception exception)
    {
        return controller.RenameClip(strClip, strNewClipName, out exception);
    }

    /// <summary>
    /// This method joins clips, put new clip in a specified bin and throws an exception in respect to transaction(Commit/Abort).
    /// If any exception is thrown make sure the state of the server is retained.
    /// </summary>
    public bool CreateJoinClip(string strClip1, string strClip2, string newStrClip, out Exception exception)
    {
        return controller.CreateJoinClip(strClip1, strClip2, newStrClip, out exception);
    }

    /// <summary>
    /// This method creates a subclip from source between in/out point and throws an exception in respect to transaction(Commit/Abort).
    /// If any exception is thrown make sure the state of the server is retained.
    /// </summary>
    public bool CreateSubclip(string strClip, string newStrClip, int nMarkIn, int nMarkOut, out Exception exception)
    {
        // The returned name decides the result, and any error detail comes back through the
        // exception out parameter.
        if (controller.CreateSubclip(strClip, newStrClip, nMarkIn, nMarkOut, out exception) == "")
            return false;

        return true;
    }

    /// <summary>
    /// This method creates a subclip from source between in/out point and throws an exception in respect to transaction(Commit/Abort).
    /// If any exception is thrown make sure the state of the server is retained.
    /// </summary>
    public bool CreateSubclip(string strClip, string newStrClip, TC tcMarkIn, TC tcMarkOut, out Exception exception)
    {
        if (controller.CreateSubclip(strClip, newStrClip, tcMarkIn, tcMarkOut, out exception) == "")
            return false;

        return true;
    }

    /// <summary>
    /// If the expression controller queue is suspended, the server shutdown times out. 
    /// In such case this method can verify that the server is suspended correctly for a shutdown
    /// </summary>
    public bool IsServerReady()
    {
        // Ready means that no channel-less connection error has been encountered, which is the
        // inverse of the controller's flag.
        return (!controller.EncounterChannelessConnectionError());
    }

    public bool InvokeRenameBin(string oldURI, string newBin, out Object errList, out Object errUriList, out Exception exception)
    {
        return controller.InvokeRenameBin(oldURI, newBin, out errList, out errUriList, out exception);
    }

    public string GetSoftwareVersion()
    {
        return controller.GetSoftwareVersion();
    }

    public int GetClipStoreBoardId()
    {
        return controller.GetClipStoreBoardId();
    }

    public bool GetVideoCompressionType(String strClip, out string strCompressionType)
    {
        return controller.GetVideoCompressionType(strClip, out strCompressionType);
    }

    public bool GetVideoFormat(String strClip, out string strVideoFormat)
    {
        return controller.GetVideoFormat(strClip, out strVideoFormat);
    }

    public String GetCurrentLoadedClipName(int chanIndex)
    {
        return controller.GetCurrentLoadedClipName(chanIndex);
    }

    public bool StripeTimeCode(String strClip, int totalFrame, bool dropFrameStatus)
    {
        return controller.StripeTimeCode(strClip, totalFrame, dropFrameStatus);
    }

    public bool GetDropFrameStatus(string strClip, out bool bStatus)
    {
        // bStatus is reset to false first, so callers see false whenever the lookup fails.
        bStatus = false;

        if (controller.GetDropFrameStatus(strClip, out bStatus) == false)
            return false;

        return true;
    }

    public bool TryGetRemainingRecordTime(int channelIndex, out string remainingTime)
    {
        // Despite its name, this maps to the controller's GetStorage call. The remaining time
        // comes back as text in the controller's own format.
        return controller.GetStorage(channelIndex, out remainingTime);
    }
}
