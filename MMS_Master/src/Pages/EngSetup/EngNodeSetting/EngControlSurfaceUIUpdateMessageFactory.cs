/*
 * Factory for two UI update messages that target an Eng_ControlSurface control and are handed out
 * as UIUpdateMessage. UpdateSurfaceControlMessage carries an Index and makes the control's
 * ViewModel refresh the surface control node at that index. UpdateSuiteNameMessage carries nothing
 * and refreshes the suite name.
 */
using System;
using UIShared.UIUpdate;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    public class EngControlSurfaceUIUpdateMessageFactory
    {
        /// <summary>
        /// The index given here is exactly what UpdateUI later passes to UpdateSurfaceControlNode.
        /// </summary>
        public UIUpdateMessage CreateUpdateSurfaceControlMessage(int index, Eng_ControlSurface control)
        {
            return new UpdateSurfaceControlMessage()
            {
                TargetControl = control,
                Index = index
            };
        }

        public UIUpdateMessage CreateUpdateSuiteNameMessage(Eng_ControlSurface control)
        {
            return new UpdateSuiteNameMessage()
            {
                TargetControl = control
            };
        }
    }

    public class UpdateSurfaceControlMessage : UIUpdateMessage<Eng_ControlSurface>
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
            // ViewModel is read when the message is handled, not when it is created, so the
            // refresh applies to the view model the control holds at that moment.
            base.TargetControl.ViewModel.UpdateSurfaceControlNode(Index);
        }
        #endregion


        #region IEquatable members

        public override int GetHashCode()
        {
            // Mixes Index into the base hash by XOR, so messages for different surface nodes hash
            // apart.
            return base.GetHashCode() ^ this.Index.GetHashCode();
        }



        #endregion

        #region -- Loggable Members --


        #endregion

    }

    public class UpdateSuiteNameMessage : UIUpdateMessage<Eng_ControlSurface>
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
            // Takes no data of its own; it relies only on TargetControl having been set by the
            // factory.
            base.TargetControl.ViewModel.UpdateSuiteName();
        }
        #endregion


        #region IEquatable members




        #endregion

        #region -- Loggable Members --


        #endregion


    }
}
