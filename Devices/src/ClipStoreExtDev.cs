/*
 * Wraps a media-server channel controller behind one shared instance that is created on first use.
 * Initialize or InitializeInThread records the server address and sets IsConnected from the
 * controller's Connect result, and Close or CloseInThread disconnects it. Clip paths are built
 * from the controller's current volume bin, either as a full URI for thumbnails or as a relative
 * path for clip operations. The channel and clip methods forward to the controller directly and
 * rely on an initialize call having created it. Only thumbnails and clip length check IsConnected
 * first.
 */
using System;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Media;
using System.Threading;
using LogNut;
using System.Threading.Tasks;
namespace Devices
{
    public class ClipStoreExtDev
    {
        private static ClipStoreExtDev instance = null;
        /// <summary>
        /// Created on the first read of this property and returned unchanged on every later read.
        /// </summary>
        public static ClipStoreExtDev Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new ClipStoreExtDev();
                }
                return instance;
            }
        }

        // format constants
        private const string Format525 = "Format525";
        private const string Format625 = "Format625";
        private const string Format720 = "Format720";
        private const string Format1080 = "Format1080";

        /// <summary>
        /// These values are compared in ConvertLineRateToInt against the format string the
        /// controller reports for a channel's video input.
        /// </summary>
        private const string Format525_29_97Hz_2To1 = "Format525_29_97Hz_2To1";
        private const string Format625_25Hz_2To1    = "Format625_25Hz_2To1";

        private const string Format720_59_94Hz_1To1 = "Format720_59_94Hz_1To1";
        private const string Format720_50Hz_1To1    = "Format720_50Hz_1To1";

        private const string Format1080_29_97Hz_2To1 = "Format1080_29_97Hz_2To1";
        private const string Format1080_25Hz_2To1    = "Format1080_25Hz_2To1";

        private const string Format1080_50Hz_1To1    = "Format1080_50Hz_1To1";
        private const string Format1080_59_94Hz_1To1 = "Format1080_59_94Hz_1To1";

        /// <summary>
        /// Built by the first InitializeConnection call and kept afterwards, because Disconnect
        /// does not clear it.
        /// </summary>
        protected MediaServerChannelControllerWrapper controller = null;
        protected string clipStoreIP = null;
        protected bool isConnected = false;
        
        public string ClipStoreIP        { get { return clipStoreIP;    } set { clipStoreIP = value; } }        
        public bool   IsConnected        { get { return isConnected;    } set { isConnected = value; } }

        public void Initialize(string server)
        {
            IsConnected = false;
            ClipStoreIP = server;

            if(server != "0.0.0.0")
            {
                IsConnected = InitializeConnection(server);
            }            
        }

        /// <summary>
        /// Does the same work as Initialize on a new thread and returns at once. IsConnected stays
        /// false until that thread finishes, and any exception is logged rather than rethrown.
        /// </summary>
        public void InitializeInThread(string server)
        {
            Thread newThrd = new Thread(() =>
            {
                try
                {
                    IsConnected = false;
                    ClipStoreIP = server;

                    if (server != "0.0.0.0")
                    {
                        IsConnected = InitializeConnection(server);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            });
            newThrd.Start();
        }

        /// <summary>
        /// Only the first call constructs the wrapper, using that call's server. Later calls reuse
        /// it and pass their server only to Connect.
        /// </summary>
        protected bool InitializeConnection(string server)
        {
            if (controller == null)
            {
                controller = new MediaServerChannelControllerWrapper("Kayenne.exe", server);
            }

            return controller.Connect(server);
        }

        public void Close()
        {
            CloseConnection();
            IsConnected = false;
        }

        /// <summary>
        /// Body of the task started by CloseInThread. It logs failures because nothing waits on
        /// that task.
        /// </summary>
        private void CloseThread()
        {
            try
            {
                CloseConnection();
                IsConnected = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Returns without waiting, so IsConnected can still read true briefly after this call.
        /// </summary>
        public void CloseInThread()
        {
            Action a = this.CloseThread;
            Task.Factory.StartNew(a);
        }

        /// <summary>
        /// Does nothing if no initialize call ever created a controller.
        /// </summary>
        protected void CloseConnection()
        {
            if (controller != null)
            {
                controller.Disconnect();
            }
        }

        /// <summary>
        /// Returns an empty string when the controller reports no current volume path. For example,
        /// clipStoreIP "host", volume path "vol/bin" and imageURI "clipA" give
        /// "ed1/cmf//host/vol/bin/clipA". The volume name is read but not used.
        /// </summary>
        protected string GetFullURI(string imageURI)
        {
            string volumeName = string.Empty, volumePath = string.Empty;
            controller.GetCurrentVolumeBin(out volumePath, out volumeName);

            string uri = string.Empty;
            if (volumePath != string.Empty)
            {
                uri = string.Format(@"ed1/cmf//{0}/{1}/{2}", clipStoreIP, volumePath, imageURI);
            }
            
            volumeName = null;
            volumePath = null;

            return uri;
        }

        /// <summary>
        /// Relative form of GetFullURI, used by the clip-level calls. With the same inputs it gives
        /// "vol/bin/clipA", or an empty string when there is no volume path.
        /// </summary>
        protected string GetURI(string imageURI)
        {
            string volumeName = string.Empty, volumePath = string.Empty;
            controller.GetCurrentVolumeBin(out volumePath, out volumeName);

            string uri = string.Empty;
            if (volumePath != string.Empty)
            {
                uri = string.Format(@"{0}/{1}", volumePath, imageURI);
            }

            volumeName = null;
            volumePath = null;

            return uri;
        }

        /// <summary>
        /// Returns null without calling the controller when not connected. Otherwise it returns
        /// whatever object the controller fills in, which ConvertToImageSource treats as encoded
        /// image bytes.
        /// </summary>
        public object GetThumbnail(string imageURI)
        {
            object tbnl = null;

            if (isConnected)
            {
                string uri = GetFullURI(imageURI);
                controller.GetThumbnail(uri, out tbnl);
                uri = null;
            }

            return tbnl;
        }

        /// <summary>
        /// The argument must be a byte array. OnLoad makes the bitmap decode fully during EndInit,
        /// which is why the stream can be closed afterwards. Freezing lets the image be used from
        /// threads other than the one that created it.
        /// </summary>
        public ImageSource ConvertToImageSource(object tbnl)
        {
            ImageSource imgSrc = null;

            if (tbnl != null)
            {
                Stream byteStream        = new MemoryStream(tbnl as byte[]);
                BitmapImage iconBitmap   = new BitmapImage();
                iconBitmap.BeginInit(); 
                iconBitmap.CacheOption   = BitmapCacheOption.OnLoad; 
                iconBitmap.StreamSource  = byteStream; 
                iconBitmap.EndInit();

                if (iconBitmap.CanFreeze) 
                {
                    iconBitmap.Freeze(); 
                }

                byteStream.Close();
                byteStream = null;

                imgSrc = iconBitmap;
            }

	        return imgSrc;
        }

        /// <summary>
        /// Returns an empty string when not connected. The controller receives the relative path
        /// from GetURI.
        /// </summary>
        public string GetClipLength(string imageURI)
        {
	        string strClipLength = string.Empty;
	
	        if (isConnected)
            {
		        controller.GetStringClipLength(GetURI(imageURI), out strClipLength);
            }

	        return strClipLength;
        }

        /// <summary>
        /// The channel index is passed through unchecked. Success or failure comes from the
        /// controller's return value.
        /// </summary>
        public bool SetChannelToFastCue(int chanIndex)
        {
	        return controller.SetChannelToFastCue(chanIndex);
        }

        public bool SetChannelToDefault(int chanIndex)
        {
	        return controller.SetChannelToDefault(chanIndex);
        }

        public bool SetChannelToPlayer(int chanIndex)
        {
	        return controller.SetChannelToPlayer(chanIndex);
        }

        public bool SetChannelToRecorder(int chanIndex)
        {
	        return controller.SetChannelToRecorder(chanIndex);
        }

        public bool SetEEMode(int chanIndex, bool bOn)
        {
	        return controller.SetEEMode(chanIndex, bOn);
        }

        public bool IsChannelDefault(int chanIndex)
        {
	        return controller.IsChannelDefault(chanIndex);
        }

        public bool IsChannelPlayer(int chanIndex)
        {
	        return controller.IsChannelPlayer(chanIndex);
        }

        public bool IsChannelRecorder(int chanIndex)
        {
	        return controller.IsChannelRecorder(chanIndex);
        }

        public string GetCurrentLoadedClipName(int chanIndex)
        {
	        return controller.GetCurrentLoadedClipName(chanIndex);
        }

        /// <summary>
        /// Maps the controller's channel definition string to the enum. Any unmatched text,
        /// including null, gives None, while "SloMoRecorder", for example, gives SloMoRecorder.
        /// </summary>
        public SharedEnums.eK2SummitChannelType GetChannelTypeEnum(int chanIndex)
        {
            SharedEnums.eK2SummitChannelType enumVal = SharedEnums.eK2SummitChannelType.None;

	        string type = controller.GetChannelDef(chanIndex);

	        switch(type)
	        {
		        case "Default"        : enumVal = SharedEnums.eK2SummitChannelType.Default;        break;
                case "KeyFillPlayer"  : enumVal = SharedEnums.eK2SummitChannelType.KeyFillPlayer;  break;
		        case "KeyFillRecorder": enumVal = SharedEnums.eK2SummitChannelType.KeyFillRecorder;break;
                case "MultiCamRecorder": enumVal = SharedEnums.eK2SummitChannelType.MultiCamRecorder; break;
                case "SloMoRecorder": enumVal = SharedEnums.eK2SummitChannelType.SloMoRecorder; break;
		        default               : enumVal = SharedEnums.eK2SummitChannelType.None;           break;
	        }

	        return enumVal;
        }

        /// <summary>
        /// Like the other clip calls, this passes GetURI's relative path, which is an empty string
        /// when no volume bin is current.
        /// </summary>
        public bool IsClipExist(string strClip)
        {
	        return controller.IsClipExist(GetURI(strClip));
        }

        public bool DeleteClip(string strClip)
        {
	        return controller.DeleteClip(GetURI(strClip));
        }

        /// <summary>
        /// The returned cookie identifies the operation for GetAsyncOperationStatus while it runs
        /// and for CompleteMediaConsolidation afterwards.
        /// </summary>
        public int StartMediaConsolidation(string strClip)
        {
	        return controller.StartMediaConsolidation(GetURI(strClip));
        }

        public void CompleteMediaConsolidation(int cookie)
        {
            controller.CompleteMediaConsolidation(cookie);
        }

        public bool GetAsyncOperationStatus(int cookie, out int percentage, out int errorCount)
        {
            return controller.GetAsyncOperationStatus(cookie, out percentage, out errorCount);
        }


        /// <summary>
        /// The error lists and any exception come back through the out parameters instead of being
        /// thrown.
        /// </summary>
        public bool DeleteClipConsolidate(string strClip, out object errList, out object errUriList, out Exception exception)
        {
            return controller.DeleteClipConsolidate(GetURI(strClip), out errList, out errUriList, out exception);
        }

        public bool Eject(int chanIndex)
        {
            return controller.Eject(chanIndex);
        }

        /// <summary>
        /// Reads the input format string, turns "not available" markers into "-1", then maps the
        /// result to a code. For example, "Format1080_25Hz_2To1" gives 3 and "Unknown" gives -1.
        /// </summary>
        public int GetIntVideoInputLineRate(int chanIndex)
        {
	        string vidLineRate = controller.GetVideoInputFormat(chanIndex);
	        int convertedValue = ConvertLineRateToInt(GetLineRateFromVideoFormat(vidLineRate));
	
	        vidLineRate        = null;

	        return              convertedValue;
        }

        /// <summary>
        /// Codes group formats by line count and scan type. 525 gives 0 and 625 gives 1, and 720
        /// gives 2 at either rate. 1080 interlaced gives 3 and 1080 progressive gives 4, while any
        /// other string keeps -1.
        /// </summary>
        private int ConvertLineRateToInt(string lineRate)
        {
	        int value = -1; // unknown

            switch (lineRate)
            {
                case Format525_29_97Hz_2To1: value = 0; break;
                case Format625_25Hz_2To1: value = 1; break;
                case Format720_59_94Hz_1To1: value = 2; break;
                case Format720_50Hz_1To1: value = 2; break;
                case Format1080_29_97Hz_2To1: value = 3; break;
                case Format1080_25Hz_2To1: value = 3; break;
                case Format1080_50Hz_1To1: value = 4; break;
                case Format1080_59_94Hz_1To1: value = 4; break;
            }

	        return value;
        }

        /// <summary>
        /// The "-1" string matches no case in ConvertLineRateToInt, so these formats end up as the
        /// integer -1 there.
        /// </summary>
        private string GetLineRateFromVideoFormat(string videoFormat)
        {
	        if((videoFormat == "VideoFormat_NA") || (videoFormat == "Unknown"))
	        {
		        return "-1";
	        }
	        return videoFormat;
        }

        /// <summary>
        /// The format string is forwarded unchanged, and the controller decides whether it is
        /// accepted.
        /// </summary>
        public bool SetCompressionFormat(int chanIndex, string format)
        {
	        return controller.SetCompressionFormat(chanIndex, format);
        }
    }
}
