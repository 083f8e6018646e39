/*
 * Factory for seven parameterless UI update messages that target an Eng_NodeSetting control and
 * are returned as UIUpdateMessage. Each message type refreshes one part of the control's ViewModel
 * by calling Update on it: the frame node, the image store node, the first and second suite
 * models, the panel node, LDKGateWay and the clip store. None of them carries extra data or
 * overrides GetHashCode, so hashing is left entirely to the base class.
 */
using System;
using UIShared.UIUpdate;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    public class EngNodesettingUIUpdateMessageFactory
    {
        /// <summary>
        /// Each factory method sets only TargetControl. The returned message does nothing until its
        /// UpdateUI is invoked.
        /// </summary>
        public UIUpdateMessage CreateUpdateFramePropertyMessage(Eng_NodeSetting control)
        {
            var message = new UpdateFramePropertyMessage()
            {
                TargetControl = control
            };
            return message;
        }

        /// <summary>
        /// Builds the message that refreshes the ViewModel's ImageStoreNode.
        /// </summary>
        public UIUpdateMessage CreateUpdateImagePropertyMessage(Eng_NodeSetting control)
        {
            var message = new UpdateImagePropertyMessage()
            {
                TargetControl = control
            };
            return message;
        }

        /// <summary>
        /// The message built here refreshes Suite1Model, the first suite; the next method's message
        /// refreshes Suite2Model.
        /// </summary>
        public UIUpdateMessage CreateUpdateSuiteNamePropertyMessage(Eng_NodeSetting control)
        {
            var message = new UpdateSuiteNamePropertyMessage()
            {
                TargetControl = control
            };
            return message;
        }
        /// <summary>
        /// Builds the Suite2Model counterpart of the previous message.
        /// </summary>
        public UIUpdateMessage CreateUpdateSuite2NamePropertyMessage(Eng_NodeSetting control)
        {
            var message = new UpdateSuite2NamePropertyMessage()
            {
                TargetControl = control
            };
            return message;
        }

        /// <summary>
        /// Builds the message that refreshes the ViewModel's PanelNode.
        /// </summary>
        public UIUpdateMessage CreateUpdatePanelPropertyMessage(Eng_NodeSetting control)
        {
            var message = new UpdatePanelPropertyMessage()
            {
                TargetControl = control
            };
            return message;
        }

        /// <summary>
        /// Builds the message that refreshes the ViewModel's LDKGateWay.
        /// </summary>
        public UIUpdateMessage CreateUpdateLDKConnectGateWayPropertyMessage(Eng_NodeSetting control)
        {
            var message = new UpdateLDKConnectGateWayPropertyMessage()
            {
                TargetControl = control
            };
            return message;
        }

        /// <summary>
        /// Builds the message that refreshes the ViewModel's ClipStore.
        /// </summary>
        public UIUpdateMessage CreateUpdateClipStorePropertyMessage(Eng_NodeSetting control)
        {
            var message = new UpdateClipStorePropertyMessage()
            {
                TargetControl = control
            };
            return message;
        }
    }

    public class UpdateFramePropertyMessage : UIUpdateMessage<Eng_NodeSetting>
    {

        #region -- Constructor --

        #endregion

        #region -- Parameters --

        #endregion

        #region -- Element Change function --

        #endregion

        #region -- Message handler --


        public override void UpdateUI()
        {
            // FrameNode is fetched from the ViewModel when the message is handled, so whichever
            // node object is current at that time gets refreshed.
            base.TargetControl.ViewModel.FrameNode.Update();
        }
        #endregion


        #region IEquatable members


        #endregion

        #region -- Loggable Members --


        #endregion


    }

    public class UpdateImagePropertyMessage : UIUpdateMessage<Eng_NodeSetting>
    {

        #region -- Constructor --

        #endregion

        #region -- Parameters --

        #endregion

        #region -- Element Change function --

        #endregion

        #region -- Message handler --


        public override void UpdateUI()
        {
            // Like the other handlers here, this assumes ViewModel and ImageStoreNode are both set
            // by the time UpdateUI runs, since neither is checked for null.
            base.TargetControl.ViewModel.ImageStoreNode.Update();
        }
        #endregion


        #region IEquatable members


        #endregion

        #region -- Loggable Members --


        #endregion


    }

    public class UpdateSuiteNamePropertyMessage : UIUpdateMessage<Eng_NodeSetting>
    {

        #region -- Constructor --

        #endregion

        #region -- Parameters --

        #endregion

        #region -- Element Change function --

        #endregion

        #region -- Message handler --


        public override void UpdateUI()
        {
            // Refreshes only the first suite model; the suite 2 message below does the same for
            // Suite2Model.
            base.TargetControl.ViewModel.Suite1Model.Update();
        }
        #endregion


        #region IEquatable members


        #endregion

        #region -- Loggable Members --


        #endregion


    }

    public class UpdateSuite2NamePropertyMessage : UIUpdateMessage<Eng_NodeSetting>
    {

        #region -- Constructor --

        #endregion

        #region -- Parameters --

        #endregion

        #region -- Element Change function --

        #endregion

        #region -- Message handler --


        public override void UpdateUI()
        {
            // Mirrors the Suite1Model handler for the second suite.
            base.TargetControl.ViewModel.Suite2Model.Update();
        }
        #endregion


        #region IEquatable members


        #endregion

        #region -- Loggable Members --


        #endregion


    }

    public class UpdatePanelPropertyMessage : UIUpdateMessage<Eng_NodeSetting>
    {

        #region -- Constructor --

        #endregion

        #region -- Parameters --

        #endregion

        #region -- Element Change function --

        #endregion

        #region -- Message handler --


        public override void UpdateUI()
        {
            // Refreshes the panel node, read from the ViewModel at handling time.
            base.TargetControl.ViewModel.PanelNode.Update();
        }
        #endregion


        #region IEquatable members


        #endregion

        #region -- Loggable Members --


        #endregion


    }

    public class UpdateLDKConnectGateWayPropertyMessage : UIUpdateMessage<Eng_NodeSetting>
    {

        #region -- Constructor --

        #endregion

        #region -- Parameters --

        #endregion

        #region -- Element Change function --

        #endregion

        #region -- Message handler --


        public override void UpdateUI()
        {
            // Refreshes LDKGateWay, read from the ViewModel at handling time.
            base.TargetControl.ViewModel.LDKGateWay.Update();
        }
        #endregion


        #region IEquatable members


        #endregion

        #region -- Loggable Members --


        #endregion


    }

    public class UpdateClipStorePropertyMessage : UIUpdateMessage<Eng_NodeSetting>
    {

        #region -- Constructor --

        #endregion

        #region -- Parameters --

        #endregion

        #region -- Element Change function --

        #endregion

        #region -- Message handler --


        public override void UpdateUI()
        {
            // Refreshes the clip store, read from the ViewModel at handling time.
            base.TargetControl.ViewModel.ClipStore.Update();
        }
        #endregion


        #region IEquatable members


        #endregion

        #region -- Loggable Members --


        #endregion


    }

}
