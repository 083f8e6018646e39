/*
 * Exposes two bindable properties on this navigation control and keeps the channel count in step
 * with the shared software options list. Setters notify only on an actual change; the list handler
 * runs at subscription and on each ListReady, copying the count from the ninth entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media.Animation;



using MMS_Master;

using System.ComponentModel;
using Devices;
using System.Collections.Generic;

namespace MMS_Main_Nav_Temp {
    public partial class MMS_Main_Nav : UserControl, INotifyPropertyChanged {
        #region INotifyPropertyChanged

        public bool IsMocha {
            get { return _IsMocha; }
            set {
                // An equal value returns early, so bindings see no PropertyChanged.
                if (_IsMocha == value)
                    return;
                _IsMocha = value;
                OnPropertyChanged("IsMocha");
            }
        }



        public int NumOfiDPMChannels {
            get { return _NumOfiDPMChannels; }
            set {
                if (_NumOfiDPMChannels == value)
                    return;
                _NumOfiDPMChannels = value;
                OnPropertyChanged("NumOfiDPMChannels");
            }
        }

        private void SubscribeToSoftwareOptionsList() {
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += new EventHandler(OnSoftwareOptionsListReady);
            // Called at once so a list that is already loaded is read without waiting for the next
            // event.
            OnSoftwareOptionsListReady(null, null);
        }

        protected void OnSoftwareOptionsListReady(object sender, EventArgs e) {
            // Queued on the control's dispatcher, so the property change is raised on its thread.
            this.Dispatcher.BeginInvoke(new Action(() => {
                var itemList = SystemResources.Frame.ListCollection.SoftwareOptions.ItemList as List<ListSoftwareOpt.SoftwareOptItem>;

                // Needs at least nine items; a shorter list or another list type leaves the count
                // unchanged.
                if (itemList != null && itemList.Count > 8) {
                    NumOfiDPMChannels = itemList[8].NumOfiDPMChannels;
                }

            }));
        }



        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName) {
            // The local copy stops an unsubscribe between the null check and the call from making
            // the handler null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
