/*
 * A WPF page that lists general-purpose outputs and keeps, for each logical output, the trigger
 * name of the physical output assigned to it. The constructor takes the singleton view model and
 * subscribes to PropertyChanged on memory level names, on each output's PhysicalGPINumber and on
 * each sys config's TriggerName; CleanUpResources detaches those handlers again. The output and
 * sys config handlers do not touch the model themselves: they put a message carrying the changed
 * property's DID on UIUpdater's queue, and that message's UpdateUI calls the matching view model
 * method, which decodes the DID and writes PhysicalAssignedName. Buttons set every output's
 * TriggerPoint, a check box writes to its tagged property, and a test toggle runs one output on a
 * background thread.
 */
using CsLib;
using Devices;
using Devices.CplList;
using Devices.CplParameters;
using Devices.ResourceAcquisition;
using LogNut;
using MMS_Master.CustomControls;
using SharedEnums;
using SwitcherMenuShared.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using UIShared.UIUpdate;
using UIShared.ViewModel;

namespace MMS_Master.Pages.DevicePages
{
    public partial class Devices_GPIOutputs : PageBase
    {
        /// <summary>
        /// Builds the queued update messages, each pairing this page with one DID.
        /// </summary>
        DevicesGPIOutputsUpdateUIMessageFactory _uiUpdateMessageFactory =
            new DevicesGPIOutputsUpdateUIMessageFactory();

        /// <summary>
        /// Holds the shared singleton; the PageModel setter casts to DevGPIOutputModel, so
        /// assigning any other PageModelBase type throws InvalidCastException.
        /// </summary>
        private DevGPIOutputModel _viewModel;
        public Devices_GPIOutputs()
        {
            try
            {
                _viewModel = DevGPIOutputModel.Instance;

                //setup XAML bindings
                this.InitializeComponent();


                // Handlers are attached here and detached in CleanUpResources; C# events keep
                // duplicates, so a second Resubscribe without cleanup between would make each
                // change queue two messages.
                this.Resubscribe();
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }

        #region PageBase Members

        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }

            protected set
            {
                _viewModel = (DevGPIOutputModel)value;
            }
        }

        public DevGPIOutputModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        /// <summary>
        /// The two Subscribe calls after the first have no try of their own, so an exception in
        /// either skips the remaining subscriptions and base.Resubscribe and is only logged here.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                //Set PropertyChanged delegate for levels names
                SubscribeLevelsDelegatePropertyChanged();

                //Set PropertyChanged delegate for GPIOutput LogicalDeviceID properties
                SubscribeToGPIOutputProperties();

                SubscribeToGPIOutSysConfigsProperties();

                //make the base subscribe to disposable to properties events
                base.Resubscribe();
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Handlers are removed before the Reset calls and the base cleanup; one exception stops
        /// every later step and is only logged.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                //Remove delegate for levels names
                UnsubscribeLevelsDelegatePropertyChanged();

                //Remove delegate for GPIOutputs properties events
                UnsubscribeFromGPIOutputProperties();

                //Remove delegate for GPIOutSysConfigs properties events
                UnsubscribeFromGPIOutSysConfigsProperties();

                ResetEMemLevelsState();

                ResetGPIOutSysConfigState();

                ResetGPIOutputState();

                ResetGPIOutputEnableState();

                ResetEmemPrefsGPIOutputState();

