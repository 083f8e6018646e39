/*
 * Holds the editable settings of one scaler preset slot for a setup page and pushes single
 * settings out to entries in SystemResources.Frame. The notifying properties only cache values for
 * binding and raise OnPropertyChanged when a value changes. The Set methods and ClearAll write to
 * the frame without touching those fields, so a caller that wants both must do both. ScalarModeID
 * keeps IsSetDef in step, IsSetDef picks the SetDef or MatchDef collections, IsEMEM picks the Eng
 * collection or the other one, and MatchSetDefIndex picks the entry. Each call reads these at that
 * moment, so mode, variant and index must be set first.
 */
using System;

using UIShared.ViewModel;

using CplClient;

namespace MMS_Master.Pages.EngSetup.EngMatchSetDefSetup
{
    /// <summary>
    /// View of one preset slot. A single slot index addresses four frame collections: SetDefsEng,
    /// SetDefsEMEM, MatchDefsEng and MatchDefsEMEM. IsSetDef picks the SetDef or the MatchDef pair,
    /// and IsEMEM picks the memory variant within it.
    /// </summary>
    public class MatchSetDefModel : ModelBase
    {
        #region Var declaration
        /// <summary>
        /// Backing field for ScalarModeID. Writing it directly would skip the setter and leave
        /// IsSetDef on the old routing, so every change in this class goes through the property.
        /// </summary>
        private SharedEnums.eScalerModeID scalarModeID;
        /// <summary>
        /// Starts null, because the constructor does not assign SuiteName.
        /// </summary>
        private string suiteName;
        /// <summary>
        /// Enum value cached for binding. SetVideoLineRate takes an Int32 instead and never updates
        /// this field.
        /// </summary>
        private SharedEnums.E_ScalerLineRate scalerLineRate;
        private CplClient.E_ScalerFormat scalerFormat;
        /// <summary>
        /// IsCropOn and IsCropEnabled are two separate flags, and nothing in this class sets one
        /// from the other.
        /// </summary>
        private bool isCropOn;
        /// <summary>
        /// The four crop edges are kept one per field, each with its own Set method that writes the
        /// matching frame field.
        /// </summary>
        private CplClient.Float cropTop;
        private CplClient.Float cropBottom;
        private CplClient.Float cropLeft;
        private CplClient.Float cropRight;
        /// <summary>
        /// The colour fields keep their CplClient types here, and SetHue, SetSaturation and
        /// SetBrightness pass the same types to the frame.
        /// </summary>
        private CplClient.Degree hue;
        private CplClient.Percent saturation;
        private CplClient.Percent brightness;
        private bool isAutoEnabled;
        private CplClient.Float horizontalOffset;
        private Int16 verticalOffset;
        private string intputSource;
        private string outputSource;
        /// <summary>
        /// Set to String.Empty by the constructor, unlike InputSource and OutputSource, which stay
        /// null until assigned.
        /// </summary>
        private string outputName;
        private bool isCropEnabled;
        /// <summary>
        /// IsOverride, IsEnabled and IsModularIOPresent are only stored and notified, and no method
        /// in this class reads them.
        /// </summary>
        private bool isOverride;
        private bool isEnabled;
        private bool isModularIOPresent;
        private bool isEMEM;

        /// <summary>
        /// Zero-based position of this slot in the frame collections. Every Set method and ClearAll
        /// index with it unchecked, so it must be in range for whichever collection IsSetDef and
        /// IsEMEM select.
        /// </summary>
        private Int32 m_MatchSetDefIndex;
        /// <summary>
        /// Not read by any method in this class, and it raises no notification when changed.
        /// </summary>
        private String m_MatchSetDefName;
        /// <summary>
        /// Key passed to MatchSetDefScalars.ModifyItem in SetIsEMEMEnable. It stays 0 until the
        /// caller assigns it.
        /// </summary>
        private Int32 m_EntryID;
        #endregion Var declaration

        #region Construct/Destruct

