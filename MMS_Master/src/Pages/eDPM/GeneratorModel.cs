/*
 * Holds the bindable state of one indexed entry on the eDPM wipe page: direction and flip-flop
 * flags, a checked and an enabled flag for each generator, border and softness switches, parameter
 * value and DeviceProperty pairs, and status strings. Every public setter stores the new value
 * only when it differs from the old one and then calls OnPropertyChanged, so bound views are not
 * notified for no-op assignments. The constructor subscribes to the parent Wipes_ViewModel.
 * Whenever the parent reports a SelectedWipeFunction change, IsChecked is recomputed by comparing
 * that selection with the index given at construction. Nothing in the class computes the other
 * values; callers assign them and views read them back.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM
{
    /// <summary>
    /// Each instance is bound to one parent and one index. Among instances that share a parent,
    /// IsChecked becomes true for each one whose GeneratorIndex equals the parent's
    /// SelectedWipeFunction, and false for the others.
    /// </summary>
    public class GeneratorModel : ModelBase
    {
        #region Private Fields

        /// <summary>
        /// The two direction flags are stored separately. Setting one does not clear the other, so
        /// whoever assigns them decides whether both may be true at once.
        /// </summary>
        private bool isNormalDirection = false;
        private bool isReverseDirection = false;
        /// <summary>
        /// IsFlipFlopOn and IsFlipFlopOnEnable are independent flags. Turning the enable flag off
        /// leaves IsFlipFlopOn as it was.
        /// </summary>
        private bool isFlipFlopOn = false;
        private bool isFlipFlopOnEnable = false;
        /// <summary>
        /// Each generator (P1, P2, S1, S2, U1, U2, Box, KeyWipe, KeyWipe2) has its own Checked and
        /// Enable pair. The class enforces no rule across them: several can be checked at once, and
        /// a disabled generator can stay checked.
        /// </summary>
        private bool isP1GenChecked = false;
        private bool isP1GenEnable = false;
        private bool isP2GenChecked = false;
        private bool isP2GenEnable = false;
        private bool isS1GenChecked = false;
        private bool isS1GenEnable = false;
        private bool isS2GenChecked = false;
        private bool isS2GenEnable = false;
        private bool isU1GenChecked = false;
        private bool isU1GenEnable = false;
        private bool isU2GenChecked = false;
        private bool isU2GenEnable = false;
        private bool isBoxGenChecked = false;
        private bool isBoxGenEnable = false;
        private bool isKeyWipeGenChecked = false;
        private bool isKeyWipeGenEnable = false;
        private bool isKeyWipe2GenChecked = false;
        private bool isKeyWipe2GenEnable = false;
        /// <summary>
        /// This flag is separate from WipeModelBase.IsSeparateSides; nothing here copies one value
        /// into the other.
        /// </summary>
        private bool isSeparateSides = false;
        /// <summary>
        /// The border and softness switches start false, so their sections begin disabled until a
        /// caller sets them.
        /// </summary>
        private bool isBorderEnable = false;
        private bool isSoftnessEnable = false;
        /// <summary>
        /// These two knob flags start true, unlike every other flag here, so those knobs begin
        /// enabled until something clears them.
        /// </summary>
        private bool borderOpacityKnobEnable = true;
        private bool clipSizeKnobEnable = true;

        /// <summary>
        /// Each parameter is kept as a pair: an untyped current value and a DeviceProperty
        /// reference. The two fields of a pair are assigned independently, and setting one never
        /// updates the other.
        /// </summary>
        private object borderWidthValue;
        private DeviceProperty borderWidthProperty;

        private object borderOpacityValue;
        private DeviceProperty borderOpacityProperty;

        private object clipSizeValue;
        private DeviceProperty clipSizeProperty;

        /// <summary>
        /// The mask box size and the four box mask sides are separate pairs. Changing the size
        /// leaves Top, Bottom, Left and Right untouched.
        /// </summary>
        private object maskBoxSizeValue;
        private DeviceProperty maskBoxSizeProperty;

        private object gainSoftnessValue;
        private DeviceProperty gainSoftnessProperty;

        private object softnessSymmetryValue;
        private DeviceProperty softnessSymmetryProperty;

        private object boxMaskTopValue;
        private DeviceProperty boxMaskTopProperty;

        private object boxMaskBottomValue;
        private DeviceProperty boxMaskBottomProperty;

        private object boxMaskLeftValue;
        private DeviceProperty boxMaskLeftProperty;

        private object boxMaskRightValue;
        private DeviceProperty boxMaskRightProperty;


        /// <summary>
        /// The display strings start null and no code in this class fills them, so bound text shows
        /// nothing until a caller assigns it.
        /// </summary>
        private string directionDisplay;
        private string borderStatusDisplay;
        private string softnessStatusDisplay;
        private string selectedGeneratorDisplay;
        private string sizeStatusDisplay;

        /// <summary>
        /// Written only through the private IsChecked setter, which OnParentPropertyChanged drives.
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// Starts false, so the entry is disabled until a caller enables it.
        /// </summary>
        private bool isEnabled = false;
        /// <summary>
        /// Kept so the handler can read SelectedWipeFunction. The constructor dereferences it
        /// immediately, so a null parent throws at construction.
        /// </summary>
        private Wipes_ViewModel parent;

        /// <summary>
        /// GeneratorIndex is set before the subscription, so any event that arrives compares
        /// against the correct index. IsChecked is not computed here. It stays false until the
        /// parent next raises a SelectedWipeFunction change.
        /// </summary>
        public GeneratorModel(int index, Wipes_ViewModel parent)
        {
            GeneratorIndex = index;

            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Fixed at construction by the private setter. It is the value matched against the
        /// parent's selection.
        /// </summary>
        public int GeneratorIndex { get; private set; }

        /// <summary>
        /// Every property below follows the same steps: compare, store, notify. Assigning the value
        /// already held raises no notification.
        /// </summary>
        public bool IsNormalDirection
        {
            get { return isNormalDirection; }
            set
            {
                if (isNormalDirection != value)
                {
                    isNormalDirection = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsReverseDirection
        {
            get { return isReverseDirection; }
            set
            {
                if (isReverseDirection != value)
                {
                    isReverseDirection = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The flip-flop state is only stored and announced here. No other property reacts to it
        /// inside this class.
        /// </summary>
        public bool IsFlipFlopOn
        {
            get { return isFlipFlopOn; }
            set
            {
                if (isFlipFlopOn != value)
                {
                    isFlipFlopOn = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsFlipFlopOnEnable
        {
            get { return isFlipFlopOnEnable; }
            set
            {
                if (isFlipFlopOnEnable != value)
                {
                    isFlipFlopOnEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Checking P1 does not uncheck P2 or any other generator. Any exclusive selection has to
        /// be enforced by the code that sets these flags.
        /// </summary>
        public bool IsP1GenChecked
        {
            get { return isP1GenChecked; }
            set
            {
                if (isP1GenChecked != value)
                {
                    isP1GenChecked = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The Enable flag only stores availability. A false value does not reset the matching
        /// Checked flag.
        /// </summary>
        public bool IsP1GenEnable
        {
            get { return isP1GenEnable; }
            set
            {
                if (isP1GenEnable != value)
                {
                    isP1GenEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsP2GenChecked
        {
            get { return isP2GenChecked; }
            set
            {
                if (isP2GenChecked != value)
                {
                    isP2GenChecked = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsP2GenEnable
        {
            get { return isP2GenEnable; }
            set
            {
                if (isP2GenEnable != value)
                {
                    isP2GenEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsS1GenChecked
        {
            get { return isS1GenChecked; }
            set
            {
                if (isS1GenChecked != value)
                {
                    isS1GenChecked = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsS1GenEnable
        {
            get { return isS1GenEnable; }
            set
            {
                if (isS1GenEnable != value)
                {
                    isS1GenEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsS2GenChecked
        {
            get { return isS2GenChecked; }
            set
            {
                if (isS2GenChecked != value)
                {
                    isS2GenChecked = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsS2GenEnable
        {
            get { return isS2GenEnable; }
            set
            {
                if (isS2GenEnable != value)
                {
                    isS2GenEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsU1GenChecked
        {
            get { return isU1GenChecked; }
            set
            {
                if (isU1GenChecked != value)
                {
                    isU1GenChecked = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsU1GenEnable
        {
            get { return isU1GenEnable; }
            set
            {
                if (isU1GenEnable != value)
                {
                    isU1GenEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsU2GenChecked
        {
            get { return isU2GenChecked; }
            set
            {
                if (isU2GenChecked != value)
                {
                    isU2GenChecked = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsU2GenEnable
        {
            get { return isU2GenEnable; }
            set
            {
                if (isU2GenEnable != value)
                {
                    isU2GenEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The Box generator's flags are independent of the box mask size and side values further
        /// below.
        /// </summary>
        public bool IsBoxGenChecked
        {
            get { return isBoxGenChecked; }
            set
            {
                if (isBoxGenChecked != value)
                {
                    isBoxGenChecked = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsBoxGenEnable
        {
            get { return isBoxGenEnable; }
            set
            {
                if (isBoxGenEnable != value)
                {
                    isBoxGenEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// KeyWipe and KeyWipe2 each have their own pair, managed in the same way as the pattern
        /// generators.
        /// </summary>
        public bool IsKeyWipeGenChecked
        {
            get { return isKeyWipeGenChecked; }
            set
            {
                if (isKeyWipeGenChecked != value)
                {
                    isKeyWipeGenChecked = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsKeyWipeGenEnable
        {
            get { return isKeyWipeGenEnable; }
            set
            {
                if (isKeyWipeGenEnable != value)
                {
                    isKeyWipeGenEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsKeyWipe2GenChecked
        {
            get { return isKeyWipe2GenChecked; }
            set
            {
                if (isKeyWipe2GenChecked != value)
                {
                    isKeyWipe2GenChecked = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsKeyWipe2GenEnable
        {
            get { return isKeyWipe2GenEnable; }
            set
            {
                if (isKeyWipe2GenEnable != value)
                {
                    isKeyWipe2GenEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Raises its notification only when the value changes, unlike the base model's setter of
        /// the same name, which notifies on every assignment.
        /// </summary>
        public bool IsSeparateSides
        {
            get { return isSeparateSides; }
            set
            {
                if (isSeparateSides != value)
                {
                    isSeparateSides = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Enabling the border leaves the border width and opacity values unchanged. The knob
        /// enable flags are separate and are not touched here.
        /// </summary>
        public bool IsBorderEnable
        {
            get { return isBorderEnable; }
            set
            {
                if (isBorderEnable != value)
                {
                    isBorderEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsSoftnessEnable
        {
            get { return isSoftnessEnable; }
            set
            {
                if (isSoftnessEnable != value)
                {
                    isSoftnessEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Comparing object with != compares references. Two separately boxed equal numbers count
        /// as different, so assigning a freshly boxed value notifies even when the number is
        /// unchanged. Reassigning the same boxed instance does not notify.
        /// </summary>
        public object BorderWidthValue
        {
            get { return borderWidthValue; }
            set
            {
                if (borderWidthValue != value)
                {
                    borderWidthValue = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The != test on DeviceProperty uses that type's operator if it defines one; otherwise it
        /// compares reference identity.
        /// </summary>
        public DeviceProperty BorderWidthProperty
        {
            get { return borderWidthProperty; }
            set
            {
                if (borderWidthProperty != value)
                {
                    borderWidthProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        public object BorderOpacityValue
        {
            get { return borderOpacityValue; }
            set
            {
                if (borderOpacityValue != value)
                {
                    borderOpacityValue = value;
                    OnPropertyChanged();
                }
            }
        }

        public DeviceProperty BorderOpacityProperty
        {
            get { return borderOpacityProperty; }
            set
            {
                if (borderOpacityProperty != value)
                {
                    borderOpacityProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Separate from IsBorderEnable, so the opacity knob can be enabled while the border itself
        /// is off, and the reverse.
        /// </summary>
        public bool BorderOpacityKnobEnable
        {
            get { return borderOpacityKnobEnable; }
            set
            {
                if (borderOpacityKnobEnable != value)
                {
                    borderOpacityKnobEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The clip size value, its property and its knob flag are three independent members that a
        /// caller keeps in step.
        /// </summary>
        public object ClipSizeValue
        {
            get { return clipSizeValue; }
            set
            {
                if (clipSizeValue != value)
                {
                    clipSizeValue = value;
                    OnPropertyChanged();
                }
            }
        }

        public DeviceProperty ClipSizeProperty
        {
            get { return clipSizeProperty; }
            set
            {
                if (clipSizeProperty != value)
                {
                    clipSizeProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool ClipSizeKnobEnable
        {
            get { return clipSizeKnobEnable; }
            set
            {
                if (clipSizeKnobEnable != value)
                {
                    clipSizeKnobEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        public object MaskBoxSizeValue
        {
            get { return maskBoxSizeValue; }
            set
            {
                if (maskBoxSizeValue != value)
                {
                    maskBoxSizeValue = value;
                    OnPropertyChanged();
                }
            }
        }

        public DeviceProperty MaskBoxSizeProperty
        {
            get { return maskBoxSizeProperty; }
            set
            {
                if (maskBoxSizeProperty != value)
                {
                    maskBoxSizeProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The gain softness and softness symmetry pairs are stored regardless of IsSoftnessEnable.
        /// </summary>
        public object GainSoftnessValue
        {
            get { return gainSoftnessValue; }
            set
            {
                if (gainSoftnessValue != value)
                {
                    gainSoftnessValue = value;
                    OnPropertyChanged();
                }
            }
        }

        public DeviceProperty GainSoftnessProperty
        {
            get { return gainSoftnessProperty; }
            set
            {
                if (gainSoftnessProperty != value)
                {
                    gainSoftnessProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        public object SoftnessSymmetryValue
        {
            get { return softnessSymmetryValue; }
            set
            {
                if (softnessSymmetryValue != value)
                {
                    softnessSymmetryValue = value;
                    OnPropertyChanged();
                }
            }
        }

        public DeviceProperty SoftnessSymmetryProperty
        {
            get { return softnessSymmetryProperty; }
            set
            {
                if (softnessSymmetryProperty != value)
                {
                    softnessSymmetryProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Each box mask side has its own value and property pair, so one side can change without
        /// notifying for the others.
        /// </summary>
        public object BoxMaskTopValue
        {
            get { return boxMaskTopValue; }
            set
            {
                if (boxMaskTopValue != value)
                {
                    boxMaskTopValue = value;
                    OnPropertyChanged();
                }
            }
        }
        public DeviceProperty BoxMaskTopProperty
        {
            get { return boxMaskTopProperty; }
            set
            {
                if (boxMaskTopProperty != value)
                {
                    boxMaskTopProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        public object BoxMaskBottomValue
        {
            get { return boxMaskBottomValue; }
            set
            {
                if (boxMaskBottomValue != value)
                {
                    boxMaskBottomValue = value;
                    OnPropertyChanged();
                }
            }
        }
        public DeviceProperty BoxMaskBottomProperty
        {
            get { return boxMaskBottomProperty; }
            set
            {
                if (boxMaskBottomProperty != value)
                {
                    boxMaskBottomProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        public object BoxMaskLeftValue
        {
            get { return boxMaskLeftValue; }
            set
            {
                if (boxMaskLeftValue != value)
                {
                    boxMaskLeftValue = value;
                    OnPropertyChanged();
                }
            }
        }
        public DeviceProperty BoxMaskLeftProperty
        {
            get { return boxMaskLeftProperty; }
            set
            {
                if (boxMaskLeftProperty != value)
                {
                    boxMaskLeftProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        public object BoxMaskRightValue
        {
            get { return boxMaskRightValue; }
            set
            {
                if (boxMaskRightValue != value)
                {
                    boxMaskRightValue = value;
                    OnPropertyChanged();
                }
            }
        }
        public DeviceProperty BoxMaskRightProperty
        {
            get { return boxMaskRightProperty; }
            set
            {
                if (boxMaskRightProperty != value)
                {
                    boxMaskRightProperty = value;
                    OnPropertyChanged();
                }
            }
        }


        /// <summary>
        /// For strings, != compares contents. Assigning an equal string from a different source
        /// raises no notification.
        /// </summary>
        public string DirectionDisplay
        {
            get { return directionDisplay; }
            set
            {
                if (directionDisplay != value)
                {
                    directionDisplay = value;
                    OnPropertyChanged();
                }
            }
        }

        public string BorderStatusDisplay
        {
            get { return borderStatusDisplay; }
            set
            {
                if (borderStatusDisplay != value)
                {
                    borderStatusDisplay = value;
                    OnPropertyChanged();
                }
            }
        }

        public string SoftnessStatusDisplay
        {
            get { return softnessStatusDisplay; }
            set
            {
                if (softnessStatusDisplay != value)
                {
                    softnessStatusDisplay = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Like the other display strings, it is only stored here. Selecting this entry through the
        /// parent does not fill it.
        /// </summary>
        public string SelectedGeneratorDisplay
        {
            get { return selectedGeneratorDisplay; }
            set
            {
                if (selectedGeneratorDisplay != value)
                {
                    selectedGeneratorDisplay = value;
                    OnPropertyChanged();
                }
            }
        }

        public string SizeStatusDisplay
        {
            get { return sizeStatusDisplay; }
            set
            {
                if (sizeStatusDisplay != value)
                {
                    sizeStatusDisplay = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Independent of IsChecked. Becoming the parent's selection does not enable the entry.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Only a change to SelectedWipeFunction matters here, and the name comparison is ordinal,
        /// so it must match exactly. For example, with GeneratorIndex 2, a selection of 2 sets
        /// IsChecked to true; a later selection of 3 sets it to false and notifies.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedWipeFunction", StringComparison.Ordinal))
            {
                // The value is read from the stored parent, not from the sender argument.
                IsChecked = GeneratorIndex == parent.SelectedWipeFunction;
            }
        }

        /// <summary>
        /// Outside code can only read this property. Its value changes only through
        /// OnParentPropertyChanged.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            private set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged();
                }
            }
        }
        #endregion
    }
}
