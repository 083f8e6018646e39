/*
 * Default joystick routing for a parameter group: Knob1 and Knob2 act as fixed X and Y axes, and
 * one knob from Knob3 to Knob5 is chosen as Z. Each axis has a current and a saved index. SetKnob
 * records a pressed group knob as the new Z and then calls the virtual SetJoystickRouting, which
 * restores Z from the saved index and rewrites IsJoyed and IsJoySelect on the knobs. Subclasses
 * override both methods and use the saved indices directly, and the boolean result tells the
 * caller whether to adopt the output indices.
 */
using MMS_Master.CustomControls;
using EMS.Interfaces.Pages;

namespace MMS_Master.Models.KnobControls
{
    class JoyablePOUModelBase : IJoyablePOUModel
    {
        #region Inner Types
        protected static readonly int Knob1 = 0;
        protected static readonly int Knob2 = 1;
        protected static readonly int Knob3 = 2;
        protected static readonly int Knob4 = 3;
        protected static readonly int Knob5 = 4;
        #endregion

        #region Member Variables
        /// <summary>
        /// Each axis has a current index and a saved one; a restoring reroute puts the saved Z
        /// back, and routing updates the saved Z whenever it picks a Z knob.
        /// </summary>
        private int _joyableXIndex;
        protected int _joyableXSaveIndex;
        private int _joyableYIndex;
        protected int _joyableYSaveIndex;
        private int _joyableZIndex;
        protected int _joyableZSaveIndex;
        private MMS_Knob_Control[] _knobControls;
        #endregion

        #region Initialize and Set Joy Knob
        public JoyablePOUModelBase(MMS_Knob_Control[] knobControls)
        {
            this.KnobControls = knobControls;
            _joyableXIndex = Knob1;
            _joyableXSaveIndex = Knob1;
            _joyableYIndex = Knob2;
            _joyableYSaveIndex = Knob2;
            _joyableZIndex = Knob3;
            _joyableZSaveIndex = Knob3;
        }

        public JoyablePOUModelBase(MMS_Knob_Control[] knobControls, int xKnobIndex, int yKnobIndex, int zKnobIndex)
        {
            this.KnobControls = knobControls;
            _joyableXIndex = xKnobIndex;
            _joyableXSaveIndex = xKnobIndex;
            _joyableYIndex = yKnobIndex;
            _joyableYSaveIndex = yKnobIndex;
            _joyableZIndex = zKnobIndex;
            _joyableZSaveIndex = zKnobIndex;
        }
        #endregion

        #region Properties
        protected int JoyableXIndex
        {
            get { return _joyableXIndex; }
            set
            {
                if (_joyableXIndex != value)
                {
                    _joyableXIndex = value;
                }
            }
        }

        protected int JoyableYIndex
        {
            get { return _joyableYIndex; }
            set
            {
                if (_joyableYIndex != value)
                {
                    _joyableYIndex = value;
                }
            }
        }

        protected int JoyableZIndex
        {
            get { return _joyableZIndex; }
            set
            {
                if (_joyableZIndex != value)
                {
                    _joyableZIndex = value;
                }
            }
        }

        protected MMS_Knob_Control[] KnobControls
        {
            get { return _knobControls; }
            set
            {
                if (_knobControls != value)
                {
                    _knobControls = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Only a visible group knob (Knob3 to Knob5) that is not already Z is accepted; presses on
        /// Knob1, Knob2 or the current Z return false with outputs at the current indices. The
        /// reroute goes through virtual dispatch, so a subclass's SetJoystickRouting runs.
        /// </summary>
        public virtual bool SetKnob(int index, bool zClickable, bool pouEnableCheck, out int indexOutX, out int indexOutY, out int indexOutZ)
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
					JoyableZIndex = index;
					_joyableZSaveIndex = JoyableZIndex; // retain current
					anyChange = this.SetJoystickRouting(true, zClickable, pouEnableCheck, out indexOutX, out indexOutY, out indexOutZ);
					if (!anyChange) JoyableZIndex = _joyableZSaveIndex; // restore if none
				}
			}
			return anyChange;
		}

