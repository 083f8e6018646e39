namespace Devices
{
    using CplParameters;
    using SharedEnums;

    /// <summary>
    /// Background chain device of an ME
    /// </summary>
    public class BkdChain : DeviceBase
    {
       

        /// <summary>
        /// Initializes a new instance of the <see cref="BkdChain" /> class.
        /// </summary>
        /// <param name="Name">Name of Background chain</param>
        /// <param name="DID">Device id of Background chain</param>
        public BkdChain(string Name, E_DID DID)
            : base(Name, DID)
        {

        }
        /// <summary>
        /// Gets the ME background chain of the state
        /// </summary>
        public IProperty MEBkdChain
        {
            // Both properties read this chain's own state at its DID.
            get
            {
                return this.State[E_PID.MEBkdChain];
            }
        }


        /// <summary>
        /// Gets the ME partition sync of the state
        /// </summary>
        public IProperty MEPartitionSync
        {
            get
            {
                return this.State[E_PID.MEPartitionSync];
            }
        }
    }
}
