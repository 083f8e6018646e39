/*
 * Drives a keyer setup page. It subscribes to change notifications on each ME's avatar, on three
 * frame surface display flags and, for each enabled ME, on a long list of keyer, partition and
 * wipe properties. Each notification becomes a message queued on UIUpdater, carrying the DID that
 * changed. User actions flow the other way: toggle handlers read the master keyer's value and
 * write a result to every keyer in ME_KeyerStatusCollection.Instance.AssignedKeyers, and keypad or
 * knob values are routed to keyer, wipe or partition state by the hex form of the property's DID.
 * The list of subscribed ME ids is the shared state that keeps each ME's keyer handlers attached
 * exactly once; OnLoaded or Resubscribe fill it, and CleanUpResources or initMEKeyers empty it.
 * Visibility changes of the control canvases decide which five knobs the page model exposes and,
 * on Bririlor hardware, whether the joystick and its take button are hooked.
 */
namespace MMS_Master.Pages
{
using SharedEnums;
using LogNut;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Devices;
using CplParameters = Devices.CplParameters;
using Models.KnobControls;
using UIShared.UIUpdate;
using System.Windows.Forms;
using CplClient;
using Panel_Control;
using CustomControls;
using MMS_Master;
using MMS_Master.CustomControls;

/// <summary>
/// Interaction logic for Keyer_Mode.xaml
/// </summary>
public partial class Keyer_Mode : PageBase
{
#region Members

	/// <summary>
	/// Backing field for both PageModel and ViewModel; it holds Keyer_ViewModel.Instance, and the
	/// PageModel setter replaces it with whatever page model is assigned.
	/// </summary>
	private Keyer_ViewModel _viewModel;
	/// <summary>
	/// Numeric keypad dialog created once in OnLoaded; it stays null until then, and OnValueSet and
	/// OnKeypad_Trim apply nothing while it is null.
	/// </summary>
	private SWR_Num_Input _keypad = null;
	/// <summary>
	/// Knob whose value the keypad is currently editing, set in OnExecuteKnobValueEnter; the keypad
	/// text-forwarding handler is attached to and detached from this knob.
	/// </summary>
	private MMS_Knob_Control _currentKeypadKnob = null;
    /// <summary>
    /// ME ids whose keyers currently have handlers attached. A present id means its keyer
    /// properties are subscribed, so a second subscribe is skipped and an unsubscribe is done only
    /// for ids found here.
    /// </summary>
    private List<int> iListMESubscribtion;
    /// <summary>
    /// Builds the UIUpdater messages queued by the notification handlers and selection code; each
    /// message carries this page and a DID or index.
    /// </summary>
    private KeyerModeUpdateUIMessageFactory _uiUpdateMessageFactory = new KeyerModeUpdateUIMessageFactory();
    /// <summary>
    /// SuperAdd property of the keyer most recently subscribed by SubscribeToKeyerPropertiesByME. A
    /// notification from it ends the load timing measured by stopwatch.
    /// </summary>
    private CplParameters.DeviceProperty lastPropertySubscribed;

    /// <summary>
    /// Indicates that the page is waiting for the update of the last subscribed property
    /// after loading or resubscribing
    /// </summary>
    private bool initializing = false;
    /// <summary>
    /// Measures the time from OnLoaded or Resubscribe until lastPropertySubscribed first notifies;
    /// the result is logged and the watch reset in OnUpdateKeyer.
    /// </summary>
    private Stopwatch stopwatch = new Stopwatch();

#endregion

#region Constructor/Destructor

    /// <summary>
    /// Builds the page. Any exception is logged and rethrown, so a failed construction reaches the
    /// caller rather than leaving a half-built page.
    /// </summary>
    public Keyer_Mode()
	{
        // The steps run in a fixed order: _viewModel must be set before PageModel is read for the
        // joyable control, and the subscription list must exist before any subscribe path adds to
        // it.
        try
        {
            // queue the master keyer knob update
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMasterKeyerKnobPropertyMessage(this, 0));

            // set the dataconext
            this.DataContext = new Keyer_ViewModel();

            // get the reference to the default view model
            _viewModel = Keyer_ViewModel.Instance;

            // store keyerslist that subscribed
            iListMESubscribtion = new List<int>();

            // load the component
            this.InitializeComponent();

            // Build the menu items for the Signal bus
            this.InitializeInput();

            // Init Joyable Control
            if (PageHelper.IsBririlorHardware)
            {
                // PageModel returns _viewModel, so this line depends on the assignment a few steps
                // above; JoyableControl exists only on Bririlor hardware, and later code guards
                // its use with the same check.
                this.JoyableControl = new CJoyableKnobModel(this.PageModel.KnobControls);
            }
        }
        catch (Exception ex)
        {
            // Logged and rethrown.
            LogManager.LogException(ex);
            throw;
        }
	}

#endregion

#region Functions

    /// <summary>
    /// OnLoaded. Load the ExecuteMode, will find the master Mix Effect.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Runs the first-load setup once. Errors are logged but not rethrown, so a partly
        // subscribed page can still appear.
        try
        {
            // Marks that the page is waiting for the last subscribed property to report, and
            // restarts the timer that OnUpdateKeyer stops when that report arrives.
            initializing = true;
            stopwatch.Restart();

            // ME avatar handlers come first, because an avatar change later triggers initMEKeyers,
            // which subscribes or drops keyer handlers for that ME.
            SubscribeToMEProperties();
            // These three surface properties have no try block around them, so a cast that yields
            // null throws here and lands in this method's catch, skipping the keypad setup below.
            SubscribeToFrameSurfaceProperties();

            //Subscribe to properties
            SubscribeKeyeFirstTime();
            
            // instantiate the keypad
            _keypad = new SWR_Num_Input();
            // Enter applies the typed value through OnKnobValueSet; Cancel clears the master knob;
            // Trim applies without closing; StopUpdateTextInput detaches knob-to-keypad
            // forwarding.
            _keypad.Enter         += OnKnobValueSet;
            _keypad.Cancel        += keypad_Cancel;
            _keypad.Trim          += OnKeypad_Trim;
            _keypad.StopUpdateTextInput += OnStopUpdateTextInput;
            // Owning the dialog by the main window keeps it tied to that window when ShowDialog is
            // called from OnExecuteKnobValueEnter.
            _keypad.Owner = System.Windows.Application.Current.MainWindow;

            // Need to enable the Master ME always.
            ME_KeyerStatusCollection.Instance.IsHalfMEDisabled = false;

            // Force selecting of the Global Delegation
            ME_KeyerStatusCollection.Instance.SelectGlobalDelegation();

            // handle the load only once
            Loaded -= OnLoaded;
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Tears the page's hooks down in the reverse direction of OnLoaded and Resubscribe, then
    /// restores single-keyer selection. Errors are logged and rethrown.
    /// </summary>
    public override void CleanUpResources()
    {
        try
        {
            // Removes only the avatar handlers; keyer handlers are removed next, per ME, based on
            // the subscription list.
            UnSubscribeToMEProperties();
            // Unsubscribes and removes each ME id found in iListMESubscribtion. Ids not matched by
            // any ME in the current frame stay in the list until the Clear below.
            UnSubscribeKeyerFromList();
            UnSubscribeToFrameSurfaceProperties();
            // Empties the list completely, so the next Resubscribe treats every enabled ME as not
            // yet subscribed and attaches its keyer handlers again.
            iListMESubscribtion.Clear();

            // The status panel is looked up by its markup name; the as-cast leaves null if the
            // element is missing or of another type, and then its cleanup is skipped.
            Keyers_Status_Panel_UserControl keyers_status_Panel_UserControl = this.FindName("_Keyers_Status_Canvas") as Keyers_Status_Panel_UserControl;
            if (keyers_status_Panel_UserControl != null)
            {
                keyers_status_Panel_UserControl.CleanUpResources();
            }

            //disable multiselect
            this._KeyerMultiCheck_Button.IsChecked = false;
            // When several keyers are assigned, leaving the page drops the multi-selection.
            // Example: three assigned keyers become one, the master, or none if there is no
            // master.
            if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count > 1)
            {
                // The assigned list is emptied first, so the re-add below leaves exactly one
                // entry.
                ME_KeyerStatusCollection.Instance.ClearAssignedKeyer();

                if (ME_KeyerStatusCollection.Instance.MasterKeyer != null)
                {
                    // keep only the master keyer assigned
                    ME_KeyerStatusCollection.Instance.AddAssignedKeyer(ME_KeyerStatusCollection.Instance.MasterKeyer);
                }
            }
            
            // The five reset calls run after all unsubscribing and before the base cleanup; their
            // effects come from the base page and are not visible here.
            ResetMEState();
            ResetKeyerState();
            ResetPartitionStates();
            ResetKeyerPartitionStates();
            ResetSurfaceState();

            // Base cleanup runs last, after this page's own handlers and selection have been
            // undone.
            base.CleanUpResources();
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
            // Rethrown after logging so the caller sees the failed cleanup.
            throw;
        }
    }

