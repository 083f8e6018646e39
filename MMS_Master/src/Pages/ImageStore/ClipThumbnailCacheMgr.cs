using System;
using System.Linq;
using Devices;
using System.ComponentModel;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Single shared holder of the clips and events lists for the selected clip store channel. The
    /// thumbnail converter reads Clips from here, so these must point at the channel chosen in the
    /// UI.
    /// </summary>
    public class ClipThumbnailCacheMgr : INotifyPropertyChanged
    {
        private static Devices.Frame Frame { get { return SystemResources.Frame; } }

        private ListClips clips;
        public ListClips Clips
        {
            get
            {
                return clips;
            }
            set
            {
                // Assigning here raises no PropertyChanged; only SetMasterClips notifies bindings.
                clips = value;
            }
        }

        private ListExtDevEvent events;
        public ListExtDevEvent Events
        {
            get
            {
                return events;
            }
            set
            {
                events = value;
            }
        }

        private static ClipThumbnailCacheMgr instance;
        /// <summary>
        /// Created on first access, and the constructor selects CS1, so Clips is set once the first
        /// read returns.
        /// </summary>
        public static ClipThumbnailCacheMgr Instance 
        {
            get
            {
                if (instance == null)
                    instance = new ClipThumbnailCacheMgr();
                return instance;
            }
        }
        
        protected ClipThumbnailCacheMgr()
        {
            //[TDCASE 229] Set Clip store 1 as default (set master clips)
            this.SetMasterClips(ClipStoreChannel.CS1); 
        }

        public void Subscribe()
        {
            try
            {
                //CS has channel 28, 29 30, 31. need to update all of it. TDCASE 230.
                for (int i = 28, j = 0; j < 4; j++, i++)
                {                                                        
                    Frame.ExternalDevices[i].Extra.Clips.Subscribe();
                    System.Diagnostics.Trace.WriteLineIf(LogNut.LogManager.MenuTraceSwitch.TraceVerbose, "ClipStore " + i + " clips done");
                    Frame.ExternalDevices[i].Extra.Events.Subscribe();
                    System.Diagnostics.Trace.WriteLineIf(LogNut.LogManager.MenuTraceSwitch.TraceVerbose, "ClipStore " + i + " events done");
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void Unsubscribe()
        {
            try
            {
                //CS has 4. need to update all of it. TDCASE 230.
                for (int i = 28, j = 0; j < 4; j++, i++)               
                {                    
                    Frame.ExternalDevices[i].Extra.Clips.Unsubscribe();
                    Frame.ExternalDevices[i].Extra.Events.Unsubscribe();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }      
        
        /* TDCASE 230
         * Since ClipThumbnailCacheMgr.Instance.Clips is being referenced in the UrlToThumbnailConverter, we need to make sure the correct clip and events are in the cache mgr.        
         * It doesn't do it's own Getting/Processing messages.
         * Update ClipThumbnailCacheMgr.Clips and ClipThumbnailCacheMgr.Events as CS is being selected. Use the appropriate channel ID to get the correct clip/event object from SystemResources.
         */
        public void SetMasterClips(ClipStoreChannel channel)
        { 
            try
            {
                // CS1 to CS4 map to device indices 28 to 31. Any other value leaves Clips and
                // Events as they were, yet both change notifications still fire.
                if (channel == ClipStoreChannel.CS1)
                {
                    this.clips = Frame.ExternalDevices[28].Extra.Clips;
                    this.events = Frame.ExternalDevices[28].Extra.Events;    
                }
                else if (channel == ClipStoreChannel.CS2)
                {
                    this.clips = Frame.ExternalDevices[29].Extra.Clips;
                    this.events = Frame.ExternalDevices[29].Extra.Events;    
                }
                else if (channel == ClipStoreChannel.CS3)
                {
                    this.clips = Frame.ExternalDevices[30].Extra.Clips;
                    this.events = Frame.ExternalDevices[30].Extra.Events;    
                }
                else if (channel == ClipStoreChannel.CS4)
                {
                    this.clips = Frame.ExternalDevices[31].Extra.Clips;
                    this.events = Frame.ExternalDevices[31].Extra.Events;    
                }

                //Once the clips and events are set, raisePropertyChanged so that the UI is updated. TDCASE 230.
                OnPropertyChanged("Clips");
                OnPropertyChanged("Events");
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }            
        }

        #region Notify PropertyChange
        // Notify event to attach to.
        public event PropertyChangedEventHandler PropertyChanged;

        // Notify UI when a property of this object changed.
        protected void OnPropertyChanged(string name)
        {
            // Copying to a local keeps the null check and the call on the same delegate if a
            // handler is removed in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
