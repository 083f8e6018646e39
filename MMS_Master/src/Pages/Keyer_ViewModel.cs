/*
 * Mirrors the state of the master keyer into bindable properties for the keyer page. Device values
 * come from SystemResources.Frame, and knob controls are bound to parameters of
 * ME_KeyerStatusCollection.Instance.MasterIKeyer. UpdateKeyer turns a device ID into ME and keyer
 * indices, and for the master keyer it fills the flags and display strings, rebinds the clip knobs
 * according to the display mode, and then copies each bound parameter's current value into its
 * knob value. UpdateMasterKeyerKnobProperty binds or clears the knob parameters when the master
 * changes. UpdateFrameSurface applies the surface's clip-gain display settings. Knobs must be
 * bound before the value copies run, or the copies read stale or null bindings.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Devices;
using SharedEnums;
using Devices.CplParameters;
using MMS_Master.CustomControls;
using System.Windows.Media;
using LogNut;

namespace MMS_Master.Pages
{
    /// <summary>
    /// One shared view model: the static Instance and the constructor both store into _instance.
    /// Its properties form three groups: flags and display strings read from the master keyer's
    /// device properties, IProperty knob bindings pointing at the master keyer's parameters, and
    /// object knob values copied from those bindings. Most setters call OnPropertyChanged only when
    /// the new value differs from the stored one. SelectedKeyerIndex and SelectedMEIndex store
    /// without notifying.
    /// </summary>
    public class Keyer_ViewModel : PageModelBase
    {
        #region Private Member Variables
        /// <summary>
        /// Lock object that guards the lazy creation in Instance. It is static, so every caller
        /// locks on the same object.
        /// </summary>
        private static readonly object syncLock = new object();
        /// <summary>
        /// Shared instance returned by Instance. The constructor also assigns it, so the most
        /// recently constructed view model replaces any earlier one as the shared instance.
        /// </summary>
        private static Keyer_ViewModel _instance;
        /// <summary>
        /// Backing value for MultiSelectIsChecked. The constructor sets it to false.
        /// </summary>
        private bool multiSelectIsChecked;
        /// <summary>
        /// Zero-based keyer index, starting at 0. It is protected, so a derived type can change it
        /// directly and bypass the setter.
        /// </summary>
        protected int selectedKeyerIndex = 0;
        /// <summary>
        /// Zero-based ME index, starting at 0, and protected like selectedKeyerIndex.
        /// </summary>
        protected int selectedMEIndex = 0;

        /// <summary>
        /// Keyer mode parsed from the device by UpdateKeyerMode. It keeps its previous value when
        /// the device reports null.
        /// </summary>
        private eKeyerMode selectedMode;
        /// <summary>
        /// False while the ME avatar or the keyer avatar is on PROGRAM, and true otherwise.
        /// UpdateMEKeyerAvatarIsEnabled sets it.
        /// </summary>
        private bool meKeyerAvatarIsEnabled;
        /// <summary>
        /// Read from NonKeyframableStateShowKeyEnable. Like most flags below, its UpdateIs… helper
        /// writes false when the device value is null.
        /// </summary>
        private bool isShowKeyEnable;
        /// <summary>
        /// Unlike the neighbouring flags, this one keeps its previous value when SrcMemoryEnabled
        /// reports null.
        /// </summary>
        private bool isSourceMemoryLearned;
        private bool isPreviewHoldToPrevieEnable;
        private bool isMatteFillEnable;
        private bool isVideoKeyEnable;
        /// <summary>
        /// True only for the FORCE_ON shaping control. AUTO and FORCE_OFF both read as false, so
        /// the flag cannot tell those two states apart.
        /// </summary>
        private bool isForceShaping;
        private bool isInvert;
        private bool isReshapeEnabled;
        private bool isAutoSetupCursorEnable;
        private bool isSoftnessOn;
        private bool isFlareSupressEnable;
        /// <summary>
        /// Text backing FlareSuppress. It is separate from flareSupress below, which
        /// UpdateChromaKeyPriSuppressParam fills.
        /// </summary>
        private string flareSuppress;
        private bool isShadowEnable;
        private bool isFringeEnable;
        private bool isSuppressEnable;
        private bool isCoringEnable;
        
        /// <summary>
        /// Chroma key output parsed from the keyer's Output property by UpdateOutputFGBG.
        /// </summary>
        private E_ChromaKeyOutput selectedFGBG;

        /// <summary>
        /// Partition 0 suppress values held as plain ToString text, with no enable flag applied.
        /// </summary>
        private string part1SuppressHue;
        private string part1SuppressSelectivity;
        private string part1SuppressLuma;
        private string part1SuppressChroma;
        /// <summary>
        /// Flare suppress text that KeyerHelper.StatePresenterConverter builds from the
        /// FlareSupressEnable flag and the FlareSupress level.
        /// </summary>
        private string flareSupress;
        /// <summary>
        /// Partition 1 suppress values. Each is passed through StatePresenterConverter together
        /// with the keyer's SuppressEnable flag, so unlike the part 1 strings they depend on the
        /// enable state.
        /// </summary>
        private string part2SuppressHue;
        private string part2SuppressSelectivity;
        private string part2SuppressLuma;
        private string part2SuppressChroma;
        private string part2SuppressAuxHue;
        /// <summary>
        /// Coring and fringe text. Each is combined with its own enable flag, CoringEnable or
        /// FringeEnable.
        /// </summary>
        private string extraControlCoring;
        private string extraControlFringe;
        /// <summary>
        /// Shadow gain, opacity and clip text. All three are combined with Shadow.Enable and are
        /// left untouched while that flag is null.
        /// </summary>
        private string extraControlShadowGain;
        private string extraControlShadowOpacity;
        private string extraControlShadowClip;
        /// <summary>
        /// Clip text whose source switches between Offset/ClipHi and Gain/ClipLo, following the
        /// surface's chroma clip-gain display setting.
        /// </summary>
        private string chromaKeyControlClipHiOffset;
        private string chromaKeyControlClipLoGain;
        /// <summary>
        /// Opacity and horizontal position are stored as raw ToString text. Key size is multiplied
        /// by 100 before it is formatted.
        /// </summary>
        private string opacity;
        private string keySize;
        private string keyHorizontalPosition;
        /// <summary>
        /// Positioner mode of the selected enchilada wipe. It does not change when neither
        /// enchilada wipe generator is the pattern source.
        /// </summary>
        private ePositionerIDType selectedWipePositionMode;
        /// <summary>
        /// Holds either the application resource found for the current pattern or a white
        /// DrawingBrush fallback. It is typed object so that either kind can be stored.
        /// </summary>
        private object wipePattern;

        /// <summary>
        /// Display-mode flags for the three key types. True binds the matching clip knob pair to
        /// Offset and Gain; false binds it to ClipHi and ClipLo.
        /// </summary>
        private bool isDisplayLinKeyAsClipGain;
        private bool isDisplayLumaKeyAsClipGain;
        private bool isDisplayChromaKeyAsClipGain;
        /// <summary>
        /// Mirrors the keyer's SuperAdd property. UpdateIsSuperAdd writes false when that property
        /// is null.
        /// </summary>
        private bool isSuperAdd;

        /// <summary>
        /// Each IProperty/object pair below backs one knob. The IProperty is the master keyer
        /// parameter the knob is bound to. The object is the last value copied from that
        /// parameter's Property by UpdateKnobValue or UpdateKnobValueBasedOnDisplay.
        /// </summary>
        private IProperty opacityKnobProperty;
        private object opacityKnobValue;
        private IProperty keySizeKnobProperty;
        private object keySizeKnobValue;
        private IProperty keyHorzPosKnobProperty;
        private object keyHorzPosKnobValue;
        /// <summary>
        /// Hi knob for the linear key. Whether it points at ClipHi or Offset depends on
        /// isDisplayLinKeyAsClipGain.
        /// </summary>
        private IProperty clipHiOffsetKnobProperty;
        private object clipHiOffsetKnobValue;
        private IProperty clipLoGainKnobProperty;
        private object clipLoGainKnobValue;
        /// <summary>
        /// Luma counterpart of the linear clip pair, switched by isDisplayLumaKeyAsClipGain.
        /// </summary>
        private IProperty clipHiOffsetLumaKnobProperty;
        private object clipHiOffsetLumaKnobValue;
        private IProperty clipLoGainLumaKnobProperty;
        private object clipLoGainLumaKnobValue;
        /// <summary>
        /// Part 1 knobs bind to Partition[0] of the master keyer, and the part 2 knobs further down
        /// bind to Partition[1].
        /// </summary>
        private IProperty part1SuppressHueKnobProperty;
        private object part1SuppressHueKnobValue;
        private IProperty part1SuppressSelectivityKnobProperty;
        private object part1SuppressSelectivityKnobValue;
        private IProperty part1SuppressLumaKnobProperty;
        private object part1SuppressLumaKnobValue;
        private IProperty part1SuppressChromaKnobProperty;
        private object part1SuppressChromaKnobValue;
        private IProperty flareSuppressKnobProperty;
        private object flareSuppressKnobValue;
        /// <summary>
        /// Chroma counterpart of the clip pairs, switched by isDisplayChromaKeyAsClipGain.
        /// </summary>
        private IProperty clipHiOffsetChromaKnobProperty;
        private object clipHiOffsetChromaKnobValue;
        private IProperty clipLoGainChromaKnobProperty;
        private object clipLoGainChromaKnobValue;
        private IProperty part2SuppressHueKnobProperty;
        private object part2SuppressHueKnobValue;
        private IProperty part2SuppressSelectivityKnobProperty;
        private object part2SuppressSelectivityKnobValue;
        private IProperty part2SuppressLumaKnobProperty;
        private object part2SuppressLumaKnobValue;
        private IProperty part2SuppressChromaKnobProperty;
        private object part2SuppressChromaKnobValue;
        private IProperty part2SuppressAuxHueKnobProperty;
        private object part2SuppressAuxHueKnobValue;
        private IProperty coringKnobProperty;
        private object coringKnobValue;
        private IProperty fringeKnobProperty;
        private object fringeKnobValue;
        private IProperty shadowClipKnobProperty;
        private object shadowClipKnobValue;
        private IProperty shadowGainKnobProperty;
        private object shadowGainKnobValue;
        private IProperty shadowOpacityKnobProperty;
        private object shadowOpacityKnobValue;
        /// <summary>
        /// Auto setup cursor X, Y and width bindings, all taken from MasterIKeyer.AutoSetup.
        /// </summary>
        private IProperty autoSetupXKnobProperty;
        private object autoSetupXKnobValue;
        private IProperty autoSetupYKnobProperty;
        private object autoSetupYKnobValue;
        private IProperty autoSetupCurWdthKnobProperty;
        private object autoSetupCurWdthKnobValue;
        /// <summary>
        /// Wipe position bindings. They are set only when an enchilada wipe generator is the
        /// pattern source, and otherwise keep their earlier binding.
        /// </summary>
        private IProperty wipePosHorzKnobProperty;
        private object wipePosHorzKnobValue;
        private IProperty wipePosVertKnobProperty;
        private object wipePosVertKnobValue;
        /// <summary>
        /// The ClipSize binding is read after casting the master keyer to KeyerBase, not through
        /// the IKeyer reference.
        /// </summary>
        private IProperty clipSizeKnobProperty;
        private object clipSizeKnobValue;
        private IProperty softnessKnobProperty;
        private object softnessKnobValue;
        #endregion Private Member Variables

        #region Public Member Variables
        /// <summary>
        /// Boolean value to represent the multi select checkbox is in checked status or not, used in control button multi select
        /// </summary>
        public bool MultiSelectIsChecked
        {
            // Setting the current value again is ignored, so rebinding the same checkbox state
            // raises no notification.
            get { return multiSelectIsChecked; }
            set
            {
                if (multiSelectIsChecked != value)
                {
                    multiSelectIsChecked = value;
                    OnPropertyChanged("MultiSelectIsChecked");
                }
            }
        }

        /// <summary>
        /// Zero based index corresponding to the DownstreamKeyerIndex.
        /// </summary>
        public int SelectedKeyerIndex
        {
            // No OnPropertyChanged call here, so bindings on this property are not told when it
            // changes. The equality test only skips a redundant write.
            get { return selectedKeyerIndex; }
            set
            {
                if(selectedKeyerIndex != value)
                {
                    selectedKeyerIndex = value;
                }
            }
        }

        /// <summary>
        /// Zero based index corresponding to the MEIndex.
        /// </summary>
        public int SelectedMEIndex
        {
            // Stores silently, like SelectedKeyerIndex. Views bound to it are not refreshed by
            // this setter.
            get { return selectedMEIndex; }
            set
            {
                if(selectedMEIndex != value)
                {
                    selectedMEIndex = value;
                }
            }
        }

        /// <summary>
        /// Keyer Mode
        /// </summary>
        /// 
        public eKeyerMode SelectedMode
        {
            // In this class it is written by UpdateKeyerMode after Enum.Parse of the device value.
            get { return selectedMode; }
            set
            {
                if (selectedMode != value)
                {
                    selectedMode = value;
                    OnPropertyChanged("SelectedMode");
                }
            }
        }

        /// <summary>
        /// Get the enable value of the ME Keyer Preview and Program avatar.
        /// </summary>
        public bool MEKeyerAvatarIsEnabled
        {
            // In this class it is written by UpdateMEKeyerAvatarIsEnabled, which UpdateKeyer and
            // UpdateME call.
            get { return meKeyerAvatarIsEnabled; }
            set
            {
                if (meKeyerAvatarIsEnabled != value)
                {
                    meKeyerAvatarIsEnabled = value;
                    OnPropertyChanged("MEKeyerAvatarIsEnabled");
                }
            }
        }

        /// <summary>
        /// Get the isEnabled value of the Non KeyframableStateShowKey.
        /// </summary>
        public bool IsShowKeyEnable
        {
            // Converted from the keyer's NonKeyframableStateShowKeyEnable property with
            // Convert.ToBoolean.
            get { return this.isShowKeyEnable; }
            set
            {
                if (this.isShowKeyEnable != value)
                {
                    this.isShowKeyEnable = value;
                    OnPropertyChanged("IsShowKeyEnable");
                }
            }
        }
        /// <summary>
        /// Checks the SrcMemoryEnabld flag to reflect the Source Memory Learn state.
        /// </summary>
        public bool IsSourceMemoryLearned
        {
            // Refreshed both in the full UpdateKeyer pass and by the
            // UpdateKeyerSourceMemoryLearned(int) event path.
            get { return isSourceMemoryLearned; }
            set
            {
                if(isSourceMemoryLearned != value)
                {
                    isSourceMemoryLearned = value;
                    OnPropertyChanged("IsSourceMemoryLearned");
                }
            }
        }
        /// <summary>
        /// Preview hold to program is selected.
        /// </summary>
        public bool IsPreviewHoldToPrevieEnable
        {
            // Converted from the keyer's PreviewHoldToPrevieEnable property. It is false when that
            // property is null.
            get { return isPreviewHoldToPrevieEnable; }
            set
            {
                if(isPreviewHoldToPrevieEnable != value)
                {
                    isPreviewHoldToPrevieEnable = value;
                    OnPropertyChanged("IsPreviewHoldToPrevieEnable");
                }
            }
        }
        /// <summary>
        /// Key and Fill use same source.
        /// </summary>
        public bool IsMatteFillEnable
        {
            // Converted from the keyer's MatteFillEnable property. It is false when that property
            // is null.
            get { return isMatteFillEnable; }
            set
            {
                if(isMatteFillEnable != value)
                {
                    isMatteFillEnable = value;
                    OnPropertyChanged("IsMatteFillEnable");
                }
            }
        }
        /// <summary>
        /// Video keyer enabled.
        /// </summary>
        public bool IsVideoKeyEnable
        {
            // Converted from the keyer's VideoKeyEnable property. It is false when that property
            // is null.
            get { return isVideoKeyEnable; }
            set
            {
                if(isVideoKeyEnable != value)
                {
                    isVideoKeyEnable = value;
                    OnPropertyChanged("IsVideoKeyEnable");
                }
            }
        }
        /// <summary>
        /// Whether or not to force shaping.
        /// </summary>
        public bool IsForceShaping
        {
            // Collapses the three-way shaping control into one bool: only FORCE_ON makes it true.
            get { return isForceShaping; }
            set
            {
                if(isForceShaping != value)
                {
                    isForceShaping = value;
                    OnPropertyChanged("IsForceShaping");
                }
            }
        }

        /// <summary>
        /// Whether or not to Invert the source.
        /// </summary>
        public bool IsInvert
        {
            // Converted from the keyer's Invert property. It is false when that property is null.
            get { return isInvert; }
            set
            {
                if(isInvert != value)
                {
                    isInvert = value;
                    OnPropertyChanged("IsInvert");
                }
            }
        }
        /// <summary>
        /// Whether or not to allow reshaping of the logo.
        /// </summary>
        public bool IsReshapeEnabled
        {
            // Converted from the keyer's ReshapeEnable property. It is false when that property is
            // null.
            get { return isReshapeEnabled; }
            set
            {
                if(isReshapeEnabled != value)
                {
                    isReshapeEnabled = value;
                    OnPropertyChanged("IsReshapeEnabled");
                }
            }
        }
        /// <summary>
        /// View for Display of Enchilada Keyer Auto Setup CursorEnable.
        /// </summary>
        public bool IsAutoSetupCursorEnable
        {
            // Converted from the keyer's AutoSetup.CursorEnable property. It is false when that
            // property is null.
            get { return isAutoSetupCursorEnable; }
            set
            {
                if(isAutoSetupCursorEnable != value)
                {
                    isAutoSetupCursorEnable = value;
                    OnPropertyChanged("IsAutoSetupCursorEnable");
                }
            }
        }
        /// <summary>
        /// View for Display of Enchilada Keyer Softness Enable.
        /// </summary>
        public bool IsSoftnessOn
        {
            // Converted from the keyer's SoftnessOn property. It is false when that property is
            // null.
            get { return isSoftnessOn; }
            set
            {
                if(isSoftnessOn != value)
                {
                    isSoftnessOn = value;
                    OnPropertyChanged("IsSoftnessOn");
                }
            }
        }
        /// <summary>
        /// Flare Supress Enable
        /// </summary>
        public bool IsFlareSupressEnable
        {
            // Mirrors FlareSupressEnable. The same device flag is also combined with the level to
            // build the FlareSupress text.
            get { return isFlareSupressEnable; }
            set
            {
                if (isFlareSupressEnable != value)
                {
                    isFlareSupressEnable = value;
                    OnPropertyChanged("IsFlareSupressEnable");
                }
            }
        }
        /// <summary>
        /// Flare Supress Enable string representation
        /// </summary>
        public string FlareSuppress
        {
            // No method in this class writes it; it changes only through this setter.
            get { return flareSuppress; }
            set
            {
                if (flareSuppress != value)
                {
                    flareSuppress = value;
                    OnPropertyChanged("FlareSuppress");
                }
            }
        }
        /// <summary>
        /// Shadow Enable
        /// </summary>
        public bool IsShadowEnable
        {
            // Mirrors Shadow.Enable. That flag also decides whether the three shadow texts are
            // refreshed at all.
            get { return isShadowEnable; }
            set
            {
                if (isShadowEnable != value)
                {
                    isShadowEnable = value;
                    OnPropertyChanged("IsShadowEnable");
                }
            }
        }
        /// <summary>
        /// Fringe Enable
        /// </summary>
        public bool IsFringeEnable
        {
            // Mirrors FringeEnable. The same flag is paired with FringeLevel to build
            // ExtraControlFringe.
            get { return isFringeEnable; }
            set
            {
                if (isFringeEnable != value)
                {
                    isFringeEnable = value;
                    OnPropertyChanged("IsFringeEnable");
                }
            }
        }
        /// <summary>
        /// Supress Enable
        /// </summary>
        public bool IsSuppressEnable
        {
            // Mirrors SuppressEnable. The same flag is required, non-null, before any of the five
            // Part2 strings is updated.
            get { return isSuppressEnable; }
            set
            {
                if (isSuppressEnable != value)
                {
                    isSuppressEnable = value;
                    OnPropertyChanged("IsSuppressEnable");
                }
            }
        }
        /// <summary>
        /// Coring Enable
        /// </summary>
        public bool IsCoringEnable
        {
            // Mirrors CoringEnable. The same flag is paired with CoringLevel to build
            // ExtraControlCoring.
            get { return isCoringEnable; }
            set
            {
                if (isCoringEnable != value)
                {
                    isCoringEnable = value;
                    OnPropertyChanged("IsCoringEnable");
                }
            }
        }
        /// <summary>
        /// Representation of Enchilada chroma key Output.
        /// </summary>
        public E_ChromaKeyOutput SelectedFGBG
        {
            // Parsed by UpdateOutputFGBG from the keyer's Output property, accepting either a
            // member name or a number as text.
            get { return selectedFGBG; }
            set
            {
                if (selectedFGBG != value)
                {
                    selectedFGBG = value;
                    OnPropertyChanged("SelectedFGBG");
                }
            }
        }

        #region ChromaKeySuppress
        /// <summary>
        /// Hue.
        /// </summary>
        public string Part1SuppressHue
        {
            // Set from Partition[0].SuppressHue with ToString. A null device value leaves the
            // previous text.
            get { return part1SuppressHue; }
            set
            {
                if (part1SuppressHue != value)
                {
                    part1SuppressHue = value;
                    OnPropertyChanged("Part1SuppressHue");
                }
            }
        }
        /// <summary>
        /// Selectivity.
        /// </summary>
        public string Part1SuppressSelectivity
        {
            // Set from Partition[0].SuppressSelectivity with ToString. A null device value leaves
            // the previous text.
            get { return part1SuppressSelectivity; }
            set
            {
                if (part1SuppressSelectivity != value)
                {
                    part1SuppressSelectivity = value;
                    OnPropertyChanged("Part1SuppressSelectivity");
                }
            }
        }
        /// <summary>
        /// Luma.
        /// </summary>
        public string Part1SuppressLuma
        {
            // Set from Partition[0].SuppressLuma with ToString. A null device value leaves the
            // previous text.
            get { return part1SuppressLuma; }
            set
            {
                if (part1SuppressLuma != value)
                {
                    part1SuppressLuma = value;
                    OnPropertyChanged("Part1SuppressLuma");
                }
            }
        }
        /// <summary>
        /// Chroma.
        /// </summary>
        public string Part1SuppressChroma
        {
            // Set from Partition[0].SuppressChroma with ToString. A null device value leaves the
            // previous text.
            get { return part1SuppressChroma; }
            set
            {
                if (part1SuppressChroma != value)
                {
                    part1SuppressChroma = value;
                    OnPropertyChanged("Part1SuppressChroma");
                }
            }
        }
        /// <summary>
        /// Flare Supress string representation
        /// </summary>
        public string FlareSupress
        {
            // Set by UpdateChromaKeyPriSuppressParam only when both the flare enable flag and the
            // flare level are non-null.
            get { return flareSupress; }
            set
            {
                if (flareSupress != value)
                {
                    flareSupress = value;
                    OnPropertyChanged("FlareSupress");
                }
            }
        }
        /// <summary>
        /// Supress part2 Hue.
        /// </summary>
        public string Part2SuppressHue
        {
            // Built from Partition[1].SuppressHue and SuppressEnable through
            // StatePresenterConverter.
            get { return part2SuppressHue; }
            set
            {
                if (part2SuppressHue != value)
                {
                    part2SuppressHue = value;
                    OnPropertyChanged("Part2SuppressHue");
                }
            }
        }
        /// <summary>
        /// Supress part2 Selectivity.
        /// </summary>
        public string Part2SuppressSelectivity
        {
            // Built from Partition[1].SuppressSelectivity and SuppressEnable through
            // StatePresenterConverter.
            get { return part2SuppressSelectivity; }
            set
            {
                if (part2SuppressSelectivity != value)
                {
                    part2SuppressSelectivity = value;
                    OnPropertyChanged("Part2SuppressSelectivity");
                }
            }
        }
        /// <summary>
        /// Supress part2 Luma.
        /// </summary>
        public string Part2SuppressLuma
        {
            // Built from Partition[1].SuppressLuma and SuppressEnable through
            // StatePresenterConverter.
            get { return part2SuppressLuma; }
            set
            {
                if (part2SuppressLuma != value)
                {
                    part2SuppressLuma = value;
                    OnPropertyChanged("Part2SuppressLuma");
                }
            }
        }
        /// <summary>
        /// Supress partr2 Chroma.
        /// </summary>
        public string Part2SuppressChroma
        {
            // Built from Partition[1].SuppressChroma and SuppressEnable through
            // StatePresenterConverter.
            get { return part2SuppressChroma; }
            set
            {
                if (part2SuppressChroma != value)
                {
                    part2SuppressChroma = value;
                    OnPropertyChanged("Part2SuppressChroma");
                }
            }
        }
        /// <summary>
        /// Supress part2 Aux Hue.
        /// </summary>
        public string Part2SuppressAuxHue
        {
            // Built from Partition[1].SuppressAuxHue and SuppressEnable. Partition 0 has no aux
            // hue counterpart in this class.
            get { return part2SuppressAuxHue; }
            set
            {
                if (part2SuppressAuxHue != value)
                {
                    part2SuppressAuxHue = value;
                    OnPropertyChanged("Part2SuppressAuxHue");
                }
            }
        }
        #endregion ChromaKeySuppress

        #region ChromaKeyExtraControl
        /// <summary>
        /// Extra Control & Matte Coring.
        /// </summary>
        public string ExtraControlCoring
        {
            // Built from CoringEnable and CoringLevel. It is unchanged if either is null.
            get { return extraControlCoring; }
            set
            {
                if (extraControlCoring != value)
                {
                    extraControlCoring = value;
                    OnPropertyChanged("ExtraControlCoring");
                }
            }
        }
        /// <summary>
        /// Extra Control & Matte Fringe.
        /// </summary>
        public string ExtraControlFringe
        {
            // Built from FringeEnable and FringeLevel. It is unchanged if either is null.
            get { return extraControlFringe; }
            set
            {
                if (extraControlFringe != value)
                {
                    extraControlFringe = value;
                    OnPropertyChanged("ExtraControlFringe");
                }
            }
        }
        /// <summary>
        /// Extra Control & Edge Shadow Gain.
        /// </summary>
        public string ExtraControlShadowGain
        {
            // Built from Shadow.Enable and Shadow.Gain.
            get { return extraControlShadowGain; }
            set
            {
                if (extraControlShadowGain != value)
                {
                    extraControlShadowGain = value;
                    OnPropertyChanged("ExtraControlShadowGain");
                }
            }
        }
        /// <summary>
        /// Extra Control & Edge Shadow Opacity.
        /// </summary>
        public string ExtraControlShadowOpacity
        {
            // Built from Shadow.Enable and Shadow.Opacity.
            get { return extraControlShadowOpacity; }
            set
            {
                if (extraControlShadowOpacity != value)
                {
                    extraControlShadowOpacity = value;
                    OnPropertyChanged("ExtraControlShadowOpacity");
                }
            }
        }
        /// <summary>
        /// Extra Control & Edge Shadow Clip.
        /// </summary>
        public string ExtraControlShadowClip
        {
            // Built from Shadow.Enable and Shadow.Clip.
            get { return extraControlShadowClip; }
            set
            {
                if (extraControlShadowClip != value)
                {
                    extraControlShadowClip = value;
                    OnPropertyChanged("ExtraControlShadowClip");
                }
            }
        }
        /// <summary>
        /// Clip Hi And Offset.
        /// </summary>
        public string ChromaKeyControlClipHiOffset
        {
            // Chooses between the keyer's Offset and ClipHi according to the surface's chroma
            // display flag. It is updated only when that flag and both values are non-null.
            get { return chromaKeyControlClipHiOffset; }
            set
            {
                if (chromaKeyControlClipHiOffset != value)
                {
                    chromaKeyControlClipHiOffset = value;
                    OnPropertyChanged("ChromaKeyControlClipHiOffset");
                }
            }
        }
        /// <summary>
        /// Clip Lo And Gain.
        /// </summary>
        public string ChromaKeyControlClipLoGain
        {
            // Chooses between the keyer's Gain and ClipLo in the same way as
            // ChromaKeyControlClipHiOffset.
            get { return chromaKeyControlClipLoGain; }
            set
            {
                if (chromaKeyControlClipLoGain != value)
                {
                    chromaKeyControlClipLoGain = value;
                    OnPropertyChanged("ChromaKeyControlClipLoGain");
                }
            }
        }
        /// <summary>
        /// Opacity.
        /// </summary>
        public string Opacity
        {
            // The keyer's Opacity as raw ToString text, refreshed by UpdateChromaKeyControlParam.
            get { return opacity; }
            set
            {
                if (opacity != value)
                {
                    opacity = value;
                    OnPropertyChanged("Opacity");
                }
            }
        }
        /// <summary>
        /// Key Size.
        /// </summary>
        public string KeySize
        {
            // Percent text. A device value of 0.5 is scaled to 50 before the CplClient.Percent
            // conversion formats it.
            get { return keySize; }
            set
            {
                if (keySize != value)
                {
                    keySize = value;
                    OnPropertyChanged("KeySize");
                }
            }
        }
        /// <summary>
        /// Key Horizontal Position.
        /// </summary>
        public string KeyHorizontalPosition
        {
            // The keyer's KeyHorizontalPosition as raw ToString text.
            get { return keyHorizontalPosition; }
            set
            {
                if (keyHorizontalPosition != value)
                {
                    keyHorizontalPosition = value;
                    OnPropertyChanged("KeyHorizontalPosition");
                }
            }
        }
        #endregion ChromaKeyExtraControl

        #region EnchiladaWipePosition
        /// <summary>
        /// Position Control Mode.
        /// </summary>
        public ePositionerIDType SelectedWipePositionMode
        {
            // Parsed from EnchiladaKeyerWipe[n].Position.Mode of whichever enchilada generator is
            // selected.
            get { return selectedWipePositionMode; }
            set
            {
                if (selectedWipePositionMode != value)
                {
                    selectedWipePositionMode = value;
                    OnPropertyChanged("SelectedWipePositionMode");
                }
            }
        }
        /// <summary>
        /// Selected wipe pattern
        /// </summary>
        public object WipePattern
        {
            // The != test on object compares references, so assigning another brush or resource
            // instance always notifies, even when it looks the same.
            get { return wipePattern; }
            set
            {
                if (wipePattern != value)
                {
                    wipePattern = value;
                    OnPropertyChanged("WipePattern");
                }
            }
        }
        #endregion EnchiladaWipePosition
        
        /// <summary>
        /// Display key as clip and gain for Linear key
        /// </summary>
        public bool IsDisplayLinKeyAsClipGain
        {
            get { return isDisplayLinKeyAsClipGain; }
            set
            {
                if (isDisplayLinKeyAsClipGain != value)
                {
                    isDisplayLinKeyAsClipGain = value;
                    OnPropertyChanged("IsDisplayLinKeyAsClipGain");
                }
                // This runs on every set, even when the value did not change, so calling the
                // setter with the same value still rebinds the pair to the current master keyer.
                if (ME_KeyerStatusCollection.Instance.MasterIKeyer != null)
                {
                    // Reads the field, which after the block above already holds the new value.
                    if (isDisplayLinKeyAsClipGain)
                    {
                        // In clip-gain display mode, Offset drives the hi knob and Gain drives the
                        // lo knob. Otherwise ClipHi and ClipLo are used.
                        ClipHiOffsetKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Offset;
                        ClipLoGainKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Gain;
                    }
                    else
                    {
                        ClipHiOffsetKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipHi;
                        ClipLoGainKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipLo;
                    }
                }
            }
        }
        /// <summary>
        /// Display key as clip and gain for luma key
        /// </summary>
        public bool IsDisplayLumaKeyAsClipGain
        {
            get { return isDisplayLumaKeyAsClipGain; }
            set
            {
                if (isDisplayLumaKeyAsClipGain != value)
                {
                    isDisplayLumaKeyAsClipGain = value;
                    OnPropertyChanged("IsDisplayLumaKeyAsClipGain");
                }
                // Rebinding runs on every set, as for the linear key, and is skipped only when
                // there is no master keyer.
                if (ME_KeyerStatusCollection.Instance.MasterIKeyer != null)
                {
                    if (isDisplayLumaKeyAsClipGain)
                    {
                        // The luma pair uses the same Offset/Gain versus ClipHi/ClipLo split as
                        // the linear pair, taken from the same master keyer.
                        ClipHiOffsetLumaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Offset;
                        ClipLoGainLumaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Gain;
                    }
                    else
                    {
                        ClipHiOffsetLumaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipHi;
                        ClipLoGainLumaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipLo;
                    }
                }
            }
        }
        /// <summary>
        /// Display key as clip and gain for Chroma key
        /// </summary>
        public bool IsDisplayChromaKeyAsClipGain
        {
            get { return isDisplayChromaKeyAsClipGain; }
            set
            {
                if (isDisplayChromaKeyAsClipGain != value)
                {
                    isDisplayChromaKeyAsClipGain = value;
                    OnPropertyChanged("IsDisplayChromaKeyAsClipGain");
                }
                // Rebinding runs on every set, as for the other two key types, and is skipped only
                // when there is no master keyer.
                if (ME_KeyerStatusCollection.Instance.MasterIKeyer != null)
                {
                    if (isDisplayChromaKeyAsClipGain)
                    {
                        // The chroma pair uses the same master parameters as the linear and luma
                        // pairs; only the display flag that selects between them differs.
                        ClipHiOffsetChromaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Offset;
                        ClipLoGainChromaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Gain;
                    }
                    else
                    {
                        ClipHiOffsetChromaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipHi;
                        ClipLoGainChromaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipLo;
                    }
                }
            }
        }
        /// <summary>
        /// Is super add
        /// </summary>
        public bool IsSuperAdd
        {
            // Converted from the keyer's SuperAdd property by UpdateIsSuperAdd.
            get { return isSuperAdd; }
            set
            {
                if (isSuperAdd != value)
                {
                    isSuperAdd = value;
                    OnPropertyChanged("IsSuperAdd");
                }
            }
        }
        #region Knob Binding Variables
        /// <summary>
        /// Bound to MasterIKeyer.Opacity by UpdateMasterKeyerKnobProperty, and set to null when
        /// there is no master keyer.
        /// </summary>
        public IProperty OpacityKnobProperty
        {
            get { return opacityKnobProperty; }
            set
            {
                if (opacityKnobProperty != value)
                {
                    opacityKnobProperty = value;
                    OnPropertyChanged("OpacityKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Opacity knob property.
        /// </summary>
        public object OpacityKnobValue
        {
            get { return this.opacityKnobValue; }
            set
            {
                // Both sides are object, so != compares references. A newly boxed number equal to
                // the stored one still counts as a change and notifies.
                if (this.opacityKnobValue != value)
                {
                    this.opacityKnobValue = value;
                    OnPropertyChanged("OpacityKnobValue");
                }
            }
        }

        /// <summary>
        /// Bound to MasterIKeyer.KeySize, and cleared to null when there is no master keyer.
        /// </summary>
        public IProperty KeySizeKnobProperty
        {
            get { return keySizeKnobProperty; }
            set
            {
                if (keySizeKnobProperty != value)
                {
                    keySizeKnobProperty = value;
                    OnPropertyChanged("KeySizeKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the KeySize knob property.
        /// </summary>
        public object KeySizeKnobValue
        {
            get { return this.keySizeKnobValue; }
            set
            {
                // Reference comparison on object, as in OpacityKnobValue. It is filled from
                // KeySizeKnobProperty.Property.
                if (this.keySizeKnobValue != value)
                {
                    this.keySizeKnobValue = value;
                    OnPropertyChanged("KeySizeKnobValue");
                }
            }
        }

        /// <summary>
        /// Horizontal position
        /// </summary>
        public IProperty KeyHorzPosKnobProperty
        {
            // Bound to MasterIKeyer.KeyHorizontalPosition, and cleared to null when there is no
            // master keyer.
            get { return keyHorzPosKnobProperty; }
            set
            {
                if (keyHorzPosKnobProperty != value)
                {
                    keyHorzPosKnobProperty = value;
                    OnPropertyChanged("KeyHorzPosKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Key Horizontal Position.
        /// </summary>
        public object KeyHorzPosKnobValue
        {
            get { return this.keyHorzPosKnobValue; }
            set
            {
                // Filled from KeyHorzPosKnobProperty.Property by UpdateKnobValue.
                if (this.keyHorzPosKnobValue != value)
                {
                    this.keyHorzPosKnobValue = value;
                    OnPropertyChanged("KeyHorzPosKnobValue");
                }
            }
        }

        /// <summary>
        /// This will contain the Offset knob property.
        /// </summary>
        public IProperty ClipHiOffsetKnobProperty
        {
            get { return this.clipHiOffsetKnobProperty; }
            set
            {
                // Points at MasterIKeyer.Offset in linear clip-gain display mode, otherwise at
                // ClipHi.
                if (clipHiOffsetKnobProperty != value)
                {
                    clipHiOffsetKnobProperty = value;
                    OnPropertyChanged("ClipHiOffsetKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Offset knob property.
        /// </summary>
        public object ClipHiOffsetKnobValue
        {
            get { return this.clipHiOffsetKnobValue; }
            set
            {
                // Copied both in the full UpdateKeyer pass and by UpdateKnobValueBasedOnDisplay
                // from UpdateFrameSurface.
                if (this.clipHiOffsetKnobValue != value)
                {
                    this.clipHiOffsetKnobValue = value;
                    OnPropertyChanged("ClipHiOffsetKnobValue");
                }
            }
        }
        /// <summary>
        /// This will contain the Gain knob property.
        /// </summary>
        public IProperty ClipLoGainKnobProperty
        {
            get { return clipLoGainKnobProperty; }
            set
            {
                // Points at MasterIKeyer.Gain in linear clip-gain display mode, otherwise at
                // ClipLo.
                if (clipLoGainKnobProperty != value)
                {
                    clipLoGainKnobProperty = value;
                    OnPropertyChanged("ClipLoGainKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Gain knob property.
        /// </summary>
        public object ClipLoGainKnobValue
        {
            get { return this.clipLoGainKnobValue; }
            set
            {
                // Copied from ClipLoGainKnobProperty.Property. It keeps its old value when that
                // binding is null.
                if (this.clipLoGainKnobValue != value)
                {
                    this.clipLoGainKnobValue = value;
                    OnPropertyChanged("ClipLoGainKnobValue");
                }
            }
        }

        /// <summary>
        /// Points at Offset or ClipHi according to isDisplayLumaKeyAsClipGain.
        /// </summary>
        public IProperty ClipHiOffsetLumaKnobProperty
        {
            get { return clipHiOffsetLumaKnobProperty; }
            set
            {
                if (clipHiOffsetLumaKnobProperty != value)
                {
                    clipHiOffsetLumaKnobProperty = value;
                    OnPropertyChanged("ClipHiOffsetLumaKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Offset knob property.
        /// </summary>
        public object ClipHiOffsetLumaKnobValue
        {
            get { return this.clipHiOffsetLumaKnobValue; }
            set
            {
                // Copied from ClipHiOffsetLumaKnobProperty.Property in both value-refresh methods.
                if (this.clipHiOffsetLumaKnobValue != value)
                {
                    this.clipHiOffsetLumaKnobValue = value;
                    OnPropertyChanged("ClipHiOffsetLumaKnobValue");
                }
            }
        }
        /// <summary>
        /// This will contain the Gain knob property.
        /// </summary>
        public IProperty ClipLoGainLumaKnobProperty
        {
            get { return clipLoGainLumaKnobProperty; }
            set
            {
                // Points at Gain or ClipLo according to isDisplayLumaKeyAsClipGain.
                if (clipLoGainLumaKnobProperty != value)
                {
                    clipLoGainLumaKnobProperty = value;
                    OnPropertyChanged("ClipLoGainLumaKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Gain knob property.
        /// </summary>
        public object ClipLoGainLumaKnobValue
        {
            get { return this.clipLoGainLumaKnobValue; }
            set
            {
                // Copied from ClipLoGainLumaKnobProperty.Property in both value-refresh methods.
                if (this.clipLoGainLumaKnobValue != value)
                {
                    this.clipLoGainLumaKnobValue = value;
                    OnPropertyChanged("ClipLoGainLumaKnobValue");
                }
            }
        }

        /// <summary>
        /// This will contain the Part1SuppressHue knob property.
        /// </summary>
        public IProperty Part1SuppressHueKnobProperty
        {
            get { return part1SuppressHueKnobProperty; }
            set
            {
                // Bound to Partition[0].SuppressHue of the master keyer.
                if (part1SuppressHueKnobProperty != value)
                {
                    part1SuppressHueKnobProperty = value;
                    OnPropertyChanged("Part1SuppressHueKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Part1SuppressHue knob property.
        /// </summary>
        public object Part1SuppressHueKnobValue
        {
            get { return this.part1SuppressHueKnobValue; }
            set
            {
                // Copied from Part1SuppressHueKnobProperty.Property in UpdateKnobValue.
                if (this.part1SuppressHueKnobValue != value)
                {
                    this.part1SuppressHueKnobValue = value;
                    OnPropertyChanged("Part1SuppressHueKnobValue");
                }
            }
        }
        /// <summary>
        /// This will contain the Part1SuppressSelectivity knob property.
        /// </summary>
        public IProperty Part1SuppressSelectivityKnobProperty
        {
            get { return part1SuppressSelectivityKnobProperty; }
            set
            {
                // Bound to Partition[0].SuppressSelectivity of the master keyer.
                if (part1SuppressSelectivityKnobProperty != value)
                {
                    part1SuppressSelectivityKnobProperty = value;
                    OnPropertyChanged("Part1SuppressSelectivityKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Part1SuppressSelectivity knob property.
        /// </summary>
        public object Part1SuppressSelectivityKnobValue
        {
            get { return this.part1SuppressSelectivityKnobValue; }
            set
            {
                // Copied from Part1SuppressSelectivityKnobProperty.Property in UpdateKnobValue.
                if (this.part1SuppressSelectivityKnobValue != value)
                {
                    this.part1SuppressSelectivityKnobValue = value;
                    OnPropertyChanged("Part1SuppressSelectivityKnobValue");
                }
            }
        }
        /// <summary>
        /// This will contain the Part1SuppressLuma knob property.
        /// </summary>
        public IProperty Part1SuppressLumaKnobProperty
        {
            get { return part1SuppressLumaKnobProperty; }
            set
            {
                // Bound to Partition[0].SuppressLuma of the master keyer.
                if (part1SuppressLumaKnobProperty != value)
                {
                    part1SuppressLumaKnobProperty = value;
                    OnPropertyChanged("Part1SuppressLumaKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Part1SuppressLuma knob property.
        /// </summary>
        public object Part1SuppressLumaKnobValue
        {
            get { return this.part1SuppressLumaKnobValue; }
            set
            {
                // Copied from Part1SuppressLumaKnobProperty.Property in UpdateKnobValue.
                if (this.part1SuppressLumaKnobValue != value)
                {
                    this.part1SuppressLumaKnobValue = value;
                    OnPropertyChanged("Part1SuppressLumaKnobValue");
                }
            }
        }
        /// <summary>
        /// This will contain the Part1SuppressChroma knob property.
        /// </summary>
        public IProperty Part1SuppressChromaKnobProperty
        {
            get { return part1SuppressChromaKnobProperty; }
            set
            {
                // Bound to Partition[0].SuppressChroma of the master keyer.
                if (part1SuppressChromaKnobProperty != value)
                {
                    part1SuppressChromaKnobProperty = value;
                    OnPropertyChanged("Part1SuppressChromaKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Part1SuppressChroma knob property.
        /// </summary>
        public object Part1SuppressChromaKnobValue
        {
            get { return this.part1SuppressChromaKnobValue; }
            set
            {
                // Copied from Part1SuppressChromaKnobProperty.Property in UpdateKnobValue.
                if (this.part1SuppressChromaKnobValue != value)
                {
                    this.part1SuppressChromaKnobValue = value;
                    OnPropertyChanged("Part1SuppressChromaKnobValue");
                }
            }
        }
        /// <summary>
        /// This will contain the FlareSuppress knob property.
        /// </summary>
        public IProperty FlareSuppressKnobProperty
        {
            get { return flareSuppressKnobProperty; }
            set
            {
                // Bound to the master keyer's FlareSupress level, not to its enable flag.
                if (flareSuppressKnobProperty != value)
                {
                    flareSuppressKnobProperty = value;
                    OnPropertyChanged("FlareSuppressKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the FlareSuppress knob property.
        /// </summary>
        public object FlareSuppressKnobValue
        {
            get { return this.flareSuppressKnobValue; }
            set
            {
                // Copied from FlareSuppressKnobProperty.Property in UpdateKnobValue.
                if (this.flareSuppressKnobValue != value)
                {
                    this.flareSuppressKnobValue = value;
                    OnPropertyChanged("FlareSuppressKnobValue");
                }
            }
        }

        /// <summary>
        /// This will contain the Hi Offset knob property.
        /// </summary>
        public IProperty ClipHiOffsetChromaKnobProperty
        {
            get { return this.clipHiOffsetChromaKnobProperty; }
            set
            {
                // Points at Offset or ClipHi according to isDisplayChromaKeyAsClipGain.
                if (clipHiOffsetChromaKnobProperty != value)
                {
                    clipHiOffsetChromaKnobProperty = value;
                    OnPropertyChanged("ClipHiOffsetChromaKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Hi Offset knob property.
        /// </summary>
        public object ClipHiOffsetChromaKnobValue
        {
            get { return this.clipHiOffsetChromaKnobValue; }
            set
            {
                // Copied from ClipHiOffsetChromaKnobProperty.Property in both value-refresh
                // methods.
                if (this.clipHiOffsetChromaKnobValue != value)
                {
                    this.clipHiOffsetChromaKnobValue = value;
                    OnPropertyChanged("ClipHiOffsetChromaKnobValue");
                }
            }
        }

        /// <summary>
        /// This will contain the Lo Gain knob property.
        /// </summary>
        public IProperty ClipLoGainChromaKnobProperty
        {
            get { return this.clipLoGainChromaKnobProperty; }
            set
            {
                // Points at Gain or ClipLo according to isDisplayChromaKeyAsClipGain.
                if (clipLoGainChromaKnobProperty != value)
                {
                    clipLoGainChromaKnobProperty = value;
                    OnPropertyChanged("ClipLoGainChromaKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Lo Gain knob property.
        /// </summary>
        public object ClipLoGainChromaKnobValue
        {
            get { return this.clipLoGainChromaKnobValue; }
            set
            {
                // Copied from ClipLoGainChromaKnobProperty.Property in both value-refresh methods.
                if (this.clipLoGainChromaKnobValue != value)
                {
                    this.clipLoGainChromaKnobValue = value;
                    OnPropertyChanged("ClipLoGainChromaKnobValue");
                }
            }
        }

        /// <summary>
        /// This will contain the Part2SuppressHue knob property.
        /// </summary>
        public IProperty Part2SuppressHueKnobProperty
        {
            get { return part2SuppressHueKnobProperty; }
            set
            {
                // Bound to Partition[1].SuppressHue of the master keyer.
                if (part2SuppressHueKnobProperty != value)
                {
                    part2SuppressHueKnobProperty = value;
                    OnPropertyChanged("Part2SuppressHueKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Part2SuppressHue knob property.
        /// </summary>
        public object Part2SuppressHueKnobValue
        {
            get { return this.part2SuppressHueKnobValue; }
            set
            {
                // Copied from Part2SuppressHueKnobProperty.Property in UpdateKnobValue.
                if (this.part2SuppressHueKnobValue != value)
                {
                    this.part2SuppressHueKnobValue = value;
                    OnPropertyChanged("Part2SuppressHueKnobValue");
                }
            }
        }
        /// <summary>
        /// This will contain the Part2SuppressSelectivity knob property.
        /// </summary>
        public IProperty Part2SuppressSelectivityKnobProperty
        {
            get { return part2SuppressSelectivityKnobProperty; }
            set
            {
                // Bound to Partition[1].SuppressSelectivity of the master keyer.
                if (part2SuppressSelectivityKnobProperty != value)
                {
                    part2SuppressSelectivityKnobProperty = value;
                    OnPropertyChanged("Part2SuppressSelectivityKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Part2SuppressSelectivity knob property.
        /// </summary>
        public object Part2SuppressSelectivityKnobValue
        {
            get { return this.part2SuppressSelectivityKnobValue; }
            set
            {
                // Copied from Part2SuppressSelectivityKnobProperty.Property in UpdateKnobValue.
                if (this.part2SuppressSelectivityKnobValue != value)
                {
                    this.part2SuppressSelectivityKnobValue = value;
                    OnPropertyChanged("Part2SuppressSelectivityKnobValue");
                }
            }
        }
        /// <summary>
        /// This will contain the Part2SuppressLuma knob property.
        /// </summary>
        public IProperty Part2SuppressLumaKnobProperty
        {
            get { return part2SuppressLumaKnobProperty; }
            set
            {
                // Bound to Partition[1].SuppressLuma of the master keyer.
                if (part2SuppressLumaKnobProperty != value)
                {
                    part2SuppressLumaKnobProperty = value;
                    OnPropertyChanged("Part2SuppressLumaKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Part2SuppressLuma knob property.
        /// </summary>
        public object Part2SuppressLumaKnobValue
        {
            get { return this.part2SuppressLumaKnobValue; }
            set
            {
                // Copied from Part2SuppressLumaKnobProperty.Property in UpdateKnobValue.
                if (this.part2SuppressLumaKnobValue != value)
                {
                    this.part2SuppressLumaKnobValue = value;
                    OnPropertyChanged("Part2SuppressLumaKnobValue");
                }
            }
        }
        /// <summary>
        /// This will contain the Part2SuppressChroma knob property.
        /// </summary>
        public IProperty Part2SuppressChromaKnobProperty
        {
            get { return part2SuppressChromaKnobProperty; }
            set
            {
                // Bound to Partition[1].SuppressChroma of the master keyer.
                if (part2SuppressChromaKnobProperty != value)
                {
                    part2SuppressChromaKnobProperty = value;
                    OnPropertyChanged("Part2SuppressChromaKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Part2SuppressChroma knob property.
        /// </summary>
        public object Part2SuppressChromaKnobValue
        {
            get { return this.part2SuppressChromaKnobValue; }
            set
            {
                // Copied from Part2SuppressChromaKnobProperty.Property in UpdateKnobValue.
                if (this.part2SuppressChromaKnobValue != value)
                {
                    this.part2SuppressChromaKnobValue = value;
                    OnPropertyChanged("Part2SuppressChromaKnobValue");
                }
            }
        }
        /// <summary>
        /// This will contain the Part2SuppressAuxHue knob property.
        /// </summary>
        public IProperty Part2SuppressAuxHueKnobProperty
        {
            get { return part2SuppressAuxHueKnobProperty; }
            set
            {
                // Bound to Partition[1].SuppressAuxHue of the master keyer.
                if (part2SuppressAuxHueKnobProperty != value)
                {
                    part2SuppressAuxHueKnobProperty = value;
                    OnPropertyChanged("Part2SuppressAuxHueKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Part2SuppressAuxHue knob property.
        /// </summary>
        public object Part2SuppressAuxHueKnobValue
        {
            get { return this.part2SuppressAuxHueKnobValue; }
            set
            {
                // Copied last in UpdateKnobValue, from Part2SuppressAuxHueKnobProperty.Property.
                if (this.part2SuppressAuxHueKnobValue != value)
                {
                    this.part2SuppressAuxHueKnobValue = value;
                    OnPropertyChanged("Part2SuppressAuxHueKnobValue");
                }
            }
        }
        /// <summary>
        ///  Coring Level Knob Property
        /// </summary>
        public IProperty CoringKnobProperty
        {
            get { return coringKnobProperty; }
            set
            {
                // Bound to the master keyer's CoringLevel.
                if (coringKnobProperty != value)
                {
                    coringKnobProperty = value;
                    OnPropertyChanged("CoringKnobProperty");
                }
            }
        }
        /// <summary>
        /// Value copied from CoringKnobProperty.Property. The != test compares object references.
        /// </summary>
        public object CoringKnobValue
        {
            get { return this.coringKnobValue; }
            set
            {
                if (this.coringKnobValue != value)
                {
                    this.coringKnobValue = value;
                    OnPropertyChanged("CoringKnobValue");
                }
            }
        }

        /// <summary>
        /// This will contain the Fringe knob property.
        /// </summary>
        public IProperty FringeKnobProperty
        {
            get { return fringeKnobProperty; }
            set
            {
                // Bound to the master keyer's FringeLevel.
                if (fringeKnobProperty != value)
                {
                    fringeKnobProperty = value;
                    OnPropertyChanged("FringeKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Fringe knob property.
        /// </summary>
        public object FringeKnobValue
        {
            get { return this.fringeKnobValue; }
            set
            {
                // Copied from FringeKnobProperty.Property in UpdateKnobValue.
                if (this.fringeKnobValue != value)
                {
                    this.fringeKnobValue = value;
                    OnPropertyChanged("FringeKnobValue");
                }
            }
        }

        /// <summary>
        /// Shadow Clip Knob Property
        /// </summary>
        public IProperty ShadowClipKnobProperty
        {
            get { return this.shadowClipKnobProperty; }
            set
            {
                // Bound to the master keyer's Shadow.Clip.
                if (shadowClipKnobProperty != value)
                {
                    shadowClipKnobProperty = value;
                    OnPropertyChanged("ShadowClipKnobProperty");
                }
            }
        }
        /// <summary>
        /// Value copied from ShadowClipKnobProperty.Property. It keeps its old value when that
        /// binding is null.
        /// </summary>
        public object ShadowClipKnobValue
        {
            get { return this.shadowClipKnobValue; }
            set
            {
                if (this.shadowClipKnobValue != value)
                {
                    this.shadowClipKnobValue = value;
                    OnPropertyChanged("ShadowClipKnobValue");
                }
            }
        }

        /// <summary>
        /// Shadow Gain Knob Property
        /// </summary>
        public IProperty ShadowGainKnobProperty
        {
            get { return this.shadowGainKnobProperty; }
            set
            {
                // Bound to the master keyer's Shadow.Gain.
                if (shadowGainKnobProperty != value)
                {
                    shadowGainKnobProperty = value;
                    OnPropertyChanged("ShadowGainKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the ShadowGain knob property.
        /// </summary>
        public object ShadowGainKnobValue
        {
            get { return this.shadowGainKnobValue; }
            set
            {
                // Copied from ShadowGainKnobProperty.Property in UpdateKnobValue.
                if (this.shadowGainKnobValue != value)
                {
                    this.shadowGainKnobValue = value;
                    OnPropertyChanged("ShadowGainKnobValue");
                }
            }
        }
        /// <summary>
        /// Shadow Opacity Knob Property
        /// </summary>
        public IProperty ShadowOpacityKnobProperty
        {
            get { return shadowOpacityKnobProperty; }
            set
            {
                // Bound to the master keyer's Shadow.Opacity.
                if (shadowOpacityKnobProperty != value)
                {
                    shadowOpacityKnobProperty = value;
                    OnPropertyChanged("ShadowOpacityKnobProperty");
                }
            }
        }
        
        
        /// <summary>
        /// This will contain the ShadowOpacity knob property.
        /// </summary>
        public object ShadowOpacityKnobValue
        {
            get { return this.shadowOpacityKnobValue; }
            set
            {
                // Copied from ShadowOpacityKnobProperty.Property in UpdateKnobValue.
                if (this.shadowOpacityKnobValue != value)
                {
                    this.shadowOpacityKnobValue = value;
                    OnPropertyChanged("ShadowOpacityKnobValue");
                }
            }
        }
        /// <summary>
        /// Bound to the master keyer's AutoSetup.X, and cleared to null when there is no master
        /// keyer.
        /// </summary>
        public IProperty AutoSetupXKnobProperty
        {
            get { return autoSetupXKnobProperty; }
            set
            {
                if (autoSetupXKnobProperty != value)
                {
                    autoSetupXKnobProperty = value;
                    OnPropertyChanged("AutoSetupXKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Auto Setup X knob property.
        /// </summary>
        public object AutoSetupXKnobValue
        {
            get { return this.autoSetupXKnobValue; }
            set
            {
                // Copied from AutoSetupXKnobProperty.Property in UpdateKnobValue.
                if (this.autoSetupXKnobValue != value)
                {
                    this.autoSetupXKnobValue = value;
                    OnPropertyChanged("AutoSetupXKnobValue");
                }
            }
        }
        /// <summary>
        /// Bound to the master keyer's AutoSetup.Y, and cleared to null when there is no master
        /// keyer.
        /// </summary>
        public IProperty AutoSetupYKnobProperty
        {
            get { return autoSetupYKnobProperty; }
            set
            {
                if (autoSetupYKnobProperty != value)
                {
                    autoSetupYKnobProperty = value;
                    OnPropertyChanged("AutoSetupYKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Auto Setup Y knob property.
        /// </summary>
        public object AutoSetupYKnobValue
        {
            get { return this.autoSetupYKnobValue; }
            set
            {
                // Copied from AutoSetupYKnobProperty.Property in UpdateKnobValue.
                if (this.autoSetupYKnobValue != value)
                {
                    this.autoSetupYKnobValue = value;
                    OnPropertyChanged("AutoSetupYKnobValue");
                }
            }
        }
        /// <summary>
        /// Bound to the master keyer's AutoSetup.CursorWidth, and cleared to null when there is no
        /// master keyer.
        /// </summary>
        public IProperty AutoSetupCurWdthKnobProperty
        {
            get { return autoSetupCurWdthKnobProperty; }
            set
            {
                if (autoSetupCurWdthKnobProperty != value)
                {
                    autoSetupCurWdthKnobProperty = value;
                    OnPropertyChanged("AutoSetupCurWdthKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Auto Setup CurWdth knob property.
        /// </summary>
        public object AutoSetupCurWdthKnobValue
        {
            get { return this.autoSetupCurWdthKnobValue; }
            set
            {
                // Copied from AutoSetupCurWdthKnobProperty.Property in UpdateKnobValue.
                if (this.autoSetupCurWdthKnobValue != value)
                {
                    this.autoSetupCurWdthKnobValue = value;
                    OnPropertyChanged("AutoSetupCurWdthKnobValue");
                }
            }
        }
        /// <summary>
        /// Bound to EnchiladaKeyerWipe[n].Position.Horizontal, where n is the selected enchilada
        /// generator. It is left unchanged when neither generator is selected.
        /// </summary>
        public IProperty WipePosHorzKnobProperty
        {
            get { return wipePosHorzKnobProperty; }
            set
            {
                if (wipePosHorzKnobProperty != value)
                {
                    wipePosHorzKnobProperty = value;
                    OnPropertyChanged("WipePosHorzKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Wipe position horizontal knob property.
        /// </summary>
        public object WipePosHorzKnobValue
        {
            get { return this.wipePosHorzKnobValue; }
            set
            {
                // Copied from WipePosHorzKnobProperty.Property in UpdateKnobValue.
                if (this.wipePosHorzKnobValue != value)
                {
                    this.wipePosHorzKnobValue = value;
                    OnPropertyChanged("WipePosHorzKnobValue");
                }
            }
        }
        /// <summary>
        /// Bound to EnchiladaKeyerWipe[n].Position.Vertical, following the same selection as the
        /// horizontal binding.
        /// </summary>
        public IProperty WipePosVertKnobProperty
        {
            get { return wipePosVertKnobProperty; }
            set
            {
                if (wipePosVertKnobProperty != value)
                {
                    wipePosVertKnobProperty = value;
                    OnPropertyChanged("WipePosVertKnobProperty");
                }
            }
        }
        /// <summary>
        /// This will contain the Wipe position vertical knob property.
        /// </summary>
        public object WipePosVertKnobValue
        {
            get { return this.wipePosVertKnobValue; }
            set
            {
                // Copied from WipePosVertKnobProperty.Property in UpdateKnobValue.
                if (this.wipePosVertKnobValue != value)
                {
                    this.wipePosVertKnobValue = value;
                    OnPropertyChanged("WipePosVertKnobValue");
                }
            }
        }
        /// <summary>
        /// Clip Size Knob Property
        /// </summary>
        public IProperty ClipSizeKnobProperty
        {
            get { return clipSizeKnobProperty; }
            set
            {
                // Bound to KeyerBase.ClipSize of the master keyer after the cast in
                // UpdateMasterKeyerKnobProperty.
                if (clipSizeKnobProperty != value)
                {
                    clipSizeKnobProperty = value;
                    OnPropertyChanged("ClipSizeKnobProperty");
                }
            }
        }
        /// <summary>
        /// Value copied from ClipSizeKnobProperty.Property. The != test compares object references.
        /// </summary>
        public object ClipSizeKnobValue
        {
            get { return this.clipSizeKnobValue; }
            set
            {
                if (this.clipSizeKnobValue != value)
                {
                    this.clipSizeKnobValue = value;
                    OnPropertyChanged("ClipSizeKnobValue");
                }
            }
        }
        /// <summary>
        /// Softness of the edge
        /// </summary>
        public IProperty SoftnessKnobProperty
        {
            get { return softnessKnobProperty; }
            set
            {
                // Bound to the master keyer's Softness level, not to the SoftnessOn flag.
                if (softnessKnobProperty != value)
                {
                    softnessKnobProperty = value;
                    OnPropertyChanged("SoftnessKnobProperty");
                }
            }
        }
        
        
        /// <summary>
        /// This will contain the SoftnessOn knob property.
        /// </summary>
        public object SoftnessKnobValue
        {
            get { return this.softnessKnobValue; }
            set
            {
                // Copied from SoftnessKnobProperty.Property in UpdateKnobValue.
                if (this.softnessKnobValue != value)
                {
                    this.softnessKnobValue = value;
                    OnPropertyChanged("SoftnessKnobValue");
                }
            }
        }
        #endregion Knob Binding Variables
        #endregion Public Member Variables

        #region Constructors and destructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public Keyer_ViewModel()
        {
            // The whole body is guarded. Any exception is logged through LogManager and
            // construction still completes, leaving the object partly set up.
            try
            {
                // Registers this object as the shared instance before the other steps, so Instance
                // returns it even if a later step throws.
                _instance = this;
                multiSelectIsChecked = false;

                // Five knob control slots are allocated, all initially null, and the master knob
                // control starts unset.
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion Constructors and destructor

        /// <summary>
        /// This will access the Keyer_ViewModel savely from multiple threads.
        /// </summary>
        public static Keyer_ViewModel Instance
        {
            get
            {
                // The lock makes the check and the creation atomic, so two threads calling at once
                // get one object. The constructor also assigns _instance, so the ?? assignment
                // stores the same reference a second time.
                lock (syncLock)
                {
                    return _instance ?? (_instance = new Keyer_ViewModel());
                }
            }
        }
        
        /// <summary>
        /// Called when:
        /// 1) Keyers Page constructor calls UpdateView.
        /// 2) SetActive.
        /// 3) LoadModel.
        /// </summary>
        public void UpdateFrameSurface()
        {
            // Each surface setting is applied only when its Property is non-null. The (bool) cast
            // unboxes, so the stored value must be a boxed bool.
            DeviceProperty isDisplayLinKeyAsClipGain = (SystemResources.Frame.Surface.DisplayLinKeyAsClipGain as Devices.CplParameters.DeviceProperty);
            if (isDisplayLinKeyAsClipGain.Property != null)
            {
                // Going through the setter also rebinds the linear clip knob pair to the master
                // keyer.
                IsDisplayLinKeyAsClipGain = (bool)isDisplayLinKeyAsClipGain.Property;
            }
            DeviceProperty isDisplayLumaKeyAsClipGain = (SystemResources.Frame.Surface.DisplayLumaKeyAsClipGain as Devices.CplParameters.DeviceProperty);
            if (isDisplayLumaKeyAsClipGain.Property != null)
            {
                // The luma setter likewise rebinds the luma clip pair.
                IsDisplayLumaKeyAsClipGain = (bool)isDisplayLumaKeyAsClipGain.Property;
            }
            DeviceProperty isDisplayChromaKeyAsClipGain = (SystemResources.Frame.Surface.DisplayChromaKeyAsClipGain as Devices.CplParameters.DeviceProperty);
            if (isDisplayChromaKeyAsClipGain.Property != null)
            {
                // The chroma setter rebinds the chroma clip pair. The same surface flag is read
                // again inside UpdateChromaKeyControlParam below.
                IsDisplayChromaKeyAsClipGain = (bool)isDisplayChromaKeyAsClipGain.Property;
            }
            // Runs after the three setters, so the clip knob values are copied from the parameters
            // that were just bound.
            UpdateKnobValueBasedOnDisplay();
            // Refreshes the opacity, size, position and chroma clip strings for the master ME and
            // keyer, whose clip texts depend on the display setting read above.
            UpdateChromaKeyControlParam(ME_KeyerStatusCollection.Instance.MasterMEIndex, ME_KeyerStatusCollection.Instance.MasterKeyerIndex);
        }

        /// <summary>
        /// Called when master keyer is changed.
        /// </summary>
        public void UpdateMasterKeyerKnobProperty()
        {
            // With a master keyer, every knob except the three clip pairs is bound to one of its
            // parameters. Without one, the else branch clears them all.
            if (ME_KeyerStatusCollection.Instance.MasterIKeyer != null)
            {
                //Knob bindings to customcontrols
                OpacityKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Opacity;
                KeySizeKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.KeySize;
                KeyHorzPosKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyHorizontalPosition;
                // Partition index 0 feeds the Part1 knobs, and index 1 feeds the Part2 knobs
                // further down.
                Part1SuppressHueKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Partition[0].SuppressHue;
                Part1SuppressSelectivityKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Partition[0].SuppressSelectivity;
                Part1SuppressLumaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Partition[0].SuppressLuma;
                Part1SuppressChromaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Partition[0].SuppressChroma;
                FlareSuppressKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.FlareSupress;
                Part2SuppressHueKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Partition[1].SuppressHue;
                Part2SuppressSelectivityKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Partition[1].SuppressSelectivity;
                Part2SuppressLumaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Partition[1].SuppressLuma;
                Part2SuppressChromaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Partition[1].SuppressChroma;
                Part2SuppressAuxHueKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Partition[1].SuppressAuxHue;
                CoringKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.CoringLevel;
                FringeKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.FringeLevel;
                ShadowClipKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Shadow.Clip;
                ShadowGainKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Shadow.Gain;
                ShadowOpacityKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Shadow.Opacity;
                AutoSetupXKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.AutoSetup.X;
                AutoSetupYKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.AutoSetup.Y;
                AutoSetupCurWdthKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.AutoSetup.CursorWidth;
                // The wipe position knobs follow whichever enchilada wipe generator is the pattern
                // source. An index of -1 means neither, and the previous wipe bindings are kept.
                int index = GetSelectedEnchiladaWipe(ME_KeyerStatusCollection.Instance.MasterMEIndex, ME_KeyerStatusCollection.Instance.MasterKeyerIndex);
                if(index > -1)
                {
                    WipePosHorzKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.EnchiladaKeyerWipe[index].Position.Horizontal;
                    WipePosVertKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.EnchiladaKeyerWipe[index].Position.Vertical;
                }
                SoftnessKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Softness;
                // Explicit cast, which throws InvalidCastException if the master keyer object is
                // not a KeyerBase.
                KeyerBase keyerBase = (KeyerBase)ME_KeyerStatusCollection.Instance.MasterIKeyer;
                ClipSizeKnobProperty = keyerBase.ClipSize;
            }
            else
            {
                // Without a master keyer, every knob binding listed here is cleared, so no knob
                // keeps driving a keyer that is no longer selected. The clip knob pairs are
                // cleared here too; only the IsDisplay…AsClipGain setters and
                // UpdateKnobPropertyBasedOnDisplayClipGain assign them.
                ClipHiOffsetKnobProperty = null;
                ClipLoGainKnobProperty = null;
                ClipHiOffsetLumaKnobProperty = null;
                ClipLoGainLumaKnobProperty = null;
                ClipHiOffsetChromaKnobProperty = null;
                ClipLoGainChromaKnobProperty = null;
                OpacityKnobProperty = null;
                KeySizeKnobProperty = null;
                KeyHorzPosKnobProperty = null;
                Part1SuppressHueKnobProperty = null;
                Part1SuppressSelectivityKnobProperty = null;
                Part1SuppressLumaKnobProperty = null;
                Part1SuppressChromaKnobProperty = null;
                FlareSuppressKnobProperty = null;
                Part2SuppressHueKnobProperty = null;
                Part2SuppressSelectivityKnobProperty = null;
                Part2SuppressLumaKnobProperty = null;
                Part2SuppressChromaKnobProperty = null;
                Part2SuppressAuxHueKnobProperty = null;
                CoringKnobProperty = null;
                FringeKnobProperty = null;
                ShadowClipKnobProperty = null;
                ShadowGainKnobProperty = null;
                ShadowOpacityKnobProperty = null;
                AutoSetupXKnobProperty = null;
                AutoSetupYKnobProperty = null;
                AutoSetupCurWdthKnobProperty = null;
                WipePosHorzKnobProperty = null;
                WipePosVertKnobProperty = null;
                SoftnessKnobProperty = null;
                ClipSizeKnobProperty = null;
            }
        }

        /// <summary>
        /// Called when:
        /// 1) CONNECT_EVENT ("global connect event").
        /// 2) Output Key status change.
        /// 3) SetActive.
        /// 4) LoadModel.
        /// </summary>
        /// <param name="KeyerIndex"></param>
        public void UpdateKeyer(int KeyerIndex)
        {
            int me, key;
            // KeyerIndex is turned into decimal text and parsed as E_DID. For 37, Enum.Parse
            // yields (E_DID)37 even if no member has that value. GetKeyerID then fills the ME and
            // keyer indices.
            CPLHelper.GetKeyerID((E_DID)Enum.Parse(typeof(E_DID), KeyerIndex.ToString()), out me, out key, true);
            // Events for any keyer other than the master are ignored.
            if (ME_KeyerStatusCollection.Instance.IsMasterKeyer(me, key))
            {
                // The flag and text helpers come first. Each checks the ME and keyer indices
                // itself and does nothing when they are out of range.
                UpdateKeyerMode(me, key);
                UpdateMEKeyerAvatarIsEnabled(me, key);
                UpdateIsPreviewHoldToPrevieEnable(me, key);
                UpdateIsMatteFillEnable(me, key);
                UpdateIsVideoKeyEnable(me, key);
                UpdateIsForceShaping(me, key);
                UpdateIsInvert(me, key);
                UpdateIsReshapeEnable(me, key);
                UpdateIsAutoSetupCursorEnable(me, key);
                UpdateNonKeyframableStateShowKeyEnable(me, key);
                UpdateIsSoftnessOn(me, key);
                UpdateIsFlareSupressEnable(me, key);
                UpdateIsShadowEnable(me, key);
                UpdateIsFringeEnable(me, key);
                UpdateIsCoringEnable(me, key);
                UpdateIsSuppressEnable(me, key);
                UpdateOutputFGBG(me, key);
                // The chroma key texts are refreshed after the flags; they read the enable flags
                // again directly from the device.
                UpdateChromaKeyPriSuppressParam(me, key);
                UpdateChromaKeySecSuppressParam(me, key);
                UpdateChromaKeyExtraControlParam(me, key);
                UpdateChromaKeyControlParam(me, key);
                // The wipe mode and pattern both depend on PresetPatternSource, read afresh in
                // each helper.
                UpdateWipePositionMode(me, key);
                UpdatePresetPattern(me, key);
                // The clip knob bindings are refreshed before UpdateKnobValue, so the copied
                // values come from the parameters chosen by the current display mode.
                UpdateKnobPropertyBasedOnDisplayClipGain(me, key);
                UpdateKnobValue(me, key);
                UpdateIsSuperAdd(me, key);
                UpdateKeyerSourceMemoryLearned(me, key);
            }
        }
        /// <summary>
        /// Called when the SrcMemoryLearnEvent comes.
        /// </summary>
        /// <param name="KeyerIndex"></param>
        public void UpdateKeyerSourceMemoryLearned(int KeyerIndex)
        {
            int me, key;
            // Same ID decoding as UpdateKeyer, but only the source memory flag is refreshed.
            CPLHelper.GetKeyerID((E_DID)Enum.Parse(typeof(E_DID), KeyerIndex.ToString()), out me, out key, true);
            if (ME_KeyerStatusCollection.Instance.IsMasterKeyer(me, key))
            {
                UpdateKeyerSourceMemoryLearned(me, key);
            }
        }
        /// <summary>
        /// Called when ME is changed.
        /// </summary>
        /// <param name="meIndex"></param>
        public void UpdateME(int meIndex)
        {
            int me;
            // GetMEID decodes the ME index from the ID. Invalid or non-master MEs are ignored.
            CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), meIndex.ToString()), out me, true);
            if (IsValidMeIndex(me))
            {
                if (ME_KeyerStatusCollection.Instance.IsMasterME(me))
                {
                    // Passes the master keyer index, so the avatar state is that of the master
                    // keyer on this ME.
                    UpdateMEKeyerAvatarIsEnabled(me, ME_KeyerStatusCollection.Instance.MasterKeyerIndex);
                }
            }
        }
        #region UpdateKeyer Helpers
        /// <summary>
        /// Updates the Mode of the Master Keyer.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateKeyerMode(int me, int key)
        {
            // Out-of-range indices leave SelectedMode as it was.
            if(IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty keyerMode = (SystemResources.Frame.ME[me].Keyers[key].Mode as Devices.CplParameters.DeviceProperty);
                if(keyerMode.Property != null)
                {
                    // Parsing the Property's text accepts either a member name or a numeric
                    // string; text matching neither throws ArgumentException. A null Property
                    // leaves the mode unchanged.
                    SelectedMode = (eKeyerMode)Enum.Parse(typeof(eKeyerMode), keyerMode.Property.ToString());
                }
            }
        }
        /// <summary>
        /// Update Keyer Source Memory Learned.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateKeyerSourceMemoryLearned(int me, int key)
        {
            // Out-of-range indices leave the flag as it was.
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty isSrcMemoryEnabled = (SystemResources.Frame.ME[me].Keyers[key].SrcMemoryEnabled as Devices.CplParameters.DeviceProperty);
                if(isSrcMemoryEnabled.Property != null)
                {
                    // Convert.ToBoolean accepts a bool, a number (nonzero is true) or the text
                    // "True"/"False".
                    IsSourceMemoryLearned = Convert.ToBoolean(isSrcMemoryEnabled.Property);
                }
            }
        }
        /// <summary>
        /// Update Output FG/BG.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateOutputFGBG(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty output = (SystemResources.Frame.ME[me].Keyers[key].Output as Devices.CplParameters.DeviceProperty);
                if (output.Property != null)
                {
                    // Parsed the same way as the keyer mode. Text that matches no
                    // E_ChromaKeyOutput member throws ArgumentException.
                    SelectedFGBG = (E_ChromaKeyOutput)Enum.Parse(typeof(E_ChromaKeyOutput), output.Property.ToString());
                }
            }
        }
        /// <summary>
        /// Updates the either ME or Keyer Avatar between Preview and Program.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateMEKeyerAvatarIsEnabled(int me,int key)
        {
            if(IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                // Both the ME-level avatar and the keyer-level avatar are read, because either one
                // on program disables the controls.
                DeviceProperty meKeyerAvatar = (SystemResources.Frame.ME[me].MEAvatar as Devices.CplParameters.DeviceProperty);
                DeviceProperty keyerKeyerAvatar = (SystemResources.Frame.ME[me].Keyers[key].KeyerAvatar as Devices.CplParameters.DeviceProperty);  
                if (meKeyerAvatar.Property != null && keyerKeyerAvatar.Property != null)
                {
                    // Both values go through Convert.ToInt16 and are then compared with the
                    // PROGRAM member cast to int. For example, if the ME avatar is on PROGRAM, the
                    // flag becomes false whatever the keyer avatar holds.
                    int me_meKeyerAvatar = Convert.ToInt16(meKeyerAvatar.Property);
                    int key_meKeyerAvatar = Convert.ToInt16(keyerKeyerAvatar.Property);
                    if (me_meKeyerAvatar == (int)eAvatarSwitchingControl.PROGRAM || key_meKeyerAvatar == (int)eAvatarSwitchingControl.PROGRAM)
                    {
                        MEKeyerAvatarIsEnabled = false;
                        return;
                    }
                }
                // Reached when neither avatar is on PROGRAM, or when either Property is null, so a
                // missing avatar value leaves the controls enabled. Invalid indices skip the
                // method entirely.
                MEKeyerAvatarIsEnabled = true;
            }
        }
        /// <summary>
        /// Update NonKeyframable state show key enable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateNonKeyframableStateShowKeyEnable(int me,int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty nonKeyframableStateShowKeyEnable = (SystemResources.Frame.ME[me].Keyers[key].NonKeyframableStateShowKeyEnable as Devices.CplParameters.DeviceProperty);
                if (nonKeyframableStateShowKeyEnable.Property != null)
                {
                    // Converted with Convert.ToBoolean. The else branch writes false, so a null
                    // device value turns the flag off instead of keeping it.
                    IsShowKeyEnable = Convert.ToBoolean(nonKeyframableStateShowKeyEnable.Property);
                }
                else
                    IsShowKeyEnable = false;
            }
        }
        /// <summary>
        /// Update IsPreviewHoldToPrevieEnable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsPreviewHoldToPrevieEnable(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty previewHoldToPrevieEnable = (SystemResources.Frame.ME[me].Keyers[key].PreviewHoldToPrevieEnable as Devices.CplParameters.DeviceProperty);
                if (previewHoldToPrevieEnable.Property != null)
                {
                    // A null device value writes false, so a missing value turns the flag off.
                    IsPreviewHoldToPrevieEnable = Convert.ToBoolean(previewHoldToPrevieEnable.Property);
                }
                else
                    IsPreviewHoldToPrevieEnable = false;
            }
        }
        /// <summary>
        /// Update IsMatteFillEnable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsMatteFillEnable(int me,int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty matteFillEnable = (SystemResources.Frame.ME[me].Keyers[key].MatteFillEnable as Devices.CplParameters.DeviceProperty);
                if (matteFillEnable.Property != null)
                {
                    // A null device value writes false, so a missing value turns the flag off.
                    IsMatteFillEnable = Convert.ToBoolean(matteFillEnable.Property);
                }
                else
                    IsMatteFillEnable = false;
            }
        }
        /// <summary>
        /// Update IsVideoKeyEnable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsVideoKeyEnable(int me,int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty videoKeyEnable = (SystemResources.Frame.ME[me].Keyers[key].VideoKeyEnable as Devices.CplParameters.DeviceProperty);
                if (videoKeyEnable.Property != null)
                {
                    // A null device value writes false, so a missing value turns the flag off.
                    IsVideoKeyEnable = Convert.ToBoolean(videoKeyEnable.Property);
                }
                else
                    IsVideoKeyEnable = false;
            }
        }
        /// <summary>
        /// Update IsForceShaping.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsForceShaping(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty forceShaping = (SystemResources.Frame.ME[me].Keyers[key].ForceShaping as Devices.CplParameters.DeviceProperty);
                if (forceShaping.Property != null)
                {
                    // The device value is converted to short and cast to the enum. A value
                    // matching none of the three cases leaves IsForceShaping unchanged, whereas a
                    // null value sets it false.
                    switch ((eKeyerShapingControl)Convert.ToInt16(forceShaping.Property))
                    {
                        case eKeyerShapingControl.AUTO:
                            IsForceShaping = false;
                            break;
                        case eKeyerShapingControl.FORCE_ON:
                            IsForceShaping = true;
                            break;
                        case eKeyerShapingControl.FORCE_OFF:
                            IsForceShaping = false;
                            break;
                    }
                }
                else
                    IsForceShaping = false;
            }
        }
        /// <summary>
        /// Update IsSuperAdd.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsSuperAdd(int me,int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty superAdd = (SystemResources.Frame.ME[me].Keyers[key].SuperAdd as Devices.CplParameters.DeviceProperty);
                if (superAdd.Property != null)
                {
                    // Converted with Convert.ToBoolean. A null value writes false.
                    IsSuperAdd = Convert.ToBoolean(superAdd.Property);
                }
                else
                    IsSuperAdd = false;
            }
        }
        /// <summary>
        /// Update IsInvert.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsInvert(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty invert = (SystemResources.Frame.ME[me].Keyers[key].Invert as Devices.CplParameters.DeviceProperty);
                if (invert.Property != null)
                {
                    // Converted with Convert.ToBoolean. A null value writes false.
                    IsInvert = Convert.ToBoolean(invert.Property);
                }
                else
                    IsInvert = false;
            }
        }
        /// <summary>
        /// Update IsReshapeEnable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsReshapeEnable(int me,int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty reshapeEnable = (SystemResources.Frame.ME[me].Keyers[key].ReshapeEnable as Devices.CplParameters.DeviceProperty);
                if (reshapeEnable.Property != null)
                {
                    // Converted with Convert.ToBoolean into IsReshapeEnabled. A null value writes
                    // false.
                    IsReshapeEnabled = Convert.ToBoolean(reshapeEnable.Property);
                }
                else
                    IsReshapeEnabled = false;
            }
        }
        /// <summary>
        /// Update AutoSetup cursor enable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsAutoSetupCursorEnable(int me,int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty autoSetupCursorEnable = (SystemResources.Frame.ME[me].Keyers[key].AutoSetup.CursorEnable as Devices.CplParameters.DeviceProperty);
                if (autoSetupCursorEnable.Property != null)
                {
                    // Read from the AutoSetup sub-object, not from the keyer directly. A null
                    // value writes false.
                    IsAutoSetupCursorEnable = Convert.ToBoolean(autoSetupCursorEnable.Property);
                }
                else
                    IsAutoSetupCursorEnable = false;
            }
        }
        /// <summary>
        /// Update IsSoftnessOn.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsSoftnessOn(int me,int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty softnessOn = (SystemResources.Frame.ME[me].Keyers[key].SoftnessOn as Devices.CplParameters.DeviceProperty);
                if (softnessOn.Property != null)
                {
                    // Converted with Convert.ToBoolean. A null value writes false.
                    IsSoftnessOn = Convert.ToBoolean(softnessOn.Property);
                }
                else
                    IsSoftnessOn = false;
            }
        }

        /// <summary>
        /// Update IsFlareSupressEnable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsFlareSupressEnable(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty flareSupressEnable = (SystemResources.Frame.ME[me].Keyers[key].FlareSupressEnable as Devices.CplParameters.DeviceProperty);
                if (flareSupressEnable.Property != null)
                {
                    // Converted with Convert.ToBoolean. A null value writes false.
                    IsFlareSupressEnable = Convert.ToBoolean(flareSupressEnable.Property);
                }
                else
                    IsFlareSupressEnable = false;
            }
        }

        /// <summary>
        /// Update IsShadowEnable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsShadowEnable(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty shadowEnable = (SystemResources.Frame.ME[me].Keyers[key].Shadow.Enable as Devices.CplParameters.DeviceProperty);
                if (shadowEnable.Property != null)
                {
                    // Read from the Shadow sub-object. A null value writes false.
                    IsShadowEnable = Convert.ToBoolean(shadowEnable.Property);
                }
                else
                    IsShadowEnable = false;
            }
        }

        /// <summary>
        /// Update IsFringeEnable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsFringeEnable(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty fringeEnable = (SystemResources.Frame.ME[me].Keyers[key].FringeEnable as Devices.CplParameters.DeviceProperty);
                if (fringeEnable.Property != null)
                {
                    // Converted with Convert.ToBoolean. A null value writes false.
                    IsFringeEnable = Convert.ToBoolean(fringeEnable.Property);
                }
                else
                    IsFringeEnable = false;
            }
        }

        /// <summary>
        /// Update IsCoringEnable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsCoringEnable(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty coringEnable = (SystemResources.Frame.ME[me].Keyers[key].CoringEnable as Devices.CplParameters.DeviceProperty);
                if (coringEnable.Property != null)
                {
                    // Converted with Convert.ToBoolean. A null value writes false.
                    IsCoringEnable = Convert.ToBoolean(coringEnable.Property);
                }
                else
                    IsCoringEnable = false;
            }
        }

        /// <summary>
        /// Update IsSuppressEnable.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateIsSuppressEnable(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty suppressEnable = (SystemResources.Frame.ME[me].Keyers[key].SuppressEnable as Devices.CplParameters.DeviceProperty);
                if (suppressEnable.Property != null)
                {
                    // Converted with Convert.ToBoolean. A null value writes false.
                    IsSuppressEnable = Convert.ToBoolean(suppressEnable.Property);
                }
                else
                    IsSuppressEnable = false;
            }
        }

        /// <summary>
        /// Updates the ChromaKeyPriSuppressParam of the Master Keyer.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateChromaKeyPriSuppressParam(int me, int key)
        {
            if(IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                // Partition 0 values are shown as plain ToString text, and each is skipped when
                // its device value is null.
                KeyerBase.KeyerPartition part1 = SystemResources.Frame.ME[me].Keyers[key].Partition[0];
                DeviceProperty dPart1Hue = (part1.SuppressHue as Devices.CplParameters.DeviceProperty);
                if(dPart1Hue.Property != null)
                {
                    Part1SuppressHue = dPart1Hue.Property.ToString();
                }
                DeviceProperty dPart1Selectivity = (part1.SuppressSelectivity as Devices.CplParameters.DeviceProperty);
                if(dPart1Selectivity.Property != null)
                {
                    Part1SuppressSelectivity = dPart1Selectivity.Property.ToString();
                }
                DeviceProperty dPart1Luma = (part1.SuppressLuma as Devices.CplParameters.DeviceProperty);
                if(dPart1Luma.Property != null)
                {
                    Part1SuppressLuma = dPart1Luma.Property.ToString();
                }
                DeviceProperty dPart1Chroma = (part1.SuppressChroma as Devices.CplParameters.DeviceProperty);
                if(dPart1Chroma.Property != null)
                {
                    Part1SuppressChroma = dPart1Chroma.Property.ToString();
                }
                // The flare text needs both the enable flag and the level. If either is null,
                // FlareSupress keeps its previous text.
                DeviceProperty dFlareSupressEnable = (SystemResources.Frame.ME[me].Keyers[key].FlareSupressEnable as Devices.CplParameters.DeviceProperty);
                DeviceProperty dFlareSupress = (SystemResources.Frame.ME[me].Keyers[key].FlareSupress as Devices.CplParameters.DeviceProperty);
                if (dFlareSupress.Property != null && dFlareSupressEnable.Property != null)
                {
                    // (bool) unboxes directly, unlike the Convert.ToBoolean used by the flag
                    // helpers, so the enable value must be a boxed bool or the cast throws.
                    FlareSupress = KeyerHelper.StatePresenterConverter((bool)dFlareSupressEnable.Property, dFlareSupress.Property);
                }
            }
        }
        /// <summary>
        /// Updates the ChromaKeySecSuppressParam of the Master Keyer.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateChromaKeySecSuppressParam(int me, int key)
        {
            if(IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                // SuppressEnable is read once and shared by all five partition 1 values. While it
                // is null, none of them change.
                DeviceProperty dSuppressEnable = (SystemResources.Frame.ME[me].Keyers[key].SuppressEnable as Devices.CplParameters.DeviceProperty);
                KeyerBase.KeyerPartition part2 = SystemResources.Frame.ME[me].Keyers[key].Partition[1];
                DeviceProperty dPart2Hue = (part2.SuppressHue as Devices.CplParameters.DeviceProperty);
                if(dPart2Hue.Property != null && dSuppressEnable.Property != null)
                {
                    // The enable flag goes first and the raw value second, the same argument order
                    // used for every StatePresenterConverter call here.
                    Part2SuppressHue = KeyerHelper.StatePresenterConverter((bool)dSuppressEnable.Property, dPart2Hue.Property);
                }
                DeviceProperty dPart2Selectivity = (part2.SuppressSelectivity as Devices.CplParameters.DeviceProperty);
                if(dPart2Selectivity.Property != null && dSuppressEnable.Property != null)
                {
                    Part2SuppressSelectivity = KeyerHelper.StatePresenterConverter((bool)dSuppressEnable.Property, dPart2Selectivity.Property);
                }
                DeviceProperty dPart2Luma = (part2.SuppressLuma as Devices.CplParameters.DeviceProperty);
                if(dPart2Luma.Property != null && dSuppressEnable.Property != null)
                {
                    Part2SuppressLuma = KeyerHelper.StatePresenterConverter((bool)dSuppressEnable.Property, dPart2Luma.Property);
                }
                DeviceProperty dPart2Chroma = (part2.SuppressChroma as Devices.CplParameters.DeviceProperty);
                if(dPart2Chroma.Property != null && dSuppressEnable.Property != null)
                {
                    Part2SuppressChroma = KeyerHelper.StatePresenterConverter((bool)dSuppressEnable.Property, dPart2Chroma.Property);
                }
                DeviceProperty dPart2AuxHue = (part2.SuppressAuxHue as Devices.CplParameters.DeviceProperty);
                if(dPart2AuxHue.Property != null && dSuppressEnable.Property != null)
                {
                    Part2SuppressAuxHue = KeyerHelper.StatePresenterConverter((bool)dSuppressEnable.Property, dPart2AuxHue.Property);
                }
            }
        }
        /// <summary>
        /// Updates the ChromaKeyExtraControlParam of the Master Keyer.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateChromaKeyExtraControlParam(int me, int key)
        {
            if(IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                // Coring text needs both the enable flag and the level to be non-null.
                DeviceProperty dCoringEnable = (SystemResources.Frame.ME[me].Keyers[key].CoringEnable as Devices.CplParameters.DeviceProperty);
                DeviceProperty dcoringLevel = (SystemResources.Frame.ME[me].Keyers[key].CoringLevel as Devices.CplParameters.DeviceProperty);
                if(dCoringEnable.Property != null && dcoringLevel.Property != null)
                {
                     ExtraControlCoring = KeyerHelper.StatePresenterConverter((bool)dCoringEnable.Property, dcoringLevel.Property);
                }
                DeviceProperty dFringeEnable = (SystemResources.Frame.ME[me].Keyers[key].FringeEnable as Devices.CplParameters.DeviceProperty);
                // dfridgeLevel reads FringeLevel, and it is paired with FringeEnable in the same
                // way as coring.
                DeviceProperty dfridgeLevel = (SystemResources.Frame.ME[me].Keyers[key].FringeLevel as Devices.CplParameters.DeviceProperty);
                if(dFringeEnable.Property != null && dfridgeLevel.Property != null)
                {
                    ExtraControlFringe = KeyerHelper.StatePresenterConverter((bool)dFringeEnable.Property, dfridgeLevel.Property);
                }
                DeviceProperty dShadowEnable = (SystemResources.Frame.ME[me].Keyers[key].Shadow.Enable as Devices.CplParameters.DeviceProperty);
                DeviceProperty dShadowGain = (SystemResources.Frame.ME[me].Keyers[key].Shadow.Gain as Devices.CplParameters.DeviceProperty);
                DeviceProperty dShadowOpacity = (SystemResources.Frame.ME[me].Keyers[key].Shadow.Opacity as Devices.CplParameters.DeviceProperty);
                DeviceProperty dShadowClip = (SystemResources.Frame.ME[me].Keyers[key].Shadow.Clip as Devices.CplParameters.DeviceProperty);
                // Shadow.Enable gates all three values. If it is null, none of the shadow texts
                // change, even when gain, opacity or clip are available.
                if(dShadowEnable.Property != null)
                {
                    if(dShadowGain.Property != null)
                    {
                        ExtraControlShadowGain = KeyerHelper.StatePresenterConverter((bool)dShadowEnable.Property,dShadowGain.Property);
                    }
                    if(dShadowOpacity.Property != null)
                    {
                        ExtraControlShadowOpacity = KeyerHelper.StatePresenterConverter((bool)dShadowEnable.Property,dShadowOpacity.Property);
                    }
                    if(dShadowClip.Property != null)
                    {
                        ExtraControlShadowClip = KeyerHelper.StatePresenterConverter((bool)dShadowEnable.Property, dShadowClip.Property);
                    }
                }
            }
        }
        /// <summary>
        /// Updates the ChromaKeyControlParam of the Master Keyer.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateChromaKeyControlParam(int me, int key)
        {
            if(IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                // Opacity and horizontal position are copied as plain text. Key size is the only
                // value here that is rescaled.
                DeviceProperty dOpacity = (SystemResources.Frame.ME[me].Keyers[key].Opacity as Devices.CplParameters.DeviceProperty);
                if(dOpacity.Property != null)
                {
                    Opacity = (dOpacity.Property.ToString());
                }
                DeviceProperty dKeySize = (SystemResources.Frame.ME[me].Keyers[key].KeySize as Devices.CplParameters.DeviceProperty);
                if(dKeySize.Property != null)
                {
                    KeySize = ((CplClient.Percent)(Convert.ToDouble(dKeySize.Property.ToString()) * (double)100)).ToString();
                }
                DeviceProperty dKeyHorizontalPosition = (SystemResources.Frame.ME[me].Keyers[key].KeyHorizontalPosition as Devices.CplParameters.DeviceProperty);
                if(dKeyHorizontalPosition.Property != null)
                {
                    KeyHorizontalPosition = (dKeyHorizontalPosition.Property.ToString());
                }
                // Only the chroma display setting is read here, not the linear or luma ones, so
                // both clip strings follow the chroma mode.
                DeviceProperty dIsDisplayChromaKeyAsClipGain = SystemResources.Frame.Surface.DisplayChromaKeyAsClipGain as Devices.CplParameters.DeviceProperty;
                if(dIsDisplayChromaKeyAsClipGain.Property != null)
                {
                    DeviceProperty cDSPLY_ClipHi = (SystemResources.Frame.ME[me].Keyers[key].ClipHi as Devices.CplParameters.DeviceProperty);
                    // cGain holds the keyer's Offset parameter and is paired with ClipHi, the same
                    // pair the chroma hi knob switches between.
                    DeviceProperty cGain = (SystemResources.Frame.ME[me].Keyers[key].Offset as Devices.CplParameters.DeviceProperty);
                    if(cDSPLY_ClipHi.Property != null && cGain.Property != null)
                    {
                        // The arguments are the display flag, then the clip-gain-mode value, then
                        // the clip-mode value, in the same true/false pairing the knob setters
                        // use. The string changes only when both values exist.
                        ChromaKeyControlClipHiOffset = KeyerHelper.GetValueSelectionBasedOnBool((bool)dIsDisplayChromaKeyAsClipGain.Property,cGain.Property,cDSPLY_ClipHi.Property);
                    }
                    DeviceProperty cDSPLY_ClipLo = (SystemResources.Frame.ME[me].Keyers[key].ClipLo as Devices.CplParameters.DeviceProperty);
                    // cOffset holds the keyer's Gain parameter and is paired with ClipLo, matching
                    // the chroma lo knob's pairing.
                    DeviceProperty cOffset = (SystemResources.Frame.ME[me].Keyers[key].Gain as Devices.CplParameters.DeviceProperty);
                    if (cDSPLY_ClipLo.Property != null && cOffset.Property != null)
                    {
                        ChromaKeyControlClipLoGain = KeyerHelper.GetValueSelectionBasedOnBool((bool)dIsDisplayChromaKeyAsClipGain.Property,cOffset.Property,cDSPLY_ClipLo.Property);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the Mode for Wipe position
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateWipePositionMode(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                // Starts null so that the mode stays unchanged when no enchilada wipe generator is
                // the pattern source.
                DeviceProperty wipePositionMode = null;
                int selectedWipe = GetSelectedEnchiladaWipe(me, key);
                if (selectedWipe > -1)
                {
                    wipePositionMode = (SystemResources.Frame.ME[me].Keyers[key].EnchiladaKeyerWipe[selectedWipe].Position.Mode as Devices.CplParameters.DeviceProperty);
                }
                if (wipePositionMode != null && wipePositionMode.Property != null)
                {
                    // Parsed from text like the other enum values here. Text that matches no
                    // ePositionerIDType member throws ArgumentException.
                    SelectedWipePositionMode = (ePositionerIDType)Enum.Parse(typeof(ePositionerIDType), wipePositionMode.Property.ToString());
                }
            }
        }
        /// <summary>
        /// Update the preset pattern to display the current pattern 
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdatePresetPattern(int me, int key)
        {
            if (IsValidMeIndex(me) && IsValidKeyerIndex(key))
            {
                DeviceProperty presetPatternSource = (SystemResources.Frame.ME[me].Keyers[key].PresetPatternSource as Devices.CplParameters.DeviceProperty);
                if (presetPatternSource.Property != null)
                {
                    // (short) unboxes the Property, so it must hold a boxed short. The pattern ID
                    // is -1 when the source is none of the six handled generators, or when the
                    // selected generator's pattern value is null.
                    int wipePatternID = GetKeyerWipePatternID((short)presetPatternSource.Property, me, key);
                    // An ID of -1 still reaches GetPatternIcon. It usually ends with the white
                    // fallback brush, because no resource is keyed by that ID's text.
                    WipePattern = GetPatternIcon(wipePatternID);
                }
            }
        }
        /// <summary>
        /// Gets the Wipe Pattern icon.
        /// </summary>
        /// <param name="patternID"></param>
        /// <returns></returns>
        private object GetPatternIcon(int patternID)
        {
            object patternSource = null;
            string patternString = GetPatternIconString(patternID);
            // TryFindResource searches the application's resources and returns null, not an
            // exception, when the key is absent.
            patternSource = System.Windows.Application.Current.TryFindResource(patternString);
            if (patternSource == null)
            {
                // The fallback is a 1×1 white rectangle in a DrawingBrush, which stretches to fill
                // whatever area shows the pattern.
                GeometryDrawing whiteRect = new GeometryDrawing(System.Windows.Media.Brushes.White, null, new RectangleGeometry(new System.Windows.Rect(0, 0, 1, 1)));
                DrawingBrush backgroundCanvasBrush = new DrawingBrush();
                backgroundCanvasBrush.Drawing = whiteRect;
                patternSource = backgroundCanvasBrush;
            }
            return patternSource;
        }
        /// <summary>
        /// Return the enchilada keyer index which is sharing with the selected wipe generator.
        /// </summary>
        /// <param name="meIndex"></param>
        /// <param name="keyerIndex"></param>
        /// <returns></returns>
        public int GetSelectedEnchiladaWipe(int meIndex, int keyerIndex)
        {
            // -1 means the pattern comes from somewhere other than the two enchilada wipe
            // generators. Callers test for index > -1 before indexing EnchiladaKeyerWipe.
            int enchWipeIndex = -1;
            // No IsValid checks here, so meIndex and keyerIndex must already be in range. The
            // (short) cast requires a boxed short.
            DeviceProperty presetPatternSource = (SystemResources.Frame.ME[meIndex].Keyers[keyerIndex].PresetPatternSource as Devices.CplParameters.DeviceProperty);
            if (presetPatternSource.Property != null)
            {
                // Enum.ToObject accepts any short, so an unknown source matches neither branch and
                // the method returns -1.
                eKeyerPstPttnSource source = (eKeyerPstPttnSource)System.Enum.ToObject(typeof(eKeyerPstPttnSource), (short)presetPatternSource.Property);
                if (source.Equals(eKeyerPstPttnSource.ENCHILADA_KEYERS_WIPE_GENERATOR_1))
                {
                    enchWipeIndex = 0;
                }
                else if (source.Equals(eKeyerPstPttnSource.ENCHILADA_KEYERS_WIPE_GENERATOR_2))
                {
                    enchWipeIndex = 1;
                }
            }
            return enchWipeIndex;
        }
        /// <summary>
        /// Gets the Wipe Pattern icon string
        /// </summary>
        /// <param name="patternID"></param>
        /// <returns></returns>   
        private string GetPatternIconString(int patternID)
        {
            // patternID is parsed from its decimal text, which Enum.Parse accepts even for
            // undefined values. For -1, wipePattern becomes (E_WipePatterns)-1, its ToString is
            // "-1", GetField finds no such field, and "-1" is returned as the resource key.
            E_WipePatterns wipePattern = (E_WipePatterns)Enum.Parse(typeof(E_WipePatterns), patternID.ToString());
            System.Reflection.FieldInfo fi = wipePattern.GetType().GetField(wipePattern.ToString());
            if (fi != null)
            {
                // A [Description] on the member supplies the resource key. Without one, the member
                // name is used.
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0)
                {
                    return attributes[0].Description;
                }
            }
            return wipePattern.ToString();
        }
        /// <summary>
        /// Gets the wipe pattern ID from the source.
        /// </summary>
        /// <param name="sourceID"></param> 
        /// <returns></returns>
        private int GetKeyerWipePatternID(int sourceID, int meIndex, int keyerIndex)
        {
            // sourceID arrives as a widened short. Enum.ToObject maps it onto eKeyerPstPttnSource
            // without checking that the value is defined.
            eKeyerPstPttnSource source = (eKeyerPstPttnSource)System.Enum.ToObject(typeof(eKeyerPstPttnSource), sourceID);
            int wipePatternID = -1;
            DeviceProperty devicePropertyWipePatternID = null;
            // Complex wipe generators 1 and 2 live on the ME and are indexed 0 and 1. Generators 3
            // and 4 further down use indices 2 and 3.
            if (source.Equals(eKeyerPstPttnSource.COMPLEX_WIPE_GENERATOR_1))
            {
                devicePropertyWipePatternID = SystemResources.Frame.ME[meIndex].ComplexWipeGenerators[0].Wipe.Transition.Pattern as Devices.CplParameters.DeviceProperty;
            }
            else if (source.Equals(eKeyerPstPttnSource.COMPLEX_WIPE_GENERATOR_2))
            {
                devicePropertyWipePatternID = SystemResources.Frame.ME[meIndex].ComplexWipeGenerators[1].Wipe.Transition.Pattern as Devices.CplParameters.DeviceProperty;
            }
            else if (source.Equals(eKeyerPstPttnSource.ENCHILADA_KEYERS_WIPE_GENERATOR_1))
            {
                // The enchilada wipe generators belong to the keyer itself, so keyerIndex matters
                // only for these two sources.
                devicePropertyWipePatternID = SystemResources.Frame.ME[meIndex].Keyers[keyerIndex].EnchiladaKeyerWipe[0].Transition.Pattern as Devices.CplParameters.DeviceProperty;
            }
            else if (source.Equals(eKeyerPstPttnSource.ENCHILADA_KEYERS_WIPE_GENERATOR_2))
            {
                devicePropertyWipePatternID = SystemResources.Frame.ME[meIndex].Keyers[keyerIndex].EnchiladaKeyerWipe[1].Transition.Pattern as Devices.CplParameters.DeviceProperty;
            }
            else if (source.Equals(eKeyerPstPttnSource.COMPLEX_WIPE_GENERATOR_3))
            {
                devicePropertyWipePatternID = SystemResources.Frame.ME[meIndex].ComplexWipeGenerators[2].Wipe.Transition.Pattern as Devices.CplParameters.DeviceProperty;
            }
            else if (source.Equals(eKeyerPstPttnSource.COMPLEX_WIPE_GENERATOR_4))
            {
                devicePropertyWipePatternID = SystemResources.Frame.ME[meIndex].ComplexWipeGenerators[3].Wipe.Transition.Pattern as Devices.CplParameters.DeviceProperty;
            }
            // Stays -1 when the source matched no branch or the pattern Property is null.
            if (devicePropertyWipePatternID != null)
            {
                if (devicePropertyWipePatternID.Property != null)
                {
                    // Convert.ToInt16 throws OverflowException for values outside the short range,
                    // before the implicit widening to int.
                    wipePatternID = Convert.ToInt16(devicePropertyWipePatternID.Property);
                }
            }
            return wipePatternID;
        }

        /// <summary>
        /// Rebinds all three clip knob pairs from the stored display flags, not from the device, so
        /// it reflects the last values passed to the IsDisplay…AsClipGain setters. me and key only
        /// choose which enchilada wipe drives the wipe position knobs; every binding comes from
        /// MasterIKeyer. Without a master keyer, nothing is rebound.
        /// </summary>
        private void UpdateKnobPropertyBasedOnDisplayClipGain(int me,int key)
        {
            if (ME_KeyerStatusCollection.Instance.MasterIKeyer != null)
            {
                if (isDisplayLinKeyAsClipGain)
                {
                    ClipHiOffsetKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Offset;
                    ClipLoGainKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Gain;
                }
                else
                {
                    ClipHiOffsetKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipHi;
                    ClipLoGainKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipLo;
                }
                if (isDisplayLumaKeyAsClipGain)
                {
                    ClipHiOffsetLumaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Offset;
                    ClipLoGainLumaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Gain;
                }
                else
                {
                    ClipHiOffsetLumaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipHi;
                    ClipLoGainLumaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipLo;
                }
                if (isDisplayChromaKeyAsClipGain)
                {
                    ClipHiOffsetChromaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Offset;
                    ClipLoGainChromaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.Gain;
                }
                else
                {
                    ClipHiOffsetChromaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipHi;
                    ClipLoGainChromaKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.ClipLo;
                }
                // Same enchilada selection as UpdateMasterKeyerKnobProperty. When neither
                // generator is the pattern source, the previous wipe bindings stay.
                int index = GetSelectedEnchiladaWipe(me, key);
                if (index > -1)
                {
                    WipePosHorzKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.EnchiladaKeyerWipe[index].Position.Horizontal;
                    WipePosVertKnobProperty = ME_KeyerStatusCollection.Instance.MasterIKeyer.EnchiladaKeyerWipe[index].Position.Vertical;
                }
            }
        }
        #endregion UpdateKeyer Helpers
        #region UpdateKnobProperty
        /// <summary>
        /// Update knob values for Opacity, Key size and Key Position.
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        private void UpdateKnobValue(int me, int key)
        {
            // Rechecks the master, because me and key come from the caller. A non-master pair
            // copies nothing.
            if (ME_KeyerStatusCollection.Instance.IsMasterKeyer(me, key))
            {
                // Each value copies the current Property of its bound parameter. Unbound (null)
                // knobs keep their previous value rather than being cleared.
                if (OpacityKnobProperty != null)
                {
                    OpacityKnobValue = OpacityKnobProperty.Property;
                }
                if (KeySizeKnobProperty != null)
                {
                    KeySizeKnobValue = KeySizeKnobProperty.Property;
                }
                if (KeyHorzPosKnobProperty != null)
                {
                    KeyHorzPosKnobValue = KeyHorzPosKnobProperty.Property;
                }
                if (ClipHiOffsetKnobProperty != null)
                {
                    ClipHiOffsetKnobValue = ClipHiOffsetKnobProperty.Property;
                }
                if (ClipLoGainKnobProperty != null)
                {
                    ClipLoGainKnobValue = ClipLoGainKnobProperty.Property;
                }
                if (ClipHiOffsetLumaKnobProperty != null)
                {
                    ClipHiOffsetLumaKnobValue = ClipHiOffsetLumaKnobProperty.Property;
                }
                if (ClipLoGainLumaKnobProperty != null)
                {
                    ClipLoGainLumaKnobValue = ClipLoGainLumaKnobProperty.Property;
                }
                if (ClipHiOffsetChromaKnobProperty != null)
                {
                    ClipHiOffsetChromaKnobValue = ClipHiOffsetChromaKnobProperty.Property;
                }
                if (ClipLoGainChromaKnobProperty != null)
                {
                    ClipLoGainChromaKnobValue = ClipLoGainChromaKnobProperty.Property;
                }
                if (Part1SuppressChromaKnobProperty != null)
                {
                    Part1SuppressChromaKnobValue = Part1SuppressChromaKnobProperty.Property;
                }
                if (Part1SuppressSelectivityKnobProperty != null)
                {
                    Part1SuppressSelectivityKnobValue = Part1SuppressSelectivityKnobProperty.Property;
                }
                if (Part1SuppressLumaKnobProperty != null)
                {
                    Part1SuppressLumaKnobValue = Part1SuppressLumaKnobProperty.Property;
                }
                if (Part1SuppressHueKnobProperty != null)
                {
                    Part1SuppressHueKnobValue = Part1SuppressHueKnobProperty.Property;
                }
                if (FlareSuppressKnobProperty != null)
                {
                    FlareSuppressKnobValue = FlareSuppressKnobProperty.Property;
                }
                if (Part2SuppressChromaKnobProperty != null)
                {
                    Part2SuppressChromaKnobValue = Part2SuppressChromaKnobProperty.Property;
                }
                if (Part2SuppressSelectivityKnobProperty != null)
                {
                    Part2SuppressSelectivityKnobValue = Part2SuppressSelectivityKnobProperty.Property;
                }
                if (Part2SuppressLumaKnobProperty != null)
                {
                    Part2SuppressLumaKnobValue = Part2SuppressLumaKnobProperty.Property;
                }
                if (Part2SuppressHueKnobProperty != null)
                {
                    Part2SuppressHueKnobValue = Part2SuppressHueKnobProperty.Property;
                }
                if (CoringKnobProperty != null)
                {
                    CoringKnobValue = CoringKnobProperty.Property;
                }
                if (FringeKnobProperty != null)
                {
                    FringeKnobValue = FringeKnobProperty.Property;
                }
                if (ShadowClipKnobProperty != null)
                {
                    ShadowClipKnobValue = ShadowClipKnobProperty.Property;
                }
                if (ShadowGainKnobProperty != null)
                {
                    ShadowGainKnobValue = ShadowGainKnobProperty.Property;
                }
                if (ShadowOpacityKnobProperty != null)
                {
                    ShadowOpacityKnobValue = ShadowOpacityKnobProperty.Property;
                }
                if (AutoSetupXKnobProperty != null)
                {
                    AutoSetupXKnobValue = AutoSetupXKnobProperty.Property;
                }
                if (AutoSetupYKnobProperty != null)
                {
                    AutoSetupYKnobValue = AutoSetupYKnobProperty.Property;
                }
                if (AutoSetupCurWdthKnobProperty != null)
                {
                    AutoSetupCurWdthKnobValue = AutoSetupCurWdthKnobProperty.Property;
                }
                if (WipePosHorzKnobProperty != null)
                {
                    WipePosHorzKnobValue = WipePosHorzKnobProperty.Property;
                }
                if (WipePosVertKnobProperty != null)
                {
                    WipePosVertKnobValue = WipePosVertKnobProperty.Property;
                }
                if (ClipSizeKnobProperty != null)
                {
                    ClipSizeKnobValue = ClipSizeKnobProperty.Property;
                }
                if (SoftnessKnobProperty != null)
                {
                    SoftnessKnobValue = SoftnessKnobProperty.Property;
                }
                // Aux hue comes last. The order of these copies does not matter, because each pair
                // reads and writes only its own members.
                if (Part2SuppressAuxHueKnobProperty != null)
                {
                    Part2SuppressAuxHueKnobValue = Part2SuppressAuxHueKnobProperty.Property;
                }
            }
        }

        /// <summary>
        /// Update knob values for ClipHi and Offset, ClipLo and Gain.
        /// </summary>
        private void UpdateKnobValueBasedOnDisplay()
        {
            // Copies only the six clip knob values, with no master keyer check, unlike
            // UpdateKnobValue. A null binding leaves its value unchanged.
            if (ClipHiOffsetKnobProperty != null)
            {
                ClipHiOffsetKnobValue = ClipHiOffsetKnobProperty.Property;
            }
            if (ClipLoGainKnobProperty != null)
            {
                ClipLoGainKnobValue = ClipLoGainKnobProperty.Property;
            }
            if (ClipHiOffsetLumaKnobProperty != null)
            {
                ClipHiOffsetLumaKnobValue = ClipHiOffsetLumaKnobProperty.Property;
            }
            if (ClipLoGainLumaKnobProperty != null)
            {
                ClipLoGainLumaKnobValue = ClipLoGainLumaKnobProperty.Property;
            }
            if (ClipHiOffsetChromaKnobProperty != null)
            {
                ClipHiOffsetChromaKnobValue = ClipHiOffsetChromaKnobProperty.Property;
            }
            if (ClipLoGainChromaKnobProperty != null)
            {
                ClipLoGainChromaKnobValue = ClipLoGainChromaKnobProperty.Property;
            }
        }
        #endregion UpdateKnobProperty
        #region Validations
        /// <summary>
        /// Simple validity check.
        /// </summary>
        /// <param name="me"></param>
        private bool IsValidMeIndex(int me)
        {
            // Half-open range. With NumberOfMEID = 3, indices 0, 1 and 2 pass, while 3 and -1
            // fail.
            if (me >= 0 && me < SystemResources.Frame.ResourceModel.NumberOfMEID)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Simple validity check.
        /// </summary>
        /// <param name="key"></param>
        private bool IsValidKeyerIndex(int key)
        {
            // Same half-open test against NumberOfMEKeyer. With 4 keyers, 0 to 3 pass and 4 fails.
            if (key >= 0 && key < SystemResources.Frame.ResourceModel.NumberOfMEKeyer)
            {
                return true;
            }
            return false;
        }
        #endregion Validations
    }
}