                base.CleanUpResources();
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }

        void SubscribeLevelsDelegatePropertyChanged()
        {
            try
            {
                // The as cast yields null when MemLevelName is not a DeviceProperty; the resulting
                // NullReferenceException ends the loop, leaving later levels unsubscribed.
                foreach (EMemLevel memLevel in SystemResources.Frame.EMemLevels)
                {
                    DeviceProperty nameDevProp = memLevel.MemLevelName as DeviceProperty;
                    nameDevProp.PropertyChanged += OnLevelsMemNameChanged;
                }
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }

        }

        void UnsubscribeLevelsDelegatePropertyChanged()
        {
            try
            {
                foreach (EMemLevel memLevel in SystemResources.Frame.EMemLevels)
                {
                    DeviceProperty nameDevProp = memLevel.MemLevelName as DeviceProperty;
                    nameDevProp.PropertyChanged -= OnLevelsMemNameChanged;
                }


            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }

        }

        void SubscribeToGPIOutputProperties()
        {
            // Only PhysicalGPINumber is watched; TriggerPoint changes queue no message from this
            // page.
            foreach (GPIOutput gpiOutput in SystemResources.Frame.GPIOutputs)
            {
                DeviceProperty triggerDevProp = gpiOutput.TriggerPoint as DeviceProperty;
                DeviceProperty nameDevProp = gpiOutput.PhysicalGPINumber as DeviceProperty;

                nameDevProp.PropertyChanged += OnGPIOutputPropertyChanged;
            }
        }

        void UnsubscribeFromGPIOutputProperties()
        {
            try
            {
                foreach (GPIOutput gpiOutput in SystemResources.Frame.GPIOutputs)
                {
                    DeviceProperty nameDevProp = gpiOutput.PhysicalGPINumber as DeviceProperty;
                    nameDevProp.PropertyChanged -= OnGPIOutputPropertyChanged;
                }
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }

        }


        void SubscribeToGPIOutSysConfigsProperties()
        {
            // Each sys config's TriggerName is watched so renaming a physical output can update
            // whichever logical row points at it.
            foreach (GPIOutSysConfig gpioSysConfigOutput in SystemResources.Frame.GPIOutSysConfigs)
            {
                DeviceProperty nameDevProp = gpioSysConfigOutput.TriggerName as DeviceProperty;

                nameDevProp.PropertyChanged += OnGPIOutSysConfigsPropertyChanged;
            }
        }

        void UnsubscribeFromGPIOutSysConfigsProperties()
        {
            try
            {
                foreach (GPIOutSysConfig gpioSysConfigOutput in SystemResources.Frame.GPIOutSysConfigs)
                {
                    DeviceProperty nameDevProp = gpioSysConfigOutput.TriggerName as DeviceProperty;
                    nameDevProp.PropertyChanged -= OnGPIOutSysConfigsPropertyChanged;
                }
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Assigns the same collection again; the MiscList setter has no equality check, so it
        /// still raises PropertyChanged and bindings re-read the list with the new level name.
        /// </summary>
        void OnLevelsMemNameChanged(Object sender, PropertyChangedEventArgs e)
        {
            try
            {
                DevGPIOutputModel.Instance.MiscList = SystemResources.Frame.EMemLevels;
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }

        }


        void OnGPIOutputPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // In the designer nothing is queued.
                if (CsLib.DesignerProperties.GetIsInDesignMode(this) == false)
                {
                    DeviceProperty deviceProperty = sender as DeviceProperty;

                    if (deviceProperty != null)
                    {
                        // Only the DID of the changed property is passed; the view model reads
                        // current device state when the message runs, not the value at the time of
                        // the event.
                        UIUpdateMessage message
                            = _uiUpdateMessageFactory.CreateUpdateGPIOutputsPropertiesMessage(this, (int)deviceProperty.DID);
                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }

        }

        void OnGPIOutSysConfigsPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (CsLib.DesignerProperties.GetIsInDesignMode(this) == false)
                {
                    DeviceProperty deviceProperty = sender as DeviceProperty;

                    if (deviceProperty != null)
                    {
                        UIUpdateMessage message
                            = _uiUpdateMessageFactory.CreateUpdateGPIOutSysConfigsPropertiesMessage(this, (int)deviceProperty.DID);
                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }

        }


        #endregion

        #region MMSButton_Click

        /// <summary>
        /// Dispatches by button Name; any other name does nothing, and a sender that is not an
        /// MMS_Button gives a null btn whose exception is logged.
        /// </summary>
        protected void OnBtnClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Button btn = sender as MMS_Button;

                switch (btn.Name)
                {
                    case "EnableAll_btn":

                        foreach (GPIOutput gpiOutput in SystemResources.Frame.GPIOutputs)
                        {
                            // Each output's TriggerPoint is written in turn; an exception partway
                            // leaves earlier outputs changed and later ones untouched.
                            gpiOutput.TriggerPoint.Property = true;
                        }
                        break;
                    case "DisableAll_btn":

                        foreach (GPIOutput gpiOutput in SystemResources.Frame.GPIOutputs)
                        {
                            gpiOutput.TriggerPoint.Property = false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }

        }

        private void OnGPIOutputTriggerCheckBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box btn = sender as MMS_Check_Box;

                IProperty gpiOutput = (IProperty)btn.Tag;
                // Writes the negation of IsChecked: true becomes false, false becomes true, and an
                // indeterminate (null) box writes null. Tag must be an IProperty or the cast
                // throws and is logged.
                gpiOutput.Property = btn.IsChecked.HasValue ? !btn.IsChecked : null;
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }

        }


        private void OnTest_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Toggle_Button tb = sender as MMS_Toggle_Button;

                // A toggle with no Tag has no output to run.
                if (tb?.Tag == null) return;

                Flasher(tb);

            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Tag must be a GPIOutput, else the cast throws into OnTest_Click's catch. An output with
        /// no physical number is skipped without touching the toggle. Otherwise the toggle is
        /// checked at once, a new thread waits 200 ms, calls Run, then unchecks the toggle through
        /// the Dispatcher because WPF controls may only be changed on their own thread. Exceptions
        /// raised inside that thread are outside OnTest_Click's try block.
        /// </summary>
        private void Flasher(MMS_Toggle_Button tb)
        {
            GPIOutput gpi = (GPIOutput)tb?.Tag;

            if (gpi?.PhysicalGPINumber?.Property == null) return;

            tb.IsChecked = true;

            Thread thr = new Thread(() =>
            {
                Thread.Sleep(200);
                gpi?.Run();
                Dispatcher?.BeginInvoke(new Action(() =>
                {
                    tb.IsChecked = false;
                }));
            });

            thr.Start();
        }


        #endregion
    }

    /// <summary>
    /// Lazily created singleton; one GPIOutputModel is built per configured output, with index i at
    /// list position i, so list positions match the logical output IDs that the update methods
    /// decode. With eight outputs the list holds indexes 0 to 7.
    /// </summary>
    public class DevGPIOutputModel : PageModelBase
    {
        private static DevGPIOutputModel instance = null;

        public DevGPIOutputModel()
        {
            try
            {
                // Written to the field, so no MiscList notification is raised during construction.
                miscList = SystemResources.Frame.EMemLevels;

                GPIOutputModelList = new ObservableCollection<GPIOutputModel>();

                for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfGPIOutput; i++)
                {
                    GPIOutputModel gpiOutputModel = new GPIOutputModel(i);
                    GPIOutputModelList.Add(gpiOutputModel);
                }


            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Created on first access.
        /// </summary>
        public static DevGPIOutputModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DevGPIOutputModel();
                }
                return instance;
            }
        }


        ObservableCollection<EMemLevel> miscList;
        public ObservableCollection<EMemLevel> MiscList
        {
            get
            {
                return miscList;
            }

            set
            {
                try
                {
                    miscList = value;
                    OnPropertyChanged("MiscList");
                }
                catch (Exception ex)
                {

                    LogManager.LogException(ex);
                }
            }
        }


        ObservableCollection<GPIOutputModel> gpiOutputModelList;

        public ObservableCollection<GPIOutputModel> GPIOutputModelList
        {
            get
            {
                return gpiOutputModelList;
            }

            set
            {
                try
                {
                    gpiOutputModelList = value;
                    OnPropertyChanged("GPIOutputModelList");
                }
                catch (Exception ex)
                {

                    LogManager.LogException(ex);
                }
            }
        }


        public GPIOutputModel GpiOutputModel { get; set; }


        /// <summary>
        /// Maps a logical output's DID to its physical output and copies that output's trigger
        /// name. Example: a DID decoding to logical output 3 whose PhysicalGPINumber is 5 gets row
        /// 3's PhysicalAssignedName set from GPIOutSysConfigs[5].TriggerName. A physical number of
        /// -1 clears the name; a null PhysicalGPINumber, or a null TriggerName on a valid physical
        /// number, leaves the row unchanged. lock(this) serialises this with
        /// UpdateGPIOutSysConfigsProperties.
        /// </summary>
        public void UpdateGPIOutputProperties(int did)
        {
            lock (this)
            {

                int gpiOutType = 0;


                int gpiLogicalOutputID = 0;

                CPLHelper.DecodeDIDGPIOuputType(did, ref gpiOutType, ref gpiLogicalOutputID);

                if (SystemResources.Frame.GPIOutputs[gpiLogicalOutputID].PhysicalGPINumber.Property != null)
                {
                    // Convert.ToInt16 throws OverflowException for values outside the Int16 range
                    // before the result is widened to int.
                    int gpiPhysicalOutputID = Convert.ToInt16(SystemResources.Frame.GPIOutputs[gpiLogicalOutputID].PhysicalGPINumber.Property);

                    if (gpiPhysicalOutputID != -1 && SystemResources.Frame.GPIOutSysConfigs[gpiPhysicalOutputID].TriggerName.Property != null)
                    {
                        this.GPIOutputModelList[gpiLogicalOutputID].PhysicalAssignedName =
                            SystemResources.Frame.GPIOutSysConfigs[gpiPhysicalOutputID].TriggerName.Property.ToString();
                    }
                    else if (gpiPhysicalOutputID == -1)
                    {
                        this.GPIOutputModelList[gpiLogicalOutputID].PhysicalAssignedName = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Works in the other direction: from a physical output's DID, finds the logical output it
        /// is assigned to and copies the name only if that assignment belongs to this suite.
        /// </summary>
        public void UpdateGPIOutSysConfigsProperties(int did)
        {
            lock (this)
            {


                // Stays MMSINVALID when WhatSuiteAmI has no value, in which case only assignments
                // whose Suite is MMSINVALID can match below.
                SuiteIDType mySuite = SuiteIDType.MMSINVALID;
                if (SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property != null)
                {
                    mySuite = (SuiteIDType)Enum.ToObject(typeof(SuiteIDType),
                      (int)SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property);
                }

                int gpiPhysicalOutputID = 0;
                int physicalResourceID = 0;

                int gpiOutType = 0;

                int gpiLogicalOutputID = 0;

                CPLHelper.DecodeDIDGPIOut(did, ref gpiPhysicalOutputID, ref physicalResourceID);

                List<PhysicalResourceAssignmentListItem> lstGPIOutListItem;
                // The item list is copied under its data lock so the search below runs on a
                // snapshot without holding the lock.
                using (Devices.Frame.Instance.ResourceAcquisition.GPIOutputList.DataLock.AcquireLock())
                {
                    lstGPIOutListItem =
                        Devices.Frame.Instance.ResourceAcquisition.GPIOutputList.ItemList.ToList<PhysicalResourceAssignmentListItem>();
                }

                // The physical ID is re-encoded into the form stored in PhysicalDeviceID; Find
                // returns the first match, or null when the physical output is unassigned, and
                // then no row changes.
                PhysicalResourceAssignmentListItem gpiFound = lstGPIOutListItem.Find(
                    a => a.PhysicalDeviceID == CPLHelper.EncodeDIDGPIOuputPhysical((eGPIOutType)(gpiPhysicalOutputID)));

                if (gpiFound != null)
                {
                    // The logical row index comes from the assignment's LogicalDeviceID, decoded
                    // the same way UpdateGPIOutputProperties decodes its DID.
                    CPLHelper.DecodeDIDGPIOuputType((int)gpiFound.LogicalDeviceID,
                         ref gpiOutType, ref gpiLogicalOutputID);


                    // Both the suite match and a non-null TriggerName are required; otherwise the
                    // row keeps its current name.
                    if ((gpiFound.Suite.Equals(mySuite)) &&
                        SystemResources.Frame.GPIOutSysConfigs[gpiPhysicalOutputID].TriggerName.Property != null)
                    {
                        this.GPIOutputModelList[gpiLogicalOutputID].PhysicalAssignedName
                            = SystemResources.Frame.GPIOutSysConfigs[gpiPhysicalOutputID].TriggerName.Property.ToString();
                    }
                }


            }
        }


    }


    /// <summary>
    /// One bindable row per logical output; the index is fixed at construction and matches its list
    /// position.
    /// </summary>
    public class GPIOutputModel : ModelBase
    {
        public GPIOutputModel(int index)
        {
            this.GPIOutputModelIndex = index;

        }


        public int GPIOutputModelIndex { get; set; }

        private string physicalAssignedName;
        public string PhysicalAssignedName
        {
            get { return physicalAssignedName; }

            set
            {
                // Notifies only on an actual change, so writing the same name again raises no
                // PropertyChanged.
                if (physicalAssignedName != value)
                {
                    physicalAssignedName = value;
                    this.OnPropertyChanged("PhysicalAssignedName");
                }
            }
        }


    }


    public class DevicesGPIOutputsUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateGPIOutputsPropertiesMessage(Devices_GPIOutputs control, int did)
        {
            UpdateGPIOutputsPropertiesMessage message =
                new UpdateGPIOutputsPropertiesMessage()
                {
                    TargetControl = control,
                    DID = did
                };

            return message;
        }



        public UIUpdateMessage CreateUpdateGPIOutSysConfigsPropertiesMessage(Devices_GPIOutputs control, int did)
        {
            UpdateGPIOutSysConfigsPropertiesMessage message =
                new UpdateGPIOutSysConfigsPropertiesMessage()
                {
                    TargetControl = control,
                    DID = did
                };

            return message;
        }

    }


    /// <summary>
    /// Queued when a logical output's physical assignment changes; running it updates that output's
    /// row in the view model.
    /// </summary>
    public class UpdateGPIOutputsPropertiesMessage : UIUpdateMessage<Devices_GPIOutputs>
    {
        public int DID { get; set; }

        /// <summary>
        /// ViewModel on the target page returns the singleton, so this updates the shared model.
        /// </summary>
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateGPIOutputProperties(DID);
        }


        /// <summary>
        /// XOR-ing DID into the base hash makes messages for the same page but different DIDs
        /// usually hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.DID.GetHashCode();
        }
    }


    /// <summary>
    /// Queued when a physical output's trigger name changes; running it updates whichever logical
    /// row is assigned to that physical output.
    /// </summary>
    public class UpdateGPIOutSysConfigsPropertiesMessage : UIUpdateMessage<Devices_GPIOutputs>
    {
        public int DID { get; set; }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateGPIOutSysConfigsProperties(DID);
        }


        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.DID.GetHashCode();
        }
    }

}
