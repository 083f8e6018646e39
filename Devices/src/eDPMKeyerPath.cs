/*
 * Groups one keyer path's fifteen parameter slots into a single object and derives two summary
 * values, Type and Hold, from them. The constructor builds every child device with a DID made from
 * this object's DID plus a fixed base and offset; three slots are lists holding more than one
 * entry. Once AssignTypePropertyChangedEventHandler and AssignHoldPropertyChangedEventHandler have
 * run, a change to any watched child Type or Hold reruns the matching Update method. Which slots
 * count depends on the eDPM's MEAvatar: 0 counts all fifteen, 1 counts three, and any other value
 * leaves the summaries untouched.
 */
using System;
using System.Collections.ObjectModel;
using Devices.CplParameters;

using SharedEnums;

using LogNut;

namespace Devices
{
    /// <summary>
    /// Derives from MixEffectBase, whose Name and DID are used to name and address every child.
    /// Type, Hold and IsChecked here are local DeviceProperty objects, not entries looked up by
    /// PID. Within this class, Type and Hold are written only by the two Update methods, and
    /// IsChecked only by the constructor, ChangeIsChecked and SetIsChecked.
    /// </summary>
    public class eDPMKeyerPath : MixEffectBase
    {
    
		#region Fields

		/// <summary>
		/// Child for the VideoProc slot. CreateVideoProc sets it, using a DID base that none of the
		/// other slots share.
		/// </summary>
		protected VideoProc _videoProcPath;
                /// <summary>
                /// First KeyerWipe child. _keyerWipe2Path below is a second instance of the same
                /// nested type, told apart only by its DID offset and its name suffix.
                /// </summary>
                protected KeyerWipe _keyerWipePath;
                protected KeyerWipe _keyerWipe2Path;
                protected BoxGen _boxGenPath;
                /// <summary>
                /// CreateMaskSetup fills this with two entries: Force at index 0 and Inhibit at
                /// index 1. The subscription and Update methods read only index 0.
                /// </summary>
                protected ObservableCollection<MaskSetup> _maskSetupPath;
                protected Opacity _opacityPath;
                protected Setup _setupPath;
                /// <summary>
                /// CreateChroma adds three entries. Index 0 takes its DID from the same base as the
                /// KeyerWipe children, and only that entry feeds the summaries.
                /// </summary>
                protected ObservableCollection<Chroma> _chromaPath;
                protected PstPtnSize _pstPtnSizePath;
                protected PstPtnBorder _pstPtnBorderPath;
                protected PstPtnWash _pstPtnWashPath;
                /// <summary>
                /// Holds two entries, Base at index 0 and Wash at index 1. The summaries read index
                /// 0, and that entry is also one of the three counted when MEAvatar is 1.
                /// </summary>
                protected ObservableCollection<MatFillColor> _matFillColorPath;
                protected MatFillWash _matFillWashPath;
                protected Shadow _shadowPath;
                protected Glow _glowPath;

                /// <summary>
                /// Summary type written by UpdateeDPMKeyerPathType, always a value from 0 to 4. The
                /// value 0 is written when the counted children disagree or any of them has a type
                /// outside 1 to 4. The id is the constant -1 cast unchecked to SuiteIDType, the
                /// same id every local flag in this document uses.
                /// </summary>
                protected Devices.CplParameters.DeviceProperty _Type = new Devices.CplParameters.DeviceProperty("Type", unchecked((SuiteIDType)(-1)));
                /// <summary>
                /// Summary hold flag, written by UpdateeDPMKeyerPathHold. It is true only when
                /// every child counted for the current MEAvatar reports a true Hold.
                /// </summary>
                protected Devices.CplParameters.DeviceProperty _Hold = new Devices.CplParameters.DeviceProperty("Hold", unchecked((SuiteIDType)(-1)));
                /// <summary>
                /// Checked flag for the path as a whole. The constructor sets it to false, and no
                /// other member of this class reads it except ChangeIsChecked.
                /// </summary>
                protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

                /// <summary>
                /// Owner whose MEAvatar is read on every summary update. It stays null when the
                /// two-argument constructor is used, and both Update methods then write nothing.
                /// </summary>
                private eDPM _edpm;

                /// <summary>
                /// Type properties of each child, cached by AssignTypePropertyChangedEventHandler.
                /// This lets UnassignTypePropertyChangedEventHandler detach from the same objects.
                /// They are null until the assign method runs.
                /// </summary>
                private Devices.CplParameters.DeviceProperty dpVideoProcPathType;
                private Devices.CplParameters.DeviceProperty dpKeyerWipePathType;
                private Devices.CplParameters.DeviceProperty dpKeyerWipe2PathType;
                private Devices.CplParameters.DeviceProperty dpBoxGenPathType;
                private Devices.CplParameters.DeviceProperty dpMaskSetupPathType;
                private Devices.CplParameters.DeviceProperty dpOpacityPathType;
                private Devices.CplParameters.DeviceProperty dpSetupPathType;
                private Devices.CplParameters.DeviceProperty dpChromaPathType;
                private Devices.CplParameters.DeviceProperty dpPstPtnSizePathType;
                private Devices.CplParameters.DeviceProperty dpPstPtnBorderPathType;
                private Devices.CplParameters.DeviceProperty dpPstPtnWashPathType;
                private Devices.CplParameters.DeviceProperty dpMatFillColorPathType;
                private Devices.CplParameters.DeviceProperty dpMatFillWashPathType;
                private Devices.CplParameters.DeviceProperty dpShadowPathType;
                private Devices.CplParameters.DeviceProperty dpGlowPathType;

