using CplClient;
using Devices.CplParameters;
using SharedEnums;
using System.Collections.ObjectModel;

namespace Devices
{
    public class TallyMVColor : DeviceBase
    {

        /// <summary>
        /// Other TallyMVColor objects grouped under this one. It is created empty in the
        /// constructor and only grows, because nothing here removes entries.
        /// </summary>
        private ObservableCollection<TallyMVColor> calc;
        public ObservableCollection<TallyMVColor> Calc { get { return calc; } }

        #region Constructor
        /// <summary>
        /// Standard Constructor.  Handles EMS level object construction
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="DID"></param>
        public TallyMVColor(string Name, E_DID DID)
            : base(Name, DID)
        {
            calc = new ObservableCollection<TallyMVColor>();
        }

        /// <summary>
        /// Appends without checking for duplicates or null, so adding the same color twice lists it
        /// twice.
        /// </summary>
        public void AddTallyMVColorCalc(TallyMVColor color)
        {
            calc.Add(color);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Is This Source in Contrib Calculations
        /// </summary>
        public IProperty CalculationContrib { get { return State[E_PID.CalculationContrib]; } }
        #endregion

    }
}
