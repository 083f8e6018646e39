/*
 * Routing model for the crop parameter group, with X as the Size knob, Y as the Center knob and Z
 * as the Shape or Softness knob. Rerouting never moves these indices. It only marks each enabled
 * knob as joyed, or clears every knob when IsSoftness is set.
 */
using EMS.Interfaces.Pages;
using MMS_Master.CustomControls;

namespace MMS_Master.Models.KnobControls
{
    class JoyableCropModel : JoyablePOUModelBase
    {
        bool _isSoftness = false;

        public JoyableCropModel(MMS_Knob_Control[] knobControls)
            : base(knobControls)
        {
            this.JoyableXIndex = Knob2; // Size
            _joyableXSaveIndex = Knob2; // Size
            this.JoyableYIndex = Knob1; // Center
            _joyableYSaveIndex = Knob1; // Center
            this.JoyableZIndex = Knob3; // Shape or Softness
            _joyableZSaveIndex = Knob3; // Shape or Softness
        }

        protected bool IsSoftness
        {
            get { return _isSoftness; }
            set { if (_isSoftness != value) _isSoftness = value; }
        }

		/// <summary>
		/// Returns true by default, so invalid presses, presses on Knob3 and presses on an already
		/// routed knob still make the caller adopt this model's current indices. Any other press
		/// reroutes; if that reports no change, X and Y fall back to their saved values.
		/// </summary>
		public override bool SetKnob(int index, bool zClickable, bool pouEnableCheck, out int indexOutX, out int indexOutY, out int indexOutZ)
        {
            indexOutX = JoyableXIndex;
            indexOutY = JoyableYIndex;
            indexOutZ = JoyableZIndex;
            bool anyChange = true;
            
            // Only run if index is valid
			if (KnobControls != null && index >= Knob1 && index <= Knob5 && KnobControls[index] != null && KnobControls[index].IsVisible)
			{
				// Knob3 or a knob already routed - no change
				if (index != Knob3  && index != JoyableZIndex && index != JoyableXIndex && index != JoyableYIndex)
				{
					anyChange = this.SetJoystickRouting(true, zClickable, pouEnableCheck, out indexOutX, out indexOutY, out indexOutZ);
					if (!anyChange)
					{
						JoyableYIndex = _joyableYSaveIndex; // retain old
						JoyableXIndex = _joyableXSaveIndex; // retain old
					}
				}
			}
			return anyChange;
		}

        /// <summary>
        /// restore, zClickable and pouEnableCheck are not used here. After range and null checks on
        /// all three axis knobs, each non-null knob loses IsJoySelect and takes IsJoyed from
        /// IsEnabled, or false in softness mode. The result is true when at least one knob was
        /// updated, and the output indices always equal the current ones.
        /// </summary>
        public override bool SetJoystickRouting(bool restore, bool zClickable, bool pouEnableCheck, out int indexOutX, out int indexOutY, out int indexOutZ) 
        {
            int indexX = JoyableXIndex;
            int indexY = JoyableYIndex;
            int indexZ = JoyableZIndex;
            indexOutX = indexX;
            indexOutY = indexY;
            indexOutZ = indexZ;
            bool anyChange = false;

            // Check instantiated;
            if (KnobControls != null && indexX >= Knob1 && indexX <= Knob5 && KnobControls[indexX] != null &&
                indexY >= Knob1 && indexY <= Knob5 && KnobControls[indexY] != null &&
                indexZ >= Knob1 && indexZ <= Knob5 && KnobControls[indexZ] != null)
            {
                for (int sIndex = Knob1; sIndex <= Knob5; ++sIndex)
                {
                    if (KnobControls[sIndex] != null)
                    {
                        KnobControls[sIndex].IsJoyed = (!IsSoftness) && KnobControls[sIndex].IsEnabled;
                        KnobControls[sIndex].IsJoySelect = false;
                        anyChange = true;
                    }
                }
            }
            return anyChange;
        }
    }
}