        /// <summary>
        /// Outputs start at the current indices, and no flag changes unless the control array, the
        /// Z knob and its range check pass. The result is true only when a Z knob is chosen, even
        /// though the X and Y flags may already have been rewritten.
        /// </summary>
        public virtual bool SetJoystickRouting(bool restore, bool zClickable, bool pouEnableCheck, out int indexOutX, out int indexOutY, out int indexOutZ) 
        {
            indexOutX = JoyableXIndex;
            indexOutY = JoyableYIndex;
            indexOutZ = JoyableZIndex;
            int indexZ = JoyableZIndex;
            bool anyChange = false;

            // restore overrides changes to ZIndex (shape)
            if (restore)
            {
                JoyableZIndex = _joyableZSaveIndex;
                indexZ = JoyableZIndex;
            }

            // Check KnobControls instantiated; Check Z (shape) value valid
            if (KnobControls != null && KnobControls[indexZ] != null && indexZ >= Knob3 && indexZ <= Knob5)
            {
                // X and Y always locating
                if (KnobControls[Knob1] != null)
                {
                    // X and Y knobs are joyed exactly when visible and are never selectable.
                    KnobControls[Knob1].IsJoyed = KnobControls[Knob1].IsVisible;
                    KnobControls[Knob1].IsJoySelect = false;
                }
                if (KnobControls[Knob2] != null)
                {
                    KnobControls[Knob2].IsJoyed = KnobControls[Knob2].IsVisible;
                    KnobControls[Knob2].IsJoySelect = false;
                }

                // A selectable group means several usable group knobs and a Z that is not
                // clickable. Every group knob is set not joyed but selectable, and the preferred Z
                // is kept if visible; if hidden, the preference moves to the next index. Example:
                // preferred Knob3 is hidden and Knob4 is visible, so Z becomes Knob4. If Knob5 is
                // preferred and hidden, the preference moves past the loop, no Z is chosen and the
                // result is false.
                if (isJoySelectableGroup(zClickable, pouEnableCheck))
                {
                    int originalGroupIndex = indexZ; // remember which one was preferred

					if (KnobControls[indexZ] == null || !KnobControls[indexZ].IsVisible)
						indexZ = Knob3;

					// Deselect all group members
					for (int sIndex = Knob3; sIndex <= Knob5; ++sIndex)
                    {
                        if (KnobControls[sIndex] != null)
                        {
                            KnobControls[sIndex].IsJoyed = false;
                            KnobControls[sIndex].IsJoySelect = !zClickable;
                            if (sIndex == originalGroupIndex)
                            {
                                if (KnobControls[sIndex].IsVisible)
                                {
                                    indexOutZ = sIndex;
                                    KnobControls[indexOutZ].IsJoyed = !zClickable;
                                    _joyableZSaveIndex = sIndex; // retain knob
                                    JoyableZIndex = _joyableZSaveIndex;
                                    anyChange = true;
                                }
                                else
                                    originalGroupIndex++;
                            }
                        }
                    }
                }
                else
                {
                    // Otherwise no group knob is selectable. The first visible knob that is
                    // enabled becomes Z, or the first visible one at all when pouEnableCheck is
                    // false, but only when Z is not clickable. With zClickable true, every group
                    // knob ends unjoyed and the result is false. Example: only Knob5 visible and
                    // enabled gives Z = Knob5, joyed.
                    bool firstOne = false;
                    for (int sIndex = Knob3; sIndex <= Knob5; ++sIndex)
                    {
                        if (KnobControls[sIndex] != null)
                        {
                            KnobControls[sIndex].IsJoySelect = false;
                            KnobControls[sIndex].IsJoyed = false;
                            if ((!firstOne) && KnobControls[sIndex].IsVisible &&
                                (KnobControls[sIndex].IsEnabled || (!pouEnableCheck)) &&
                                (!zClickable))
                            {
                                indexOutZ = sIndex;
                                KnobControls[indexOutZ].IsJoyed = true;
                                _joyableZSaveIndex = sIndex; // retain current
                                JoyableZIndex = _joyableZSaveIndex;
                                firstOne = true;
                                anyChange = true;
                            }
                        }
                    }
                }
            }
            return anyChange;
        }

        /// <summary>
        /// Counts group knobs that are non-null, visible and enabled, ignoring enabled when
        /// pouEnableCheck is false. Two or more usable knobs with Z not clickable make the group
        /// selectable. Example: Knob3 and Knob4 usable with zClickable false gives true, while only
        /// one usable knob gives false.
        /// </summary>
        private bool isJoySelectableGroup(bool zClickable, bool pouEnableCheck)
        {
            int cnt = 0;
            for (int sIndex = Knob3; sIndex <= Knob5; ++sIndex)
            {
                if ((KnobControls[sIndex] != null) && KnobControls[sIndex].IsVisible && (KnobControls[sIndex].IsEnabled || (!pouEnableCheck)))
                    cnt++;
            }
            return ((cnt > 1) && (!zClickable));
        }
    }
}
