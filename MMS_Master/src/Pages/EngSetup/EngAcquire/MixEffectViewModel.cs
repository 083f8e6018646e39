/*
 * Backs the engineering acquire page for mix-effect resources. It keeps the LogicalResources and
 * PhysicalResources lists from its base class, sizes and indexes them per switcher model, and
 * exposes fixed slices of them for the view to bind. Device-list and property events never touch
 * the lists directly: each handler queues one of the prebuilt messages from
 * UIUpdateMessageFactory, and that message's UpdateUI calls the matching Update method.
 * UpdateResourceAssignment is the main path. It copies the assignment lists under their locks,
 * fills the physical slots by position, counts physical boards per logical index, and then
 * refreshes logical slots, multiviewers, keyer counts and selection flags in that order. The TRACE
 * symbol defined here keeps the Trace.WriteLine call in UpdateLogicalResources compiled in, since
 * Trace methods are conditional on it.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Devices;
using SharedEnums;
using SwitcherMenuShared;
using UIShared.UIUpdate;
using Devices.CplList;
using Devices.ResourceAcquisition;
using Devices.CplParameters;
using System.Windows;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Mix-effect flavour of the generic assignment view model. Every list slice and every Update
    /// method below indexes PhysicalResources and LogicalResources by fixed positions, so the order
    /// in which InitializeViewModel adds items is a contract for the whole class.
    /// </summary>
    public class MixEffectViewModel : ResourceAssignmentViewModel<MixEffectLogicalResourceViewModel, PhysicalResourceViewModel>
    {
        /// <summary>
        /// Positions of logical resources in LogicalResources on non-Salsa models. ME4 and ME5 have
        /// swapped values, so slot 3 holds ME5 and slot 4 holds ME4; LogicalList undoes this when
        /// it enumerates.
        /// </summary>
        public enum E_MELogical
        {
            ME1 = 0,
            ME2 = 1,
            ME3 = 2,
            ME4 = 4,
            ME5 = 3,
            EDPM = 5,

            MU1 = 6,
            MU2 = 7,
            MU3 = 8,
            MU4 = 9,
        }

        /// <summary>
        /// Salsa logical positions. The first ten match E_MELogical, and BME1–BME5 take slots
        /// 10–14. Those BME slots exist only when DisplayBMEs was true at construction.
        /// </summary>
        public enum E_MELogicalSalsa
        {
            ME1 = 0,
            ME2 = 1,
            ME3 = 2,
            ME4 = 4,
            ME5 = 3,
            EDPM = 5,

            MU1 = 6,
            MU2 = 7,
            MU3 = 8,
            MU4 = 9,

            BME1 = 10,
            BME2 = 11,
            BME3 = 12,
            BME4 = 13,
            BME5 = 14,
        }

        /// <summary>
        /// Physical slot positions for the model handled in the final else branches (the Enchilada
        /// board-state path). Its ten values match the ten physical view models created for
        /// non-Salsa models. The Schooner and Slapshot enums index into that same ten-slot list.
        /// </summary>
        public enum E_MEPhysical
        {
            MEA1MEA = 0,
            MEA2MEB = 1,
            MEB1MEC = 2,
            MEB2MED = 3,
            ME90ME50 = 4,
            MEC1 = 5,
            MEC2 = 6,
            MED1 = 7,
            MED2 = 8,
            MU = 9,
        }

        /// <summary>
        /// Salsa physical positions. Slots 0–9 hold mix-effect boards and the multiviewer. Slots
        /// 10–18 are three keyer pairs for each of A3, B3 and C3, and they exist only when
        /// Display8Keyers was true at construction.
        /// </summary>
        public enum E_MESalsaPhysical
        {
            MEA1 = 0,
            MEA2 = 1,
            MEA3 = 2,
            MEB1 = 3,
            MEB2 = 4,
            MEB3 = 5,
            MEC1 = 6,
            MEC2 = 7,
            MEC3 = 8,
            MV = 9,
            MEA3_KP1 = 10,
            MEA3_KP2 = 11,
            MEA3_KP3 = 12,
            MEB3_KP1 = 13,
            MEB3_KP2 = 14,
            MEB3_KP3 = 15,
            MEC3_KP1 = 16,
            MEC3_KP2 = 17,
            MEC3_KP3 = 18
        }

        /// <summary>
        /// Schooner view of the same ten physical slots created for non-Salsa models; only slots
        /// 0–7 are named here.
        /// </summary>
        public enum E_MESchoonerPhysical
        {
            MEA1 = 0,
            MEA2 = 1,
            MEA3 = 2,
            MEB1 = 3,
            MEB2 = 4,
            MEB3 = 5,
            MVA = 6,
            MVB = 7
        }

        /// <summary>
        /// Slapshot view of the ten non-Salsa physical slots; slots 0–8 are named here.
        /// </summary>
        public enum E_MESlapshotPhysical
        {
            MEA1 = 0,
            MEA2 = 1,
            MEA3 = 2,
            MEV1 = 3,
            MEV2 = 4,
            MEV3 = 5,
            EDPM1 = 6,
            MVA = 7,
            MVB = 8
        }

        private bool isEDPMLicenseAvailable = false;
        /// <summary>
        /// Set by UpdateSWOptionReportList from the software option entry and the per-suite EDPM
        /// acquisition flags. The setter raises change notification only on an actual change.
        /// </summary>
        public bool IsEDPMLicenseAvailable
        {
            get { return isEDPMLicenseAvailable; }
            set { if (isEDPMLicenseAvailable != value) { isEDPMLicenseAvailable = value; OnPropertyChanged("IsEDPMLicenseAvailable"); } }
        }
        /// <summary>
        /// Hidden rather than Collapsed, so the bound element keeps its layout space on Slapshot.
        /// </summary>
        public Visibility HideForSlapshot
        {
            get { return ((IsSlapshot) ? Visibility.Hidden : Visibility.Visible); }
        }
        private int muCount = 0;
        /// <summary>
        /// Mirrors the surface control point's MultiviewersAvailable property.
        /// UpdateMultiviewersAvailable refreshes it at the end of each assignment update and from
        /// its own queued message.
        /// </summary>
        public int MUCount
        {
            get { return muCount; }
            set { if (muCount != value) { muCount = value; OnPropertyChanged("MUCount"); } }
        }

        private bool isMultiViewerLicenseAvailable = false;
        /// <summary>
        /// Copied from the MuViewerEnabled flag of software option entry 8 whenever that list has
        /// more than eight entries.
        /// </summary>
        public bool IsMultiViewerLicenseAvailable
        {
            get { return isMultiViewerLicenseAvailable; }
            set { if (isMultiViewerLicenseAvailable != value) { isMultiViewerLicenseAvailable = value; OnPropertyChanged("IsMultiViewerLicenseAvailable"); } }
        }

        /// <summary>
        /// Yields logical slots 6, 7 and 9, with slot 8 inserted only when the frame reports
        /// exactly four logical multiviewers. For example, with two logical multiviewers it yields
        /// MU1, MU2 and MU4. The multiviewer assignment methods match incoming items only against
        /// this slice.
        /// </summary>
        public IEnumerable<MixEffectLogicalResourceViewModel> MULogicalList
        {
            get
            {
                yield return LogicalResources[6];
                yield return LogicalResources[7];
                if(SystemResources.Frame.ResourceModel.NumberOfMultiviewerLogical == 4)
                    yield return LogicalResources[8];
                yield return LogicalResources[9];
            }
        }

        /// <summary>
        /// Enumerates slot 4 before slot 3 so that, given the swapped enum values, the view shows
        /// ME1, ME2, ME3, ME4, ME5 in name order.
        /// </summary>
        public IEnumerable<MixEffectLogicalResourceViewModel> LogicalList
        {
            get
            {
                yield return LogicalResources[0];
                yield return LogicalResources[1];
                yield return LogicalResources[2];
                yield return LogicalResources[4];
                yield return LogicalResources[3];
            }
        }

        /// <summary>
        /// Empty unless the model is Salsa and BMEs are displayed. Slots 10–14 exist only in that
        /// case, so this guard is what keeps the indexing in range.
        /// </summary>
        public IEnumerable<MixEffectLogicalResourceViewModel> BMELogicalList
        {
            get
            {
                if(IsSalsa && DisplayBMEs)
                {
                    yield return LogicalResources[10];
                    yield return LogicalResources[11];
                    yield return LogicalResources[12];
                    yield return LogicalResources[13];
                    yield return LogicalResources[14];
                }
            }
        }


        /// <summary>
        /// First four physical slots of the E_MEPhysical layout. Each cast assumes the slot holds a
        /// MixEffectPhysicalResourceViewModel, which is what InitializeViewModel creates for slots
        /// 0–9.
        /// </summary>
        public IEnumerable<MixEffectPhysicalResourceViewModel> PhysicalListTop
        {
            get
            {          
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MEPhysical.MEA1MEA];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MEPhysical.MEA2MEB];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MEPhysical.MEB1MEC];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MEPhysical.MEB2MED];
            }
        }

        /// <summary>
        /// Interleaves the A and B rows (MEA1, MEB1, MEA2, MEB2, MEA3, MEB3), so the enumeration
        /// order differs from the slot order 0–5.
        /// </summary>
        public IEnumerable<MixEffectPhysicalResourceViewModel> SchoonerPhysicalList
        {
            get
            {
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESchoonerPhysical.MEA1];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESchoonerPhysical.MEB1];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESchoonerPhysical.MEA2];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESchoonerPhysical.MEB2];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESchoonerPhysical.MEA3];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESchoonerPhysical.MEB3];
            }
        }

        /// <summary>
        /// Alternates A and V rows. MEV3 is left out here and exposed alone through SlapshotVPE3.
        /// </summary>
        public IEnumerable<MixEffectPhysicalResourceViewModel> SlapshotPhysicalList
        {
            get
            {
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESlapshotPhysical.MEA1];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESlapshotPhysical.MEV1];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESlapshotPhysical.MEA2];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESlapshotPhysical.MEV2];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESlapshotPhysical.MEA3];
            }
        }

        /// <summary>
        /// Single-element enumerable, so MEV3 can bind to a separate part of the view.
        /// </summary>
        public IEnumerable<MixEffectPhysicalResourceViewModel> SlapshotVPE3
        {
            get
            {
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESlapshotPhysical.MEV3];
            }
        }

        /// <summary>
        /// Salsa A and B first/second boards, plus the C row only on large system models; six slots
        /// on large models and four otherwise.
        /// </summary>
        public IEnumerable<MixEffectPhysicalResourceViewModel> SalsaPhysicalList
        {
            get
            {
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEA1];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEA2];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEB1];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEB2];
                if (IsSystemModelLarge)
                {
                    yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEC1];
                    yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEC2];
                }
            }
        }
        /// <summary>
        /// Third board of each Salsa row, which is the one that owns keyer pairs: A3 and B3, plus
        /// C3 on large models.
        /// </summary>
        public IEnumerable<MixEffectPhysicalResourceViewModel> SalsaME3PhysicalList
        {
            get
            {

                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEA3];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEB3];
                if (IsSystemModelLarge)
                {
                    yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEC3];
                }
            }
        }

        /// <summary>
        /// Cast to KeyerPairPhysicalResourceViewModel, which only slots 10–18 hold. These slots
        /// exist only when Display8Keyers was true at construction, so the outer guard must match
        /// that state. This yields nine pairs on large models and six otherwise.
        /// </summary>
        public IEnumerable<KeyerPairPhysicalResourceViewModel> SalsaPhysicalKeyerPairList
        {
            get
            {
                if(Display8Keyers)
                {
                    yield return (KeyerPairPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEA3_KP1];
                    yield return (KeyerPairPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEA3_KP2];
                    yield return (KeyerPairPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEA3_KP3];
                    yield return (KeyerPairPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEB3_KP1];
                    yield return (KeyerPairPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEB3_KP2];
                    yield return (KeyerPairPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEB3_KP3];

                    if(IsSystemModelLarge)
                    {
                        yield return (KeyerPairPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEC3_KP1];
                        yield return (KeyerPairPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEC3_KP2];
                        yield return (KeyerPairPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MEC3_KP3];
                    }
                }
            }
        }

        /// <summary>
        /// Slots 5–8 of the E_MEPhysical layout (C and D rows).
        /// </summary>
        public IEnumerable<MixEffectPhysicalResourceViewModel> PhysicalListBottom
        {
            get
            {
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MEPhysical.MEC1];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MEPhysical.MEC2];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MEPhysical.MED1];
                yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MEPhysical.MED2];
            }
        }

        /// <summary>
        /// Collects the multiviewer slots and the partial ME slot that do not fit the regular rows.
        /// With two physical multiviewers it picks MVA/MVB at slots 7/8 (Slapshot) or 6/7
        /// (otherwise). With one multiviewer it picks slot 9 under either enum.
        /// </summary>
        public IEnumerable<MixEffectPhysicalResourceViewModel> OddPhysicalList
        {
            get
            {
                if (SystemResources.Frame.ResourceModel.NumberOfMultiviewerPhysical == 2)
                {
                    if (IsSlapshot)
                    {
                        yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESlapshotPhysical.MVA];
                        yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESlapshotPhysical.MVB];
                    }
                    else
                    {
                        yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESchoonerPhysical.MVA];
                        yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESchoonerPhysical.MVB];
                    }
                }
                else if (SystemResources.Frame.ResourceModel.NumberOfMultiviewerPhysical == 1)
                {
                    if (IsSalsa)
                        yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MESalsaPhysical.MV];
                    else
                        yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MEPhysical.MU];
                }
                // Appended independently of the multiviewer branch, so a frame with one partial ME
                // adds slot 4 after any multiviewer entries.
                if(SystemResources.Frame.ResourceModel.NumberOfMEPartial == 1)
                    yield return (MixEffectPhysicalResourceViewModel)PhysicalResources[(int)E_MEPhysical.ME90ME50];
            }
        }

        /// <summary>
        /// Constant; it does not depend on IsSlapshot.
        /// </summary>
        public Visibility IsVisibleForSlapshot
        {
            get { return Visibility.Visible; }
        }

        /// <summary>
        /// Indexed by logical index. UpdatePhysicalResourceAssignment fills it with how many
        /// physical boards of the current suite map to each logical index, and
        /// UpdateLogicalResourceAssignment reads it to detect logical MEs spread over more than one
        /// board. Its length comes from MixEffectNameFormatter.NumLogicalMEs().
        /// </summary>
        public uint[] LogicalMePhysicalMeCounts;

        private UIUpdateMessageFactory uiUpdateMessageFactory;

        /// <summary>
        /// Keyer count given to every Salsa first/second board. It is also the starting value that
        /// keyer pairs assigned elsewhere reduce in UpdateKeyerDisplay.
        /// </summary>
        private ushort defaultKeyerNum = 6;

        /// <summary>
        /// Builds the slots, then wires every device list and property change to a queued UI
        /// message. Each subscription to a property is followed by one direct handler call, so the
        /// initial state is loaded without waiting for a change.
        /// </summary>
        public MixEffectViewModel()
        {
            // Runs before InitializeViewModel, because that method sizes LogicalMePhysicalMeCounts
            // from MixEffectNameFormatter.NumLogicalMEs().
            MixEffectNameFormatter.UpdateDictionaryList();

            // Slots must exist before the factory or any handler runs, since every Update method
            // indexes them directly.
            InitializeViewModel();

            // The factory builds one message of each kind bound to this instance. The handlers
            // below queue those same objects repeatedly instead of allocating new ones.
            uiUpdateMessageFactory = new UIUpdateMessageFactory(this);

            SystemResources.Frame.ResourceAcquisition.MixEffects.ListReady += OnAssignmentListReady;
            SystemResources.Frame.ResourceAcquisition.KeyerPairResource.ListReady += OnAssignmentListReady;
            SystemResources.Frame.ResourceAcquisition.MultiViewerResource.ListReady += OnMultiViewerAssignmentListReady;
            SystemResources.Frame.ResourceAcquisition.MixEffectLogicalDevices.ListReady += OnLogicalListReady;
            SystemResources.Frame.ResourceAcquisition.MixEffectsBoardState.ListReady += OnMixEffectsBoardStateListReady;
            // The AcquireMEList list is subscribed explicitly. OnSuiteChanged later repeats the
            // same unsubscribe and subscribe pair around its ListReady handler.
            SystemResources.Frame.ListCollection.AcquireMEList.Subscribe();
            SystemResources.Frame.ListCollection.AcquireMEList.ListReady += OnAssignmentListReady;
            DeviceProperty prop = SystemResources.Frame.SuiteSurfaceCtlPoint.MultiviewersAvailable as DeviceProperty;
            prop.PropertyChanged += MultiviewersAvailablePropertyChanged;
            // Seeds MUCount immediately. This and the following direct calls pass null sender and
            // args, which the handlers ignore.
            this.MultiviewersAvailablePropertyChanged(null, null);
            prop = SystemResources.Frame.MultiViewer1.MultiViewerOptionAvailable as DeviceProperty;
            prop.PropertyChanged += DpmultiViewerOptionAvailablePropertyChange;
            // Each of the four multiviewer option properties shares one handler, because
            // UpdateMultiViewerOptionMessageOperation rereads all four values anyway.
            this.DpmultiViewerOptionAvailablePropertyChange(null, null);
            prop = SystemResources.Frame.MultiViewer2.MultiViewerOptionAvailable as DeviceProperty;
            prop.PropertyChanged += DpmultiViewerOptionAvailablePropertyChange;
            this.DpmultiViewerOptionAvailablePropertyChange(null, null);
            prop = SystemResources.Frame.MultiViewer3.MultiViewerOptionAvailable as DeviceProperty;
            prop.PropertyChanged += DpmultiViewerOptionAvailablePropertyChange;
            this.DpmultiViewerOptionAvailablePropertyChange(null, null);
            prop = SystemResources.Frame.MultiViewer4.MultiViewerOptionAvailable as DeviceProperty;
            prop.PropertyChanged += DpmultiViewerOptionAvailablePropertyChange;
            this.DpmultiViewerOptionAvailablePropertyChange(null, null);

            // Stores the handler in a field and queues an initial software option evaluation.
            SubscribeToSoftwareOptionsList();

            SubscribeToSuiteEDPMProperties();

            // Queues the first full assignment pass. OnMultiViewerAssignmentListReady queues the
            // same message, so the second call only adds another request for that pass.
            OnAssignmentListReady(null, null);

            OnMultiViewerAssignmentListReady(null, null);

            prop = SystemResources.Frame.SystemConfig.SuiteName as DeviceProperty;
            prop.PropertyChanged += this.UpdateSuiteName;
            prop = SystemResources.Frame.SystemConfigSuite2.SuiteName as DeviceProperty;
            prop.PropertyChanged += this.UpdateSuiteName;
            prop = SystemResources.Frame.SystemConfigSuite3.SuiteName as DeviceProperty;
            prop.PropertyChanged += this.UpdateSuiteName;
            prop = SystemResources.Frame.SystemConfigSuite4.SuiteName as DeviceProperty;
            prop.PropertyChanged += this.UpdateSuiteName;
            // The static instance is set only after everything above has run, so Instance()
            // returns null until the first constructor completes. A later construction replaces
            // it.
            mixEffectViewModel = this;

        }

        static MixEffectViewModel mixEffectViewModel;
        /// <summary>
        /// Global accessor for the most recently constructed view model; other code can reach this
        /// page's state through it.
        /// </summary>
        public static MixEffectViewModel Instance() { return mixEffectViewModel; }

        EventHandler softwareOptionsListHandler;
        /// <summary>
        /// Keeps the delegate in softwareOptionsListHandler so that one stored instance is attached
        /// to SoftwareOptions.ListReady, then queues one initial evaluation.
        /// </summary>
        private void SubscribeToSoftwareOptionsList()
        {
            softwareOptionsListHandler = new EventHandler(OnSoftwareOptionsListReady);
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += softwareOptionsListHandler;

            OnSoftwareOptionsListReady(null, null);
        }

        /// <summary>
        /// detects suite changes
        /// </summary>
        /// <param name="sender"> node </param>
        /// <param name="args"> event args </param>
        private void OnSuiteChanged(object sender, EventArgs args)
        {
            OnSoftwareOptionsListReady(null, null);
            // The handler is detached before Unsubscribe and reattached after Subscribe, so
            // exactly one OnAssignmentListReady stays attached and the re-subscription's ListReady
            // raises it once for the new suite.
            SystemResources.Frame.ListCollection.AcquireMEList.ListReady -= OnAssignmentListReady;
            SystemResources.Frame.ListCollection.AcquireMEList.Unsubscribe();
            SystemResources.Frame.ListCollection.AcquireMEList.Subscribe();
            SystemResources.Frame.ListCollection.AcquireMEList.ListReady += OnAssignmentListReady;
        }

        /// <summary>
        /// to find if the suite has the EDPM enabled
        /// </summary>
        private void SubscribeToSuiteEDPMProperties()
        {
            // OnSoftwareOptionsListReady takes (object, EventArgs) but is attached to
            // PropertyChanged events. Delegate parameter contravariance allows this, since
            // PropertyChangedEventArgs derives from EventArgs. Any change to the active EDPM count
            // or to any suite's acquisition flag therefore requeues the license evaluation.
            DeviceProperty prop = SystemResources.Frame.Sys_Global.SystemActiveEDPMs as DeviceProperty;
            prop.PropertyChanged += OnSoftwareOptionsListReady;
            prop = SystemResources.Frame.Sys_Global.LogicalEDPMAcquiredSuite as DeviceProperty;
            prop.PropertyChanged += OnSoftwareOptionsListReady;
            prop = SystemResources.Frame.SysSuite2_Global.LogicalEDPMAcquiredSuite as DeviceProperty;
            prop.PropertyChanged += OnSoftwareOptionsListReady;
            prop = SystemResources.Frame.SysSuite3_Global.LogicalEDPMAcquiredSuite as DeviceProperty;
            prop.PropertyChanged += OnSoftwareOptionsListReady;
            prop = SystemResources.Frame.SysSuite4_Global.LogicalEDPMAcquiredSuite as DeviceProperty;
            prop.PropertyChanged += OnSoftwareOptionsListReady;
            ((INotifyPropertyChanged)Frame.Instance.Surface_Global.WhatSuiteAmI).PropertyChanged += OnSuiteChanged;
        }

        /// <summary>
        /// Creates every logical and physical slot in the fixed order that the enums and list
        /// slices rely on. It also sizes LogicalMePhysicalMeCounts. It is called once, from the
        /// constructor, so later changes to IsSalsa, DisplayBMEs or Display8Keyers do not resize
        /// the lists.
        /// </summary>
        private void InitializeViewModel()
        {
            if(IsSalsa)
            {
                int numItemsToSkip = 5;
                // Salsa logical count: 15 with BMEs shown, otherwise 15 − 5 = 10, which drops the
                // BME1–BME5 slots at the end.
                for (int i = 0; i < ((DisplayBMEs) ? Enum.GetValues(typeof(E_MELogicalSalsa)).Length : (Enum.GetValues(typeof(E_MELogicalSalsa)).Length - numItemsToSkip)); i++)
                {

                    MixEffectLogicalResourceViewModel logical = new MixEffectLogicalResourceViewModel();
                    logical.CurrentSuite = this.CurrentSuite;
                    // Maps slot position to the device logical index. Slots 0–4 become 1–5, slot 5
                    // (EDPM) becomes 11, slots 6–9 (MU1–MU4) become 7–10, and slots 10–14 (BMEs)
                    // become 12–16. For example, i = 3 gives 4 and i = 5 gives 11.
                    int logicalIndex = -1;
                    if (i == 5)
                        logicalIndex = 11;
                    else if (i == 6)
                        logicalIndex = 7;
                    else if (i == 7)
                        logicalIndex = 8;
                    else if (i == 8)
                        logicalIndex = 9;
                    else if (i == 9)
                        logicalIndex = 10;
                    else if (i == 10)
                        logicalIndex = 12; //BME1
                    else if (i == 11)
                        logicalIndex = 13; //BME2
                    else if (i == 12)
                        logicalIndex = 14; //BME3
                    else if (i == 13)
                        logicalIndex = 15; //BME4
                    else if (i == 14)
                        logicalIndex = 16; //BME5
                    else
                        logicalIndex = i + 1;
                    logical.LogicalIndex = logicalIndex;
                    LogicalResources.Add(logical);
                }

                // 19 Salsa enum values minus the 9 keyer pair entries gives 10 mix-effect slots
                // (MEA1 through MV at positions 0–9).
                for (int i = 0; i < Enum.GetValues(typeof(E_MESalsaPhysical)).Length - 9; i++)
                {
                    PhysicalResources.Add(new MixEffectPhysicalResourceViewModel());
                }

                if(Display8Keyers)
                {
                    // Adds the nine keyer pair slots at positions 10–18, each numbered 0–8 in row
                    // order A3, B3, C3.
                    for(int i = 0; i < 9; i++)
                    {
                        PhysicalResources.Add(new KeyerPairPhysicalResourceViewModel(i));
                    }
                }
            }
            else
            {
                // Same slot-to-logical-index mapping as Salsa without the BME range: 10 slots
                // mapping to 1–5, 11 and 7–10.
                for (int i = 0; i < Enum.GetValues(typeof(E_MELogical)).Length; i++)
                {
                    MixEffectLogicalResourceViewModel logical = new MixEffectLogicalResourceViewModel();
                    logical.CurrentSuite = this.CurrentSuite;
                    int logicalIndex = -1;
                    if (i == 5)
                        logicalIndex = 11;
                    else if (i == 6)
                        logicalIndex = 7;
                    else if (i == 7)
                        logicalIndex = 8;
                    else if (i == 8)
                        logicalIndex = 9;
                    else if (i == 9)
                        logicalIndex = 10;
                    else
                        logicalIndex = i + 1;
                    logical.LogicalIndex = logicalIndex;
                    LogicalResources.Add(logical);
                }

                // Ten physical slots. Schooner and Slapshot also use this list, reading it through
                // their own enums.
                for (int i = 0; i < Enum.GetValues(typeof(E_MEPhysical)).Length; i++)
                {
                    PhysicalResources.Add(new MixEffectPhysicalResourceViewModel());
                }

            }
            
            // Allocated after the slots and sized from the formatter, not from
            // LogicalResources.Count. Indexes are checked against NumLogicalMEs before use.
            LogicalMePhysicalMeCounts = new uint[MixEffectNameFormatter.NumLogicalMEs()];
        }

        /// <summary>
        /// Every handler below only queues a message. The list or property is read later, inside
        /// the message's UpdateUI, so these handlers do not read device state themselves.
        /// </summary>
        protected void OnSoftwareOptionsListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateSoftwareOptionMessage);
        }

        protected void DpmultiViewerOptionAvailablePropertyChange(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateMultiViewerOptionAvailableMessage);
        }

        private void MultiviewersAvailablePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateMultiviewersAvailableMessage);
        }
        private void OnLogicalListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateLogicalMessage);
        }

        private void OnAssignmentListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateResourceAssignmentMessage);
        }

        /// <summary>
        /// Multiviewer list changes queue the full assignment message, because the multiviewer
        /// slots are refreshed inside UpdateResourceAssignment.
        /// </summary>
        private void OnMultiViewerAssignmentListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateResourceAssignmentMessage);
        }

        private void OnMixEffectsBoardStateListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateMEBoardStateMessage);
        }
        /// <summary>
        /// Queues a pass that renames every slot and recomputes selection for the new system type.
        /// </summary>
        public override void OnSystemTypeChanged()
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateSystemTypeMessage);
        }

        /// <summary>
        /// Copies assignment items into physical slots by position: item i goes to slot i, and
        /// extra items or extra slots are ignored. While doing so it rebuilds the per-logical board
        /// counts for the current suite. For example, if slots 0 and 1 are both assigned to this
        /// suite with LogicalIndex 2, then LogicalMePhysicalMeCounts[2] becomes 2.
        /// </summary>
        private void UpdatePhysicalResourceAssignment(IList<PhysicalResourceAssignmentListItem> items)
        {
            int numLme = MixEffectNameFormatter.NumLogicalMEs();
            // Counts are rebuilt from zero on every pass, so boards released since the last update
            // stop contributing.
            Array.Clear(LogicalMePhysicalMeCounts, 0, numLme);
            for (int i = 0; i < items.Count && i < PhysicalResources.Count; i++)
            {
                PhysicalResources[i].AssignFrom(items[i]);
                if (PhysicalResources[i].AssignedSuite == this.CurrentSuite)
                {
                    // Only slots 0–9 count. Keyer pair slots (10 and up on Salsa) are assigned but
                    // never counted as boards of a logical ME.
                    if (i <= (int)E_MEPhysical.MU)
                    {
                        int logicalIndex = PhysicalResources[i].LogicalIndex;
                        // Logical indexes at or beyond the array length are skipped rather than
                        // written.
                        if (logicalIndex < numLme)
                        {
                            LogicalMePhysicalMeCounts[logicalIndex]++;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Must run after UpdatePhysicalResourceAssignment, because it reads the counts that method
        /// just rebuilt. Each logical slot takes the first item with the same logical device ID and
        /// suite. Slots with no match are cleared, so stale assignments do not linger.
        /// </summary>
        private void UpdateLogicalResourceAssignment(List<PhysicalResourceAssignmentListItem> items)
        {
            foreach (MixEffectLogicalResourceViewModel logicalResource in LogicalResources)
            {
                PhysicalResourceAssignmentListItem item = items.Find(
                    (i) => logicalResource.LogicalDeviceID == i.LogicalDeviceID &&
                        logicalResource.CurrentSuite == i.Suite);
                if (item != null)
                {
                    logicalResource.AssignFrom(item);
                    // A count above 1 means this logical ME uses several physical boards in the
                    // current suite. Its physical index is then shifted by the model-specific 4K
                    // offset and the slot is flagged for the 4K display.
                    if (logicalResource.LogicalIndex < LogicalMePhysicalMeCounts.Length && LogicalMePhysicalMeCounts[logicalResource.LogicalIndex] > 1)
                    {
                        //Check to the model type to set 4k seq for the particular index of visible 4L keyer pairs-Start
                        if (IsEnchiladaOrMustang)
                        {
                            logicalResource.PhysicalIndex = logicalResource.PhysicalIndex + MixEffectNameFormatter.physicalEnchilada4kIndexOffset;
                        }
                        else if (IsSchooner)
                        {
                            logicalResource.PhysicalIndex = logicalResource.PhysicalIndex + MixEffectNameFormatter.physicalSchooner4kIndexOffset;
                        }
                        else if (IsSalsa)
                        {
                            logicalResource.PhysicalIndex = logicalResource.PhysicalIndex + MixEffectNameFormatter.physicalSalsa4kIndexOffset;
                        }
                        else
                        {
                            logicalResource.PhysicalIndex = logicalResource.PhysicalIndex + MixEffectNameFormatter.physicalSlapshot4kIndexOffset;
                        }
                        // The offset is added to the PhysicalIndex that AssignFrom just set, so it
                        // is applied once per pass. This holds as long as AssignFrom runs first,
                        // as it does here.
                        logicalResource.Is4kItem = 1; //If 4k enabled ,indicate UI to display as 4L
                        //Check to the model type to set 4k seq for the particular index of visible 4L keyer pairs-End
                    }
                }
                else
                {
                    // Also reached when the logical device ID is present but under another suite,
                    // since both fields must match.
                    logicalResource.ClearAssignment();
                }
            }
        }

        /// <summary>
        /// Full assignment refresh. The steps run in a fixed order: physical slots, then logical
        /// slots (which need the counts), then multiviewers for the detected model, then Salsa
        /// keyer counts (which read names set by the earlier steps), then selection flags and the
        /// multiviewer count.
        /// </summary>
        public override void UpdateResourceAssignment()
        {

            MixEffectAssignmentList items = SystemResources.Frame.ResourceAcquisition.MixEffects;
            KeyerPairAssignmentList keyerPairItems = SystemResources.Frame.ResourceAcquisition.KeyerPairResource;
            List<PhysicalResourceAssignmentListItem> listKeyerpair;
            // The keyer pair list is copied under its own lock and the lock is released before the
            // ME lock is taken, so the two locks are never held together.
            using (keyerPairItems.DataLock.AcquireLock())
            {
                listKeyerpair = keyerPairItems.ItemList.ToList();
            }
            
            using (items.DataLock.AcquireLock())
            {
                List<PhysicalResourceAssignmentListItem> listMEs = items.ItemList.ToList();
                // ME items come first and keyer pair items follow. This matches the slot layout,
                // where keyer pair slots sit after the ten mix-effect slots, so position-based
                // assignment lines them up.
                List<PhysicalResourceAssignmentListItem> listSum = listMEs.Concat<PhysicalResourceAssignmentListItem>(listKeyerpair).ToList();
                UpdatePhysicalResourceAssignment(listSum);
                UpdateLogicalResourceAssignment(listSum);
            }

            // Exactly one multiviewer routine runs per pass, chosen by model, so each routine
            // writes only the slots that exist in its layout.
            if (IsSchooner)
                UpdateSchoonerMultiViewerResourceAssignment();
            else if (IsSlapshot)
                UpdateSlapshotMultiViewerResourceAssignment();
            else if (IsSalsa)
                UpdateSalsaMultiViewerResourceAssignment();
            else
                UpdateMultiViewerResourceAssignment();
            // Keyer counts are recomputed only for Salsa, the only model whose slots carry keyer
            // pairs.
            if (IsSalsa)
                UpdateKeyerDisplay();
            // Selection flags depend on the logical names and suites written above, so this must
            // come after every assignment step.
            UpdateSelection();

            //After MVAcquire is Done.
            UpdateMultiviewersAvailable();
        }

        /// <summary>
        /// Sets the number of keyers shown for Salsa logical and physical ME slots. Logical slots
        /// copy the keyer counts from AcquireMEList. Physical slots derive theirs from how many of
        /// their keyer pairs share their logical assignment.
        /// </summary>
        private void UpdateKeyerDisplay()
        {
            AcquireMEList acquireMEResourceList = SystemResources.Frame.ListCollection.AcquireMEList;
            // The cast assumes ItemList is an ObservableCollection of MEAcquireResourceItem.
            ObservableCollection<MEAcquireResourceItem> meList = acquireMEResourceList.ItemList as ObservableCollection<MEAcquireResourceItem>;

            // Covers logical slots 0 through 5 (ME1 through EDPM), limited by both list lengths,
            // pairing slot i with list entry i.
            for (int i = 0; i <= (int)E_MELogical.EDPM && i < LogicalResources.Count && i < meList.Count; i++)
            {
                LogicalResources[i].NumKeyers = meList[i].KeyerCount;
            }

            for(int i = 0; i < PhysicalResources.Count; i++)
            {
                // Slot 9 is the multiviewer, and slots 10 and up are keyer pairs, so the loop ends
                // at 9 without touching them.
                if (i == 9)
                    return;
                ushort numKeyers = 0;
                // First and second boards of any row always show the default six keyers.
                if(PhysicalResources[i].PhysicalName.Contains("A1") || PhysicalResources[i].PhysicalName.Contains("A2") || 
                   PhysicalResources[i].PhysicalName.Contains("B1") || PhysicalResources[i].PhysicalName.Contains("B2") || 
                   PhysicalResources[i].PhysicalName.Contains("C1") || PhysicalResources[i].PhysicalName.Contains("C2"))
                {
                    numKeyers = defaultKeyerNum;
                }
                else
                {
                    if(Display8Keyers)
                    {
                        ushort forAssignmentNumKeyers = defaultKeyerNum;
                        // Third boards (A3, B3, C3 at slots 2, 5 and 8) start at six and lose two
                        // for each of their three keyer pairs (slot + 8 + j) assigned to a
                        // different logical name. For example, MEA3 at slot 2 checks slots 10–12.
                        // If one of them belongs elsewhere the result is 6 − 2 = 4, and if all
                        // three do it is 0.
                        int keyerPairOffset = 8;
                        int range = 3;
                        string currentName = PhysicalResources[i].LogicalName;
                        for(int j = 0; j < range; j++)
                        {
                            if (i + j < PhysicalResources.Count)
                            {
                                if (PhysicalResources[i + j + keyerPairOffset].LogicalName != currentName)
                                    forAssignmentNumKeyers -= 2;
                            }
                        }
                        numKeyers = forAssignmentNumKeyers;
                    }
                    else
                    {
                        numKeyers = defaultKeyerNum;
                    }
                }
                ((MixEffectPhysicalResourceViewModel)(PhysicalResources[i])).NumKeyers = numKeyers;
            }
        }

        /// <summary>
        /// Multiviewer refresh for the E_MEPhysical layout, which has a single MU slot. Each item
        /// is assigned to that slot in turn, so after the loop it holds the last item in the list.
        /// Each item is also matched against the MU logical slots by suite and device ID.
        /// </summary>
        public void UpdateMultiViewerResourceAssignment()
        {
            MixEffectAssignmentList items = SystemResources.Frame.ResourceAcquisition.MultiViewerResource;
            if(items != null)
            {
                using (items.DataLock.AcquireLock())
                {
                    List<PhysicalResourceAssignmentListItem> list = items.ItemList.ToList();         
                    for(int i = 0; i < list.Count; i++)
                    {
                        PhysicalResources[(int)E_MEPhysical.MU].AssignFrom(list[i]);
                        // A logical MU slot is updated only when both suite and logical device ID
                        // match an item. Logical slots with no matching item are left as they
                        // were.
                        foreach(MixEffectLogicalResourceViewModel mevm in MULogicalList)
                        {
                            if (mevm.CurrentSuite == list[i].Suite && mevm.LogicalDeviceID == list[i].LogicalDeviceID)
                            {
                                mevm.AssignFrom(list[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Schooner multiviewer refresh. The two physical slots are filled only when the list has
        /// exactly two items, in list order MVA then MVB. With any other count those slots keep
        /// their previous values. Logical matching runs for every item regardless.
        /// </summary>
        public void UpdateSchoonerMultiViewerResourceAssignment()
        {
            MixEffectAssignmentList items = SystemResources.Frame.ResourceAcquisition.MultiViewerResource;
            if (items != null)
            {
                using (items.DataLock.AcquireLock())
                {
                    List<PhysicalResourceAssignmentListItem> list = items.ItemList.ToList();
                    if (list.Count == 2)
                    {
                        PhysicalResources[(int)E_MESchoonerPhysical.MVA].AssignFrom(list[0]);
                        PhysicalResources[(int)E_MESchoonerPhysical.MVB].AssignFrom(list[1]);
                    }

                    for (int i = 0; i < list.Count; i++)
                    {
                        foreach (MixEffectLogicalResourceViewModel mevm in MULogicalList)
                        {
                            if (mevm.CurrentSuite == list[i].Suite && mevm.LogicalDeviceID == list[i].LogicalDeviceID)
                            {
                                mevm.AssignFrom(list[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Slapshot counterpart of the Schooner routine, writing slots 7 and 8 instead of 6 and 7.
        /// </summary>
        public void UpdateSlapshotMultiViewerResourceAssignment()
        {
            MixEffectAssignmentList items = SystemResources.Frame.ResourceAcquisition.MultiViewerResource;
            if (items != null)
            {
                using (items.DataLock.AcquireLock())
                {
                    List<PhysicalResourceAssignmentListItem> list = items.ItemList.ToList();
                    if (list.Count == 2)
                    {
                        PhysicalResources[(int)E_MESlapshotPhysical.MVA].AssignFrom(list[0]);
                        PhysicalResources[(int)E_MESlapshotPhysical.MVB].AssignFrom(list[1]);
                    }
                    
                    for(int i = 0; i < list.Count; i++)
                    {
                        foreach (MixEffectLogicalResourceViewModel mevm in MULogicalList)
                        {
                            if (mevm.CurrentSuite == list[i].Suite && mevm.LogicalDeviceID == list[i].LogicalDeviceID)
                            {
                                mevm.AssignFrom(list[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Salsa has one physical multiviewer, filled only when the list holds exactly one item.
        /// Logical MU matching still runs over every item.
        /// </summary>
        public void UpdateSalsaMultiViewerResourceAssignment()
        {
            MixEffectAssignmentList items = SystemResources.Frame.ResourceAcquisition.MultiViewerResource;
            if (items != null)
            {
                using (items.DataLock.AcquireLock())
                {
                    List<PhysicalResourceAssignmentListItem> list = items.ItemList.ToList();
                    if(list.Count == 1)
                    {
                        PhysicalResources[(int)E_MESalsaPhysical.MV].AssignFrom(list[0]);      
                    }

                    for (int i = 0; i < list.Count; i++)
                    {
                        foreach (MixEffectLogicalResourceViewModel mevm in MULogicalList)
                        {
                            if (mevm.CurrentSuite == list[i].Suite && mevm.LogicalDeviceID == list[i].LogicalDeviceID)
                            {
                                mevm.AssignFrom(list[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies logical device list entries into logical slots strictly by position, stopping at
        /// the shorter of the two lists. The device list order must therefore match the slot order
        /// built in InitializeViewModel.
        /// </summary>
        public virtual void UpdateLogicalResources()
        {
            MixEffectLogicalDeviceList items = SystemResources.Frame.ResourceAcquisition.MixEffectLogicalDevices;

            using (items.DataLock.AcquireLock())
            {
                List<DesiredSuiteDeviceListItem> list = items.ItemList.ToList();
                Trace.WriteLine(string.Format("Logical Resources Count is MixEffect are {0}", list.Count()));
                for (int i = 0; i < list.Count && i < LogicalResources.Count; i++)
                {
                    LogicalResources[i].AssignFrom(list[i]);
                }
            }         
        }

        /// <summary>
        /// Derives the EDPM and multiviewer license flags from software option entry 8. Nothing
        /// changes if the list is not a List of SoftwareOptItem or has eight or fewer entries.
        /// </summary>
        public void UpdateSWOptionReportList()
        {
            var temp = SystemResources.Frame.ListCollection.SoftwareOptions.ItemList as List<Devices.ListSoftwareOpt.SoftwareOptItem>;
            if (null != temp && temp.Count > 8)
            {
                // NumOfEDPMEnabled values other than 0–4 match no case and leave
                // IsEDPMLicenseAvailable unchanged.
                switch(temp[8].NumOfEDPMEnabled)
                {
                    case 0:
                        {
                            IsEDPMLicenseAvailable = false;
                        }
                        break;
                    // With one to three EDPMs, the license is available when no suite has acquired
                    // an EDPM yet. Otherwise it is available only if the suite this surface
                    // belongs to is one of the acquirers. For example, if suite 1 has acquired
                    // one, viewing from suite 3 gives false and viewing from suite 1 gives true.
                    case 1:
                    case 2:
                    case 3:
                        {
                            SuiteIDType suiteIndex = (SuiteIDType)SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property;
                            bool suite1Enable = Convert.ToBoolean(SystemResources.Frame.Sys_Global.LogicalEDPMAcquiredSuite.Property);
                            bool suite2Enable = Convert.ToBoolean(SystemResources.Frame.SysSuite2_Global.LogicalEDPMAcquiredSuite.Property);
                            bool suite3Enable = Convert.ToBoolean(SystemResources.Frame.SysSuite3_Global.LogicalEDPMAcquiredSuite.Property);
                            bool suite4Enable = Convert.ToBoolean(SystemResources.Frame.SysSuite4_Global.LogicalEDPMAcquiredSuite.Property);
                            bool eDPMAcquiredSuite = suite1Enable | suite2Enable | suite3Enable | suite4Enable;
                            if(!eDPMAcquiredSuite)
                                IsEDPMLicenseAvailable = true;
                            else
                            {
                                {
                                    switch (suiteIndex)
                                    {
                                        case SuiteIDType.SuiteIDType_2:
                                            if (suite2Enable)
                                                IsEDPMLicenseAvailable = true;
                                            else
                                                IsEDPMLicenseAvailable = false;
                                            break;
                                        case SuiteIDType.SuiteIDType_3:
                                            if (suite3Enable)
                                                IsEDPMLicenseAvailable = true;
                                            else
                                                IsEDPMLicenseAvailable = false;
                                            break;
                                        case SuiteIDType.SuiteIDType_4:
                                            if (suite4Enable)
                                                IsEDPMLicenseAvailable = true;
                                            else
                                                IsEDPMLicenseAvailable = false;
                                            break;
                                        // Any suite ID other than 2, 3 or 4, including suite 1,
                                        // falls here and uses the suite 1 flag.
                                        default:
                                            if (suite1Enable)
                                                IsEDPMLicenseAvailable = true;
                                            else
                                                IsEDPMLicenseAvailable = false;
                                            break;
                                    }
                                }
                            }
                        }
                        break;
                    // With four EDPMs the license is always reported as available, without
                    // checking the per-suite flags.
                    case 4:
                        {
                            IsEDPMLicenseAvailable = true;
                        }
                        break;
                }

                // Set on every pass that passes the list check, whatever the EDPM case was.
                IsMultiViewerLicenseAvailable = temp[8].MuViewerEnabled;
            }
        }

        /// <summary>
        /// Attached to the SuiteName property of all four suites. It raises change notification for
        /// the slices that the current model's view binds, so their suite names are reread. Which
        /// slices are notified depends only on the model checks below.
        /// </summary>
        public void UpdateSuiteName(object sender,EventArgs e)
        {
            string suiteName;
            for (int i = 0; i < PhysicalResources.Count; i++)
            {
                suiteName = PhysicalResources[i].SuiteName;
            }
            // Only the slices for the detected model are notified. OddPhysicalList is refreshed
            // only in the final branch.
            if (IsSchooner)
            {
                OnPropertyChanged("SchoonerPhysicalList");
            }
            else if (IsSlapshot)
            {
                OnPropertyChanged("SlapshotPhysicalList");
                OnPropertyChanged("SlapshotVPE3");
            }
            else if (IsSalsa)
            {
                OnPropertyChanged("SalsaPhysicalList");
                OnPropertyChanged("SalsaME3PhysicalList");
            }
            else
            {
                OnPropertyChanged("PhysicalListTop");
                OnPropertyChanged("PhysicalListBottom");
                OnPropertyChanged("OddPhysicalList");
            }
        }

        /// <summary>
        /// The property value is converted with Convert.ToInt32, and MUCount's setter raises
        /// notification only when the number changes.
        /// </summary>
        public void UpdateMultiviewersAvailable()
        {
            MUCount = Convert.ToInt32(SystemResources.Frame.SuiteSurfaceCtlPoint.MultiviewersAvailable.Property);
        }

        /// <summary>
        /// Pushes the four multiviewer option flags to every logical slot. The numbers 7–10 are the
        /// logical indexes InitializeViewModel gives MU1–MU4, so each flag is passed together with
        /// the index of the multiviewer it belongs to.
        /// </summary>
        public void UpdateMultiViewerOptionMessageOperation()
        {
            LogicalResources.ToList().ForEach((a) => a.UpdateMVEnableBasedOnMultiViewerOptionAvailable(7, Convert.ToBoolean(SystemResources.Frame.MultiViewer1.MultiViewerOptionAvailable.Property)));
            LogicalResources.ToList().ForEach((a) => a.UpdateMVEnableBasedOnMultiViewerOptionAvailable(8, Convert.ToBoolean(SystemResources.Frame.MultiViewer2.MultiViewerOptionAvailable.Property)));
            LogicalResources.ToList().ForEach((a) => a.UpdateMVEnableBasedOnMultiViewerOptionAvailable(9, Convert.ToBoolean(SystemResources.Frame.MultiViewer3.MultiViewerOptionAvailable.Property)));
            LogicalResources.ToList().ForEach((a) => a.UpdateMVEnableBasedOnMultiViewerOptionAvailable(10, Convert.ToBoolean(SystemResources.Frame.MultiViewer4.MultiViewerOptionAvailable.Property)));
        }

        /// <summary>
        /// Board states are copied from the snapshot while the list lock is held, then routed to
        /// the model-specific mapper. Each mapper ignores resource IDs it does not list.
        /// </summary>
        public void UpdatePhysicalBoardState()
        {
            PhysicalResourceState items = SystemResources.Frame.ResourceAcquisition.MixEffectsBoardState;
            using (items.DataLock.AcquireLock())
            {
                List<PhysicalResourceStateListItem> list = items.ItemList.ToList();
                if (IsSchooner)
                    UpdateSchoonerBoardState(list);
                else if (IsSlapshot)
                    UpdateSlapshotBoardState(list);
                else if (IsSalsa)
                    UpdateSalsaBoardState(list);
                else
                    UpdateEnchiladaBoardState(list);

            }
        }

        /// <summary>
        /// Maps device resource IDs straight onto the matching E_MEPhysical slots.
        /// </summary>
        private void UpdateEnchiladaBoardState(List<PhysicalResourceStateListItem> lookupList)
        {
            foreach (PhysicalResourceStateListItem item in lookupList)
            {
                switch ((SharedEnums.E_PhysicalEnchiladaMEID)item.ResourceID)
                {
                    case SharedEnums.E_PhysicalEnchiladaMEID.PHYSICAL_ENCHILADA_MEA1MEA:
                        PhysicalResources[(int)E_MEPhysical.MEA1MEA].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalEnchiladaMEID.PHYSICAL_ENCHILADA_MEA2MEB:
                        PhysicalResources[(int)E_MEPhysical.MEA2MEB].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalEnchiladaMEID.PHYSICAL_ENCHILADA_MEB1MEC:
                        PhysicalResources[(int)E_MEPhysical.MEB1MEC].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalEnchiladaMEID.PHYSICAL_ENCHILADA_MEB2MED:
                        PhysicalResources[(int)E_MEPhysical.MEB2MED].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalEnchiladaMEID.PHYSICAL_ENCHILADA_ME90ME50:
                        PhysicalResources[(int)E_MEPhysical.ME90ME50].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalEnchiladaMEID.PHYSICAL_ENCHILADA_MEC1:
                        PhysicalResources[(int)E_MEPhysical.MEC1].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalEnchiladaMEID.PHYSICAL_ENCHILADA_MEC2:
                        PhysicalResources[(int)E_MEPhysical.MEC2].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalEnchiladaMEID.PHYSICAL_ENCHILADA_MED1:
                        PhysicalResources[(int)E_MEPhysical.MED1].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalEnchiladaMEID.PHYSICAL_ENCHILADA_MED2:
                        PhysicalResources[(int)E_MEPhysical.MED2].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalEnchiladaMEID.PHYSICAL_ENCHILADA_MU:
                        PhysicalResources[(int)E_MEPhysical.MU].BoardState = item.ResourceState;
                        break;

                }
            }
        }

        /// <summary>
        /// Schooner device IDs carry combined names (for example MEB1MEC), but each lands on the
        /// single Schooner slot of that position. The two MU IDs map to MVA and MVB.
        /// </summary>
        private void UpdateSchoonerBoardState(List<PhysicalResourceStateListItem> lookupList)
        {
            foreach (PhysicalResourceStateListItem item in lookupList)
            {
                switch ((SharedEnums.E_PhysicalSchoonerMEID)item.ResourceID)
                {
                    case SharedEnums.E_PhysicalSchoonerMEID.PHYSICAL_SCHOONER_MEA1MEA:
                        PhysicalResources[(int)E_MESchoonerPhysical.MEA1].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSchoonerMEID.PHYSICAL_SCHOONER_MEA2MEB:
                        PhysicalResources[(int)E_MESchoonerPhysical.MEA2].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSchoonerMEID.PHYSICAL_SCHOONER_MEA3:
                        PhysicalResources[(int)E_MESchoonerPhysical.MEA3].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSchoonerMEID.PHYSICAL_SCHOONER_MEB1MEC:
                        PhysicalResources[(int)E_MESchoonerPhysical.MEB1].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSchoonerMEID.PHYSICAL_SCHOONER_MEB2MED:
                        PhysicalResources[(int)E_MESchoonerPhysical.MEB2].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSchoonerMEID.PHYSICAL_SCHOONER_MEB3:
                        PhysicalResources[(int)E_MESchoonerPhysical.MEB3].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSchoonerMEID.PHYSICAL_SCHOONER_MUA:
                        PhysicalResources[(int)E_MESchoonerPhysical.MVA].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSchoonerMEID.PHYSICAL_SCHOONER_MUB:
                        PhysicalResources[(int)E_MESchoonerPhysical.MVB].BoardState = item.ResourceState;
                        break;

                }
            }
        }

        /// <summary>
        /// Device IDs named for a B row map onto the V-row slots (MEB1 to MEV1 and so on), since
        /// this layout has no B slots.
        /// </summary>
        private void UpdateSlapshotBoardState(List<PhysicalResourceStateListItem> lookupList)
        {
            foreach (PhysicalResourceStateListItem item in lookupList)
            {
                switch ((SharedEnums.E_PhysicalSlapshotMEID)item.ResourceID)
                {
                    case SharedEnums.E_PhysicalSlapshotMEID.PHYSICAL_SLAPSHOT_MEA1: 
                        PhysicalResources[(int)E_MESlapshotPhysical.MEA1].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSlapshotMEID.PHYSICAL_SLAPSHOT_MEA2:
                        PhysicalResources[(int)E_MESlapshotPhysical.MEA2].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSlapshotMEID.PHYSICAL_SLAPSHOT_MEA3:
                        PhysicalResources[(int)E_MESlapshotPhysical.MEA3].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSlapshotMEID.PHYSICAL_SLAPSHOT_MEB1:
                        PhysicalResources[(int)E_MESlapshotPhysical.MEV1].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSlapshotMEID.PHYSICAL_SLAPSHOT_MEB2:
                        PhysicalResources[(int)E_MESlapshotPhysical.MEV2].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSlapshotMEID.PHYSICAL_SLAPSHOT_MEB3:
                        PhysicalResources[(int)E_MESlapshotPhysical.MEV3].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSlapshotMEID.PHYSICAL_SLAPSHOT_MUA:
                        PhysicalResources[(int)E_MESlapshotPhysical.MVA].BoardState = item.ResourceState;
                        break;
                    case SharedEnums.E_PhysicalSlapshotMEID.PHYSICAL_SLAPSHOT_MUB:
                        PhysicalResources[(int)E_MESlapshotPhysical.MVB].BoardState = item.ResourceState;
                        break;
                }
            }
        }

        /// <summary>
        /// Salsa board states. A third board's state is also copied to its three keyer pair slots,
        /// but only when those slots exist.
        /// </summary>
        private void UpdateSalsaBoardState(List<PhysicalResourceStateListItem> lookupList)
        {
            foreach(PhysicalResourceStateListItem item in lookupList)
            {
                switch((SharedEnums.E_PhysicalSalsaMEID)item.ResourceID)
                {
                    case E_PhysicalSalsaMEID.PHYSICAL_SALSA_MEA1:
                        PhysicalResources[(int)E_MESalsaPhysical.MEA1].BoardState = item.ResourceState;
                        break;
                    case E_PhysicalSalsaMEID.PHYSICAL_SALSA_MEA2:
                        PhysicalResources[(int)E_MESalsaPhysical.MEA2].BoardState = item.ResourceState;
                        break;
                    case E_PhysicalSalsaMEID.PHYSICAL_SALSA_MEA3:
                        PhysicalResources[(int)E_MESalsaPhysical.MEA3].BoardState = item.ResourceState;
                        // This guard must match the Display8Keyers state used at construction,
                        // because slots 10–18 exist only in that case.
                        if(Display8Keyers)
                        {
                            PhysicalResources[(int)E_MESalsaPhysical.MEA3_KP1].BoardState = item.ResourceState;
                            PhysicalResources[(int)E_MESalsaPhysical.MEA3_KP2].BoardState = item.ResourceState;
                            PhysicalResources[(int)E_MESalsaPhysical.MEA3_KP3].BoardState = item.ResourceState; 
                        }
                        break;
                    case E_PhysicalSalsaMEID.PHYSICAL_SALSA_MEB1:
                        PhysicalResources[(int)E_MESalsaPhysical.MEB1].BoardState = item.ResourceState;
                        break;
                    case E_PhysicalSalsaMEID.PHYSICAL_SALSA_MEB2:
                        PhysicalResources[(int)E_MESalsaPhysical.MEB2].BoardState = item.ResourceState;
                        break;
                    case E_PhysicalSalsaMEID.PHYSICAL_SALSA_MEB3:
                        PhysicalResources[(int)E_MESalsaPhysical.MEB3].BoardState = item.ResourceState;
                        if(Display8Keyers)
                        {
                            PhysicalResources[(int)E_MESalsaPhysical.MEB3_KP1].BoardState = item.ResourceState;
                            PhysicalResources[(int)E_MESalsaPhysical.MEB3_KP2].BoardState = item.ResourceState;
                            PhysicalResources[(int)E_MESalsaPhysical.MEB3_KP3].BoardState = item.ResourceState;
                        }
                        break;
                    case E_PhysicalSalsaMEID.PHYSICAL_SALSA_MEC1:
                        PhysicalResources[(int)E_MESalsaPhysical.MEC1].BoardState = item.ResourceState;
                        break;
                    case E_PhysicalSalsaMEID.PHYSICAL_SALSA_MEC2:
                        PhysicalResources[(int)E_MESalsaPhysical.MEC2].BoardState = item.ResourceState;
                        break;
                    case E_PhysicalSalsaMEID.PHYSICAL_SALSA_MEC3:
                        PhysicalResources[(int)E_MESalsaPhysical.MEC3].BoardState = item.ResourceState;
                        if(Display8Keyers)
                        {
                            PhysicalResources[(int)E_MESalsaPhysical.MEC3_KP1].BoardState = item.ResourceState;
                            PhysicalResources[(int)E_MESalsaPhysical.MEC3_KP2].BoardState = item.ResourceState;
                            PhysicalResources[(int)E_MESalsaPhysical.MEC3_KP3].BoardState = item.ResourceState;
                        }
                        break;
                    case E_PhysicalSalsaMEID.PHYSICAL_SALSA_MU:
                        PhysicalResources[(int)E_MESalsaPhysical.MV].BoardState = item.ResourceState;
                        break;
                }
            }
        }

        /// <summary>
        /// A system type change renames every slot first. Selection is then recomputed, because its
        /// enable and primary rules match on those names.
        /// </summary>
        public void UpdateSystemType()
        {
            PhysicalResources.ToList().ForEach((a) => a.UpdateResourceName());
            LogicalResources.ToList().ForEach((a) => a.UpdateResourceName());
            UpdateSelection();
        }
        /// <summary>
        /// Recomputes IsEnabled and IsPrimary on physical slots for the selected logical resource,
        /// after the base class has done its own pass. Nothing is changed when this page is not
        /// selected or no logical resource is selected. There are three strategies: Salsa matches
        /// on names, models with two logical multiviewers use fixed slots, and all other models use
        /// generic name rules.
        /// </summary>
        public override void UpdateSelection()
        {
            base.UpdateSelection();
            if(IsSelected)
            {
                AssignableResourceViewModel resource = SelectionManager.SelectedLogicalResource;
                if (resource != null)
                {
                    if (IsSalsa)
                    {
                        int count = 0;
                        foreach (PhysicalResourceViewModel physicalResource in PhysicalResources)
                        {
                            // Every slot starts disabled on each pass. Only the rules below turn
                            // slots back on, so there are no leftovers from the previous
                            // selection.
                            physicalResource.IsEnabled = false;
                            // Names are tested in the order MV, BME, ME/PGM, DPM. BME must come
                            // before the ME test because "BME" also contains "ME".
                            if (resource.LogicalName.Contains("MV"))
                            {
                                // Names containing ".1", ".2" or ".3" are keyer pair slots, which
                                // a multiviewer can never take.
                                if (!physicalResource.PhysicalName.Contains(".1") && !physicalResource.PhysicalName.Contains(".2") && !physicalResource.PhysicalName.Contains(".3"))
                                {
                                    // An unassigned ("---") third board other than the selected
                                    // resource's own board, which is not a keyer, is enabled for
                                    // the multiviewer only if all three of its keyer pair slots
                                    // are also unassigned. keyerPairOffset gives their distance
                                    // from this slot.
                                    if ((physicalResource.PhysicalName.Contains("3") && !physicalResource.PhysicalName.Contains(resource.PhysicalName)) && PhysicalResources[count].LogicalName == "---" && physicalResource.DeviceType != "Keyer")
                                    {
                                        // If the keyer pair slots lie past the end of the list
                                        // (keyers not displayed), there is nothing to check and
                                        // the board is enabled.
                                        if (((count + MixEffectNameFormatter.keyerPairOffset) < PhysicalResources.Count) && ((count + MixEffectNameFormatter.keyerPairOffset + 1) < PhysicalResources.Count) && ((count + MixEffectNameFormatter.keyerPairOffset + 2) < PhysicalResources.Count))
                                        {
                                            if ((PhysicalResources[(count + MixEffectNameFormatter.keyerPairOffset)].LogicalName == "---") && (PhysicalResources[(count + MixEffectNameFormatter.keyerPairOffset + 1)].LogicalName == "---") && (PhysicalResources[(count + MixEffectNameFormatter.keyerPairOffset + 2)].LogicalName == "---"))
                                            {
                                                physicalResource.IsEnabled = true;
                                            }
                                        }
                                        else
                                        {
                                            physicalResource.IsEnabled = true;
                                        }
                                    }
                                    else
                                    {
                                        physicalResource.IsEnabled = true;
                                    }
                                    // For a multiviewer selection, every non-keyer-pair slot is
                                    // shown as primary.
                                    physicalResource.IsPrimary = true;
                                }
                            }
                            else if (resource.LogicalName.Contains("BME"))
                            {
                                // BME selections can go only to keyer pair slots; every board
                                // stays disabled.
                                if ((physicalResource.PhysicalName.Contains(".1") || physicalResource.PhysicalName.Contains(".2")) || (physicalResource.PhysicalName.Contains(".3")))
                                {
                                    physicalResource.IsEnabled = true;
                                }
                            }
                            else if (resource.LogicalName.Contains("ME") || resource.LogicalName.Contains("PGM"))
                            {
                                // ME and PGM selections enable every board that is not a keyer
                                // pair.
                                if (!physicalResource.PhysicalName.Contains(".1") && !physicalResource.PhysicalName.Contains(".2") && !physicalResource.PhysicalName.Contains(".3"))
                                {
                                    physicalResource.IsEnabled = true;
                                }
                                // When the selected ME already sits on a board, keyer slots of
                                // that board's row (A, B or C) are enabled too. For example, a
                                // selection on "B2" enables a keyer slot whose name contains "B3".
                                if((resource.PhysicalName != "") && (physicalResource.DeviceType == "Keyer"))
                                {
                                    switch(resource.PhysicalName)
                                    {
                                        case "A1":
                                        case "A2":
                                        case "A3":
                                            if (physicalResource.PhysicalName.Contains("A3"))
                                                physicalResource.IsEnabled = true;
                                            break;
                                        case "B1":
                                        case "B2":
                                        case "B3":
                                            if (physicalResource.PhysicalName.Contains("B3"))
                                                physicalResource.IsEnabled = true;
                                            break;
                                        case "C1":
                                        case "C2":
                                        case "C3":
                                            if (physicalResource.PhysicalName.Contains("C3"))
                                                physicalResource.IsEnabled = true;
                                            break;
                                    }
                                }
                                // With HD selected every slot is primary. Otherwise the primary
                                // flag depends on the slot name and how boards are paired.
                                if (EffectStoresViewersModel.Instance().IsHDSelected)
                                {
                                    physicalResource.IsPrimary = true;
                                }
                                else
                                {
                                    // Leading boards of each pair: A1 pairs with A2, A3 with B3,
                                    // B1 with B2, and C1 with C2. A leading board in the ingest
                                    // suite is always primary.
                                    if(physicalResource.PhysicalName.Contains("A1") || physicalResource.PhysicalName.Contains("A3") || physicalResource.PhysicalName.Contains("B1") || physicalResource.PhysicalName.Contains("C1"))
                                    {
                                        if (physicalResource.AssignedSuite == SuiteIDType.SUITEID_ME73_INGEST)
                                        {
                                            physicalResource.IsPrimary = true;
                                        }
                                        else
                                        {
                                            // The case labels include a trailing space, so a name
                                            // gets the pair comparison only when it is spelled
                                            // exactly that way; every other name goes to default
                                            // and is not primary.
                                            switch (physicalResource.PhysicalName)
                                            {
                                                case "A1 ":
                                                    // The leading board is primary only when its partner
                                                    // carries the same logical name in the same suite,
                                                    // that is, when both boards serve one logical ME.
                                                    if (PhysicalResources[(int)E_MESalsaPhysical.MEA1].LogicalName.CompareTo(PhysicalResources[(int)E_MESalsaPhysical.MEA2].LogicalName) == 0 && PhysicalResources[(int)E_MESalsaPhysical.MEA1].AssignedSuite == PhysicalResources[(int)E_MESalsaPhysical.MEA2].AssignedSuite)
                                                        physicalResource.IsPrimary = true;
                                                    else
                                                        physicalResource.IsPrimary = false;
                                                    break;
                                                case "A3 ":
                                                    if (PhysicalResources[(int)E_MESalsaPhysical.MEA3].LogicalName.CompareTo(PhysicalResources[(int)E_MESalsaPhysical.MEB3].LogicalName) == 0 && PhysicalResources[(int)E_MESalsaPhysical.MEA3].AssignedSuite == PhysicalResources[(int)E_MESalsaPhysical.MEB3].AssignedSuite)
                                                        physicalResource.IsPrimary = true;
                                                    else
                                                        physicalResource.IsPrimary = false;
                                                    break;
                                                case "B1 ":
                                                    if (PhysicalResources[(int)E_MESalsaPhysical.MEB1].LogicalName.CompareTo(PhysicalResources[(int)E_MESalsaPhysical.MEB2].LogicalName) == 0 && PhysicalResources[(int)E_MESalsaPhysical.MEB1].AssignedSuite == PhysicalResources[(int)E_MESalsaPhysical.MEB2].AssignedSuite)
                                                        physicalResource.IsPrimary = true;
                                                    else
                                                        physicalResource.IsPrimary = false;
                                                    break;
                                                case "C1 ":
                                                    if (PhysicalResources[(int)E_MESalsaPhysical.MEC1].LogicalName.CompareTo(PhysicalResources[(int)E_MESalsaPhysical.MEC2].LogicalName) == 0 && PhysicalResources[(int)E_MESalsaPhysical.MEC1].AssignedSuite == PhysicalResources[(int)E_MESalsaPhysical.MEC2].AssignedSuite)
                                                        physicalResource.IsPrimary = true;
                                                    else
                                                        physicalResource.IsPrimary = false;
                                                    break;
                                                default:
                                                    physicalResource.IsPrimary = false;
                                                    break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Among the remaining slots, only names containing "C3"
                                        // are primary.
                                        if (physicalResource.PhysicalName.Contains("C3"))
                                        {
                                            physicalResource.IsPrimary = true;
                                        }
                                        else
                                        {
                                            physicalResource.IsPrimary = false;
                                        }
                                    }
                                }
                            }
                            else if (resource.LogicalName.Contains("DPM"))
                            {
                                // DPM selections use the same enable rules as ME but leave
                                // IsPrimary untouched.
                                if (!physicalResource.PhysicalName.Contains(".1") && !physicalResource.PhysicalName.Contains(".2") && !physicalResource.PhysicalName.Contains(".3"))
                                {
                                    physicalResource.IsEnabled = true;
                                }
                                if ((resource.PhysicalName != "") && (physicalResource.DeviceType == "Keyer"))
                                {
                                    switch (resource.PhysicalName)
                                    {
                                        case "A1":
                                        case "A2":
                                        case "A3":
                                            if (physicalResource.PhysicalName.Contains("A3"))
                                                physicalResource.IsEnabled = true;
                                            break;
                                        case "B1":
                                        case "B2":
                                        case "B3":
                                            if (physicalResource.PhysicalName.Contains("B3"))
                                                physicalResource.IsEnabled = true;
                                            break;
                                        case "C1":
                                        case "C2":
                                        case "C3":
                                            if (physicalResource.PhysicalName.Contains("C3"))
                                                physicalResource.IsEnabled = true;
                                            break;
                                    }
                                }
                            }
                            // count tracks the current position so PhysicalResources[count] refers
                            // to this same slot. It must stay the last statement of the loop body.
                            count++;
                        }
                    }
                    else if (SystemResources.Frame.ResourceModel.NumberOfMultiviewerLogical == 2)
                    {
                        // For models with two logical multiviewers, the selected logical name
                        // decides whether multiviewer slots or ME slots are enabled. A name can
                        // set both flags or neither, for example a name with neither "MV" nor any
                        // ME marker disables them all.
                        bool muSelected = false;
                        bool meSelected = false;
                        if (resource.LogicalName.Contains("MV"))
                            muSelected = true;
                        if (resource.LogicalName.Contains("ME") || resource.LogicalName.Contains("eDPM") || resource.LogicalName.Contains("PGM"))
                            meSelected = true;
                        // Slapshot uses its own slot positions. The pairs are MEA1/MEA2, MEA3/MEV1
                        // and MEV2/MEV3, and the first of each pair is primary by default.
                        if (IsSlapshot)
                        {
                            PhysicalResources[(int)E_MESlapshotPhysical.MVA].IsEnabled = muSelected;
                            PhysicalResources[(int)E_MESlapshotPhysical.MVB].IsEnabled = muSelected;

                            PhysicalResources[(int)E_MESlapshotPhysical.MEA1].IsEnabled = meSelected;
                            PhysicalResources[(int)E_MESlapshotPhysical.MEA2].IsEnabled = meSelected;
                            PhysicalResources[(int)E_MESlapshotPhysical.MEV1].IsEnabled = meSelected;
                            PhysicalResources[(int)E_MESlapshotPhysical.MEV2].IsEnabled = meSelected;
                            PhysicalResources[(int)E_MESlapshotPhysical.MEA3].IsEnabled = meSelected;
                            PhysicalResources[(int)E_MESlapshotPhysical.MEV3].IsEnabled = meSelected;

                            PhysicalResources[(int)E_MESlapshotPhysical.MEA1].IsPrimary = true;
                            PhysicalResources[(int)E_MESlapshotPhysical.MEA2].IsPrimary = false;
                            PhysicalResources[(int)E_MESlapshotPhysical.MEA3].IsPrimary = true;
                            PhysicalResources[(int)E_MESlapshotPhysical.MEV1].IsPrimary = false;
                            PhysicalResources[(int)E_MESlapshotPhysical.MEV2].IsPrimary = true;
                            PhysicalResources[(int)E_MESlapshotPhysical.MEV3].IsPrimary = false;
                            // HD makes all six ME slots primary.
                            if(EffectStoresViewersModel.Instance().IsHDSelected)
                            {
                                PhysicalResources[(int)E_MESlapshotPhysical.MEA2].IsPrimary = true;
                                PhysicalResources[(int)E_MESlapshotPhysical.MEV1].IsPrimary = true;
                                PhysicalResources[(int)E_MESlapshotPhysical.MEV3].IsPrimary = true;
                            }
                            else
                            {
                                // In the non-HD case a leading board stays primary only in the
                                // ingest suite. The partner checks below can then overwrite that
                                // result when the partner is outside ingest.
                                if(PhysicalResources[(int)E_MESlapshotPhysical.MEA1].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    PhysicalResources[(int)E_MESlapshotPhysical.MEA1].IsPrimary = false;
                                }
                                if (PhysicalResources[(int)E_MESlapshotPhysical.MEA3].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    PhysicalResources[(int)E_MESlapshotPhysical.MEA3].IsPrimary = false;
                                }
                                if (PhysicalResources[(int)E_MESlapshotPhysical.MEV2].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    PhysicalResources[(int)E_MESlapshotPhysical.MEV2].IsPrimary = false;
                                }
                                // The leading board is primary again when its partner is outside
                                // ingest but shares its logical name and suite, meaning the pair
                                // serves one logical ME.
                                if (PhysicalResources[(int)E_MESlapshotPhysical.MEA2].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    if (PhysicalResources[(int)E_MESlapshotPhysical.MEA2].LogicalName.CompareTo(PhysicalResources[(int)E_MESlapshotPhysical.MEA1].LogicalName) == 0 && PhysicalResources[(int)E_MESlapshotPhysical.MEA2].AssignedSuite == PhysicalResources[(int)E_MESlapshotPhysical.MEA1].AssignedSuite)
                                        PhysicalResources[(int)E_MESlapshotPhysical.MEA1].IsPrimary = true;
                                    else
                                        PhysicalResources[(int)E_MESlapshotPhysical.MEA1].IsPrimary = false;
                                }
                                if (PhysicalResources[(int)E_MESlapshotPhysical.MEV1].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    if (PhysicalResources[(int)E_MESlapshotPhysical.MEV1].LogicalName.CompareTo(PhysicalResources[(int)E_MESlapshotPhysical.MEA3].LogicalName) == 0 && PhysicalResources[(int)E_MESlapshotPhysical.MEV1].AssignedSuite == PhysicalResources[(int)E_MESlapshotPhysical.MEA3].AssignedSuite)
                                        PhysicalResources[(int)E_MESlapshotPhysical.MEA3].IsPrimary = true;
                                    else
                                        PhysicalResources[(int)E_MESlapshotPhysical.MEA3].IsPrimary = false;
                                }
                                if (PhysicalResources[(int)E_MESlapshotPhysical.MEV3].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    if (PhysicalResources[(int)E_MESlapshotPhysical.MEV3].LogicalName.CompareTo(PhysicalResources[(int)E_MESlapshotPhysical.MEV2].LogicalName) == 0 && PhysicalResources[(int)E_MESlapshotPhysical.MEV3].AssignedSuite == PhysicalResources[(int)E_MESlapshotPhysical.MEV2].AssignedSuite)
                                        PhysicalResources[(int)E_MESlapshotPhysical.MEV2].IsPrimary = true;
                                    else
                                        PhysicalResources[(int)E_MESlapshotPhysical.MEV2].IsPrimary = false;
                                }
                            }
                        }
                        else
                        {
                            // The other two-multiviewer models read multiviewers at Schooner
                            // positions 6 and 7 and ME boards at positions 0–5. Positions 0–5 are
                            // paired as (0,1), (2,3) and (4,5), with the first of each pair
                            // primary by default.
                            PhysicalResources[(int)E_MESchoonerPhysical.MVA].IsEnabled = muSelected;
                            PhysicalResources[(int)E_MESchoonerPhysical.MVB].IsEnabled = muSelected;

                            PhysicalResources[(int)E_MEPhysical.MEA1MEA].IsEnabled = meSelected;
                            PhysicalResources[(int)E_MEPhysical.MEA2MEB].IsEnabled = meSelected;
                            PhysicalResources[(int)E_MEPhysical.MEB1MEC].IsEnabled = meSelected;
                            PhysicalResources[(int)E_MEPhysical.MEB2MED].IsEnabled = meSelected;
                            PhysicalResources[(int)E_MEPhysical.ME90ME50].IsEnabled = meSelected;
                            PhysicalResources[(int)E_MEPhysical.MEC1].IsEnabled = meSelected;

                            PhysicalResources[(int)E_MEPhysical.MEA1MEA].IsPrimary = true;
                            PhysicalResources[(int)E_MEPhysical.MEA2MEB].IsPrimary = false;
                            PhysicalResources[(int)E_MEPhysical.MEB1MEC].IsPrimary = true;
                            PhysicalResources[(int)E_MEPhysical.MEB2MED].IsPrimary = false;
                            PhysicalResources[(int)E_MEPhysical.ME90ME50].IsPrimary = true;
                            PhysicalResources[(int)E_MEPhysical.MEC1].IsPrimary = false;

                            // HD makes all six ME slots primary.
                            if (EffectStoresViewersModel.Instance().IsHDSelected)
                            {
                                PhysicalResources[(int)E_MEPhysical.MEA2MEB].IsPrimary = true;
                                PhysicalResources[(int)E_MEPhysical.MEB2MED].IsPrimary = true;
                                PhysicalResources[(int)E_MEPhysical.MEC1].IsPrimary = true;
                            }
                            else
                            {
                                // Same rule as the Slapshot branch: a leading board outside ingest
                                // loses primary, and the partner comparisons below can restore it.
                                if (PhysicalResources[(int)E_MEPhysical.MEA1MEA].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    PhysicalResources[(int)E_MEPhysical.MEA1MEA].IsPrimary = false;
                                }
                                if (PhysicalResources[(int)E_MEPhysical.MEB1MEC].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    PhysicalResources[(int)E_MEPhysical.MEB1MEC].IsPrimary = false;
                                }
                                if (PhysicalResources[(int)E_MEPhysical.ME90ME50].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    PhysicalResources[(int)E_MEPhysical.ME90ME50].IsPrimary = false;
                                }
                                if (PhysicalResources[(int)E_MEPhysical.MEA2MEB].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    if (PhysicalResources[(int)E_MEPhysical.MEA2MEB].LogicalName.CompareTo(PhysicalResources[(int)E_MEPhysical.MEA1MEA].LogicalName) == 0 && PhysicalResources[(int)E_MEPhysical.MEA2MEB].AssignedSuite == PhysicalResources[(int)E_MEPhysical.MEA1MEA].AssignedSuite)
                                        PhysicalResources[(int)E_MEPhysical.MEA1MEA].IsPrimary = true;
                                    else
                                        PhysicalResources[(int)E_MEPhysical.MEA1MEA].IsPrimary = false;
                                }
                                if (PhysicalResources[(int)E_MEPhysical.MEB2MED].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    if (PhysicalResources[(int)E_MEPhysical.MEB2MED].LogicalName.CompareTo(PhysicalResources[(int)E_MEPhysical.MEB1MEC].LogicalName) == 0 && PhysicalResources[(int)E_MEPhysical.MEB2MED].AssignedSuite == PhysicalResources[(int)E_MEPhysical.MEB1MEC].AssignedSuite)
                                        PhysicalResources[(int)E_MEPhysical.MEB1MEC].IsPrimary = true;
                                    else
                                        PhysicalResources[(int)E_MEPhysical.MEB1MEC].IsPrimary = false;
                                }
                                if (PhysicalResources[(int)E_MEPhysical.MEC1].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                                {
                                    if (PhysicalResources[(int)E_MEPhysical.MEC1].LogicalName.CompareTo(PhysicalResources[(int)E_MEPhysical.ME90ME50].LogicalName) == 0 && PhysicalResources[(int)E_MEPhysical.MEC1].AssignedSuite == PhysicalResources[(int)E_MEPhysical.ME90ME50].AssignedSuite)
                                        PhysicalResources[(int)E_MEPhysical.ME90ME50].IsPrimary = true;
                                    else
                                        PhysicalResources[(int)E_MEPhysical.ME90ME50].IsPrimary = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Generic rules for the remaining models. Each slot is first disabled,
                        // then enabled according to the selected logical name.
                        foreach (PhysicalResourceViewModel physicalResource in PhysicalResources)
                        {
                            physicalResource.IsEnabled = false;
                            // A multiviewer selection enables every physical slot.
                            if (resource.LogicalName.Contains("MV"))
                            {
                                physicalResource.IsEnabled = true;
                            }
                            else if (resource.LogicalName.Contains("ME") || resource.LogicalName.Contains("PGM"))
                            {
                                // ME and PGM selections enable slots whose names contain "ME".
                                if (physicalResource.PhysicalName.Contains("ME"))
                                    physicalResource.IsEnabled = true;
                                if(EffectStoresViewersModel.Instance().IsHDSelected)
                                {
                                    physicalResource.IsPrimary = true;
                                }
                                else
                                {
                                    // Without HD, only names containing 1, 3 or 5 in the ingest
                                    // suite are primary.
                                    if (physicalResource.PhysicalName.Contains("1") || physicalResource.PhysicalName.Contains("3") || physicalResource.PhysicalName.Contains("5"))
                                    {
                                        if (physicalResource.AssignedSuite == SuiteIDType.SUITEID_ME73_INGEST)
                                        {
                                            physicalResource.IsPrimary = true;
                                        }
                                        else
                                        {
                                            physicalResource.IsPrimary = false;
                                        }
                                    }
                                    else
                                    {
                                        physicalResource.IsPrimary = false;
                                    }
                                }

                            }
                            else if (resource.LogicalName.Contains("DPM"))
                            {
                                // DPM selections enable everything except slots named with "ME-CT"
                                // or "MX-MV".
                                if (!physicalResource.PhysicalName.Contains("ME-CT") && !physicalResource.PhysicalName.Contains("MX-MV"))
                                    physicalResource.IsEnabled = true;
                            }
                        }
                        // These pair checks run after the loop for any selected logical name.
                        // Slots 0, 2, 5 and 7 lead pairs with slots 1, 3, 6 and 8, and a leader's
                        // primary flag is overwritten whenever its partner is outside the ingest
                        // suite.
                        if (!EffectStoresViewersModel.Instance().IsHDSelected)
                        {
                            /* In case of 1U 2S some of the physical resources (ME100, ME50) have no assigned suite at all,
                               so the primary flag is set by comparing each pair */
                            if (PhysicalResources[1].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                            {
                                // The leader becomes primary when both slots carry the same
                                // logical name in the same suite, and loses primary otherwise.
                                if (PhysicalResources[1].LogicalName.CompareTo(PhysicalResources[0].LogicalName) == 0 && PhysicalResources[1].AssignedSuite == PhysicalResources[0].AssignedSuite)
                                    PhysicalResources[0].IsPrimary = true;
                                else
                                    PhysicalResources[0].IsPrimary = false;
                            }
                            if (PhysicalResources[3].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                            {
                                if (PhysicalResources[3].LogicalName.CompareTo(PhysicalResources[2].LogicalName) == 0 && PhysicalResources[3].AssignedSuite == PhysicalResources[2].AssignedSuite)
                                    PhysicalResources[2].IsPrimary = true;
                                else
                                    PhysicalResources[2].IsPrimary = false;
                            }
                            if (PhysicalResources[6].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                            {
                                if (PhysicalResources[6].LogicalName.CompareTo(PhysicalResources[5].LogicalName) == 0 && PhysicalResources[6].AssignedSuite == PhysicalResources[5].AssignedSuite)
                                    PhysicalResources[5].IsPrimary = true;
                                else
                                    PhysicalResources[5].IsPrimary = false;
                            }
                            if (PhysicalResources[8].AssignedSuite != SuiteIDType.SUITEID_ME73_INGEST)
                            {
                                if (PhysicalResources[8].LogicalName.CompareTo(PhysicalResources[7].LogicalName) == 0 && PhysicalResources[8].AssignedSuite == PhysicalResources[7].AssignedSuite)
                                    PhysicalResources[7].IsPrimary = true;
                                else
                                    PhysicalResources[7].IsPrimary = false;
                            }
                        }
                    }
                }
            }
        }

        #region message factory
        /// <summary>
        /// Builds one message of each kind bound to the owning view model. The view model's
        /// handlers queue these shared instances instead of creating new messages.
        /// </summary>
        public class UIUpdateMessageFactory : UIMessageFactory<MixEffectViewModel>
        {
            public UpdateResourceAssignmentMessage UpdateResourceAssignmentMessage { get; private set; }
            public UpdateMEBoardStateMessage UpdateMEBoardStateMessage { get; private set; }
            public UpdateMESystemTypeMessage UpdateSystemTypeMessage { get; private set; }
            public UpdateLogicalMessage UpdateLogicalMessage { get; private set; }
            public UpdateSoftwareOptionsListMessage UpdateSoftwareOptionMessage { get; private set; }
            public UpdateMultiviewersAvailableMessage UpdateMultiviewersAvailableMessage { get; private set; }
            public UpdateMultiViewerOptionMessage UpdateMultiViewerOptionAvailableMessage { get; private set; }

            public UIUpdateMessageFactory(MixEffectViewModel viewModel)
                : base(viewModel)
            {
                // Owner is the view model given to the base constructor, so each message's
                // UpdateUI calls back into that one instance.
                UpdateResourceAssignmentMessage = new UpdateResourceAssignmentMessage { Model = Owner };
                UpdateLogicalMessage = new UpdateLogicalMessage { Model = Owner };
                UpdateSystemTypeMessage = new UpdateMESystemTypeMessage { Model = Owner };
                UpdateMEBoardStateMessage = new UpdateMEBoardStateMessage { Model = Owner };
                UpdateSoftwareOptionMessage = new UpdateSoftwareOptionsListMessage() { Model = Owner };
                UpdateMultiviewersAvailableMessage = new UpdateMultiviewersAvailableMessage() { Model = Owner };
                UpdateMultiViewerOptionAvailableMessage = new UpdateMultiViewerOptionMessage() { Model = Owner };
            }
        }

        /// <summary>
        /// Queued on any multiviewer option change; it reapplies all four option flags to every
        /// logical slot.
        /// </summary>
        public class UpdateMultiViewerOptionMessage : UIModelUpdateMessage<MixEffectViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateMultiViewerOptionMessageOperation();
            }
        }

        /// <summary>
        /// Queued for software option list changes, EDPM property changes and suite changes; it
        /// re-evaluates both license flags.
        /// </summary>
        public class UpdateSoftwareOptionsListMessage : UIModelUpdateMessage<MixEffectViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateSWOptionReportList();
            }
        }

        /// <summary>
        /// Queued when the multiviewers-available property changes; it refreshes MUCount.
        /// </summary>
        public class UpdateMultiviewersAvailableMessage : UIModelUpdateMessage<MixEffectViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateMultiviewersAvailable();
            }
        }

        /// <summary>
        /// Queued by both the ME and the multiviewer assignment handlers, because one
        /// UpdateResourceAssignment pass refreshes physical, logical, multiviewer, keyer and
        /// selection state together.
        /// </summary>
        public class UpdateResourceAssignmentMessage : UIModelUpdateMessage<MixEffectViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateResourceAssignment();
            }
        }

        /// <summary>
        /// Queued when the logical device list is ready; it copies that list into the logical slots
        /// by position.
        /// </summary>
        public class UpdateLogicalMessage : UIModelUpdateMessage<MixEffectViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateLogicalResources();
            }
        }

        /// <summary>
        /// Queued by OnSystemTypeChanged; it renames all slots and recomputes selection.
        /// </summary>
        public class UpdateMESystemTypeMessage : UIModelUpdateMessage<MixEffectViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateSystemType();
            }
        }

        /// <summary>
        /// Queued when the board state list is ready; it copies board states into the physical
        /// slots of the detected model.
        /// </summary>
        public class UpdateMEBoardStateMessage : UIModelUpdateMessage<MixEffectViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdatePhysicalBoardState();
            }
        }
        #endregion
    }
}
