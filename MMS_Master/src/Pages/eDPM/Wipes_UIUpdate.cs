/*
 * Defines the update messages and bindable row models behind a wipes page. Each message class
 * carries one index, and its UpdateUI hands that index to a matching update method on the target
 * control's ViewModel. The model classes are INotifyPropertyChanged-style holders built on
 * ModelBase; their setters raise a notification only when the stored value changes. Each model
 * keeps a reference to its Wipes_ViewModel parent and subscribes to the parent's PropertyChanged
 * in its constructor. That is how IsChecked is kept: when the parent reports a selection property,
 * each model compares its own index with the parent's selected index, so only the matching
 * instance ends up checked.
 */
using System;
using UIShared;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using SharedEnums;
using CplClient;
using Devices;
using Devices.CplParameters;
using System.Windows;


namespace MMS_Master.Pages.eDPM
{
    /// <summary>
    /// Carries the chosen POU index to the page's ViewModel; the index is passed on as is, with no
    /// range check here.
    /// </summary>
    public class UpdateSelectedWipePOUMessage : UIUpdateMessage<eDPM_Wipes_Main>
    {
        public int SelectedWipePOUIndex { get; set; }

        /// <summary>
        /// Runs against TargetControl, so the target control and its ViewModel must already be set
        /// before the message is processed.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSelectedWipePOU(SelectedWipePOUIndex);
        }

        /// <summary>
        /// XORs the index into the base hash, so messages that differ only by index usually hash
        /// differently; for example, a base hash of 0x10 with index 3 gives 0x13. Equals is not
        /// overridden in this class.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ SelectedWipePOUIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Carries the selected wipe function index; Wipes_ViewModel.SelectedWipeFunction is the
    /// property the PatternMix, Modulation and Modifiers models compare their own indexes against.
    /// </summary>
    public class UpdateSelectedWipeFunctionMessage : UIUpdateMessage<eDPM_Wipes_Main>
    {
        public int SelectedWipeFunctionIndex { get; set; }

        public override void UpdateUI()
        {
            // Forwards the index unchanged; whether it is in range is left to
            // UpdateSelectedWipeFunction.
            TargetControl.ViewModel.UpdateSelectedWipeFunction(SelectedWipeFunctionIndex);
        }

        /// <summary>
        /// Same XOR folding as the other messages; index 0 leaves the base hash unchanged, because
        /// x ^ 0 == x.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ SelectedWipeFunctionIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Asks the ViewModel to refresh the wipe identified by WipeIndex.
    /// </summary>
    public class UpdateWipesMessage : UIUpdateMessage<eDPM_Wipes_Main>
    {
        public int WipeIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateWipes(WipeIndex);
        }

