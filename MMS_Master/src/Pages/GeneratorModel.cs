/*
 * Holds the bindable state for one wipe generator: direction and flip-flop flags, paired numeric
 * values and DeviceProperty handles for border, softness, clip and box mask settings, per-button
 * checked and enabled flags, and status text. Each setter compares the new value with the stored
 * one and calls the inherited OnPropertyChanged with the property's name only when they differ.
 * The constructor attaches a handler to the parent Wipes_ViewModel, and the parent's
 * SelectedWipeFunction changes then drive the read-only IsChecked flag. Every other member changes
 * only when a caller writes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using UIShared.ViewModel;
using UIShared;
using Devices.CplParameters;
using MMS_Master.CustomControls;
using System.Windows.Threading;

namespace MMS_Master.Pages
{
    /// <summary>
    /// One model per wipe generator in the parent's list. Its members are plain state for binding;
    /// the only logic here keeps IsChecked in step with the parent's SelectedWipeFunction.
    /// </summary>
    public class GeneratorModel : ModelBase
    {
        /// <summary>
        /// Assigned only in the constructor. The handler reads SelectedWipeFunction through it each
        /// time the parent raises a change, so the value is re-read on every change rather than
        /// cached.
        /// </summary>
        private Wipes_ViewModel parent;
        
        /// <summary>
        /// parent must not be null, because the constructor subscribes to its PropertyChanged
        /// straight away. IsChecked starts false and is only set on the next SelectedWipeFunction
        /// change, so a generator already selected when this model is built shows unchecked until
        /// then.
        /// </summary>
        public GeneratorModel(int index, Wipes_ViewModel parent)
        {
            // Set before the handler is attached, so any SelectedWipeFunction notification is
            // compared against the real index and not the default 0.
            GeneratorIndex = index;
            this.parent = parent;
            // After this line the parent's event holds a reference to this model. Each model built
            // this way stays subscribed while the parent raises the event, and nothing in this
            // class unsubscribes. Example: with index 2, a change of SelectedWipeFunction to 2
            // sets IsChecked true, and a later change to 4 sets it false.
            parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Set only here; compared against parent.SelectedWipeFunction to decide IsChecked.
        /// </summary>
        public int GeneratorIndex { get; private set; }


        #region Common for both Preset Pattern & Key Wipe 
        /// <summary>
        /// Every setter below raises PropertyChanged only when the new value differs from the
        /// stored one, so repeated writes of the same value do not refresh bindings.
        /// </summary>
        bool isNormalDirection = false;
        /// <summary>
        /// IsNormalDirection and IsReverseDirection are stored separately. Nothing in this class
        /// clears one when the other is set, so both can be true at once unless the caller keeps
        /// them apart.
        /// </summary>
        public bool IsNormalDirection
        {
            get { return isNormalDirection; }
            set
            {
                if (isNormalDirection != value)
                {
                    isNormalDirection = value;
                    // The string passed here must match the property name exactly. A misspelt or
                    // renamed name raises an event that no binding on IsNormalDirection listens
                    // for, so the view would keep showing the old value.
                    OnPropertyChanged("IsNormalDirection");
                }
            }
        }

        bool isReverseDirection = false;
        public bool IsReverseDirection
        {
            get { return isReverseDirection; }
            set
            {
                if (isReverseDirection != value)
                {
                    isReverseDirection = value;
                    OnPropertyChanged("IsReverseDirection");
                }
            }
        }

        /// <summary>
        /// IsFlipFlopOn and IsFlipFlopOnEnable are independent; setting one never changes the
        /// other.
        /// </summary>
        bool isFlipFlopOn = false;
        public bool IsFlipFlopOn
        {
            get { return isFlipFlopOn; }
            set
            {
                if (isFlipFlopOn != value)
                {
                    isFlipFlopOn = value;
                    OnPropertyChanged("IsFlipFlopOn");
                }
            }
        }

        /// <summary>
        /// Independent of the two direction flags: setting it false leaves IsNormalDirection and
        /// IsReverseDirection holding whatever they held, and setting it true does not choose a
        /// direction.
        /// </summary>
        bool isDirectionEnabled = false;
        public bool IsDirectionEnabled
        {
            get { return isDirectionEnabled; }
            set
            {
                if (isDirectionEnabled != value)
                {
                    isDirectionEnabled = value;
                    OnPropertyChanged("IsDirectionEnabled");
                }
            }
        }


        
        bool isFlipFlopOnEnable = false;
        public bool IsFlipFlopOnEnable
        {
            get { return isFlipFlopOnEnable; }
            set
            {
                if (isFlipFlopOnEnable != value)
                {
                    isFlipFlopOnEnable = value;
                    OnPropertyChanged("IsFlipFlopOnEnable");
                }
            }
        }

        /// <summary>
        /// The ...Value members are typed object, so != compares references, not numbers. Each
        /// boxing makes a new object, so writing the number 10 twice raises PropertyChanged twice
        /// even though the number did not change.
        /// </summary>
        object borderWidthValue;
        public object BorderWidthValue
        {
            get { return borderWidthValue; }
            set
            {
                if (borderWidthValue != value)
                {
                    // The reference is stored as given. Writing null after a number raises a
                    // change, and writing null again raises nothing, because null != null is
                    // false.
                    borderWidthValue = value;
                    OnPropertyChanged("BorderWidthValue");
                }
            }
        }

        /// <summary>
        /// Each ...Property member pairs by name with a ...Value member. The two are set
        /// independently, and this class does not keep them in step.
        /// </summary>
        DeviceProperty borderWidthProperty;
        public DeviceProperty BorderWidthProperty
        {
            get { return borderWidthProperty; }
            set
            {
                // Replacing the handle neither reads nor rewrites BorderWidthValue, so a view
                // bound to both shows the old number beside the new handle until the value is
                // written too.
                if (borderWidthProperty != value)
                {
                    borderWidthProperty = value;
                    OnPropertyChanged("BorderWidthProperty");
                }
            }
        }

        object borderOpacityValue;
        public object BorderOpacityValue
        {
            get { return borderOpacityValue; }
            set
            {
                if (borderOpacityValue != value)
                {
                    borderOpacityValue = value;
                    OnPropertyChanged("BorderOpacityValue");
                }
            }
        }

        /// <summary>
        /// Starts null like every DeviceProperty member here, so a binding that reads it before the
        /// first write gets null.
        /// </summary>
        DeviceProperty borderOpacityProperty;
        public DeviceProperty BorderOpacityProperty
        {
            get { return borderOpacityProperty; }
            set
            {
                if (borderOpacityProperty != value)
                {
                    borderOpacityProperty = value;
                    OnPropertyChanged("BorderOpacityProperty");
                }
            }
        }

        object clipSizeValue;
        public object ClipSizeValue
        {
            get { return clipSizeValue; }
            set
            {
                // Same reference comparison as the other object-typed values: a freshly boxed
                // number raises a change even when it equals the old one, while writing back the
                // very object already stored raises nothing.
                if (clipSizeValue != value)
                {
                    clipSizeValue = value;
                    OnPropertyChanged("ClipSizeValue");
                }
            }
        }

        DeviceProperty clipSizeProperty;
        public DeviceProperty ClipSizeProperty
        {
            get { return clipSizeProperty; }
            set
            {
                if (clipSizeProperty != value)
                {
                    clipSizeProperty = value;
                    OnPropertyChanged("ClipSizeProperty");
                }
            }
        }

        object maskBoxSizeValue;
        public object MaskBoxSizeValue
        {
            get { return maskBoxSizeValue; }
            set
            {
                if (maskBoxSizeValue != value)
                {
                    maskBoxSizeValue = value;
                    OnPropertyChanged("MaskBoxSizeValue");
                }
            }
        }

        /// <summary>
        /// Paired with MaskBoxSizeValue only by name. Nothing here checks that a value suits the
        /// handle it sits beside.
        /// </summary>
        DeviceProperty maskBoxSizeProperty;
        public DeviceProperty MaskBoxSizeProperty
        {
            get { return maskBoxSizeProperty; }
            set
            {
                if (maskBoxSizeProperty != value)
                {
                    maskBoxSizeProperty = value;
                    OnPropertyChanged("MaskBoxSizeProperty");
                }
            }
        }

        /// <summary>
        /// Stays null until written. Writing it has no effect on IsSoftnessEnable or
        /// SoftnessKnobEnable.
        /// </summary>
        object gainSoftnessValue;
        public object GainSoftnessValue
        {
            get { return gainSoftnessValue; }
            set
            {
                if (gainSoftnessValue != value)
                {
                    gainSoftnessValue = value;
                    OnPropertyChanged("GainSoftnessValue");
                }
            }
        }

        DeviceProperty gainSoftnessProperty;
        public DeviceProperty GainSoftnessProperty
        {
            get { return gainSoftnessProperty; }
            set
            {
                if (gainSoftnessProperty != value)
                {
                    gainSoftnessProperty = value;
                    OnPropertyChanged("GainSoftnessProperty");
                }
            }
        }

        /// <summary>
        /// A plain flag. Setting it false keeps BorderWidthValue and BorderOpacityValue as they
        /// were, so turning it back true shows the earlier numbers again.
        /// </summary>
        bool isBorderEnable = false;
        public bool IsBorderEnable
        {
            get { return isBorderEnable; }
            set
            {
                if (isBorderEnable != value)
                {
                    isBorderEnable = value;
                    OnPropertyChanged("IsBorderEnable");
                }
            }
        }

        /// <summary>
        /// Not derived from GainSoftnessValue or SoftnessSymmetryValue, and writing it leaves both
        /// of them unchanged.
        /// </summary>
        bool isSoftnessEnable = false;
        public bool IsSoftnessEnable
        {
            get { return isSoftnessEnable; }
            set
            {
                if (isSoftnessEnable != value)
                {
                    isSoftnessEnable = value;
                    OnPropertyChanged("IsSoftnessEnable");
                }
            }
        }

        /// <summary>
        /// A separate flag from IsSoftnessEnable: setting either one never changes the other, and
        /// both start false.
        /// </summary>
        bool isSoftnessEnableEnable = false;
        public bool IsSoftnessEnableEnable
        {
            get { return isSoftnessEnableEnable; }
            set
            {
                if (isSoftnessEnableEnable != value)
                {
                    isSoftnessEnableEnable = value;
                    OnPropertyChanged("IsSoftnessEnableEnable");
                }
            }
        }

        /// <summary>
        /// The knob enables start true, while every other flag in this class starts false, so bound
        /// knobs are enabled before any state is written.
        /// </summary>
        bool borderOpacityKnobEnable = true;
        public bool BorderOpacityKnobEnable
        {
            get { return borderOpacityKnobEnable; }
            set
            {
                if (borderOpacityKnobEnable != value)
                {
                    borderOpacityKnobEnable = value;
                    OnPropertyChanged("BorderOpacityKnobEnable");
                }
            }
        }

        /// <summary>
        /// Nothing here ties this to IsSoftnessEnable. With IsSoftnessEnable false the knob stays
        /// enabled unless a caller also writes false here.
        /// </summary>
        bool softnessKnobEnable = true;
        public bool SoftnessKnobEnable
        {
            get { return softnessKnobEnable; }
            set
            {
                if (softnessKnobEnable != value)
                {
                    softnessKnobEnable = value;
                    OnPropertyChanged("SoftnessKnobEnable");
                }
            }
        }

        bool symmetryKnobEnable = true;
        public bool SymmetryKnobEnable
        {
            get { return symmetryKnobEnable; }
            set
            {
                if (symmetryKnobEnable != value)
                {
                    symmetryKnobEnable = value;
                    OnPropertyChanged("SymmetryKnobEnable");
                }
            }
        }

        /// <summary>
        /// Independent of ClipSizeValue and ClipSizeProperty. Disabling the knob keeps the stored
        /// size and handle.
        /// </summary>
        bool clipSizeKnobEnable = true;
        public bool ClipSizeKnobEnable
        {
            get { return clipSizeKnobEnable; }
            set
            {
                if (clipSizeKnobEnable != value)
                {
                    clipSizeKnobEnable = value;
                    OnPropertyChanged("ClipSizeKnobEnable");
                }
            }
        }

        /// <summary>
        /// Null until first written. As with the other object values, a binding that cannot handle
        /// null sees it until then.
        /// </summary>
        object softnessSymmetryValue;
        public object SoftnessSymmetryValue
        {
            get { return softnessSymmetryValue; }
            set
            {
                if (softnessSymmetryValue != value)
                {
                    softnessSymmetryValue = value;
                    OnPropertyChanged("SoftnessSymmetryValue");
                }
            }
        }

        DeviceProperty softnessSymmetryProperty;
        public DeviceProperty SoftnessSymmetryProperty
        {
            get { return softnessSymmetryProperty; }
            set
            {
                if (softnessSymmetryProperty != value)
                {
                    // Replacing this handle does not refresh SoftnessSymmetryValue. Callers that
                    // change both should write each one.
                    softnessSymmetryProperty = value;
                    OnPropertyChanged("SoftnessSymmetryProperty");
                }
            }
        }
        #endregion

        /// <summary>
        /// Each generator button has a Checked flag and an Enable flag. They are independent here,
        /// so a button can be checked while disabled.
        /// </summary>
        bool isP1GenChecked = false;
        /// <summary>
        /// The nine ...GenChecked flags are not mutually exclusive. Setting IsP1GenChecked true
        /// leaves IsP2GenChecked and the rest as they were, and none of them changes IsChecked.
        /// </summary>
        public bool IsP1GenChecked
        {
            get { return isP1GenChecked; }
            set
            {
                if (isP1GenChecked != value)
                {
                    isP1GenChecked = value;
                    OnPropertyChanged("IsP1GenChecked");
                }
            }
        }

        /// <summary>
        /// Starts false like every ...GenEnable flag, so a bound button is disabled until a caller
        /// enables it, unlike the knob enables, which start true.
        /// </summary>
        bool isP1GenEnable = false;
        public bool IsP1GenEnable
        {
            get { return isP1GenEnable; }
            set
            {
                if (isP1GenEnable != value)
                {
                    isP1GenEnable = value;
                    OnPropertyChanged("IsP1GenEnable");
                }
            }
        }

        bool isP2GenChecked = false;
        public bool IsP2GenChecked
        {
            get { return isP2GenChecked; }
            set
            {
                if (isP2GenChecked != value)
                {
                    isP2GenChecked = value;
                    OnPropertyChanged("IsP2GenChecked");
                }
            }
        }

        bool isP2GenEnable = false;
        public bool IsP2GenEnable
        {
            get { return isP2GenEnable; }
            set
            {
                if (isP2GenEnable != value)
                {
                    isP2GenEnable = value;
                    OnPropertyChanged("IsP2GenEnable");
                }
            }
        }

        /// <summary>
        /// Set only by callers. SelectedWipeFunction changes update IsChecked alone and never touch
        /// these button flags.
        /// </summary>
        bool isS1GenChecked = false;
        public bool IsS1GenChecked
        {
            get { return isS1GenChecked; }
            set
            {
                if (isS1GenChecked != value)
                {
                    isS1GenChecked = value;
                    OnPropertyChanged("IsS1GenChecked");
                }
            }
        }

        bool isS1GenEnable = false;
        public bool IsS1GenEnable
        {
            get { return isS1GenEnable; }
            set
            {
                if (isS1GenEnable != value)
                {
                    isS1GenEnable = value;
                    OnPropertyChanged("IsS1GenEnable");
                }
            }
        }

        bool isS2GenChecked = false;
        public bool IsS2GenChecked
        {
            get { return isS2GenChecked; }
            set
            {
                if (isS2GenChecked != value)
                {
                    isS2GenChecked = value;
                    OnPropertyChanged("IsS2GenChecked");
                }
            }
        }

        bool isS2GenEnable = false;
        public bool IsS2GenEnable
        {
            get { return isS2GenEnable; }
            set
            {
                if (isS2GenEnable != value)
                {
                    isS2GenEnable = value;
                    OnPropertyChanged("IsS2GenEnable");
                }
            }
        }

        bool isU1GenChecked = false;
        public bool IsU1GenChecked
        {
            get { return isU1GenChecked; }
            set
            {
                if (isU1GenChecked != value)
                {
                    isU1GenChecked = value;
                    OnPropertyChanged("IsU1GenChecked");
                }
            }
        }

        bool isU1GenEnable = false;
        public bool IsU1GenEnable
        {
            get { return isU1GenEnable; }
            set
            {
                if (isU1GenEnable != value)
                {
                    isU1GenEnable = value;
                    OnPropertyChanged("IsU1GenEnable");
                }
            }
        }

        bool isU2GenChecked = false;
        public bool IsU2GenChecked
        {
            get { return isU2GenChecked; }
            set
            {
                if (isU2GenChecked != value)
                {
                    isU2GenChecked = value;
                    OnPropertyChanged("IsU2GenChecked");
                }
            }
        }

        bool isU2GenEnable = false;
        public bool IsU2GenEnable
        {
            get { return isU2GenEnable; }
            set
            {
                if (isU2GenEnable != value)
                {
                    isU2GenEnable = value;
                    OnPropertyChanged("IsU2GenEnable");
                }
            }
        }

        /// <summary>
        /// Not linked to the four box mask values: checking or unchecking it leaves BoxMaskTopValue
        /// and the other edges as they were.
        /// </summary>
        bool isBoxGenChecked = false;
        public bool IsBoxGenChecked
        {
            get { return isBoxGenChecked; }
            set
            {
                if (isBoxGenChecked != value)
                {
                    isBoxGenChecked = value;
                    OnPropertyChanged("IsBoxGenChecked");
                }
            }
        }

        bool isBoxGenEnable = false;
        public bool IsBoxGenEnable
        {
            get { return isBoxGenEnable; }
            set
            {
                if (isBoxGenEnable != value)
                {
                    isBoxGenEnable = value;
                    OnPropertyChanged("IsBoxGenEnable");
                }
            }
        }

        /// <summary>
        /// IsKeyWipeGenChecked and IsKeyWipe2GenChecked are stored apart, so both can be true at
        /// once unless the caller clears one.
        /// </summary>
        bool isKeyWipeGenChecked = false;
        public bool IsKeyWipeGenChecked
        {
            get { return isKeyWipeGenChecked; }
            set
            {
                if (isKeyWipeGenChecked != value)
                {
                    isKeyWipeGenChecked = value;
                    OnPropertyChanged("IsKeyWipeGenChecked");
                }
            }
        }

        bool isKeyWipeGenEnable = false;
        public bool IsKeyWipeGenEnable
        {
            get { return isKeyWipeGenEnable; }
            set
            {
                if (isKeyWipeGenEnable != value)
                {
                    isKeyWipeGenEnable = value;
                    OnPropertyChanged("IsKeyWipeGenEnable");
                }
            }
        }

        bool isKeyWipe2GenChecked = false;
        public bool IsKeyWipe2GenChecked
        {
            get { return isKeyWipe2GenChecked; }
            set
            {
                if (isKeyWipe2GenChecked != value)
                {
                    isKeyWipe2GenChecked = value;
                    OnPropertyChanged("IsKeyWipe2GenChecked");
                }
            }
        }

        bool isKeyWipe2GenEnable = false;
        public bool IsKeyWipe2GenEnable
        {
            get { return isKeyWipe2GenEnable; }
            set
            {
                if (isKeyWipe2GenEnable != value)
                {
                    isKeyWipe2GenEnable = value;
                    OnPropertyChanged("IsKeyWipe2GenEnable");
                }
            }
        }

        /// <summary>
        /// This flag is separate from WipeModelBase.IsSeparateSides; neither updates the other.
        /// </summary>
        bool isSeparateSides = false;
        public bool IsSeparateSides
        {
            get { return isSeparateSides; }
            set
            {
                if (isSeparateSides != value)
                {
                    isSeparateSides = value;
                    OnPropertyChanged("IsSeparateSides");
                }
            }
        }

        #region Preset Pattern

        /// <summary>
        /// The four edge values are stored independently. Nothing here checks that they are numbers
        /// or that top and bottom, or left and right, keep any order.
        /// </summary>
        object boxMaskTopValue;
        public object BoxMaskTopValue
        {
            get { return boxMaskTopValue; }
            set
            {
                if (boxMaskTopValue != value)
                {
                    boxMaskTopValue = value;
                    OnPropertyChanged("BoxMaskTopValue");
                }
            }
        }

        DeviceProperty boxMaskTopProperty;
        public DeviceProperty BoxMaskTopProperty
        {
            get { return boxMaskTopProperty; }
            set
            {
                if (boxMaskTopProperty != value)
                {
                    boxMaskTopProperty = value;
                    OnPropertyChanged("BoxMaskTopProperty");
                }
            }
        }

        /// <summary>
        /// A change to the bottom edge raises only BoxMaskBottomValue. A view showing all four
        /// edges refreshes one edge per write.
        /// </summary>
        object boxMaskBottomValue;
        public object BoxMaskBottomValue
        {
            get { return boxMaskBottomValue; }
            set
            {
                if (boxMaskBottomValue != value)
                {
                    boxMaskBottomValue = value;
                    OnPropertyChanged("BoxMaskBottomValue");
                }
            }
        }

        DeviceProperty boxMaskBottomProperty;
        public DeviceProperty BoxMaskBottomProperty
        {
            get { return boxMaskBottomProperty; }
            set
            {
                if (boxMaskBottomProperty != value)
                {
                    boxMaskBottomProperty = value;
                    OnPropertyChanged("BoxMaskBottomProperty");
                }
            }
        }

        object boxMaskLeftValue;
        public object BoxMaskLeftValue
        {
            get { return boxMaskLeftValue; }
            set
            {
                if (boxMaskLeftValue != value)
                {
                    boxMaskLeftValue = value;
                    OnPropertyChanged("BoxMaskLeftValue");
                }
            }
        }

        DeviceProperty boxMaskLeftProperty;
        public DeviceProperty BoxMaskLeftProperty
        {
            get { return boxMaskLeftProperty; }
            set
            {
                if (boxMaskLeftProperty != value)
                {
                    boxMaskLeftProperty = value;
                    OnPropertyChanged("BoxMaskLeftProperty");
                }
            }
        }

        object boxMaskRightValue;
        public object BoxMaskRightValue
        {
            get { return boxMaskRightValue; }
            set
            {
                if (boxMaskRightValue != value)
                {
                    boxMaskRightValue = value;
                    OnPropertyChanged("BoxMaskRightValue");
                }
            }
        }

        /// <summary>
        /// Each edge has its own handle. Swapping BoxMaskRightProperty leaves the three other edge
        /// handles and all four values untouched.
        /// </summary>
        DeviceProperty boxMaskRightProperty;
        public DeviceProperty BoxMaskRightProperty
        {
            get { return boxMaskRightProperty; }
            set
            {
                if (boxMaskRightProperty != value)
                {
                    boxMaskRightProperty = value;
                    OnPropertyChanged("BoxMaskRightProperty");
                }
            }
        }

        /// <summary>
        /// The ...Display members are typed string, so != compares text, not references. Rewriting
        /// the same text raises nothing.
        /// </summary>
        string directionDisplay;
        public string DirectionDisplay
        {
            get { return directionDisplay; }
            set
            {
                // Because the string comparison is by text, writing null over an empty string
                // raises a change, and writing the same text again raises none.
                if (directionDisplay != value)
                {
                    directionDisplay = value;
                    OnPropertyChanged("DirectionDisplay");
                }
            }
        }


        

        /// <summary>
        /// Not computed from IsBorderEnable. A caller that changes that flag must also write this
        /// text, or the two show different states.
        /// </summary>
        string borderStatusDisplay;
        public string BorderStatusDisplay
        {
            get { return borderStatusDisplay; }
            set
            {
                if (borderStatusDisplay != value)
                {
                    borderStatusDisplay = value;
                    OnPropertyChanged("BorderStatusDisplay");
                }
            }
        }

        string softnessStatusDisplay;
        public string SoftnessStatusDisplay
        {
            get { return softnessStatusDisplay; }
            set
            {
                if (softnessStatusDisplay != value)
                {
                    softnessStatusDisplay = value;
                    OnPropertyChanged("SoftnessStatusDisplay");
                }
            }
        }

        /// <summary>
        /// Separate from IsEnabled and IsDirectionEnabled. None of the three changes when another
        /// one is written.
        /// </summary>
        bool isPresetPatternEnabled = false;
        public bool IsPresetPatternEnabled
        {
            get { return isPresetPatternEnabled; }
            set
            {
                if (isPresetPatternEnabled != value)
                {
                    isPresetPatternEnabled = value;
                    OnPropertyChanged("IsPresetPatternEnabled");
                }
            }
        }

        /// <summary>
        /// Not updated from IsChecked or from SelectedWipeFunction. It keeps the last text written
        /// even after this generator is deselected.
        /// </summary>
        string selectedGeneratorDisplay;
        public string SelectedGeneratorDisplay
        {
            get { return selectedGeneratorDisplay; }
            set
            {
                if (selectedGeneratorDisplay != value)
                {
                    selectedGeneratorDisplay = value;
                    OnPropertyChanged("SelectedGeneratorDisplay");
                }
            }
        }

        string sizeStatusDisplay;
        public string SizeStatusDisplay
        {
            get { return sizeStatusDisplay; }
            set
            {
                if (sizeStatusDisplay != value)
                {
                    sizeStatusDisplay = value;
                    OnPropertyChanged("SizeStatusDisplay");
                }
            }
        }
        #endregion

        /// <summary>
        /// Does not block the selection handler: IsChecked still follows SelectedWipeFunction while
        /// this is false.
        /// </summary>
        bool isEnabled = false;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Only SelectedWipeFunction is handled. PropertyName must not be null, since calling
        /// Equals on a null name throws. An empty name, which WPF treats as every property changed,
        /// leaves IsChecked as it was.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The ordinal comparison matches case and characters exactly, so a change raised under
            // any other spelling, such as a different letter case, is ignored. Changes to other
            // parent properties pass through without any effect.
            if (e.PropertyName.Equals("SelectedWipeFunction", StringComparison.Ordinal))
            {
                // Recomputed from scratch on every notification, so even a repeated
                // SelectedWipeFunction event gives the same result. Example: GeneratorIndex 3 and
                // a selection of 3 gives true, and a selection of 1 gives false.
                IsChecked = GeneratorIndex == parent.SelectedWipeFunction;
            }
        }

        /// <summary>
        /// The private setter means only the parent's selection changes this. After each
        /// SelectedWipeFunction change it is true exactly when GeneratorIndex equals that value.
        /// </summary>
        bool isChecked = false;
        public bool IsChecked
        {
            get { return isChecked; }
            private set
            {
                // Because of this check, when the selection moves from 2 to 3 only the models for
                // 2 and 3 raise IsChecked. Every other model computes false again and stays
                // silent.
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
    }

}
