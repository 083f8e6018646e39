/*
 * Holds the editable settings of one video input or output row on an engineering setup page and
 * sends individual changes to the frame's definition tables. The bindable properties keep their
 * values locally and raise change notification, usually only when the value actually differs, and
 * none of them writes to the frame. The Set, Get and ClearAll methods do the frame work. Each one
 * picks an entry of SystemResources.Frame by MatchSetDefIndex, by whether the row is a
 * set-definition or output (IsSetDef or IsOutput), and by whether it is a media port
 * (IsMediaPort), so those values must be set before calling them. A Set call does not update the
 * matching local property, and setting a local property sends nothing to the frame.
 */
using System;
using Devices;
using MMS_Master.Pages;
using CplClient;
using SharedEnums;

namespace MMS_Master.Models.EngSetup
{
    public class IOConfigModel : PageModelBase
    {
        /// <summary>
        /// Backing field for ResourceState. Both constructors assign eInactive through the
        /// property, so a notification is raised only if eInactive differs from the enum's default
        /// value.
        /// </summary>
        private SharedEnums.ePhysicalResourceState _resourceState;
        /// <summary>
        /// Backing field for ScalarModeID. SetIsEMEMEnable also reads it through the property and
        /// sends it to the frame as a number.
        /// </summary>
        private SharedEnums.eScalerModeID scalarModeID;
        private string suiteName;
        private SharedEnums.E_ScalerLineRate scalerLineRate;
        private SharedEnums.E_ScalerLineRate frameVideoMode;
        /// <summary>
        /// inputSource, outputSource and outputName hold display text only. None of the
        /// frame-writing methods reads them.
        /// </summary>
        private string inputSource;
        private string outputSource;
        private string outputName;
        private bool isOutput;
        private bool isEMEM;
        private bool isAutoEnabled;
        private bool isCropEnabled;
        private bool isModularIOPresent;
        /// <summary>
        /// Neither constructor changes this default, so every new row shows "M" until ChannelLabel
        /// is assigned.
        /// </summary>
        private string _channelLabel = "M";
        private SharedEnums.eScalerFormat scalerFormat;
        private bool enableMatchSetDef;
        private bool isTico;
        private bool isEnabled;
        /// <summary>
        /// These members use the Degree, Percent and Float types instead of built-in numbers, so
        /// their setters compare values with Equals rather than !=.
        /// </summary>
        private Degree hue;
        private Percent saturation;
        private Percent brightness;
        private Float cropTop;
        private Float cropBottom;
        private Float cropLeft;
        private Float cropRight;
        private Float horizontalOffset;
        /// <summary>
        /// Stored as a short, although SetVerticalOffset sends an int to the frame. The local value
        /// and the frame value are kept apart.
        /// </summary>
        private short verticalOffset;
        /// <summary>
        /// These three HDR fields are public. Assigning them directly changes the value without the
        /// PropertyChanged notification that the HDRMode, BitDepth and HDRColorSpace properties
        /// raise.
        /// </summary>
        public SharedEnums.eHDRMode _HDRMode;
        public SharedEnums.eHDR_10bitMode _BitDepth;
        public SharedEnums.eHDR_ColorSpace _HDRColorSpace;

        /// <summary>
        /// Builds a row from one index that serves as both the frame table index and the board
        /// index. SystemLabel and OutputName start empty and EntryID starts at zero. BNC and
        /// SuiteName are not assigned, so they stay null. IsSetDef and IsMediaPort stay false, so
        /// until they are set the routed methods choose between the tables by IsOutput alone.
        /// </summary>
        public IOConfigModel(int index)
        {
            MatchSetDefIndex = index;
            BoardIndex = index; 
            SystemLabel = string.Empty;
            EntryID = 0;
            ScalarModeID = SharedEnums.eScalerModeID.eModeUnassigned;
            IsEMEM = false;
            OutputName = string.Empty;
            this.IsOutput = isOutput;
            ResourceState = SharedEnums.ePhysicalResourceState.eInactive;
            FrameVideoMode = SharedEnums.E_ScalerLineRate.eAnyRate;
            EnableMatchSetDef = false;
        }

