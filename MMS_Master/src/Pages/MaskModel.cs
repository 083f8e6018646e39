/*
 * Holds the shared state of a keyer mask page: which ME and keyer is the master, which of that
 * keyer's two mask partitions (force or inhibit) is chosen, which wipe that partition's gen source
 * points at, and one row of labels and flags per keyer. Subscribe first picks the master from
 * Delegation_Model, then hooks device property changes on every keyer. Each change outside design
 * mode queues a message whose UpdateUI runs UpdateKeyers to rebuild the rows. Button, radio and
 * group handlers arrive as message objects from KeyerMaskUIMessageFactory, whose UpdateUI calls
 * the matching MaskModel method. Most methods read and write through Instance rather than this, so
 * the state they change is the singleton's.
 */
using System;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using MMS_Master.CustomControls;
using System.ComponentModel;
using Devices.CplParameters;
using SharedEnums;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Parameter_Group;
using Devices;
using System.Collections.ObjectModel;
using MMS_Master.Localization;
using CplClient;


namespace MMS_Master.Pages
{

	/// <summary>
	/// Derives from PageModelBase and overrides Subscribe, Unsubscribe and ResetState. The nested
	/// classes below hold the per-keyer rows and the queued UI messages that call back into this
	/// model.
	/// </summary>
	public class MaskModel : PageModelBase
	{
       
		#region MEMBER VARIABLES


        /// <summary>
        /// Null until the MasterKeyer setter or SelectGlobalDelegation runs. UpdateKeyers,
        /// UpdateOnSetDefaultEdges, OnMaskCheckedMessage, UpdateMaskTB and
        /// UpdateOnForceInhibitSelect dereference it without a check, so Subscribe has to run
        /// before any of them.
        /// </summary>
        protected IKeyer masterKeyer = null;
        /// <summary>
        /// The ME taken as owner of masterKeyer. UpdateOnForceInhibitSelect passes it to
        /// UpdateMasterWipe, which takes complex wipes from its CWPartition list.
        /// </summary>
        protected MixEffectBase masterME;
        /// <summary>
        /// The wipe whose Rotation mode UpdateRotationKnobFocus reads. In this code it is written
        /// by UpdateMasterWipe, by the KW1 and KW2 branches of the toggle handlers, and by the
        /// no-delegation path of SelectGlobalDelegation.
        /// </summary>
        private Wipe masterWipe;
        /// <summary>
        /// One of masterKeyer's MPartition entries. The code tells which one by its Name, "Force
        /// Partition" or "Inhibit Partition", and picks the same kind again on the new keyer
        /// whenever the master keyer changes.
        /// </summary>
        private KeyerBase.MaskPartition masterForceInhibit;
        /// <summary>
        /// Name of the mask parameter set. It is built as ME&lt;n&gt;_K&lt;k&gt;Mask_Params or
        /// PGM_K&lt;k&gt;Mask_Params by SetMasterKeyerFromMasterME, or copied from a clicked
        /// group's Name.
        /// </summary>
        private string masterMask = string.Empty;
        /// <summary>
        /// Starts as MaskGen_Params from the constructor. After that it follows the Name of the
        /// last Parameter_Group or MMS_Radio_Button passed to UpdateOnMaskGroup.
        /// </summary>
        private string masterMaskGroup = string.Empty;
        private string setmasterMaskGroup = string.Empty;
        /// <summary>
        /// UpdateOnExecuteMaskTRB sets it false and then true again when PaintKeyer is written
        /// while it is already true.
        /// </summary>
        private bool sepSidesIsChecked;
        /// <summary>
        /// Indexed first by ME and then by keyer. The constructor fills it once and nothing in this
        /// code adds or removes lists afterwards.
        /// </summary>
        private ObservableCollection<KeyerMaskModelList> meKeyerMask;
      
        #endregion

        #region BINDING PROPERTIES

		public IKeyer MasterKeyer
		{
			get { return masterKeyer; }
			// Throws if value is null, because DID is read right away. The keyer's ME and index
			// must fall inside MEKeyerMask.
			set
			{
				// The field is written before the ID lookup. If GetKeyerID or the indexing throws,
				// masterKeyer already holds the new keyer, but no row is flagged and no change
				// event is raised.
				masterKeyer = value;

				int me, keyer;
				// me and keyer index MEKeyerMask directly. Unlike UpdateMask, no
				// GetMEKeyerStatusMEIndex remap is applied here.
				CPLHelper.GetKeyerID(masterKeyer.DID, out me, out keyer, true);
				// Clears every flag first so that exactly one keyer row is marked as master.
				foreach (var keyerMaskModelList in MEKeyerMask)
				{
					foreach (var keyerMaskModel in keyerMaskModelList.KeyersMasks)
					{
						keyerMaskModel.IsMasterKeyer = false;
					}
				}
				// For example, me 1 and keyer 2 flag the third row of the second list. Because
				// every row was cleared above, this is the only row left true.
				MEKeyerMask[me].KeyersMasks[keyer].IsMasterKeyer = true;
				// Raised after the flags change, so a listener that reads MEKeyerMask on this
				// event already sees the new master row.
				OnPropertyChanged("MasterKeyer");
			}
		}

		public ObservableCollection<KeyerMaskModelList> MEKeyerMask
		{
			get { return meKeyerMask; }
			// Raises no change event, so a binding sees a replaced collection only if it reads the
			// property again. The constructor sets it before Instance returns the object.
			set
			{
				meKeyerMask = value;
			}
		}

		public MixEffectBase MasterME
		{
			get { return masterME; }
			set
			{
				masterME = value;
				OnPropertyChanged("MasterME");
			}
		}

		public Wipe MasterWipe
		{
			get { return masterWipe; }
			set
			{
				masterWipe = value;
				OnPropertyChanged("MasterWipe");
			}
		}

		public KeyerBase.MaskPartition MasterForceInhibit
		{
			get { return masterForceInhibit; }
			set
			{
				masterForceInhibit = value;
				OnPropertyChanged("MasterForceInhibit");
			}
		}

        /// <summary>
        /// Created on first access. The constructor is protected, so other code goes through
        /// Instance.
        /// </summary>
        public static MaskModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new MaskModel();

