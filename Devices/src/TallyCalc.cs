/*
 * Tally calculation device with aliases for its calculation type, level, label, bus, suite and
 * contributor entries, plus a collection of further TallyCalc objects that callers fill through
 * AddTallyType.
 */
namespace Devices
{
    using System.Collections.ObjectModel;


    using Devices.CplParameters;

	using SharedEnums;
	
    public class TallyCalc : DeviceBase
    {
        /// <summary>
        /// Created empty by the constructor and never replaced, so bindings to TallyType stay
        /// valid; the ObservableCollection raises CollectionChanged on each add.
        /// </summary>
        private ObservableCollection<TallyCalc> tallyType;

        public ObservableCollection<TallyCalc> TallyType
        {
            get { return tallyType; }
        }


        public TallyCalc(string Name, E_DID DID)
            : base(Name, DID)
        {
            tallyType = new ObservableCollection<TallyCalc>();
        }

        /// <summary>
        /// Appends without checking for duplicates or null.
        /// </summary>
        public void AddTallyType(TallyCalc type)
        {
            tallyType.Add(type);
        }

        #region Properties

        public IProperty CalcType
        { get { return State[E_PID.TallyCalcType]; } }

        public IProperty CalcLevel
        { get { return State[E_PID.TallyCalcLevel]; } }

        /// <summary>
        /// CalcName reads the generic Label pid; MEBus and MEOutput read MEBUSInput and
        /// MEBUSOutput.
        /// </summary>
        public IProperty CalcName
        { get { return State[E_PID.Label]; } }

        public IProperty MEBus
        { get { return State[E_PID.MEBUSInput]; } }

        public IProperty MEOutput
        { get { return State[E_PID.MEBUSOutput]; } }

        public IProperty SuiteID
        { get { return State[E_PID.TallyCalcSuite]; } }

        public IProperty METallyTrib
        { get { return State[E_PID.METallyTrib]; } }

        public IProperty AuxTallyTrib
        { get { return State[E_PID.AuxTallyTrib]; } }

        public IProperty MELapTallyTrib
        { get { return State[E_PID.MELapTallyTrib]; } }

        public IProperty BusIsoMETallyTrib
        { get { return State[E_PID.BusIsoMETallyTrib]; } }

        public IProperty CalcOn
        { get { return State[E_PID.TallyCalcOn]; } }

        public IProperty BusIsoAuxTallyTrib
        { get { return State[E_PID.BusIsoAuxTallyTrib]; } }
        #endregion Properties
    }
}