                /// <summary>
                /// Hold properties of each child, set by AssignHoldPropertyChangedEventHandler and
                /// read back by UnassignHoldPropertyChangedEventHandler so it detaches from the
                /// objects that were subscribed.
                /// </summary>
                private Devices.CplParameters.DeviceProperty dpVideoProcPathHold;
                private Devices.CplParameters.DeviceProperty dpKeyerWipePathHold;
                private Devices.CplParameters.DeviceProperty dpKeyerWipe2PathHold;
                private Devices.CplParameters.DeviceProperty dpBoxGenPathHold;
                private Devices.CplParameters.DeviceProperty dpMaskSetupPathHold;
                private Devices.CplParameters.DeviceProperty dpOpacityPathHold;
                private Devices.CplParameters.DeviceProperty dpSetupPathHold;
                private Devices.CplParameters.DeviceProperty dpChromaPathHold;
                private Devices.CplParameters.DeviceProperty dpPstPtnSizePathHold;
                private Devices.CplParameters.DeviceProperty dpPstPtnBorderPathHold;
                private Devices.CplParameters.DeviceProperty dpPstPtnWashPathHold;
                private Devices.CplParameters.DeviceProperty dpMatFillColorPathHold;
                private Devices.CplParameters.DeviceProperty dpMatFillWashPathHold;
                private Devices.CplParameters.DeviceProperty dpShadowPathHold;
                private Devices.CplParameters.DeviceProperty dpGlowPathHold;

		#endregion //Fields

		#region Properties

        /// <summary>
        /// CreateVideoProc is public and assigns a new child each time it runs. After that,
        /// handlers attached by the assign methods stay on the previous child's properties.
        /// </summary>
        public VideoProc VideoProcPath
        {
            get { return _videoProcPath; }
        }

        public KeyerWipe KeyerWipePath
        {
            get { return _keyerWipePath; }
        }

        /// <summary>
        /// Same nested type as KeyerWipePath but a separate instance, whose DID sits 5376 above it.
        /// </summary>
        public KeyerWipe KeyerWipe2Path
        {
            get { return _keyerWipe2Path; }
        }

        public BoxGen BoxGenPath
        {
            get { return _boxGenPath; }
        }

        /// <summary>
        /// Returns the live collection, so callers can add or remove entries. The summary code
        /// assumes index 0 exists and never reads past it.
        /// </summary>
        public ObservableCollection<MaskSetup> MaskSetupPath
        {
            get { return _maskSetupPath; }
        }

        public Opacity OpacityPath
        {
            get { return _opacityPath; }
        }

        public Setup SetupPath
        {
            get { return _setupPath; }
        }

        /// <summary>
        /// Index 0 is Chroma, index 1 ChromaCKPrimary and index 2 ChromaCKSecondary, in the order
        /// CreateChroma adds them.
        /// </summary>
        public ObservableCollection<Chroma> ChromaPath
        {
            get { return _chromaPath; }
        }

        public PstPtnSize PstPtnSizePath
        {
            get { return _pstPtnSizePath; }
        }

        public PstPtnBorder PstPtnBorderPath
        {
            get { return _pstPtnBorderPath; }
        }

        public PstPtnWash PstPtnWashPath
        {
            get { return _pstPtnWashPath; }
        }

        /// <summary>
        /// Index 0 is MatFillColorBase and index 1 MatFillColorWash.
        /// </summary>
        public ObservableCollection<MatFillColor> MatFillColorPath
        {
            get { return _matFillColorPath; }
        }

        public MatFillWash MatFillWashPath
        {
            get { return _matFillWashPath; }
        }

        public Shadow ShadowPath
        {
            get { return _shadowPath; }
        }

        public Glow GlowPath
        {
            get { return _glowPath; }
        }

        /// <summary>
        /// Exposes the combined type rather than any one child's, so listeners on it see the result
        /// of UpdateeDPMKeyerPathType.
        /// </summary>
        public IProperty Type
		{
			get { return _Type; }
		}

		/// <summary>
		/// Exposes the combined hold flag computed by UpdateeDPMKeyerPathHold.
		/// </summary>
		public IProperty Hold
		{
			get { return _Hold; }
		}

		/// <summary>
		/// Checked state for this path as a whole. Each child carries its own separate IsChecked,
		/// and none of them are linked to this one.
		/// </summary>
		public IProperty IsChecked
		{
			get { return _IsChecked; }
		}
	
		#endregion //Properties

		#region Constructor, Destructor, and Configuration

		/// <summary>
		/// Device class constructor.
		/// </summary>
		/// <param name="Name">Name of the device.</param>
		/// <param name="DID">Identifier of the device.</param>
        public eDPMKeyerPath(string Name, E_DID DID)
            : this(Name, DID, null)
        {
        }

        /// <summary>
        /// The base constructor runs before this body, and the Create methods read Name and DID
        /// through it. The edpm argument may be null. Nothing is subscribed here, so the assign
        /// methods must be called separately after construction.
        /// </summary>
        public eDPMKeyerPath(string Name, E_DID DID, eDPM edpm)
            : base(Name, DID)
        {
            try
            {
                // The three lists must exist before CreateMaskSetup, CreateChroma and
                // CreateMatFillColor run, because those methods add to the lists rather than
                // assign them.
                _maskSetupPath = new ObservableCollection<MaskSetup>();
                _chromaPath = new ObservableCollection<Chroma>();
                _matFillColorPath = new ObservableCollection<MatFillColor>();

                // Each Create step stands alone apart from needing the lists above. If one throws,
                // the rest are skipped through the catch below, and the later fields stay null.
                CreateVideoProc();
                CreateKeyerWipe();
                CreateBoxGen();
                CreateMaskSetup();
                CreateOpacity();
                CreateSetup();
                CreateChroma();
                CreatePstPtnSize();
                CreatePstPtnBorder();
                CreatePstPtnWash();
                CreateMatFillColor();
                CreateMatFillWash();
                CreateShadow();
                CreateGlow();

                // Starts unchecked, matching what each nested child does in its own constructor.
                _IsChecked.ModifyProperty(false);

                // Stored after all Create steps, so an exception in any of them leaves _edpm null
                // even when an eDPM was passed.
                if (edpm != null)
                {
                    _edpm = edpm;
                }
            }

            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the constructor never throws and
                // callers may get a partly built object.
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Ignores which child raised the event and recomputes the summary from every slot, so one
        /// handler serves all fifteen Type subscriptions.
        /// </summary>
        private void OnTypePathChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Runs for any PropertyChanged raised by a watched Type property, whatever
                // property name the event args carry.
                UpdateeDPMKeyerPathType();
            }

