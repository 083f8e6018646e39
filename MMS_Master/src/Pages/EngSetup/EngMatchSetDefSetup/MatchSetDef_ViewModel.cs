/*
 * Builds and refreshes the display models for a setup page of match and set definitions, reading
 * device values from SystemResources.Frame and names from LocalizationMgr. When IsEnchilada holds,
 * one list, MatchSetDefModelList, holds half of the scalar entries, chosen by SelectedTab, and
 * each entry's scalar mode decides whether it is filled as a set or a match definition. Otherwise
 * two fixed lists, 16 match and 8 set definitions, are filled by position and given localized
 * names. The public Update methods lead into UpdateMatchSetDefModelList, which appends missing
 * models and passes each one to UpdateMatchSetDefModelListItemProperties to copy frame values.
 * Output mapping, modular board presence and the master model are layered onto the same model
 * objects, so UpdateModularBoardStatus has to run after the list is built.
 */
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Devices.CPLClientDotNet;
namespace MMS_Master.Pages.EngSetup.EngMatchSetDefSetup
{
    /// <summary>
    /// View model shared through Instance; the constructor is public, so a separately constructed
    /// object holds its own lists, which the singleton does not see.
    /// </summary>
    public class MatchSetDef_ViewModel : PageModelBase
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance.
        /// </summary>
        private static MatchSetDef_ViewModel instance = null;

