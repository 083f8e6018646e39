/*
 * A UI update message aimed at a FileBrowser control. When its UpdateUI runs, it asks that control
 * to refresh itself through UpdateFileBrowser.
 */
using System;
using UIShared.UIUpdate;
using System.Windows;

namespace MMS_Master.CustomControls
{
    public class UpdateFileBrowserMessage : UIUpdateMessage<FileBrowser>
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
            base.TargetControl.UpdateFileBrowser();
        }
        #endregion


        #region IEquatable members

        public override int GetHashCode()
        {
            // XOR with Index gives messages that differ only in Index different hashes. Index 0
            // leaves the base hash unchanged, because an int hashes to its own value.
            return base.GetHashCode() ^ this.Index.GetHashCode();
        }



        #endregion

        #region -- Loggable Members --


        #endregion

    }
}