                return instance;
            }
        }
        /// <summary>
        /// Backing store for Instance. Because it is static, every caller of Instance works on this
        /// one object and its master selection.
        /// </summary>
        private static MaskModel instance = null;

        public string MasterMask
        {
            get { return masterMask; }
            set 
            { 
                masterMask = value;
                OnPropertyChanged("MasterMask");
            }
        }

        public string MasterMaskGroup
        {
            get { return masterMaskGroup; }
            set 
            { 
                masterMaskGroup = value;
                OnPropertyChanged("MasterMaskGroup");
            }
        }

        public bool SepSidesIsChecked
        {
            get { return sepSidesIsChecked; }
            set
            {
                sepSidesIsChecked = value;
                OnPropertyChanged("SepSidesIsChecked");
            }
        }

        /// <summary>
        /// Keyers per ME, taken from the frame's resource model.
        /// </summary>
        public int NumberOfKeyer
        {
            get
            {
                // Read from the frame on every get, with no change notification. The constructor
                // and KeyerMaskModelList use the same NumberOfMEKeyer to size each row list.
                return SystemResources.Frame.ResourceModel.NumberOfMEKeyer;
            }
        }
        /// <summary>
        /// Looked up in LocalizationMgr on every read, with no cache and no change event. A change
        /// of frame type or language shows only when a binding reads the property again.
        /// </summary>
        public string U1Display
        {
            get
            {
                // Schooner and Slapshot frames use the C-U1 and D-U2 captions, and other frames
                // the plain U1 and U2 ones.
                if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Mask/C-U1").InnerText;
                else
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Mask/U1").InnerText;
            }
        }
        /// <summary>
        /// Uses the same frame test as U1Display, choosing between the D-U2 and U2 captions.
        /// </summary>
        public string U2Display
        {
            get
            {
                if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Mask/D-U2").InnerText;
                else
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Mask/U2").InnerText;
            }
        }

        /// <summary>
        /// Starts false. It goes false only on Slapshot when the relevant keyer's internal DPM is
        /// enabled. UpdateKeyers and the no-delegation path of SelectGlobalDelegation set it true
        /// in every other case.
        /// </summary>
        private bool _isEnabledDU2;
        /// <summary>
        /// Notifies only on a real change, so setting the same value twice raises one event.
        /// </summary>
        public bool IsEnabledDU2
        {
            get
            {
                return _isEnabledDU2;
            }
            set
            {
                if (_isEnabledDU2 != value)
                {
                    _isEnabledDU2 = value;
                    OnPropertyChanged("IsEnabledDU2");
                }
            }
        }
       
        #endregion

        #region CONSTRUCTOR
		/// <summary>
		/// Builds one KeyerMaskModelList per ME, each with NumberOfMEKeyer entries.
		/// MEKeyerMask[me].KeyersMasks[keyer] is valid only for indexes below those counts.
		/// </summary>
		protected MaskModel()
		{
			// Any exception is logged and swallowed, so Instance still returns an object, perhaps
			// with fewer lists in MEKeyerMask than the frame has MEs. A KeyerMaskModelList failure
			// ends the loop here because that constructor rethrows.
			try
			{
                // Writes the field directly, so no change event fires during construction.
                masterMaskGroup = "MaskGen_Params";
                // KnobControls and MasterKnobControl are inherited. This allocates five slots for
                // KnobControls and sets no master knob.
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
                MEKeyerMask = new ObservableCollection<KeyerMaskModelList>();
                // One list per ME, up to NumberOfMEPerFrame. Each list's position equals its
                // meIndex, which the MasterKeyer setter and the UpdateMask writes rely on when
                // indexing MEKeyerMask.
                for (int meIndex = 0; meIndex < SystemResources.Frame.ResourceModel.NumberOfMEPerFrame; meIndex++)
                {
                    MEKeyerMask.Add(new KeyerMaskModelList(meIndex));
                }
                
			}
			catch (Exception ex)
			{
				LogNut.LogManager.LogException(ex);
			}
		}
		#endregion
       
        #region CPL
        /// <summary>
        /// Picks the master keyer before the keyer property handlers are attached.
        /// </summary>
        public override void Subscribe()
        {
            // SubscribeToSystemModel is inherited. It runs before the master is chosen.
            SubscribeToSystemModel();
            SelectGlobalDelegation();
            // Attached last, so device changes that occur while SelectGlobalDelegation runs do not
            // queue UpdateKeyers messages.
            SubscribeToKeyerProperties();
        }

        public override void Unsubscribe()
        {
            // Leaves the master selection in place. The next Subscribe keeps it unless
            // SelectGlobalDelegation adopts a delegated keyer or falls back to ME[0] when
            // Delegation_Model has none.
            UnsubscribeToSystemModel();
            UnSubscribeToKeyerProperties();
        }

        /// <summary>
        /// Clears cached state on every ME, keyer, complex wipe partition and mask partition in the
        /// frame.
        /// </summary>
        public override void ResetState()
        {
            // Each reset walks the frame separately and catches its own exceptions, so a failure
            // in one of them does not stop the ones after it.
            ResetMEState();
            ResetKeyerState();
            ResetComplexWipePartitionStates();
            ResetMaskPartitionStates();
        }

        /// <summary>
        /// Watches the avatar, both mask gen sources and the internal DPM enable on every keyer of
        /// every ME. Index 0 is the force partition and 1 the inhibit one.
        /// </summary>
        private void SubscribeToKeyerProperties()
        {
            try
            {
                // An exception part-way stops the loop, so keyers after it stay unsubscribed.
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    foreach (KeyerBase keyer in me.Keyers)
                    {
                        // An "as" cast gives null for a property that is not a DeviceProperty. The
                        // += on it then throws into the catch below.
                        DeviceProperty prop1 = keyer.KeyerAvatar as DeviceProperty;
                        prop1.PropertyChanged += new PropertyChangedEventHandler(OnUpdateKeyer);

                        // Each keyer needs at least two MPartition entries, otherwise the index
                        // throws and the remaining keyers stay unsubscribed.
                        DeviceProperty prop3 = keyer.MPartition[0].Data.GenSource as DeviceProperty;
                        prop3.PropertyChanged += new PropertyChangedEventHandler(OnUpdateKeyer);
                        DeviceProperty prop4 = keyer.MPartition[1].Data.GenSource as DeviceProperty;
                        prop4.PropertyChanged += new PropertyChangedEventHandler(OnUpdateKeyer);
                        DeviceProperty prop5 = keyer.DPM.EnableInternal as DeviceProperty;
                        // EnableInternal is watched because the D-U2 to "*" substitution in
                        // UpdateMask and the IsEnabledDU2 value depend on it.
                        prop5.PropertyChanged += new PropertyChangedEventHandler(OnUpdateKeyer);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }
        /// <summary>
        /// Must mirror SubscribeToKeyerProperties property for property. A new delegate removes the
        /// earlier one because delegates compare by target and method.
        /// </summary>
        private void UnSubscribeToKeyerProperties()
        {
            // Failures are logged the same way as in SubscribeToKeyerProperties. Keyers after the
            // failing one keep their handlers.
            try
            {
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    foreach (KeyerBase keyer in me.Keyers)
                    {
                        DeviceProperty prop1 = keyer.KeyerAvatar as DeviceProperty;
                        prop1.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateKeyer);

                        DeviceProperty prop3 = keyer.MPartition[0].Data.GenSource as DeviceProperty;
                        prop3.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateKeyer);
                        DeviceProperty prop4 = keyer.MPartition[1].Data.GenSource as DeviceProperty;
                        prop4.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateKeyer);
                        DeviceProperty prop5 = keyer.DPM.EnableInternal as DeviceProperty;
                        prop5.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateKeyer);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clears the cached State of every mask partition of each keyer. ResetState calls it last.
        /// </summary>
        public void ResetMaskPartitionStates()
        {
            try
            {
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    foreach (KeyerBase keyer in me.Keyers)
                    {
                        foreach (KeyerBase.MaskPartition mp in keyer.MPartition)
                            mp.State.ResetState();
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Resets every complex wipe partition of each ME. UpdateMasterWipe takes the CW1, CW2,
        /// ECW1 and ECW2 wipes from these same partitions.
        /// </summary>
        public void ResetComplexWipePartitionStates()
        {
            try
            {
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    foreach (MixEffectBase.ComplexWipePartition cmp in me.CWPartition)
                        cmp.State.ResetState();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Resets only the ME-level State. Keyers and partitions are reset by the other three
        /// methods that ResetState calls.
        /// </summary>
        public void ResetMEState()
        {
            try
            {
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    me.State.ResetState();     
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            
        }
        /// <summary>
        /// Resets each keyer's own State. An exception stops the keyers that remain and is logged.
        /// </summary>
        public void ResetKeyerState()
        {
            try
            {

                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    foreach (KeyerBase keyer in me.Keyers)
                    {
                        keyer.State.ResetState();     
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            
        }

        /// <summary>
        /// Sets the master from Delegation_Model. It adopts the delegated keyer when the conditions
        /// below hold, keeps the current master when they do not, and falls back to keyer 0 of
        /// ME[0] when Delegation_Model has no master keyer.
        /// </summary>
        public void SelectGlobalDelegation()
        {
            try
            {
                // The two ifs below test the same condition, so me and keyer hold the delegated
                // keyer's indexes whenever the Slapshot branch uses them.
                int me = 0, keyer = 0;

                if (Delegation_Model.GetInstance().MasterKeyer != null)
                    CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out me, out keyer, true);
                
                if (Delegation_Model.GetInstance().MasterKeyer != null)
                {
                    IKeyer keyerCopy = Delegation_Model.GetInstance().MasterKeyer;
                    // MasterME is taken from Delegation_Model along with the keyer, not derived
                    // from the keyer's DID. Its IsEnabled and MEAvatar decide whether the keyer is
                    // adopted.
                    MixEffectBase meCopy = Delegation_Model.GetInstance().MasterME;
                    // Convert.ToBoolean returns false for a null property, so an ME whose enable
                    // value has not arrived counts as disabled and the delegated keyer is not
                    // adopted.
                    bool isMEEnabled = Convert.ToBoolean(meCopy.IsEnabled.Property);
                    // The avatar value is converted to Int16 first so Enum.ToObject gets an
                    // integer whatever boxed type the property holds.
                    eMEincarnation incarnation = (eMEincarnation)Enum.ToObject(typeof(eMEincarnation), Convert.ToInt16(meCopy.MEAvatar.Property));

                    // The delegated keyer is adopted only when its ME is enabled and its avatar is
                    // eME or eM_E. Otherwise the current master stays, and on Slapshot only the
                    // D-U2 state is refreshed.
                    if ((incarnation == eMEincarnation.eME || incarnation == eMEincarnation.eM_E) && isMEEnabled)
                    {
                        // Setting MasterKeyer first flags its row. SetMasterKeyerFromMasterME then
                        // picks the partition, the wipe and MasterMask again from these two
                        // values.
                        Instance.MasterKeyer = keyerCopy;
                        Instance.MasterME = meCopy;
                        SetMasterKeyerFromMasterME(Instance.MasterME, Instance.MasterKeyer);
                    }
                    else if (IsSlapshot)
                    {
                        // On Slapshot with internal DPM enabled, a "D-U2" inhibit label is shown
                        // as "*", and the D-U2 choice is disabled.
                        if (MEKeyerMask[me].KeyersMasks[keyer].InhibitPartition.Equals("D-U2") && Convert.ToBoolean(SystemResources.Frame.ME[me].Keyers[keyer].DPM.EnableInternal.Property))
                        {
                            MEKeyerMask[me].KeyersMasks[keyer].InhibitPartition = "*";
                        }

                        if (Convert.ToBoolean(SystemResources.Frame.ME[me].Keyers[keyer].DPM.EnableInternal.Property))
                            IsEnabledDU2 = false;
                        else
                            IsEnabledDU2 = true;
                    }
                    
                }
				else
				{
					// With no delegated keyer, the first keyer of ME[0] becomes master with its
					// MPartition[1] and the first complex wipe. MasterMask starts at the ME1_K1
					// name before SetMasterKeyerFromMasterME rebuilds it from the ME and keyer
					// names.
					Instance.MasterME = SystemResources.Frame.ME[0];
					Instance.MasterKeyer = SystemResources.Frame.ME[0].Keyers[0];
					Instance.MasterWipe = SystemResources.Frame.ME[0].CWPartition[0].Wipe;
					// SetMasterKeyerFromMasterME below matches this partition's Name, so it picks
					// the same kind of partition on the same keyer.
					Instance.MasterForceInhibit = SystemResources.Frame.ME[0].Keyers[0].MPartition[1];
                    Instance.MasterMask = "ME1_K1Mask_Params";
                    // This also runs UpdateMasterWipe, which replaces the CWPartition[0] wipe set
                    // above when the partition's gen source names another listed wipe.
                    SetMasterKeyerFromMasterME(Instance.MasterME, Instance.MasterKeyer);

                    if (IsSlapshot && Convert.ToBoolean(SystemResources.Frame.ME[0].Keyers[0].DPM.EnableInternal.Property))
                        IsEnabledDU2 = false;
                    else
                        IsEnabledDU2 = true;
				}
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            
        }

        /// <summary>
        /// Every watched property funnels here. Whichever keyer changed, it queues one message that
        /// refreshes all keyers, and the UI work is done by UpdateKeyers through UIUpdater rather
        /// than inline.
        /// </summary>
        private void OnUpdateKeyer(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // In the designer there is no device, so nothing is queued.
                if (!CsLib.DesignerProperties.IsInDesignMode)
                {
                    var prop = sender as DeviceProperty;
                    if (prop != null)
                    {
                        // The DID is converted and printed to the console only. It does not limit
                        // which keyer gets refreshed.
                        Int32 DID = Convert.ToInt32(prop.DID);
                        Console.WriteLine("DID value = " + DID);

                        // Each event adds its own message, so a burst of n property changes queues
                        // n full UpdateKeyers runs.
                        UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(KeyerMaskUIMessageFactory.CreateUpdateKeyerMaskMessage(Instance));
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Refreshes the partition labels and the enabled state of every keyer, then recomputes
        /// IsEnabledDU2 from the master keyer. MasterKeyer must be set before this runs.
        /// </summary>
        public void UpdateKeyers()
        {
            int me, key;
            foreach (KeyerMaskModelList keyerMaskModelList in MEKeyerMask)
            {
                foreach (KeyerMaskModel keyerMaskModel in keyerMaskModelList.KeyersMasks)
                {
                    // Both calls take the row's MEIndex and KeyerIndex as frame indexes. They
                    // remap the ME through GetMEKeyerStatusMEIndex themselves before writing to a
                    // row.
                    UpdateMask(keyerMaskModel.MEIndex, keyerMaskModel.KeyerIndex);
                    UpdateMEKeyerAvatarIsEnabled(keyerMaskModel.MEIndex, keyerMaskModel.KeyerIndex);
                }
            }

            CPLHelper.GetKeyerID(Instance.MasterKeyer.DID, out me, out key, true);
            // The D-U2 choice follows only the master keyer's internal DPM. Other keyers' DPM
            // settings affect only their own labels, through UpdateMask.
            if (IsSlapshot && Convert.ToBoolean(SystemResources.Frame.ME[me].Keyers[key].DPM.EnableInternal.Property))
                IsEnabledDU2 = false;
            else
                IsEnabledDU2 = true;
        }

        /// <summary>
        /// Rewrites the force and inhibit partition labels for one keyer from its two gen sources.
        /// A source that has not arrived yet leaves its label as it was.
        /// </summary>
        private void UpdateMask(int me, int key)
        {
            var operation = new Mask_PartitionTypeConverter();
            // Index 0 feeds ForcePartition and index 1 feeds InhibitPartition, the same split that
            // SubscribeToKeyerProperties watches.
            DeviceProperty prop = SystemResources.Frame.ME[me].Keyers[key].MPartition[0].Data.GenSource as DeviceProperty;
            if (prop.Property != null)
            {
                // Reads use the frame index me, while writes go to the row statusMe that
                // GetMEKeyerStatusMEIndex derives from it. The value goes through ToString and
                // then Convert.ToInt16, so any boxed whole number in the Int16 range works,
                // non-numeric text throws FormatException, and an out-of-range number throws
                // OverflowException.
                int statusMe = KeyerHelper.GetMEKeyerStatusMEIndex(me);
                // The converter turns the Int16 gen source into the label string shown on the
                // panel.
                MEKeyerMask[statusMe].KeyersMasks[key].ForcePartition = operation.Convert(Convert.ToInt16(prop.Property.ToString()), null, null, null).ToString();
                // On Slapshot with internal DPM enabled, a "D-U2" label is shown as "*" instead.
                if (IsSlapshot && MEKeyerMask[statusMe].KeyersMasks[key].ForcePartition.Equals("D-U2") && Convert.ToBoolean(SystemResources.Frame.ME[me].Keyers[key].DPM.EnableInternal.Property))
                {
                    MEKeyerMask[statusMe].KeyersMasks[key].ForcePartition = "*";
                }
            }

            // The inhibit label goes through the same steps as the force label, reusing prop and
            // the converter.
            prop = SystemResources.Frame.ME[me].Keyers[key].MPartition[1].Data.GenSource as DeviceProperty;
            if (prop.Property != null)
            {
                int statusMe = KeyerHelper.GetMEKeyerStatusMEIndex(me);
                // Parsing and the D-U2 check repeat the force side exactly, and write
                // InhibitPartition instead.
                MEKeyerMask[statusMe].KeyersMasks[key].InhibitPartition = operation.Convert(Convert.ToInt16(prop.Property.ToString()), null, null, null).ToString();
                if (IsSlapshot && MEKeyerMask[statusMe].KeyersMasks[key].InhibitPartition.Equals("D-U2") && Convert.ToBoolean(SystemResources.Frame.ME[me].Keyers[key].DPM.EnableInternal.Property))
                {
                    MEKeyerMask[statusMe].KeyersMasks[key].InhibitPartition = "*";
                }
            }
        }
        /// <summary>
        /// Sets one row's MEKeyerAvatarIsEnabled from the ME avatar, the keyer avatar and the ME
        /// enable. UpdateKeyers calls it for every row.
        /// </summary>
        public void UpdateMEKeyerAvatarIsEnabled(int me, int key)
        {
            DeviceProperty prop = SystemResources.Frame.ME[me].MEAvatar as DeviceProperty;
            DeviceProperty prop2 = SystemResources.Frame.ME[me].Keyers[key].KeyerAvatar as DeviceProperty;
            IProperty strongType = SystemResources.Frame.ME[me].IsEnabled;
            // The three values above are read with the frame index. The remap applies only to the
            // status list that is written below.
            me = KeyerHelper.GetMEKeyerStatusMEIndex(me);
            // If any of the three values has not arrived yet, the keyer is left shown as enabled.
            if (prop.Property != null && prop2.Property != null && strongType.Property != null)
            {
                // MEKeyerAvatarIsEnabled ends false if the ME avatar is 1, the keyer avatar is 1,
                // the ME is disabled, or the keyer avatar is -1. For example, ME avatar 0, keyer
                // avatar 2 and enabled gives true, while keyer avatar -1 gives false.
                if (!((Convert.ToInt16(prop.Property) != 1) && (Convert.ToInt16(prop2.Property) != 1) && ((bool)strongType.Property != false)) ||
                    Convert.ToInt16(prop2.Property) == -1)
                {
                    // The return skips the final write of true, so a false result stays in place.
                    MEKeyerMask[me].KeyersMasks[key].MEKeyerAvatarIsEnabled = false;
                    return;
                }
            }

            // Reached when any input is missing or every check passes. For example, ME avatar 0,
            // keyer avatar 0 and an enabled ME leave the row true.
            MEKeyerMask[me].KeyersMasks[key].MEKeyerAvatarIsEnabled = true;
        }


        /// <summary>
        /// Called after MasterKeyer and MasterME change. keyer needs two MPartition entries, and me
        /// needs as many CWPartition entries as the source UpdateMasterWipe picks.
        /// </summary>
        public void SetMasterKeyerFromMasterME(MixEffectBase me, IKeyer keyer)
        {
            // An exception from any step, including UpdateMasterWipe, is logged and ends the
            // method. A failure in the wipe step therefore leaves MasterMask as it was.
            try
            {
                // Keeps the force/inhibit choice when the keyer changes by matching the partition
                // Name. Index 0 is the force partition and 1 the inhibit one, and with nothing
                // chosen yet it falls back to inhibit.
                if (Instance.MasterForceInhibit == null)
                    Instance.MasterForceInhibit = keyer.MPartition[1];
                else
                {
                    // A partition whose Name matches neither string is kept, even when it belongs
                    // to the keyer that was master before.
                    if (Instance.MasterForceInhibit.Name == "Inhibit Partition")
                        Instance.MasterForceInhibit = keyer.MPartition[1];
                    else if (Instance.MasterForceInhibit.Name == "Force Partition")
                        Instance.MasterForceInhibit = keyer.MPartition[0];
                }

                // Runs after the partition is picked, because the wipe follows the chosen
                // partition's gen source.
                UpdateMasterWipe(me, keyer);
                // keyer.Name must not be empty, because its last character is indexed below.
                string keyerNum = keyer.Name;
                // Only the last character of the keyer name is used. A name ending in "2" on "ME
                // 1" gives "ME1_K2Mask_Params", and a name ending in "12" would also give K2.
                string keyerIndex = keyerNum[keyerNum.Length - 1].ToString();

                // An ME name not listed leaves MasterMask as it was.
                switch (me.Name)
				{
					// me.Name is matched exactly. For example, "PGM/PST" with a keyer name ending
					// in 1 gives PGM_K1Mask_Params.
					case "ME 1":
						Instance.MasterMask = "ME1_K" + keyerIndex + "Mask_Params";
						break;
					case "ME 2":
						Instance.MasterMask = "ME2_K" + keyerIndex + "Mask_Params";
						break;
					case "ME 3":
						Instance.MasterMask = "ME3_K" + keyerIndex + "Mask_Params";
						break;
					case "ME 4":
						Instance.MasterMask = "ME4_K" + keyerIndex + "Mask_Params";
						break;
					case "PGM/PST":
						Instance.MasterMask = "PGM_K" + keyerIndex + "Mask_Params";
						break;
				}
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reads MasterForceInhibit rather than a parameter, so callers must choose the partition
        /// before calling. The me and keyer arguments only supply the wipes. MasterForceInhibit
        /// must not be null, because it is dereferenced first.
        /// </summary>
        public void UpdateMasterWipe(MixEffectBase me, IKeyer keyer)
        {
            // The gen source is unboxed with (Int16), so it must hold a boxed Int16; any other
            // boxed type throws InvalidCastException. A null source, or a source not listed,
            // leaves MasterWipe unchanged.
            if (Instance.MasterForceInhibit.Data.GenSource.Property != null)
            {
                // CW1, CW2, ECW1 and ECW2 take the ME's complex wipe partitions 0 to 3. KW1 and
                // KW2 take the keyer's own wipes.
                if ((Int16)Instance.MasterForceInhibit.Data.GenSource.Property == (Int16)eMaskGenSource.CW1)
                {
                    Instance.MasterWipe = me.CWPartition[0].Wipe;
                }
                else if ((Int16)Instance.MasterForceInhibit.Data.GenSource.Property == (Int16)eMaskGenSource.CW2)
                {
                    Instance.MasterWipe = me.CWPartition[1].Wipe;
                }
                else if ((Int16)Instance.MasterForceInhibit.Data.GenSource.Property == (Int16)eMaskGenSource.ECW1)
                {
                    Instance.MasterWipe = me.CWPartition[2].Wipe;
                }
                else if ((Int16)Instance.MasterForceInhibit.Data.GenSource.Property == (Int16)eMaskGenSource.ECW2)
                {
                    Instance.MasterWipe = me.CWPartition[3].Wipe;
                }
                else if ((Int16) Instance.MasterForceInhibit.Data.GenSource.Property == (Int16) eMaskGenSource.KW1)
                {
                    // KW2 needs EnchiladaKeyerWipe to hold two entries.
                    Instance.MasterWipe = keyer.EnchiladaKeyerWipe[0];
                }
                else if((Int16)Instance.MasterForceInhibit.Data.GenSource.Property == (Int16)eMaskGenSource.KW2)
                {
                    Instance.MasterWipe = keyer.EnchiladaKeyerWipe[1];
                }
            }
        }

		public void UpdateRotationKnobFocus( string name )
		{
			// if this is the keyer's rotate controls...
			if (name == "_KeyWipe_RotateControls_Canvas")
			{
				// ...focus on the rotation parameter depending on the mode of the property
                short mode = 0;
                // A null Mode counts as 0. Otherwise it must hold a boxed Int16 for the unbox
                // below, and the result is compared with the RotationIDType values cast to int.
                if (Instance.MasterWipe.Rotation.Mode.Property != null)
                {
                    mode = (Int16)Instance.MasterWipe.Rotation.Mode.Property;
                }
				switch( mode )
				{
					case (int) RotationIDType.Angle: 
						name = "Keyer_RotateAngle_Button";
						break;
					case (int) RotationIDType.Speed:
						name = "Keyer_RotateSpeed_Button";
						break;
					case (int) RotationIDType.Magnitude:
						name = "Keyer_RotateMagnitude_Button";
						break;
				}
			}
				// if this is the wipe's rotation controls...
			else if (name == "_Wipe_RotateControls_Canvas")
			{
				// ...focus on the rotation parameter depending on the mode of the property
				switch( Instance.MasterWipe.Rotation.Mode.Property != null ? (Int16) Instance.MasterWipe.Rotation.Mode.Property : (short) 0 )
				{
					case (int) RotationIDType.Angle: 
						name = "_RotateAngle_Button";
						break;
					case (int) RotationIDType.Speed:
						name = "_RotateSpeed_Button";
						break;
					case (int) RotationIDType.Magnitude:
						name = "_RotateMagnitude_Button";
						break;
				}
			}
		}

        /// <summary>
        /// element.Content must be the KeyerMaskModel of the clicked row. Selecting the keyer that
        /// is already master, matched by Name, returns early and changes nothing.
        /// </summary>
        public void UpdateMeKeyerSelectNameMessage(MMS_Parameter_Group element)
        {
            // Any exception, such as Content not being a KeyerMaskModel, is logged and the
            // remaining steps are skipped. MasterKeyer may already have changed by then.
            try
            {
                var keyerMaskModel = element.Content as KeyerMaskModel;
                // The row's indexes address the frame directly. The DID lookup below supplies me
                // and keyerIndex for MEKeyerMask and for the ME copy.
                var keyer = SystemResources.Frame.ME[keyerMaskModel.MEIndex].Keyers[keyerMaskModel.KeyerIndex];
                int me, keyerIndex;
                CPLHelper.GetKeyerID(keyer.DID, out me, out keyerIndex, true);
                
                MixEffectBase meCopy = SystemResources.Frame.ME[me];
                
                if (Instance.MasterKeyer != null && keyer.Name == Instance.MasterKeyer.Name)
                {
                    return;
                }
                else
                {
                    // Setting MasterKeyer flags the clicked row again before the partition and
                    // wipe are updated.
                    Instance.MasterKeyer = keyer;
                    Instance.MasterME = meCopy;
                }

                // The same Name-based choice as in SetMasterKeyerFromMasterME. It must run before
                // UpdateMasterWipe, which reads MasterForceInhibit.
                if (Instance.MasterForceInhibit == null)
                    Instance.MasterForceInhibit = keyer.MPartition[1];
                else
                {
                    if (Instance.MasterForceInhibit.Name == "Inhibit Partition")
                        Instance.MasterForceInhibit = keyer.MPartition[1];
                    else if (Instance.MasterForceInhibit.Name == "Force Partition")
                        Instance.MasterForceInhibit = keyer.MPartition[0];
                }

                UpdateMasterWipe(meCopy, keyer);

				// The clicked parameter group's Name becomes the mask parameter set.
				Instance.MasterMask = element.Name;
                // Publishes the selection so delegation follows the keyer picked here.
                Delegation_Model.GetInstance().MasterKeyer = Instance.MasterKeyer;

                // Only Slapshot touches IsEnabledDU2 here. On other frames it stays as it was.
                if (IsSlapshot)
                {
                    if (MEKeyerMask[me].KeyersMasks[keyerIndex].InhibitPartition.Equals("D-U2") && Convert.ToBoolean(SystemResources.Frame.ME[me].Keyers[keyerIndex].DPM.EnableInternal.Property))
                    {
                        MEKeyerMask[me].KeyersMasks[keyerIndex].InhibitPartition = "*";
                    }

                    if (Convert.ToBoolean(SystemResources.Frame.ME[me].Keyers[keyerIndex].DPM.EnableInternal.Property))
                        IsEnabledDU2 = false;
                    else
                        IsEnabledDU2 = true;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
           
        }

        /// <summary>
        /// The toggle button's Name picks the value and its Tag must hold the IProperty to write. A
        /// name that matches nothing writes 0.
        /// </summary>
        public void UpdateOnExecuteMaskTRB(ToggleButton element)
        {
            var name = element.Name.ToString();
            // The int result fits Int16 in every listed case, because each is a small literal or
            // an enum value converted with Convert.ToInt16.
            Int16 value = (Int16)TRBNameToInt(name);
            var prop = element.Tag as IProperty;
            // Writes a boxed Int16, which matches the (Int16) unboxing that UpdateMasterWipe and
            // the toggle handlers apply to gen sources. The Tag must hold an IProperty, otherwise
            // prop is null and this write throws.
            prop.Property = value;

            // Setting false and then true raises two change notifications, so anything bound to
            // SepSidesIsChecked re-runs even though the value ends up as it was.
            if (Convert.ToInt16(eMaskGenSource.PaintKeyer) == value && SepSidesIsChecked)
            {
                SepSidesIsChecked = false;
                SepSidesIsChecked = true;
            }
        }

        /// <summary>
        /// Resets the master keyer's box mask edges and the chosen partition's gain softness to
        /// fixed values.
        /// </summary>
        public void UpdateOnSetDefaultEdges()
        {
            // Bottom and left go to -3 and right and top go to 3, giving a box symmetric about
            // zero. MasterKeyer and MasterForceInhibit must be set first.
            Instance.MasterKeyer.Mask.BoxMaskBottom.Property = -3f;
            Instance.MasterKeyer.Mask.BoxMaskLeft.Property = -3f;
            Instance.MasterKeyer.Mask.BoxMaskRight.Property = 3f;
            Instance.MasterKeyer.Mask.BoxMaskTop.Property = 3f;
            // GainSoftness takes a Percent, so 0f is cast to it before the write.
            Instance.MasterForceInhibit.Data.GainSoftness.Property = (Percent) 0f;
        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of either control changes nothing. The new
        /// instances exist only to get their types.
        /// </summary>
        public void UpdateOnMaskGroup(object sender)
        {
            Parameter_Group.Parameter_Group parameterGroup = new Parameter_Group.Parameter_Group();
            MMS_Radio_Button radioButton = new MMS_Radio_Button();

            if (sender.GetType() == parameterGroup.GetType())
            {
                parameterGroup = (Parameter_Group.Parameter_Group)sender;
                // Either branch copies the sender's Name into MasterMaskGroup. A sender of any
                // other type changes nothing.
                Instance.MasterMaskGroup = parameterGroup.Name;
            }
            else if (sender.GetType() == radioButton.GetType())
            {
                radioButton = (MMS_Radio_Button)sender;
                Instance.MasterMaskGroup = radioButton.Name;
            }
        }

        /// <summary>
        /// Maps a toggle button name to the Int16 value written to its device property. Any name
        /// not listed returns 0, the same value as "_InhibitNone".
        /// </summary>
        private int TRBNameToInt(string TRBName)
        {
            // Checks run top to bottom and the first match returns. Keyer_ names are tested before
            // the plain _Rotate and _Positioner suffixes, because Contains("_RotateAngle_Button")
            // is also true for "Keyer_RotateAngle_Button". Both give the same value, so a new
            // keyer-only name needs to go above its plain suffix. Vert and Horz waveform names of
            // the same shape return the same value. The Wipe entries use Equals, so "Wipe45" does
            // not match "Wipe450".
            if (TRBName.Equals("_InhibitNone"))
                return 0;
            else if (TRBName.Equals("GenBox_Button1"))
                return 4;
            else if (TRBName.Equals("GenKeyWipe_Button1") || TRBName.Equals("GenKeyWipe_Button"))
                return 3;
            else if (TRBName.Equals("_InhibitComplexWipe1"))
                return 1;
            else if (TRBName.Equals("_InhibitComplexWipe2"))
                return 2;
            else if (TRBName.Equals("GenU1_Button1"))
                return 5;
            else if (TRBName.Equals("GenU2_Button1"))
                return 6;
            else if (TRBName.Equals("GenKeyWipe2_Button1"))
                return 9;
            else if (TRBName.Equals("_InhibitNone"))
                return Convert.ToInt16(eMaskGenSource.None);
            else if (TRBName.Equals("EnchiladaGenBox_Button"))
                return Convert.ToInt16(eMaskGenSource.PaintKeyer);
            else if (TRBName.Equals("EnchiladaGenKeyWipe_Button"))
                return Convert.ToInt16(eMaskGenSource.KW1);
            else if (TRBName.Equals("EnchiladaGenU1_Button"))
                return Convert.ToInt16(eMaskGenSource.U1);
            else if (TRBName.Equals("EnchiladaGenU2_Button"))
                return Convert.ToInt16(eMaskGenSource.U2);
            else if (TRBName.Equals("EnchiladaGenKeyWipe2_Button"))
                return Convert.ToInt16(eMaskGenSource.KW2);
            else if (TRBName.Contains("InhibitPattMix_Button"))
                return Convert.ToInt16(ePatternMixType.Standard);
            else if (TRBName.Contains("InhibitPattNAMPlus_Button"))
                return Convert.ToInt16(ePatternMixType.NAMPlus);
            else if (TRBName.Contains("InhibitPattNAMMinus_Button"))
                return Convert.ToInt16(ePatternMixType.NAMMinus);

            // Keyer rotation type
            else if (TRBName.Contains("Keyer_RotateAngle_Button"))
                return Convert.ToInt16(RotationIDType.Angle);
            else if (TRBName.Contains("Keyer_RotateSpeed_Button"))
                return Convert.ToInt16(RotationIDType.Speed);
            else if (TRBName.Contains("Keyer_RotateMagnitude_Button"))
                return Convert.ToInt16(RotationIDType.Magnitude);

            // Wipe rotation type
            else if (TRBName.Contains("_RotateAngle_Button"))
                return Convert.ToInt16(RotationIDType.Angle);
            else if (TRBName.Contains("_RotateSpeed_Button"))
                return Convert.ToInt16(RotationIDType.Speed);
            else if (TRBName.Contains("_RotateMagnitude_Button"))
                return Convert.ToInt16(RotationIDType.Magnitude);

            // Keyer positioner type
            else if (TRBName.Contains("Keyer_PositionerOff_Button"))
                return Convert.ToInt16(ePositionerIDType.Off);
            else if (TRBName.Contains("Keyer_PositionerNormal_Button"))
                return Convert.ToInt16(ePositionerIDType.Normal);
            else if (TRBName.Contains("Keyer_PositionerAuto_Button"))
                return Convert.ToInt16(ePositionerIDType.Auto);

            // Wipe positioner type
            else if (TRBName.Contains("_PositionerOff_Button"))
                return Convert.ToInt16(ePositionerIDType.Off);
            else if (TRBName.Contains("_PositionerNormal_Button"))
                return Convert.ToInt16(ePositionerIDType.Normal);
            else if (TRBName.Contains("_PositionerAuto_Button"))
                return Convert.ToInt16(ePositionerIDType.Auto);

            // Keyer waveform
            else if (TRBName.Contains("_VertSquare"))
                return Convert.ToInt16(eModulationWaveform.Square);
            else if (TRBName.Contains("_VertSine"))
                return Convert.ToInt16(eModulationWaveform.Sine);
            else if (TRBName.Contains("_VertSawtooth"))
                return Convert.ToInt16(eModulationWaveform.Sawtooth);
            else if (TRBName.Contains("_VertTriangle"))
                return Convert.ToInt16(eModulationWaveform.Triangle);
            else if (TRBName.Contains("_HorzSquare"))
                return Convert.ToInt16(eModulationWaveform.Square);
            else if (TRBName.Contains("_HorzSine"))
                return Convert.ToInt16(eModulationWaveform.Sine);
            else if (TRBName.Contains("_HorzSawtooth"))
                return Convert.ToInt16(eModulationWaveform.Sawtooth);
            else if (TRBName.Contains("_HorzTriangle"))
                return Convert.ToInt16(eModulationWaveform.Triangle);

            // Menu wipe selector
            else if (TRBName.Equals("Wipe45"))
                return Convert.ToInt16(WipePatternIDType.DiamondH);
            else if (TRBName.Equals("Wipe60"))
                return Convert.ToInt16(WipePatternIDType.DiamondV);
            else if (TRBName.Equals("Wipe61"))
                return Convert.ToInt16(WipePatternIDType.RoundedOctagon);
            else if (TRBName.Equals("Wipe62"))
                return Convert.ToInt16(WipePatternIDType.RoundedSquare);
            else if (TRBName.Equals("Wipe63"))
                return Convert.ToInt16(WipePatternIDType.Octagon);
            else if (TRBName.Equals("Wipe64"))
                return Convert.ToInt16(WipePatternIDType.PolysBlendSoft);
            else if (TRBName.Equals("Wipe65"))
                return Convert.ToInt16(WipePatternIDType.HorzRectangle);
            else if (TRBName.Equals("Wipe66"))
                return Convert.ToInt16(WipePatternIDType.Oval);
            else if (TRBName.Equals("Wipe67"))
                return Convert.ToInt16(WipePatternIDType.ThinHorzRectangle);
            else if (TRBName.Equals("Wipe68"))
                return Convert.ToInt16(WipePatternIDType.VertRectangle);
            else if (TRBName.Equals("Wipe69"))
                return Convert.ToInt16(WipePatternIDType.PolysBlend);
            else if (TRBName.Equals("Wipe70"))
                return Convert.ToInt16(WipePatternIDType.Cross);
            else if (TRBName.Equals("Wipe71"))
                return Convert.ToInt16(WipePatternIDType.ThinVertBar);
            else if (TRBName.Equals("Wipe72"))
                return Convert.ToInt16(WipePatternIDType.VertLateralSlideBar);
            else if (TRBName.Equals("Wipe73"))
                return Convert.ToInt16(WipePatternIDType.HorzLateralSlideBar);
            else if (TRBName.Equals("Wipe74"))
                return Convert.ToInt16(WipePatternIDType.RoundedCross);
            else if (TRBName.Equals("Wipe75"))
                return Convert.ToInt16(WipePatternIDType.Cylinder);
            else if (TRBName.Equals("Wipe76"))
                return Convert.ToInt16(WipePatternIDType.MultiPointStar);
            else if (TRBName.Equals("Wipe77"))
                return Convert.ToInt16(WipePatternIDType.Star08Multi);
            else if (TRBName.Equals("Wipe78"))
                return Convert.ToInt16(WipePatternIDType.PinWheelLeft);
            else if (TRBName.Equals("Wipe79"))
                return Convert.ToInt16(WipePatternIDType.DiagBar);
            else if (TRBName.Equals("Wipe80"))
                return Convert.ToInt16(WipePatternIDType.Circle);
            else if (TRBName.Equals("Wipe81"))
                return Convert.ToInt16(WipePatternIDType.MutliCircle);
            else if (TRBName.Equals("Wipe82"))
                return Convert.ToInt16(WipePatternIDType.Rainbow);
            else if (TRBName.Equals("Wipe83"))
                return Convert.ToInt16(WipePatternIDType.HorzBarCent);
            else if (TRBName.Equals("Wipe84"))
                return Convert.ToInt16(WipePatternIDType.ThinVertBarCentered);
            else if (TRBName.Equals("Wipe85"))
                return Convert.ToInt16(WipePatternIDType.VertBarCent);
            else if (TRBName.Equals("Wipe86"))
                return Convert.ToInt16(WipePatternIDType.DiamondHMulti);
            else if (TRBName.Equals("Wipe87"))
                return Convert.ToInt16(WipePatternIDType.SquareSpot);
            else if (TRBName.Equals("Wipe88"))
                return Convert.ToInt16(WipePatternIDType.HeartMulti);
            else if (TRBName.Equals("Wipe89"))
                return Convert.ToInt16(WipePatternIDType.PinWheelRight);
            else if (TRBName.Equals("Wipe90"))
                return Convert.ToInt16(WipePatternIDType.VBalancedBar);
            else if (TRBName.Equals("Wipe91"))
                return Convert.ToInt16(WipePatternIDType.Star8);
            else if (TRBName.Equals("Wipe92"))
                return Convert.ToInt16(WipePatternIDType.Star4);
            else if (TRBName.Equals("Wipe93"))
                return Convert.ToInt16(WipePatternIDType.Star32);
            else if (TRBName.Equals("Wipe94"))
                return Convert.ToInt16(WipePatternIDType.CurveCornerLDown);
            else if (TRBName.Equals("Wipe95"))
                return Convert.ToInt16(WipePatternIDType.CurveCornerLUp);
            else if (TRBName.Equals("Wipe96"))
                return Convert.ToInt16(WipePatternIDType.CurveCornerRDown);
            else if (TRBName.Equals("Wipe97"))
                return Convert.ToInt16(WipePatternIDType.CurveCornerRUp);
            else if (TRBName.Equals("Wipe98"))
                return Convert.ToInt16(WipePatternIDType.GenCurveWidthEdge);
            else if (TRBName.Equals("Wipe99"))
                return Convert.ToInt16(WipePatternIDType.VCurtain);
            else if (TRBName.Equals("Wipe100"))
                return Convert.ToInt16(WipePatternIDType.HardBarFade);
            else if (TRBName.Equals("Wipe101"))
                return Convert.ToInt16(WipePatternIDType.GenCurveWidthEdgeR);
            else if (TRBName.Equals("Wipe102"))
                return Convert.ToInt16(WipePatternIDType.VFlag);
            else if (TRBName.Equals("Wipe103"))
                return Convert.ToInt16(WipePatternIDType.HardCross);
            else if (TRBName.Equals("Wipe104"))
                return Convert.ToInt16(WipePatternIDType.VInColsOnly);
            else if (TRBName.Equals("Wipe105"))
                return Convert.ToInt16(WipePatternIDType.VOutColsOnly);
            else if (TRBName.Equals("Wipe106"))
                return Convert.ToInt16(WipePatternIDType.VFlowerColsOnly);
            else if (TRBName.Equals("Wipe107"))
                return Convert.ToInt16(WipePatternIDType.Sawtooth);
            else if (TRBName.Equals("Wipe108"))
                return Convert.ToInt16(WipePatternIDType.VSevenH);
            else if (TRBName.Equals("Wipe109"))
                return Convert.ToInt16(WipePatternIDType.VSinCols);
            else if (TRBName.Equals("Wipe110"))
                return Convert.ToInt16(WipePatternIDType.VCosCols);
            else if (TRBName.Equals("Wipe111"))
                return Convert.ToInt16(WipePatternIDType.VWnd);
            else if (TRBName.Equals("Wipe112"))
                return Convert.ToInt16(WipePatternIDType.HSpiral);
            else if (TRBName.Equals("Wipe113"))
                return Convert.ToInt16(WipePatternIDType.VTallTallMulti);
            else if (TRBName.Equals("Wipe114"))
                return Convert.ToInt16(WipePatternIDType.VDiamondMulti);
            else if (TRBName.Equals("Wipe115"))
                return Convert.ToInt16(WipePatternIDType.VTallShortMulti);
            else if (TRBName.Equals("Wipe116"))
                return Convert.ToInt16(WipePatternIDType.HCosCols);
            else if (TRBName.Equals("Wipe117"))
                return Convert.ToInt16(WipePatternIDType.HCosColsAbs);
            else
                return 0;
        }

		#endregion
        /// <summary>
        /// Only KW1 and KW2 move MasterWipe here. Complex wipe sources leave it as it was.
        /// </summary>
        public void OnMaskCheckedMessage()
        {
            // MasterKeyer must be set. The partition is chosen from it again by Name first, as in
            // SetMasterKeyerFromMasterME.
            if (Instance.MasterForceInhibit == null)
                Instance.MasterForceInhibit = Instance.MasterKeyer.MPartition[1];
            else
            {
                if (Instance.MasterForceInhibit.Name == "Inhibit Partition")
                    Instance.MasterForceInhibit = Instance.MasterKeyer.MPartition[1];
                else if (Instance.MasterForceInhibit.Name == "Force Partition")
                    Instance.MasterForceInhibit = Instance.MasterKeyer.MPartition[0];
            }

            // The null test runs first, so a gen source that has not arrived skips the (Int16)
            // unboxing.
            if (Instance.MasterForceInhibit.Data.GenSource.Property != null && (Int16)Instance.MasterForceInhibit.Data.GenSource.Property == (Int16)eMaskGenSource.KW1)
            {
                Instance.MasterWipe = Instance.MasterKeyer.EnchiladaKeyerWipe[0];
            }
            else if(Instance.MasterForceInhibit.Data.GenSource.Property != null && (Int16)Instance.MasterForceInhibit.Data.GenSource.Property == (Int16)eMaskGenSource.KW2)
            {
                Instance.MasterWipe = Instance.MasterKeyer.EnchiladaKeyerWipe[1];
            }
            // Publishing the keyer to Delegation_Model lets the next SelectGlobalDelegation keep
            // the same keyer when its ME qualifies.
            Delegation_Model.GetInstance().MasterKeyer = Instance.MasterKeyer;
        }

        

        /// <summary>
        /// After syncing the partition and wipe, flips the boolean held in the button's Tag
        /// property.
        /// </summary>
        public void UpdateMaskTB(ToggleButton element)
        {
            // A null element makes the whole call do nothing, including the partition, wipe and
            // delegation updates.
            if (element != null)
            {
                if (Instance.MasterForceInhibit == null)
                    Instance.MasterForceInhibit = Instance.MasterKeyer.MPartition[1];
                else
                {
                    if (Instance.MasterForceInhibit.Name == "Inhibit Partition")
                        Instance.MasterForceInhibit = Instance.MasterKeyer.MPartition[1];
                    else if (Instance.MasterForceInhibit.Name == "Force Partition")
                        Instance.MasterForceInhibit = Instance.MasterKeyer.MPartition[0];
                }

                if (Instance.MasterForceInhibit.Data.GenSource.Property != null && (Int16)Instance.MasterForceInhibit.Data.GenSource.Property == (Int16)eMaskGenSource.KW1)
                {
                    Instance.MasterWipe = Instance.MasterKeyer.EnchiladaKeyerWipe[0];
                }
                else if(Instance.MasterForceInhibit.Data.GenSource.Property != null && (Int16)Instance.MasterForceInhibit.Data.GenSource.Property == (Int16)eMaskGenSource.KW2)
                {
                    Instance.MasterWipe = Instance.MasterKeyer.EnchiladaKeyerWipe[1];
                }
                Delegation_Model.GetInstance().MasterKeyer = Instance.MasterKeyer;

                // Toggle the button state.
                var prop = element.Tag as IProperty;
                // Convert.ToBoolean treats a null property as false, so the first toggle writes
                // true.
                bool inhibitValue = System.Convert.ToBoolean(prop.Property);
                // Writes a boxed bool back. The Tag must hold an IProperty, because the "as" cast
                // gives null otherwise and the read above then throws.
                prop.Property = !inhibitValue;
            }
        }

        /// <summary>
        /// A radio button with any other name keeps the current partition, but the wipe is still
        /// refreshed.
        /// </summary>
        public void UpdateOnForceInhibitSelect(RadioButton rb)
        {
            // Names are compared exactly. MasterKeyer must be set, because both branches and
            // UpdateMasterWipe dereference it.
            if (rb.Name == "Force_Selector")
                Instance.MasterForceInhibit = Instance.MasterKeyer.MPartition[0];
            else if (rb.Name == "Inhibit_Selector")
                Instance.MasterForceInhibit = Instance.MasterKeyer.MPartition[1];

            // Calls through Instance, so the singleton's wipe follows the new partition even when
            // this method runs on another instance.
            Instance.UpdateMasterWipe(Instance.MasterME, Instance.MasterKeyer);
        }

        /// <summary>
        /// One ME's list of rows. MEIndex is the frame index the list was built for and matches its
        /// position in MEKeyerMask.
        /// </summary>
        public class KeyerMaskModelList : ModelBase
        {
            public int MEIndex { get; private set; }

            public ObservableCollection<KeyerMaskModel> KeyersMasks { get; private set; }

            /// <summary>
            /// Logs and rethrows, so a failure here reaches the MaskModel constructor.
            /// </summary>
            public KeyerMaskModelList(int meIndex)
            {
                try
                {
                    MEIndex = meIndex;

                    KeyersMasks = new ObservableCollection<KeyerMaskModel>();
                    // Every list gets the same NumberOfMEKeyer rows, so KeyersMasks[keyer] is
                    // valid for any keyer below that count in every ME.
                    for (int keyerIndex = 0; keyerIndex < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; keyerIndex++)
                    {
                        KeyersMasks.Add(new KeyerMaskModel(meIndex, keyerIndex));
                    }
                    // Raised inside the constructor, before any listener can be attached to this
                    // new object.
                    OnPropertyChanged("KeyersStatus");
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// One keyer's row: two fixed indexes plus the four values that UpdateKeyers and the
        /// MasterKeyer setter keep current.
        /// </summary>
        public class KeyerMaskModel : ModelBase
        {
            public int MEIndex { get; private set; }

            public int KeyerIndex { get; private set; }

            /// <summary>
            /// Only the MasterKeyer setter writes it. It clears every row before setting one.
            /// </summary>
            private bool isMasterKeyer;
            public bool IsMasterKeyer
            {
                get
                {
                    return isMasterKeyer;
                }

                set
                {
                    // Setters here notify only on change, so writing the same label again does not
                    // refresh bindings.
                    if (isMasterKeyer != value)
                    {
                        isMasterKeyer = value;
                        OnPropertyChanged("IsMasterKeyer");
                    }
                }
            }

            /// <summary>
            /// Null until UpdateMask sees a gen source for index 0. After that it holds the
            /// converter's label or "*".
            /// </summary>
            private string forcePartition;
            public string ForcePartition
            {
                get
                {
                    return forcePartition;
                }

                set
                {
                    if (forcePartition != value)
                    {
                        forcePartition = value;
                        OnPropertyChanged("ForcePartition");
                    }
                }
            }

            /// <summary>
            /// Null until UpdateMask sees a gen source for index 1. SelectGlobalDelegation and
            /// UpdateMeKeyerSelectNameMessage may also replace a "D-U2" value with "*".
            /// </summary>
            private string inhibitPartition;
            public string InhibitPartition
            {
                get
                {
                    return inhibitPartition;
                }

                set
                {
                    if (inhibitPartition != value)
                    {
                        inhibitPartition = value;
                        OnPropertyChanged("InhibitPartition");
                    }
                }
            }

            /// <summary>
            /// Starts false, so a row shows as disabled until UpdateMEKeyerAvatarIsEnabled runs for
            /// it.
            /// </summary>
            private bool meKeyerAvatarIsEnabled;
            public bool MEKeyerAvatarIsEnabled
            {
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
            /// The indexes are fixed here. The other values start at their defaults and are filled
            /// in by UpdateKeyers and the MasterKeyer setter.
            /// </summary>
            public KeyerMaskModel(int meIndex, int keyerIndex)
            {
                MEIndex = meIndex;
                KeyerIndex = keyerIndex;
            }
        }

        /// <summary>
        /// Each message carries the model and, where needed, the control. The matching MaskModel
        /// method runs when the message's UpdateUI is called.
        /// </summary>
        public class KeyerMaskUIMessageFactory
        {
			/// <summary>
			/// Used by OnUpdateKeyer. The message holds only the model and runs UpdateKeyers when
			/// its UpdateUI is called.
			/// </summary>
			public static UIShared.UIUpdate.UIUpdateMessage CreateUpdateKeyerMaskMessage(MaskModel viewModel)
			{
				var message = new UpdateKeyerMaskMessage()
				{
					Model = viewModel,
				};
				return message;
			}

            /// <summary>
            /// The clicked parameter group travels with the message. Its Content and Name are read
            /// only when UpdateUI runs.
            /// </summary>
            public static UIShared.UIUpdate.UIUpdateMessage CreateMEKeyerSelectNameMessage(MaskModel viewModel, Parameter_Group.MMS_Parameter_Group element)
            {
                var message = new UpdateMEKeyerSelectNameMessage()
                {
                    Model = viewModel,
                    Element = element
                };
                return message;
            }

            public static UIShared.UIUpdate.UIUpdateMessage CreateOnMaskCheckedMessage(MaskModel viewModel)
            {
                var message = new UpdateOnMaskCheckedMessage()
                {
                    Model = viewModel
                };
                return message;
            }

			/// <summary>
			/// The toggle button travels with the message, so its Name and Tag are read when
			/// UpdateUI runs, not when the message is made.
			/// </summary>
			public static UIShared.UIUpdate.UIUpdateMessage CreateOnExecuteMaskTRBMessage(MaskModel viewModel, ToggleButton element)
			{
				var message = new UpdateOnExecuteMaskTRBMessage()
				{
					Model = viewModel,
					Element = element
				};
				return message;
			}

			public static UIShared.UIUpdate.UIUpdateMessage CreateOnSetDefaultEdgesMessage(MaskModel viewModel)
			{
				var message = new UpdateOnSetDefaultEdgesMessage()
				{
					Model = viewModel
				};
				return message;
			}

			/// <summary>
			/// sender is kept as object. UpdateOnMaskGroup checks its exact runtime type later.
			/// </summary>
			public static UIShared.UIUpdate.UIUpdateMessage CreateOnMaskGroupMessage(MaskModel viewModel, object sender)
			{
				var message = new UpdateOnMaskGroupMessage()
				{
					Model = viewModel,
					Sender = sender
				};
				return message;
			}

			/// <summary>
			/// Carries the toggle button whose Tag boolean UpdateMaskTB flips.
			/// </summary>
			public static UIShared.UIUpdate.UIUpdateMessage CreateMaskTBMessage(MaskModel viewModel, ToggleButton element)
			{
				var message = new UpdateMaskTBMessage()
				{
					Model = viewModel,
					Element = element
				};
				return message;
			}

			/// <summary>
			/// Carries the radio button whose Name UpdateOnForceInhibitSelect compares with
			/// "Force_Selector" and "Inhibit_Selector".
			/// </summary>
			public static UIShared.UIUpdate.UIUpdateMessage CreateOnForceInhibitSelectMessage(MaskModel viewModel, RadioButton element)
			{
				var message = new UpdateOnForceInhibitSelectMessage()
				{
					Model = viewModel,
					Element = element
				};
				return message;
			}
        }

        public class UpdateOnForceInhibitSelectMessage : UIModelUpdateMessage<MaskModel>
        {
            public RadioButton Element { get; set; }
            /// <summary>
            /// Calls UpdateOnForceInhibitSelect on the Model set by the factory.
            /// </summary>
            public override void UpdateUI()
            {
                Model.UpdateOnForceInhibitSelect(Element);
            }
        }

	    public class UpdateKeyerMaskMessage : UIModelUpdateMessage<MaskModel>
	    {
			/// <summary>
			/// Rebuilds every row's labels and enabled flag, then IsEnabledDU2, on the Model set by
			/// the factory.
			/// </summary>
			public override void UpdateUI()
			{
				Model.UpdateKeyers();
			}
	    }

        public class UpdateMEKeyerSelectNameMessage : UIModelUpdateMessage<MaskModel>
        {
            public Parameter_Group.MMS_Parameter_Group Element { get; set; }
            public override void UpdateUI()
            {
                Model.UpdateMeKeyerSelectNameMessage(Element);
            }
        }

	    public class UpdateRotationKnobFocusMessage : UIModelUpdateMessage<MaskModel>
	    {
			/// <summary>
			/// Control name passed to UpdateRotationKnobFocus, which compares it with the two
			/// rotate canvas names.
			/// </summary>
			public string Name { get; set; }
			public override void UpdateUI()
			{
				Model.UpdateRotationKnobFocus(Name);
			}
	    }

        public class UpdateOnMaskCheckedMessage : UIModelUpdateMessage<MaskModel>
        {
            /// <summary>
            /// Runs OnMaskCheckedMessage, which takes MasterKeyer and the partition from the
            /// singleton rather than from Model.
            /// </summary>
            public override void UpdateUI()
            {
                Model.OnMaskCheckedMessage();
            }
        }

        public class UpdateOnExecuteMaskTRBMessage : UIModelUpdateMessage<MaskModel>
        {
            public ToggleButton Element { get; set; }
            /// <summary>
            /// Calls UpdateOnExecuteMaskTRB, which writes the value chosen by the button's Name
            /// into the property held in its Tag.
            /// </summary>
            public override void UpdateUI()
            {
                Model.UpdateOnExecuteMaskTRB(Element);
            }
        }

        public class UpdateOnSetDefaultEdgesMessage : UIModelUpdateMessage<MaskModel>
        {
            /// <summary>
            /// Calls UpdateOnSetDefaultEdges, which needs MasterKeyer and MasterForceInhibit to be
            /// set.
            /// </summary>
            public override void UpdateUI()
            {
                Model.UpdateOnSetDefaultEdges();
            }
        }

        public class UpdateOnMaskGroupMessage : UIModelUpdateMessage<MaskModel>
        {
            public object Sender { get; set; }
            /// <summary>
            /// Passes the stored sender on, and UpdateOnMaskGroup copies its Name when its type
            /// matches.
            /// </summary>
            public override void UpdateUI()
            {
                Model.UpdateOnMaskGroup(Sender);
            }
        }

        public class UpdateMaskTBMessage : UIModelUpdateMessage<MaskModel>
        {
            public ToggleButton Element { get; set; }
            /// <summary>
            /// Calls UpdateMaskTB. A null Element makes that call do nothing.
            /// </summary>
            public override void UpdateUI()
            {
                Model.UpdateMaskTB(Element);
            }
        }
	}
}