            catch (Exception ex)
            {
                // Exceptions stop here, so a failed read or conversion does not reach the code
                // that raised PropertyChanged on the child.
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Counterpart for Hold changes, using the same whole-recompute approach as
        /// OnTypePathChanged.
        /// </summary>
        private void OnHoldPathChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                UpdateeDPMKeyerPathHold();
            }

            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Call only after construction finished without error. The method reads index 0 of three
        /// lists, which throws if their Create step failed, and each Type must be a DeviceProperty
        /// or the subscription throws. A second call without unassigning adds every handler again,
        /// so each change then recomputes more than once.
        /// </summary>
        public void AssignTypePropertyChangedEventHandler()
        {
            // Each cast result is cached so that UnassignTypePropertyChangedEventHandler detaches
            // from the same objects attached here.
            dpVideoProcPathType = _videoProcPath.Type as DeviceProperty;
            dpKeyerWipePathType = _keyerWipePath.Type as DeviceProperty;
            dpKeyerWipe2PathType = _keyerWipe2Path.Type as DeviceProperty;
            dpBoxGenPathType = _boxGenPath.Type as DeviceProperty;
            // Only the Force entry is watched, so a change to the Inhibit entry's Type does not
            // trigger a recompute.
            dpMaskSetupPathType = _maskSetupPath[0].Type as DeviceProperty;
            dpOpacityPathType = _opacityPath.Type as DeviceProperty;
            dpSetupPathType = _setupPath.Type as DeviceProperty;
            // Only the first Chroma entry is watched, so changes to ChromaCKPrimary or
            // ChromaCKSecondary go unnoticed here.
            dpChromaPathType = _chromaPath[0].Type as DeviceProperty;
            dpPstPtnSizePathType = _pstPtnSizePath.Type as DeviceProperty;
            dpPstPtnBorderPathType = _pstPtnBorderPath.Type as DeviceProperty;
            dpPstPtnWashPathType = _pstPtnWashPath.Type as DeviceProperty;
            // Only MatFillColorBase is watched, not the Wash entry.
            dpMatFillColorPathType = _matFillColorPath[0].Type as DeviceProperty;
            dpMatFillWashPathType = _matFillWashPath.Type as DeviceProperty;
            dpShadowPathType = _shadowPath.Type as DeviceProperty;
            dpGlowPathType = _glowPath.Type as DeviceProperty;

            // All fifteen subscriptions share OnTypePathChanged. Nothing here subscribes to
            // MEAvatar, so a change there reaches the summary only when an Update method next
            // runs.
            this.dpVideoProcPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpKeyerWipePathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpKeyerWipe2PathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpBoxGenPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpMaskSetupPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpOpacityPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpSetupPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpChromaPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpPstPtnSizePathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpPstPtnBorderPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpPstPtnWashPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpMatFillColorPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpMatFillWashPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpShadowPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpGlowPathType.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
        }

        /// <summary>
        /// Same preconditions as AssignTypePropertyChangedEventHandler, applied to each child's
        /// Hold property. Index 0 of each list must exist, and each Hold must be a DeviceProperty.
        /// </summary>
        public void AssignHoldPropertyChangedEventHandler()
        {
            dpVideoProcPathHold = _videoProcPath.Hold as DeviceProperty;
            dpKeyerWipePathHold = _keyerWipePath.Hold as DeviceProperty;
            dpKeyerWipe2PathHold = _keyerWipe2Path.Hold as DeviceProperty;
            dpBoxGenPathHold = _boxGenPath.Hold as DeviceProperty;
            // Only the Force entry's Hold is watched. MaskSetupInhibit's hold changes do not
            // trigger a recompute.
            dpMaskSetupPathHold = _maskSetupPath[0].Hold as DeviceProperty;
            dpOpacityPathHold = _opacityPath.Hold as DeviceProperty;
            dpSetupPathHold = _setupPath.Hold as DeviceProperty;
            dpChromaPathHold = _chromaPath[0].Hold as DeviceProperty;
            dpPstPtnSizePathHold = _pstPtnSizePath.Hold as DeviceProperty;
            dpPstPtnBorderPathHold = _pstPtnBorderPath.Hold as DeviceProperty;
            dpPstPtnWashPathHold = _pstPtnWashPath.Hold as DeviceProperty;
            dpMatFillColorPathHold = _matFillColorPath[0].Hold as DeviceProperty;
            dpMatFillWashPathHold = _matFillWashPath.Hold as DeviceProperty;
            dpShadowPathHold = _shadowPath.Hold as DeviceProperty;
            dpGlowPathHold = _glowPath.Hold as DeviceProperty;

            // Every Hold subscription routes to OnHoldPathChanged, which recomputes the summary
            // from all slots.
            this.dpVideoProcPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpKeyerWipePathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpKeyerWipe2PathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpBoxGenPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpMaskSetupPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpOpacityPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpSetupPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpChromaPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpPstPtnSizePathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpPstPtnBorderPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpPstPtnWashPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpMatFillColorPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpMatFillWashPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpShadowPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpGlowPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
        }