    /// <summary>
    /// OnResubscribe. Resubscribed to Keyer Properties
    /// </summary>
    public override void Resubscribe()
    {
        // Re-enters the page after CleanUpResources, redoing most of OnLoaded except creating the
        // keypad, which is kept from the first load. Errors are logged only.
        try
        {
            // Restarts the load timing as OnLoaded does; the timer stops when
            // lastPropertySubscribed next notifies.
            initializing = true;
            stopwatch.Restart();

            // Re-enables the master ME and requeues the master knob update, as the constructor and
            // OnLoaded do.
            ME_KeyerStatusCollection.Instance.IsHalfMEDisabled = false;
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMasterKeyerKnobPropertyMessage(this, 0));
            
            // The order here differs from OnLoaded: keyer handlers are attached before the surface
            // handlers. Both orders end in the same subscribed set.
            SubscribeToMEProperties();
            SubscribeKeyeFirstTime();
            SubscribeToFrameSurfaceProperties();

            //set the default to the first kkeyer
            if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count == 0)
            {
                // With nothing assigned, the first keyer of the first ME becomes the assigned
                // keyer. If either collection is empty the index throws, and the catch below logs
                // it.
                ME_KeyerStatusCollection.Instance.AddAssignedKeyer(ME_KeyerStatusCollection.Instance.MEKeyerStatus[0].KeyersStatus[0]);
            }

            // As in CleanUpResources, the status panel is found by name and only resubscribed when
            // present.
            Keyers_Status_Panel_UserControl keyers_status_Panel_UserControl = this.FindName("_Keyers_Status_Canvas") as Keyers_Status_Panel_UserControl;
            if (keyers_status_Panel_UserControl != null)
            {
                keyers_status_Panel_UserControl.Resubsribe();
            }

            // Global delegation is selected after the keyer handlers are attached, so any
            // selection messages find subscribed properties.
            ME_KeyerStatusCollection.Instance.SelectGlobalDelegation();

