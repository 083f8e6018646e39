/*
 * Routes a row of five on-screen knobs to a joystick by tracking which knob indices act as the X,
 * Y and Z axes. The decisions come from one of four parameter-group models, chosen by PouType.
 * Hardware knob presses arrive through Subscribe and go to the chosen model's SetKnob. Reroutes
 * from Initialize, OnParamGroupChanged and the JoyablePage and IsJoyZClickable setters go to its
 * SetJoystickRouting. Each model keeps its own axis indices, and whatever it reports back is
 * copied into this object's axis properties, which raise JoyableIndexChanged for each changed
 * index. Initialize must run once before page or clickability changes trigger a reroute.
 */
using System;
using EMS.Interfaces.Pages;
using MMS_Master.CustomControls;

namespace MMS_Master.Models.KnobControls
{
    public class CJoyableKnobModel : IJoyableKnobModel
    {
        #region Inner Types
        /// <summary>
        /// Positions in the knob array: Knob1 and Knob2 are the default X and Y axes, and Knob3 to
        /// Knob5 form the group that Initialize and the models pick the Z knob from.
        /// </summary>
        private static readonly int Knob1 = 0;
        private static readonly int Knob2 = 1;
        private static readonly int Knob3 = 2;
        private static readonly int Knob4 = 3;
        private static readonly int Knob5 = 4;

        /// <summary>
        /// Parameter-group types, used directly as slots in _POUModels; kPOU_First and kPOU_Last
        /// bound the range checked before any model is called, so a PouType outside 0..3 makes
        /// presses and reroutes do nothing.
        /// </summary>
        public static readonly int kPOU_Basic = 0;
        public static readonly int kPOU_Locate = 1;
        public static readonly int kPOU_Crop = 2;
        public static readonly int kPOU_CropSoft = 3;
        protected static readonly int kPOU_First = kPOU_Basic;
        protected static readonly int kPOU_Last = kPOU_CropSoft;
        #endregion

        #region Member Variables
        private int _joyableXIndex;
        private int _joyableYIndex;
        private int _joyableZIndex;
        private bool _initialized = false;
        private bool _joyablePage = false;
        private bool _isJoyZClickable;
        private bool _PouEnableCheck = false;
        private int  _PouType = kPOU_Basic;
        private MMS_Knob_Control[] _knobControls;

        /// <summary>
        /// Sized kPOU_Last+1 = 4 so every type constant is a valid slot; both constructors fill all
        /// four.
        /// </summary>
        private IJoyablePOUModel[] _POUModels = new IJoyablePOUModel[kPOU_Last+1];
        #endregion

        #region Initialize and Set Joy Knob
        /// <summary>
        /// Default layout is X=Knob1, Y=Knob2, Z=Knob3, but the Locate model is given Knob4 as its
        /// Z, so it starts from a different group knob than this object's own Z. No routing is
        /// applied here; _initialized stays false until Initialize.
        /// </summary>
        public CJoyableKnobModel(MMS_Knob_Control[] knobControls)
        {
            this.KnobControls = knobControls;
            _POUModels[kPOU_Basic] = new JoyablePOUModelBase(knobControls);
            _POUModels[kPOU_Locate] = new JoyableLocateModel(knobControls, Knob1, Knob2, Knob4);
            _POUModels[kPOU_Crop] = new JoyableCropModel(knobControls);
            _POUModels[kPOU_CropSoft] = new JoyableCropSoftModel(knobControls);
            _joyableXIndex = Knob1;
            _joyableYIndex = Knob2;
            _joyableZIndex = Knob3;
            _initialized = false;
        }

        /// <summary>
        /// The given axis indices go to this object, the basic model and the Locate model; the crop
        /// models keep their own fixed layout.
        /// </summary>
        public CJoyableKnobModel(MMS_Knob_Control[] knobControls, int xKnobIndex, int yKnobIndex, int zKnobIndex)
        {
            this.KnobControls = knobControls;
            _POUModels[kPOU_Basic] = new JoyablePOUModelBase(knobControls, xKnobIndex, yKnobIndex, zKnobIndex);
            _POUModels[kPOU_Locate] = new JoyableLocateModel(knobControls, xKnobIndex, yKnobIndex, zKnobIndex);
            _POUModels[kPOU_Crop] = new JoyableCropModel(knobControls);
            _POUModels[kPOU_CropSoft] = new JoyableCropSoftModel(knobControls);
            _joyableXIndex = xKnobIndex;
            _joyableYIndex = yKnobIndex;
            _joyableZIndex = zKnobIndex;
            _initialized = false;
        }
        #endregion

