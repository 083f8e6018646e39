/*
 * Tally relay block device with a child collection of further relay blocks, aliases for the relay
 * number, board status and input entries, and StopEvent to send the stop event.
 */
namespace Devices
{
    using System.Collections.ObjectModel;


    using Devices.CplParameters;

	using SharedEnums;
	
    public class TallyRelayBlk : DeviceBase
    {
        private ObservableCollection<TallyRelayBlk> relayInstance;

        public ObservableCollection<TallyRelayBlk> RelayInstance
        {
            get { return relayInstance; }
        }


        public TallyRelayBlk(string Name, E_DID DID)
            : base(Name, DID)
        {
            // As in the other tally devices, the collection is made once here and only added to
            // afterwards.
            relayInstance = new ObservableCollection<TallyRelayBlk>();
        }

        public void AddTallyRelay(TallyRelayBlk relay)
        {
            this.relayInstance.Add(relay);
        }

        #region Properties

        public IProperty CalculationContrib
        { get { return State[E_PID.TallyRelayInputs]; } }

        public IProperty RelayNum
        { get { return State[E_PID.TallyRelayNum]; } }

        public IProperty RelayBoard1Status
        { get { return State[E_PID.TallyRelayBoard1Status]; } }

        public IProperty RelayBoard2Status
        { get { return State[E_PID.TallyRelayBoard2Status]; } }

        /// <summary>
        /// Sends E_EID.StopEvent through DeviceBase. Any exception is discarded without logging, so
        /// the caller cannot tell whether the event was sent.
        /// </summary>
        public void StopEvent()
        {
            try
            {
                this.SendEvent(E_EID.StopEvent);
            }
            catch
            {    
            }
            
        }

        #endregion Properties
    }
}
