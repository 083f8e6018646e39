using SharedEnums;
using Devices.CplParameters;

namespace Devices
{
    /// <summary>
    /// This class represents the buttons 1-6 other buttons on control surface panels.
    /// These buttons are not associated with a crossbar in the console.
    /// These buttons represent the keypad, macro DH and 1-6 buttons.
    /// </summary>

    public class SurfacePanelGlobalButton : DeviceBase, IPanelColorProperty 
    {
        /// <summary>
        /// Each button is 16 IDs from the last, so offset 18 lands 288 above the base ID.
        /// </summary>
        internal SurfacePanelGlobalButton(string Name, int offset)
            : base(Name, (E_DID)(-2046820352 + (offset * 16)))
        {
        }

        #region Class Properties
        /// <summary>
        /// Read-only. The color property specifies the color to display when the button is pressed.
        /// </summary>
        public IProperty Color
        {
            get
            {
                // The panel reports this colour only for buttons it actually has, so on other
                // buttons the entry may never be filled in.
                return State[E_PID.kPanelBtnHiLiteColor];
            }
        }
        #endregion
    }
}
