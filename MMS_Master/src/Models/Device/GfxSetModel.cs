/*
 * Models one set on a GFX device and keeps its visibility take id, buffer number and layer in step
 * with the CPL service for a DID encoded from the set and parent indexes. The constructor fixes
 * the title and DID. Subscribe opens three continuous subscriptions whose Receive handlers convert
 * each incoming value to int, store it in the matching property and log it, and those setters
 * raise change notifications. The SetTakeId, SetBufferNumber and SetLayer methods only send a PID
 * and leave the local properties untouched until a subscription delivers the new value.
 * Unsubscribe detaches the handlers and skips any subscription that was never created.
 */
using System;
using UIShared.ViewModel;
using Devices;
using MMS_Master.ViewModels.Device;
using MMS_Master.Utility;

namespace MMS_Master.Models.Device
{
    public class GfxSetModel : ModelBase
    {
        public GfxSetModel(int index, int parentIndex)
        {
            Index = index;
            ParentIndex = parentIndex;
            // Starts false and is passed by ref so that GetConfig can overwrite it from
            // configuration.
            bool useFullTitles = false;
            Utility.Commons.GetConfig("UseFullTitles", ref useFullTitles);
            UseFullTitles = useFullTitles;
            // The title is built once, here. With ParentIndex 2 and Index 3 it reads "GFX-2 Set 3"
            // in full mode and "Set 3" otherwise; later changes to Index or ParentIndex do not
            // rebuild it.
            if (UseFullTitles)
                SetsTitle = "GFX-" + ParentIndex.ToString() + " Set " + Index.ToString();
            else
                SetsTitle = "Set " + Index.ToString();
            // Uses the same arguments as GpiModel, so a set and a GPI model with equal index and
            // parentIndex address the same DID and differ only by the PID they use.
            DID = CPLHelper.DIDEncoder((int)SharedEnums.EncodingType.GFX_DEVICE_TERADEK, index, 0, 0, parentIndex, 2);
        }

        public int Index { get; set; }
        public SharedEnums.E_DID DID { get; set; }
        public int ParentIndex { get; set; }
        public bool UseFullTitles { get; set; }

        /// <summary>
        /// Placeholder that the constructor always overwrites.
        /// </summary>
        private string _setsTitle = "Set 0";
        public string SetsTitle
        {
            get { return _setsTitle; }
            set
            {
                if (_setsTitle == value) return;
                _setsTitle = value;
                OnPropertyChanged("SetsTitle");
            }
        }

        /// <summary>
        /// Subscription handles stay null until Subscribe runs, which is why the unsubscribe path
        /// checks each one.
        /// </summary>
        private CplClient.CPLSubscription _takeSub;
        private CplClient.CPLSubscription _BufferSub;
        private CplClient.CPLSubscription _layerSub;

        public void Subscribe()
        {
            SubscribeSetParams();
        }

        /// <summary>
        /// Each subscription gets its handler attached before Subscribe is called, so no incoming
        /// value arrives before a handler is in place.
        /// </summary>
        private void SubscribeSetParams()
        {
            _takeSub = CplClient.CPLProvider.Instance.CreateSubscription();
            _takeSub.Receive += UpdateTakeId;
            _takeSub.Subscribe(SharedEnums.E_PID.GFX_SET_VISIBLE, DID, SharedEnums.E_SubscribeFlags.Continuous);

            _BufferSub = CplClient.CPLProvider.Instance.CreateSubscription();
            _BufferSub.Receive += UpdateBufferNumber;
            _BufferSub.Subscribe(SharedEnums.E_PID.GFX_SET_BUFFER_NUMBER, DID, SharedEnums.E_SubscribeFlags.Continuous);

            _layerSub = CplClient.CPLProvider.Instance.CreateSubscription();
            _layerSub.Receive += UpdateLayer;
            _layerSub.Subscribe(SharedEnums.E_PID.GFX_SET_LAYER, DID, SharedEnums.E_SubscribeFlags.Continuous);
        }

        public void Unsubscribe()
        {
            UnsubscribeSetParams();
        }