        #region Events
        public event JoyableIndexChangedHandler JoyableIndexChanged;
        #endregion

        #region IJoyableKnobHandler Properties
        /// <summary>
        /// The setter raises JoyableIndexChanged only on a real change, so X, Y and Z can each fire
        /// a separate event during one reroute; Y and Z follow the same pattern.
        /// </summary>
        public virtual int JoyableXIndex
        {
            get { return _joyableXIndex; }
            set
            {
                if (_joyableXIndex != value)
                {
                    _joyableXIndex = value;
                    if (JoyableIndexChanged != null)
                    {
                        JoyableIndexChanged();
                    }
                }
            }
        }

        public virtual int JoyableYIndex
        {
            get { return _joyableYIndex; }
            set
            {
                if (_joyableYIndex != value)
                {
                    _joyableYIndex = value;
					if (JoyableIndexChanged != null)
					{
						JoyableIndexChanged();
					}
				}
            }
        }

        public virtual int JoyableZIndex
        {
            get { return _joyableZIndex; }
            set
            {
                if (_joyableZIndex != value)
                {
					_joyableZIndex = value;
					if (JoyableIndexChanged != null)
					{
						JoyableIndexChanged();
					}
				}
            }
        }

        /// <summary>
        /// Before Initialize the value is only stored; afterwards every change reroutes.
        /// OnKnobPressed ignores presses while this is false.
        /// </summary>
        public bool JoyablePage
        {
            get { return _joyablePage; }
            set
            {
                if (_joyablePage != value)
                {
                    _joyablePage = value;
                    if (_initialized)
                    {
                        setJoystickRouting();
                    }
                }
            }
        }

        /// <summary>
        /// When true, the base and Locate models choose no Z knob and leave the group unselectable;
        /// changes reroute once initialized.
        /// </summary>
        public bool IsJoyZClickable
        {
            get { return _isJoyZClickable; }
            set
            {
                if (_isJoyZClickable != value)
                {
                    _isJoyZClickable = value;
                    if (_initialized)
                    {
                        setJoystickRouting();
                    }
                }
			}
		}

        /// <summary>
        /// Passed to the models: when true, a group knob must also be IsEnabled to count as usable.
        /// Changing it does not reroute on its own.
        /// </summary>
        public bool PouEnableCheck
        {
            get { return _PouEnableCheck; }
            set { if (_PouEnableCheck != value) _PouEnableCheck = value; }
        }

        protected int PouType
        {
            get { return _PouType; }
            set { if (_PouType != value) _PouType = value; }
        }

		private MMS_Knob_Control[] KnobControls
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
        private IJoyablePOUModel[] POUModels
        {
            get { return _POUModels; }
        }

        #endregion

        #region IJoyableKnobHandler Methods
        public bool IsJoyPressedHandled
        {
            get
            {
                return (JoyableButtonPressed != null);
            }

        }

        /// <summary>
        /// Each call adds another handler, so every Subscribe needs a matching Unsubscribe or
        /// presses are handled more than once; removal works with a new delegate because delegates
        /// compare equal by target and method.
        /// </summary>
        public void Subscribe()
        {
            KnobHwControl.Instance.KnobPress += new KnobHwControl.KnobPressHandler(OnKnobPressed);
        }

        public void Unsubscribe()
        {
            KnobHwControl.Instance.KnobPress -= new KnobHwControl.KnobPressHandler(OnKnobPressed);
        }

        public void AddJoyButtonPressed()
        {
            KnobHwControl.Instance.JoyPress += new KnobHwControl.KnobPressHandler(OnJoyPressed);
        }

        public void RemoveJoyButtonPressed()
        {
            KnobHwControl.Instance.JoyPress -= new KnobHwControl.KnobPressHandler(OnJoyPressed);
        }

