namespace Devices
{
    using System;
    using System.Collections.ObjectModel;
    using CplParameters;
    using LogNut;
    using SharedEnums;

    /// <summary>
    /// Aux Bus Panel class of device base for remote aux bus panel
    /// </summary>
    public class AuxBusPanel : DeviceBase, IStatefulDevice
    {

        /// <summary>
        /// delegation for aux bus
        /// </summary>
        private ObservableCollection<AuxBusDelegation> auxBusDelegation;


        /// <summary>
        /// Gets or sets the aux bus delegations
        /// </summary>
        public ObservableCollection<AuxBusDelegation> AuxBusDelegations        
        {
            get
            {
                return this.auxBusDelegation;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuxBusPanel" /> class.
        /// </summary>
        /// <param name="Name">Name of aux bus panel</param>
        /// <param name="DID">device id of aux bus panel</param>
        public AuxBusPanel(string Name, E_DID DID)
            : base(Name, DID)
        {
            try
            {
                this.auxBusDelegation = new ObservableCollection<AuxBusDelegation>();
                // Always 16 delegations per panel, each 4096 apart in DID, e.g. panel DID D gives
                // D, D+4096, ... D+61440.
                for (int j = 0; j < 16; j++)
                    {
                        AuxBusDelegation newAuxBusDelegation = 
                            new AuxBusDelegation(string.Format("AuxBusDelegation{0}", j),
                            (E_DID)(Convert.ToInt32(DID)+(j * 4096)));
                        
                        this.auxBusDelegation.Add(newAuxBusDelegation);

                    }


            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

    }
}