        /// <summary>
        /// A new slot starts with an unknown mode, not SetDef, not EMEM, and an empty name and
        /// output. All other fields keep their type defaults until the page fills them.
        /// </summary>
        public MatchSetDefModel(int index)
        {
            // Stored through the plain property, so no notification fires. MatchSetDefLabel
            // reflects this index from the start.
            this.MatchSetDefIndex = index;
            this.MatchSetDefName = String.Empty;
            // With key 0, a SetIsEMEMEnable call made before EntryID is assigned addresses the
            // MatchSetDefScalars item keyed 0.
            this.EntryID = 0;
            // When the field's initial value differs from UNKNOWN, this assignment takes the
            // setter's change branch, derives IsSetDef as false and raises ScalarModeID.
            this.ScalarModeID = SharedEnums.eScalerModeID.UNKNOWN;
            // This is still needed after the line above. If the field already held UNKNOWN, the
            // ScalarModeID setter returns early and would not reset IsSetDef.
            this.IsSetDef = false;
            // The isEMEM field already starts false, so the setter's equality check skips the
            // write and no IsEMEM notification is raised during construction.
            this.IsEMEM = false;
            // As with IsEMEM, the field already holds false, so this assignment leaves it
            // unchanged and raises nothing.
            this.IsModularIOPresent = false;
            // The field starts null, and null differs from String.Empty under string !=, so this
            // write goes through and raises OutputName.
            this.OutputName = string.Empty;
        }

        #endregion Construct/Destruct

        #region Properties

        /// <summary>
        /// Changing the index retargets every later Set call and ClearAll to another frame entry,
        /// while the cached property values stay as they were.
        /// </summary>
        public Int32 MatchSetDefIndex
        {
            get { return this.m_MatchSetDefIndex; }
            set { this.m_MatchSetDefIndex = value; }
        }

        /// <summary>
        /// Plain property without change notification, so a bound view does not see later
        /// assignments.
        /// </summary>
        public String MatchSetDefName
        {
            get { return this.m_MatchSetDefName; }
            set { this.m_MatchSetDefName = value; }
        }

        /// <summary>
        /// Read only by SetIsEMEMEnable. The other Set methods and ClearAll address entries by
        /// MatchSetDefIndex instead.
        /// </summary>
        public Int32 EntryID
        {
            get { return this.m_EntryID; }
            set { this.m_EntryID = value; }
        }

        /// <summary>
        /// Plain flag with no change notification. The ScalarModeID setter keeps it in step. It
        /// decides whether every Set method and ClearAll write to the SetDef or the MatchDef
        /// collections.
        /// </summary>
        private bool m_IsSetDef;
        public bool IsSetDef
        {
            get { return this.m_IsSetDef; }
            // Assigning IsSetDef directly changes routing without touching ScalarModeID. The next
            // ScalarModeID change overwrites it with the derived value.
            set { this.m_IsSetDef = value; }
        }

        /// <summary>
        /// Changing the mode re-derives IsSetDef. Only SETDEF gives true; every other mode, UNKNOWN
        /// included, routes writes to the MatchDef collections.
        /// </summary>
        public SharedEnums.eScalerModeID ScalarModeID
        {
            get
            {
                return this.scalarModeID;
            }
            set
            {
                // Assigning the same mode again does nothing: IsSetDef is not re-derived and no
                // notification is raised.
                if (this.scalarModeID != value)
                {
                    // The new mode is stored before IsSetDef is derived, and the comparison below
                    // reads the stored field.
                    this.scalarModeID = value;

                    // Example: changing from SETDEF to VNR sets IsSetDef to false, so a following
                    // SetCropTop with IsEMEM false writes MatchDefsEng at this index instead of
                    // SetDefsEng.
                    if (this.scalarModeID == SharedEnums.eScalerModeID.SETDEF)
                    {
                        this.IsSetDef = true;
                    }
                    else
                    {
                        this.IsSetDef = false;
                    }

                    // Raised after IsSetDef is updated, so handlers that read IsSetDef see the new
                    // routing.
                    this.OnPropertyChanged("ScalarModeID");
                }
            }
        }

        /// <summary>
        /// String != compares contents, so assigning an equal string held in another instance
        /// raises nothing. A change between null and String.Empty does raise SuiteName.
        /// </summary>
        public string SuiteName
        {
            get { return this.suiteName; }
            set
            {
                if (this.suiteName != value)
                {
                    this.suiteName = value;
                    this.OnPropertyChanged("SuiteName");
                }
            }
        }

        /// <summary>
        /// One-based display label built from the zero-based index, e.g. index 0 gives "M1" and
        /// index 7 gives "M8". Nothing is raised when MatchSetDefIndex changes, so a bound label
        /// keeps its old text.
        /// </summary>
        public string MatchSetDefLabel
        {
            get { return "M" + (this.MatchSetDefIndex + 1); }
        }