        /// <summary>
        /// IOConfigModel
        /// </summary>
        /// <param name="index"></param>
        /// <param name="boardIndex"></param>
        /// <param name="bnc"></param>
        /// <param name="systemLabel"></param>
        /// <param name="isOutput"></param>
        public IOConfigModel(int index, int boardIndex, int bnc,  string systemLabel, bool isOutput)
        {
            // Unlike the single-index constructor, the frame table index and the board index come
            // from separate arguments. Only index decides which SystemResources.Frame entry the
            // methods below touch, and BoardIndex is not read by any method in this class.
            MatchSetDefIndex = index;
            BoardIndex = boardIndex;
            SystemLabel = systemLabel;
            EntryID = 0;
            ScalarModeID = SharedEnums.eScalerModeID.eModeUnassigned;
            IsEMEM = false;
            OutputName = string.Empty;
            this.IsOutput = isOutput;
            // The connector number is kept as text, so bnc 3 becomes "3".
            BNC = bnc.ToString();
            ResourceState = SharedEnums.ePhysicalResourceState.eInactive;
            FrameVideoMode = SharedEnums.E_ScalerLineRate.eAnyRate;
            EnableMatchSetDef = false;
            // Starts as an empty string here, whereas the single-index constructor leaves
            // SuiteName null.
            SuiteName = string.Empty;
        }

        public SharedEnums.ePhysicalResourceState ResourceState
        {
            get
            {
                return _resourceState;
            }
            set
            {
                // Change notification fires only on a real change, so assigning the current state
                // again raises no event. Most properties below follow the same pattern.
                if (_resourceState != value)
                {
                    _resourceState = value;
                    OnPropertyChanged("ResourceState");
                }
            }
        }

        /// <summary>
        /// The position used in SetDefsEng, MediaPortSetDefs, MatchDefsEng or MediaPortMatchDefs by
        /// every routed frame method. As an auto-property it raises no notification.
        /// </summary>
        public int MatchSetDefIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Set by both constructors. It is not used for routing; MatchSetDefIndex alone picks the
        /// frame entry.
        /// </summary>
        public int BoardIndex
        {
            get;
            set;
        }

        public string SystemLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Passed as the first argument to MatchSetDefScalars.ModifyItem in SetIsEMEMEnable. Both
        /// constructors start it at zero, so it must be assigned before that call addresses a real
        /// item.
        /// </summary>
        public int EntryID
        {
            get;
            set;
        }
        /// <summary>
        /// Together with IsOutput, this sends the routed methods to the set-definition tables
        /// instead of the match-definition tables. It raises no notification, so changing it does
        /// not refresh bound views.
        /// </summary>
        public bool IsSetDef
        {
            get;
            set;
        }
        /// <summary>
        /// Switches the routed methods between SetDefsEng or MatchDefsEng and MediaPortSetDefs or
        /// MediaPortMatchDefs. SetScalarMode ignores it and uses its own flag instead.
        /// </summary>
        public bool IsMediaPort
        {
            get;
            set;
        }
        /// <summary>
        /// Only the five-argument constructor assigns BNC, as the decimal text of its bnc argument.
        /// </summary>
        public string BNC
        {
            get;
            set;
        }
     
        /// <summary>
        /// Besides driving the view, this value is what SetIsEMEMEnable converts to UInt16 for the
        /// frame. It should hold the intended mode before that method is called.
        /// </summary>
        public SharedEnums.eScalerModeID ScalarModeID
        {
            get { return scalarModeID; }
            set
            {
                if (scalarModeID != value)
                {
                    scalarModeID = value;
                    OnPropertyChanged("ScalarModeID");
                }
            }
        }

        public string SuiteName
        {
            get { return suiteName; }
            set
            {
                if (suiteName != value)
                {
                    suiteName = value;
                    OnPropertyChanged("SuiteName");
                }
            }
        }

        /// <summary>
        /// Local copy of the line rate for display. SetVideoLineRate writes the frame's value
        /// separately and does not update this property.
        /// </summary>
        public SharedEnums.E_ScalerLineRate ScalerLineRate
        {
            get { return scalerLineRate; }
            set
            {
                if (scalerLineRate != value)
                {
                    scalerLineRate = value;
                    OnPropertyChanged("ScalerLineRate");
                }
            }
        }

