namespace Devices
{
    using CplParameters;
    using NewtonDotNet;
    using System;
    using System.Collections.ObjectModel;
    using LogNut;
    using SharedEnums;





    /// <summary>
    /// Auxiliary Bus Delegation class of device base
    /// </summary>
    public class AuxBusDelegation : DeviceBase, IStatefulDevice
    {
        /// <summary>
        /// Aux Bus Delegation of both aux bus and aux VVK
        /// </summary>
        private ObservableCollection<AuxBusDelegation> auxBusDelegations;

        /// <summary>
        /// Gets or sets aux bus delegations enum
        /// </summary>
        public ObservableCollection<AuxBusDelegation> AuxBusDelegations
        {
            get
            {
                return this.auxBusDelegations;
            }
        }


        /// <summary>
        /// Gets or sets aux bus id
        /// </summary>
        public IProperty AuxBusID
        {
            get
            {
                return this.State[E_PID.AuxBusID];
            }
        }

        /// <summary>
        /// Gets or sets aux vvk name
        /// </summary>
        public IProperty AuxVVKName
        {
            get
            {
                return this.State[E_PID.AuxName];
            }
        }

        /// <summary>
        /// Method add aux bus delegation data member to initialized observable collection
        /// </summary>
        /// <param name="aux">Auxiliary Bus Delegation</param>
        public void AddAuxBusDelegation(AuxBusDelegation aux)
        {
            try
            {
                this.auxBusDelegations.Add(aux);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuxBusDelegation" /> class.
        /// </summary>
        /// <param name="Name">Name of aux bus </param>
        /// <param name="DID">Device Id of auxbusdelgation</param>
        public AuxBusDelegation(string Name, E_DID DID)
            : base(Name, DID)
        {
            try
            {
                // Starts empty; children are only added through AddAuxBusDelegation and nothing
                // here guards against duplicates or null.
                this.auxBusDelegations = new ObservableCollection<AuxBusDelegation>();                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


    }
}
