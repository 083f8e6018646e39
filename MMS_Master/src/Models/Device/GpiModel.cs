/*
 * Models one GPI set on a GFX device through a single continuous CPL subscription to GFX_SCL_GPI,
 * using the same DID encoding as GfxSetModel. Each received value is converted to int and stored
 * in Gpi, GpiTitle is rebuilt and the update is logged. SetGpi only sends a PID, so Gpi changes
 * when the subscription echoes the value back.
 */
using System;
using UIShared.ViewModel;
using Devices;
using MMS_Master.ViewModels.Device;

namespace MMS_Master.Models.Device
{
    public class GpiModel : ModelBase
    {
        public GpiModel(int index, int parentIndex)
        {
            Index = index;
            ParentIndex = parentIndex;
            // Identical encoding to GfxSetModel; the two models are told apart only by the PID
            // each one subscribes to.
            DID = CPLHelper.DIDEncoder((int)SharedEnums.EncodingType.GFX_DEVICE_TERADEK, index, 0, 0, parentIndex, 2);
        }

        public int Index { get; set; }
        public SharedEnums.E_DID DID { get; set; }
        public int ParentIndex { get; set; }

        private CplClient.CPLSubscription _gpiSub;

        public void Subscribe()
        {
            SubscribeGpiParams();
        }

        private void SubscribeGpiParams()
        {
            _gpiSub = CplClient.CPLProvider.Instance.CreateSubscription();
            _gpiSub.Receive += UpdateGpi;
            _gpiSub.Subscribe(SharedEnums.E_PID.GFX_SCL_GPI, DID, SharedEnums.E_SubscribeFlags.Continuous);
        }

        public void Unsubscribe()
        {
            UnsubscribeGpiParams();
        }

        private void UnsubscribeGpiParams()
        {
            // Lets Unsubscribe run safely before Subscribe has created the subscription.
            if (_gpiSub == null) return;
            _gpiSub.Receive -= UpdateGpi;
            _gpiSub.Unsubscribe();
        }

        private void UpdateGpi(object sender, CplClient.EventNameEventArgs e)
        {
            if (e == null) return;
            Gpi = Convert.ToInt32(e.Value);
            // The title is set only on the first and later updates, so until then the initial
            // placeholder shows. With Index 2 the title becomes "GPI Set 2", which leaves out the
            // parent index that the log line includes.
            GpiTitle = "GPI Set " + Index.ToString();
            string debugInfo = "GFX-" + ParentIndex.ToString() + " GPI Set " + Index.ToString() + ": " + Gpi;
            LogNut.LogManager.LogDebug(debugInfo);
        }

        /// <summary>
        /// Initial value shown until the first subscription update replaces it.
        /// </summary>
        private int _gpi = 1324;
        public int Gpi
        {
            get { return _gpi; }
            set
            {
                if (_gpi == value) return;
                _gpi = value;
                OnPropertyChanged("Gpi");
            }
        }

        private string _gpiTitle = "GFX-1 GPI 1";
        public string GpiTitle
        {
            get { return _gpiTitle; }
            set
            {
                if (_gpiTitle == value) return;
                _gpiTitle = value;
                OnPropertyChanged("GpiTitle");
            }
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public void SetGpi(int val, SharedEnums.E_Cpl2SetType type)
        {
            Utility.Commons.SendPID(SharedEnums.E_PID.GFX_SCL_GPI, DID, type, val);
        }
    }
}