        /// <summary>
        /// Unlike the other properties, this one raises PropertyChanged on every assignment, even
        /// when the value is unchanged, so bound views refresh each time it is set.
        /// </summary>
        public SharedEnums.E_ScalerLineRate FrameVideoMode
        {
            get
            {
                return frameVideoMode;
            }
            set
            {
                    frameVideoMode = value;
                    OnPropertyChanged("FrameVideoMode");
            }
        }
      
        /// <summary>
        /// Raises notification only when the string differs by ordinal comparison, so a change in
        /// letter case still counts as a change.
        /// </summary>
        public string InputSource
        {
            get { return inputSource; }
            set
            {
                if (inputSource != value)
                {
                    inputSource = value;
                    OnPropertyChanged("InputSource");
                }
            }
        }

        public string OutputSource
        {
            get { return outputSource; }
            set
            {
                if (outputSource != value)
                {
                    outputSource = value;
                    OnPropertyChanged("OutputSource");
                }
            }
        }

        public string OutputName
        {
            get { return outputName; }
            set
            {
                if (outputName != value)
                {
                    outputName = value;
                    OnPropertyChanged("OutputName");
                }
            }
        }

        /// <summary>
        /// This property is used both for display and for routing. When it is true, the routed
        /// methods write to the set-definition tables even if IsSetDef is false.
        /// </summary>
        public bool IsOutput
        {
            get { return isOutput; }
            set
            {
                if (isOutput != value)
                {
                    isOutput = value;
                    OnPropertyChanged("IsOutput");
                }
            }
        }

        public bool IsEMEM
        {
            get { return isEMEM; }
            set
            {
                if (isEMEM != value)
                {
                    isEMEM = value;
                    OnPropertyChanged("IsEMEM");
                }
            }
        }

        public bool IsAutoEnabled
        {
            get { return isAutoEnabled; }
            set
            {
                if (isAutoEnabled != value)
                {
                    isAutoEnabled = value;
                    OnPropertyChanged("IsAutoEnabled");
                }
            }
        }
      
        public bool IsCropEnabled
        {
            get { return isCropEnabled; }
            set
            {
                if (isCropEnabled != value)
                {
                    isCropEnabled = value;
                    OnPropertyChanged("IsCropEnabled");
                }
            }
        }

        public bool IsModularIOPresent
        {
            get { return isModularIOPresent; }
            set
            {
                if (isModularIOPresent != value)
                {
                    isModularIOPresent = value;
                    OnPropertyChanged("IsModularIOPresent");
                }
            }
        }

        /// <summary>
        /// Backs the channel label shown for the row. Its default is "M", from the field
        /// initializer.
        /// </summary>
        public string ChannelLabel
        {
            get { return _channelLabel; }
            set
            {
                if (value != _channelLabel)
                {
                    _channelLabel = value;
                    OnPropertyChanged("ChannelLabel");
                }
            }
        }

        /// <summary>
        /// Local copy of the format. SetVideoFormat writes the frame's Format or InputFormat member
        /// without touching this property.
        /// </summary>
        public SharedEnums.eScalerFormat ScalerFormat
        {
            get { return scalerFormat; }
            set
            {
                if (scalerFormat != value)
                {
                    scalerFormat = value;
                    OnPropertyChanged("ScalerFormat");
                }
            }
        }

        /// <summary>
        /// Both constructors start this at false through the property. Because the field already
        /// defaults to false, that assignment raises no event.
        /// </summary>
        public bool EnableMatchSetDef
        {
            get { return enableMatchSetDef; }
            set
            {
                if (enableMatchSetDef != value)
                {
                    enableMatchSetDef = value;
                    OnPropertyChanged("EnableMatchSetDef");
                }
            }
        }

        public bool IsTico
        {
            get { return isTico; }
            set
            {
                if (isTico != value)
                {
                    isTico = value;
                    OnPropertyChanged("IsTico");
                }
            }
        }  

