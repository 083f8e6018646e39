/*
 * Tally camera colour device holding a collection of further TallyCameraColor objects, filled by
 * AddTallyRelayColorCalc, and one alias, CalculationContrib, for the TallyRelayInputs entry of its
 * state.
 */
namespace Devices
{
    using System.Collections.ObjectModel;

    using Devices.CplParameters;

	using SharedEnums;
	
    public class TallyCameraColor : DeviceBase
    {
        private ObservableCollection<TallyCameraColor> calc;

        public ObservableCollection<TallyCameraColor> Calc
        {
            get { return calc; }
        }


        public TallyCameraColor(string Name, E_DID DID)
            : base(Name, DID)
        {
            calc = new ObservableCollection<TallyCameraColor>();
        }

        /// <summary>
        /// Appends as given; the collection raises CollectionChanged for bound views.
        /// </summary>
        public void AddTallyRelayColorCalc(TallyCameraColor color)
        {
            calc.Add(color);
        }

        #region Properties

        public IProperty CalculationContrib
        { get { return State[E_PID.TallyRelayInputs]; } }

        #endregion Properties
    }
}
