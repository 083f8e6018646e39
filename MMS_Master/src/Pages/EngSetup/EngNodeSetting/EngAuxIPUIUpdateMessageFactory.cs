/*
 * Builds UI update messages for an Eng_AuxIP control and returns them as the non-generic
 * UIUpdateMessage type. Each message stores the control as TargetControl and, in UpdateUI,
 * forwards to the control's ViewModel. One message refreshes the suite name; the other refreshes
 * the aux panel node at a stored Index.
 */
using System;
using UIShared.UIUpdate;
using Devices;


namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    public class EngAuxIPUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateUpdateSuiteNameMessage(Eng_AuxIP control)
        {
            return new UpdateAuxSuiteNameMessage()
            {
                TargetControl = control
            };
        }

        /// <summary>
        /// The index is copied into the message, so the handler later refreshes that same aux panel
        /// node.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxPanelPropertyMessage(int index, Eng_AuxIP control)
        {
            return new UpdateAuxPanelPropertyMessage()
            {
                TargetControl = control,
                Index = index
            };
        }
    }

    public class UpdateAuxSuiteNameMessage : UIUpdateMessage<Eng_AuxIP>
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
            // Carries no parameters, so every such message for one control does the same work.
            base.TargetControl.ViewModel.UpdateSuiteName();
        }
        #endregion


        #region IEquatable members




        #endregion

        #region -- Loggable Members --


        #endregion


    }

    public class UpdateAuxPanelPropertyMessage : UIUpdateMessage<Eng_AuxIP>
    {
        #region -- Constructor --

        #endregion

        #region -- Parameters --
        private int _index;
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        #endregion

        #region -- Element Change function --

        #endregion

        #region -- Message handler --
        public override void UpdateUI()
        {
            // Index is passed through exactly as the factory received it, with no range check
            // here.
            base.TargetControl.ViewModel.UpdateAuxPanelNode(Index);
        }
        #endregion


        #region IEquatable members

        public override int GetHashCode()
        {
            // Follows the same hashing rule as the other indexed messages: the base hash XOR
            // Index.
            return base.GetHashCode() ^ this.Index.GetHashCode();
        }



        #endregion

        #region -- Loggable Members --


        #endregion
    }
}
