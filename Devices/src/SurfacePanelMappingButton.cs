using SharedEnums;
using Devices.CplParameters;

namespace Devices
{
    /// <summary>
    /// Control surface panel button class used for crossbar mapping assignments.
    /// The Number property ranges from 1-200.
    /// </summary>
    public class SurfacePanelMappingButton : DeviceBase
    {
    #region enum eButtonNum
        /// <summary>
        /// Buttons 1 to 35 are unshifted and 36 upward are shifted, with 200 as the top value.
        /// </summary>
        private enum eButtonNum
        {
            kButtonLow = 1,
            kButtonHigh = 200,
            kLastUnShifted = 35,
            kFirstShifted = 36
        }
    #endregion enum eButtonNum

    #region Private Members
        private int number;
    #endregion Private Members
    #region Properties
        /// <summary>
        /// Nothing checks the 1 to 200 range on this setter.
        /// </summary>
        public int Number
        {
            get { return number; }
            set { number = value; }
        }
  
        /// <summary>
        /// Read-only. The button assignment ID. CPL code references some buttons with these values.
        /// </summary>
        public IProperty ButtonAssignmentID
        {
            get
            {
                // ButtonSourceIndex identifies the assignment, while ButtonSource below holds the
                // source ID assigned to the button.
                return State[E_PID.kButtonSourceIndex];
            }
        }

        /// <summary>
        /// Read-only. The source ID currently assigned to the mapping button.
        /// </summary>
        public IProperty ButtonSourceID
        {
            get
            {
                return State[E_PID.kButtonSource];
            }
        }
    #endregion Properties
    #region Construction
        /// <summary>
        /// The offset is added to this base, for example offset 12624 gives -1996488704 + 12624 =
        /// -1996476080.
        /// </summary>
        internal SurfacePanelMappingButton(string Name, int offset) :
            base(Name, (E_DID)(-1996488704 + offset))
        {
        }
    #endregion Construction
    }
}
