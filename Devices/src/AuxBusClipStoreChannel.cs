namespace Devices
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using CplParameters;
    using LogNut;
    using SharedEnums;

    /// <summary>
    /// The auxillary bus clip store channel from Device Base
    /// </summary>
    public class AuxBusClipStoreChannel : DeviceBase
    {
        /// <summary>
        /// auxillary bus
        /// </summary>
        private ObservableCollection<AuxBusClipStoreChannel> auxbus;
        /// <summary>
        /// auxillary bus id
        /// </summary>
        private int myID;        
        /// <summary>
        /// Initializes a new instance of the <see cref="AuxBusClipStoreChannel" /> class.
        /// </summary>
        /// <param name="Name">Name of Aux Bus Clip store</param>
        /// <param name="ID">ID of Aux Bus Clip store channel</param>
        /// <param name="DID">DID of Aux Bus Clip store</param>
        public AuxBusClipStoreChannel(string Name, int ID, E_DID DID)
            : base(Name, DID)
        {
            try
            {
                // The list starts empty and is filled only by AddAuxBus, which accepts duplicates
                // and null.
                this.auxbus = new ObservableCollection<AuxBusClipStoreChannel>();
                // ID is kept separately from the DID and is set only here.
                this.myID = ID;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Gets the aux busses of the Aux Bus Clip Store channel
        /// </summary>
        public ObservableCollection<AuxBusClipStoreChannel> AuxBus
        {
            get
            {
                return this.auxbus;
            }
        }

        /// <summary>
        /// Gets the Aux Bus Clip Store channel ID
        /// </summary>
        public int ID
        {
            get
            {
                return this.myID;
            }
        }
        /// <summary>
        /// Gets a value indicating whether whether the AuxBus Clip Store is selected 
        /// </summary>
        public IProperty AuxClipStoreSelect
        {
            get
            {
                return this.State[E_PID.AuxClipStoreSelect];
            }
        }

        /// <summary>
        /// Method Add the AuxBus to Aux Bus Clip Store
        /// </summary>
        /// <param name="aux">AuxBus</param>
        public void AddAuxBus(AuxBusClipStoreChannel aux)
        {
            try
            {
                this.auxbus.Add(aux);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
