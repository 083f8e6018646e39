/*
 * Builds the keyer-path sub-parameters of one bank object and keeps composite Type and Hold values
 * that summarize them. The constructor derives a device ID and a name for each of 25 sub-parameter
 * objects from this object's DID and Name, and stores the variants of one parameter in
 * ObservableCollections. Once a caller attaches handlers with the Assign methods, a
 * PropertyChanged on a subscribed Type or Hold recomputes the composite from the 19 contributing
 * entries. The result is written only when the bank passed in reports a KEYER or DVE avatar. Each
 * Assign method caches the properties that its matching Unassign method later detaches from.
 */
using System;
using System.Collections.ObjectModel;
using Devices;
using CsLib;

using SharedEnums;
using Devices.CplParameters;
using LogNut;

namespace Devices
{
    /// <summary>
    /// Apart from the constructor creating the empty collections, only the Create methods assign
    /// the sub-parameter fields. Only UpdateMEKeyerPathType writes _Type, only
    /// UpdateMEKeyerPathHold writes _Hold, and the constructor plus the IsChecked methods write
    /// _IsChecked.
    /// </summary>
    public class MEKeyerPath : MixEffectBase
    {
        #region Parameter Definition
        /// <summary>
        /// A Create method replaces its single-instance field each time it runs. The Update methods
        /// read these fields at the moment of the update, so a replacement is picked up by the next
        /// recompute. The cached handler fields, however, still hold the properties read during the
        /// last Assign call.
        /// </summary>
        protected VideoProc _videoProcPath;
        protected KeyerWipe _keyerWipePath;
        /// <summary>
        /// The second wipe has its own device ID and takes part in the composite Type and Hold
        /// exactly as the first wipe does.
        /// </summary>
        protected KeyerWipe _keyerWipe2Path;
        protected BoxGen _boxGenPath;
        /// <summary>
        /// This and the other collections hold several variants of one parameter. Only the entry at
        /// index [0] is subscribed and read by the Update methods. Changes to later entries, such
        /// as Inhibit or the Wash colours, therefore do not recompute the composite.
        /// </summary>
        protected ObservableCollection<MaskSetup> _maskSetupPath;
        protected Opacity _opacityPath;
        protected Setup _setupPath;
        protected ObservableCollection<Chroma> _chromaPath;
        protected PstPtnSize _pstPtnSizePath;
        protected PstPtnBorder _pstPtnBorderPath;
        protected ObservableCollection<PstPtnColor> _pstPtnColorPath;
        protected PstPtnWash _pstPtnWashPath;
        protected BLineWash _bLineWashPath;
        protected BLineSetup _bLineSetupPath;
        protected ObservableCollection<BLineColor> _bLineColorPath;
        protected ObservableCollection<MatFillColor> _matFillColorPath;
        protected MatFillWash _matFillWashPath;
        protected Shadow _shadowPath;
        protected Glow _glowPath;

        /// <summary>
        /// The bank this path belongs to. It is read only to fetch MEAvatar in the two Update
        /// methods, and while it is null both updates skip their write.
        /// </summary>
        private MixEffectBase _me;

        /// <summary>
        /// AssignTypePropertyChangedEventHandler caches these so that
        /// UnassignTypePropertyChangedEventHandler detaches from the same instances it attached to,
        /// even if the sub-parameter fields have been replaced in between.
        /// </summary>
        DeviceProperty dpVideoProcPathType, dpKeyerWipePathType, dpKeyerWipe2PathType, dpBoxGenPathType;
        DeviceProperty dpMaskSetupPathType, dpOpacityPathType, dpSetupPathType, dpChromaPathType;
        DeviceProperty dpPstPtnSizePathType, dpPstPtnBorderPathType, dpPstPtnColorPathType, dpPstPtnWashPathType;
        DeviceProperty dpBLineWashPathType, dpBLineSetupPathType, dpBLineColorPathType;
        DeviceProperty dpMatFillColorPathType, dpMatFillWashPathType;
        DeviceProperty dpShadowPathType, dpGlowPathType;

        /// <summary>
        /// These are the Hold counterparts, filled by AssignHoldPropertyChangedEventHandler and
        /// used by UnassignHoldPropertyChangedEventHandler. They stay null until the Assign method
        /// has run.
        /// </summary>
        DeviceProperty dpVideoProcPathHold, dpKeyerWipePathHold, dpKeyerWipe2PathHold, dpBoxGenPathHold;
        DeviceProperty dpMaskSetupPathHold, dpOpacityPathHold, dpSetupPathHold, dpChromaPathHold;
        DeviceProperty dpPstPtnSizePathHold, dpPstPtnBorderPathHold, dpPstPtnColorPathHold, dpPstPtnWashPathHold;
        DeviceProperty dpBLineWashPathHold, dpBLineSetupPathHold, dpBLineColorPathHold;
        DeviceProperty dpMatFillColorPathHold, dpMatFillWashPathHold;
        DeviceProperty dpShadowPathHold, dpGlowPathHold;

        /// <summary>
        /// These getters return the current field values. The collection getters return the live
        /// collections, so a caller that removes entries changes which object sits at index [0]. An
        /// emptied collection makes the Assign and Update methods throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public VideoProc VideoProcPath { get { return _videoProcPath; } }
        public KeyerWipe KeyerWipePath { get { return _keyerWipePath; } }
        public KeyerWipe KeyerWipe2Path { get { return _keyerWipe2Path; } }
        public BoxGen BoxGenPath { get { return _boxGenPath; } }
        public ObservableCollection<MaskSetup> MaskSetupPath { get { return _maskSetupPath; } }
        public Opacity OpacityPath { get { return _opacityPath; } }
        public Setup SetupPath { get { return _setupPath; } }
        public ObservableCollection<Chroma> ChromaPath { get { return _chromaPath; } }
        public PstPtnSize PstPtnSizePath { get { return _pstPtnSizePath; } }
        public PstPtnBorder PstPtnBorderPath { get { return _pstPtnBorderPath; } }
        public ObservableCollection<PstPtnColor> PstPtnColorPath { get { return _pstPtnColorPath; } }
        public PstPtnWash PstPtnWashPath { get { return _pstPtnWashPath; } }
        public BLineWash BLineWashPath { get { return _bLineWashPath; } }
        public BLineSetup BLineSetupPath { get { return _bLineSetupPath; } }
        public ObservableCollection<BLineColor> BLineColorPath { get { return _bLineColorPath; } }
        public ObservableCollection<MatFillColor> MatFillColorPath { get { return _matFillColorPath; } }
        public MatFillWash MatFillWashPath { get { return _matFillWashPath; } }
        public Shadow ShadowPath { get { return _shadowPath; } }
        public Glow GlowPath { get { return _glowPath; } }
        #endregion