        /// <summary>
        /// Folds WipeIndex into the base hash in the same way as the selection messages.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ WipeIndex.GetHashCode();
        }
    }

    /// <summary>
    /// The class name speaks of enabling, but UpdateUI only passes MEIndex to UpdateME; any enable
    /// logic lives in that method.
    /// </summary>
    public class UpdateMEEnabledMessage : UIUpdateMessage<eDPM_Wipes_Main>
    {
        public int MEIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateME(MEIndex);
        }

        public override int GetHashCode()
        {
            // Folds MEIndex into the base hash the same way as the other messages.
            return base.GetHashCode() ^ MEIndex.GetHashCode();
        }
    }

    /// <summary>
    /// One selectable POU entry. Identity data is fixed in the constructor, display values are set
    /// from outside, and IsChecked follows the parent's SelectedWipePOU.
    /// </summary>
    public class WipePOUModel : ModelBase
    {
        /// <summary>
        /// Used both to subscribe to the parent's PropertyChanged and to read SelectedWipePOU when
        /// that property changes.
        /// </summary>
        private Wipes_ViewModel parent;
        /// <summary>
        /// These identity properties have private setters and are assigned only in the constructor,
        /// so they stay fixed and raise no change notification.
        /// </summary>
        public int WipePOUIndex { get; private set; }
        public E_DID WipePOUDID { get; private set; }
        public E_WipePOUType Type { get; private set; }
        public int MEID { get; private set; }
        public int KeyWipeIndex { get; private set; }
        
        /// <summary>
        /// Starts as null, not string.Empty, until a caller sets a name; the != check compares
        /// string values, not references.
        /// </summary>
        private string generatorName;
        public string GeneratorName
        {
            get { return generatorName; }
            set
            {
                if (generatorName != value)
                {
                    generatorName = value;
                    OnPropertyChanged("GeneratorName");
                }
            }
        }

        /// <summary>
        /// Typed as object, so the check uses reference identity; assigning a different but equal
        /// instance still raises a notification.
        /// </summary>
        private object wipePatternIcon;
        public object WipePatternIcon
        {
            get { return wipePatternIcon; }
            set
            {
                if (!ReferenceEquals(wipePatternIcon, value))
                {
                    wipePatternIcon = value;
                    OnPropertyChanged("WipePatternIcon");
                }
            }
        }

        private int wipePatternID;
        public int WipePatternID
        {
            get { return wipePatternID; }
            set
            {
                // int.Equals compares values, so writing the current number again raises nothing.
                if (!int.Equals(wipePatternID, value))
                {
                    wipePatternID = value;
                    OnPropertyChanged("WipePatternID");
                }
            }
        }

        private int mixPatternID;
        public int MixPatternID
        {
            get { return mixPatternID; }
            set
            {
                if (!int.Equals(mixPatternID, value))
                {
                    mixPatternID = value;
                    OnPropertyChanged("MixPatternID");
                }
            }
        }

        private int wipeGenID;
        public int WipeGenID
        {
            get { return wipeGenID; }
            set
            {
                if (!int.Equals(wipeGenID, value))
                {
                    wipeGenID = value;
                    OnPropertyChanged("WipeGenID");
                }
            }
        }

        private int mixWipeGenID;
        public int MixWipeGenID
        {
            get { return mixWipeGenID; }
            set
            {
                if (!int.Equals(mixWipeGenID, value))
                {
                    mixWipeGenID = value;
                    OnPropertyChanged("MixWipeGenID");
                }
            }
        }

        

        /// <summary>
        /// A plain bool flag that starts false, and is raised only on a real change.
        /// </summary>
        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (!Boolean.Equals(isEnabled, value))
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Holds a boxed Visibility. Because the setter uses ReferenceEquals, assigning
        /// Visibility.Visible again creates a new box and raises IsVisible even though the value
        /// did not change.
        /// </summary>
        private object isVisible = Visibility.Visible; 
        public object IsVisible
        {
            get { return isVisible; }
            set
            {
                if (!ReferenceEquals(isVisible, value))
                {
                    isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Backing field for IsChecked; it is written only through the private setter.
        /// </summary>
        private bool isChecked;

        /// <summary>
        /// The did, type, meId and keyWipeIndex arguments are stored as they are; parent must not
        /// be null, because its event is subscribed right away.
        /// </summary>
        public WipePOUModel(int index, int meId, int keyWipeIndex,
            E_DID did, E_WipePOUType type, Wipes_ViewModel parent)
        {
            this.WipePOUIndex = index;
            this.KeyWipeIndex = keyWipeIndex;
            this.WipePOUDID = did;
            this.Type = type;
            this.MEID = meId;

            this.parent = parent;
            // The parent's event keeps a reference to this model for as long as the subscription
            // stands.
            parent.PropertyChanged += OnParentPropertyChanged;
            // Entry 0 starts checked and all others unchecked, so the first row shows as selected
            // before the parent raises SelectedWipePOU.
            IsChecked = (index == 0);
        }

        /// <summary>
        /// Ignores every property but SelectedWipePOU. Equals is called on e.PropertyName, so the
        /// name must not be null.
        /// </summary>
        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedWipePOU", StringComparison.Ordinal))
            {
                // For example, if SelectedWipePOU becomes 2, entry 2 turns checked and the entry
                // that was checked turns unchecked, each raising IsChecked once.
                IsChecked = WipePOUIndex == parent.SelectedWipePOU;
            }
        }

        /// <summary>
        /// The private setter means only the constructor and the parent's notification can change
        /// the checked state; bindings can read it but not write it.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            private set
            {
                if (Boolean.Equals(isChecked, value) == false)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
    }

    /// <summary>
    /// One pattern button. It is checked against SelectedWipePattern or SelectedMixPattern,
    /// depending on Type.
    /// </summary>
    public class PatternModel : ModelBase
    {
        private Wipes_ViewModel parent;
        public int PatternIndex { get; private set; }
        public E_WipePatternType Type { get; private set; }
        /// <summary>
        /// Holds the brush looked up by resource key at construction and never changes afterwards.
        /// </summary>
        public object Foreground { get; private set; }
        /// <summary>
        /// Set only in the constructor, with no change notification; to change it later, a new
        /// model is needed.
        /// </summary>
        public bool IsEnable { get; private set; }

        private bool isChecked;

        public PatternModel(int index, string wipeIcon, E_WipePatternType type, Wipes_ViewModel parent, bool isEnable)
        {
            this.PatternIndex = index;
            this.Type = type;
            // TryFindResource gives null for a missing key, so Foreground is null then. A resource
            // of another type would make the cast throw. Application.Current must exist when this
            // runs.
            this.Foreground = (System.Windows.Media.DrawingBrush)Application.Current.TryFindResource(wipeIcon);
            this.parent = parent;
            this.IsEnable = isEnable;
            // Subscribes after all fields are set, so a notification that arrives later sees a
            // complete model.
            parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Type picks which parent property this button follows; a type other than WipePattern
            // or MixPattern never changes IsChecked.
            if (Type.Equals(E_WipePatternType.WipePattern))
            {
                if (e.PropertyName.Equals("SelectedWipePattern", StringComparison.Ordinal))
                {
                    // Wipe pattern buttons compare PatternIndex with SelectedWipePattern; for
                    // example, index 4 is checked only while SelectedWipePattern is 4.
                    IsChecked = PatternIndex == parent.SelectedWipePattern;
                }
            }
            else if (Type.Equals(E_WipePatternType.MixPattern))
            {
                if (e.PropertyName.Equals("SelectedMixPattern", StringComparison.Ordinal))
                {
                    // Mix pattern buttons follow SelectedMixPattern instead, so the two groups
                    // keep separate selections on the same parent.
                    IsChecked = PatternIndex == parent.SelectedMixPattern;
                }
            }
        }

        /// <summary>
        /// Starts false for every pattern; unlike WipePOUModel, nothing is checked until the parent
        /// raises the matching property.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            private set
            {
                if (Boolean.Equals(isChecked, value) == false)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
    }

    /// <summary>
    /// State shown for the pattern mix function. Flags, display strings and a device property are
    /// set from outside, and the entry is checked when SelectedWipeFunction equals PatternMixIndex.
    /// </summary>
    public class PatternMixModel : ModelBase
    {
        private Wipes_ViewModel parent;
        public int PatternMixIndex { get; private set; }
        
        /// <summary>
        /// Display strings start as string.Empty, so the first assignment of an empty string raises
        /// nothing.
        /// </summary>
        private string mixStatusDisplay = string.Empty;
        public string MixStatusDisplay
        {
            get { return mixStatusDisplay; }
            set
            {
                if (mixStatusDisplay != value)
                {
                    mixStatusDisplay = value;
                    OnPropertyChanged("MixStatusDisplay");
                }
            }
        }

        /// <summary>
        /// IsPatternMixOn is the mix on/off state. IsMixNormal, IsMixNAMPlus and IsMixNAMMinus
        /// below are separate flags, and this class does not keep them mutually exclusive.
        /// </summary>
        private bool isPatternMixOn = false;
        public bool IsPatternMixOn
        {
            get { return isPatternMixOn; }
            set
            {
                if (!bool.Equals(isPatternMixOn, value))
                {
                    isPatternMixOn = value;
                    OnPropertyChanged("IsPatternMixOn");
                }
            }
        }

        private string mixTypeDisplay = string.Empty;
        public string MixTypeDisplay
        {
            get { return mixTypeDisplay; }
            set
            {
                if (mixTypeDisplay != value)
                {
                    mixTypeDisplay = value;
                    OnPropertyChanged("MixTypeDisplay");
                }
            }
        }

        private bool isMixNormal = false;
        public bool IsMixNormal
        {
            get { return isMixNormal; }
            set
            {
                if (!bool.Equals(isMixNormal, value))
                {
                    isMixNormal = value;
                    OnPropertyChanged("IsMixNormal");
                }
            }
        }

        private bool isMixNAMPlus = false;
        public bool IsMixNAMPlus
        {
            get { return isMixNAMPlus; }
            set
            {
                if (!bool.Equals(isMixNAMPlus, value))
                {
                    isMixNAMPlus = value;
                    OnPropertyChanged("IsMixNAMPlus");
                }
            }
        }

        private bool isMixNAMMinus = false;
        public bool IsMixNAMMinus
        {
            get { return isMixNAMMinus; }
            set
            {
                if (!bool.Equals(isMixNAMMinus, value))
                {
                    isMixNAMMinus = value;
                    OnPropertyChanged("IsMixNAMMinus");
                }
            }
        }

        /// <summary>
        /// Starts at the default of Percent until a caller sets it.
        /// </summary>
        private Percent patternMixRatioValue;
        public Percent PatternMixRatioValue
        {
            get { return patternMixRatioValue; }
            set
            {
                // Uses Percent's own Equals rather than reference identity, so whether an equal
                // value raises a notification depends on that type.
                if (!patternMixRatioValue.Equals(value))
                {
                    patternMixRatioValue = value;
                    OnPropertyChanged("PatternMixRatioValue");
                }
            }
        }

        /// <summary>
        /// Holds the device parameter object next to its value; the setter checks reference
        /// identity, so only a different object raises a notification.
        /// </summary>
        private DeviceProperty patternMixRatioProperty;
        public DeviceProperty PatternMixRatioProperty
        {
            get { return patternMixRatioProperty; }
            set
            {
                if (!ReferenceEquals(patternMixRatioProperty, value))
                {
                    patternMixRatioProperty = value;
                    OnPropertyChanged("PatternMixRatioProperty");
                }
            }
        }

        /// <summary>
        /// Starts disabled; nothing in this class turns it on.
        /// </summary>
        private bool isEnabled = false;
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
        
        private bool isChecked;

        /// <summary>
        /// isChecked stays false until the parent raises SelectedWipeFunction.
        /// </summary>
        public PatternMixModel(int index, Wipes_ViewModel parent)
        {
            this.PatternMixIndex = index;
            this.parent = parent;
            parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reacts only to SelectedWipeFunction, which the Modulation and Modifiers models also
            // watch; each compares its own index.
            if (e.PropertyName.Equals("SelectedWipeFunction", StringComparison.Ordinal))
            {
                // For example, with PatternMixIndex 0 and SelectedWipeFunction 0 this model is
                // checked, and a Modulation or Modifiers model with index 0 on the same parent
                // would be checked too.
                IsChecked = PatternMixIndex == parent.SelectedWipeFunction;
            }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            private set
            {
                if (Boolean.Equals(isChecked, value) == false)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
    }

    /// <summary>
    /// State shown for wipe modulation, with parallel vertical and horizontal groups of flags,
    /// display strings, and value/property pairs. It is checked by SelectedWipeFunction.
    /// </summary>
    public class ModulationModel : ModelBase
    {
        private Wipes_ViewModel parent;
        public int ModulationIndex { get; private set; }

        /// <summary>
        /// Vertical group: enable, lock, and one flag for each waveform. Each flag is set on its
        /// own, and this class does not keep the waveform flags exclusive.
        /// </summary>
        private bool isVertEnable = false;
        public bool IsVertEnable
        {
            get { return isVertEnable; }
            set
            {
                if (!Boolean.Equals(isVertEnable, value))
                {
                    isVertEnable = value;
                    OnPropertyChanged("IsVertEnable");
                }
            }
        }

        private bool isVertLock = false;
        public bool IsVertLock
        {
            get { return isVertLock; }
            set
            {
                if (!Boolean.Equals(isVertLock, value))
                {
                    isVertLock = value;
                    OnPropertyChanged("IsVertLock");
                }
            }
        }
        
        private bool isVertSine = false;
        public bool IsVertSine
        {
            get { return isVertSine; }
            set
            {
                if (!Boolean.Equals(isVertSine, value))
                {
                    isVertSine = value;
                    OnPropertyChanged("IsVertSine");
                }
            }
        }

        private bool isVertSawtooth = false;
        public bool IsVertSawtooth
        {
            get { return isVertSawtooth; }
            set
            {
                if (!Boolean.Equals(isVertSawtooth, value))
                {
                    isVertSawtooth = value;
                    OnPropertyChanged("IsVertSawtooth");
                }
            }
        }

        private bool isVertTriangle = false;
        public bool IsVertTriangle
        {
            get { return isVertTriangle; }
            set
            {
                if (!Boolean.Equals(isVertTriangle, value))
                {
                    isVertTriangle = value;
                    OnPropertyChanged("IsVertTriangle");
                }
            }
        }

        private bool isVertSquare = false;
        public bool IsVertSquare
        {
            get { return isVertSquare; }
            set
            {
                if (!Boolean.Equals(isVertSquare, value))
                {
                    isVertSquare = value;
                    OnPropertyChanged("IsVertSquare");
                }
            }
        }

        /// <summary>
        /// Horizontal group, shaped like the vertical one, with its own independent backing fields.
        /// </summary>
        private bool isHorzEnable = false;
        public bool IsHorzEnable
        {
            get { return isHorzEnable; }
            set
            {
                if (!Boolean.Equals(isHorzEnable, value))
                {
                    isHorzEnable = value;
                    OnPropertyChanged("IsHorzEnable");
                }
            }
        }

        private bool isHorzLock = false;
        public bool IsHorzLock
        {
            get { return isHorzLock; }
            set
            {
                if (!Boolean.Equals(isHorzLock, value))
                {
                    isHorzLock = value;
                    OnPropertyChanged("IsHorzLock");
                }
            }
        }

        private bool isHorzSine = false;
        public bool IsHorzSine
        {
            get { return isHorzSine; }
            set
            {
                if (!Boolean.Equals(isHorzSine, value))
                {
                    isHorzSine = value;
                    OnPropertyChanged("IsHorzSine");
                }
            }
        }

        private bool isHorzSawtooth = false;
        public bool IsHorzSawtooth
        {
            get { return isHorzSawtooth; }
            set
            {
                if (!Boolean.Equals(isHorzSawtooth, value))
                {
                    isHorzSawtooth = value;
                    OnPropertyChanged("IsHorzSawtooth");
                }
            }
        }

        private bool isHorzTriangle = false;
        public bool IsHorzTriangle
        {
            get { return isHorzTriangle; }
            set
            {
                if (!Boolean.Equals(isHorzTriangle, value))
                {
                    isHorzTriangle = value;
                    OnPropertyChanged("IsHorzTriangle");
                }
            }
        }

        private bool isHorzSquare = false;
        public bool IsHorzSquare
        {
            get { return isHorzSquare; }
            set
            {
                if (!Boolean.Equals(isHorzSquare, value))
                {
                    isHorzSquare = value;
                    OnPropertyChanged("IsHorzSquare");
                }
            }
        }

        /// <summary>
        /// Summary strings start empty; the != check compares their text, so assigning the same
        /// text again raises nothing.
        /// </summary>
        private string modulationDisplay = string.Empty;
        public string ModulationDisplay
        {
            get { return modulationDisplay; }
            set
            {
                if (modulationDisplay != value)
                {
                    modulationDisplay = value;
                    OnPropertyChanged("ModulationDisplay");
                }
            }
        }

        private string lockDisplay = string.Empty;
        public string LockDisplay
        {
            get { return lockDisplay; }
            set
            {
                if (lockDisplay != value)
                {
                    lockDisplay = value;
                    OnPropertyChanged("LockDisplay");
                }
            }
        }

        private string waveformDisplay = string.Empty;
        public string WaveformDisplay
        {
            get { return waveformDisplay; }
            set
            {
                if (waveformDisplay != value)
                {
                    waveformDisplay = value;
                    OnPropertyChanged("WaveformDisplay");
                }
            }
        }

        private string ampValueDisplay = string.Empty;
        public string AmpValueDisplay
        {
            get { return ampValueDisplay; }
            set
            {
                if (ampValueDisplay != value)
                {
                    ampValueDisplay = value;
                    OnPropertyChanged("AmpValueDisplay");
                }
            }
        }

        private string freqValueDisplay = string.Empty;
        public string FreqValueDisplay
        {
            get { return freqValueDisplay; }
            set
            {
                if (freqValueDisplay != value)
                {
                    freqValueDisplay = value;
                    OnPropertyChanged("FreqValueDisplay");
                }
            }
        }

        /// <summary>
        /// Value holders are typed as object, so boxed numbers are compared by reference; assigning
        /// an equal number boxed again still raises ModVertAmpValue.
        /// </summary>
        private object modVertAmpValue;
        public object ModVertAmpValue
        {
            get { return modVertAmpValue; }
            set
            {
                if (!ReferenceEquals(modVertAmpValue, value))
                {
                    modVertAmpValue = value;
                    OnPropertyChanged("ModVertAmpValue");
                }
            }
        }

        /// <summary>
        /// Holds the device parameter that goes with ModVertAmpValue; each value/property pair
        /// below follows the same pattern.
        /// </summary>
        private DeviceProperty modVertAmpProperty;
        public DeviceProperty ModVertAmpProperty
        {
            get { return modVertAmpProperty; }
            set
            {
                if (!ReferenceEquals(modVertAmpProperty, value))
                {
                    modVertAmpProperty = value;
                    OnPropertyChanged("ModVertAmpProperty");
                }
            }
        }

        private object modVertFreqValue;
        public object ModVertFreqValue
        {
            get { return modVertFreqValue; }
            set
            {
                if (!ReferenceEquals(modVertFreqValue, value))
                {
                    modVertFreqValue = value;
                    OnPropertyChanged("ModVertFreqValue");
                }
            }
        }

        private DeviceProperty modVertFreqProperty;
        public DeviceProperty ModVertFreqProperty
        {
            get { return modVertFreqProperty; }
            set
            {
                if (!ReferenceEquals(modVertFreqProperty, value))
                {
                    modVertFreqProperty = value;
                    OnPropertyChanged("ModVertFreqProperty");
                }
            }
        }

        private object modHorzAmpValue;
        public object ModHorzAmpValue
        {
            get { return modHorzAmpValue; }
            set
            {
                if (!ReferenceEquals(modHorzAmpValue, value))
                {
                    modHorzAmpValue = value;
                    OnPropertyChanged("ModHorzAmpValue");
                }
            }
        }

        private DeviceProperty modHorzAmpProperty;
        public DeviceProperty ModHorzAmpProperty
        {
            get { return modHorzAmpProperty; }
            set
            {
                if (!ReferenceEquals(modHorzAmpProperty, value))
                {
                    modHorzAmpProperty = value;
                    OnPropertyChanged("ModHorzAmpProperty");
                }
            }
        }

        private object modHorzFreqValue;
        public object ModHorzFreqValue
        {
            get { return modHorzFreqValue; }
            set
            {
                if (!ReferenceEquals(modHorzFreqValue, value))
                {
                    modHorzFreqValue = value;
                    OnPropertyChanged("ModHorzFreqValue");
                }
            }
        }

        private DeviceProperty modHorzFreqProperty;
        public DeviceProperty ModHorzFreqProperty
        {
            get { return modHorzFreqProperty; }
            set
            {
                if (!ReferenceEquals(modHorzFreqProperty, value))
                {
                    modHorzFreqProperty = value;
                    OnPropertyChanged("ModHorzFreqProperty");
                }
            }
        }

        /// <summary>
        /// Starts false; it is set from outside like the other models' flags.
        /// </summary>
        private bool isEnabled = false;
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
        
        private bool isChecked;

        /// <summary>
        /// Stores the index and subscribes. IsChecked begins false, whatever the parent's current
        /// SelectedWipeFunction is.
        /// </summary>
        public ModulationModel(int index, Wipes_ViewModel parent)
        {
            this.ModulationIndex = index;
            this.parent = parent;
            parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedWipeFunction", StringComparison.Ordinal))
            {
                // The same index test as PatternMixModel; only the instance whose ModulationIndex
                // matches SelectedWipeFunction is checked.
                IsChecked = ModulationIndex == parent.SelectedWipeFunction;
            }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            private set
            {
                if (Boolean.Equals(isChecked, value) == false)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
    }

    /// <summary>
    /// State shown for wipe modifiers: split, aspect, multiply, position, rotation and positioner.
    /// Each has flags, display strings and value/property pairs, and it is checked by
    /// SelectedWipeFunction.
    /// </summary>
    public class ModifiersModel : ModelBase
    {
        private Wipes_ViewModel parent;
        public int ModifiersIndex { get; private set; }
        
        /// <summary>
        /// The split on/off state, paired with SplitOffsetValue/Property and the separate
        /// IsSplitOnEnable flag.
        /// </summary>
        private bool isSplitOn = false;
        public bool IsSplitOn
        {
            get { return isSplitOn; }
            set
            {
                if (!Boolean.Equals(isSplitOn, value))
                {
                    isSplitOn = value;
                    OnPropertyChanged("IsSplitOn");
                }
            }
        }

        private object splitOffsetValue;
        public object SplitOffsetValue
        {
            get { return splitOffsetValue; }
            set
            {
                if (!ReferenceEquals(splitOffsetValue, value))
                {
                    splitOffsetValue = value;
                    OnPropertyChanged("SplitOffsetValue");
                }
            }
        }

        private DeviceProperty splitOffsetProperty;
        public DeviceProperty SplitOffsetProperty
        {
            get { return splitOffsetProperty; }
            set
            {
                if (!ReferenceEquals(splitOffsetProperty, value))
                {
                    splitOffsetProperty = value;
                    OnPropertyChanged("SplitOffsetProperty");
                }
            }
        }

        /// <summary>
        /// The "Enable" flags are kept apart from the matching "On" flags, so a control can show
        /// its state and whether it is available independently.
        /// </summary>
        private bool isSplitOnEnable = false;
        public bool IsSplitOnEnable
        {
            get { return isSplitOnEnable; }
            set
            {
                if (isSplitOnEnable != value)
                {
                    isSplitOnEnable = value;
                    OnPropertyChanged("IsSplitOnEnable");
                }
            }
        }

        /// <summary>
        /// Uses != where other setters use Boolean.Equals; for bool both compare values and behave
        /// the same.
        /// </summary>
        private bool isAspectOn = false;
        public bool IsAspectOn
        {
            get { return isAspectOn; }
            set
            {
                if (isAspectOn != value)
                {
                    isAspectOn = value;
                    OnPropertyChanged("IsAspectOn");
                }
            }
        }

        private object aspectValue;
        public object AspectValue
        {
            get { return aspectValue; }
            set
            {
                if (!ReferenceEquals(aspectValue, value))
                {
                    aspectValue = value;
                    OnPropertyChanged("AspectValue");
                }
            }
        }

        private DeviceProperty aspectProperty;
        public DeviceProperty AspectProperty
        {
            get { return aspectProperty; }
            set
            {
                if (!ReferenceEquals(aspectProperty, value))
                {
                    aspectProperty = value;
                    OnPropertyChanged("AspectProperty");
                }
            }
        }

        /// <summary>
        /// The horizontal multiply toggle, with value, device property and enable flag; the
        /// vertical set below mirrors it.
        /// </summary>
        private bool isHorzMultiply = false;
        public bool IsHorzMultiply
        {
            get { return isHorzMultiply; }
            set
            {
                if (!Boolean.Equals(isHorzMultiply, value))
                {
                    isHorzMultiply = value;
                    OnPropertyChanged("IsHorzMultiply");
                }
            }
        }

        private object horzMultiplyValue;
        public object HorzMultiplyValue
        {
            get { return horzMultiplyValue; }
            set
            {
                if (!ReferenceEquals(horzMultiplyValue, value))
                {
                    horzMultiplyValue = value;
                    OnPropertyChanged("HorzMultiplyValue");
                }
            }
        }

        private DeviceProperty horzMultiplyProperty;
        public DeviceProperty HorzMultiplyProperty
        {
            get { return horzMultiplyProperty; }
            set
            {
                if (!ReferenceEquals(horzMultiplyProperty, value))
                {
                    horzMultiplyProperty = value;
                    OnPropertyChanged("HorzMultiplyProperty");
                }
            }
        }

        private bool isHorzMultiplyEnable = false;
        public bool IsHorzMultiplyEnable
        {
            get { return isHorzMultiplyEnable; }
            set
            {
                if (isHorzMultiplyEnable != value)
                {
                    isHorzMultiplyEnable = value;
                    OnPropertyChanged("IsHorzMultiplyEnable");
                }
            }
        }

        private bool isVertMultiply = false;
        public bool IsVertMultiply
        {
            get { return isVertMultiply; }
            set
            {
                if (!Boolean.Equals(isVertMultiply, value))
                {
                    isVertMultiply = value;
                    OnPropertyChanged("IsVertMultiply");
                }
            }
        }

        private object vertMultiplyValue;
        public object VertMultiplyValue
        {
            get { return vertMultiplyValue; }
            set
            {
                if (!ReferenceEquals(vertMultiplyValue, value))
                {
                    vertMultiplyValue = value;
                    OnPropertyChanged("VertMultiplyValue");
                }
            }
        }

        private DeviceProperty vertMultiplyProperty;
        public DeviceProperty VertMultiplyProperty
        {
            get { return vertMultiplyProperty; }
            set
            {
                if (!ReferenceEquals(vertMultiplyProperty, value))
                {
                    vertMultiplyProperty = value;
                    OnPropertyChanged("VertMultiplyProperty");
                }
            }
        }

        private bool isVertMultiplyEnable = false;
        public bool IsVertMultiplyEnable
        {
            get { return isVertMultiplyEnable; }
            set
            {
                if (isVertMultiplyEnable != value)
                {
                    isVertMultiplyEnable = value;
                    OnPropertyChanged("IsVertMultiplyEnable");
                }
            }
        }

        /// <summary>
        /// The position values have no on/off or enable flag here, only value/property pairs.
        /// </summary>
        private object horzPositionValue;
        public object HorzPositionValue
        {
            get { return horzPositionValue; }
            set
            {
                if (!ReferenceEquals(horzPositionValue, value))
                {
                    horzPositionValue = value;
                    OnPropertyChanged("HorzPositionValue");
                }
            }
        }

        private DeviceProperty horzPositionProperty;
        public DeviceProperty HorzPositionProperty
        {
            get { return horzPositionProperty; }
            set
            {
                if (!ReferenceEquals(horzPositionProperty, value))
                {
                    horzPositionProperty = value;
                    OnPropertyChanged("HorzPositionProperty");
                }
            }
        }

        private object vertPositionValue;
        public object VertPositionValue
        {
            get { return vertPositionValue; }
            set
            {
                if (!ReferenceEquals(vertPositionValue, value))
                {
                    vertPositionValue = value;
                    OnPropertyChanged("VertPositionValue");
                }
            }
        }

        private DeviceProperty vertPositionProperty;
        public DeviceProperty VertPositionProperty
        {
            get { return vertPositionProperty; }
            set
            {
                if (!ReferenceEquals(vertPositionProperty, value))
                {
                    vertPositionProperty = value;
                    OnPropertyChanged("VertPositionProperty");
                }
            }
        }

        /// <summary>
        /// The rotation on flag. IsAngle, IsSpeed and IsMagnitude are separate booleans and are not
        /// kept exclusive in this class.
        /// </summary>
        private bool isRotationOn = false;
        public bool IsRotationOn
        {
            get { return isRotationOn; }
            set
            {
                if (isRotationOn != value)
                {
                    isRotationOn = value;
                    OnPropertyChanged("IsRotationOn");
                }
            }
        }

        private bool isAngle = false;
        public bool IsAngle
        {
            get { return isAngle; }
            set
            {
                if (isAngle != value)
                {
                    isAngle = value;
                    OnPropertyChanged("IsAngle");
                }
            }
        }

        private bool isSpeed = false;
        public bool IsSpeed
        {
            get { return isSpeed; }
            set
            {
                if (isSpeed != value)
                {
                    isSpeed = value;
                    OnPropertyChanged("IsSpeed");
                }
            }
        }

        private bool isMagnitude = false;
        public bool IsMagnitude
        {
            get { return isMagnitude; }
            set
            {
                if (isMagnitude != value)
                {
                    isMagnitude = value;
                    OnPropertyChanged("IsMagnitude");
                }
            }
        }

        /// <summary>
        /// The only flag in this class that starts true, so the magnitude control is available
        /// before any update sets it.
        /// </summary>
        private bool isMagnitudeEnable = true;
        public bool IsMagnitudeEnable
        {
            get { return isMagnitudeEnable; }
            set
            {
                if (isMagnitudeEnable != value)
                {
                    isMagnitudeEnable = value;
                    OnPropertyChanged("IsMagnitudeEnable");
                }
            }
        }

        /// <summary>
        /// The rotation type value and its device property follow the same reference-identity
        /// pattern as the other pairs.
        /// </summary>
        private object rotationTypeValue;
        public object RotationTypeValue
        {
            get { return rotationTypeValue; }
            set
            {
                if (!ReferenceEquals(rotationTypeValue, value))
                {
                    rotationTypeValue = value;
                    OnPropertyChanged("RotationTypeValue");
                }
            }
        }

        private DeviceProperty rotationTypeProperty;
        public DeviceProperty RotationTypeProperty
        {
            get { return rotationTypeProperty; }
            set
            {
                if (!ReferenceEquals(rotationTypeProperty, value))
                {
                    rotationTypeProperty = value;
                    OnPropertyChanged("RotationTypeProperty");
                }
            }
        }

        /// <summary>
        /// Starts as null rather than string.Empty, unlike the display strings, so bindings see
        /// null until a title is assigned.
        /// </summary>
        private string rotationKnobTitle;
        public string RotationKnobTitle
        {
            get { return rotationKnobTitle; }
            set 
            {
                if (rotationKnobTitle != value)
                {
                    rotationKnobTitle = value;
                    OnPropertyChanged("RotationKnobTitle");
                }            
            }
        }

        /// <summary>
        /// Positioner off, normal and auto are three separate flags; a caller that wants only one
        /// set must clear the others itself.
        /// </summary>
        private bool isPositionerOff = false;
        public bool IsPositionerOff
        {
            get { return isPositionerOff; }
            set
            {
                if (!Boolean.Equals(isPositionerOff, value))
                {
                    isPositionerOff = value;
                    OnPropertyChanged("IsPositionerOff");
                }
            }
        }

        private bool isPositionerNormal = false;
        public bool IsPositionerNormal
        {
            get { return isPositionerNormal; }
            set
            {
                if (!Boolean.Equals(isPositionerNormal, value))
                {
                    isPositionerNormal = value;
                    OnPropertyChanged("IsPositionerNormal");
                }
            }
        }

        private bool isPositionerAuto = false;
        public bool IsPositionerAuto
        {
            get { return isPositionerAuto; }
            set
            {
                if (!Boolean.Equals(isPositionerAuto, value))
                {
                    isPositionerAuto = value;
                    OnPropertyChanged("IsPositionerAuto");
                }
            }
        }

        private string positionerDisplay = string.Empty;
        public string PositionerDisplay
        {
            get { return positionerDisplay; }
            set
            {
                if (positionerDisplay != value)
                {
                    positionerDisplay = value;
                    OnPropertyChanged("PositionerDisplay");
                }
            }
        }

        /// <summary>
        /// The status text for each modifier group, starting empty; it is set from outside next to
        /// the matching flags.
        /// </summary>
        private string splitStatusDisplay = string.Empty;
        public string SplitStatusDisplay
        {
            get { return splitStatusDisplay; }
            set
            {
                if (splitStatusDisplay != value)
                {
                    splitStatusDisplay = value;
                    OnPropertyChanged("SplitStatusDisplay");
                }
            }
        }

        private string aspectStatusDisplay = string.Empty;
        public string AspectStatusDisplay
        {
            get { return aspectStatusDisplay; }
            set
            {
                if (aspectStatusDisplay != value)
                {
                    aspectStatusDisplay = value;
                    OnPropertyChanged("AspectStatusDisplay");
                }
            }
        }

        private string multiplyStatusDisplay = string.Empty;
        public string MultiplyStatusDisplay
        {
            get { return multiplyStatusDisplay; }
            set
            {
                if (multiplyStatusDisplay != value)
                {
                    multiplyStatusDisplay = value;
                    OnPropertyChanged("MultiplyStatusDisplay");
                }
            }
        }

		private string rotateStatusDisplay = string.Empty;
        public string RotateStatusDisplay
        {
            get { return rotateStatusDisplay; }
            set
            {
                if (rotateStatusDisplay != value)
                {
                    rotateStatusDisplay = value;
                    OnPropertyChanged("RotateStatusDisplay");
                }
            }
        }
		
		/// <summary>
		/// Starts false, and is raised only on a real change.
		/// </summary>
		private bool isEnabled = false;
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
		
        private bool isChecked;

        /// <summary>
        /// Stores the index and subscribes to the parent; the model is not checked until
        /// SelectedWipeFunction is raised.
        /// </summary>
        public ModifiersModel(int index, Wipes_ViewModel parent)
        {
            this.ModifiersIndex = index;
            this.parent = parent;
            parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Equals is called on e.PropertyName, so the parent must raise notifications with a
            // non-null name.
            if (e.PropertyName.Equals("SelectedWipeFunction", StringComparison.Ordinal))
            {
                // With ModifiersIndex 2, this model turns checked when SelectedWipeFunction
                // becomes 2 and unchecked when it moves to any other value.
                IsChecked = ModifiersIndex == parent.SelectedWipeFunction;
            }
        }

        /// <summary>
        /// The private setter leaves the parent's selection as the only outside way to change this
        /// flag.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            private set
            {
                if (Boolean.Equals(isChecked, value) == false)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
    }
}
