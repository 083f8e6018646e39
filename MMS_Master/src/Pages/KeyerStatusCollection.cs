using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using LogNut;
using UIShared.ViewModel;
using UIShared.UIUpdate;
using SharedEnums;
using System.Windows.Data;
using System.Windows;
using System.Xml;
using System.Globalization;
using Devices;
using Devices.CplParameters;



namespace MMS_Master.Pages
{
   //!@!25-05
    /// <summary>
    /// Collection between Keyer Status UserControl and CplProgrammer.
    /// </summary>
    public class ME_KeyerStatusCollection : ModelBase
    {

        //Singleton..
        private  static ME_KeyerStatusCollection instance;
        /// <summary>
        /// Collect the keyer Status.. Which will be displayed in the Keyer Status UserControl
        /// </summary>
        private ObservableCollection<KeyerStatusModelList> meKeyerStatus;

        // record the multi key choice
        private bool multiSelectIsChecked=false;

        //!@!25-05
        // record the Master Keyer .. to which manipulations are applied.
        private KeyerStatusModel masterKeyer = null;

        //!@!25-05
        // record the assigned Keyers .. to which manipulations are NOT applied. 
        //Those keyers will move with the master keyer to follow the selected ME 
        // as ME is changing at delegation row.
        private ObservableCollection<KeyerStatusModel> _assignedKeyers = new ObservableCollection<KeyerStatusModel>();

        /// <summary>
        /// This variable object will hold state for the respective ME,KEY
        /// That i.E the status about master which ME and KEY
        /// </summary>
        KeyerStatusModelList masterME;


        /// <summary>
        /// Instance of the class
        /// </summary>
        public static ME_KeyerStatusCollection Instance
        {
            get
            {
                // Created lazily on first access. The constructor reads the frame, so the first
                // call must come after the frame is loaded.
                if (instance == null)
                {
                    instance = new ME_KeyerStatusCollection();
                }
                return instance;
            }
        }

        /// <summary>
        /// Keyer Status collection
        /// </summary>
        public ObservableCollection<KeyerStatusModelList> MEKeyerStatus
        {
            get
            {
                return meKeyerStatus;
            }
            set
            {
                meKeyerStatus = value;
            }
        }

   
        public bool MultiSelectIsChecked
        {
            get
            {
                return multiSelectIsChecked;

            }
            set
            {
                multiSelectIsChecked = value;
                OnPropertyChanged("MultiSelectIsChecked");

            }
        }

        //!@!25-05
        /// <summary>
        /// Master ME index
        /// </summary>
        public int MasterMEIndex
        {
            get
            {
                if (MasterKeyer != null)
                {
                    return MasterKeyer.MEIndex;
                }
                else
                {
                    return -1;
                }
            }
        }

