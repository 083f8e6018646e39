/*
 * Locate-group routing built on the base model. It keeps a private copy of the preferred Z knob,
 * pushed into the base's saved Z before each restoring reroute and pulled back after any change,
 * so a group knob chosen here is what later reroutes restore.
 */
using MMS_Master.CustomControls;

namespace MMS_Master.Models.KnobControls
{
    class JoyableLocateModel : JoyablePOUModelBase
    {
        private int _myJoyableZSaveIndex = Knob4;

        public JoyableLocateModel(MMS_Knob_Control[] knobControls, int xKnobIndex, int yKnobIndex, int zKnobIndex)
            : base(knobControls, xKnobIndex, yKnobIndex, zKnobIndex)
        {
            _myJoyableZSaveIndex = zKnobIndex;
        }

        /// <summary>
        /// Same guard as the base. The pressed knob is written to both saved Z fields before
        /// delegating, and afterwards the base's saved Z, which routing may have changed, becomes
        /// the private copy.
        /// </summary>
        public override bool SetKnob(int index, bool zClickable, bool pouEnableCheck, out int indexOutX, out int indexOutY, out int indexOutZ)
        {
            indexOutX = JoyableXIndex;
            indexOutY = JoyableYIndex;
            indexOutZ = JoyableZIndex;
            bool anyChange = false;

            // Only run if index is valid
            if (KnobControls != null && index >= Knob3 && index <= Knob5 && KnobControls[index] != null && KnobControls[index].IsVisible)
            {
                if (index != JoyableZIndex)
                {
                    _myJoyableZSaveIndex = index;
                    _joyableZSaveIndex = _myJoyableZSaveIndex; // retain current
                    anyChange = base.SetKnob(index, zClickable, pouEnableCheck, out indexOutX, out indexOutY, out indexOutZ);
                    _myJoyableZSaveIndex = _joyableZSaveIndex; //_joyableZSaveIndex was restored if no change so pass it back to retain knob
                }
            }
            return anyChange;
        }

        /// <summary>
        /// Only restoring reroutes seed the base from the private copy, and a reroute that reports
        /// no change leaves the private copy as it was.
        /// </summary>
        public override bool SetJoystickRouting(bool restore, bool zClickable, bool pouEnableCheck, out int indexOutX, out int indexOutY, out int indexOutZ)
        {
            if (restore)
            {
                _joyableZSaveIndex = _myJoyableZSaveIndex;
            }
            bool anyChange = base.SetJoystickRouting(restore, zClickable, pouEnableCheck, out indexOutX, out indexOutY, out indexOutZ);

            if (anyChange)
                _myJoyableZSaveIndex = _joyableZSaveIndex;

            return anyChange; 
        }
    }
}
