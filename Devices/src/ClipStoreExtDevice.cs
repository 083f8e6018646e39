/*
 * Wraps a media server channel controller so callers can connect to a clip store, fetch thumbnails
 * and clip lengths, manage clips and switch channel modes. Initialize or InitializeInThread must
 * run first, because InitializeConnection is where the controller is created and isConnected is
 * set. Clip names are turned into URIs from the controller's current volume bin, so each clip call
 * works on whichever volume is current at that moment. Thumbnail bytes from GetThumbnail become a
 * frozen WPF image through ConvertToImageSource.
 */
using System;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.IO;
using MediaServerChannelControllerGlobals;
using LogNut;

namespace Devices
{
    public class ClipStoreExtDevice
    {
        /// <summary>
        /// Created once by InitializeConnection and kept afterwards; it is null until a connection
        /// has been attempted, so members that call it directly need Initialize with a real address
        /// first.
        /// </summary>
        protected MediaServerChannelControllerWrapper controller;
        protected string clipStoreIP;
        /// <summary>
        /// Set only from the result of Connect; GetThumbnail and GetClipLength return null or empty
        /// while it is false, but the channel and clip members do not check it.
        /// </summary>
        protected bool isConnected = false;
        
        public string ClipStoreIP
        {
            get { return clipStoreIP; }
            set { clipStoreIP = value; }
        }

        public bool IsConnected
        {
            get { return isConnected; }
            set { isConnected = value; }
        }


        public void Initialize(string server)
        {
            isConnected = false;
            ClipStoreIP = server;
            if (server != "0.0.0.0")
            {
                isConnected = InitializeConnection(server);
            }
        }
        public void InitializeInThread(string server)
        {
            System.Threading.Thread temp = new System.Threading.Thread(new System.Threading.ThreadStart( delegate {
                // Locks on the instance so overlapping InitializeInThread calls connect one at a
                // time; exceptions are logged because nothing waits on the thread.
                lock (this) {
                    try {
                        isConnected = false;
                        ClipStoreIP = server;
                        if (server != "0.0.0.0")
                        {
                            isConnected = InitializeConnection(server);
                        }
                    }
                    catch (Exception e) { LogManager.LogException(e); }
                }
            }));

            temp.Start();
        }
        protected bool InitializeConnection(string server)
        {
            // The controller is built with the first server passed in and then reused; later calls
            // only hand the new address to Connect.
            if (controller == null)
            {
                controller = new MediaServerChannelControllerWrapper("Kayenne.exe", server);
            }

            return controller.Connect(server);
        }
        /// <summary>
        /// Clears isConnected after Disconnect but keeps the controller object, so a later
        /// Initialize reuses it.
        /// </summary>
        public void Close()
        {
            CloseConnection();
            isConnected = false;
        }
        public void CloseInThread()
        {
            // Same work as Close on a new thread; failures are logged and never reach the caller.
            System.Threading.Thread temp = new System.Threading.Thread(new System.Threading.ThreadStart(delegate {
                try
                {
                    CloseConnection();
                    isConnected = false;
                }
                catch (Exception e) { LogManager.LogException(e); }
            }));

            temp.Start();
        }
        protected void CloseConnection()
        {
            if(controller != null)
                controller.Disconnect();
        }
        /// <summary>
        /// Builds the full URI the thumbnail call takes: clip "clipA" on volume "V1" with
        /// clipStoreIP "host" gives "ed1/cmf//host/V1/clipA"; with no current volume it returns an
        /// empty string.
        /// </summary>
        protected string GetFullURI(string imageURI)
        {
            string volumeType = string.Empty;
            string volumeName = string.Empty;
            controller.GetCurrentVolumeBin(out volumeName, out volumeType);

            string strURI = string.Empty;

            if (volumeName != string.Empty)
            {
                strURI = string.Format("ed1/cmf//{0}/{1}/{2}", clipStoreIP, volumeName, imageURI);
            }
            return strURI;
        }
        /// <summary>
        /// Builds the volume-relative URI used by the clip operations, so the same example gives
        /// "V1/clipA"; it is empty when no volume is current.
        /// </summary>
        protected string GetURI(string imageURI)
        {
            string volumeType = string.Empty;
            string volumeName = string.Empty;
            controller.GetCurrentVolumeBin(out volumeName, out volumeType);

            string strURI = string.Empty;

            if (volumeName != string.Empty)
            {
                strURI = string.Format("{0}/{1}", volumeName, imageURI);
            }
            return strURI;
        }

