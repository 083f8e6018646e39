using Devices.CplParameters;
namespace Devices.ImageStore
{
    using SharedEnums;
 
 
    /// <summary>
    /// This class is a wrapper for Image Store operations such as Play, GoToBegin etc
    /// </summary>
    public class ImageStoreOperation : DeviceBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageStoreOperation"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="DID">The did.</param>
        public ImageStoreOperation(string Name, E_DID DID)
            : base(Name, DID)
        {
        }
 
        /// <summary>
        /// Gets an instance of the Channel Input IProperty
        /// </summary>
        public IProperty ChannelInput
        {
            // Each property getter indexes State by PID on every call; it returns the State entry
            // rather than a cached copy.
            get { return this.State[E_PID.eImageStoreChannelInput]; }
        }
 
        /// <summary>
        /// Gets an instance of the InPoint IProperty
        /// </summary>
        public IProperty InPoint
        {
            get { return this.State[E_PID.epidInPoint]; }
 
        }
 
        /// <summary>
        /// Gets an instance of the OutPoint IProperty
        /// </summary>
        public IProperty OutPoint
        {
            get { return this.State[E_PID.epidOutPoint]; }
 
        }
 
        /// <summary>
        /// Gets an instance of the DeviceTransportMode IProperty
        /// </summary>
        public IProperty DeviceTransportMode
        {
            // TransportMode on ImageStoreOutput reads the same PID, epidDeviceTransportMode, on
            // that output's device.
            get { return this.State[E_PID.epidDeviceTransportMode]; }
 
        }
 
        /// <summary>
        /// Sends a GoToBegin event to CPL
        /// </summary>
        public void GoToBegin()
        {
            // The transport methods only send a CPL event; any change in state is expected to come
            // back through the State properties.
            this.SendEvent(E_EID.eventGoToBegin);
        }
 
        /// <summary>
        /// Sends a ReversePlay event to CPL.
        /// </summary>
        public void ReversePlay()
        {
            this.SendEvent(E_EID.eventReversePlay);
        }
 
        /// <summary>
        /// Sends a Stop event to CPL
        /// </summary>
        public void Stop()
        {
            this.SendEvent(E_EID.eventStop);
        }
 
        /// <summary>
        /// Sends a Play event to CPL
        /// </summary>
        public void Play()
        {
            this.SendEvent(E_EID.eventPlay);
        }
 
        /// <summary>
        /// Sends a GoToEnd event to CPL
        /// </summary>
        public void GoToEnd()
        {
            this.SendEvent(E_EID.eventGoToEnd);
        }
 
       
    }
}