        /// <summary>
        /// Requires a prior AssignTypePropertyChangedEventHandler call, because the cached fields
        /// are null before it and -= through a null reference throws. A freshly built delegate
        /// still removes the handler, because delegates compare equal when their target and method
        /// match.
        /// </summary>
        public void UnassignTypePropertyChangedEventHandler()
        {
            this.dpVideoProcPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpKeyerWipePathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpKeyerWipe2PathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpBoxGenPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpMaskSetupPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpOpacityPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpSetupPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpChromaPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpPstPtnSizePathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpPstPtnBorderPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpPstPtnWashPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpMatFillColorPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpMatFillWashPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpShadowPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
            this.dpGlowPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
        }

        /// <summary>
        /// Counterpart for Hold, with the same ordering rule: AssignHoldPropertyChangedEventHandler
        /// must have run first, or the cached fields are null.
        /// </summary>
        public void UnassignHoldPropertyChangedEventHandler()
        {
            this.dpVideoProcPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpKeyerWipePathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpKeyerWipe2PathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpBoxGenPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpMaskSetupPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpOpacityPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpSetupPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpChromaPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpPstPtnSizePathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpPstPtnBorderPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpPstPtnWashPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpMatFillColorPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpMatFillWashPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpShadowPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
            this.dpGlowPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
        }

        /// <summary>
        /// Turns each child's type into a one-bit mask and ANDs the masks, so a bit survives only
        /// if every counted child has the same type. Example: all slots at type 2 give masks of 2,
        /// the AND is 2 and the summary becomes 2. If one counted slot is at 3, its mask 4 ANDed
        /// with 2 gives 0, and the summary becomes 0.
        /// </summary>
        public void UpdateeDPMKeyerPathType()
        {
            // All fifteen values are read before MEAvatar is checked, so every slot must be
            // readable even when only three count. Convert.ToInt32 gives 0 for a null value, which
            // encodes to 0. A value it cannot convert throws, and the event handlers log that.
            int videoProc = EncodeBinary(Convert.ToInt32(_videoProcPath.Type.Property));
            int keyerWipe = EncodeBinary(Convert.ToInt32(_keyerWipePath.Type.Property));
            int keyerWipe2 = EncodeBinary(Convert.ToInt32(_keyerWipe2Path.Type.Property));
            int boxGen = EncodeBinary(Convert.ToInt32(_boxGenPath.Type.Property));
            int maskSetup = EncodeBinary(Convert.ToInt32(_maskSetupPath[0].Type.Property));
            int opacity = EncodeBinary(Convert.ToInt32(_opacityPath.Type.Property));
            int setup = EncodeBinary(Convert.ToInt32(_setupPath.Type.Property));
            int chroma = EncodeBinary(Convert.ToInt32(_chromaPath[0].Type.Property));
            int pstPtnSize = EncodeBinary(Convert.ToInt32(_pstPtnSizePath.Type.Property));
            int pstPtnBorder = EncodeBinary(Convert.ToInt32(_pstPtnBorderPath.Type.Property));
            int pstPtnWash = EncodeBinary(Convert.ToInt32(_pstPtnWashPath.Type.Property));
            int matFillColor = EncodeBinary(Convert.ToInt32(_matFillColorPath[0].Type.Property));
            int matFillWash = EncodeBinary(Convert.ToInt32(_matFillWashPath.Type.Property));
            int shadow = EncodeBinary(Convert.ToInt32(_shadowPath.Type.Property));
            int glow = EncodeBinary(Convert.ToInt32(_glowPath.Type.Property));

            // -1 matches neither branch below, so without an eDPM the summary keeps its previous
            // value.
            int meAvatar = -1;
            if (_edpm != null)
            {
                meAvatar = Convert.ToInt32(_edpm.MEAvatar.Property);
            }

            // MEAvatar 0 counts every slot. Any value other than 0 or 1 leaves _Type as it was.
            if (meAvatar == 0)
            {
                // A single slot whose type lies outside 1 to 4 encodes to 0 and forces the whole
                // result to 0.
                int encodedType = videoProc & keyerWipe & keyerWipe2 & boxGen & maskSetup & opacity & setup & 
                                    chroma & pstPtnSize & pstPtnBorder & pstPtnWash & matFillColor & matFillWash & shadow & glow;
                // DecodeBinary turns the surviving bit back into the type number, for example 8
                // back to 4 or 0 to 0.
                _Type.ModifyProperty(DecodeBinary(encodedType));
            }
            else if (meAvatar == 1)
            {
                // MEAvatar 1 counts only OpacityPath, SetupPath and MatFillColorPath[0]. Example:
                // types 3, 3 and 3 give 4 & 4 & 4 = 4, which decodes to a summary of 3. Types 3, 3
                // and 1 give 4 & 4 & 1 = 0, so the summary is 0.
                int encodedType = opacity & setup & matFillColor;
                _Type.ModifyProperty(DecodeBinary(encodedType));
            }
        }