        #region Composite Properties
        /// <summary>
        /// These are read-only views of the composite values. Writes go through the protected
        /// fields below.
        /// </summary>
        public IProperty Type { get { return _Type; } }
        public IProperty Hold { get { return _Hold; } }
        public IProperty IsChecked { get { return _IsChecked; } }        
        /// <summary>
        /// Both composites start out holding the boxed value SuiteIDType.Unknown rather than an int
        /// or a bool. They keep it until an update runs while the bank's avatar is KEYER or DVE, so
        /// any reader before that point sees the enum value.
        /// </summary>
        protected DeviceProperty _Type = new DeviceProperty("Type", (object)SuiteIDType.Unknown);
        protected DeviceProperty _Hold = new DeviceProperty("Hold", (object)SuiteIDType.Unknown);

        /// <summary>
        /// This also starts as SuiteIDType.Unknown, but unlike _Type and _Hold the constructor
        /// overwrites it with false.
        /// </summary>
        protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
        #endregion

        /// <summary>
        /// Delegates with a null bank, so _me stays null and the Update methods never get past
        /// their avatar check for this instance.
        /// </summary>
        public MEKeyerPath(string Name, SharedEnums.E_DID DID)
            : this(Name, DID, null)
        { }
        /// <summary>
        /// The collections must exist before the Create calls, because those methods Add into them
        /// instead of assigning them. Without a bank (me == null), the composite Type and Hold are
        /// never updated.
        /// </summary>
        public MEKeyerPath(string Name, SharedEnums.E_DID DID, MixEffectBase me)
            : base(Name, DID)
        {
            // Each construction starts these collections empty. After the Add calls below,
            // MaskSetup holds 2 entries, Chroma holds 3, and each of the three Color collections
            // holds 2.
            this._maskSetupPath = new ObservableCollection<MaskSetup>();
            this._chromaPath = new ObservableCollection<Chroma>();
            this._pstPtnColorPath = new ObservableCollection<PstPtnColor>();
            this._bLineColorPath = new ObservableCollection<BLineColor>();
            this._matFillColorPath = new ObservableCollection<MatFillColor>();

            // After these calls each collection holds its entries in a fixed order. MaskSetup
            // holds Force then Inhibit. Chroma holds the main entry, CKPrimary, then CKSecondary.
            // The Color collections hold Base then Wash. The handlers and updates read index [0],
            // which is the first entry of each.
            this.CreateVideoProc();
            // The Create methods do not depend on each other. Each reads only Name and DID and
            // writes its own field or collection, so the order of these calls does not change the
            // result.
            this.CreateKeyerWipe();
            this.CreateBoxGen();
            this.CreateMaskSetup();
            this.CreateOpacity();
            this.CreateSetup();
            this.CreateChroma();
            this.CreatePstPtnSize();
            this.CreatePstPtnBorder();
            this.CreatePstPtnColor();
            this.CreatePstPtnWash();
            this.CreateBLineWash();
            this.CreateBLineSetup();
            this.CreateBLineColor();
            this.CreateMatFillColor();
            this.CreateMatFillWash();
            this.CreateShadow();
            this.CreateGlow();

            // The composite starts unchecked. Each nested sub-parameter also starts unchecked in
            // its own constructor.
            this._IsChecked.ModifyProperty(false);

            // This is stored last. None of the Create calls read _me, so assigning it after them
            // does not affect what they build.
            if (me != null) this._me = me;
        }