        private void UnsubscribeSetParams()
        {
            // These null checks let Unsubscribe run safely even when Subscribe was never called.
            if (_takeSub != null)
            {
                _takeSub.Receive -= UpdateTakeId;
                _takeSub.Unsubscribe();
            }

            if (_BufferSub != null)
            {
                _BufferSub.Receive -= UpdateBufferNumber;
                _BufferSub.Unsubscribe();
            }
            
            if (_layerSub != null)
            {
                _layerSub.Receive -= UpdateLayer;
                _layerSub.Unsubscribe();
            }
        }

        /// <summary>
        /// A null event is ignored; otherwise the value is converted to int, stored, and the change
        /// is logged with the parent and set indexes.
        /// </summary>
        private void UpdateTakeId(object sender, CplClient.EventNameEventArgs e)
        {
            if (e == null) return;
            TakeId = Convert.ToInt32(e.Value);
            string debugInfo = "GFX: " + ParentIndex.ToString() + " SET: " + Index.ToString() + " TakeId: " + TakeId;
            LogNut.LogManager.LogDebug(debugInfo);
        }

        private void UpdateBufferNumber(object sender, CplClient.EventNameEventArgs e)
        {
            if (e == null) return;
            BufferNumber = Convert.ToInt32(e.Value);
            string debugInfo = "GFX: " + ParentIndex.ToString() + " SET: " + Index.ToString() + " BufferNumber: " + BufferNumber;
            LogNut.LogManager.LogDebug(debugInfo);
        }

        private void UpdateLayer(object sender, CplClient.EventNameEventArgs e)
        {
            if (e == null) return;
            Layer = Convert.ToInt32(e.Value);
            string debugInfo = "GFX: " + ParentIndex.ToString() + " SET: " + Index.ToString() + " Layer: " + Layer;
            LogNut.LogManager.LogDebug(debugInfo);
        }

        /// <summary>
        /// A change also raises SetsTitle so that title bindings re-read, and raises SetPOU only
        /// while this set is checked.
        /// </summary>
        private int _takeId = 0;  
        public int TakeId
        {
            get { return _takeId; }
            set
            {
                if (_takeId == value) return;
                _takeId = value;
                OnPropertyChanged("TakeId");
                OnPropertyChanged("SetsTitle");
                if (IsChecked) OnPropertyChanged("SetPOU");
            }
        }

        /// <summary>
        /// Only sends GFX_SET_VISIBLE for this DID; TakeId changes when the visibility subscription
        /// reports back.
        /// </summary>
        public void SetTakeId(int val, SharedEnums.E_Cpl2SetType type)
        {
            Utility.Commons.SendPID(SharedEnums.E_PID.GFX_SET_VISIBLE, DID, type, val);            
        }

        private int _bufferNumber = 0;
        public int BufferNumber
        {
            get { return _bufferNumber; }
            set
            {
                if (_bufferNumber == value) return;
                _bufferNumber = value;
                OnPropertyChanged("BufferNumber");
                // As with TakeId and Layer, SetPOU is raised only for the checked set.
                if (IsChecked) OnPropertyChanged("SetPOU");
            }
        }

        /// <summary>
        /// Sends the buffer number PID; BufferNumber itself waits for the subscription update.
        /// </summary>
        public void SetBufferNumber(int val, SharedEnums.E_Cpl2SetType type)
        {
            Utility.Commons.SendPID(SharedEnums.E_PID.GFX_SET_BUFFER_NUMBER, DID, type, val);
        }

        private int _layer = 0;
        public int Layer
        {
            get { return _layer; }
            set
            {
                if (_layer == value) return;
                _layer = value;
                OnPropertyChanged("Layer");
                if (IsChecked) OnPropertyChanged("SetPOU");
            }
        }

        /// <summary>
        /// Sends the layer PID; Layer itself waits for the subscription update.
        /// </summary>
        public void SetLayer(int val, SharedEnums.E_Cpl2SetType type)
        {
            Utility.Commons.SendPID(SharedEnums.E_PID.GFX_SET_LAYER, DID, type, val);
        }


        /// <summary>
        /// Becoming checked raises only IsChecked and does not raise SetPOU on its own.
        /// </summary>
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
    }
}