        public object GetThumbnail(string imageURI)
        {
            object tbnl = null;
            if (isConnected)
            {
                string fullURI = GetFullURI(imageURI);
                // Returns whatever object the controller writes; ConvertToImageSource expects it
                // to be a byte array.
                controller.GetThumbnail(fullURI, out tbnl);
            }
            return tbnl;
        }
        public ImageSource ConvertToImageSource(object tbnl)
        {
            ImageSource  imgSrc= null;
            if (tbnl != null)
            {
                // The object must be a byte array; for any other type the cast gives null and
                // MemoryStream then throws.
                Stream s = new MemoryStream(tbnl as byte[]);
                BitmapImage bmp = new BitmapImage();

                bmp.BeginInit();
                // OnLoad decodes the whole image during EndInit, which is what lets the stream be
                // closed right after.
                bmp.CacheOption = BitmapCacheOption.OnLoad;
                bmp.StreamSource = s;
                bmp.EndInit();
                if (bmp.CanFreeze)
                {
                    bmp.Freeze();
                }
                s.Close();
                imgSrc = bmp as ImageSource;
            }
            return imgSrc;
        }
        public string GetClipLength(string imageURI)
        {
            string clipLength = string.Empty;
            if (isConnected)
            {
                controller.GetStringClipLength(GetURI(imageURI), out clipLength);
            }
            return clipLength;
        }

        /// <summary>
        /// These channel calls forward straight to the controller with no isConnected check, so the
        /// controller must already exist.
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
        public CsLib.Enums.SharedEnums.eK2SummitChannelType GetChannelTypeEnum(int chanIndex)
        {
            string chanType = controller.GetChannelDef(chanIndex);
            // Exact, case-sensitive match on the channel definition text: "KeyFillPlayer" maps to
            // KEYFILLPLAYER, while "keyfillplayer" or any unknown text maps to NA.
            switch (chanType)
            {
                case "Default":
                    return CsLib.Enums.SharedEnums.eK2SummitChannelType.DEFAULT;
                case "KeyFillPlayer":
                    return CsLib.Enums.SharedEnums.eK2SummitChannelType.KEYFILLPLAYER;
                case "KeyFillRecorder":
                    return CsLib.Enums.SharedEnums.eK2SummitChannelType.KEYFILLRECORDER;
                case "MultiCamRecorder":
                    return CsLib.Enums.SharedEnums.eK2SummitChannelType.MULTICAMRECORDER;
                case "SloMoRecorder":
                    return CsLib.Enums.SharedEnums.eK2SummitChannelType.SLOMORECORDER;
                default:
                    return CsLib.Enums.SharedEnums.eK2SummitChannelType.NA;
            }
        }

        

        public bool IsClipExist(string strClip)
        {
            return controller.IsClipExist(GetURI(strClip));
        }
        public bool DeleteClip(string strClip)
        {
            return controller.DeleteClip(GetURI(strClip));
        }

        /// <summary>
        /// Returns a cookie for the operation; GetAsyncOperationStatus polls that cookie for
        /// percentage and error count, and CompleteMediaConsolidation is then called with the same
        /// cookie.
        /// </summary>
        public int StartMediaConsolidation(string strClip)
        {
            return  controller.StartMediaConsolidation(GetURI(strClip));
        }
        public void CompleteMediaConsolidation(int cookie)
        {
            controller.CompleteMediaConsolidation(cookie);
        }
        
        public bool GetAsyncOperationStatus(int cookie, out int percentage, out int errorCount)
        {
            return  controller.GetAsyncOperationStatus(cookie, out percentage, out errorCount);
        }

        public bool DeleteClipConsolidate(string strClip, out object errList, out object errUriList, out Exception exception)
        {
            return controller.DeleteClipConsolidate(GetURI(strClip), out errList, out errUriList, out exception);
        }

        public bool Eject(int chanIndex)
        {
            return controller.Eject(chanIndex);
        }
    }
}