        /// <summary>
        /// Same change-only notification as the other boolean properties, written on one line.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value)
            {
                isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }}
        }

        /// <summary>
        /// Whether a new Degree counts as a change depends on that type's Equals, not on reference
        /// identity.
        /// </summary>
        public Degree Hue
        {
            get { return hue; }
            set
            {
                if (!hue.Equals(value))
                {
                    hue = value;
                    OnPropertyChanged("Hue");
                }
            }
        }

        /// <summary>
        /// Compared with Percent.Equals. SetSaturation updates the frame separately and does not
        /// change this local value.
        /// </summary>
        public Percent Saturation
        {
            get { return saturation; }
            set
            {
                if (!saturation.Equals(value))
                {
                    saturation = value;
                    OnPropertyChanged("Saturation");
                }
            }
        }

        public Percent Brightness
        {
            get { return brightness; }
            set
            {
                if (!brightness.Equals(value))
                {
                    brightness = value;
                    OnPropertyChanged("Brightness");
                }
            }
        }

        /// <summary>
        /// The four crop edges are stored locally and are independent of IsCropEnable. The matching
        /// SetCrop methods send them to the frame.
        /// </summary>
        public Float CropTop
        {
            get { return cropTop; }
            set
            {
                if (!cropTop.Equals(value))
                {
                    cropTop = value;
                    OnPropertyChanged("CropTop");
                }
            }
        }

        public Float CropBottom
        {
            get { return cropBottom; }
            set
            {
                if (!cropBottom.Equals(value))
                {
                    cropBottom = value;
                    OnPropertyChanged("CropBottom");
                }
            }
        } 
      
        public Float CropLeft
        {
            get { return cropLeft; }
            set
            {
                if (!cropLeft.Equals(value))
                {
                    cropLeft = value;
                    OnPropertyChanged("CropLeft");
                }
            }
        }  

        public Float CropRight
        {
            get { return cropRight; }
            set
            {
                if (!cropRight.Equals(value))
                {
                    cropRight = value;
                    OnPropertyChanged("CropRight");
                }
            }
        }

        /// <summary>
        /// Float comparison goes through Equals, so only a value that Equals reports as different
        /// raises HorizontalOffset.
        /// </summary>
        public Float HorizontalOffset
        {
            get { return horizontalOffset; }
            set
            {
                if (!horizontalOffset.Equals(value))
                {
                    horizontalOffset = value;
                    OnPropertyChanged("HorizontalOffset");
                }
            }
        }
       
        /// <summary>
        /// short.Equals compares numeric values, so this behaves like the != checks used elsewhere.
        /// </summary>
        public short VerticalOffset
        {
            get { return verticalOffset; }
            set
            {
                if (!verticalOffset.Equals(value))
                {
                    verticalOffset = value;
                    OnPropertyChanged("VerticalOffset");
                }
            }
        } 
        /// <summary>
        /// Backed by the public _HDRMode field. Only writes made through this property notify
        /// listeners.
        /// </summary>
        public SharedEnums.eHDRMode HDRMode
        {
            get { return _HDRMode; }
            set
            {
                if (!_HDRMode.Equals(value))
                {
                    _HDRMode = value;
                    OnPropertyChanged("HDRMode");
                }
            }
        }

        public SharedEnums.eHDR_10bitMode BitDepth
        {
            get { return _BitDepth; }
            set
            {
                if (!_BitDepth.Equals(value))
                {
                    _BitDepth = value;
                    OnPropertyChanged("BitDepth");
                }
            }
        } 

        /// <summary>
        /// Same pattern as HDRMode. The enum's Equals compares the underlying values.
        /// </summary>
        public SharedEnums.eHDR_ColorSpace HDRColorSpace
        {
            get { return _HDRColorSpace; }
            set
            {
                if (!_HDRColorSpace.Equals(value))
                {
                    _HDRColorSpace = value;
                    OnPropertyChanged("HDRColorSpace");
                }
            }
        } 
        
        /// <summary>
        /// SetVideoLineRate
        /// </summary>
        /// <param name="scalerLineRate"></param>
        public void SetVideoLineRate(int scalerLineRate)
        {
            // This routing is shared by most frame methods: IsSetDef or IsOutput selects the
            // set-definition side, then IsMediaPort selects the table. For example, with IsSetDef
            // false, IsOutput true, IsMediaPort true and MatchSetDefIndex 2, the value goes to
            // MediaPortSetDefs[2].
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    // The write happens only when the member already holds a value. A null
                    // Property means nothing is sent and no error is reported. The table entry and
                    // its ScalerLineRate member are dereferenced before the check, so both must
                    // exist.
                    if(SystemResources.Frame.SetDefsEng[MatchSetDefIndex].ScalerLineRate.Property != null)
                        SystemResources.Frame.SetDefsEng[MatchSetDefIndex].ScalerLineRate.Property = scalerLineRate;
                }  
                else
                {
                    if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].ScalerLineRate.Property != null)
                        SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].ScalerLineRate.Property = scalerLineRate;  
                } 
            }
            else
            {
                if (!IsMediaPort)
                {
                    // Input rows write into the match-definition tables under the same null-guard
                    // rule.
                    if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].ScalerLineRate.Property != null)
                        SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].ScalerLineRate.Property = scalerLineRate;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].ScalerLineRate.Property != null)
                        SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].ScalerLineRate.Property = scalerLineRate;
                }   
            }
        }

        /// <summary>
        /// SetScalarMode
        /// </summary>
        /// <param name="scalerMode"></param>
        /// <param name="IsMediaPortOutput"></param>
        public void SetScalarMode(int scalerMode, bool IsMediaPortOutput)
        {
            // Unlike the other frame methods, this one ignores IsSetDef, IsOutput and IsMediaPort.
            // The caller's flag chooses between MediaPortSetDefs and MediaPortMatchDefs, and
            // SetDefsEng and MatchDefsEng are never written here.
            if (IsMediaPortOutput)
            {
                if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].ScalerMode.Property != null)
                    SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].ScalerMode.Property = scalerMode;
            }
            else
            {
                if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].ScalerMode.Property != null)
                    SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].ScalerMode.Property = scalerMode;
            }
        }

        /// <summary>
        /// SetVideoFormat
        /// </summary>
        /// <param name="scalerFormat"></param>
        public void SetVideoFormat(int scalerFormat)
        {
            // The set-definition side writes the Format member, while the match-definition side
            // writes InputFormat. The same scalerFormat number therefore lands in differently
            // named members depending on the route.
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].Format.Property != null)
                        SystemResources.Frame.SetDefsEng[MatchSetDefIndex].Format.Property = scalerFormat; 
                }   
                else
                {
                    if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].Format.Property != null)
                        SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].Format.Property = scalerFormat;
                }     
            }
            else
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].InputFormat.Property != null)
                        SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].InputFormat.Property = scalerFormat;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].InputFormat.Property != null)
                        SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].InputFormat.Property = scalerFormat;
                }   
            }
        }

        /// <summary>
        /// SetAutoLineRateEnable
        /// </summary>
        /// <param name="isEnable"></param>
        public void SetAutoLineRateEnable(bool isEnable)
        {
            // Only the match-definition tables are written. IsSetDef and IsOutput are not checked,
            // so an output row still writes its flag into MatchDefsEng or MediaPortMatchDefs at
            // MatchSetDefIndex.
            if (!IsMediaPort)
            {
                if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].AutoEnable.Property != null)
                    SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].AutoEnable.Property = isEnable;
            }
            else
            {
                if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].AutoEnable.Property != null)
                    SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].AutoEnable.Property = isEnable;
            }     
        }

        /// <summary>
        /// SetHorizontalOffset
        /// </summary>
        /// <param name="offset"></param>
        public void SetHorizontalOffset(Float offset)
        {
            // Only the set-definition tables receive an offset. IsSetDef and IsOutput are not
            // consulted, so an input row also writes into SetDefsEng or MediaPortSetDefs at the
            // same index.
            if (!IsMediaPort)
            {
                if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].HorizontalOffset.Property != null)
                    SystemResources.Frame.SetDefsEng[MatchSetDefIndex].HorizontalOffset.Property = offset;
            }
            else
            {
                if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].HorizontalOffset.Property != null)
                    SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].HorizontalOffset.Property = offset;
            }         
        }

        /// <summary>
        /// SetVerticalOffset
        /// </summary>
        /// <param name="offset"></param>
        public void SetVerticalOffset(int offset)
        {
            // Same two-way routing as SetHorizontalOffset, but the offset is passed as an int,
            // although the local VerticalOffset property holds a short.
            if (!IsMediaPort)
            {
                if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].VerticalOffset.Property != null)
                    SystemResources.Frame.SetDefsEng[MatchSetDefIndex].VerticalOffset.Property = offset;
            }
            else
            {
                if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].VerticalOffset.Property != null)
                    SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].VerticalOffset.Property = offset;
            }          
        }

        /// <summary>
        /// SetCropTop
        /// </summary>
        /// <param name="value"></param>
        public void SetCropTop(Float value)
        {
            // The four crop methods share the full four-way routing, so every edge of a given row
            // lands in the same table entry.
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].CropTop.Property != null)
                        SystemResources.Frame.SetDefsEng[MatchSetDefIndex].CropTop.Property = value;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].CropTop.Property != null)
                        SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].CropTop.Property = value;
                }
            }
            else
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].CropTop.Property != null)
                        SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].CropTop.Property = value;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].CropTop.Property != null)
                        SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].CropTop.Property = value;
                }
            }
        }

        /// <summary>
        /// SetCropBottom
        /// </summary>
        /// <param name="value"></param>
        public void SetCropBottom(Float value)
        {
            // Same routing as SetCropTop, writing the CropBottom member under the same null guard.
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].CropBottom.Property != null)
                        SystemResources.Frame.SetDefsEng[MatchSetDefIndex].CropBottom.Property = value;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].CropBottom.Property != null)
                        SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].CropBottom.Property = value;
                }
            }
            else
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].CropBottom.Property != null)
                        SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].CropBottom.Property = value;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].CropBottom.Property != null)
                        SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].CropBottom.Property = value;
                }
            }
        }

        /// <summary>
        /// SetCropLeft
        /// </summary>
        /// <param name="value"></param>
        public void SetCropLeft(Float value)
        {
            // Same routing as SetCropTop, writing the CropLeft member.
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].CropLeft.Property != null)
                        SystemResources.Frame.SetDefsEng[MatchSetDefIndex].CropLeft.Property = value;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].CropLeft.Property != null)
                        SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].CropLeft.Property = value;
                }
            }
            else
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].CropLeft.Property != null)
                        SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].CropLeft.Property = value;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].CropLeft.Property != null)
                        SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].CropLeft.Property = value;
                }
            }
        }

        /// <summary>
        /// SetCropRight
        /// </summary>
        /// <param name="value"></param>
        public void SetCropRight(Float value)
        {
            // Same routing as SetCropTop, writing the CropRight member.
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].CropRight.Property != null)
                        SystemResources.Frame.SetDefsEng[MatchSetDefIndex].CropRight.Property = value;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].CropRight.Property != null)
                        SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].CropRight.Property = value; 
                }
            }
            else
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].CropRight.Property != null)
                        SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].CropRight.Property = value;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].CropRight.Property != null)
                        SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].CropRight.Property = value;
                }
            }
        }

        /// <summary>
        /// Lookup is left to GetHueProperty, so its null check decides whether anything is written.
        /// A null result leaves the frame unchanged without an error.
        /// </summary>
        public void SetHue(Degree value)
        {
            IProperty property = GetHueProperty();
            if (property != null) property.Property = value;
        }

        /// <summary>
        /// Returns the Hue member of the routed entry itself, not its value, or null when that
        /// member currently holds no value. The routing is the same four-way choice as the crop
        /// methods.
        /// </summary>
        public IProperty GetHueProperty()
        {
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].Hue.Property != null)
                        return SystemResources.Frame.SetDefsEng[MatchSetDefIndex].Hue;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].Hue.Property != null)
                        return SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].Hue;
                }
            }
            else
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].Hue.Property != null)
                        return SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].Hue;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].Hue.Property != null)
                        return SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].Hue;
                }
            }

            // Reached when the routed entry's Hue holds no value. SetHue treats this as "nothing
            // to write".
            return null;
        }

        /// <summary>
        /// Same delegation as SetHue. A null from GetSaturationProperty skips the write.
        /// </summary>
        public void SetSaturation(Percent value)
        {
            IProperty property = GetSaturationProperty();
            if (property != null) property.Property = value; 
        }

        /// <summary>
        /// Same four-way routing as GetHueProperty, returning the Saturation member or null.
        /// </summary>
        public IProperty GetSaturationProperty()
        {
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].Saturation.Property != null)
                        return SystemResources.Frame.SetDefsEng[MatchSetDefIndex].Saturation; 
                }
                else
                {
                    if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].Saturation.Property != null)
                        return SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].Saturation; 
                }
            }
            else
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].Saturation.Property != null)
                        return SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].Saturation;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].Saturation.Property != null)
                        return SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].Saturation;
                }
            }

            return null;
        }

        /// <summary>
        /// Same delegation as SetHue, using GetBrightnessProperty.
        /// </summary>
        public void SetBrightness(Percent value)
        {
            IProperty property = GetBrightnessProperty();
            if (property != null) property.Property = value;
        }

        /// <summary>
        /// Same four-way routing as GetHueProperty, returning the Brightness member or null.
        /// </summary>
        public IProperty GetBrightnessProperty()
        {
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].Brightness.Property != null)
                        return SystemResources.Frame.SetDefsEng[MatchSetDefIndex].Brightness;
                }

                else
                {
                    if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].Brightness.Property != null)
                        return SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].Brightness;
                }
            }
            else
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].Brightness.Property != null)
                        return SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].Brightness;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].Brightness.Property != null)
                        return SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].Brightness;
                }
            }

            return null;
        }

        /// <summary>
        /// SetCropEnable
        /// </summary>
        /// <param name="isEnable"></param>
        public void SetCropEnable(bool isEnable)
        {
            // Same four-way routing and null guard as the crop methods. Only the frame's
            // CropEnable changes; the local IsCropEnabled property stays as it was.
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.SetDefsEng[MatchSetDefIndex].CropEnable.Property != null)
                        SystemResources.Frame.SetDefsEng[MatchSetDefIndex].CropEnable.Property = isEnable;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].CropEnable.Property != null)
                        SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].CropEnable.Property = isEnable;
                }
            }
            else
            {
                if (!IsMediaPort)
                {
                    if (SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].CropEnable.Property != null)
                        SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].CropEnable.Property = isEnable;
                }
                else
                {
                    if (SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].CropEnable.Property != null)
                        SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].CropEnable.Property = isEnable;
                }
            }
        }
        
        /// <summary>
        /// SetIsEMEMEnable
        /// </summary>
        /// <param name="isEMEMEnable"></param>
        public void SetIsEMEMEnable(bool isEMEMEnable)
        {
            // Writes through MatchSetDefScalars, keyed by EntryID, rather than through the routed
            // tables, so IsSetDef, IsOutput, IsMediaPort and MatchSetDefIndex play no part.
            // Convert.ToUInt16 turns the flag into 1 or 0 and the mode into its numeric enum
            // value, throwing OverflowException outside 0 to 65535. For example, EntryID 5 with
            // true calls ModifyItem(5, mode, 1). IsEMEM is not updated.
            SystemResources.Frame.MatchSetDefScalars.ModifyItem(EntryID, Convert.ToUInt16(ScalarModeID), Convert.ToUInt16(isEMEMEnable));
        }
        
        /// <summary>
        /// SetHDRProperties
        /// </summary>
        public void SetHDRProperties()
        {
        }

        /// <summary>
        /// ClearAll
        /// </summary>
        public void ClearAll()
        {
            // Uses the same four-way routing but calls ClearAll on the entry without a null check,
            // so the entry at MatchSetDefIndex must exist. None of this model's local properties
            // is reset.
            if (IsSetDef || IsOutput)
            {
                if (!IsMediaPort)
                {
                    SystemResources.Frame.SetDefsEng[MatchSetDefIndex].ClearAll();
                }
                else
                {
                    SystemResources.Frame.MediaPortSetDefs[MatchSetDefIndex].ClearAll();
                }
            }
            else
            {
                if (!IsMediaPort)
                {
                    SystemResources.Frame.MatchDefsEng[MatchSetDefIndex].ClearAll();
                }
                else
                {
                    SystemResources.Frame.MediaPortMatchDefs[MatchSetDefIndex].ClearAll();
                }
            }
        }
    }
}