       //!@!25-05
       /// <summary>
       /// Master Keyer index
       /// </summary>
        public int MasterKeyerIndex
        {
            get
            {
                if (MasterKeyer != null)
                {
                    return MasterKeyer.KeyerIndex;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Get the Keyers of the matched MEIndex
        /// </summary>
        public ObservableCollection<IKeyer> Keyers
        {
            get
            {
                return SystemResources.Frame.ME[MasterMEIndex].Keyers;
            }
        }

        //!@!25-05
        /// <summary>
        /// Number of Keyers supported per Frame.
        /// </summary>
        public int NumberOfKeyers
        {
            get
            {
                return SystemResources.Frame.ResourceModel.NumberOfMEKeyer;
            }
        }

        //!@!25-05
        /// <summary>
        /// Get selected IKeyer
        /// </summary>
        public IKeyer MasterIKeyer
        {
            get
            {
                if (MasterKeyer != null)
                {
                    return SystemResources.Frame.ME[MasterMEIndex].Keyers[MasterKeyerIndex];
                }
                return null;
            }
        }


        //!@!25-05
        /// <summary>
        /// Get selected master keyer.
        /// </summary>
        public KeyerStatusModel MasterKeyer
        {
            get
            {
                return masterKeyer;
            }
            set
            {
                if (masterKeyer == value)
                {
                    return;
                }
                // Every keyer on every ME is reset first, for null too. This wipes the "Assigned"
                // and "MasterKeyer" state text, but AssignedKeyers itself is left unchanged.
                // Callers that keep assigned keyers add them back afterwards.
                try
                {
                                   
                    foreach (KeyerStatusModelList ME in meKeyerStatus)
                    {
                        foreach (KeyerStatusModel key in ME.KeyersStatus)
                        {
                            key.IsMasterKeyer = false;
                            key.KeyerStatusState = string.Empty;
                        }
                    }
                   
                    //text change event
                    if (value != null)
                    {
                        // The field must be stored before the next line, because MasterMEIndex and
                        // MasterKeyerIndex are read from it.
                        masterKeyer = value;   
                        int keyerME_Index = KeyerHelper.GetMEKeyerStatusMEIndex(MasterMEIndex);
                        // The status row is found through KeyerHelper's ME index, but the frame
                        // lookup below uses the frame-based MasterMEIndex directly. Both must
                        // refer to the same ME.
                        meKeyerStatus[keyerME_Index].KeyersStatus[MasterKeyerIndex].IsMasterKeyer = true;
    
                        // The delegation model receives the frame keyer object, not the status
                        // model, so it stays in step with the panel's master.
                        Delegation_Model.GetInstance().MasterKeyer = SystemResources.Frame.ME[MasterMEIndex].Keyers[MasterKeyerIndex];
                    }
                        
                    else if (value == null)
                    {
                        masterKeyer = value;                        
                        Delegation_Model.GetInstance().MasterKeyer = null;
                    }
                    
                    OnPropertyChanged("MasterKeyer");
                } 
                catch (Exception ex)
                {
                    // When this catch runs, masterKeyer may already hold the new value while no
                    // PropertyChanged was raised, so bound views can show stale data.
                    LogManager.LogException("value=" + CsLib.StringLib.AsNonNullString(Convert.ToString(value)), ex);
                }
              
            }

        }
        //!@!25-05
        /// <summary>
        /// Get selected ME.
        /// </summary>
        public KeyerStatusModelList MasterME
        {
            get
            {
                return masterME;
            }
            set
            {

                // The equality check avoids raising PropertyChanged when the same ME row is set
                // again.
                if (masterME == value)
                {
                    return;
                }
                masterME = value;
                
                
                OnPropertyChanged("MasterME");
            }

        }



        //!@!25-05
        /// <summary>
        /// Get selected assigned keyer.
        /// </summary>
        public ObservableCollection<KeyerStatusModel> AssignedKeyers
        {
            get
            {              
                return _assignedKeyers;
            }
          
            
        }



        /// <summary>
        /// Varible  to hold the entry or exit of HalfME button event handler
        /// 
        /// If true  Half ME Button  is clicked
        /// else     Half ME Button  is un Clicked
        /// </summary>
        public bool IsHalfMEDisabled { get; set; }


        /// <summary>
        /// If Master 
        /// 
        /// Is KeyerStore is Supported.
        /// if true,  Support KeyerStore..
        /// 
        /// else Not supports KeyerStore
        /// </summary>
        public bool IsSupportFStore
        {
            get 
            {
                return SystemResources.Frame.ResourceModel.IsSupportFStore;
            }
         }

        //!@!25-05
        /// <summary>
        /// Do all keyer status panel initialization and property object are not initialized in the Frame.
        /// This constructor is protected for  Singleton pattern.
        /// </summary>
        protected ME_KeyerStatusCollection()
        {
            try
            {
                #region Add != null Conditions for frame variable
                // Everything below reads SystemResources.Frame, so the frame and its resource
                // model must exist before Instance is first used.
                MEKeyerStatus = new ObservableCollection<KeyerStatusModelList>();
                for (int meIndex = 0; meIndex < SystemResources.Frame.ResourceModel.NumberOfMEPerFrame; meIndex++)
                {

                   MEKeyerStatus.Add(new KeyerStatusModelList(meIndex));
                   

                }
                
	            //Takes an Frame based MErIndex and KeyerIndex (i.E 0-8)

                int keyerME_Index=0;
                int keyerIndex = 0;

                // With no delegated master keyer, both indices stay 0, so ME 0, keyer 0 becomes
                // the initial master.
                if (Delegation_Model.GetInstance().MasterKeyer != null) 
                {
                
                    //Convert DID to  Takes an Frame based MErIndex and KeyerIndex (i.E 0-8)
                    CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out keyerME_Index, out keyerIndex, true);
                
                }
                
               
                // Converted Keyer and ME index is  <= 4
                MasterKeyer = MEKeyerStatus[keyerME_Index].KeyersStatus[keyerIndex];
                // The master is always entered into AssignedKeyers as well. Because this runs
                // after the MasterKeyer setter, the master's state text ends as "Assigned".
                AddAssignedKeyer(MasterKeyer);

                


                OnPropertyChanged("MEKeyerStatus");
                #endregion
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //!@!25-05
        /// <summary>
        /// Executes the individual keyer panel update
        /// each index is unique, because of DID!
        /// </summary>
	    public void UpdateKeyer(int KeyerIndex)
	    {
            #region Get the Frame based ME,Keyer index
            int me, key;
                        
            //Convert DID to  Takes an Frame based MErIndex and KeyerIndex (i.E 0-8)
            CPLHelper.GetKeyerID((E_DID)Enum.Parse(typeof(E_DID), KeyerIndex.ToString()), out me, out key, true);
            #endregion

            // Each step reads the frame keyer and writes only its own field of the status row, so
            // the order has no effect on the result.
            UpdateKeyerMode (me, key);
		    UpdateOpacity   (me, key);
		    UpdateKeyStore  (me, key);
            UpdateIDPM      (me, key);
            UpdateMEKeyerAvatarIsEnabled(me, key);
            UpdateKeyerPriority(me, key);
		    
      }

        //!@!25-05
        /// <summary>
        /// Executes the individual ME panel update
        /// index is the DID for each ME
        /// </summary>
	public void UpdateME(int meIndex)
	{
        #region Get the Frame based ME index
        int me;

        //Convert DID to  Takes an Frame based MErIndex and KeyerIndex (i.E 0-8)
        CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), meIndex.ToString()), out me, true);

        #endregion

        // Only avatar state and priority depend on ME-level properties (ME avatar, IsEnabled,
        // partition priorities, ME mode). These are the only values refreshed for every keyer when
        // an ME changes.
        for (int ke = 0; ke < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; ke++)
            {
               UpdateMEKeyerAvatarIsEnabled(me, ke);
               UpdateKeyerPriority(me, ke);
            }
             
	}

        /// <summary>
        ///  Update the Keyer mode (fill, cut, local and External keys)
        /// </summary>
        /// <param name="me">ME Index i.E from 0 to 8</param>
        /// <param name="key">Key index  i.E from 0 to 8</param>
        private void UpdateKeyerMode(int me, int key)
        {
         
            #region Get the KeyerMode and set to all keyer properties

            // Each Update method reads the frame with the frame-based me first and only then
            // overwrites me with the status-list index. Swapping that order would index the frame
            // with the wrong value.
            DeviceProperty keyModeProperty = SystemResources.Frame.ME[me].Keyers[key].Mode as DeviceProperty;
            // A null property skips the update and keeps the previous text on the panel.
            if (keyModeProperty.Property != null)
            {
                me = KeyerHelper.GetMEKeyerStatusMEIndex(me);
                MEKeyerStatus[me].KeyersStatus[key].KeyerMode = KeyerHelper.KeyerMode_IntToMode
                (Convert.ToInt16(keyModeProperty.Property));
            }

            #endregion
        }

        /// <summary>
        ///Update Keyer Opacity levels.FILL,CUT
        /// </summary>
        /// <param name="me">ME index frame based i.E from 0 to 8</param>
        /// <param name="key">Key index frame based .i.E from 0 to 8</param>
        private void UpdateOpacity(int me, int key)
        {
            #region Get the Keyer Opacity  and set onto the UI Control...
          
                DeviceProperty KeyerOpacityProperty = SystemResources.Frame.ME[me].Keyers[key].Opacity as DeviceProperty;
                if (KeyerOpacityProperty.Property != null)
                {
                    me = KeyerHelper.GetMEKeyerStatusMEIndex(me);
                    MEKeyerStatus[me].KeyersStatus[key].Opacity = KeyerOpacityProperty.Property.ToString();
                }
          
            #endregion

        }

        /// <summary>
        ///  Update the Keyer store mode (fill, cut, local and External keys)
        /// </summary>
        /// <param name="me">ME Index i.E from 0 to 8</param>
        /// <param name="key">Key index  i.E from 0 to 8</param>
        private void UpdateKeyStore(int me, int key)
        {
          
            #region Get the KeyerMode and set to all keyer properties

                DeviceProperty cutSelectedPropert = SystemResources.Frame.ME[me].Keyers[key].KeyStore.CutSelection as DeviceProperty;
                DeviceProperty fillSelectedProperty = SystemResources.Frame.ME[me].Keyers[key].KeyStore.FillSelection as DeviceProperty;
                // Both fill and cut must be known; a half-known store keeps the old text. The
                // casts unbox, so each property must hold a boxed Int16.
                if (cutSelectedPropert.Property != null && fillSelectedProperty.Property != null)
                {
                    me = KeyerHelper.GetMEKeyerStatusMEIndex(me);
                    // Fill is passed first and cut second.
                    MEKeyerStatus[me].KeyersStatus[key].KeyStore = KeyerHelper.GetKeyStoreStatus((Int16)fillSelectedProperty.Property, (Int16)cutSelectedPropert.Property);
                }

            #endregion

        }

        /// <summary>
        /// Update the Keyer priority
        /// </summary>
        /// <param name="me">ME index frame based i.E from 0 to 8</param>
        /// <param name="key">Key index frame based i.E from 0 to 8</param>
        private void UpdateKeyerPriority(int me, int key)
        {
           

            #region get the index of Frame based  and update..
            
                DeviceProperty keyerPriority = SystemResources.Frame.ME[me].Keyers[key].LevelAssign as DeviceProperty;
                // Partition 0 gives the foreground level and partition 1 the background level. The
                // ME must have at least two partitions.
                DeviceProperty primeLevel = SystemResources.Frame.ME[me].Partitions[0].Transition.CurrentKeyPriority as DeviceProperty;
                DeviceProperty keyLevel = SystemResources.Frame.ME[me].Partitions[1].Transition.CurrentKeyPriority as DeviceProperty;
                DeviceProperty mode = SystemResources.Frame.ME[me].Mode as DeviceProperty;
                if (keyerPriority.Property != null && primeLevel.Property != null && keyLevel.Property != null && mode.Property != null)
                {
                    // Enum.Parse on ToString works whether the property holds the enum value
                    // itself or its underlying number.
                    eMEPartitionType mixEffect = (eMEPartitionType)Enum.Parse(typeof(eMEPartitionType), keyerPriority.Property.ToString());
                    eMEModeType levelAssignMode = (eMEModeType)Enum.Parse(typeof(eMEModeType), mode.Property.ToString());
                    // These are unboxing casts, so the properties must hold boxed UInt32 values.
                    UInt32 foregroundlevel = (UInt32)primeLevel.Property;
                    UInt32 backgroundlevel = (UInt32)keyLevel.Property;
                    me = KeyerHelper.GetMEKeyerStatusMEIndex(me);
                    MEKeyerStatus[me].KeyersStatus[key].Priority = KeyerHelper.GetPriortyStatus(mixEffect, key, levelAssignMode,(int)foregroundlevel,(int)backgroundlevel);
                }
      #endregion
        }

        //!@!25-05
        /// <summary>
        /// Sets the IDPM 
        /// I   - I-DPM
        /// 2   - 2-DPM
        /// 2/1 - 2/I-DPM
        /// 
        /// based on InternalTransformEnable and ResizerEnable property
        /// </summary>
        /// <param name="me">Frame based keyer index  i.E from 0-8</param>
        /// <param name="key">Frame based key index  Key index  i.E from 0-8</param>
        private void UpdateIDPM(int me, int key)
        {

            #region Get the Frame based index and update
          
                DeviceProperty iDPMProperty=SystemResources.Frame.ME[me].Keyers[key].InternalTransform as DeviceProperty;
                DeviceProperty TwoDPMProperty = SystemResources.Frame.ME[me].Keyers[key].Resizer.ResizerOn as DeviceProperty;
                // Internal transform adds 1 and resizer adds 2; a null property counts as off.
                // Both on gives 1 + 2 = 3, shown as "2/" followed by the iDPM text.
                int IDPMvalue = 0;
                if(iDPMProperty.Property!=null)
                   IDPMvalue +=(bool)iDPMProperty.Property ? 1 : 0;
                if (TwoDPMProperty.Property!=null)
                   IDPMvalue +=(bool)TwoDPMProperty.Property ? 2 : 0;
                me = KeyerHelper.GetMEKeyerStatusMEIndex(me);
                switch (IDPMvalue)
                    {
                        case 0:

                            MEKeyerStatus[me].KeyersStatus[key].IDPM = string.Empty;
                            break;

                        case 1:

                            MEKeyerStatus[me].KeyersStatus[key].IDPM = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CustomControl/KeyerStatusPanelUserControl/iDPM").InnerText;
                            break;

                        case 2:

                            MEKeyerStatus[me].KeyersStatus[key].IDPM = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CustomControl/KeyerStatusPanelUserControl/TwoDPM").InnerText;
                            break;

                        case 3:

                            MEKeyerStatus[me].KeyersStatus[key].IDPM = "2/" + Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CustomControl/KeyerStatusPanelUserControl/iDPM").InnerText;
                            break;
                    }
           
            #endregion
        }
        /// <summary>
        /// Updates the MEKeyerAvatarIsEnabled property for /State layer  state
        /// </summary>
        /// <param name="me"></param>
        /// <param name="key"></param>
        public void UpdateMEKeyerAvatarIsEnabled(int me, int key)
        {
            // variables
            DeviceProperty deviceProperty_MEAvatar = SystemResources.Frame.ME[me].MEAvatar as DeviceProperty;
            DeviceProperty deviceProperty_KeyerAvatar = SystemResources.Frame.ME[me].Keyers[key].KeyerAvatar as DeviceProperty;
            IProperty isEnable = SystemResources.Frame.ME[me].IsEnabled;
            me = KeyerHelper.GetMEKeyerStatusMEIndex(me);

            // If any of the three properties is null, the checks are skipped and the keyer is
            // shown as enabled.
            if (deviceProperty_MEAvatar.Property != null && deviceProperty_KeyerAvatar.Property != null && isEnable.Property != null)
            {

                // Conditional Variables
                bool value_isEnable = (bool)isEnable.Property;
                int value_KeyerAvatar = Convert.ToInt16(deviceProperty_KeyerAvatar.Property);

                // In half-ME mode the keyer is disabled when the ME avatar or keyer avatar is 1,
                // or the ME is not enabled. For example, ME avatar 1 with keyer avatar 0 on an
                // enabled ME gives false.
                if (IsHalfMEDisabled)//Mix effect disabled half
                {
                    // The ME avatar is converted only in this branch, so its value matters only in
                    // half-ME mode.
                    int value_MEAvatar = Convert.ToInt16(deviceProperty_MEAvatar.Property);
                    // Check the enabled property
                    if (!(value_MEAvatar != 1 && value_KeyerAvatar != 1 && value_isEnable != false) || value_KeyerAvatar == -1)
                    {

                        MEKeyerStatus[me].KeyersStatus[key].MEKeyerAvatarIsEnabled = false;
                        return;
                    }
                }
                else //Mix effect disabled Full
                {
                    // Check the enabled property
                    if (value_isEnable != true || value_KeyerAvatar == -1)
                    {

                        MEKeyerStatus[me].KeyersStatus[key].MEKeyerAvatarIsEnabled = false;
                        return;
                    }

                }

            }

            MEKeyerStatus[me].KeyersStatus[key].MEKeyerAvatarIsEnabled = true;
            return;
        }

        /// <summary>
        /// Update ME Index
        /// </summary>
        /// <param name="meIndex">ME index</param>
        /// <returns>the given ME index unchanged</returns>
        private int GetMEKeyerStatusMEIndex(int meIndex)
        {
            return meIndex;
           
        }
 
        /// <summary>
        /// Adds the Assigned Keyer
        /// </summary>
        /// <param name="keyer"></param>
        public void AddAssignedKeyer(KeyerStatusModel keyer)
        {
            try
            {
                //find assigned
                bool isAssigned = IsKeyerAssigned(keyer);
                // Duplicates are detected by ME and keyer index, not by reference, so a second
                // model for the same keyer is not added.
                if (!isAssigned)
                {
                    _assignedKeyers.Add(keyer);
                    OnPropertyChanged("AssignedKeyers");
                    keyer.KeyerStatusState = "Assigned";
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                
            }
            
        }

        /// <summary>
        ///Removes the Assigned Keyer
        /// </summary>
        /// <param name="keyer"></param>
        public void RemovedAssignedKeyer(KeyerStatusModel keyer)
        {
            try
            {
                //find assigned
                bool isAssigned = IsKeyerAssigned(keyer);
                if (isAssigned)
                {
                    _assignedKeyers.Remove(keyer);
                    OnPropertyChanged("AssignedKeyers");
                    keyer.KeyerStatusState = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);

            }
            
        }

        /// <summary>
        /// Clears The Assigned Keyer
        /// </summary>
        public void ClearAssignedKeyer()
        {
            try
            {
                // Each state text is reset before the list is cleared, because after Clear the
                // keyers can no longer be reached through the list.
                if (_assignedKeyers != null)
                {

                    foreach (KeyerStatusModel assignedKeyer in _assignedKeyers)
                    {
                        assignedKeyer.KeyerStatusState = string.Empty;
                    }
                    _assignedKeyers.Clear();
                    OnPropertyChanged("AssignedKeyers");

                }
            }
            catch (Exception ex)
            {
                // Unlike Add and Remove, Clear logs and rethrows, so failures reach SelectKeyer
                // and SelectGlobalDelegation.
                LogManager.LogException(ex);
                throw;
            }
            
        }

        /// <summary>
        /// Is Keyer Assigned.
        /// </summary>
        /// <param name="keyer"></param>
        /// <returns></returns>
        public bool IsKeyerAssigned(KeyerStatusModel keyer)
        {
            try
            {

                // An empty list gives false. A null keyer throws once the list has entries, and
                // that exception is logged and rethrown.
                bool result = false;
                foreach (KeyerStatusModel key in _assignedKeyers)
                {
                    if (key.MEIndex == keyer.MEIndex && key.KeyerIndex == keyer.KeyerIndex)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
             
        }

       

        /// <summary>
        /// Runs SelectKeyer, then decides whether the ME changed by comparing the master's ME
        /// before the call with the selected keyer's ME.
        /// </summary>
        public void ExecuteKeyerSelect(IKeyer selectedIKeyer)
        {
            try
            {
                int previousMasterMEIndex, currentMEIndex, masterkeyerIndex, currentKeyerIndex;

                if (MasterKeyer != null)
                {
                    previousMasterMEIndex = MasterMEIndex;
                    masterkeyerIndex = MasterKeyerIndex;
                }
                else
                {
                    // 999 is out of range for any ME and marks that there was no previous master,
                    // so no previous ME's keyers are reset.
                    previousMasterMEIndex = 999;
                    masterkeyerIndex = 999;
                }


                SelectKeyer(selectedIKeyer);


                CPLHelper.GetKeyerID(selectedIKeyer.DID, out currentMEIndex, out currentKeyerIndex, true);

                // check if keyer switched from one ME to another ME
                if (previousMasterMEIndex != currentMEIndex && previousMasterMEIndex != 999)
                {

                    // Iterates the ME of the master from before the selection, whose keyers are
                    // left behind by the switch.
                    foreach (IKeyer Keyer in SystemResources.Frame.ME[previousMasterMEIndex].Keyers)
                    {
                        // Check  for Upstream state and Keyer is Assigned for CPS
                        if (
                            Convert.ToBoolean(Keyer.NonKeyframableStateShowKeyEnable.Property)
                            )

                            Keyer.NonKeyframableStateShowKeyEnable.Property = false;

                        // Check for CPS Hold to Preview property
                        if (Convert.ToBoolean(Keyer.PreviewHoldToPrevieEnable.Property))
                            Keyer.PreviewHoldToPrevieEnable.Property = false;

                    } //for

                } //if
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
    
            }
		}

        //!@!25-05
        /// <summary>
        /// Selects the Master and Assigned keyer
        /// Assigned keyers are selected, when  multiple selection is true.
        /// 
        /// Only Master keyer is selected,when multiselection is false.
        /// </summary>
        public void SelectKeyer(IKeyer selectedIKeyer)
		{
            try
            {
                int meIndex, keyerIndex;

                //Get the frame based keyerindex
                CPLHelper.GetKeyerID(selectedIKeyer.DID, out meIndex, out keyerIndex, true);

                MixEffectBase mixEffect = SystemResources.Frame.ME[meIndex];

               
                //Get the keyerme integer index
                int keyerME_Index = KeyerHelper.GetMEKeyerStatusMEIndex(meIndex);

                // Frame based keyer index updated to 0-3 i.E  MEKeyerStatus.KeyersStatus[0-3].KeyerIndex
                // Frame based ME index updated to 0-3    i.E  MEKeyerStatus[0-3].KeyersStatus
                KeyerStatusModel keyerStatus = MEKeyerStatus[keyerME_Index].KeyersStatus[keyerIndex];
                // This local shadows the masterME field; it is written to the field only through
                // the MasterME property below.
                KeyerStatusModelList masterME = MEKeyerStatus[keyerME_Index];



                // In single-select mode, choosing the current master toggles it off and ends here.
                // Choosing a different keyer clears the master and the assigned list, then falls
                // through so the new keyer becomes master below.
                if (MultiSelectIsChecked == false)
                {
                    if (MasterKeyer != null)
                    {

                        IKeyer masterKeyer = SystemResources.Frame.ME[MasterMEIndex].Keyers[MasterKeyerIndex];

               
                        //!@!T2 15-07
                        if (masterKeyer.AutoSetup.CursorEnable.Property != null)
                        {
                            if ((bool)masterKeyer.AutoSetup.CursorEnable.Property == true)
                            {
                                masterKeyer.AutoSetup.CursorEnable.Property = false;

                            }
                        }
                        //currently  seleceted  and master keyer are same
                        if (selectedIKeyer.DID == masterKeyer.DID)
                        {

                            MasterKeyer = null;

                            ClearAssignedKeyer();
                            return;
                        }
                        else //currently  seleceted  and master keyer are different
                        {
                            MasterKeyer = null;
                            ClearAssignedKeyer();

                        }
                    }


                } //if (MultiSelectIsChecked == false)
                else if (MultiSelectIsChecked == true)
                {

                    //currently  seleceted  and master keyer are same
                    if (MasterKeyer == keyerStatus)
                    {
                        IKeyer masterKeyer = SystemResources.Frame.ME[MasterMEIndex].Keyers[MasterKeyerIndex];

                        //!@!T2 15-07
                        if (masterKeyer.AutoSetup.CursorEnable.Property != null)
                        {
                            if ((bool)masterKeyer.AutoSetup.CursorEnable.Property == true)
                            {
                                masterKeyer.AutoSetup.CursorEnable.Property = false;

                            }
                        }
                    }
                }//else if (MultiSelectIsChecked == true)

               
                // No masterkeyer
                if (MasterKeyer == null)
                {
                    MasterKeyer = keyerStatus;
                    MasterME = masterME;

                    AddAssignedKeyer(MasterKeyer);
                }
                // to make sure  MasterKeyer works until master cut select keyer
                else if (MasterKeyer == keyerStatus)
                {
                    MasterKeyer = null;
                    // MasterME is set to the selected ME even though the master keyer is cleared.
                    MasterME = masterME;
                    ClearAssignedKeyer();
                }
                // AssignedKeyers not exists
                else if (!IsKeyerAssigned(keyerStatus))
                {
                    AddAssignedKeyer(keyerStatus);
                }
                // AssignedKeyers exists
                else
                {
                    RemovedAssignedKeyer(keyerStatus);
                    // When the last assigned keyer is removed, the master is dropped as well.
                    if (AssignedKeyers.Count == 0)
                    {
                        MasterKeyer = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
    
            }
		}

        //!@!25-05
        /// <summary>
        /// This method is called when Global ME/Key delegation row is selected
        /// Master keyer and other assigned keyers are cleared before ME/Key delegation row select
        /// </summary>
        public void SelectGlobalDelegation()
        {
            try
            {
                #region MS New Code for Modification

                // Follows the delegation row only when a delegated keyer exists and its ME reports
                // enabled. A null IsEnabled converts to false and is treated as disabled.
                if (Delegation_Model.GetInstance().MasterKeyer != null)
                {
                    // Delegated keyer 
                    IKeyer delegatedKeyer = Delegation_Model.GetInstance().MasterKeyer;
                    MixEffectBase delegatedME = Delegation_Model.GetInstance().MasterME;
                    
                    bool IsEnabled = Convert.ToBoolean(delegatedME.IsEnabled.Property);

                    if (IsEnabled)
                    {
                        // In multi-select mode the earlier assigned keyers are kept, and the
                        // delegated keyer is added as master alongside them.
                        if (MultiSelectIsChecked == false) 
                        {
                            // need to clear assigned keyers
                            ClearAssignedKeyer();
                        }                    

                        // Frame based keyerindex and ME index
                        int meIndex, keyerIndex;
                        // Frame based keyerindex
                        CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out meIndex, out keyerIndex, true);
                    
                        //Keyer ME index <= 4 ( 0-3 )
                        int keyerME_Index = KeyerHelper.GetMEKeyerStatusMEIndex(meIndex);
                        
                        MasterKeyer = MEKeyerStatus[keyerME_Index].KeyersStatus[keyerIndex];
                        
                        AddAssignedKeyer(MasterKeyer);

                        MasterME = MEKeyerStatus[keyerME_Index];
                        return;

                    }

                }
                // Reached when there is no delegated keyer or its ME is disabled: the master, the
                // assigned list and MasterME are all cleared.
                MasterKeyer = null;
                ClearAssignedKeyer();
                MasterME = null;
                #endregion
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
                
        }

        //!@!25-05
        /// <summary>
        /// Check for master ME
        /// </summary>
        /// <returns></returns>
        public bool IsMasterME(int me)
        {               
            // With no master, MasterMEIndex is -1, so this returns false for every valid ME index.
            if (me == MasterMEIndex)
            return true;
            else
            return false;
        }

        /// <summary>
        /// return true if given ME,Key is MasterKey    
        /// </summary>
        /// <param name="me">(0..MMS_ResourceModel.NumberOfMEPerFrame)</param>
        /// <param name="key">MMS_ResourceModel.NumberOfMEKeyer</param>
        /// <returns></returns>
        public bool IsMasterKeyer(int me,int key)
        {
            // With no master, both master indices are -1, so no valid pair matches.
            if (me == MasterMEIndex && key == MasterKeyerIndex)
                return true;
            else
                return false;

        }

    }
    ///<summary>
    // order of keyer status field in ME Panel (bottom to up) ->So it will be Z-Index
    //(1  need only at ME tansreme/ resizer level) -> IDPM Status
    //(1  need only at Keyer level i.E for each Keyer) -> Opacity
    //(commone to ME and Key) keytype  Status
    //(commone to ME and Key)KeyMode Status
    //(commone to ME and Key)KeyFillStore Status -> Key Fill Source, CutFill Source
    //(commone to ME and Key)hide from Status
    //</summary>

    //!@!25-05
    /// <summary>
    /// Collects all the ME_Panel
    /// </summary>
    public class KeyerStatusModelList : ModelBase
    {
        public int MEIndex { get; private set; }
        
        public ObservableCollection<KeyerStatusModel> KeyersStatus { get; private set; }

        //Constructor
       public KeyerStatusModelList(int meIndex)
       {
           try
           {
             
               MEIndex = meIndex;
               KeyersStatus = new ObservableCollection<KeyerStatusModel>();

               // The number of keyer rows is fixed when the row is built. Later changes to
               // NumberOfMEKeyer do not resize it.
               for (int keyerIndex = 0; keyerIndex < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; keyerIndex++)
               {
	                KeyersStatus.Add(new KeyerStatusModel(meIndex, keyerIndex));
            
               }

               OnPropertyChanged("KeyersStatus");
           }
           catch (Exception ex)
           {
               LogManager.LogException(ex);
               throw;
           }
     
      }
    }

    //!@!25-05
    /// <summary>
    /// Collects all the Keyer_Panels of the respective ME.
    /// </summary>
    public class KeyerStatusModel : ModelBase
    {
        private string keyerMode;
        private string opacity;
        private string keyerStatusState;
        private bool isMasterKeyer;
        private string keyStore;
        private string priority;
        private string iDPM;
        private bool meKeyerAvatarIsEnabled;
     
        /// <summary>
        /// KeyerStatus constructor
        /// </summary>
        /// <param name="meIndex">Index of the ME</param>
        /// <param name="keyerIndex">Index of the Keyer</param>
        public KeyerStatusModel(int meIndex, int keyerIndex)
        {

            // The indices are fixed at construction. IsKeyerAssigned and the panel rows rely on
            // them to identify the keyer.
            MEIndex = meIndex;
            KeyerIndex = keyerIndex;
        }
  
        /// <summary>
        /// ME index
        /// </summary>
        public int MEIndex { get; private set; }

        /// <summary>
        /// Keyer index
        /// </summary>
        public int KeyerIndex { get; private set; }

        /// <summary>
        /// Keyer mode
        /// </summary>
        public String KeyerMode
        {
            get
            {
                return keyerMode;
            }
            set
            {
                if (keyerMode != value)
                {
                    keyerMode = value;
                    OnPropertyChanged("KeyerMode");
                }
            }
        }

        /// <summary>
        /// Keyer opacity
        /// </summary>
        public string Opacity
        {
            get
            {
                return opacity;
            }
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
        /// Keyer status state
        /// </summary>
        public string KeyerStatusState
        {
            get
            {
                return keyerStatusState;               
            }
            set
            {
                if (keyerStatusState != value)
                {
                    keyerStatusState = value;
                    OnPropertyChanged("KeyerStatusState");
                }
            }
        }

        /// <summary>
        /// Is master keyer
        /// </summary>
        public bool IsMasterKeyer
        {
            get
            {
                return isMasterKeyer;
            }
            set
            {
                if (isMasterKeyer != value)
                {
                    isMasterKeyer = value;
                    OnPropertyChanged("IsMasterKeyer");
                    // Setting true also sets the state text to "MasterKeyer". Setting false leaves
                    // the text as it is, so callers clear it themselves, as the MasterKeyer setter
                    // does.
                    if (isMasterKeyer)
                    {
                        KeyerStatusState = "MasterKeyer";
                  }
                        
                }
            }
        }

        /// <summary>
        /// KeyStore mode
        /// </summary>
        public string KeyStore
        {
            get
            {
                return keyStore;
            }
            set
            {
                if (keyStore != value)
                {
                    keyStore = value;
                    OnPropertyChanged("KeyStore");

                }
            }
        }


        /// <summary>
        /// Priority
        /// </summary>
        public string Priority
        {
            get
            {
                return priority;
            }
            set
            {
                if (priority != value)
                {
                    priority = value;
                    OnPropertyChanged("Priority");

                }
            }
        }

        /// <summary>
        /// Keyer DPM
        /// </summary>
        public string IDPM
        {
            get
            {
                return iDPM;
            }
            set
            {
                if (iDPM != value)
                {
                    iDPM = value;
                    OnPropertyChanged("IDPM");

                }
            }
        }

        //!@!12-07
        /// <summary>
        /// ME Keyer avatar is enabled
        /// </summary>
        public bool MEKeyerAvatarIsEnabled
        {
            get
            {
                return meKeyerAvatarIsEnabled;
            }
            set
            {
                if (meKeyerAvatarIsEnabled != value)
                {
                    meKeyerAvatarIsEnabled = value;
                    OnPropertyChanged("MEKeyerAvatarIsEnabled");
                }
            }
        }
    }


    /// <summary>
    /// This Class is an UIMessage Factory class, which creates a customizable UIUpdate.UIUpdateMessage
    /// object for each class, and return a CLSID of KeyerStatusControl
    /// </summary>
    //!@!25-05
    public class KeyerStatusUpdateUIMessageFactory
    {
        /// <summary>
        /// Creates a new UIUpdateMessage object with a UpdateKeyerStatusPanel class
        /// </summary>
        /// <param name="control">control to be passed to the UpdateKeyerStatusPanel object</param>
        /// <param name="index">index to be passed to the UpdateKeyerStatusPanel object</param>
        /// <returns>UpdateKeyerStatusPanel object</returns>
        public UIUpdateMessage CreateUpdateKeyerMessage(Keyers_Status_Panel_UserControl control, int index)
        {
            UpdateKeyerStatusPanelMessage UIUpdateMessage    = new UpdateKeyerStatusPanelMessage
                            {
                                TargetControl   = control,
                                KeyerIndex      = index
                            };
            return UIUpdateMessage;
        }

        /// <summary>
        /// Creates a new UIUpdateMessage object with a UpdateMEKeyerStatusPanel class
        /// </summary>
        /// <param name="control">control to be passed to the UpdateMEKeyerStatusPanel object</param>
        /// <param name="index">index to be passed to the UpdateMEKeyerStatusPanel object</param>
        /// <returns>UpdateMEKeyerStatusPanel object</returns>
         public UIUpdateMessage CreateUpdateMEMessage(Keyers_Status_Panel_UserControl control, int index)
        {
            UpdateMEKeyerStatusPanelMessage UIUpdateMessage = new UpdateMEKeyerStatusPanelMessage
                {
                    TargetControl   = control,
                    MEIndex         = index
                };
            return UIUpdateMessage;
        }
    }

    /// <summary>
    /// This Class Creates an UpdateKeyerStatusPanel update message object.
    /// </summary>
    public class UpdateKeyerStatusPanelMessage : UIUpdateMessage<Keyers_Status_Panel_UserControl>
    {

        /// <summary>
        /// Keyer index
        /// </summary>
        public int KeyerIndex { get; set; }

        /// <summary>
        /// Updates the ME Panel Keyer UI
        /// </summary>
        public override void UpdateUI()
        {
            // KeyerIndex is passed through as an E_DID value and parsed again in UpdateKeyer.
            TargetControl.UserControlVM.UpdateKeyer(KeyerIndex);
        }

        /// <summary>
        /// Overrides GetHashCode
        /// </summary>
        /// <returns>Int32</returns>
        public override int GetHashCode()
        {
            // The index is mixed into the base hash so messages for different keyers on the same
            // control hash differently.
            return base.GetHashCode() ^ KeyerIndex.GetHashCode();
        }

    }


       /// <summary>
    /// This Class Creates an UpdateMEKeyerStatusPanel update message object.
    /// </summary>
    public class UpdateMEKeyerStatusPanelMessage : UIUpdateMessage<Keyers_Status_Panel_UserControl>
    {      
         
        /// <summary>
        /// ME index
        /// </summary>
        public int MEIndex { get; set; }
     
        /// <summary>
        /// Updates the ME Panel Keyer UI
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.UserControlVM.UpdateME(MEIndex);
        }

        /// <summary>
        /// Overrides GetHashCode
        /// </summary>
        /// <returns>Int32</returns>
        public override int GetHashCode()
        {
            // The ME index is mixed into the base hash so messages for different MEs on the same
            // control hash differently.
            return base.GetHashCode() ^ MEIndex.GetHashCode();
        }
   

    }

    //!@!25-05
    /// <summary>
    /// Value Converter to bind the HalfMe Binding to the UI components.
    /// </summary>
    public class NavigationHalfMEKeyerIsEnabledConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert the half ME state, the avatar values and isEnable to determine the 
        /// final  set of  keyers enabled icon.
        /// </summary>
        /// <param name="values">values[0] = half ME state,
        ///                      values[1] = keyerAvatarValue
        ///                      values[2] = meAvatarValue
        ///                      values[3] = isEnableValue</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // values[3] is not checked here. A null there makes the bool cast throw, and the
                // catch returns Binding.DoNothing.
                if (values[0] == null || values[1] == null || values[2] == null)
                {
                    return Binding.DoNothing;
                }

                Int16 KeyerAvatarValue = System.Convert.ToInt16(values[1]);
                Int16 MeAvatarValue = System.Convert.ToInt16(values[2]);
                bool isEnableValue = (bool)values[3];

                if ((bool)values[0])
                {
                    // Half-ME mode returns false when either avatar is 1 or the ME is disabled.
                    // Full mode returns false only when the ME is disabled.
                    if (!(KeyerAvatarValue != 1 && MeAvatarValue != 1) || !isEnableValue) 
                    {  
                        return false;
                    }
                }
                else
                {  
                    if (!isEnableValue)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
           
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }





    //!@!25-05
    /// <summary>
    /// Value Converter to bind the KeyerMode and BorderLine State to the UI components.
    /// </summary>
    public class ME_Keyer_Converter : IValueConverter
    {

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return "Value";
                }

                // A null value or an unknown parameter gives 0 rather than Binding.DoNothing. A
                // non-string parameter makes the cast throw, and the catch returns
                // Binding.DoNothing.
                if (value == null)
                {
                    return 0;
                }

                switch ((string)parameter)
                {
                    case "KeyerMode":
                        return KeyerHelper.KeyerMode_IntToMode(Convert.ToInt16(value));
                    case "BorderType":
                        return KeyerHelper.Borderline_IntToMode(Convert.ToInt16(value));
                    default:
                        return 0;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }

        }
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
        
    }


    //!@!25-05
    /// <summary>
    /// Value Converter to bind the Mode property to choose background of axiliary keyer and me Status panel.
    /// </summary>
    public class MEKeyerBackgroundConverter : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Nullable<bool> returnValue;
            returnValue = null;
            try
            {

                // An unset keyer mode returns null, which is neither match nor mismatch. An unset
                // or null ME mode returns false.
                if (values[0] == DependencyProperty.UnsetValue)
			   {
					LogManager.LogDebug("in MEKeyerBackgroundConverter, values[0] is UnsetValue.");
			   }
			   else
			   {
					if (values[0] != null && values[1] != null && values[1] != DependencyProperty.UnsetValue)
					{
						string keyerMode = (string)values[0];
						string meMode = (string)values[1];

						// The comparison is ordinal string equality, so case and spacing must
						// match exactly.
						if (keyerMode == meMode)
							returnValue = true;
						else
							returnValue = false;
			 
					}
					else
					{
						returnValue = false;
					}
				}

            }   
            catch (Exception ex)
            {
				LogManager.LogException("values[0] = " + values[0].ToString() + " and values[1] = " + values[1].ToString() + ", TargetType is "
                               + targetType.ToString(), ex);

            }


            return returnValue;
				
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }


    /// <summary>
    /// Value Converter converting the channel assigned property to the background of Keyers status panel.
    /// </summary>
    public class IsChannelAssignedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (!Converters.IsValueValid(values))return Binding.DoNothing;
                int count = 0;
                // The as-cast leaves ch null for other types, and the null check below then
                // returns null.
                eDPMChannel ch = values[2] as eDPMChannel;
                if (values[0] != null && values[1] != null && values[2] !=null)
                {
                   Dictionary<E_DID, eDPMChannel> channelCollection = (Dictionary<E_DID, eDPMChannel>)values[1];
                    foreach (E_DID key in channelCollection.Keys)
                    {
                        // A match is counted when the DID name contains values[0] as a substring,
                        // not only when it equals it.
                        if (key.ToString().Contains((string)values[0])) count += 1;
                    }
                    // The master check runs before the assigned count, so a keyer that is both is
                    // shown as "MasterKeyer".
                    if (values[0].ToString().Contains(((DeviceBase)ch).Name))
                    {
                        return "MasterKeyer";
                    }
                    if (count > 0)
                    {
                        return "Assigned";
                    }
                    return null;
 
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;

            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Value Converter to bind the local key store property to get the fill and cut state
    /// </summary>
    public class KeyerStatusKeyStoreConverter : IMultiValueConverter
    {
        /// <summary>
        /// KeyerStatusKeyStoreConverter Value Convert
        /// </summary>
        /// <param name="values">value[0] will be the fill,
        /// value[1] will be the cut.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (!Converters.IsValueValid(values)) return Binding.DoNothing;

                if (SystemResources.IsInDesignMode)
                {
                    return "Value";
                }

                if (values[0] != null && values[1] != null)
                {
                string value;
                // Only the codes 3, 6 and 7 are handled, as fill then cut. Any other pair leaves
                // the target unchanged. The casts unbox, so both values must be boxed Int16.
                if ((Int16)values[0] == 3 && (Int16)values[1] == 3)
                {
                    value = "//MMS_Master/Keyer/Common/_1V-1K";
                }
                else if ((Int16)values[0] == 6 && (Int16)values[1] == 6)
                {
                    value = "//MMS_Master/Keyer/Common/_2V-2K";
                }
                else if ((Int16)values[0] == 3 && (Int16)values[1] == 6)
                {
                    value = "//MMS_Master/Keyer/Common/_1V-2K";
                }
                else if ((Int16)values[0] == 6 && (Int16)values[1] == 3)
                {
                    value = "//MMS_Master/Keyer/Common/_2V-1K";
                }
                else if ((Int16)values[0] == 3 && (Int16)values[1] == 7)
                {
                    value = "//MMS_Master/Keyer/Common/_1V";
                }
                else if ((Int16)values[0] == 6 && (Int16)values[1] == 7)
                {
                    value = "//MMS_Master/Keyer/Common/_2V";
                }
                else if ((Int16)values[0] == 7 && (Int16)values[1] == 6)
                {
                    value = "//MMS_Master/Keyer/Common/_2K";
                }
                else if ((Int16)values[0] == 7 && (Int16)values[1] == 3)
                {
                    value = "//MMS_Master/Keyer/Common/_1K";
                }
                else if ((Int16)values[0] == 7 && (Int16)values[1] == 7)
                {
                    // Seven and seven return an empty string directly, without a localization
                    // lookup.
                    return "";
           
                }
                else
                {
                    return Binding.DoNothing;
                }

                // A missing localization node leaves the target unchanged instead of showing the
                // XPath.
                XmlNode node = Localization.LocalizationMgr.Instance.SelectSingleNode(value);
                if (node != null)
                    return node.InnerText;
                else
                    return Binding.DoNothing;

                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;

            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