        /// <summary>
        /// The cached enum is only for binding. The frame is written through SetVideoLineRate,
        /// which takes an Int32 that the caller must supply.
        /// </summary>
        public SharedEnums.E_ScalerLineRate ScalerLineRate
        {
            get
            {
                return this.scalerLineRate;
            }
            set
            {
                if (this.scalerLineRate != value)
                {
                    this.scalerLineRate = value;
                    this.OnPropertyChanged("ScalerLineRate");
                }
            }
        }

        /// <summary>
        /// Held as CplClient.E_ScalerFormat. SetVideoFormat takes an Int32, and this field is not
        /// updated by that call.
        /// </summary>
        public CplClient.E_ScalerFormat ScalerFormat
        {
            get
            {
                return this.scalerFormat;
            }
            set
            {
                if (this.scalerFormat != value)
                {
                    this.scalerFormat = value;
                    this.OnPropertyChanged("ScalerFormat");
                }
            }
        }

        /// <summary>
        /// Crop is enabled on the frame only through SetCropEnable, so changing this property sends
        /// nothing to any frame entry.
        /// </summary>
        public bool IsCropOn
        {
            get { return this.isCropOn; }
            set
            {
                if (this.isCropOn != value)
                {
                    this.isCropOn = value;
                    this.OnPropertyChanged("IsCropOn");
                }
            }
        }

        /// <summary>
        /// Cached for binding only. The frame receives a crop value only when SetCropTop is called
        /// with it.
        /// </summary>
        public CplClient.Float CropTop
        {
            get
            {
                return this.cropTop;
            }
            set
            {
                // Float, Degree and Percent values are compared with Equals, so a notification
                // fires only when that type's own equality reports a change. The other crop,
                // colour and horizontal offset properties use the same pattern.
                if (!this.cropTop.Equals(value))
                {
                    // The field is replaced before the notification, so handlers that read CropTop
                    // see the new value.
                    this.cropTop = value;
                    this.OnPropertyChanged("CropTop");
                }
            }
        }

        /// <summary>
        /// Same pattern as CropTop, for the bottom edge. SetCropBottom carries it to the frame.
        /// </summary>
        public CplClient.Float CropBottom
        {
            get { return this.cropBottom; }
            set
            {
                if (!this.cropBottom.Equals(value))
                {
                    this.cropBottom = value;
                    this.OnPropertyChanged("CropBottom");
                }
            }
        }

        /// <summary>
        /// The left and right edges follow the CropTop pattern, with SetCropLeft and SetCropRight
        /// as their frame writers.
        /// </summary>
        public CplClient.Float CropLeft
        {
            get { return this.cropLeft; }
            set
            {
                if (!this.cropLeft.Equals(value))
                {
                    this.cropLeft = value;
                    this.OnPropertyChanged("CropLeft");
                }
            }
        }

        public CplClient.Float CropRight
        {
            get { return this.cropRight; }
            set
            {
                if (!this.cropRight.Equals(value))
                {
                    this.cropRight = value;
                    this.OnPropertyChanged("CropRight");
                }
            }
        }

        /// <summary>
        /// Held as a Degree. SetHue routes a Degree of the same type to the matching frame entry.
        /// </summary>
        public CplClient.Degree Hue
        {
            get
            {
                return this.hue;
            }
            set
            {
                if (!this.hue.Equals(value))
                {
                    this.hue = value;
                    this.OnPropertyChanged("Hue");
                }
            }
        }

        /// <summary>
        /// Saturation and Brightness both hold Percent values, which SetSaturation and
        /// SetBrightness push to the frame.
        /// </summary>
        public CplClient.Percent Saturation
        {
            get { return this.saturation; }
            set
            {
                if (!this.saturation.Equals(value))
                {
                    this.saturation = value;
                    this.OnPropertyChanged("Saturation");
                }
            }
        }

        public CplClient.Percent Brightness
        {
            get { return this.brightness; }
            set
            {
                if (!this.brightness.Equals(value))
                {
                    this.brightness = value;
                    this.OnPropertyChanged("Brightness");
                }
            }
        }

