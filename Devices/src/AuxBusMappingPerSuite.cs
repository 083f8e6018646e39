/*
 * A device node that keeps a list of child nodes of its own type. It exposes four state
 * properties, each read from the base State indexer by an E_PID key. It also carries two values
 * for UI binding, a display name and a checked flag, which raise PropertyChanged only when their
 * value actually changes. The constructor and AddAuxBus log any exception instead of throwing it.
 */
using System;
using SharedEnums;
using Devices.CplParameters;
using System.Collections.ObjectModel;
using LogNut;
using System.ComponentModel;

namespace Devices
{
    public class AuxBusMappingPerSuite : DeviceBase, INotifyPropertyChanged
    {
        public ObservableCollection<AuxBusMappingPerSuite> AuxBus
        {
            get
            {
                return auxbus;
            }
        }

        /// <summary>
        /// Created once in the constructor and never replaced. AuxBus returns this same instance,
        /// so callers can add to or remove from it, and its own change notifications reach any
        /// bound listener.
        /// </summary>
        private ObservableCollection<AuxBusMappingPerSuite> auxbus; // This is for AuxPosition

        private int myID;

        public AuxBusMappingPerSuite(string Name, int ID, E_DID DID)
            : base(Name, DID)
        {
            try
            {
                auxbus = new ObservableCollection<AuxBusMappingPerSuite>();
                myID = ID;

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex); 
            }
        }

        public int ID
        {
            get { return myID; }
        }

        /// <summary>
        /// Each of these four getters looks up State with its key on every call; nothing is cached
        /// here.
        /// </summary>
        public IProperty AuxVVKName
        {
            get
            {
                return this.State[E_PID.AUX_BUS_VVK_NAME];
            }
        }

        public IProperty AuxBusIsPair
        {
            get
            {
                return this.State[E_PID.AUX_BUS_ISPAIR];
            }
        }
        
        public IProperty AuxBusIsVideoKey
        {
            get
            {
                return this.State[E_PID.AUX_BUS_ISVIDEO_KEYER];
            }
        }

        public IProperty AuxBusIsRouterCtrl
        {
            get
            {
                return this.State[E_PID.AUX_BUS_ISROUTER_CTRL];
            }
        }


        /// <summary>
        /// Appends with no null or duplicate check, so the same node can be listed more than once.
        /// </summary>
        public void AddAuxBus(AuxBusMappingPerSuite aux)
        {
            try
            {
                auxbus.Add(aux);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region New properties for video keyer in AuxPosition

        private string auxVVKDisplayName = "";
        public event PropertyChangedEventHandler PropertyChanged;

        public string AuxVVKDisplayName
        {
            get
            {
                return auxVVKDisplayName;
            }
            set
            {
                // String Equals is ordinal and case-sensitive, so "Key" replacing "key" counts as
                // a change and raises the event.
                if (!auxVVKDisplayName.Equals(value))
                {
                    auxVVKDisplayName = value;
                    OnPropertyChanged("AuxVVKDisplayName");
                }
            }
        }

        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
