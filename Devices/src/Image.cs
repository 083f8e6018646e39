/*
 * Wraps one image, identified by an unsigned ID, as nine ImageProperty objects held in an
 * ImageState and exposed through read-only properties. The constructor creates each property for
 * the ID, then tries to load all values. If the ID is zero or loading reports failure, it
 * subscribes to the image list's ListReady event, loads when that fires, and then unsubscribes.
 * ItemChanged stays subscribed and copies changed values into matching properties. Exceptions are
 * logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using SharedEnums;
using LogNut;

namespace Devices
{
    public class Image
    {
        #region Properties
        /// <summary>
        /// Each getter indexes the shared state by PID; the entry exists because the constructor's
        /// PopulateState adds all nine PIDs.
        /// </summary>
        public ImageProperty FreezeMode { get { return state[E_PID.ImageFreezeMode]; } }
        public ImageProperty LoopCount { get { return state[E_PID.ImageLoopCount]; } }
        public ImageProperty LoopFrom { get { return state[E_PID.ImageLoopFrom]; } }
        public ImageProperty LoopTo { get { return state[E_PID.ImageLoopTo]; } }
        public ImageProperty MarkIn { get { return state[E_PID.ImageMarkIn ]; } }
        public ImageProperty MarkOut { get { return state[E_PID.ImageMarkOut]; } }
        public ImageProperty MarkThumb { get { return state[E_PID.ImageMarkThumb]; } }
        public ImageProperty KeyOffset { get { return state[E_PID.ImageKeyOffset]; } }
        public ImageProperty AudioOffset { get { return state[E_PID.ImageAudioOffset]; } }

        /// <summary>
        /// When ImageID is set, loads the image's properties
        /// </summary>
        public uint ImageID
        {
            get { return imageID; }
            set
            {
                try
                {
                    // An ID of zero is ignored, so the previous ID and its loaded values stay in
                    // place.
                    if (value != 0)
                    {
                        imageID = value;
                        // A false result means values could not be loaded yet, so loading is
                        // deferred until the list reports it is ready.
                        if (!state.SetAllProperties(imageID))
                        {
                            Frame.Instance.ImageList.ListReady += OnImageListReady;
                        }
                    }
                }
                catch (Exception ex) { LogNut.LogManager.LogException(ex); }
            }
        }
        uint imageID;
        #endregion Properties

        public Image() : this(0) { }

        ImageState state = new ImageState();
        public Image(uint imageID)
        {
            try
            {
                this.imageID = imageID;
                PopulateState();
                // Loads the properties now when possible; otherwise subscribes so values are
                // refreshed once the list becomes ready.
                if (imageID == 0 || !state.SetAllProperties(imageID))
                    Frame.Instance.ImageList.ListReady += OnImageListReady;
                // This handler is never removed, so the object keeps receiving list changes for as
                // long as the list holds it.
                Frame.Instance.ImageList.ItemChanged += OnImageListItemChanged;
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Adds another ListReady handler so the next ready event reloads all values; that handler
        /// removes itself after one run.
        /// </summary>
        public void Resubscribe()
        {
            Frame.Instance.ImageList.ListReady += OnImageListReady;
        }

        void PopulateState()
        {
            List<E_PID> PIDs = new List<E_PID>(new E_PID[] {
            E_PID.ImageAudioOffset,
            E_PID.ImageFreezeMode,
            E_PID.ImageKeyOffset,
            E_PID.ImageLoopCount,
            E_PID.ImageLoopFrom,
            E_PID.ImageLoopTo,
            E_PID.ImageMarkIn,
            E_PID.ImageMarkOut,
            E_PID.ImageMarkThumb });

            foreach (E_PID PID in PIDs)
                state.SetProperty(PID, new ImageProperty(PID, imageID));
        }

        private void OnImageListReady(object sender, EventArgs e)
        {
            try
            {
                state.SetAllProperties(imageID);
                // Unsubscribing after the reload keeps later ready events from reloading again.
                Frame.Instance.ImageList.ListReady -= OnImageListReady;
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        private void OnImageListItemChanged(ListImageMetaData.ImageDispItem oldItem, ListImageMetaData.ImageDispItem newItem)
        {
            try
            {
                // Changes to items with other IDs are ignored.
                if (imageID == newItem.ImageID)
                {
                    // Compares this object's current values with newItem, so only the properties
                    // whose values differ are overwritten.
                    List<E_PID> changedPIDs = ImagePropertyHelper.GetChangedPropertyPIDs(this, newItem);
                    foreach (E_PID changedPID in changedPIDs)
                        state.GetProperty(changedPID).SetProperty(ImagePropertyHelper.GetPropertyValue(changedPID, newItem));
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }
    }
}