        #region Event Assign & Update
        /// <summary>
        /// Caches the sub-parameters' Type properties and subscribes OnTypePathChanged to them. The
        /// collection entries are read at index [0], so the Create methods must have filled the
        /// collections first; the constructor does this. Calling this twice subscribes the handler
        /// twice, so each change then runs the update twice.
        /// </summary>
        public void AssignTypePropertyChangedEventHandler()
        {
            // The "as" cast yields null if a Type is not a DeviceProperty. The subscription below
            // would then throw NullReferenceException.
            this.dpVideoProcPathType = this._videoProcPath.Type as DeviceProperty;
            this.dpKeyerWipePathType = this._keyerWipePath.Type as DeviceProperty;
            this.dpKeyerWipe2PathType = this._keyerWipe2Path.Type as DeviceProperty;
            this.dpBoxGenPathType = this._boxGenPath.Type as DeviceProperty;

            // An empty collection makes this index throw ArgumentOutOfRangeException. Because all
            // caching happens before the first subscription, that failure leaves no handler
            // attached.
            this.dpMaskSetupPathType = this._maskSetupPath[0].Type as DeviceProperty;
            this.dpOpacityPathType = this._opacityPath.Type as DeviceProperty;
            this.dpSetupPathType = this._setupPath.Type as DeviceProperty;
            this.dpChromaPathType = this._chromaPath[0].Type as DeviceProperty;

            this.dpPstPtnSizePathType = this._pstPtnSizePath.Type as DeviceProperty;
            this.dpPstPtnBorderPathType = this._pstPtnBorderPath.Type as DeviceProperty;
            this.dpPstPtnColorPathType = this._pstPtnColorPath[0].Type as DeviceProperty;
            this.dpPstPtnWashPathType = this._pstPtnWashPath.Type as DeviceProperty;

            this.dpBLineWashPathType = this._bLineWashPath.Type as DeviceProperty;
            this.dpBLineSetupPathType = this._bLineSetupPath.Type as DeviceProperty;
            this.dpBLineColorPathType = this._bLineColorPath[0].Type as DeviceProperty;

            this.dpMatFillColorPathType = this._matFillColorPath[0].Type as DeviceProperty;
            this.dpMatFillWashPathType = this._matFillWashPath.Type as DeviceProperty;

            this.dpShadowPathType = this._shadowPath.Type as DeviceProperty;
            this.dpGlowPathType = this._glowPath.Type as DeviceProperty;

            // Subscribing starts only after every field has been cached. If a cached field is
            // null, the += on it throws NullReferenceException, and the handlers attached earlier
            // in this list stay attached with no rollback.
            this.dpVideoProcPathType.PropertyChanged += OnTypePathChanged;
            this.dpKeyerWipePathType.PropertyChanged += OnTypePathChanged;
            this.dpKeyerWipe2PathType.PropertyChanged += OnTypePathChanged;
            this.dpBoxGenPathType.PropertyChanged += OnTypePathChanged;

            this.dpMaskSetupPathType.PropertyChanged += OnTypePathChanged;
            this.dpOpacityPathType.PropertyChanged += OnTypePathChanged;
            this.dpSetupPathType.PropertyChanged += OnTypePathChanged;
            this.dpChromaPathType.PropertyChanged += OnTypePathChanged;

            this.dpPstPtnSizePathType.PropertyChanged += OnTypePathChanged;
            this.dpPstPtnBorderPathType.PropertyChanged += OnTypePathChanged;
            this.dpPstPtnColorPathType.PropertyChanged += OnTypePathChanged;
            this.dpPstPtnWashPathType.PropertyChanged += OnTypePathChanged;

            this.dpBLineWashPathType.PropertyChanged += OnTypePathChanged;
            this.dpBLineSetupPathType.PropertyChanged += OnTypePathChanged;
            this.dpBLineColorPathType.PropertyChanged += OnTypePathChanged;

            this.dpMatFillColorPathType.PropertyChanged += OnTypePathChanged;
            this.dpMatFillWashPathType.PropertyChanged += OnTypePathChanged;

            this.dpShadowPathType.PropertyChanged += OnTypePathChanged;
            this.dpGlowPathType.PropertyChanged += OnTypePathChanged;
        }
        /// <summary>
        /// Caches the sub-parameters' Hold properties and subscribes OnHoldPathChanged to them. It
        /// has the same preconditions and the same double-subscription behaviour as
        /// AssignTypePropertyChangedEventHandler.
        /// </summary>
        public void AssignHoldPropertyChangedEventHandler()
        {
            // This uses the same 19 sources as the Type method, including index [0] of each
            // collection, but reads each sub-parameter's Hold.
            this.dpVideoProcPathHold = this._videoProcPath.Hold as DeviceProperty;
            this.dpKeyerWipePathHold = this._keyerWipePath.Hold as DeviceProperty;
            this.dpKeyerWipe2PathHold = this._keyerWipe2Path.Hold as DeviceProperty;
            this.dpBoxGenPathHold = this._boxGenPath.Hold as DeviceProperty;

            this.dpMaskSetupPathHold = this._maskSetupPath[0].Hold as DeviceProperty;
            this.dpOpacityPathHold = this._opacityPath.Hold as DeviceProperty;
            this.dpSetupPathHold = this._setupPath.Hold as DeviceProperty;
            this.dpChromaPathHold = this._chromaPath[0].Hold as DeviceProperty;

            this.dpPstPtnSizePathHold = this._pstPtnSizePath.Hold as DeviceProperty;
            this.dpPstPtnBorderPathHold = this._pstPtnBorderPath.Hold as DeviceProperty;
            this.dpPstPtnColorPathHold = this._pstPtnColorPath[0].Hold as DeviceProperty;
            this.dpPstPtnWashPathHold = this._pstPtnWashPath.Hold as DeviceProperty;

            this.dpBLineWashPathHold = this._bLineWashPath.Hold as DeviceProperty;
            this.dpBLineSetupPathHold = this._bLineSetupPath.Hold as DeviceProperty;
            this.dpBLineColorPathHold = this._bLineColorPath[0].Hold as DeviceProperty;

            this.dpMatFillColorPathHold = this._matFillColorPath[0].Hold as DeviceProperty;
            this.dpMatFillWashPathHold = this._matFillWashPath.Hold as DeviceProperty;

            this.dpShadowPathHold = this._shadowPath.Hold as DeviceProperty;
            this.dpGlowPathHold = this._glowPath.Hold as DeviceProperty;

            // A Hold change runs only UpdateMEKeyerPathHold and does not recompute Type, because
            // the two handlers are separate delegates on separate properties.
            this.dpVideoProcPathHold.PropertyChanged += OnHoldPathChanged;
            this.dpKeyerWipePathHold.PropertyChanged += OnHoldPathChanged;
            this.dpKeyerWipe2PathHold.PropertyChanged += OnHoldPathChanged;
            this.dpBoxGenPathHold.PropertyChanged += OnHoldPathChanged;

            this.dpMaskSetupPathHold.PropertyChanged += OnHoldPathChanged;
            this.dpOpacityPathHold.PropertyChanged += OnHoldPathChanged;
            this.dpSetupPathHold.PropertyChanged += OnHoldPathChanged;
            this.dpChromaPathHold.PropertyChanged += OnHoldPathChanged;

            this.dpPstPtnSizePathHold.PropertyChanged += OnHoldPathChanged;
            this.dpPstPtnBorderPathHold.PropertyChanged += OnHoldPathChanged;
            this.dpPstPtnColorPathHold.PropertyChanged += OnHoldPathChanged;
            this.dpPstPtnWashPathHold.PropertyChanged += OnHoldPathChanged;

            this.dpBLineWashPathHold.PropertyChanged += OnHoldPathChanged;
            this.dpBLineSetupPathHold.PropertyChanged += OnHoldPathChanged;
            this.dpBLineColorPathHold.PropertyChanged += OnHoldPathChanged;

            this.dpMatFillColorPathHold.PropertyChanged += OnHoldPathChanged;
            this.dpMatFillWashPathHold.PropertyChanged += OnHoldPathChanged;

            this.dpShadowPathHold.PropertyChanged += OnHoldPathChanged;
            this.dpGlowPathHold.PropertyChanged += OnHoldPathChanged;
        }

        /// <summary>
        /// Uses the fields cached by AssignTypePropertyChangedEventHandler. If that method has not
        /// run, those fields are null and this throws NullReferenceException.
        /// </summary>
        public void UnassignTypePropertyChangedEventHandler()
        {
            // Each -= removes one attachment of OnTypePathChanged, so after two Assign calls a
            // single Unassign call still leaves one handler on each property. Because the removal
            // goes through the cached fields, it detaches from the properties read at Assign time,
            // not from those of sub-parameters created later.
            this.dpVideoProcPathType.PropertyChanged -= OnTypePathChanged;
            this.dpKeyerWipePathType.PropertyChanged -= OnTypePathChanged;
            this.dpKeyerWipe2PathType.PropertyChanged -= OnTypePathChanged;
            this.dpBoxGenPathType.PropertyChanged -= OnTypePathChanged;

            this.dpMaskSetupPathType.PropertyChanged -= OnTypePathChanged;
            this.dpOpacityPathType.PropertyChanged -= OnTypePathChanged;
            this.dpSetupPathType.PropertyChanged -= OnTypePathChanged;
            this.dpChromaPathType.PropertyChanged -= OnTypePathChanged;

            this.dpPstPtnSizePathType.PropertyChanged -= OnTypePathChanged;
            this.dpPstPtnBorderPathType.PropertyChanged -= OnTypePathChanged;
            this.dpPstPtnColorPathType.PropertyChanged -= OnTypePathChanged;
            this.dpPstPtnWashPathType.PropertyChanged -= OnTypePathChanged;

            this.dpBLineWashPathType.PropertyChanged -= OnTypePathChanged;
            this.dpBLineSetupPathType.PropertyChanged -= OnTypePathChanged;
            this.dpBLineColorPathType.PropertyChanged -= OnTypePathChanged;

            this.dpMatFillColorPathType.PropertyChanged -= OnTypePathChanged;
            this.dpMatFillWashPathType.PropertyChanged -= OnTypePathChanged;

            this.dpShadowPathType.PropertyChanged -= OnTypePathChanged;
            this.dpGlowPathType.PropertyChanged -= OnTypePathChanged;
        }
        /// <summary>
        /// Uses the fields cached by AssignHoldPropertyChangedEventHandler. If that method has not
        /// run, those fields are null and this throws NullReferenceException.
        /// </summary>
        public void UnassignHoldPropertyChangedEventHandler()
        {
            // Detaching the Hold handlers does not touch the Type subscriptions. The two
            // Assign/Unassign pairs work independently of each other.
            this.dpVideoProcPathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpKeyerWipePathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpKeyerWipe2PathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpBoxGenPathHold.PropertyChanged -= OnHoldPathChanged;

            this.dpMaskSetupPathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpOpacityPathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpSetupPathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpChromaPathHold.PropertyChanged -= OnHoldPathChanged;

            this.dpPstPtnSizePathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpPstPtnBorderPathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpPstPtnColorPathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpPstPtnWashPathHold.PropertyChanged -= OnHoldPathChanged;

            this.dpBLineWashPathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpBLineSetupPathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpBLineColorPathHold.PropertyChanged -= OnHoldPathChanged;

            this.dpMatFillColorPathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpMatFillWashPathHold.PropertyChanged -= OnHoldPathChanged;

            this.dpShadowPathHold.PropertyChanged -= OnHoldPathChanged;
            this.dpGlowPathHold.PropertyChanged -= OnHoldPathChanged;
        }