        #region Singleton Instance
        /// <summary>
        /// Creates the view model on first access and returns the same object afterwards; any
        /// exception from the field initializers propagates out of this getter.
        /// </summary>
        public static MatchSetDef_ViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MatchSetDef_ViewModel();
                }
                return instance;
            }
        }
        #endregion Singleton Instance

        #region Setdef Matchdef models
        private System.Collections.ObjectModel.ObservableCollection<MatchSetDefModel> matchSetDefModelList;
        /// <summary>
        /// Scalar models shown when IsEnchilada holds; UpdateMatchSetDefModelList only appends to
        /// it, so a replacement list assigned here is filled from position 0 on the next update.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MatchSetDefModel> MatchSetDefModelList
        {
            get
            {
                return matchSetDefModelList;
            }

            set
            {
                try
                {
                    matchSetDefModelList = value;
                    OnPropertyChanged("MatchSetDefModelList");
                }
                catch (Exception exc)
                {
                    LogManager.LogException(exc);
                }
            }
        }

        private MatchSetDefModel masterMatchSetDefModel;

        /// <summary>
        /// Model driven by the master knob; it is set to a new MatchSetDefModel(-1) when nothing
        /// usable is selected, and in the other path it defaults to the first Missouri match
        /// definition.
        /// </summary>
        public MatchSetDefModel MasterMatchSetDefModel
        {
            get { return masterMatchSetDefModel; }
            set
            {
                masterMatchSetDefModel = value;
                OnPropertyChanged("MasterMatchSetDefModel");
            }
        }

        /// <summary>
        /// Reads the frame's scalar list on every access through an 'as' cast, so it returns null
        /// when ItemList is not this collection type, and the Count calls that follow then throw.
        /// </summary>
        public ObservableCollection<Devices.ListSuiteDesiredDev.SuiteDesiredDevDispItem> MatchSetDefScalarsList
        {
            get
            {
                return SystemResources.Frame.MatchSetDefScalars.ItemList as ObservableCollection<Devices.ListSuiteDesiredDev.SuiteDesiredDevDispItem>;
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<MatchSetDefModel> missouriMatchDefModelList;
        /// <summary>
        /// Sixteen match definition models used when IsEnchilada is false; position n holds the
        /// model built with index n.
        /// </summary>
        public ObservableCollection<MatchSetDefModel> MissouriMatchDefModelList
        {
            get
            {
                return missouriMatchDefModelList;
            }

            set
            {
                try
                {
                    missouriMatchDefModelList = value;
                    OnPropertyChanged("MissouriMatchDefModelList");
                }
                catch (Exception exc)
                {
                    LogManager.LogException(exc);
                }
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<MatchSetDefModel> missouriSetDefModelList;
        /// <summary>
        /// Eight set definition models used when IsEnchilada is false; position n holds the model
        /// built with index n.
        /// </summary>
        public ObservableCollection<MatchSetDefModel> MissouriSetDefModelList
        {
            get
            {
                return missouriSetDefModelList;
            }

            set
            {
                try
                {
                    missouriSetDefModelList = value;
                    OnPropertyChanged("MissouriSetDefModelList");
                }
                catch (Exception exc)
                {
                    LogManager.LogException(exc);
                }
            }
        }

        #endregion Setdef Matchdef models

        private int selectedTab;

        /// <summary>
        /// Tab chosen on the page; with IsEnchilada, value 1 selects the upper half of the scalar
        /// list and any other value selects the lower half.
        /// </summary>
        public int SelectedTab
        {
            get { return selectedTab; }
            set
            {
                selectedTab = value;
                OnPropertyChanged("SelectedTab");
            }
        }

        private CplClient.E_RefType refType;

        /// <summary>
        /// RefType, VideoFrameRate, VideoInterlace and HDPixelRate are set only by
        /// UpdateSystemSwitcher from the frame's switcher values.
        /// </summary>
        public CplClient.E_RefType RefType
        {
            get { return refType; }
            set
            {
                refType = value;
                OnPropertyChanged("RefType");
            }
        }

        private CplClient.E_VideoFrameRate videoFrameRate;

        public CplClient.E_VideoFrameRate VideoFrameRate
        {
            get { return videoFrameRate; }
            set
            {
                videoFrameRate = value;
                OnPropertyChanged("VideoFrameRate");
            }
        }

        private CplClient.E_ScanType videoInterlace;

        public CplClient.E_ScanType VideoInterlace
        {
            get { return videoInterlace; }
            set
            {
                videoInterlace = value;
                OnPropertyChanged("VideoInterlace");
            }
        }

        private CplClient.E_PixelRateType hDPixelRate;

        public CplClient.E_PixelRateType HDPixelRate
        {
            get { return hDPixelRate; }
            set
            {
                hDPixelRate = value;
                OnPropertyChanged("HDPixelRate");
            }
        }

        private SharedEnums.eVideoAspect videoAspect;

        /// <summary>
        /// Filled by UpdateSystemConfig, which can overwrite it a second time based on VideoMode,
        /// so bindings may see two change notifications in one update.
        /// </summary>
        public SharedEnums.eVideoAspect VideoAspect
        {
            get { return videoAspect; }
            set
            {
                videoAspect = value;
                OnPropertyChanged("VideoAspect");
            }
        }

        private SharedEnums.eFrameVideoMode videoMode;

        /// <summary>
        /// Set only in the IsEnchilada branch of UpdateSystemConfig.
        /// </summary>
        public SharedEnums.eFrameVideoMode VideoMode
        {
            get { return videoMode; }
            set
            {
                videoMode = value;
                OnPropertyChanged("VideoMode");
            }
        }

        /// <summary>
        /// Localized names for the eight Missouri set definitions, keyed by list position 0 to 7;
        /// the lookups run while the field is initialized, before the constructor body, so its try
        /// block does not catch their exceptions.
        /// </summary>
        public Dictionary<int, string> MissouriSetDefName = new Dictionary<int, string>()
        {
            { 0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Output11" ).InnerText },
            { 1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Output12" ).InnerText },
            { 2, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Output23" ).InnerText },
            { 3, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Output24" ).InnerText },
            { 4, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Output35" ).InnerText },
            { 5, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Output36" ).InnerText },
            { 6, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Output47" ).InnerText },
            { 7, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Output48" ).InnerText }
        };

        /// <summary>
        /// Localized names for the sixteen Missouri match definitions, keyed by position 0 to 15; a
        /// key outside that range makes the dictionary lookup in
        /// UpdateMatchSetDefModelListItemProperties throw KeyNotFoundException.
        /// </summary>
        public Dictionary<int, string> MissouriMatchDefName = new Dictionary<int, string>()
        {
            { 0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input21" ).InnerText },
            { 1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input22" ).InnerText },
            { 2, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input23" ).InnerText },
            { 3, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input24" ).InnerText },
            { 4, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input45" ).InnerText },
            { 5, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input46" ).InnerText },
            { 6, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input47" ).InnerText },
            { 7, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input48" ).InnerText },
            { 8, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input69" ).InnerText },
            { 9, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input70" ).InnerText },
            { 10, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input71" ).InnerText },
            { 11, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input72" ).InnerText },
            { 12, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input93" ).InnerText },
            { 13, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input94" ).InnerText },
            { 14, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input95" ).InnerText },
            { 15, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Input96" ).InnerText }
        };

        /// <summary>
        /// Offset added to a scalar index to find its OutputMapping entry; for example, scalar
        /// index 5 reads OutputMapping[69] and scalar index 20 reads OutputMapping[84].
        /// </summary>
        public int modularStartIndexInOutputMapping = 64;

        /// <summary>
        /// Prepares empty scalar storage and the fixed Missouri lists so bindings have objects
        /// before any device data arrives; exceptions thrown in the body are logged and leave the
        /// lists partly built.
        /// </summary>
        public MatchSetDef_ViewModel()
        {

            try
            {
                // The scalar list starts empty; its models are created later by
                // UpdateMatchSetDefModelList once the scalar count is known.
                if (MatchSetDefModelList == null)
                    MatchSetDefModelList = new System.Collections.ObjectModel.ObservableCollection<MatchSetDefModel>();

                if (MissouriMatchDefModelList == null)
                {
                    MissouriMatchDefModelList = new System.Collections.ObjectModel.ObservableCollection<MatchSetDefModel>();
                    // The Count check appends only while the list length equals the loop index, so
                    // entries already in the list are kept and never duplicated; on a new list
                    // every pass adds one model.
                    for (int index = 0; index < 16; index++)
                    {
                        if (MissouriMatchDefModelList.Count == index)
                        {
                            MatchSetDefModel model = new MatchSetDefModel(index);
                            model.IsSetDef = false;
                            MissouriMatchDefModelList.Add(model);
                        }
                    }
                }
                // Same pattern for the eight set definitions; these models carry IsSetDef true,
                // and the match models above carry false.
                if (MissouriSetDefModelList == null)
                {
                    MissouriSetDefModelList = new System.Collections.ObjectModel.ObservableCollection<MatchSetDefModel>();
                    for (int index = 0; index < 8; index++)
                    {
                        if (MissouriSetDefModelList.Count == index)
                        {
                            MatchSetDefModel model = new MatchSetDefModel(index);
                            model.IsSetDef = true;
                            MissouriSetDefModelList.Add(model);
                        }
                    }
                }

                // Five knob slots start unassigned, and the master knob starts with no control.
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;


            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }
        /// <summary>
        /// Starts true, so the page reports no modular I/O until UpdateModularBoardStatus finds an
        /// available board in the current range.
        /// </summary>
        private bool isAllModIOInTabNotPresent = true;

        /// <summary>
        /// Appends any missing models and refreshes every model for the current mode; modelType
        /// matters only when IsEnchilada is false, because the per-item step otherwise picks the
        /// type from each scalar's mode.
        /// </summary>
        private void UpdateMatchSetDefModelList(E_MatchSetDefModelType modelType)
        {
            if (IsEnchilada)
            {
                if (MatchSetDefModelList == null)
                    MatchSetDefModelList = new ObservableCollection<MatchSetDefModel>();

                // The loop covers half of the scalar list; for example, with 32 scalars it builds
                // 16 models, tab 0 maps positions 0-15 to scalars 0-15, and tab 1 maps them to
                // scalars 16-31.
                for (int index = 0; index < MatchSetDefScalarsList.Count / 2; index++)
                {
                    int scalerIndex = index;
                    // The list position stays the same across tabs, so switching tabs reuses the
                    // same model objects and only changes the scalar index they are refreshed
                    // from.
                    if (SelectedTab == 1)
                    {
                        scalerIndex = scalerIndex + MatchSetDefScalarsList.Count / 2;
                    }
                    // A model is appended only when the list is exactly as long as the position,
                    // so if the scalar count shrinks, the entries beyond the new half are left in
                    // place and are not refreshed.
                    if (MatchSetDefModelList.Count == index)
                    {
                        MatchSetDefModel model = new MatchSetDefModel(scalerIndex);
                        MatchSetDefModelList.Add(model);
                    }

                    // Refreshing also rewrites MatchSetDefIndex to the scalar index, which
                    // UpdateModularBoardStatus later reads to tell which tab is shown.
                    UpdateMatchSetDefModelListItemProperties(scalerIndex, MatchSetDefModelList[index], modelType);
                }

                // The backing field is tested directly; an existing master only gets a change
                // notification so that bindings reread it after its source models were refreshed.
                if (masterMatchSetDefModel == null)
                {
                    MasterMatchSetDefModel = new MatchSetDefModel(-1);
                }
                else
                {
                    OnPropertyChanged("MasterMatchSetDefModel");
                }
            }
            else
            {
                // In this path the MatchDef and SetDef requests fill separate lists, so
                // UpdateMatchSetDefScalars and UpdateSystemModel call this method once for each
                // type.
                if (modelType == E_MatchSetDefModelType.MatchDef)
                {
                    if (MissouriMatchDefModelList == null)
                        MissouriMatchDefModelList = new System.Collections.ObjectModel.ObservableCollection<MatchSetDefModel>();

                    // Positions 0 to 15 line up with MissouriMatchDefName keys and with the
                    // frame's match definition index.
                    for (int index = 0; index < 16; index++)
                    {
                        if (MissouriMatchDefModelList.Count == index)
                        {
                            MatchSetDefModel model = new MatchSetDefModel(index);
                            model.IsSetDef = false;
                            MissouriMatchDefModelList.Add(model);
                        }

                        UpdateMatchSetDefModelListItemProperties(index, MissouriMatchDefModelList[index], E_MatchSetDefModelType.MatchDef);
                    }
                }
                if (modelType == E_MatchSetDefModelType.SetDef)
                {
                    if (MissouriSetDefModelList == null)
                        MissouriSetDefModelList = new System.Collections.ObjectModel.ObservableCollection<MatchSetDefModel>();

                    // Positions 0 to 7 line up with MissouriSetDefName keys and with the frame's
                    // set definition index.
                    for (int index = 0; index < 8; index++)
                    {
                        if (MissouriSetDefModelList.Count == index)
                        {
                            MatchSetDefModel model = new MatchSetDefModel(index);
                            model.IsSetDef = true;
                            MissouriSetDefModelList.Add(model);
                        }

                        UpdateMatchSetDefModelListItemProperties(index, MissouriSetDefModelList[index], E_MatchSetDefModelType.SetDef);
                    }
                }
                // Defaults the master to the first Missouri match model; the lookup needs
                // MissouriMatchDefList to be non-null, which the constructor ensures unless a
                // caller assigns null.
                if (MasterMatchSetDefModel == null)
                {
                    if (MissouriMatchDefModelList.Count > 0)
                    {
                        MasterMatchSetDefModel = MissouriMatchDefModelList[0];
                    }
                }
            }
        }


        /// <summary>
        /// None marks a scalar whose mode is neither of the two mapped modes; only the source
        /// fields are then copied, and only when IsEnchilada holds.
        /// </summary>
        public enum E_MatchSetDefModelType
        {
            None,
            MatchDef,
            SetDef
        }

        /// <summary>
        /// Copies the frame's definition values for one index into the model; index is the scalar
        /// index with IsEnchilada and the list position otherwise, and it selects the same entry in
        /// SetDefs, MatchDefs and their Eng variants.
        /// </summary>
        private void UpdateMatchSetDefModelListItemProperties(int index, MatchSetDefModel model, E_MatchSetDefModelType modelType)
        {
            // Set before the output mapping step, whose guard compares this value plus the offset
            // with the mapping index it receives.
            model.MatchSetDefIndex = index;
            E_MatchSetDefModelType dataType = modelType;
            if (IsEnchilada)
            {
                // Enum.ToObject does not check that the number names a defined member, so an
                // unknown mode passes through and the switch below sends it to the default branch.
                model.ScalarModeID = (SharedEnums.eScalerModeID)Enum.ToObject(typeof(SharedEnums.eScalerModeID), MatchSetDefScalarsList[index].Value1);
                // IsEMEM is assigned only here, so when IsEnchilada is false the choice between
                // Eng and non-Eng collections depends on whatever value the model already holds.
                model.IsEMEM = Convert.ToBoolean(MatchSetDefScalarsList[index].Value2);
                model.EntryID = MatchSetDefScalarsList[index].EntryID;

                // Called with index plus the offset, so the guard inside always holds on this path
                // and the mapping entry for this scalar is read.
                UpdateMatchSetDefModelListItemOutputMappingProperties(index + modularStartIndexInOutputMapping, model);

                // The scalar mode overrides the requested type: kScalerMode3G scalars are filled
                // as set definitions, kScalerMode6G scalars as match definitions.
                switch (model.ScalarModeID)
                {
                    case SharedEnums.eScalerModeID.kScalerMode3G:
                        dataType = E_MatchSetDefModelType.SetDef;
                        break;
                    case SharedEnums.eScalerModeID.kScalerMode6G:
                        dataType = E_MatchSetDefModelType.MatchDef;
                        break;
                    default:
                        dataType = E_MatchSetDefModelType.None;
                        break;
                }
            }
            switch (dataType)
            {
                case E_MatchSetDefModelType.SetDef:
                    {
                        // Names and the override flag belong only to the Missouri lists;
                        // IsOverride is read only when SetDefsEng has an entry at index.
                        if (!IsEnchilada)
                        {
                            model.MatchSetDefName = MissouriSetDefName[index];
                            if (SystemResources.Frame.SetDefsEng.Count > index)
                                model.IsOverride = Convert.ToBoolean(SystemResources.Frame.SetDefsEng[index].Override.Property);
                        }
                        // When IsEMEM is false, values come from the Eng collections; when it is
                        // true, they come from SetDefs and MatchDefs.
                        if (!model.IsEMEM)
                        {
                            // This checks only that the collection is not empty, so the caller has
                            // to keep index below SetDefsEng.Count; a larger index throws
                            // ArgumentOutOfRangeException, which the public callers' handlers log.
                            if (SystemResources.Frame.SetDefsEng.Count > 0)
                            {

                                // All fourteen properties must be present before any is copied, so
                                // a single missing value leaves every field of the model at its
                                // previous value.
                                if (SystemResources.Frame.SetDefsEng[index].Source.Property != null && SystemResources.Frame.SetDefsEng[index].ScalerLineRate.Property != null && SystemResources.Frame.SetDefsEng[index].Format.Property != null && SystemResources.Frame.SetDefsEng[index].CropEnable.Property != null && SystemResources.Frame.SetDefsEng[index].Enable.Property != null && SystemResources.Frame.SetDefsEng[index].HorizontalOffset.Property != null && SystemResources.Frame.SetDefsEng[index].VerticalOffset.Property != null && SystemResources.Frame.SetDefsEng[index].CropTop.Property != null && SystemResources.Frame.SetDefsEng[index].CropBottom.Property != null && SystemResources.Frame.SetDefsEng[index].CropLeft.Property != null && SystemResources.Frame.SetDefsEng[index].CropRight.Property != null && SystemResources.Frame.SetDefsEng[index].Hue.Property != null && SystemResources.Frame.SetDefsEng[index].Saturation.Property != null && SystemResources.Frame.SetDefsEng[index].Brightness.Property != null)
                                {
                                    model.OutputSource = SystemResources.Frame.SetDefsEng[index].Source.Property.ToString();
                                    model.ScalerLineRate = (SharedEnums.E_ScalerLineRate)Enum.ToObject(typeof(SharedEnums.E_ScalerLineRate), SystemResources.Frame.SetDefsEng[index].ScalerLineRate.Property);
                                    model.ScalerFormat = (CplClient.E_ScalerFormat)Enum.ToObject(typeof(CplClient.E_ScalerFormat), SystemResources.Frame.SetDefsEng[index].Format.Property);
                                    model.IsCropEnabled = Convert.ToBoolean(SystemResources.Frame.SetDefsEng[index].CropEnable.Property);
                                    model.IsEnabled = Convert.ToBoolean(SystemResources.Frame.SetDefsEng[index].Enable.Property);
                                    model.HorizontalOffset = (CplClient.Float)SystemResources.Frame.SetDefsEng[index].HorizontalOffset.Property;
                                    model.VerticalOffset = Convert.ToInt16(SystemResources.Frame.SetDefsEng[index].VerticalOffset.Property);
                                    model.CropTop = (CplClient.Float)SystemResources.Frame.SetDefsEng[index].CropTop.Property;
                                    model.CropBottom = (CplClient.Float)SystemResources.Frame.SetDefsEng[index].CropBottom.Property;
                                    model.CropLeft = (CplClient.Float)SystemResources.Frame.SetDefsEng[index].CropLeft.Property;
                                    model.CropRight = (CplClient.Float)SystemResources.Frame.SetDefsEng[index].CropRight.Property;
                                    model.Hue = (CplClient.Degree)SystemResources.Frame.SetDefsEng[index].Hue.Property;
                                    model.Saturation = (CplClient.Percent)SystemResources.Frame.SetDefsEng[index].Saturation.Property;
                                    model.Brightness = (CplClient.Percent)SystemResources.Frame.SetDefsEng[index].Brightness.Property;
                                }
                            }
                            // With IsEnchilada, a set definition scalar also shows the input
                            // source of the matching match definition at the same index.
                            if (IsEnchilada && SystemResources.Frame.MatchDefsEng.Count > 0)
                            {
                                if (SystemResources.Frame.MatchDefsEng[index].Source.Property != null)
                                {
                                    model.InputSource = SystemResources.Frame.MatchDefsEng[index].Source.Property.ToString();
                                }
                            }
                        }
                        else
                        {
                            // Same all-or-nothing copy as above, read from the non-Eng set
                            // definitions.
                            if (SystemResources.Frame.SetDefs.Count > 0)
                            {

                                if (SystemResources.Frame.SetDefs[index].Source.Property != null && SystemResources.Frame.SetDefs[index].ScalerLineRate.Property != null && SystemResources.Frame.SetDefs[index].Format.Property != null && SystemResources.Frame.SetDefs[index].CropEnable.Property != null && SystemResources.Frame.SetDefs[index].Enable.Property != null && SystemResources.Frame.SetDefs[index].HorizontalOffset.Property != null && SystemResources.Frame.SetDefs[index].VerticalOffset.Property != null && SystemResources.Frame.SetDefs[index].CropTop.Property != null && SystemResources.Frame.SetDefs[index].CropBottom.Property != null && SystemResources.Frame.SetDefs[index].CropLeft.Property != null && SystemResources.Frame.SetDefs[index].CropRight.Property != null && SystemResources.Frame.SetDefs[index].Hue.Property != null && SystemResources.Frame.SetDefs[index].Saturation.Property != null && SystemResources.Frame.SetDefs[index].Brightness.Property != null)
                                {
                                    model.OutputSource = SystemResources.Frame.SetDefs[index].Source.Property.ToString();
                                    model.ScalerLineRate = (SharedEnums.E_ScalerLineRate)Enum.ToObject(typeof(SharedEnums.E_ScalerLineRate), SystemResources.Frame.SetDefs[index].ScalerLineRate.Property);
                                    model.ScalerFormat = (CplClient.E_ScalerFormat)Enum.ToObject(typeof(CplClient.E_ScalerFormat), SystemResources.Frame.SetDefs[index].Format.Property);
                                    model.IsCropEnabled = Convert.ToBoolean(SystemResources.Frame.SetDefs[index].CropEnable.Property);
                                    model.IsEnabled = Convert.ToBoolean(SystemResources.Frame.SetDefs[index].Enable.Property);
                                    model.HorizontalOffset = (CplClient.Float)SystemResources.Frame.SetDefs[index].HorizontalOffset.Property;
                                    model.VerticalOffset = Convert.ToInt16(SystemResources.Frame.SetDefs[index].VerticalOffset.Property);
                                    model.CropTop = (CplClient.Float)SystemResources.Frame.SetDefs[index].CropTop.Property;
                                    model.CropBottom = (CplClient.Float)SystemResources.Frame.SetDefs[index].CropBottom.Property;
                                    model.CropLeft = (CplClient.Float)SystemResources.Frame.SetDefs[index].CropLeft.Property;
                                    model.CropRight = (CplClient.Float)SystemResources.Frame.SetDefs[index].CropRight.Property;
                                    model.Hue = (CplClient.Degree)SystemResources.Frame.SetDefs[index].Hue.Property;
                                    model.Saturation = (CplClient.Percent)SystemResources.Frame.SetDefs[index].Saturation.Property;
                                    model.Brightness = (CplClient.Percent)SystemResources.Frame.SetDefs[index].Brightness.Property;
                                }
                            }
                            if (IsEnchilada && SystemResources.Frame.MatchDefs.Count > 0)
                            {
                                if (SystemResources.Frame.MatchDefs[index].Source.Property != null)
                                {
                                    model.InputSource = SystemResources.Frame.MatchDefs[index].Source.Property.ToString();
                                }
                            }
                        }
                        break;
                    }
                case E_MatchSetDefModelType.MatchDef:
                    {
                        // Only Missouri match models get a name from the dictionary; with
                        // IsEnchilada the name is left as it was.
                        if (!IsEnchilada)
                        {
                            model.MatchSetDefName = MissouriMatchDefName[index];
                        }
                        // Match definitions carry AutoEnable and InputFormat where set definitions
                        // carry offsets and Format, so the list of required properties differs
                        // from the set definition case.
                        if (!model.IsEMEM)
                        {
                            if (SystemResources.Frame.MatchDefsEng.Count > 0)
                            {
                                // Thirteen properties must all be non-null before any of them is
                                // copied into the model.
                                if (SystemResources.Frame.MatchDefsEng[index].Source.Property != null && SystemResources.Frame.MatchDefsEng[index].ScalerLineRate.Property != null && SystemResources.Frame.MatchDefsEng[index].InputFormat.Property != null && SystemResources.Frame.MatchDefsEng[index].CropEnable.Property != null && SystemResources.Frame.MatchDefsEng[index].Enable.Property != null && SystemResources.Frame.MatchDefsEng[index].AutoEnable.Property != null && SystemResources.Frame.MatchDefsEng[index].CropTop.Property != null && SystemResources.Frame.MatchDefsEng[index].CropBottom.Property != null && SystemResources.Frame.MatchDefsEng[index].CropLeft.Property != null && SystemResources.Frame.MatchDefsEng[index].CropRight.Property != null && SystemResources.Frame.MatchDefsEng[index].Hue.Property != null && SystemResources.Frame.MatchDefsEng[index].Saturation.Property != null && SystemResources.Frame.MatchDefsEng[index].Brightness.Property != null)
                                {
                                    model.InputSource = SystemResources.Frame.MatchDefsEng[index].Source.Property.ToString();
                                    model.ScalerLineRate = (SharedEnums.E_ScalerLineRate)Enum.ToObject(typeof(SharedEnums.E_ScalerLineRate), SystemResources.Frame.MatchDefsEng[index].ScalerLineRate.Property);
                                    model.ScalerFormat = (CplClient.E_ScalerFormat)Enum.ToObject(typeof(CplClient.E_ScalerFormat), SystemResources.Frame.MatchDefsEng[index].InputFormat.Property);
                                    model.IsCropEnabled = Convert.ToBoolean(SystemResources.Frame.MatchDefsEng[index].CropEnable.Property);
                                    model.IsEnabled = Convert.ToBoolean(SystemResources.Frame.MatchDefsEng[index].Enable.Property);
                                    model.IsAutoEnabled = Convert.ToBoolean(SystemResources.Frame.MatchDefsEng[index].AutoEnable.Property);
                                    model.CropTop = (CplClient.Float)SystemResources.Frame.MatchDefsEng[index].CropTop.Property;
                                    model.CropBottom = (CplClient.Float)SystemResources.Frame.MatchDefsEng[index].CropBottom.Property;
                                    model.CropLeft = (CplClient.Float)SystemResources.Frame.MatchDefsEng[index].CropLeft.Property;
                                    model.CropRight = (CplClient.Float)SystemResources.Frame.MatchDefsEng[index].CropRight.Property;
                                    model.Hue = (CplClient.Degree)SystemResources.Frame.MatchDefsEng[index].Hue.Property;
                                    model.Saturation = (CplClient.Percent)SystemResources.Frame.MatchDefsEng[index].Saturation.Property;
                                    model.Brightness = (CplClient.Percent)SystemResources.Frame.MatchDefsEng[index].Brightness.Property;
                                }
                            }
                            // With IsEnchilada, a match definition scalar also shows the output
                            // source of the set definition at the same index.
                            if (IsEnchilada && SystemResources.Frame.SetDefsEng.Count > 0)
                            {

                                if (SystemResources.Frame.SetDefsEng[index].Source.Property != null)
                                {
                                    model.OutputSource = SystemResources.Frame.SetDefsEng[index].Source.Property.ToString();
                                }
                            }
                        }
                        else
                        {
                            // Same copy from the non-Eng match definitions, used when IsEMEM is
                            // true.
                            if (SystemResources.Frame.MatchDefs.Count > 0)
                            {
                                if (SystemResources.Frame.MatchDefs[index].Source.Property != null && SystemResources.Frame.MatchDefs[index].ScalerLineRate.Property != null && SystemResources.Frame.MatchDefs[index].InputFormat.Property != null && SystemResources.Frame.MatchDefs[index].CropEnable.Property != null && SystemResources.Frame.MatchDefs[index].Enable.Property != null && SystemResources.Frame.MatchDefs[index].AutoEnable.Property != null && SystemResources.Frame.MatchDefs[index].CropTop.Property != null && SystemResources.Frame.MatchDefs[index].CropBottom.Property != null && SystemResources.Frame.MatchDefs[index].CropLeft.Property != null && SystemResources.Frame.MatchDefs[index].CropRight.Property != null && SystemResources.Frame.MatchDefs[index].Hue.Property != null && SystemResources.Frame.MatchDefs[index].Saturation.Property != null && SystemResources.Frame.MatchDefs[index].Brightness.Property != null)
                                {
                                    model.InputSource = SystemResources.Frame.MatchDefs[index].Source.Property.ToString();
                                    model.ScalerLineRate = (SharedEnums.E_ScalerLineRate)Enum.ToObject(typeof(SharedEnums.E_ScalerLineRate), SystemResources.Frame.MatchDefs[index].ScalerLineRate.Property);
                                    model.ScalerFormat = (CplClient.E_ScalerFormat)Enum.ToObject(typeof(CplClient.E_ScalerFormat), SystemResources.Frame.MatchDefs[index].InputFormat.Property);
                                    model.IsCropEnabled = Convert.ToBoolean(SystemResources.Frame.MatchDefs[index].CropEnable.Property);
                                    model.IsEnabled = Convert.ToBoolean(SystemResources.Frame.MatchDefs[index].Enable.Property);
                                    model.IsAutoEnabled = Convert.ToBoolean(SystemResources.Frame.MatchDefs[index].AutoEnable.Property);
                                    model.CropTop = (CplClient.Float)SystemResources.Frame.MatchDefs[index].CropTop.Property;
                                    model.CropBottom = (CplClient.Float)SystemResources.Frame.MatchDefs[index].CropBottom.Property;
                                    model.CropLeft = (CplClient.Float)SystemResources.Frame.MatchDefs[index].CropLeft.Property;
                                    model.CropRight = (CplClient.Float)SystemResources.Frame.MatchDefs[index].CropRight.Property;
                                    model.Hue = (CplClient.Degree)SystemResources.Frame.MatchDefs[index].Hue.Property;
                                    model.Saturation = (CplClient.Percent)SystemResources.Frame.MatchDefs[index].Saturation.Property;
                                    model.Brightness = (CplClient.Percent)SystemResources.Frame.MatchDefs[index].Brightness.Property;
                                }
                            }
                            if (IsEnchilada && SystemResources.Frame.SetDefs.Count > 0)
                            {

                                if (SystemResources.Frame.SetDefs[index].Source.Property != null)
                                {
                                    model.OutputSource = SystemResources.Frame.SetDefs[index].Source.Property.ToString();
                                }
                            }
                        }
                        break;
                    }
                // Reached for None, and therefore only for scalars when IsEnchilada holds; a
                // Missouri model is never given None, so the inner check is always true for the
                // models that get here.
                default:
                    // For a scalar of an unmapped mode, only the input and output sources are
                    // copied, and the non-Eng collections are used when IsEMEM is true.
                    if (IsEnchilada)
                    {
                        if (!model.IsEMEM)
                        {
                            if (SystemResources.Frame.MatchDefsEng.Count > 0)
                            {

                                if (SystemResources.Frame.MatchDefsEng[index].Source.Property != null)
                                {
                                    model.InputSource = SystemResources.Frame.MatchDefsEng[index].Source.Property.ToString();
                                }
                            }
                            if (SystemResources.Frame.SetDefsEng.Count > 0)
                            {

                                if (SystemResources.Frame.SetDefsEng[index].Source.Property != null)
                                {
                                    model.OutputSource = SystemResources.Frame.SetDefsEng[index].Source.Property.ToString();
                                }
                            }
                        }
                        else
                        {
                            if (SystemResources.Frame.MatchDefs.Count > 0)
                            {

                                if (SystemResources.Frame.MatchDefs[index].Source.Property != null)
                                {
                                    model.InputSource = SystemResources.Frame.MatchDefs[index].Source.Property.ToString();
                                }
                            }
                            if (SystemResources.Frame.SetDefs.Count > 0)
                            {

                                if (SystemResources.Frame.SetDefs[index].Source.Property != null)
                                {
                                    model.OutputSource = SystemResources.Frame.SetDefs[index].Source.Property.ToString();
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills SuiteName and OutputName for a model from one OutputMapping entry, but only when
        /// that entry belongs to the model.
        /// </summary>
        private void UpdateMatchSetDefModelListItemOutputMappingProperties(int outputMappingIndex, MatchSetDefModel model)
        {

            // Entry n belongs to the model whose MatchSetDefIndex is n minus 64; for example,
            // UpdateOutputMapping(70) changes only the model with MatchSetDefIndex 6.
            if ((outputMappingIndex == (model.MatchSetDefIndex + modularStartIndexInOutputMapping)))
            {
                if (SystemResources.Frame.OutputMapping[outputMappingIndex].OriginSuite.Property != null)
                {
                    // The origin suite is parsed by name into SuiteIDType. A value that is not a
                    // SuiteIDType name throws ArgumentException.
                    object property = SystemResources.Frame.OutputMapping[outputMappingIndex].OriginSuite.Property;
                    string suiteName = string.Empty;
                    SharedEnums.SuiteIDType suiteID = (SharedEnums.SuiteIDType)System.Enum.Parse(typeof(SharedEnums.SuiteIDType), property.ToString());
                    // kSuite1 gets the S1 label, and every other parsed suite gets the S2 label.
                    if (suiteID == SharedEnums.SuiteIDType.kSuite1)
                    {
                        suiteName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S1").InnerText;
                    }
                    else
                    {
                        suiteName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S2").InnerText;
                    }
                    model.SuiteName = suiteName;
                }
                // The helper below checks this property again, along with Origin, AuxBus and
                // OriginSuite, and returns an empty string if any of them is null.
                if (SystemResources.Frame.OutputMapping[outputMappingIndex].OutputName.Property != null)
                {
                    model.OutputName = GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[outputMappingIndex]);
                }
            }

        }
        /// <summary>
        /// Returns the display name of an output: the mapping's own name for source and
        /// switched-preview origins, the aux bus name of the origin suite for aux bus origins, and
        /// an empty string in all other cases.
        /// </summary>
        private string GetOutputNamePropertyFromOutputMapping(Devices.OutputMapping outputMapping)
        {
            // All four properties are needed, because the aux bus branch reads AuxBus and
            // OriginSuite even though the other branches use only OutputName.
            if (outputMapping != null && outputMapping.Origin.Property != null && outputMapping.OutputName.Property != null && outputMapping.AuxBus.Property != null && outputMapping.OriginSuite.Property != null)
            {

                string origin = outputMapping.Origin.Property.ToString();
                // Enum.Parse matches the origin by member name and throws ArgumentException for
                // text that is not a member name; the exception reaches the public caller's
                // handler.
                switch ((E_OutputOrigin)Enum.Parse(typeof(E_OutputOrigin), origin))
                {
                    case E_OutputOrigin.kOutputSource:
                    case E_OutputOrigin.kOutputSwitchedPreview:
                        return outputMapping.OutputName.Property.ToString();

                    // The suite's enum value selects the suite row and AuxBus selects the bus
                    // within it; for example, AuxBus 3 reads
                    // AuxMappingPerSuite[(int)originSuite][3].
                    case E_OutputOrigin.kOutputAuxBus:
                    case E_OutputOrigin.kOutputAuxBusPair:
                        int auxBus = Convert.ToInt32(outputMapping.AuxBus.Property);
                        string suiteID = outputMapping.OriginSuite.Property.ToString();
                        SharedEnums.SuiteIDType originSuite = (SharedEnums.SuiteIDType)Enum.Parse(typeof(SharedEnums.SuiteIDType), suiteID);
                        // An aux entry with no name gives an empty string rather than null.
                        return (SystemResources.Frame.AuxMappingPerSuite[(int)originSuite][auxBus].AuxVVKName.Property == null) ? string.Empty : SystemResources.Frame.AuxMappingPerSuite[(int)originSuite][auxBus].AuxVVKName.Property.ToString();
                }
            }
            // Reached for a null mapping, a missing property, or an origin not listed in the
            // switch.
            return string.Empty;
        }
        /// <summary>
        /// Full refresh: both definition types first, then board presence, which reads the models
        /// the first two steps create and index.
        /// </summary>
        public void UpdateMatchSetDefScalars()
        {
            try
            {
                UpdateMatchSetDefModelList(E_MatchSetDefModelType.MatchDef);
                UpdateMatchSetDefModelList(E_MatchSetDefModelType.SetDef);
                // Must follow the list updates, because it reads MatchSetDefIndex of the first
                // model and assumes four models per board in list order.
                UpdateModularBoardStatus();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Copies four switcher values into enum properties; if one conversion throws, the
        /// properties set before it keep their new values and the ones after it are not updated.
        /// </summary>
        public void UpdateSystemSwitcher()
        {
            try
            {
                // Enum.ToObject keeps numbers that name no member, so an unknown resolution still
                // reaches bindings as an undefined RefType.
                RefType = (CplClient.E_RefType)Enum.ToObject(typeof(CplClient.E_RefType), SystemResources.Frame.SystemSwitcher.VideoImageResolution.Property);

                VideoFrameRate = (CplClient.E_VideoFrameRate)Enum.ToObject(typeof(CplClient.E_VideoFrameRate), SystemResources.Frame.SystemSwitcher.VideoFrameRate.Property);

                VideoInterlace = (CplClient.E_ScanType)Enum.ToObject(typeof(CplClient.E_ScanType), SystemResources.Frame.SystemSwitcher.VideoInterlace.Property);

                HDPixelRate = (CplClient.E_PixelRateType)Enum.ToObject(typeof(CplClient.E_PixelRateType), SystemResources.Frame.SystemSwitcher.HDPixelRate.Property);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Reads the aspect from the frame, and with IsEnchilada replaces it with a value derived
        /// from the frame video mode.
        /// </summary>
        public void UpdateSystemConfig()
        {
            try
            {
                VideoAspect = (SharedEnums.eVideoAspect)Enum.ToObject(typeof(SharedEnums.eVideoAspect), SystemResources.Frame.SystemConfig.VideoAspect.Property);
                if (IsEnchilada)
                {
                    VideoMode = (SharedEnums.eFrameVideoMode)Enum.ToObject(typeof(SharedEnums.eFrameVideoMode), SystemResources.Frame.SystemConfig.FrameVideoMode.Property);
                    // kHD_MODE and kAES_MODE give kNativeAspect; kNTSC_MODE, kPAL_MODE and any
                    // other mode give k169FrameAspect, so the frame's own aspect value is
                    // discarded in this path.
                    switch (VideoMode)
                    {
                        case SharedEnums.eFrameVideoMode.kHD_MODE:
                        case SharedEnums.eFrameVideoMode.kAES_MODE:
                            VideoAspect = SharedEnums.eVideoAspect.kNativeAspect;
                            break;
                        case SharedEnums.eFrameVideoMode.kNTSC_MODE:
                        case SharedEnums.eFrameVideoMode.kPAL_MODE:
                        default:
                            VideoAspect = SharedEnums.eVideoAspect.k169FrameAspect;
                            break;
                    }

                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Refreshes one definition type and logs any exception; board presence is not updated
        /// here.
        /// </summary>
        public void UpdateMatchSetDef(E_MatchSetDefModelType modelType)
        {
            try
            {
                UpdateMatchSetDefModelList(modelType);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Applies one changed OutputMapping entry to the model it belongs to; index is the mapping
        /// index, which includes the offset.
        /// </summary>
        public void UpdateOutputMapping(int index)
        {
            try
            {
                // Runs only when the scalar list has exactly 16 models, so with any other scalar
                // count a mapping change is not shown until the next full refresh.
                if (MatchSetDefModelList.Count == 16)
                {
                    foreach (MatchSetDefModel model in MatchSetDefModelList)
                    {
                        // Every model is offered the entry, and the guard inside lets only the
                        // model whose MatchSetDefIndex plus 64 equals index take it.
                        UpdateMatchSetDefModelListItemOutputMappingProperties(index, model);
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// True when no board in the current tab's range is available; the page can bind to it to
        /// show that the tab has no modular I/O.
        /// </summary>
        public bool IsAllModIOInTabNotPresent
        {
            get { return isAllModIOInTabNotPresent; }
            set 
            { isAllModIOInTabNotPresent = value;
            OnPropertyChanged("IsAllModIOInTabNotPresent");
        
            }
        }
        /// <summary>
        /// Marks each group of four scalar models with whether its board is available, resets the
        /// master if its board is absent, and updates IsAllModIOInTabNotPresent.
        /// </summary>
        public void UpdateModularBoardStatus()
        {
            try
            {

                // A null result from the 'as' cast makes the foreach below throw, and the handler
                // logs it without changing any model.
                ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem> ModularBoardStatusItemList = SystemResources.Frame.ListCollection.ModularBoardStatus.ItemList as ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem>;
                int ModularItemIndex = 0;
                int startPhyRsrcID = 0;
                int endPhyRsrcID = 0;
                // With no scalar models nothing is changed, so IsAllModIOInTabNotPresent keeps its
                // previous value.
                if (MatchSetDefModelList != null && MatchSetDefModelList.Count > 0)
                {
                    // The first model's index tells the tab: index 0 means tab 0, which uses
                    // resource IDs 0-3; any other index uses resource IDs 4-7.
                    if (MatchSetDefModelList[0].MatchSetDefIndex == 0)
                    {
                        startPhyRsrcID = 0;
                        endPhyRsrcID = 3;
                    }
                    else
                    {
                        startPhyRsrcID = 4;
                        endPhyRsrcID = 7;
                    }
                    bool IsModularIOTabNotPresent = true;
                    // Matching items are given groups in the order they appear in the status list,
                    // not by ResourceID, so the list order decides which four models each board
                    // controls.
                    foreach (Devices.ListPhysicalResource.PhyRsrcItem item in ModularBoardStatusItemList)
                    {
                        int phyRsrcID = item.ResourceID;
                        // Items outside the tab's ID range are skipped and do not advance the
                        // group counter.
                        if (phyRsrcID >= startPhyRsrcID && phyRsrcID <= endPhyRsrcID)
                        {
                            bool isIOModulePresent = false;
                            SharedEnums.ePhysicalResourceState resourceState = (SharedEnums.ePhysicalResourceState)item.ResourceState;
                            // Any state other than kResourceAvailable counts as absent for the
                            // four models of that board.
                            if (resourceState == SharedEnums.ePhysicalResourceState.kResourceAvailable)
                            {
                                isIOModulePresent = true;
                                IsModularIOTabNotPresent = false;

                            }
                            for (int scalerIndex = 0; scalerIndex < 4; scalerIndex++)
                            {
                                // Group g covers list positions 4g to 4g+3; for example, the
                                // second matching item (g = 1) sets positions 4, 5, 6 and 7. With
                                // 16 models, a fifth matching item would index past the list and
                                // throw, which the handler logs.
                                int matchSetDefIndex = ModularItemIndex * 4 + scalerIndex;
                                MatchSetDefModelList[matchSetDefIndex].IsModularIOPresent = isIOModulePresent;

                                //need to set a default master knob property when MMS reboot with Setup page
                                if (MasterMatchSetDefModel != null && MasterMatchSetDefModel.MatchSetDefIndex.Equals(MatchSetDefModelList[matchSetDefIndex].MatchSetDefIndex))
                                {
                                    // A master that points at a model whose board is absent is
                                    // replaced with a new model with index -1, which matches no
                                    // scalar.
                                    if (!MatchSetDefModelList[matchSetDefIndex].IsModularIOPresent)
                                    {
                                        MasterMatchSetDefModel = new MatchSetDefModel(-1);
                                    }
                                }

                            }
                            // Advanced only for items within range, so the groups stay contiguous
                            // from position 0.
                            ModularItemIndex++;
                        }
                    }
                    // Published once after the loop, so bindings see a single change even when
                    // several boards are checked.
                    IsAllModIOInTabNotPresent = IsModularIOTabNotPresent;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Refreshes both definition types when the system model changes; this method has no
        /// handler of its own, so exceptions reach its caller, and board presence is not updated.
        /// </summary>
        public override void UpdateSystemModel(SharedEnums.E_SystemModel systemModel)
        {
            UpdateMatchSetDefModelList(E_MatchSetDefModelType.MatchDef);
            UpdateMatchSetDefModelList(E_MatchSetDefModelType.SetDef);
        }
    }
}