        /// <summary>
        /// Cached flag only. Pushing it to the frame takes a separate SetAutoLineRateEnable call.
        /// </summary>
        public bool IsAutoEnabled
        {
            get { return this.isAutoEnabled; }
            set
            {
                if (this.isAutoEnabled != value)
                {
                    this.isAutoEnabled = value;
                    this.OnPropertyChanged("IsAutoEnabled");
                }
            }
        }

        /// <summary>
        /// Held as a Float, while the vertical offset below is a whole-number Int16.
        /// </summary>
        public CplClient.Float HorizontalOffset
        {
            get { return this.horizontalOffset; }
            set
            {
                if (!this.horizontalOffset.Equals(value))
                {
                    this.horizontalOffset = value;
                    this.OnPropertyChanged("HorizontalOffset");
                }
            }
        }

        /// <summary>
        /// The model holds the vertical offset as Int16, while SetVerticalOffset sends an Int32 to
        /// the frame.
        /// </summary>
        public Int16 VerticalOffset
        {
            get { return this.verticalOffset; }
            set
            {
                // Int16.Equals with an Int16 argument compares the numbers, so this check behaves
                // like != on the two values.
                if (!this.verticalOffset.Equals(value))
                {
                    this.verticalOffset = value;
                    this.OnPropertyChanged("VerticalOffset");
                }
            }
        }

        /// <summary>
        /// The string passed to OnPropertyChanged must match the property name, not the field name,
        /// or bindings on InputSource would not refresh.
        /// </summary>
        public string InputSource
        {
            get { return this.intputSource; }
            set
            {
                if (this.intputSource != value)
                {
                    this.intputSource = value;
                    this.OnPropertyChanged("InputSource");
                }
            }
        }

        /// <summary>
        /// No Set method writes OutputSource or OutputName to the frame. Both live only in this
        /// model.
        /// </summary>
        public string OutputSource
        {
            get { return this.outputSource; }
            set
            {
                if (this.outputSource != value)
                {
                    this.outputSource = value;
                    this.OnPropertyChanged("OutputSource");
                }
            }
        }

        public string OutputName
        {
            get { return this.outputName; }
            set
            {
                if (this.outputName != value)
                {
                    this.outputName = value;
                    this.OnPropertyChanged("OutputName");
                }
            }
        }

        /// <summary>
        /// Distinct from IsCropOn, and either flag can change without the other.
        /// </summary>
        public bool IsCropEnabled
        {
            get { return this.isCropEnabled; }
            set
            {
                if (this.isCropEnabled != value)
                {
                    this.isCropEnabled = value;
                    this.OnPropertyChanged("IsCropEnabled");
                }
            }
        }