            // Base resubscription runs last.
            base.Resubscribe();
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Attaches keyer handlers for each ME that is enabled and has a known model, recording its id
    /// so later passes skip it.
    /// </summary>
    private void SubscribeKeyeFirstTime ()
    {
        // Iterates every ME in the frame; disabled or unknown-model MEs are skipped without being
        // recorded, so initMEKeyers can subscribe them later when their avatar changes.
        foreach (MixEffectBase me in SystemResources.Frame.ME)
        {
            // get the meid of this device
            int meid = 0;
            // The ME is treated as a DeviceBase to read its DID; the hard cast throws if the ME is
            // not one, and nothing here catches it.
            int did = (int)((CplParameters.DeviceBase)me).DID;
            // The DID's decimal string is parsed back into E_DID; Enum.Parse accepts a numeric
            // string even when no named member matches. GetMEID then yields the ME id used as the
            // list key.
            CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), did.ToString()), out meid, true);

            // check model to see if available for use
            if (me.MEAvatar.Property != null && me.IsEnabled.Property != null)
            {
                // The avatar value is turned into its string and parsed as an eMEincarnation, so
                // it must be a member name or a numeric string, or Parse throws.
                eMEincarnation model = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), me.MEAvatar.Property.ToString());
                bool isenabled = Convert.ToBoolean(me.IsEnabled.Property);

                // Both conditions must hold. Example: a known model with IsEnabled false is
                // skipped, as is Model_Unknown with IsEnabled true.
                if (model != eMEincarnation.Model_Unknown && isenabled)
                {
                    //store the me index that got subscribed
                    if (!iListMESubscribtion.Contains(meid))
                    {
                        // The id is recorded before subscribing, so even if subscribing stops
                        // early on an error, the ME is treated as subscribed and is unsubscribed
                        // at cleanup.
                        iListMESubscribtion.Add(meid);
                        SubscribeToKeyerPropertiesByME(me);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Makes one keyer the selection through the shared status collection, then queues the UI
    /// updates that match the new selection.
    /// </summary>
    protected void OnKeyerSelect (IKeyer keyer)
    {
        // Selection is delegated to ME_KeyerStatusCollection; the code below reads the assigned
        // count that results from it.
        ME_KeyerStatusCollection.Instance.ExecuteKeyerSelect(keyer);
        // The master knob update is queued with argument 0, the same call used in the constructor
        // and Resubscribe.
        UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMasterKeyerKnobPropertyMessage(this, 0));

        // With more than one keyer assigned, no per-keyer update is queued, so only the master
        // knob message goes out for a multi-selection.
        if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count > 1)
        {
            // can't setup properly for multiple Keyers
        }
        else
        {
            // The keyer's DID is passed as an int to the update message so the matching keyer
            // controls refresh.
            int did = Convert.ToInt32(keyer.DID);
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateKeyerMessage(this, did));
        }
    }

    /// <summary>
    /// Chooses the ME and keyer named by a sub-delegation and selects that keyer when its ME is
    /// enabled. Errors are logged and rethrown.
    /// </summary>
    public override void SelectSubDelegation(SubDelegation subdelegation)
    {
        try
        {
            int meIndex;
            int keyerIndex;

            // The delegation type is compared as an exact string. Any other value, including null,
            // takes the DID path at the end.
            if (subdelegation.SpopType == "Keyer Only")
            {
                if (ME_KeyerStatusCollection.Instance.MasterKeyer == null)
                {
                    // meIndex must be assigned on every path before it is used below; without a
                    // master, ME 0 is used.
                    meIndex = 0; //default for first time
                }
                else
                {
                    meIndex = ME_KeyerStatusCollection.Instance.MasterMEIndex;
                    keyerIndex = ME_KeyerStatusCollection.Instance.MasterKeyerIndex;
                }
                // In this branch the keyer index comes from the delegation. Example: master at ME
                // 1, delegation keyer 3 gives ME 1, keyer 3.
                keyerIndex = subdelegation.Keyer;
                
            }
            else if (subdelegation.SpopType == "ME Only")
            {
                // The mirror of the branch above: the keyer comes from the master, or 0 without
                // one, and the ME comes from the delegation.
                if (ME_KeyerStatusCollection.Instance.MasterKeyer == null)
                {
                    keyerIndex = 0; //default for first time
                }
                else
                {
                    meIndex = ME_KeyerStatusCollection.Instance.MasterMEIndex;
                    keyerIndex = ME_KeyerStatusCollection.Instance.MasterKeyerIndex;
                }
                // Example: delegation ME 2 with the master at keyer 1 gives ME 2, keyer 1.
                meIndex = subdelegation.ME;
            }
            else
            {
                // otherwise take the ME and keyer from the DID
                CPLHelper.GetKeyerID(subdelegation.DID, out meIndex, out keyerIndex, true);
            }
            
            // Both indexes are used directly on the frame collections, so an out-of-range
            // delegation throws here and is logged and rethrown.
            IKeyer subkeyer = SystemResources.Frame.ME[meIndex].Keyers[keyerIndex];
            MixEffectBase me = SystemResources.Frame.ME[meIndex];
            // Convert.ToBoolean turns a null IsEnabled value into false, so an ME whose enable
            // state is unknown is not selected.
            bool isenabled = Convert.ToBoolean(me.IsEnabled.Property);

            // Only an enabled ME can change the selection; for a disabled one the call has no
            // effect.
            if (isenabled)
            {
                // With no master yet, the delegated keyer is selected outright.
                if (ME_KeyerStatusCollection.Instance.MasterKeyer == null)
                {
                    OnKeyerSelect(subkeyer);
                }
                
                // The second check uses the master as it stands after any selection just above. It
                // reselects only when the delegated keyer is not already the master, which avoids
                // a redundant selection and the UI messages it queues.
                if (!ME_KeyerStatusCollection.Instance.IsMasterKeyer(meIndex, keyerIndex))
                {
                    OnKeyerSelect(subkeyer);
                }
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
            throw;
        }
    }

    /// <summary>
    /// Reverses SubscribeKeyeFirstTime for every ME whose id is in the list, removing each id once
    /// its handlers are gone.
    /// </summary>
    private void UnSubscribeKeyerFromList ()
    {
        foreach (MixEffectBase me in SystemResources.Frame.ME)
        {
            // get the meid of this device
            int meid = 0;
            int did = (int)((CplParameters.DeviceBase)me).DID;
            CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), did.ToString()), out meid, true);
            
            // MEs never subscribed are skipped, so their handlers are not removed twice.
            if (iListMESubscribtion.Contains(meid))
            {
                UnSubscribeToKeyerPropertiesByME(me);
                iListMESubscribtion.Remove(meid);
            }
        }
    }    

    /// <summary>
    /// Routes three frame surface display flags to OnUpdateFrameSurface;
    /// UnSubscribeToFrameSurfaceProperties must detach the same three.
    /// </summary>
    private void SubscribeToFrameSurfaceProperties()
    {
        CplParameters.DeviceProperty deviceproperty;

        Devices.Surface frame = SystemResources.Frame.Surface;

        deviceproperty = frame.DisplayLinKeyAsClipGain as CplParameters.DeviceProperty;
        // Each flag is cast with as and used at once, so a property that is not a DeviceProperty
        // throws a NullReferenceException to the caller.
        deviceproperty.PropertyChanged += OnUpdateFrameSurface;

        deviceproperty = frame.DisplayLumaKeyAsClipGain as CplParameters.DeviceProperty;
        deviceproperty.PropertyChanged += OnUpdateFrameSurface;

        deviceproperty = frame.DisplayChromaKeyAsClipGain as CplParameters.DeviceProperty;
        deviceproperty.PropertyChanged += OnUpdateFrameSurface;
    }

    /// <summary>
    /// Detaches exactly the three handlers attached above; -= with a method group matches the
    /// earlier delegate by target and method.
    /// </summary>
    private void UnSubscribeToFrameSurfaceProperties()
    {
        CplParameters.DeviceProperty deviceproperty;

        Devices.Surface frame = SystemResources.Frame.Surface;

        deviceproperty = frame.DisplayLinKeyAsClipGain as CplParameters.DeviceProperty;
        deviceproperty.PropertyChanged -= OnUpdateFrameSurface;

        deviceproperty = frame.DisplayLumaKeyAsClipGain as CplParameters.DeviceProperty;
        deviceproperty.PropertyChanged -= OnUpdateFrameSurface;

        deviceproperty = frame.DisplayChromaKeyAsClipGain as CplParameters.DeviceProperty;
        deviceproperty.PropertyChanged -= OnUpdateFrameSurface;
    }

	/// <summary>
	/// Watches only each ME's avatar, which changes when an ME's model changes; OnUpdateME reacts
	/// by re-evaluating that ME's keyer subscriptions.
	/// </summary>
	private void SubscribeToMEProperties()
	{
        foreach (MixEffectBase me in SystemResources.Frame.ME)
        {
            CplParameters.DeviceProperty deviceProperty = me.MEAvatar as CplParameters.DeviceProperty;
            // Every ME is hooked regardless of model or enable state, because the avatar change is
            // what brings an ME into or out of use.
            deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateME);
        }
	}

    /// <summary>
    /// Unsubscribe To ME Properties
    /// </summary>
    private void UnSubscribeToMEProperties()
    {
        foreach (MixEffectBase me in SystemResources.Frame.ME)
        {
            CplParameters.DeviceProperty deviceProperty = me.MEAvatar as CplParameters.DeviceProperty;
            // A new delegate instance still removes the earlier one, since delegate equality
            // compares target and method.
            deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateME);
        }
    }

	/// <summary>
	/// Subscribe To Keyer Properties
	/// </summary>
	private void SubscribeToKeyerProperties()
	{
		// A single try covers all MEs and keyers, so the first failing cast stops the remaining
		// subscriptions and is only logged.
		try
		{
			foreach (MixEffectBase me in SystemResources.Frame.ME)
			{
				foreach (KeyerBase keyer in me.Keyers)
				{
					CplParameters.DeviceProperty deviceProperty;

                    // Keyer-level properties are cast to DeviceProperty and hooked to
                    // OnUpdateKeyer, which queues an update for the DID that changed.
                    deviceProperty = keyer.Mode as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.PresetPatternSource as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);


					deviceProperty = keyer.KeyerAvatar as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.NonKeyframableStateShowKeyEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.PreviewHoldToPrevieEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.MatteFillEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.VideoKeyEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.ForceShaping as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Invert as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.ReshapeEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					// CursorEnable, X, Y & CursorWidth
					deviceProperty = keyer.AutoSetup.CursorEnable as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);
					deviceProperty = keyer.AutoSetup.X as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);
					deviceProperty = keyer.AutoSetup.Y as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);
					deviceProperty = keyer.AutoSetup.CursorWidth as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);


					deviceProperty = keyer.SoftnessOn as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.FlareSupressEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.FlareSupress as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.CoringEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Shadow.Enable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.FringeEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.SuppressEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Output as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(OnUpdateKeyer);

                    // Each partition contributes its four suppress properties; the count comes
                    // from the keyer's Partition collection.
                    foreach (KeyerBase.KeyerPartition partition in keyer.Partition)
					{
                        deviceProperty = partition.SuppressHue as CplParameters.DeviceProperty;
                        deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                        deviceProperty = partition.SuppressSelectivity as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                        deviceProperty = partition.SuppressLuma as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                        deviceProperty = partition.SuppressChroma as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);
					}

                    // The aux hue is read only from Partition[1], so a keyer needs at least two
                    // partitions here, or the index throws and the catch stops the loop.
                    deviceProperty = keyer.Partition[1].SuppressAuxHue as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.CoringLevel as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.FringeLevel as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.ClipHi as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.ClipLo as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Offset as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Gain as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Opacity as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.KeySize as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.KeyHorizontalPosition as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Wipe.Position.Mode as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Wipe.Pattern as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Shadow.Gain as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Shadow.Clip as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Shadow.Opacity as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Wipe.Position.Horizontal as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Wipe.Position.Vertical as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.ClipSize as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Softness as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Sources.Near.Cut.ID as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Sources.Near.Fill.ID as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

					// SuperAdd is subscribed through INotifyPropertyChanged directly
					INotifyPropertyChanged sa = (INotifyPropertyChanged)keyer.SuperAdd;
					// SuperAdd is cast to INotifyPropertyChanged with a hard cast, which throws
					// InvalidCastException instead of yielding null.
					sa.PropertyChanged += new PropertyChangedEventHandler(OnUpdateKeyer);

					// The number of Enchilada wipes can differ per keyer, so the loop bound is
					// read from each keyer.
					for (int i = 0; i < keyer.EnchiladaKeyerWipe.Count; i++)
					{
						deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Mode as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

						deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Horizontal as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

						deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Vertical as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

						deviceProperty = keyer.EnchiladaKeyerWipe[i].Transition.Pattern as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);
					}

                    // A PropertyChangedEventHandler can wrap OnUpdateSourceMemoryEnabled, whose
                    // second parameter is EventArgs, because delegate parameters are
                    // contravariant.
                    deviceProperty = keyer.SrcMemoryEnabled as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(OnUpdateSourceMemoryEnabled);
				}
			}
		}
		catch (Exception ex)
		{
			LogManager.LogException(ex);
		}
	}

    /// <summary>
    /// Attaches the same handler set as SubscribeToKeyerProperties, limited to one ME. It also
    /// records the SuperAdd property used to time the page load.
    /// </summary>
    private void SubscribeToKeyerPropertiesByME(MixEffectBase me)
    {
        try
        {
            // Every keyer of the given ME is hooked; a failure on any keyer is logged, and the
            // keyers after it stay unsubscribed.
            foreach (KeyerBase keyer in me.Keyers)
            {
                CplParameters.DeviceProperty deviceProperty;

                deviceProperty = keyer.Mode as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.PresetPatternSource as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);


                deviceProperty = keyer.KeyerAvatar as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.NonKeyframableStateShowKeyEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.PreviewHoldToPrevieEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.MatteFillEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.VideoKeyEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.ForceShaping as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Invert as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.ReshapeEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                // CursorEnable, X, Y & CursorWidth
                deviceProperty = keyer.AutoSetup.CursorEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);
                deviceProperty = keyer.AutoSetup.X as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);
                deviceProperty = keyer.AutoSetup.Y as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);
                deviceProperty = keyer.AutoSetup.CursorWidth as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);


                deviceProperty = keyer.SoftnessOn as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.FlareSupressEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.FlareSupress as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.CoringEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Shadow.Enable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.FringeEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.SuppressEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Output as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(OnUpdateKeyer);

                // The partition suppress properties are hooked per partition, as in the all-ME
                // version.
                foreach (KeyerBase.KeyerPartition partition in keyer.Partition)
                {
                    deviceProperty = partition.SuppressHue as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = partition.SuppressSelectivity as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = partition.SuppressLuma as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = partition.SuppressChroma as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);
                }

                // As in the all-ME version, the aux hue comes only from Partition[1].
                deviceProperty = keyer.Partition[1].SuppressAuxHue as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.CoringLevel as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.FringeLevel as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.ClipHi as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.ClipLo as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Offset as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Gain as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Opacity as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.KeySize as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.KeyHorizontalPosition as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Wipe.Position.Mode as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Wipe.Pattern as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Shadow.Gain as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Shadow.Clip as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Shadow.Opacity as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Wipe.Position.Horizontal as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Wipe.Position.Vertical as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.ClipSize as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Softness as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Sources.Near.Cut.ID as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Sources.Near.Fill.ID as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                // SuperAdd is subscribed through INotifyPropertyChanged directly
                INotifyPropertyChanged sa = (INotifyPropertyChanged)keyer.SuperAdd;
                sa.PropertyChanged += new PropertyChangedEventHandler(OnUpdateKeyer);

                // Overwritten for every keyer, so after a pass it holds the SuperAdd of the last
                // keyer of the last ME subscribed. It is set before that keyer's wipe and source
                // memory hooks.
                lastPropertySubscribed = keyer.SuperAdd as CplParameters.DeviceProperty;

                // Wipe properties are hooked after the timing marker, so they can still notify
                // after the marker has ended the timing.
                for (int i = 0; i < keyer.EnchiladaKeyerWipe.Count; i++)
                {
                    deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Mode as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Horizontal as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Vertical as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.EnchiladaKeyerWipe[i].Transition.Pattern as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdateKeyer);
                }

                // Source memory changes go to their own handler, which queues a source memory
                // message instead of a keyer update.
                deviceProperty = keyer.SrcMemoryEnabled as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += new PropertyChangedEventHandler(OnUpdateSourceMemoryEnabled);
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    } 

	/// <summary>
	/// Detaches every keyer handler across all MEs. Its property list must match
	/// SubscribeToKeyerProperties one for one, or some handlers stay attached after cleanup.
	/// </summary>
	private void UnSubscribeToKeyerProperties()
	{
		try
		{
			foreach (MixEffectBase me in SystemResources.Frame.ME)
			{
				foreach (KeyerBase keyer in me.Keyers)
				{
					CplParameters.DeviceProperty deviceProperty;

                    deviceProperty = keyer.Mode as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.PresetPatternSource as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.KeyerAvatar as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.NonKeyframableStateShowKeyEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.PreviewHoldToPrevieEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.MatteFillEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.VideoKeyEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.ForceShaping as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Invert as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.ReshapeEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					// CursorEnable, X, Y & CursorWidth
					deviceProperty = keyer.AutoSetup.CursorEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);
					deviceProperty = keyer.AutoSetup.X as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);
					deviceProperty = keyer.AutoSetup.Y as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);
					deviceProperty = keyer.AutoSetup.CursorWidth as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);


					deviceProperty = keyer.SoftnessOn as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);


					deviceProperty = keyer.FlareSupressEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.FlareSupress as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.CoringEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Shadow.Enable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.FringeEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.SuppressEnable as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.Output as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateKeyer);

                    foreach (KeyerBase.KeyerPartition partition in keyer.Partition)
					{
						deviceProperty = partition.SuppressHue as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

						deviceProperty = partition.SuppressSelectivity as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

						deviceProperty = partition.SuppressLuma as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

						deviceProperty = partition.SuppressChroma as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);
					}

                    deviceProperty = keyer.Partition[1].SuppressAuxHue as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.CoringLevel as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.FringeLevel as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.ClipHi as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.ClipLo as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Offset as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Gain as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Opacity as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.KeySize as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.KeyHorizontalPosition as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Wipe.Position.Mode as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Wipe.Pattern as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Shadow.Gain as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Shadow.Clip as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Shadow.Opacity as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Wipe.Position.Horizontal as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Wipe.Position.Vertical as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.ClipSize as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Softness as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);


					deviceProperty = keyer.Sources.Near.Cut.ID as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					deviceProperty = keyer.Sources.Near.Fill.ID as CplParameters.DeviceProperty;
					deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

					// SuperAdd is unsubscribed through INotifyPropertyChanged directly
					INotifyPropertyChanged sa = (INotifyPropertyChanged)keyer.SuperAdd;
					sa.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateKeyer);

					for (int i = 0; i < keyer.EnchiladaKeyerWipe.Count; i++)
					{
						deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Mode as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

						deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Horizontal as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

						deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Vertical as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

						deviceProperty = keyer.EnchiladaKeyerWipe[i].Transition.Pattern as CplParameters.DeviceProperty;
						deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);
					}

                    deviceProperty = keyer.SrcMemoryEnabled as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateSourceMemoryEnabled);
				}
			}
		}
		catch (Exception ex)
		{
			LogManager.LogException(ex);
		}
	}

    /// <summary>
    /// Unsubscribe the keyer properties of one ME
    /// </summary>
    /// <param name="me"></param>
    private void UnSubscribeToKeyerPropertiesByME(MixEffectBase me)
    {
        // Reverses SubscribeToKeyerPropertiesByME for one ME. Keep its property list in step with
        // the subscribe version, since a handler left attached keeps calling back into this page.
        try
        {
            foreach (KeyerBase keyer in me.Keyers)
            {
                CplParameters.DeviceProperty deviceProperty;

                // Removal uses new delegates; -= finds the earlier ones by target and method, and
                // removing a handler that is not attached does nothing.
                deviceProperty = keyer.Mode as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.PresetPatternSource as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.KeyerAvatar as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.NonKeyframableStateShowKeyEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.PreviewHoldToPrevieEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.MatteFillEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.VideoKeyEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.ForceShaping as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Invert as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.ReshapeEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                // CursorEnable, X, Y & CursorWidth
                deviceProperty = keyer.AutoSetup.CursorEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);
                deviceProperty = keyer.AutoSetup.X as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);
                deviceProperty = keyer.AutoSetup.Y as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);
                deviceProperty = keyer.AutoSetup.CursorWidth as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);


                deviceProperty = keyer.SoftnessOn as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);


                deviceProperty = keyer.FlareSupressEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.FlareSupress as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.CoringEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Shadow.Enable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.FringeEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.SuppressEnable as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Output as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateKeyer);

                foreach (KeyerBase.KeyerPartition partition in keyer.Partition)
                {
                    deviceProperty = partition.SuppressHue as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = partition.SuppressSelectivity as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = partition.SuppressLuma as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = partition.SuppressChroma as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);
                }

                deviceProperty = keyer.Partition[1].SuppressAuxHue as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.CoringLevel as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.FringeLevel as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.ClipHi as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.ClipLo as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Offset as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Gain as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Opacity as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.KeySize as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.KeyHorizontalPosition as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Wipe.Position.Mode as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Wipe.Pattern as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Shadow.Gain as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Shadow.Clip as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Shadow.Opacity as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Wipe.Position.Horizontal as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Wipe.Position.Vertical as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.ClipSize as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Softness as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);


                deviceProperty = keyer.Sources.Near.Cut.ID as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                deviceProperty = keyer.Sources.Near.Fill.ID as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                // SuperAdd is unsubscribed through INotifyPropertyChanged directly
                INotifyPropertyChanged sa = (INotifyPropertyChanged)keyer.SuperAdd;
                // SuperAdd is detached through INotifyPropertyChanged, the same way it was
                // attached.
                sa.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateKeyer);

                for (int i = 0; i < keyer.EnchiladaKeyerWipe.Count; i++)
                {
                    deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Mode as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Horizontal as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.EnchiladaKeyerWipe[i].Position.Vertical as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);

                    deviceProperty = keyer.EnchiladaKeyerWipe[i].Transition.Pattern as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdateKeyer);
                }

                // Source memory uses its own handler, so it is removed separately.
                deviceProperty = keyer.SrcMemoryEnabled as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateSourceMemoryEnabled);
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Queues a source memory UI update for the DID of the property that changed.
    /// </summary>
    private void OnUpdateSourceMemoryEnabled(object sender, EventArgs e)
    {
        try
        {
            // Senders that are not DeviceProperty are ignored and queue nothing.
            CplParameters.DeviceProperty deviceProperty = sender as CplParameters.DeviceProperty;

            if (deviceProperty != null)
            {
                // Convert.ToInt32 turns the DID into the int key the message factory expects.
                int did = Convert.ToInt32(deviceProperty.DID);
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateKeyerSourceMemoryMessage(this, did));
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// On Update Keyer
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnUpdateKeyer(object sender, PropertyChangedEventArgs e)
    {
        // The outer try logs and rethrows, so an error in queueing reaches the code that raised
        // PropertyChanged.
        try
        {
            // The same sender cast drives both the update message and the load-timing comparison
            // below.
            CplParameters.DeviceProperty deviceProperty = sender as CplParameters.DeviceProperty;

            if (deviceProperty != null)
            {
                int did = Convert.ToInt32(deviceProperty.DID);
                // Each change of a subscribed keyer property queues one update for its DID, even
                // when many properties change at once.
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateKeyerMessage(this, did));
            }

            try
            {
                // Timing ends on the first notification from the recorded SuperAdd after a load or
                // resubscribe; later ones are skipped because initializing is now false.
                if (initializing && deviceProperty == lastPropertySubscribed)
                {
                    // Elapsed time is read before Reset, since Reset zeroes it.
                    long ms = stopwatch.ElapsedMilliseconds;
                    stopwatch.Reset();
                    // Clearing the flag here keeps every later notification out of the timing
                    // branch until OnLoaded or Resubscribe sets it again.
                    initializing = false;

                    // receive this very often; just using this for timing
                    LogNut.LogManager.Warn(String.Format("Received Last Issue Message for the Keyer Mode Page.  Duration {0} ms", ms));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
            throw;
        }
    }

    /// <summary>
    /// Queues a frame surface UI update for the changed display flag. There is no try block, so an
    /// exception goes back to the code raising the event.
    /// </summary>
    private void OnUpdateFrameSurface(object sender, PropertyChangedEventArgs e)
    {
        CplParameters.DeviceProperty deviceProperty = sender as CplParameters.DeviceProperty;

        if (deviceProperty != null)
        {
            int did = Convert.ToInt32(deviceProperty.DID);
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateFrameSurfaceMessage(this, did));
        }
    }

	/// <summary>
	/// Reacts to an ME avatar change: queues an ME update, then subscribes or drops that ME's keyer
	/// handlers. Errors are logged and rethrown.
	/// </summary>
	private void OnUpdateME(object sender, PropertyChangedEventArgs e)
	{
		try
		{
			CplParameters.DeviceProperty deviceProperty = sender as CplParameters.DeviceProperty;

			if (deviceProperty != null)
			{
				int did = Convert.ToInt32(deviceProperty.DID);
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMEMessage(this, did));
                // The DID of the avatar property is passed on; initMEKeyers parses it as an E_DID
                // to find the ME id.
                initMEKeyers(did);
            }
		}
		catch (Exception ex)
		{
			LogManager.LogException(ex);
			throw;
		}
	}

    /// <summary>
    /// Re-evaluates one ME from a DID value, passed in as meIndex: it attaches keyer handlers when
    /// the ME is usable and removes them when not.
    /// </summary>
    public void initMEKeyers (int meIndex)
    {
        // get the meid of this device
        int meid = 0;
        // The value is parsed as an E_DID and mapped to an ME id, which is then used as the
        // position in SystemResources.Frame.ME.
        CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), meIndex.ToString()), out meid, true);

        // check model to see if available for use
        if (SystemResources.Frame.ME[meid].MEAvatar.Property != null && SystemResources.Frame.ME[meid].IsEnabled.Property != null)
        {
            // As in SubscribeKeyeFirstTime, the avatar's string form must parse as an
            // eMEincarnation.
            eMEincarnation model = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), SystemResources.Frame.ME[meid].MEAvatar.Property.ToString());
            bool isenabled = Convert.ToBoolean(SystemResources.Frame.ME[meid].IsEnabled.Property);

            // Example: an ME switching to Model_Unknown, or being disabled, loses its keyer
            // handlers here and drops out of the list.
            if (model == eMEincarnation.Model_Unknown || !isenabled)
            {
                if (iListMESubscribtion.Contains(meid))
                {
                    UnSubscribeToKeyerPropertiesByME(SystemResources.Frame.ME[meid]);
                    iListMESubscribtion.Remove(meid);
                }
                
                // Returns without subscribing, so a disabled ME is never left with handlers
                // attached.
                return;
            }
            
            //store the me index that got subscribed
            if (!iListMESubscribtion.Contains(meid))
            {
                // Adding the id first means a repeat avatar notification for a usable ME finds it
                // listed and skips a second subscribe.
                iListMESubscribtion.Add(meid);
                SubscribeToKeyerPropertiesByME(SystemResources.Frame.ME[meid]);
            }
        }
    }
    
    /// <summary>
    /// On any click of the multi-select control, a multi-selection shrinks back to the master
    /// alone; a single selection is left as it is.
    /// </summary>
    protected void OnMultiSelectClicked(object sender, RoutedEventArgs e)
    {
        try
        {
            //disable multikeyer selection, restore to original setup and default the keyer to master 
            if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count > 1)
            {
                ME_KeyerStatusCollection.Instance.ClearAssignedKeyer();
                // Without a master the assigned list stays empty after the clear.
                if (ME_KeyerStatusCollection.Instance.MasterKeyer != null) ME_KeyerStatusCollection.Instance.AddAssignedKeyer(ME_KeyerStatusCollection.Instance.MasterKeyer);
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Toggles push-to-preview across the selection, based on the master keyer's current value.
    /// </summary>
    private void OnExecuteIsPreviewHoldToPrevieEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            // The master's value is read once; Convert.ToBoolean turns a null value into false, so
            // a null master state makes every assigned keyer true.
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].PreviewHoldToPrevieEnable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                // Every assigned keyer gets the inverse of the master's value, not of its own.
                // Example: master true and another keyer false both end up false.
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].PreviewHoldToPrevieEnable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Same rule as push-to-preview, for matte fill: all assigned keyers take the inverse of the
    /// master's matte fill value.
    /// </summary>
    private void OnExecuteIsMatteFillEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].MatteFillEnable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].MatteFillEnable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Same rule for video key: the master's value, inverted, is written to every assigned keyer.
    /// </summary>
    private void OnExecuteIsVideoKeyEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].VideoKeyEnable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].VideoKeyEnable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Steps force shaping through a three-value cycle, based on the master keyer, and writes the
    /// result to all assigned keyers.
    /// </summary>
    private void OnExecuteIsForceShaping(object sender, RoutedEventArgs e)
    {
        try
        {
            // Convert.ToInt16 gives 0 for a null value, which the next step turns into 1.
            short mode = Convert.ToInt16(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].ForceShaping.Property);

            // Cycle: 1 goes to 2; 0 or 2 goes to 1. Any other value is written back unchanged.
            // Example: master at 2, all assigned keyers set to 1.
            if (mode == 1)
            {
                mode = 2;
            }
            else if (mode == 0 || mode == 2)
            {
                mode = 1;
            }

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                // The short result is boxed into each keyer's property; every assigned keyer ends
                // at the same value.
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].ForceShaping.Property = mode;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Inverts the master keyer's invert flag and writes the result to every assigned keyer.
    /// </summary>
    private void OnExecuteIsInvert(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].Invert.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Invert.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Inverts the master keyer's reshape flag and writes the result to every assigned keyer.
    /// </summary>
    private void OnExecuteIsReshapeEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].ReshapeEnable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].ReshapeEnable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }

    }

    /// <summary>
    /// Inverts the master's auto setup cursor flag and writes the result to every assigned keyer,
    /// not only the master.
    /// </summary>
    private void OnExecuteIsAutoSetupCursorEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].AutoSetup.CursorEnable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].AutoSetup.CursorEnable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }

    }

    /// <summary>
    /// Inverts the master's show-key flag and writes the result to all assigned keyers.
    /// </summary>
    private void OnExecuteIsShowKeyEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].NonKeyframableStateShowKeyEnable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].NonKeyframableStateShowKeyEnable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Inverts the master's softness flag and writes the result to all assigned keyers.
    /// </summary>
    private void OnExecuteIsSoftnessOn(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].SoftnessOn.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].SoftnessOn.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Inverts the master's flare suppress flag and writes the result to all assigned keyers.
    /// </summary>
    private void OnExecuteIsFlareSupressEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].FlareSupressEnable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].FlareSupressEnable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Opens the source memory dialog for the master ME and keyer only. It has no try block, so a
    /// failure goes to the event source.
    /// </summary>
    private void OnExecuteSourceMemory(object sender, RoutedEventArgs e)
    {
        // Open up the form to adjust and add source memory program collect values.
        SourceMemory_Operation sourceMemory_Operation = new SourceMemory_Operation(ME_KeyerStatusCollection.Instance.MasterMEIndex, ME_KeyerStatusCollection.Instance.MasterKeyerIndex);
        sourceMemory_Operation.Owner = System.Windows.Application.Current.MainWindow;

        // ShowDialog blocks this handler until the dialog closes.
        sourceMemory_Operation.ShowDialog();
    }

    /// <summary>
    /// Inverts the master's shadow enable flag and writes the result to all assigned keyers.
    /// </summary>
    private void OnExecuteIsShadowEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].Shadow.Enable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Shadow.Enable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Inverts the master's fringe enable flag and writes the result to all assigned keyers.
    /// </summary>
    private void OnExecuteIsFringeEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].FringeEnable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].FringeEnable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Inverts the master's coring enable flag and writes the result to all assigned keyers.
    /// </summary>
    private void OnExecuteIsCoringEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].CoringEnable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].CoringEnable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Inverts the master's suppress enable flag and writes the result to all assigned keyers.
    /// </summary>
    private void OnExecuteIsSuppressEnable(object sender, RoutedEventArgs e)
    {
        try
        {
            bool enabled = Convert.ToBoolean(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex].SuppressEnable.Property);

            // set the new mode
            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
            {
                SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].SuppressEnable.Property = !enabled;
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Sets the keyer mode named by the pressed button on every assigned keyer, then turns off the
    /// master's auto setup cursor.
    /// </summary>
    private void OnExecuteKeyerMode (object sender, RoutedEventArgs e)
    {
        try
        {
            // Find out which button was selected.
            ToggleButton button = sender as ToggleButton;
            // Tag must hold a boxed eKeyerMode; a null sender or a Tag of another type throws, and
            // the catch logs it before any keyer is changed.
            eKeyerMode selectedMode = (eKeyerMode)button.Tag;

            // set the new mode
            if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count > 0)
            {
                foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
                {
                    // The enum is written as a short, so the property receives its numeric value.
                    SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Mode.Property = (short)selectedMode;
                }
            }

            // switch off the autosetup cursor of the master keyer
            IKeyer keyer = SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[ME_KeyerStatusCollection.Instance.MasterKeyerIndex];

            // The nullable cast lets a null cursor value skip the switch-off; a boxed non-bool
            // value throws and is logged.
            if ((bool?)keyer.AutoSetup.CursorEnable.Property != null)
            {
                // Only an active cursor is written, so a cursor that is already off produces no
                // extra property write.
                if ((bool)keyer.AutoSetup.CursorEnable.Property)
                {
                    keyer.AutoSetup.CursorEnable.Property = false;
                }
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Sets the chroma key output of all assigned keyers from a pair of FG and BG toggle buttons
    /// that share one property.
    /// </summary>
    private void OnExecuteOutputFGBG(object sender, RoutedEventArgs e)
    {
        try
        {
            // Find out which button was selected.
            ToggleButton button = sender as ToggleButton;
            // The button's Tag carries the output value it stands for, unboxed as
            // E_ChromaKeyOutput.
            E_ChromaKeyOutput selectedMode = (E_ChromaKeyOutput)button.Tag;

            // in the case the Master AND there are keyers assigned to the multi-selection, 
            // proceed with setting the output
            if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count > 0)
            {
                foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
                {
                    // When IsChecked is true as the handler runs, outputs go back to Normal;
                    // otherwise they take the button's value. Example: pressing the active button
                    // returns all assigned keyers to Normal.
                    if (button.IsChecked == true)
                    {
                        // still selected but is to be unselected
                        SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Output.Property = (short)E_ChromaKeyOutput.Normal;
                    }
                    else
                    {
                        // still unselected but is to be selected
                        SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Output.Property = (short)selectedMode;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// OnTake_Clicked. Called when the take button on the Key Control Group on the mode
    /// page is clicked. Used to kick off the autosetup process
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="arg"></param>
    private void OnTake_Clicked(object sender, RoutedEventArgs arg)
    {
        OnDoTake();
    }

    /// <summary>
    /// OnCancel_Clicked. Called when the cancel button on the Key Control Group (autosetup) 
    /// on the mode page is clicked. Used to stop the autosetup process
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="arg"></param>
    private void OnCancel_Clicked(object sender, RoutedEventArgs arg)
    {
        // Stops auto setup by clearing the master keyer's cursor enable; the assigned keyers are
        // not touched.
        try
        {
            int masterME = ME_KeyerStatusCollection.Instance.MasterMEIndex;
            int masterKeyer = ME_KeyerStatusCollection.Instance.MasterKeyerIndex;

            // shut of auto setup processs
            SystemResources.Frame.ME[masterME].Keyers[masterKeyer].AutoSetup.CursorEnable.Property = false;

        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Joystick take button path, hooked in OnCanvasVisibleChanged; it runs the same take as the
    /// on-screen button.
    /// </summary>
    private void OnJoyTakeButton_Clicked()
    {
        OnDoTake();
    }

    /// <summary>
    /// Starts the master keyer's auto setup: it turns the cursor on if needed, then enables the
    /// colour picker.
    /// </summary>
    private void OnDoTake()
    {
        try
        {
            // Only the master ME and keyer are affected.
            int masterME = ME_KeyerStatusCollection.Instance.MasterMEIndex;
            int masterKeyer = ME_KeyerStatusCollection.Instance.MasterKeyerIndex;

            // Turn the cursor on if not already doing so
            if (!(bool)SystemResources.Frame.ME[masterME].Keyers[masterKeyer].AutoSetup.CursorEnable.Property)
            {
                // The bool unboxing above throws when the cursor value is null; the catch logs it
                // and the colour picker is not started.
                SystemResources.Frame.ME[masterME].Keyers[masterKeyer].AutoSetup.CursorEnable.Property = true;
            }
            
            // start the color picker
            SystemResources.Frame.ME[masterME].Keyers[masterKeyer].AutoSetup.ColorPickerEnable.Property = true;
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    private void OnExecuteSuperAdditiveMode(object sender, RoutedEventArgs arg)
    {
        // iterate through all the assigned keyers and execute on the AssignedMode
        // Do not modify the AssignedMode, only the on click or switching key mode
        // of a keyer will replace the AssignedMode.
        foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
        {
            // Each assigned keyer gets the inverse of the view model's IsSuperAdd, so all of them
            // end with the same value.
            SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].SuperAdd.Property = !ViewModel.IsSuperAdd;
        }
    }

    /// <summary>
    /// Hooked to a rectangle's left mouse button in the markup; it moves to the wipe patterns page.
    /// </summary>
    private void OnWipeRedirectClick(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // PTWIndex is set to -1 before switching, so the wipe page opens with that value.
            Delegation_Model.GetInstance().PTWIndex = -1;
            // The target page is named by its string key.
            Commands.PageCommands.SwitchPageCommand.Execute("SWR:Wipes:Patterns", this);
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Enchilada Wipe functions
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    protected void OnPositionerSelect(object sender, RoutedEventArgs args)
    {
        try
        {
            // A hard cast: a sender that is not a ToggleButton throws and is logged.
            System.Windows.Controls.Primitives.ToggleButton button = (System.Windows.Controls.Primitives.ToggleButton)sender;
            int masterME = ME_KeyerStatusCollection.Instance.MasterMEIndex;
            int masterKeyer = ME_KeyerStatusCollection.Instance.MasterKeyerIndex;
            // The view model reports which Enchilada wipe is selected for the master keyer; -1
            // means none.
            int index = ViewModel.GetSelectedEnchiladaWipe(masterME, masterKeyer);

			// With no selected wipe, nothing is written.
			if (index > -1)
			{
				// The Tag is converted to Int16 and written only to the master keyer's selected
				// wipe, not to the other assigned keyers.
				SystemResources.Frame.ME[masterME].Keyers[masterKeyer].EnchiladaKeyerWipe[index].Position.Mode.Property = Convert.ToInt16(button.Tag);
			}
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

	/// <summary>
	/// On Canvas visible changed event. Used to determine joy controller knob assignments.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		// Hooked to several control canvases; on each visibility change it resets the joystick
		// state and, when a canvas becomes visible, fills the five knob slots from that canvas.
		try
		{
			// clear the Joyed Flag
			IsJoyablePage = false;
			// Slots 0 and 1 can hold null after the FixLinear layout, so they are checked before
			// clearing IsJoyed.
			if (this.PageModel.KnobControls[0] != null) this.PageModel.KnobControls[0].IsJoyed = false;
			if (this.PageModel.KnobControls[1] != null) this.PageModel.KnobControls[1].IsJoyed = false;

            // remove joyable hook for Take button
            if (PageHelper.IsBririlorHardware)
            {
                // The take-button hook is removed only on Bririlor hardware and only when the
                // control reports it is handled, matching how the auto setup branch adds it.
                if (this.JoyableControl != null && this.JoyableControl.IsJoyPressedHandled)
                {
                    this.JoyableControl.JoyableButtonPressed -= new JoyableIndexChangedHandler(OnJoyTakeButton_Clicked);
                    this.JoyableControl.RemoveJoyButtonPressed();
                }
            }

			// Check if the visible is set to True then set the control that is visible
			// to the Controls
			bool isVisible = Convert.ToBoolean(e.NewValue);

			// A hide only clears state; knob slots are reassigned only when a canvas becomes
			// visible.
			if (isVisible)
			{
				// The master knob is cleared so an earlier knob does not stay master after the
				// layout changes.
				this.PageModel.MasterKnobControl = null;
				FrameworkElement element = sender as FrameworkElement;

				// Check the control and assign the controls to the view model.
				string ElementName = element.Name;

				// Exact names are checked with Equals, the ChromaKey names with Contains. Example:
				// a sender named _ChromaKey_KeyControls_CanvasKnob contains
				// _ChromaKey_KeyControls_Canvas and takes that branch.
				if (ElementName.Equals("_PresetPattern_Controls"))
				{
					this.PageModel.KnobControls[0] = this.HPosition_Knob;
					this.PageModel.KnobControls[1] = this.VPosition_Knob;
					this.PageModel.KnobControls[2] = _PresetPattern_Opacity;
					this.PageModel.KnobControls[3] = _PresetPattern_Size;
					this.PageModel.KnobControls[4] = _PresetPattern_Softness;
				}
				else if (ElementName.Equals("_ChromaKey_AutoSetup_Canvas"))
				{
					// Auto setup has three knobs, so slots 3 and 4 are set to null.
					this.PageModel.KnobControls[0] = _ChromaKey_AutoSetup_HPos_Knob;
					this.PageModel.KnobControls[1] = _ChromaKey_AutoSetup_VPos_Knob;
					this.PageModel.KnobControls[2] = _ChromaKey_AutoSetup_ZSize_Knob;
					this.PageModel.KnobControls[3] = null;
					this.PageModel.KnobControls[4] = null;

                    // On Bririlor hardware the first two auto setup knobs are driven by the
                    // joystick, and its button triggers the take.
                    if (PageHelper.IsBririlorHardware)
                    {
                        // joystick hooks only for Autosetup page controls
                        this.IsJoyablePage = true;
                        this.PageModel.KnobControls[0].IsJoyed = true;
                        this.PageModel.KnobControls[1].IsJoyed = true;

                        // The handler is added here and removed at the next visibility change, so
                        // the take is hooked only while this canvas is shown.
                        this.JoyableControl.JoyableButtonPressed += new JoyableIndexChangedHandler(OnJoyTakeButton_Clicked);
                        this.JoyableControl.AddJoyButtonPressed();
                    }
				}
				else if (ElementName.Contains("_ChromaKey_ExtraControls_Canvas"))
				{
					// Extra controls: coring, fringe and three shadow knobs fill all five slots.
					this.PageModel.KnobControls[0] = _ChromaKey_Coring_Knob;
					this.PageModel.KnobControls[1] = _ChromaKey_Fringe_Knob;
					this.PageModel.KnobControls[2] = _ChromaKey_ShadowClip_Knob;
					this.PageModel.KnobControls[3] = _ChromaKey_ShadowGain_Knob;
					this.PageModel.KnobControls[4] = _ChromaKey_ShadowDensity_Knob;
				}
				else if (ElementName.Contains("_ChromaKey_SecondarySuppressControls_Canvas"))
				{
					// Secondary suppress controls fill all five slots.
					this.PageModel.KnobControls[0] = _ChromaKey_SecondarySuppress_Hue_Knob;
					this.PageModel.KnobControls[1] = _ChromaKey_SecondarySuppress_Selectivity_Knob;
					this.PageModel.KnobControls[2] = _ChromaKey_SecondarySuppress_LumaSuppress_Knob;
					this.PageModel.KnobControls[3] = _ChromaKey_SecondarySuppress_ChromaSuppress_Knob;
					this.PageModel.KnobControls[4] = _ChromaKey_SecondarySuppress_SuppressAngle_Knob;
				}
				else if (ElementName.Contains("_ChromaKey_KeyControls_Canvas"))
				{
                    // Slots are filled only when the outer key controls canvas and its knob canvas
                    // have the same Visibility; otherwise the previous slots are kept.
                    if (_ChromaKey_KeyControls_Canvas.Visibility == _ChromaKey_KeyControls_CanvasKnob.Visibility)
                    {
                        this.PageModel.KnobControls[0] = _ChromaKey_Clip_Hi_Knob;
                        this.PageModel.KnobControls[1] = _ChromaKey_Clip_Lo_Knob;
                        this.PageModel.KnobControls[2] = _ChromaKey_Opacity_Knob;
                        this.PageModel.KnobControls[3] = _ChromaKey_Size_Knob;
                        this.PageModel.KnobControls[4] = _ChromaKey_Position_Knob;
                    }
				}
				else if (ElementName.Contains("_ChromaKey_PrimarySuppressControls_Canvas"))
				{
					// Primary suppress controls: four suppress knobs plus flare suppress in slot
					// 4.
					this.PageModel.KnobControls[0] = _ChromaKey_Primary_Hue_Knob;
					this.PageModel.KnobControls[1] = _ChromaKey_Primary_Selectivity_Knob;
					this.PageModel.KnobControls[2] = _ChromaKey_Primary_LumaSuppress_Knob;
					this.PageModel.KnobControls[3] = _ChromaKey_Primary_ChromaSuppress_Knob;
					this.PageModel.KnobControls[4] = _ChromaKey_FlareSuppress_Knob;
				}
				else if (ElementName.Equals("_LumaKey_Controls_Canvas"))
				{
					// Luma key knobs fill all five slots.
					this.PageModel.KnobControls[0] = _LumaKey_Clip_Knob;
					this.PageModel.KnobControls[1] = _LumaKey_Gain_Knob;
					this.PageModel.KnobControls[2] = _LumaKey_Opacity_Knob;
					this.PageModel.KnobControls[3] = _LumaKey_Size_Knob;
					this.PageModel.KnobControls[4] = _LumaKey_Position_Knob;
				}
				else if (ElementName.Equals("_AdjLinear_Controls_Canvas"))
				{
					// Adjustable linear knobs fill all five slots.
					this.PageModel.KnobControls[0] = _AdjLinear_Clip_Hi_Knob;
					this.PageModel.KnobControls[1] = _AdjLinear_Clip_Lo_Knob;
					this.PageModel.KnobControls[2] = _AdjLinear_Opacity_Knob;
					this.PageModel.KnobControls[3] = _AdjLinear_Size_Knob;
					this.PageModel.KnobControls[4] = _AdjLinear_Position_Knob;
				}
				else if (ElementName.Equals("_FixLinear_Controls_Canvas"))
				{
					// Fixed linear has no clip knobs, so slots 0 and 1 are null; this is why the
					// clear at the top checks for null.
					this.PageModel.KnobControls[0] = null;
					this.PageModel.KnobControls[1] = null;
					this.PageModel.KnobControls[2] = _FixLinear_Opacity_Knob;
					this.PageModel.KnobControls[3] = _FixLinear_Size_Knob;
					this.PageModel.KnobControls[4] = _FixLinear_Position_Knob;
				}
			}
		}
		catch (Exception ex)
		{
			LogManager.LogException(ex);
		}
	}

    /// <summary>
    /// Opens the keypad for the clicked knob, seeded with the knob's value and limits, and forwards
    /// knob changes to it while open.
    /// </summary>
    protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // The clicked knob becomes both the keypad's target and the page's master knob.
            _currentKeypadKnob = sender as MMS_Knob_Control;
            this.PageModel.MasterKnobControl = _currentKeypadKnob;

            IProperty property = _currentKeypadKnob.KnobProperty;

            // A knob with no value opens no keypad.
            if (_currentKeypadKnob.KnobValue != null)
            {
                _keypad.Input = _currentKeypadKnob.KnobValue;
                _keypad.HeaderMsg = _currentKeypadKnob.Title.ToString();
                _keypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                _keypad.KnobMin = _currentKeypadKnob.KnobValueMin;
                // Tag carries the knob's property; OnValueSet and OnKeypad_Trim read it to know
                // where to write.
                _keypad.Tag = property;
                // While the dialog is open, turning the knob updates the keypad text through
                // OnKeypadTextInputUpdated.
                _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);

                // ShowDialog blocks until the keypad closes, so the detach on the next line runs
                // only after that.
                _keypad.ShowDialog();
                // Detaching after close stops a later knob change from writing into a keypad
                // opened for another knob.
                _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Copies a knob value into the keypad's text via ToString; a null value throws and is logged.
    /// </summary>
    protected void OnKeypadTextInputUpdated(object sender, object value)
    {
        try
        {
            _keypad.UpdateTextInput(value.ToString());    
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Cancelling the keypad only clears the master knob; no value is written.
    /// </summary>
    private void keypad_Cancel(object sender)
    {
        try
        {
            this.PageModel.MasterKnobControl = null;
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

    /// <summary>
    /// Applies a value from the keypad or a knob to all assigned keyers
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="Value"></param>
    private void OnValueSet(object sender, object Value, bool joysource)
    {
        // Applies a value from the keypad or a knob to every assigned keyer, picking the target
        // device by the hex form of the property's DID. Errors are logged, not rethrown.
        IProperty property = null;
        bool isHardware = false;
        try
        {
            // Nothing is applied before OnLoaded has created the keypad, even for knob input,
            // because the whole path sits under this check.
            if (_keypad != null)
            {
                // Keypad input takes its target from the keypad's Tag; any other sender is treated
                // as a knob.
                if (sender is SWR_Num_Input)
                {
                    // The field is set to the sending keypad, so later reads of _keypad.DataType
                    // use that instance.
                    _keypad = sender as SWR_Num_Input;
                    property = _keypad.Tag as IProperty;
                }
                else
                {
                    // get the control
                    MMS_Knob_Control knobControl = sender as MMS_Knob_Control;

                    // Knob input carries its own property, and IsKnobHardware marks it as coming
                    // from a physical knob.
                    property = knobControl.KnobProperty;
                    isHardware = knobControl.IsKnobHardware;

                    // Touch or keypad knob input makes that knob the master; joystick input leaves
                    // the master unchanged.
                    if (!joysource && this.PageModel.MasterKnobControl != knobControl) this.PageModel.MasterKnobControl = knobControl;
                }

                if (property != null)
                {
                    E_PID pid = property.PID;
                    // The DID is printed as eight lowercase hex digits and matched by substring.
                    // Example: a DID of 0x1A2B becomes "00001a2b".
                    string didHexString = String.Format("{0:x8}", (int)property.DID);

                    // With no assigned keyers nothing is written.
                    if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count > 0)
                    {
                        // The substrings are tested in this order and the first match wins; a DID
                        // matching none of them writes nothing.
                        if (didHexString.Contains("8000"))
                        {
                            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
                            {
                                // Hardware knob input marks the state's set type as non-trimming
                                // on-the-fly before the value is written.
                                if (isHardware)
                                {
                                    ((IStatefulDevice)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex]).State[pid].SetType = E_Cpl2SetType.NonTrimmingModifyOnTheFly;
                                }

                                // A dot value resets the property to its default for the keypad's
                                // data type and skips the normal write for that keyer.
                                if (MMSMasterHelper.IsDot(Value))
                                {
                                    // set the data type to the proper variant and request all parameters for the
                                    // family.
                                    ((IStatefulDevice)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex]).State[pid].SetDefaultProperty(_keypad.DataType);
                                    continue;
                                }

                                // autosetup cursorsize special case
                                if(property.Name.Contains("CursorWidth"))
                                {
                                    // Cursor width is written to both H and V through
                                    // SetAutoSetupCursorSize, without the type check below.
                                    SetAutoSetupCursorSize(keyerstatus, Value);
                                    continue;
                                }
                                
                                // Find out if the Value is a Percent, if it is apply it to all the ME, Else block but try to apply it as a value reguardless.
                                if (((IStatefulDevice)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex]).State[pid].Property.GetType() != Value.GetType())
                                {
                                    // A type mismatch is allowed only for Percent, which becomes a
                                    // Float. Any other mismatch throws, and the catch stops the
                                    // remaining keyers.
                                    if (Value is Percent)
                                    {
                                        Percent per = (Percent)Value;
                                        // Example: if (double)per is 50, Value becomes Float(0.5).
                                        // Value is replaced in place, so later keyers in the loop
                                        // receive the Float.
                                        Value = new Float((double)per / 100.0);
                                    }
                                    else
                                        throw new Exception("Value is not Percent. Need to do the conversion properly");
                                }

                                ((IStatefulDevice)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex]).State[pid].Property = Value;

                            }
                        }
                        else if (didHexString.Contains("9200"))
                        {
                            // Wipe properties go to the selected Enchilada wipe of each assigned
                            // keyer, looked up per keyer.
                            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
                            {
                                // Since each keyer has different number of EnchiladaWipes
                                // we need to find out how many on each keyer instance this wants to change
                                int m;
                                int k;

                                m = keyerstatus.MEIndex;
                                k = keyerstatus.KeyerIndex;

                                // The selected wipe index is looked up per keyer, since keyers can
                                // have different wipe counts.
                                int index = ViewModel.GetSelectedEnchiladaWipe(keyerstatus.MEIndex, keyerstatus.KeyerIndex);
                                
                                // A keyer with no selected wipe, index -1, is skipped.
                                if (index > -1)
                                {
                                    // As for keyers, hardware input sets the on-the-fly set type
                                    // on the wipe's state first.
                                    if (isHardware)
                                    {
                                        ((CplParameters.DeviceBase)SystemResources.Frame.ME[m].Keyers[k].EnchiladaKeyerWipe[index]).State[pid].SetType = E_Cpl2SetType.NonTrimmingModifyOnTheFly;
                                    }
                                    
                                    if (MMSMasterHelper.IsDot(Value))
                                    {
                                        // set the data type to the proper variant and request all parameters for the
                                        // family.
                                        ((CplParameters.DeviceBase)SystemResources.Frame.ME[m].Keyers[k].EnchiladaKeyerWipe[index]).State[pid].SetDefaultProperty(_keypad.DataType);
                                        continue;
                                    }
                                    
                                    // Find out if the Value is a Percent, if it is apply it to all the ME, Else block but try to apply it as a value reguardless.
                                    if (((CplParameters.DeviceBase)SystemResources.Frame.ME[m].Keyers[k].EnchiladaKeyerWipe[index]).State[pid].Property.GetType() != Value.GetType())
                                    {
                                        // Same Percent-to-Float rule as the keyer branch. Value is
                                        // replaced here too.
                                        if (Value is Percent)
                                        {
                                            Percent per = (Percent)Value;
                                            Value = new Float((double)per / 100.0);
                                        }
                                        else
                                            throw new Exception("Value is not Percent. Need to do the conversion properly");
                                    }

                                    ((CplParameters.DeviceBase)SystemResources.Frame.ME[m].Keyers[k].EnchiladaKeyerWipe[index]).State[pid].Property = Value;
                                }
                            }
                        }
                        else if (didHexString.Contains("e0001"))
                        {
                            // for the suppressors, there is only partition[1] available for the Suppress Aux Hue!
                            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
                            {
                                // This branch writes to Partition[1] of each assigned keyer, with
                                // no type conversion.
                                if (isHardware)
                                {
                                    ((CplParameters.DeviceBase)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Partition[1]).State[pid].SetType = E_Cpl2SetType.NonTrimmingModifyOnTheFly;
                                }

                                // A dot value resets the partition property to its default instead
                                // of writing.
                                if (MMSMasterHelper.IsDot(Value))
                                {
                                    // set the data type to the proper variant and request all parameters for the
                                    // family.
                                    ((CplParameters.DeviceBase)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Partition[1]).State[pid].SetDefaultProperty(_keypad.DataType);
                                    continue;
                                }

                                ((CplParameters.DeviceBase)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Partition[1]).State[pid].Property = Value;
                            }
                        }
                        else if (didHexString.Contains("e0000"))
                        {
                            // This branch writes to Partition[0] of each assigned keyer, with no
                            // type conversion.
                            foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
                            {
                                if (isHardware)
                                {
                                    ((CplParameters.DeviceBase)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Partition[0]).State[pid].SetType = E_Cpl2SetType.NonTrimmingModifyOnTheFly;
                                }
                                
                                if (MMSMasterHelper.IsDot(Value))
                                {
                                    // set the data type to the proper variant and request all parameters for the
                                    // family.
                                    ((CplParameters.DeviceBase)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Partition[0]).State[pid].SetDefaultProperty(_keypad.DataType);
                                    continue;
                                }

                                ((CplParameters.DeviceBase)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Partition[0]).State[pid].Property = Value;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The close check below runs even after an error, so a failed write still closes the
            // keypad when Enter is pressed.
            LogManager.LogException(ex);
        }

        // only close when there's no key repeat
        if (sender is SWR_Num_Input)
        {
            // Closing applies only to keypad input; knob input never hides the keypad.
            if (_keypad != null)
            {
                // The keypad is collapsed only while its Enter button is pressed, so Enter events
                // raised at other times leave it open.
                if (_keypad.button_enter.IsPressed == true)
                {
                    _keypad.Visibility = System.Windows.Visibility.Collapsed;
                    this.PageModel.MasterKnobControl = null;
                }
            }
        }
    }

    /// <summary>
    /// Keypad Enter path, subscribed in OnLoaded; with joysource false the sender knob may become
    /// master.
    /// </summary>
    private void OnKnobValueSet(object sender, object Value)
    {
        OnValueSet(sender, Value, false);
    }

    /// <summary>
    /// Joystick path: values are applied the same way, but the master knob is left as it is.
    /// </summary>
    private void OnJoyValueSet(object sender, object Value)
    {
        OnValueSet(sender, Value, true);
    }
    
    /// <summary>
    /// Writes one value to both the horizontal and the vertical cursor width of a keyer, with no
    /// Percent conversion.
    /// </summary>
    private void SetAutoSetupCursorSize(KeyerStatusModel k, object Value)
    {
        // Local Constant ID's
        E_PID AutoSetupCursorWidthH_PID = E_PID.KEY_AutoSetup_Cursor_Width_H;
        // Both PIDs get the same Value, so the cursor width is applied to H and V together.
        E_PID AutoSetupCursorWidthV_PID = E_PID.KEY_AutoSetup_Cursor_Width_V;
        
        // Have to set both H and V as per CPL
        ((IStatefulDevice)SystemResources.Frame.ME[k.MEIndex].Keyers[k.KeyerIndex]).State[AutoSetupCursorWidthH_PID].Property = Value;
        ((IStatefulDevice)SystemResources.Frame.ME[k.MEIndex].Keyers[k.KeyerIndex]).State[AutoSetupCursorWidthV_PID].Property = Value;
    }

    /// <summary>
    /// Applies a keypad trim value to the assigned keyers without closing the keypad, then resumes
    /// knob-to-keypad forwarding if the keypad asks.
    /// </summary>
    private void OnKeypad_Trim(object sender, object Value)
    {
        IProperty property = null;
        try
        {
            // Check to make sure it's not a dot being passed into the function.
            if (_keypad != null)
            {
                // Dots are ignored here rather than reset to a default as in OnValueSet.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    // Only keypad senders supply a property; any other sender leaves it null, and
                    // nothing is written.
                    if (sender is SWR_Num_Input)
                    {
                        _keypad = sender as SWR_Num_Input;
                        property = _keypad.Tag as IProperty;
                    }
                    
                    if (property != null)
                    {
                        E_PID pid = property.PID;
                        // The same eight-digit hex DID routing as OnValueSet, but without the wipe
                        // branch.
                        string didHexString = String.Format("{0:x8}", (int)property.DID);

                        // With no assigned keyers nothing is written, but forwarding can still
                        // resume below.
                        if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count > 0)
                        {
                            // normal keyer CPL use
                            if (didHexString.Contains("8000"))
                            {
                                // Same Percent-to-Float rule as OnValueSet: another type mismatch
                                // throws and stops the remaining keyers.
                                foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
                                {
                                    // Find out if the Value is a Percent, if it is apply it to all the ME, Else block but try to apply it as a value reguardless.
                                    if (((IStatefulDevice)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex]).State[pid].Property.GetType() != Value.GetType())
                                    {
                                        // Example: a Percent whose double value is 25 becomes
                                        // Float(0.25) before writing.
                                        if (Value is Percent)
                                        {
                                            Percent per = (Percent)Value;
                                            Value = new Float((double)per / 100.0);
                                        }
                                        else
                                            throw new Exception("Value is not Percent. Need to do the conversion properly");
                                    }
                                    ((IStatefulDevice)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex]).State[pid].Property = Value;
                                }
                            }
                            else if (didHexString.Contains("e0001"))
                            {
                                // for the suppressors, there is only partition[1] available for the Suppress Aux Hue!
                                foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
                                {
                                    ((CplParameters.DeviceBase)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Partition[1]).State[pid].Property = Value;
                                }
                            }
                            else if (didHexString.Contains("e0000"))
                            {
                                // Partition 0 writes take Value as it is.
                                foreach (KeyerStatusModel keyerstatus in ME_KeyerStatusCollection.Instance.AssignedKeyers)
                                {
                                    ((CplParameters.DeviceBase)SystemResources.Frame.ME[keyerstatus.MEIndex].Keyers[keyerstatus.KeyerIndex].Partition[0]).State[pid].Property = Value;
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Errors are logged; the forwarding check below still runs.
            LogManager.LogException(ex);
        }

        // resume forwarding the knob value to the keypad
        if (_keypad.IsUpdateStopAwhile)
        {
            // Reattaches the forwarding that OnStopUpdateTextInput removed, so knob changes update
            // the keypad text again.
            this._currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            // Also echoes the reattach to the console.
            System.Console.WriteLine("currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated");
        }

    }

    /// <summary>
    /// Detaches knob-to-keypad forwarding so knob changes no longer overwrite the keypad text;
    /// OnKeypad_Trim reattaches it when IsUpdateStopAwhile is set.
    /// </summary>
    protected void OnStopUpdateTextInput(object sender, object Value)
    {
        try
        {
            // Removing a handler that is not attached does nothing, so a repeat stop is harmless.
            this._currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
        }
        catch (Exception ex)
        {
            LogManager.LogException(ex);
        }
    }

#endregion

	/// <summary>
	/// Exposes this page's view model to the base page as its page model.
	/// </summary>
	public override PageModelBase PageModel
	{
		get { return _viewModel; }

		// The setter casts to Keyer_ViewModel, so assigning another PageModelBase type throws
		// InvalidCastException.
		protected set { _viewModel = (Keyer_ViewModel)value; }
	}

	/// <summary>
	/// Typed access to the same field, used for IsSuperAdd and the selected Enchilada wipe lookups.
	/// </summary>
	public Keyer_ViewModel ViewModel
	{
		get { return _viewModel; }
	}
}
}