        /// <summary>
        /// Sets the summary hold to the logical AND of the counted children's Hold values, choosing
        /// the slots by MEAvatar as UpdateeDPMKeyerPathType does.
        /// </summary>
        public void UpdateeDPMKeyerPathHold()
        {
            // Convert.ToBoolean reads a null value as false, so an unset Hold on any counted slot
            // makes the summary false.
            Boolean videoProc = Convert.ToBoolean(_videoProcPath.Hold.Property);
            Boolean keyerWipe = Convert.ToBoolean(_keyerWipePath.Hold.Property);
            Boolean keyerWipe2 = Convert.ToBoolean(_keyerWipe2Path.Hold.Property);
            Boolean boxGen = Convert.ToBoolean(_boxGenPath.Hold.Property);
            Boolean maskSetup = Convert.ToBoolean(_maskSetupPath[0].Hold.Property);
            Boolean opacity = Convert.ToBoolean(_opacityPath.Hold.Property);
            Boolean setup = Convert.ToBoolean(_setupPath.Hold.Property);
            Boolean chroma = Convert.ToBoolean(_chromaPath[0].Hold.Property);
            Boolean pstPtnSize = Convert.ToBoolean(_pstPtnSizePath.Hold.Property);
            Boolean pstPtnBorder = Convert.ToBoolean(_pstPtnBorderPath.Hold.Property);
            Boolean pstPtnWash = Convert.ToBoolean(_pstPtnWashPath.Hold.Property);
            Boolean matFillColor = Convert.ToBoolean(_matFillColorPath[0].Hold.Property);
            Boolean matFillWash = Convert.ToBoolean(_matFillWashPath.Hold.Property);
            Boolean shadow = Convert.ToBoolean(_shadowPath.Hold.Property);
            Boolean glow = Convert.ToBoolean(_glowPath.Hold.Property);

            // Same sentinel as the type update. Without an eDPM, or with an MEAvatar other than 0
            // or 1, _Hold is not written.
            int meAvatar = -1;
            if (_edpm != null)
            {
                meAvatar = Convert.ToInt32(_edpm.MEAvatar.Property);
            }

            if (meAvatar == 0)
            {
                // All fifteen holds must be true for the summary to be true. && stops at the first
                // false, but every value was already read above.
                if (videoProc && keyerWipe && keyerWipe2 && boxGen && maskSetup && opacity && setup && chroma && 
                    pstPtnSize && pstPtnBorder && pstPtnWash && matFillColor && matFillWash && shadow && glow)
                {
                    _Hold.ModifyProperty(true);
                }
                else
                {
                    _Hold.ModifyProperty(false);
                }
            }
            else if (meAvatar == 1)
            {
                // Only three slots count here, and holds on the other twelve are ignored. Example:
                // Opacity true, Setup true, MatFillColorBase false gives false.
                if (opacity && setup && matFillColor)
                {
                    _Hold.ModifyProperty(true);
                }
                else
                {
                    _Hold.ModifyProperty(false);
                }
            }
        }

        /// <summary>
        /// Maps type 1 to 1, 2 to 2, 3 to 4 and 4 to 8, giving each type its own bit so the AND in
        /// UpdateeDPMKeyerPathType works as an all-equal test. Every other input, including 0 and
        /// negatives, maps to 0, so it forces disagreement.
        /// </summary>
        private int EncodeBinary(int type)
        {
            switch (type)
            {
                case 1: return 1;
                case 2: return 2;
                case 3: return 4;
                case 4: return 8;
                default: return 0;
            }
        }

        /// <summary>
        /// Reverses EncodeBinary on its four single-bit outputs. Any other input, such as the 0
        /// left when the counted types disagree, returns 0, so the summary type always lies between
        /// 0 and 4.
        /// </summary>
        private int DecodeBinary(int type)
        {
            switch (type)
            {
                case 1: return 1;
                case 2: return 2;
                case 4: return 3;
                case 8: return 4;
                default: return 0;
            }
        }

        /// <summary>
        /// DID is 1929379840 plus (int)DID plus 16. For example, a DID value of 5 gives 1929379861.
        /// The child is named Name followed by VideoProc.
        /// </summary>
        public void CreateVideoProc()
        {
            String lsName;
            long lnDID = (1929379840L + (int)DID + 16L);
            // Enum.Parse accepts a numeric string and returns that value whether or not E_DID
            // defines a name for it. It throws OverflowException when the number does not fit
            // E_DID's underlying type. The constructor logs that; direct callers receive it.
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}VideoProc", Name);
            _videoProcPath = new VideoProc(lsName, didOffset);
            lsName = null;
        }

        /// <summary>
        /// Both KeyerWipe children use base 1291845632 plus the DID, and the second adds 5376. With
        /// a DID value of 3 they get 1291845635 and 1291851011, named with the suffixes KeyerWipe
        /// and KeyerWipe2.
        /// </summary>
        public void CreateKeyerWipe()
        {
            String lsName;
            long lnDID = (1291845632L + (int)DID);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}KeyerWipe", Name);
            _keyerWipePath = new KeyerWipe(lsName, didOffset);
            lsName = null;