        public bool IsOverride
        {
            get { return this.isOverride; }
            set
            {
                if (this.isOverride != value)
                {
                    this.isOverride = value;
                    this.OnPropertyChanged("IsOverride");
                }
            }
        }

        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    this.OnPropertyChanged("IsEnabled");
                }
            }
        }

        public bool IsModularIOPresent
        {
            get { return this.isModularIOPresent; }
            set
            {
                if (this.isModularIOPresent != value)
                {
                    this.isModularIOPresent = value;
                    this.OnPropertyChanged("IsModularIOPresent");
                }
            }
        }

        /// <summary>
        /// false selects SetDefsEng and MatchDefsEng, and true selects SetDefs and MatchDefs.
        /// Changing it moves every later Set call and ClearAll, including the offset and auto line
        /// rate writers, to the other variant.
        /// </summary>
        public bool IsEMEM
        {
            get { return this.isEMEM; }
            set
            {
                if (this.isEMEM != value)
                {
                    this.isEMEM = value;
                    this.OnPropertyChanged("IsEMEM");
                }
            }
        }
        #endregion Properties

        #region Model Update Methods

        /// <summary>
        /// Writes the line rate to the frame entry chosen by IsSetDef and IsEMEM. Each branch
        /// writes only when the target's Property is non-null. Otherwise the entry is left as it is
        /// and no error is reported. The model's own fields are not touched; only the frame entry
        /// changes.
        /// </summary>
        public void SetVideoLineRate(Int32 scalerLineRate)
        {
            // Example: SETDEF with IsEMEM false at index 2 writes SetDefsEng[2], and VNR with
            // IsEMEM true at index 2 writes MatchDefs[2]. The value passes through unchanged as an
            // Int32.
            if (this.IsSetDef == true)
            {
                if (this.IsEMEM == false)
                {
                    // The explicit Devices.SetDef cast throws InvalidCastException if the entry at
                    // this index is of another type. The same holds for every SetDef branch below.
                    if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).ScalerLineRate.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).ScalerLineRate.Property = scalerLineRate;
                    }
                }
                else
                {
                    // With IsEMEM true the SetDef entry is taken from SetDefs.
                    if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).ScalerLineRate.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).ScalerLineRate.Property = scalerLineRate;
                    }
                }
            }
            else
            {
                // MatchDef entries are used without a cast, so no type check happens on this side.
                if (this.IsEMEM == false)
                {
                    // An index outside MatchDefsEng fails on this read, before any write is tried.
                    if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].ScalerLineRate.Property != null)
                    {
                        SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].ScalerLineRate.Property = scalerLineRate;
                    }
                }
                else
                {
                    // With IsEMEM true the MatchDef entry is taken from MatchDefs.
                    if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].ScalerLineRate.Property != null)
                    {
                        SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].ScalerLineRate.Property = scalerLineRate;
                    }
                }
            }
        }

        /// <summary>
        /// SetDef entries take the value through Format, while MatchDef entries take it through
        /// InputFormat. Both receive the same integer unchanged.
        /// </summary>
        public void SetVideoFormat(Int32 scalerFormat)
        {
            // Example: value 3 on a SETDEF slot lands in Format.Property. After the mode changes
            // to BYPASS, the same call lands in InputFormat.Property.
            if (this.IsSetDef == true)
            {
                if (this.IsEMEM == false)
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).Format.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).Format.Property = scalerFormat;
                    }
                }
                else
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).Format.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).Format.Property = scalerFormat;
                    }
                }
            }
            else
            {
                if (this.IsEMEM == false)
                {
                    // Only InputFormat is written on the MatchDef side, and no other format field
                    // of the entry is set by this method.
                    if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].InputFormat.Property != null)
                    {
                        SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].InputFormat.Property = scalerFormat;
                    }
                }
                else
                {
                    if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].InputFormat.Property != null)
                    {
                        SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].InputFormat.Property = scalerFormat;
                    }
                }
            }
        }

        /// <summary>
        /// Auto line rate is written only to MatchDef entries, whatever IsSetDef holds. On a SETDEF
        /// slot, the index must therefore still be valid in MatchDefsEng or MatchDefsEMEM.
        /// </summary>
        public void SetAutoLineRateEnable(bool isEnable)
        {
            // IsSetDef is not consulted here. IsEMEM alone chooses between MatchDefsEng and
            // MatchDefs.
            if (this.IsEMEM == false)
            {
                if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].AutoEnable.Property != null)
                {
                    SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].AutoEnable.Property = isEnable;
                }
            }
            else
            {
                if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].AutoEnable.Property != null)
                {
                    SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].AutoEnable.Property = isEnable;
                }
            }
        }

        /// <summary>
        /// Offsets are written only to the SetDef collections, whatever IsSetDef holds. On a
        /// MatchDef slot, the same index is used in SetDefsEng or SetDefsEMEM, and that entry must
        /// be a Devices.SetDef.
        /// </summary>
        public void SetHorizontalOffset(CplClient.Float offset)
        {
            // IsEMEM false writes SetDefsEng and true writes SetDefs. The Devices.SetDef cast
            // applies even when ScalarModeID is BYPASS or VNR.
            if (this.IsEMEM == false)
            {
                if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).HorizontalOffset.Property != null)
                {
                    ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).HorizontalOffset.Property = offset;
                }
            }
            else
            {
                // Same cast and index rule as the Eng branch, applied to SetDefs.
                if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).HorizontalOffset.Property != null)
                {
                    ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).HorizontalOffset.Property = offset;
                }
            }
        }

        /// <summary>
        /// Same routing as SetHorizontalOffset: SetDef collections only, with IsEMEM choosing
        /// between them.
        /// </summary>
        public void SetVerticalOffset(Int32 offset)
        {
            // The Int32 parameter can carry values outside Int16 range, which the VerticalOffset
            // property cannot hold. The frame receives the value as passed.
            if (this.IsEMEM == false)
            {
                if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).VerticalOffset.Property != null)
                {
                    ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).VerticalOffset.Property = offset;
                }
            }
            else
            {
                if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).VerticalOffset.Property != null)
                {
                    ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).VerticalOffset.Property = offset;
                }
            }
        }

        /// <summary>
        /// Crop, hue, saturation, brightness and crop enable all follow the four-way routing of
        /// SetVideoLineRate. A null Property is skipped in the same way.
        /// </summary>
        public void SetCropTop(CplClient.Float value)
        {
            // Example: a VNR slot with IsEMEM false writes the value to
            // MatchDefsEng[MatchSetDefIndex].CropTop, and the cached CropTop property keeps its
            // old value until it is set separately.
            if (this.IsSetDef == true)
            {
                if (this.IsEMEM == false)
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).CropTop.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).CropTop.Property = value;
                    }
                }
                else
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).CropTop.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).CropTop.Property = value;
                    }
                }
            }
            else
            {
                if (this.IsEMEM == false)
                {
                    if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].CropTop.Property != null)
                    {
                        SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].CropTop.Property = value;
                    }
                }
                else
                {
                    if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].CropTop.Property != null)
                    {
                        SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].CropTop.Property = value;
                    }
                }
            }

   
        }

        /// <summary>
        /// Same routing and null check as SetCropTop, applied to CropBottom.
        /// </summary>
        public void SetCropBottom(CplClient.Float value)
        {
            if (this.IsSetDef == true)
            {
                if (this.IsEMEM == false)
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).CropBottom.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).CropBottom.Property = value;
                    }
                }
                else
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).CropBottom.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).CropBottom.Property = value;
                    }
                }
            }
            else
            {
                if (this.IsEMEM == false)
                {
                    if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].CropBottom.Property != null)
                    {
                        SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].CropBottom.Property = value;
                    }
                }
                else
                {
                    if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].CropBottom.Property != null)
                    {
                        SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].CropBottom.Property = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same routing and null check as SetCropTop, applied to CropLeft.
        /// </summary>
        public void SetCropLeft(CplClient.Float value)
        {
            if (this.IsSetDef == true)
            {
                if (this.IsEMEM == false)
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).CropLeft.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).CropLeft.Property = value;
                    }
                }
                else
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).CropLeft.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).CropLeft.Property = value;
                    }
                }
            }
            else
            {
                if (this.IsEMEM == false)
                {
                    if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].CropLeft.Property != null)
                    {
                        SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].CropLeft.Property = value;
                    }
                }
                else
                {
                    if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].CropLeft.Property != null)
                    {
                        SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].CropLeft.Property = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same routing as SetCropTop, applied to CropRight. Setting all four edges takes four
        /// separate calls.
        /// </summary>
        public void SetCropRight(CplClient.Float value)
        {
            if (this.IsSetDef == true)
            {
                if (this.IsEMEM == false)
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).CropRight.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).CropRight.Property = value;
                    }
                }
                else
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).CropRight.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).CropRight.Property = value;
                    }
                }
            }
            else
            {
                if (this.IsEMEM == false)
                {
                    if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].CropRight.Property != null)
                    {
                        SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].CropRight.Property = value;
                    }
                }
                else
                {
                    if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].CropRight.Property != null)
                    {
                        SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].CropRight.Property = value;
                    }
                }
            }
        }

        /// <summary>
        /// Takes a Degree, the type the Hue property holds, and writes it unchanged to the selected
        /// entry's Hue.
        /// </summary>
        public void SetHue(CplClient.Degree value)
        {
            if (this.IsSetDef == true)
            {
                if (this.IsEMEM == false)
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).Hue.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).Hue.Property = value;
                    }
                }
                else
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).Hue.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).Hue.Property = value;
                    }
                }
            }
            else
            {
                if (this.IsEMEM == false)
                {
                    if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].Hue.Property != null)
                    {
                        SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].Hue.Property = value;
                    }
                }
                else
                {
                    if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].Hue.Property != null)
                    {
                        SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].Hue.Property = value;
                    }
                }
            }
        }

        /// <summary>
        /// Takes a Percent and writes it unchanged to the selected entry's Saturation.
        /// </summary>
        public void SetSaturation(CplClient.Percent value)
        {
            if (this.IsSetDef == true)
            {
                if (this.IsEMEM == false)
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).Saturation.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).Saturation.Property = value;
                    }
                }
                else
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).Saturation.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).Saturation.Property = value;
                    }
                }
            }
            else
            {
                if (this.IsEMEM == false)
                {
                    if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].Saturation.Property != null)
                    {
                        SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].Saturation.Property = value;
                    }
                }
                else
                {
                    if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].Saturation.Property != null)
                    {
                        SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].Saturation.Property = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same routing as SetSaturation, applied to Brightness.
        /// </summary>
        public void SetBrightness(CplClient.Percent value)
        {
            if (this.IsSetDef == true)
            {
                if (this.IsEMEM == false)
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).Brightness.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).Brightness.Property = value;
                    }
                }
                else
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).Brightness.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).Brightness.Property = value;
                    }
                }
            }
            else
            {
                if (this.IsEMEM == false)
                {
                    if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].Brightness.Property != null)
                    {
                        SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].Brightness.Property = value;
                    }
                }
                else
                {
                    if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].Brightness.Property != null)
                    {
                        SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].Brightness.Property = value;
                    }
                }
            }
        }

        /// <summary>
        /// Only the frame entry's CropEnable is written. The model's IsCropOn and IsCropEnabled
        /// keep their values until the page sets them.
        /// </summary>
        public void SetCropEnable(bool isEnable)
        {
            // Example: on a SETDEF slot with IsEMEM true, passing false writes false to
            // SetDefs[MatchSetDefIndex].CropEnable, and the crop edge values themselves are not
            // changed.
            if (this.IsSetDef == true)
            {
                if (this.IsEMEM == false)
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).CropEnable.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefsEng[this.MatchSetDefIndex]).CropEnable.Property = isEnable;
                    }
                }
                else
                {
                    if (((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).CropEnable.Property != null)
                    {
                        ((Devices.SetDef)SystemResources.Frame.SetDefs[this.MatchSetDefIndex]).CropEnable.Property = isEnable;
                    }
                }
            }
            else
            {
                if (this.IsEMEM == false)
                {
                    if (SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].CropEnable.Property != null)
                    {
                        SystemResources.Frame.MatchDefsEng[this.MatchSetDefIndex].CropEnable.Property = isEnable;
                    }
                }
                else
                {
                    if (SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].CropEnable.Property != null)
                    {
                        SystemResources.Frame.MatchDefs[this.MatchSetDefIndex].CropEnable.Property = isEnable;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the current mode and the requested EMEM state to the MatchSetDefScalars item keyed
        /// by EntryID. Both go as UInt16: true becomes 1 and false becomes 0, and the mode becomes
        /// its numeric enum value. Convert.ToUInt16 throws OverflowException for a mode value below
        /// 0 or above 65535. The local IsEMEM is not changed here, so later writes follow the new
        /// variant only once IsEMEM is set separately.
        /// </summary>
        public void SetIsEMEMEnable(bool isEMEMEnable)
        {
            // ScalarModeID is read at call time, so the mode must be set on this model before the
            // call, or the item receives the previous mode. With SETDEF and true, the item gets
            // SETDEF's numeric value and 1.
            SystemResources.Frame.MatchSetDefScalars.ModifyItem(this.EntryID, Convert.ToUInt16(this.ScalarModeID), Convert.ToUInt16(isEMEMEnable));
        }

        #endregion Model Update Methods

        /// <summary>
        /// Clears the whole frame entry chosen by IsSetDef and IsEMEM. No Property check applies
        /// here; the selected entry's ClearAll is always called.
        /// </summary>
        public void ClearAll()
        {
            // Only the frame entry is cleared. The model's cached properties keep their values, so
            // bound controls go on showing the old settings until those properties are assigned
            // again.
            if (IsSetDef == true)
            {
                // A SETDEF slot lands here, and IsEMEM then picks SetDefsEng or SetDefs, each
                // through the Devices.SetDef cast.
                if (IsEMEM == false)
                {
                    ((Devices.SetDef)SystemResources.Frame.SetDefsEng[MatchSetDefIndex]).ClearAll();
                }
                else
                {
                    ((Devices.SetDef)SystemResources.Frame.SetDefs[MatchSetDefIndex]).ClearAll();
                }
            }
            else
            {
                // A BYPASS, VNR or UNKNOWN slot lands here. For example, BYPASS with IsEMEM true
                // clears MatchDefs[MatchSetDefIndex].
                if (IsEMEM == false)
                {
                    SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].ClearAll();
                }
                else
                {
                    SystemResources.Frame.MatchDefs[MatchSetDefIndex].ClearAll();
                }
            }
        }
    }
}