        /// <summary>
        /// Runs inside a sub-parameter's PropertyChanged event. Exceptions are logged and swallowed
        /// so a failed recompute does not propagate into the code that raised the change.
        /// </summary>
        void OnTypePathChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The sender and event arguments are ignored. Any Type change, whichever sub-parameter
            // or property name it reports, triggers a full recompute over all 19 contributing
            // entries.
            try
            {
                // Failures inside the update land in the catch below. Examples are a
                // FormatException from converting a non-numeric value and a NullReferenceException
                // when the bank has no MEAvatar property.
                UpdateMEKeyerPathType();
            }
            catch (Exception exc)
            {
                // The write to _Type is the last step of UpdateMEKeyerPathType. After an
                // exception, _Type therefore keeps the value it had before the failed update.
                LogManager.LogException(exc);
            }
        }
        /// <summary>
        /// Runs inside a sub-parameter's PropertyChanged event. Exceptions are logged and
        /// swallowed, as in OnTypePathChanged.
        /// </summary>
        void OnHoldPathChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Hold follows the same flow. Any change reported by a subscribed Hold triggers a
                // full recompute, and a failure leaves _Hold unchanged.
                UpdateMEKeyerPathHold();
            }
            catch (Exception exc)
            {
                // Because the exception is swallowed here, it does not escape into the event
                // invocation. The other subscribers of the same PropertyChanged event still run.
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Recomputes the composite Type from the sub-parameters' Type values. It only writes _Type
        /// when the owning bank's avatar is KEYER or DVE. With no bank given (avatarType stays -1)
        /// or any other avatar, _Type keeps its last value.
        /// </summary>
        public void UpdateMEKeyerPathType()
        {
            // Each Type is mapped to its binary code first so the codes can be combined with a
            // bitwise AND below. A Type outside the four handled values becomes 0.
            int binary_VideoProc = EncodeBinary(Convert.ToInt32(this._videoProcPath.Type.Property));
            int binary_KeyerWipe = EncodeBinary(Convert.ToInt32(this._keyerWipePath.Type.Property));
            int binary_KeyerWipe2 = EncodeBinary(Convert.ToInt32(this._keyerWipe2Path.Type.Property));
            int binary_BoxGen = EncodeBinary(Convert.ToInt32(this._boxGenPath.Type.Property));
            int binary_MaskSetup = EncodeBinary(Convert.ToInt32(this._maskSetupPath[0].Type.Property));
            int binary_Opacity = EncodeBinary(Convert.ToInt32(this._opacityPath.Type.Property));
            int binary_Setup = EncodeBinary(Convert.ToInt32(this._setupPath.Type.Property));
            int binary_Chroma = EncodeBinary(Convert.ToInt32(this._chromaPath[0].Type.Property));
            int binary_PstPtnSize = EncodeBinary(Convert.ToInt32(this._pstPtnSizePath.Type.Property));
            int binary_PstPtnBorder = EncodeBinary(Convert.ToInt32(this._pstPtnBorderPath.Type.Property));
            int binary_PstPtnColor = EncodeBinary(Convert.ToInt32(this._pstPtnColorPath[0].Type.Property));
            int binary_PstPtnWash = EncodeBinary(Convert.ToInt32(this._pstPtnWashPath.Type.Property));
            int binary_BLineWash = EncodeBinary(Convert.ToInt32(this._bLineWashPath.Type.Property));
            int binary_BLineSetup = EncodeBinary(Convert.ToInt32(this._bLineSetupPath.Type.Property));
            int binary_BLineColor = EncodeBinary(Convert.ToInt32(this._bLineColorPath[0].Type.Property));
            int binary_MatFillColor = EncodeBinary(Convert.ToInt32(this._matFillColorPath[0].Type.Property));
            int binary_MatFillWash = EncodeBinary(Convert.ToInt32(this._matFillWashPath.Type.Property));
            int binary_Shadow = EncodeBinary(Convert.ToInt32(this._shadowPath.Type.Property));
            int binary_Glow = EncodeBinary(Convert.ToInt32(this._glowPath.Type.Property));

            // avatarType keeps this value when no bank was given. The check below then writes only
            // if it equals KEYER or DVE.
            int avatarType = -1;
            // MEAvatar is read fresh on every update. This class attaches no handler to it, so
            // changing the avatar does not recompute the composite by itself; the next subscribed
            // Type change does.
            if (this._me != null) avatarType = Convert.ToInt32(this._me.MEAvatar.Property);
            if (avatarType == (int)AVATAR_TYPE.KEYER || avatarType == (int)AVATAR_TYPE.DVE)
            {
                int darray = 0;

                // When every ANDed code is equal, the AND gives that same code back, and
                // DecodeBinary turns it into the shared Type. For example, all EASE gives EASE &
                // EASE & ... = EASE. If any input encoded to 0, the result is 0, and DecodeBinary
                // also returns 0 for it.
                darray = binary_VideoProc & binary_KeyerWipe & binary_KeyerWipe2 & binary_BoxGen
                            & binary_MaskSetup & binary_Opacity & binary_Setup & binary_Chroma
                            & binary_PstPtnSize & binary_PstPtnBorder & binary_PstPtnColor & binary_PstPtnWash
                            & binary_BLineWash & binary_BLineSetup & binary_BLineColor
                            & binary_MatFillColor & binary_MatFillWash & binary_Shadow & binary_Glow;
                // DecodeBinary maps any result that matches none of the four codes to 0, so mixed
                // inputs give 0 unless their AND happens to equal one of the codes.
                this._Type.ModifyProperty(DecodeBinary(darray));
            }
        }
        /// <summary>
        /// Recomputes the composite Hold. Like the Type update, it only writes when the bank's
        /// avatar is KEYER or DVE, and leaves _Hold untouched otherwise.
        /// </summary>
        public void UpdateMEKeyerPathHold()
        {
            // Convert.ToBoolean gives false for a null Property and true for any nonzero number.
            // It parses the strings True and False without regard to case, and throws
            // FormatException for any other string.
            bool hold_VideoProc = Convert.ToBoolean(this._videoProcPath.Hold.Property);
            bool hold_KeyerWipe = Convert.ToBoolean(this._keyerWipePath.Hold.Property);
            bool hold_KeyerWipe2 = Convert.ToBoolean(this._keyerWipe2Path.Hold.Property);
            bool hold_BoxGen = Convert.ToBoolean(this._boxGenPath.Hold.Property);
            bool hold_MaskSetup = Convert.ToBoolean(this._maskSetupPath[0].Hold.Property);
            bool hold_Opacity = Convert.ToBoolean(this._opacityPath.Hold.Property);
            bool hold_Setup = Convert.ToBoolean(this._setupPath.Hold.Property);
            bool hold_Chroma = Convert.ToBoolean(this._chromaPath[0].Hold.Property);
            bool hold_PstPtnSize = Convert.ToBoolean(this._pstPtnSizePath.Hold.Property);
            bool hold_PstPtnBorder = Convert.ToBoolean(this._pstPtnBorderPath.Hold.Property);
            bool hold_PstPtnColor = Convert.ToBoolean(this._pstPtnColorPath[0].Hold.Property);
            bool hold_PstPtnWash = Convert.ToBoolean(this._pstPtnWashPath.Hold.Property);
            bool hold_BLineWash = Convert.ToBoolean(this._bLineWashPath.Hold.Property);
            bool hold_BLineSetup = Convert.ToBoolean(this._bLineSetupPath.Hold.Property);
            bool hold_BLineColor = Convert.ToBoolean(this._bLineColorPath[0].Hold.Property);
            bool hold_MatFillColor = Convert.ToBoolean(this._matFillColorPath[0].Hold.Property);
            bool hold_MatFillWash = Convert.ToBoolean(this._matFillWashPath.Hold.Property);
            bool hold_Shadow = Convert.ToBoolean(this._shadowPath.Hold.Property);
            bool hold_Glow = Convert.ToBoolean(this._glowPath.Hold.Property);

            // This is the same avatar gate as in the Type update but evaluated separately. Each
            // composite reflects the avatar as it was during its own update.
            int avatarType = -1;
            if (this._me != null) avatarType = Convert.ToInt32(this._me.MEAvatar.Property);
            if (avatarType == (int)AVATAR_TYPE.KEYER || avatarType == (int)AVATAR_TYPE.DVE)
            {
                // The composite Hold is true only when every flag in this condition is true. A
                // single false flag makes it false.
                if (hold_VideoProc && hold_KeyerWipe && hold_KeyerWipe2 && hold_BoxGen
                && hold_MaskSetup && hold_Opacity && hold_Setup && hold_Chroma
                && hold_PstPtnSize && hold_PstPtnBorder && hold_PstPtnColor && hold_PstPtnWash
                && hold_BLineWash && hold_BLineSetup && hold_BLineColor
                && hold_MatFillColor && hold_MatFillWash && hold_Shadow && hold_Glow)
                {
                    // This branch is reached only when all 19 flags are held. The && chain stops
                    // at the first false flag, but every flag has already been converted above, so
                    // a conversion error still surfaces before this test.
                    this._Hold.ModifyProperty(true);
                }
                else
                {
                    // False is written on every qualifying update that has any flag unset, even
                    // when _Hold already holds false.
                    this._Hold.ModifyProperty(false);
                }
            }
        }

        /// <summary>
        /// Maps a VIDEO_PROC_TYPE value to its VIDEO_PROC_BINARYCODE counterpart. Any other value
        /// gives 0, and 0 forces an AND combination to 0.
        /// </summary>
        private int EncodeBinary(int type)
        {
            // The cases are VIDEO_PROC_TYPE values cast to int. The same Type enum is therefore
            // applied to every sub-parameter's Type, not just VideoProc's.
            switch (type)
            {
                case (int)VIDEO_PROC_TYPE.RIGHT:
                    return (int)VIDEO_PROC_BINARYCODE.RIGHT;
                case (int)VIDEO_PROC_TYPE.LEFT:
                    return (int)VIDEO_PROC_BINARYCODE.LEFT;
                case (int)VIDEO_PROC_TYPE.LINEAR:
                    return (int)VIDEO_PROC_BINARYCODE.LINEAR;
                case (int)VIDEO_PROC_TYPE.EASE:
                    return (int)VIDEO_PROC_BINARYCODE.EASE;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// This is the inverse of EncodeBinary for the four codes. Any other value, including 0,
        /// maps to 0.
        /// </summary>
        private int DecodeBinary(int type)
        {
            // The result goes straight into _Type. The composite therefore holds a VIDEO_PROC_TYPE
            // value as an int, or 0 when the inputs do not agree on one of the four codes.
            switch (type)
            {
                case (int)VIDEO_PROC_BINARYCODE.RIGHT:
                    return (int)VIDEO_PROC_TYPE.RIGHT;
                case (int)VIDEO_PROC_BINARYCODE.LEFT:
                    return (int)VIDEO_PROC_TYPE.LEFT;
                case (int)VIDEO_PROC_BINARYCODE.LINEAR:
                    return (int)VIDEO_PROC_TYPE.LINEAR;
                case (int)VIDEO_PROC_BINARYCODE.EASE:
                    return (int)VIDEO_PROC_TYPE.EASE;
                default:
                    return 0;
            }
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Device IDs are built as ConstDID + this bank's DID + an offset. With illustrative values
        /// ConstDID 1000, DID 3 and IncDID 20, the ID is 1023. Enum.Parse on a numeric string
        /// returns that number as E_DID even when no named member has that value. It throws only
        /// when the number does not fit E_DID's underlying type.
        /// </summary>
        public void CreateVideoProc()
        {
            // Calling this again replaces _videoProcPath with a new object. The Type and Hold
            // handlers stay on the properties cached at the last Assign call until the Assign
            // methods run again.
            long vp_ParamId = VIDEO_PROC_NUM.ConstDID + (int)this.DID + VIDEO_PROC_NUM.IncDID;
            E_DID vp_Did = (E_DID)Enum.Parse(typeof(E_DID), vp_ParamId.ToString());
            // Names are joined without a separator, so a bank named ME1 produces ME1VideoProc.
            // Every sub-parameter name is built the same way from this object's Name.
            string vp_Name = string.Format("{0}VideoProc", this.Name);
            this._videoProcPath = new VideoProc(vp_Name, vp_Did);
        }
        /// <summary>
        /// The first wipe uses no offset, and the second adds IncDID2 to the same base. The two IDs
        /// must differ, or both wipes address the same device.
        /// </summary>
        public void CreateKeyerWipe()
        {
            // This one method fills both wipe fields, and no separate method creates the second
            // wipe, so calling it again replaces both at once.
            long keyer_ParamId = KEYER_WIPE_NUM.ConstDID + (int)this.DID;
            E_DID keyer_Did = (E_DID)Enum.Parse(typeof(E_DID), keyer_ParamId.ToString());
            string keyer_Name = string.Format("{0}KeyerWipe", this.Name);
            this._keyerWipePath = new KeyerWipe(keyer_Name, keyer_Did);

            // The three locals from the first wipe are reused here. Each is reassigned before it
            // is read, so no value from the first wipe carries over.
            keyer_ParamId = KEYER_WIPE_NUM.ConstDID + (int)this.DID + KEYER_WIPE_NUM.IncDID2;
            keyer_Did = (E_DID)Enum.Parse(typeof(E_DID), keyer_ParamId.ToString());
            keyer_Name = string.Format("{0}KeyerWipe2", this.Name);
            this._keyerWipe2Path = new KeyerWipe(keyer_Name, keyer_Did);
        }
        /// <summary>
        /// Follows the ConstDID + DID + IncDID pattern of CreateVideoProc with the BOXGEN_NUM
        /// constants, and replaces _boxGenPath on every call.
        /// </summary>
        public void CreateBoxGen()
        {
            long boxgen_ParamId = BOXGEN_NUM.ConstDID + (int)this.DID + BOXGEN_NUM.IncDID;
            E_DID boxgen_Did = (E_DID)Enum.Parse(typeof(E_DID), boxgen_ParamId.ToString());
            string boxgen_Name = string.Format("{0}BoxGen", this.Name);
            this._boxGenPath = new BoxGen(boxgen_Name, boxgen_Did);
        }
        /// <summary>
        /// Same pattern with the OPACITY_NUM constants. The result is a single Opacity object that
        /// contributes its Type and Hold to the composite.
        /// </summary>
        public void CreateOpacity()
        {
            long opacity_ParamId = OPACITY_NUM.ConstDID + (int)this.DID + OPACITY_NUM.IncDID;
            E_DID opacity_Did = (E_DID)Enum.Parse(typeof(E_DID), opacity_ParamId.ToString());
            string opacity_Name = string.Format("{0}Opacity", this.Name);
            this._opacityPath = new Opacity(opacity_Name, opacity_Did);
        }
        /// <summary>
        /// Same pattern with the SETUP_NUM constants. BLineSetup has its own constant set,
        /// BLINE_SETUP_NUM, so the two setup objects get IDs from different bases.
        /// </summary>
        public void CreateSetup()
        {
            long setup_ParamId = SETUP_NUM.ConstDID + (int)this.DID + SETUP_NUM.IncDID;
            E_DID setup_Did = (E_DID)Enum.Parse(typeof(E_DID), setup_ParamId.ToString());
            string setup_Name = string.Format("{0}Setup", this.Name);
            this._setupPath = new Setup(setup_Name, setup_Did);
        }

        /// <summary>
        /// Same pattern with the PST_PTN_SIZE_NUM constants. The name suffix PstPtnSize tells this
        /// object apart from its siblings built from the same Name.
        /// </summary>
        public void CreatePstPtnSize()
        {
            long psize_ParamId = PST_PTN_SIZE_NUM.ConstDID + (int)this.DID + PST_PTN_SIZE_NUM.IncDID;
            E_DID psize_Did = (E_DID)Enum.Parse(typeof(E_DID), psize_ParamId.ToString());
            string psize_Name = string.Format("{0}PstPtnSize", this.Name);
            this._pstPtnSizePath = new PstPtnSize(psize_Name, psize_Did);
        }
        /// <summary>
        /// Same pattern with the PST_PTN_BORDER_NUM constants, and _pstPtnBorderPath is replaced on
        /// each call.
        /// </summary>
        public void CreatePstPtnBorder()
        {
            long pborder_ParamId = PST_PTN_BORDER_NUM.ConstDID + (int)this.DID + PST_PTN_BORDER_NUM.IncDID;
            E_DID pborder_Did = (E_DID)Enum.Parse(typeof(E_DID), pborder_ParamId.ToString());
            string pborder_Name = string.Format("{0}PstPtnBorder", this.Name);
            this._pstPtnBorderPath = new PstPtnBorder(pborder_Name, pborder_Did);
        }
        /// <summary>
        /// Same pattern with the BLINE_SETUP_NUM constants. Its locals share the setup_ names used
        /// in CreateSetup but are separate variables in a separate method.
        /// </summary>
        public void CreateBLineSetup()
        {
            long setup_ParamId = BLINE_SETUP_NUM.ConstDID + (int)this.DID + BLINE_SETUP_NUM.IncDID;
            E_DID setup_Did = (E_DID)Enum.Parse(typeof(E_DID), setup_ParamId.ToString());
            string setup_Name = string.Format("{0}BLineSetup", this.Name);
            this._bLineSetupPath = new BLineSetup(setup_Name, setup_Did);
        }
        /// <summary>
        /// Same pattern with the SHADOW_NUM constants, producing the single Shadow object that
        /// feeds the composite.
        /// </summary>
        public void CreateShadow()
        {
            long shadow_ParamId = SHADOW_NUM.ConstDID + (int)this.DID + SHADOW_NUM.IncDID;
            E_DID shadow_Did = (E_DID)Enum.Parse(typeof(E_DID), shadow_ParamId.ToString());
            string shadow_Name = string.Format("{0}Shadow", this.Name);
            this._shadowPath = new Shadow(shadow_Name, shadow_Did);
        }
        /// <summary>
        /// Same pattern with the GLOW_NUM constants, producing the single Glow object that feeds
        /// the composite.
        /// </summary>
        public void CreateGlow()
        {
            long glow_ParamId = GLOW_NUM.ConstDID + (int)this.DID + GLOW_NUM.IncDID;
            E_DID glow_Did = (E_DID)Enum.Parse(typeof(E_DID), glow_ParamId.ToString());
            string glow_Name = string.Format("{0}Glow", this.Name);
            this._glowPath = new Glow(glow_Name, glow_Did);
        }


        /// <summary>
        /// Adds Force, then Inhibit. Their order fixes which entry is at index [0].
        /// </summary>
        public void CreateMaskSetup()
        {
            // The mask variants use their own offsets, IncDIDFORCE and IncDIDINHIBIT, instead of a
            // shared IncDID. Their two IDs therefore differ by exactly the difference between
            // those two offsets.
            long msetupf_ParamId = MASK_SETUP_NUM.ConstDID + (int)this.DID + MASK_SETUP_NUM.IncDIDFORCE;
            E_DID msetupf_Did = (E_DID)Enum.Parse(typeof(E_DID), msetupf_ParamId.ToString());
            string msetupf_Name = string.Format("{0}MaskSetupForce", this.Name);
            // Because this is an Add rather than an assignment, calling the method again appends
            // another Force and Inhibit pair. The original Force entry stays at index [0].
            this._maskSetupPath.Add(new MaskSetup(msetupf_Name, msetupf_Did));

            long msetupi_ParamId = MASK_SETUP_NUM.ConstDID + (int)this.DID + MASK_SETUP_NUM.IncDIDINHIBIT;
            E_DID msetupi_Did = (E_DID)Enum.Parse(typeof(E_DID), msetupi_ParamId.ToString());
            string msetupi_Name = string.Format("{0}MaskSetupInhibit", this.Name);
            // Inhibit ends up at index [1], and the composite updates neither subscribe to it nor
            // read it.
            this._maskSetupPath.Add(new MaskSetup(msetupi_Name, msetupi_Did));
        }
        /// <summary>
        /// Adds three entries from one base with different offsets. The main entry is added first,
        /// so it becomes index [0].
        /// </summary>
        public void CreateChroma()
        {
            long chroma_ParamId = CHROMA_NUM.ConstDID + (int)this.DID + CHROMA_NUM.IncDID;
            E_DID chroma_Did = (E_DID)Enum.Parse(typeof(E_DID), chroma_ParamId.ToString());
            string chroma_Name = string.Format("{0}Chroma", this.Name);
            // This main entry is the only Chroma object that feeds the composite Type and Hold.
            this._chromaPath.Add(new Chroma(chroma_Name, chroma_Did));

            long chromai_ParamId = CHROMA_NUM.ConstDID + (int)this.DID + CHROMA_NUM.IncIDISET;
            E_DID chromai_Did = (E_DID)Enum.Parse(typeof(E_DID), chromai_ParamId.ToString());
            string chromai_Name = string.Format("{0}ChromaCKPrimary", this.Name);
            // CKPrimary lands at index [1] with offset IncIDISET and is not part of the composite.
            this._chromaPath.Add(new Chroma(chromai_Name, chromai_Did));

            long chromas_ParamId = CHROMA_NUM.ConstDID + (int)this.DID + CHROMA_NUM.IncIDSSET;
            E_DID chromas_Did = (E_DID)Enum.Parse(typeof(E_DID), chromas_ParamId.ToString());
            string chromas_Name = string.Format("{0}ChromaCKSecondary", this.Name);
            // CKSecondary lands at index [2] with offset IncIDSSET and is also outside the
            // composite. A second call to CreateChroma appends three more entries at [3] to [5].
            this._chromaPath.Add(new Chroma(chromas_Name, chromas_Did));
        }

        /// <summary>
        /// The Wash ID stacks IncDIDWASH on top of IncDIDBASE. With illustrative values 1000 + 3 +
        /// 10 + 1, the Base ID is 1013 and the Wash ID is 1014.
        /// </summary>
        public void CreatePstPtnColor()
        {
            long colorb_ParamId = PST_PTN_COLOR_NUM.ConstDID + (int)this.DID + PST_PTN_COLOR_NUM.IncDIDBASE;
            E_DID colorb_Did = (E_DID)Enum.Parse(typeof(E_DID), colorb_ParamId.ToString());
            string colorb_Name = string.Format("{0}PstPtnColorBase", this.Name);
            // The Base entry is index [0], the only PstPtnColor entry the composite reads.
            this._pstPtnColorPath.Add(new PstPtnColor(colorb_Name, colorb_Did));

            long colorw_ParamId = PST_PTN_COLOR_NUM.ConstDID + (int)this.DID + PST_PTN_COLOR_NUM.IncDIDBASE + PST_PTN_COLOR_NUM.IncDIDWASH;
            E_DID colorw_Did = (E_DID)Enum.Parse(typeof(E_DID), colorw_ParamId.ToString());
            string colorw_Name = string.Format("{0}PstPtnColorWash", this.Name);
            // The Wash entry is index [1], so its changes do not trigger a composite recompute.
            this._pstPtnColorPath.Add(new PstPtnColor(colorw_Name, colorw_Did));
        }
        /// <summary>
        /// This single PstPtnWash object is separate from the Wash entry in the PstPtnColor
        /// collection. It has its own constant set and does feed the composite.
        /// </summary>
        public void CreatePstPtnWash()
        {
            long wash_ParamId = PST_PTN_WASH_NUM.ConstDID + (int)this.DID + PST_PTN_WASH_NUM.IncDID;
            E_DID wash_Did = (E_DID)Enum.Parse(typeof(E_DID), wash_ParamId.ToString());
            string wash_Name = string.Format("{0}PstPtnWash", this.Name);
            this._pstPtnWashPath = new PstPtnWash(wash_Name, wash_Did);
        }

        /// <summary>
        /// Same pattern with the BLINE_WASH_NUM constants. Like CreatePstPtnWash it creates one
        /// object that contributes to the composite.
        /// </summary>
        public void CreateBLineWash()
        {
            long wash_ParamId = BLINE_WASH_NUM.ConstDID + (int)this.DID + BLINE_WASH_NUM.IncDID;
            E_DID wash_Did = (E_DID)Enum.Parse(typeof(E_DID), wash_ParamId.ToString());
            string wash_Name = string.Format("{0}BLineWash", this.Name);
            this._bLineWashPath = new BLineWash(wash_Name, wash_Did);
        }
        /// <summary>
        /// Follows the same Base-then-Wash layout and ID stacking as CreatePstPtnColor.
        /// </summary>
        public void CreateBLineColor()
        {
            long colorb_ParamId = BLINE_COLOR_NUM.ConstDID + (int)this.DID + BLINE_COLOR_NUM.IncDIDBASE;
            E_DID colorb_Did = (E_DID)Enum.Parse(typeof(E_DID), colorb_ParamId.ToString());
            string colorb_Name = string.Format("{0}BLineColorBase", this.Name);
            // The Base entry at index [0] is the BLineColor object the composite subscribes to and
            // reads.
            this._bLineColorPath.Add(new BLineColor(colorb_Name, colorb_Did));

            long colorw_ParamId = BLINE_COLOR_NUM.ConstDID + (int)this.DID + BLINE_COLOR_NUM.IncDIDBASE + BLINE_COLOR_NUM.IncDIDWASH;
            E_DID colorw_Did = (E_DID)Enum.Parse(typeof(E_DID), colorw_ParamId.ToString());
            string colorw_Name = string.Format("{0}BLineColorWash", this.Name);
            // The Wash entry at index [1] is left out of the composite.
            this._bLineColorPath.Add(new BLineColor(colorw_Name, colorw_Did));
        }

        /// <summary>
        /// Follows the same Base-then-Wash layout and ID stacking as CreatePstPtnColor.
        /// </summary>
        public void CreateMatFillColor()
        {
            long colorb_ParamId = MATFILL_COLOR_NUM.ConstDID + (int)this.DID + MATFILL_COLOR_NUM.IncDIDBASE;
            E_DID colorb_Did = (E_DID)Enum.Parse(typeof(E_DID), colorb_ParamId.ToString());
            string colorb_Name = string.Format("{0}MatFillColorBase", this.Name);
            // The Base entry at index [0] is the MatFillColor object the composite subscribes to
            // and reads.
            this._matFillColorPath.Add(new MatFillColor(colorb_Name, colorb_Did));

            long colorw_ParamId = MATFILL_COLOR_NUM.ConstDID + (int)this.DID + MATFILL_COLOR_NUM.IncDIDBASE + MATFILL_COLOR_NUM.IncDIDWASH;
            E_DID colorw_Did = (E_DID)Enum.Parse(typeof(E_DID), colorw_ParamId.ToString());
            string colorw_Name = string.Format("{0}MatFillColorWash", this.Name);
            // The Wash entry at index [1] is left out of the composite. Repeated calls keep
            // appending Base and Wash pairs.
            this._matFillColorPath.Add(new MatFillColor(colorw_Name, colorw_Did));
        }
        /// <summary>
        /// Same pattern with the MATFILL_WASH_NUM constants. It yields a single object that feeds
        /// the composite, separate from the Wash entry of MatFillColor.
        /// </summary>
        public void CreateMatFillWash()
        {
            long wash_ParamId = MATFILL_WASH_NUM.ConstDID + (int)this.DID + MATFILL_WASH_NUM.IncDID;
            E_DID wash_Did = (E_DID)Enum.Parse(typeof(E_DID), wash_ParamId.ToString());
            string wash_Name = string.Format("{0}MatFillWash", this.Name);
            this._matFillWashPath = new MatFillWash(wash_Name, wash_Did);
        }
        #endregion

        /// <summary>
        /// Flips the checked state and returns the new value. A value that is not true, as read by
        /// Convert.ToBoolean, is treated as unchecked.
        /// </summary>
        public bool ChangeIsChecked()
        {
            // The constructor sets false, so the first call on a new object writes true and
            // returns true, and a second call writes false and returns false.
            if (Convert.ToBoolean(this._IsChecked.Property))
            {
                this._IsChecked.ModifyProperty(false);
                return false;
            }
            else
            {
                this._IsChecked.ModifyProperty(true);
                return true;
            }
        }
        /// <summary>
        /// Writes the given value directly without reading the current one. The trailing return has
        /// no effect.
        /// </summary>
        public void SetIsChecked(bool isChecked)
        {
            this._IsChecked.ModifyProperty(isChecked);
            return;
        }

        #region NestClass
        /// <summary>
        /// Each nested sub-parameter exposes its device state (Type, Tension, Continuity, Bias,
        /// Hold) by E_PID. It also keeps a local IsChecked flag that lives only in this object and
        /// is not part of that state.
        /// </summary>
        public class VideoProc : DeviceBase
        {
            /// <summary>
            /// This flag starts with the same enum value as the outer class's flag until the
            /// constructor writes false. It is local to this object and is never sent anywhere by
            /// the code here.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public VideoProc(string Name, E_DID DID)
                : base(Name, DID)
            {
                // Each sub-parameter starts unchecked on its own, independent of the outer
                // MEKeyerPath flag.
                this._IsChecked.ModifyProperty(false);
            }
            /// <summary>
            /// The State indexer is read on every access, so callers always see the current device
            /// value.
            /// </summary>
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            /// <summary>
            /// Tension, Continuity and Bias are exposed for callers but take no part in the
            /// composite, which reads only Type and Hold.
            /// </summary>
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            /// <summary>
            /// Returns the local flag rather than an entry from State.
            /// </summary>
            public IProperty IsChecked { get { return this._IsChecked; } }
            /// <summary>
            /// Flips the checked state and returns the new value, as MEKeyerPath.ChangeIsChecked
            /// does.
            /// </summary>
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// One class backs two fields, KeyerWipePath and KeyerWipe2Path, which differ only in name
        /// and device ID. Both feed the composite.
        /// </summary>
        public class KeyerWipe : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public KeyerWipe(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            /// <summary>
            /// Flips only this object's local flag. The outer MEKeyerPath.IsChecked and the flags
            /// of sibling sub-parameters are unaffected.
            /// </summary>
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// CreateBoxGen creates one instance per path, and it contributes its Type and Hold to the
        /// composite.
        /// </summary>
        public class BoxGen : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public BoxGen(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has two instances, Force at [0] and Inhibit at [1]. Only the Force entry
        /// contributes to the composite.
        /// </summary>
        public class MaskSetup : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public MaskSetup(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }        
        /// <summary>
        /// Each path has a single instance, created by CreateOpacity, that contributes to the
        /// composite.
        /// </summary>
        public class Opacity : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public Opacity(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has a single instance, created by CreateSetup. It is a different type from
        /// BLineSetup, although the two expose the same members.
        /// </summary>
        public class Setup : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public Setup(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has three instances: the main entry, CKPrimary and CKSecondary. Only the main
        /// entry at [0] contributes to the composite.
        /// </summary>
        public class Chroma : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public Chroma(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }        
        /// <summary>
        /// Each path has a single instance, created by CreatePstPtnSize, that contributes to the
        /// composite.
        /// </summary>
        public class PstPtnSize : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public PstPtnSize(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has a single instance, created by CreatePstPtnBorder, that contributes to the
        /// composite.
        /// </summary>
        public class PstPtnBorder : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public PstPtnBorder(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has two instances, Base at [0] and Wash at [1]. Only Base contributes to the
        /// composite.
        /// </summary>
        public class PstPtnColor : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public PstPtnColor(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has a single instance, created by CreatePstPtnWash. It contributes to the
        /// composite, unlike the Wash entry of PstPtnColor.
        /// </summary>
        public class PstPtnWash : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public PstPtnWash(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has a single instance, created by CreateBLineWash, that contributes to the
        /// composite.
        /// </summary>
        public class BLineWash : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public BLineWash(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has a single instance, created by CreateBLineSetup from the BLINE_SETUP_NUM
        /// constants, that contributes to the composite.
        /// </summary>
        public class BLineSetup : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public BLineSetup(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has two instances, Base at [0] and Wash at [1]. Only Base contributes to the
        /// composite.
        /// </summary>
        public class BLineColor : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public BLineColor(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has two instances, Base at [0] and Wash at [1]. Only Base contributes to the
        /// composite.
        /// </summary>
        public class MatFillColor : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public MatFillColor(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has a single instance, created by CreateMatFillWash, that contributes to the
        /// composite.
        /// </summary>
        public class MatFillWash : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public MatFillWash(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has a single instance, created by CreateShadow, that contributes to the
        /// composite.
        /// </summary>
        public class Shadow : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public Shadow(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        /// <summary>
        /// Each path has a single instance, created by CreateGlow, that contributes to the
        /// composite.
        /// </summary>
        public class Glow : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (object)SuiteIDType.Unknown);
            public Glow(string Name, E_DID DID)
                : base(Name, DID)
            {
                this._IsChecked.ModifyProperty(false);
            }
            /// <summary>
            /// Glow's Type is the last operand of the AND in UpdateMEKeyerPathType. AND is
            /// order-independent, so its place in the chain does not change the result.
            /// </summary>
            public IProperty Type { get { return this.State[E_PID.Type]; } }
            public IProperty Tension { get { return this.State[E_PID.Tension]; } }
            public IProperty Continuity { get { return this.State[E_PID.Continuity]; } }
            public IProperty Bias { get { return this.State[E_PID.Bias]; } }
            public IProperty Hold { get { return this.State[E_PID.Hold]; } }
            public IProperty IsChecked { get { return this._IsChecked; } }
            /// <summary>
            /// Like every sibling's toggle, this returns the value it has just written, so callers
            /// can use the return value instead of reading IsChecked again.
            /// </summary>
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
                return;
            }
        }
        #endregion
    }
}