        public event JoyableIndexChangedHandler JoyableButtonPressed;

        /// <summary>
        /// The first call sets knob flags directly instead of asking a model: Knob1 and Knob2
        /// become joyed and not selectable, Knob3 to Knob5 become selectable, and only the one
        /// equal to JoyableZIndex stays joyed (with Z=2, knob 2 is joyed and knobs 3 and 4 are only
        /// selectable). It then sets the page flag without its setter, so no reroute happens, and
        /// raises JoyableIndexChanged once. Later calls only reroute through the current model.
        /// </summary>
        public void Initialize()
        {
            if (_initialized)
                setJoystickRouting();
            else
            {
				for (int sIndex = Knob1; sIndex <= Knob5; ++sIndex)
				{
					if (KnobControls[sIndex] != null)
					{
						KnobControls[sIndex].IsJoyed = true;
						KnobControls[sIndex].IsJoySelect = false;

						if (sIndex >= Knob3) // if Knob you want to be selected
						{
							KnobControls[sIndex].IsJoySelect = true;
							if (sIndex != JoyableZIndex)
							{
								KnobControls[sIndex].IsJoyed = false;
							}
						}
					}
				}
				_initialized = true;
                _joyablePage = true;
                if (JoyableIndexChanged != null)
                {
                    JoyableIndexChanged();
                }
            }
        }

        /// <summary>
        /// Switches the active model and reroutes at once, even before Initialize, so the new model
        /// can push its axis indices in immediately.
        /// </summary>
        public void OnParamGroupChanged(int pouType)
        {
            PouType = pouType;
            setJoystickRouting();

        }
        #endregion

        #region Event handling
        private void OnJoyPressed(int index)
        {
            if (JoyableButtonPressed != null)
            {
                JoyableButtonPressed();
            }
        }

        /// <summary>
        /// Presses on null or hidden knobs, or while the page is not joyable, are ignored. The
        /// model's outputs are copied only when it reports a change, and only through the property
        /// setters, so each index that differs raises its own event. Any exception, such as an
        /// index outside the array, is logged and the press is dropped.
        /// </summary>
        private void OnKnobPressed(int index)
        {
            try
            {
				if (KnobControls != null && KnobControls[index] != null && KnobControls[index].IsVisible && _joyablePage)
				{
                    int indexOutX = JoyableXIndex;
                    int indexOutY = JoyableYIndex;
                    int indexOutZ = JoyableZIndex;
                    bool anyChange = false; 

                    if (PouType >= kPOU_First && PouType <= kPOU_Last)
                        anyChange = POUModels[PouType].SetKnob(index, IsJoyZClickable, PouEnableCheck, out indexOutX, out indexOutY, out indexOutZ);

					if (anyChange)
					{
						if (indexOutX != JoyableXIndex)
						{
							JoyableXIndex = indexOutX;
						}
						if (indexOutY != JoyableYIndex)
						{
							JoyableYIndex = indexOutY;
						}
						if (indexOutZ != JoyableZIndex)
						{
							JoyableZIndex = indexOutZ;
						}
					}
				}
			}
			catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
		}

        // Forces current routing to be looked at again, even if current knob isn't clickable.
        private void setJoystickRouting()
		{
            // Always asks the model to restore its saved Z (restore = true); outputs are copied
            // back the same way as in OnKnobPressed.
            int indexOutX = JoyableXIndex;
            int indexOutY = JoyableYIndex;
            int indexOutZ = JoyableZIndex;
            bool anyChange = false; 

            // post pouType knob enabler update
            if (PouType >= kPOU_First && PouType <= kPOU_Last)
                anyChange = POUModels[PouType].SetJoystickRouting(true, IsJoyZClickable, PouEnableCheck, out indexOutX, out indexOutY, out indexOutZ);

			if (anyChange)
			{
				if (indexOutX != JoyableXIndex)
				{
					JoyableXIndex = indexOutX;
				}
				if (indexOutY != JoyableYIndex)
				{
					JoyableYIndex = indexOutY;
				}
				if (indexOutZ != JoyableZIndex)
				{
					JoyableZIndex = indexOutZ;
				}
			}
		}
		#endregion
	}

}