            // Offsets on this base must stay distinct so that no two children get the same DID.
            // They are KeyerWipe 0, PstPtnSize 256, PstPtnBorder 512, Shadow 1536, Setup 2560,
            // Opacity 2816, BoxGen 3328, Chroma 3584, Glow 3840 and KeyerWipe2 5376.
            lnDID = (1291845632L + (int)DID + 5376L);
            didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}KeyerWipe2", Name);
            _keyerWipe2Path = new KeyerWipe(lsName, didOffset);
            lsName = null;
        }

        /// <summary>
        /// BoxGen takes offset 3328 on the base it shares with KeyerWipe. For example, a DID value
        /// of 0 gives 1291848960.
        /// </summary>
        public void CreateBoxGen()
        {
            String lsName;
            long lnDID = (1291845632L + (int)DID + 3328L);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}BoxGen", Name);
            _boxGenPath = new BoxGen(lsName, didOffset);
            lsName = null;
        }

        /// <summary>
        /// Offset 2816 on the shared base, 256 above Setup's 2560. Opacity is one of the three
        /// slots that MEAvatar 1 still counts.
        /// </summary>
        public void CreateOpacity()
        {
            String lsName;
            long lnDID = (1291845632L + (int)DID + 2816L);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}Opacity", Name);
            _opacityPath = new Opacity(lsName, didOffset);
            lsName = null;
        }

        /// <summary>
        /// Offset 2560 on the shared base. Together with Opacity and MatFillColorPath[0], this slot
        /// decides the summaries when MEAvatar is 1.
        /// </summary>
        public void CreateSetup()
        {
            String lsName;
            long lnDID = (1291845632L + (int)DID + 2560L);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}Setup", Name);
            _setupPath = new Setup(lsName, didOffset);
            lsName = null;
        }

        /// <summary>
        /// Offset 256, the lowest nonzero offset on the shared base.
        /// </summary>
        public void CreatePstPtnSize()
        {
            String lsName;
            long lnDID = (1291845632L + (int)DID + 256L);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}PstPtnSize", Name);
            _pstPtnSizePath = new PstPtnSize(lsName, didOffset);
            lsName = null;
        }

        /// <summary>
        /// Offset 512 on the shared base, next above PstPtnSize.
        /// </summary>
        public void CreatePstPtnBorder()
        {
            String lsName;
            long lnDID = (1291845632L + (int)DID + 512L);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}PstPtnBorder", Name);
            _pstPtnBorderPath = new PstPtnBorder(lsName, didOffset);
            lsName = null;
        }

        /// <summary>
        /// Offset 1536 on the shared base. With a DID value of 2 this gives 1291847170.
        /// </summary>
        public void CreateShadow()
        {
            String lsName;
            long lnDID = (1291845632L + (int)DID + 1536L);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}Shadow", Name);
            _shadowPath = new Shadow(lsName, didOffset);
            lsName = null;
        }

        /// <summary>
        /// Offset 3840, the highest on the shared base apart from KeyerWipe2's 5376.
        /// </summary>
        public void CreateGlow()
        {
            String lsName;
            long lnDID = (1291845632L + (int)DID + 3840L);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}Glow", Name);
            _glowPath = new Glow(lsName, didOffset);
            lsName = null;
        }

        /// <summary>
        /// Adds two entries from base 167772160: Force at the DID itself and Inhibit 256 above it.
        /// Force must be added first, because every summary and subscription reads index 0. Calling
        /// this again appends two more entries rather than replacing the existing ones.
        /// </summary>
        public void CreateMaskSetup()
        {
            String lsName;
            long lnDID = (167772160L + (int)DID);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            long lnDIDInhibit = (167772160L + (int)DID + 256L);
            E_DID didOffsetInhibit = (E_DID)Enum.Parse(typeof(E_DID), lnDIDInhibit.ToString());
            lsName = string.Format("{0}MaskSetupForce", Name);
            _maskSetupPath.Add(new MaskSetup(lsName, didOffset));
            lsName = null;
            lsName = string.Format("{0}MaskSetupInhibit", Name);
            _maskSetupPath.Add(new MaskSetup(lsName, didOffsetInhibit));
            lsName = null;
        }

        /// <summary>
        /// Adds three entries from two bases. Chroma uses the KeyerWipe base at offset 3584;
        /// ChromaCKPrimary and ChromaCKSecondary use base 234881024 at offsets 0 and 256. The add
        /// order fixes which entry sits at index 0, the only one the summaries read.
        /// </summary>
        public void CreateChroma()
        {
            String lsName;
            long lnDID = (1291845632L + (int)DID + 3584L);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            long lnDIDPrimary = (234881024L + (int)DID);
            E_DID didOffsetPrimary = (E_DID)Enum.Parse(typeof(E_DID), lnDIDPrimary.ToString());
            long lnDIDSecondary = (234881024L + (int)DID + 256L);
            E_DID didOffsetSecondary = (E_DID)Enum.Parse(typeof(E_DID), lnDIDSecondary.ToString());
            lsName = string.Format("{0}Chroma", Name);
            _chromaPath.Add(new Chroma(lsName, didOffset));
            lsName = null;
            lsName = string.Format("{0}ChromaCKPrimary", Name);
            _chromaPath.Add(new Chroma(lsName, didOffsetPrimary));
            lsName = null;
            lsName = string.Format("{0}ChromaCKSecondary", Name);
            _chromaPath.Add(new Chroma(lsName, didOffsetSecondary));
            lsName = null;
        }

        /// <summary>
        /// Offset 256 on base 1325400064. MatFillWash shares this base at offset 0, so the 256
        /// keeps the two DIDs apart.
        /// </summary>
        public void CreatePstPtnWash()
        {
            String lsName;
            long lnDID = (1325400064L + (int)DID + 256L);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}PstPtnWash", Name);
            _pstPtnWashPath = new PstPtnWash(lsName, didOffset);
            lsName = null;
        }

        /// <summary>
        /// The Base entry goes at the DID on base 201326592, and the Wash entry 4096 above it. Base
        /// is added first so it becomes index 0, the entry counted under both MEAvatar values.
        /// Repeated calls append more entries.
        /// </summary>
        public void CreateMatFillColor()
        {
            String lsName;
            long lnDID = (201326592L + (int)DID);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            long lnDIDWash = (201326592L + (int)DID + 4096L);
            E_DID didOffsetWash = (E_DID)Enum.Parse(typeof(E_DID), lnDIDWash.ToString());
            lsName = string.Format("{0}MatFillColorBase", Name);
            _matFillColorPath.Add(new MatFillColor(lsName, didOffset));
            lsName = null;
            lsName = string.Format("{0}MatFillColorWash", Name);
            _matFillColorPath.Add(new MatFillColor(lsName, didOffsetWash));
            lsName = null;
        }

        /// <summary>
        /// Offset 0 on base 1325400064, 256 below PstPtnWash.
        /// </summary>
        public void CreateMatFillWash()
        {
            String lsName;
            long lnDID = (1325400064L + (int)DID);
            E_DID didOffset = (E_DID)Enum.Parse(typeof(E_DID), lnDID.ToString());
            lsName = string.Format("{0}MatFillWash", Name);
            _matFillWashPath = new MatFillWash(lsName, didOffset);
            lsName = null;
        }

        #endregion //Constructor, Destructor, and Configuration

        #region Public Methods

        /// <summary>
        /// Flips the path-level flag and returns the new value. Convert.ToBoolean reads a null
        /// value as false, so an unset flag becomes true and true is returned.
        /// </summary>
        public Boolean ChangeIsChecked()
        {
            if (Convert.ToBoolean(_IsChecked.Property))
            {
                _IsChecked.ModifyProperty(false);
                return false;
            }
            else
            {
                _IsChecked.ModifyProperty(true);
                return true;
            }
        }

        /// <summary>
        /// Sets the path-level flag directly without reading it. The children's flags are left
        /// unchanged.
        /// </summary>
        public void SetIsChecked(Boolean isChecked)
        {
            _IsChecked.ModifyProperty(isChecked);
        }

        #endregion //Public Methods

        #region Subclasses
        #region VideoProc

        /// <summary>
        /// Child device for the VideoProc slot. Type, Tension, Continuity, Bias and Hold are looked
        /// up in the inherited State by E_PID key, while IsChecked is a local DeviceProperty. The
        /// outer class reads only Type and Hold from it.
        /// </summary>
        public class VideoProc : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Each instance has its own flag, shared with neither the outer path nor any other
            /// child.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// The outer class feeds this value through EncodeBinary, where only types 1 to 4 are
            /// told apart.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Tension, Continuity and Bias are exposed to callers but play no part in the outer
            /// summaries.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// Watched by the outer OnHoldPathChanged once AssignHoldPropertyChangedEventHandler
            /// has run. It counts toward the summary only when MEAvatar is 0.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID computed by CreateVideoProc, and the local flag starts false.
            /// </summary>
            public VideoProc(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Toggles this child's flag and returns the value after the flip, treating a null
            /// value as false.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Sets the flag without touching the outer path's IsChecked.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region KeyerWipe

        /// <summary>
        /// Nested type shared by two slots, KeyerWipePath and KeyerWipe2Path, which differ only in
        /// name and DID. Its members match VideoProc: five properties read from State and one local
        /// checked flag.
        /// </summary>
        public class KeyerWipe : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Each of the two KeyerWipe instances holds its own flag.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Both instances' Type values go into the summary type when MEAvatar is 0. Neither
            /// counts when MEAvatar is 1.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Not read anywhere in the outer class. The same is true of Continuity and Bias below.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// Both instances' Hold values must be true for the MEAvatar 0 hold summary to be true.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID computed by CreateKeyerWipe, which is the base plus DID for the
            /// first instance and 5376 more for the second.
            /// </summary>
            public KeyerWipe(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Returns the new state, for example false before the call gives true after it and as
            /// the result.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Sets only this instance, so checking KeyerWipe2Path leaves KeyerWipePath unchanged.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region BoxGen

        /// <summary>
        /// Child device for the BoxGen slot, built the same way as the other nested types. Its Type
        /// and Hold count only when MEAvatar is 0.
        /// </summary>
        public class BoxGen : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Local flag whose id is the same unchecked -1 SuiteIDType used throughout this
            /// document.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// A value outside 1 to 4 here makes the MEAvatar 0 summary type 0.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Exposed through State by E_PID key but not used by the outer path.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// An unset or false value here makes the MEAvatar 0 hold summary false.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID computed by CreateBoxGen (base plus DID plus 3328), and the local
            /// flag starts false.
            /// </summary>
            public BoxGen(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Toggles the flag and reports the new value to the caller.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Writes the given value whether or not it differs from the current one.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region MaskSetup

        /// <summary>
        /// Used for both entries of MaskSetupPath, Force and Inhibit, which differ only in name and
        /// DID. Only the Force entry at index 0 is read by the outer class.
        /// </summary>
        public class MaskSetup : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Each of the two entries carries its own flag.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Read from the Force entry only; the Inhibit entry's Type never reaches the summary.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Not consulted by the outer path for either entry.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// Only the Force entry's Hold is watched and counted, and only when MEAvatar is 0.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives one of the two DIDs built in CreateMaskSetup, 256 apart.
            /// </summary>
            public MaskSetup(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Returns the flag's state after toggling it.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Sets this entry's flag only; the other MaskSetup entry keeps its own.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region Opacity

        /// <summary>
        /// Child device for the Opacity slot, one of the three slots counted under both MEAvatar 0
        /// and MEAvatar 1.
        /// </summary>
        public class Opacity : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Separate from the outer path's IsChecked and from every other child's flag.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Counts toward the summary type for both MEAvatar values that write it.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Not used by the outer summaries.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// Must be true for the hold summary to be true under MEAvatar 0 or 1.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID from CreateOpacity (base plus DID plus 2816), and the local flag
            /// starts false.
            /// </summary>
            public Opacity(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Flips the flag and returns the new value, with a null value read as false.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Sets only this child's flag.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region Setup

        /// <summary>
        /// Child device for the Setup slot, which like Opacity counts under both MEAvatar 0 and
        /// MEAvatar 1.
        /// </summary>
        public class Setup : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Independent per-instance flag.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Counted in both summary branches; under MEAvatar 1 it is one of only three inputs.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Exposed but unused by the outer class, as are Continuity and Bias.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// A false value here forces the hold summary false for MEAvatar 0 and 1 alike.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID from CreateSetup (base plus DID plus 2560).
            /// </summary>
            public Setup(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Returns the flag after toggling it.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Writes the given value directly.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region Chroma

        /// <summary>
        /// Used for all three ChromaPath entries: Chroma, ChromaCKPrimary and ChromaCKSecondary.
        /// Only the first entry's Type and Hold are read by the outer class.
        /// </summary>
        public class Chroma : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Each of the three entries carries its own flag.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Read from index 0 only, and counted only when MEAvatar is 0.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Not read by the outer path for any of the three entries.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// Only index 0's Hold is subscribed to and counted.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives one of three DIDs from CreateChroma, which come from two different bases.
            /// </summary>
            public Chroma(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Toggles this entry's flag and returns it.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Sets this entry only; the other two Chroma entries are unaffected.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region PstPtnSize

        /// <summary>
        /// Child device for the PstPtnSize slot, counted only under MEAvatar 0.
        /// </summary>
        public class PstPtnSize : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Per-instance flag, starting false.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Encoded with the other MEAvatar 0 inputs, and it must match them for the summary
            /// type to be nonzero.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Exposed but not used by the outer summaries.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// Counted in the fifteen-way hold AND under MEAvatar 0.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID from CreatePstPtnSize (base plus DID plus 256).
            /// </summary>
            public PstPtnSize(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Returns the new flag value after the flip.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Sets the flag without reading it first.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region PstPtnBorder

        /// <summary>
        /// Child device for the PstPtnBorder slot, with the same members as the other nested types.
        /// It counts only under MEAvatar 0.
        /// </summary>
        public class PstPtnBorder : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Local flag, unrelated to the device State.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Any type outside 1 to 4 here turns the MEAvatar 0 summary type into 0.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Not consulted by the outer class.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// Subscribed to by AssignHoldPropertyChangedEventHandler and counted under MEAvatar 0.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID from CreatePstPtnBorder (base plus DID plus 512).
            /// </summary>
            public PstPtnBorder(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Toggles the flag and returns its new value.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Directly sets this child's flag.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region PstPtnWash

        /// <summary>
        /// Child device for the PstPtnWash slot. Its DID base is shared only with MatFillWash.
        /// </summary>
        public class PstPtnWash : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Per-instance flag.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Counted in the summary type only when MEAvatar is 0.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Not used by the outer path.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// Must be true, along with the other fourteen slots, for the MEAvatar 0 hold summary
            /// to be true.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID from CreatePstPtnWash (base 1325400064 plus DID plus 256).
            /// </summary>
            public PstPtnWash(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Returns the flag after flipping it.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Sets the flag directly.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region MatFillColor

        /// <summary>
        /// Used for both MatFillColorPath entries, Base and Wash. The Base entry at index 0 is one
        /// of the three slots counted under MEAvatar 1.
        /// </summary>
        public class MatFillColor : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Each entry keeps its own flag.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Read from the Base entry only. It decides the summary type together with Opacity and
            /// Setup when MEAvatar is 1.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Not read by the outer class for either entry.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// The Base entry's Hold counts under both MEAvatar values, and the Wash entry's Hold
            /// is never read.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives one of the two DIDs from CreateMatFillColor, which lie 4096 apart.
            /// </summary>
            public MatFillColor(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Toggles this entry's flag and returns it.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Sets this entry only, leaving the other MatFillColor entry as it was.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region MatFillWash

        /// <summary>
        /// Child device for the MatFillWash slot, counted only under MEAvatar 0.
        /// </summary>
        public class MatFillWash : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Independent flag, starting false.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// One of the fifteen values ANDed when MEAvatar is 0.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Exposed but not used by the outer summaries.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// A false or null value here makes the MEAvatar 0 hold summary false.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID from CreateMatFillWash (base 1325400064 plus DID).
            /// </summary>
            public MatFillWash(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Returns the new flag value after toggling.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Writes the flag without reading it.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region Shadow

        /// <summary>
        /// Child device for the Shadow slot, counted only under MEAvatar 0.
        /// </summary>
        public class Shadow : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Per-instance flag, separate from the outer path's.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Encoded and ANDed with the other MEAvatar 0 inputs.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Not consulted by the outer class.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// Watched through OnHoldPathChanged after the hold handlers are assigned.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID from CreateShadow (base plus DID plus 1536).
            /// </summary>
            public Shadow(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Flips the flag and returns the result.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Sets this child's flag only.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #region Glow

        /// <summary>
        /// Child device for the Glow slot, the last of the fifteen slots read by the Update methods
        /// and counted only under MEAvatar 0.
        /// </summary>
        public class Glow : DeviceBase
        {
            #region Fields

            /// <summary>
            /// Local flag, starting false.
            /// </summary>
            protected Devices.CplParameters.DeviceProperty _IsChecked = new Devices.CplParameters.DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

            #endregion //Fields

            #region Properties

            /// <summary>
            /// Last operand in the MEAvatar 0 type AND, although operand order does not change the
            /// result.
            /// </summary>
            public IProperty Type
            {
                get { return State[E_PID.eDPMKeyerType]; }
            }

            /// <summary>
            /// Not used by the outer path.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.eDPMKeyerTension]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.eDPMKeyerContinuity]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.eDPMKeyerBias]; }
            }

            /// <summary>
            /// Last operand of the fifteen-way hold AND under MEAvatar 0.
            /// </summary>
            public IProperty Hold
            {
                get { return State[E_PID.eDPMKeyerHold]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            #endregion //Properties

            #region Constructor, Destructor, and Configuration

            /// <summary>
            /// Receives the DID from CreateGlow (base plus DID plus 3840).
            /// </summary>
            public Glow(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            #endregion //Constructor, Destructor, and Configuration

            #region Public Methods

            /// <summary>
            /// Returns the flag after toggling it, treating a null value as false.
            /// </summary>
            public Boolean ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Sets the flag directly, independent of every other child.
            /// </summary>
            public void SetIsChecked(Boolean isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }

            #endregion //Public Methods
        }

        #endregion

        #endregion
    }
}
