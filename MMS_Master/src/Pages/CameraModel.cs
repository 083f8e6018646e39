using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Devices;
using LogNut;
using MMS_Master.CustomControls;

using CamSrcItem = Devices.ListCameraSource.CamSrcItem;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Model of the camera page: the camera sources of the frame's list, the master source the
    /// controls act on, the sources assigned beside it in multi-select, and the camera EMem
    /// configuration. One shared instance is served by Instance.
    /// </summary>
    public class CameraModel : PageModelBase
    {
        private static CameraModel instance;
        private CamSrcItem masterCameraSource;
        private bool isMultiSelect;
        private bool isMultiSelectEnabled;
        private bool isAllSourcesSelected;
        private bool isLocked;

        protected CameraModel()
        {
            try
            {
                CamSourcesList = new ObservableCollection<CamSrcItem>();
                AssignCameraSources = new Dictionary<int, CamSrcItem>();
                this.KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static CameraModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CameraModel();
                }
                return instance;
            }
        }

        /// <summary>
        /// The camera sources, at the position of their CameraIndex.
        /// </summary>
        public ObservableCollection<CamSrcItem> CamSourcesList { get; private set; }

        /// <summary>
        /// The sources that follow the master in multi-select, by camera ID.
        /// </summary>
        public Dictionary<int, CamSrcItem> AssignCameraSources { get; private set; }

        public CamSrcItem MasterCameraSource
        {
            get { return masterCameraSource; }
            set
            {
                masterCameraSource = value;
                OnPropertyChanged("MasterCameraSource");
            }
        }

        public CameraConfigEMem MasterCamConfigEMem
        {
            get { return SystemResources.Frame.CamConfigEmem; }
        }

        public bool IsMultiSelect
        {
            get { return isMultiSelect; }
            set
            {
                isMultiSelect = value;
                OnPropertyChanged("IsMultiSelect");
            }
        }

        public bool IsMultiSelectEnabled
        {
            get { return isMultiSelectEnabled; }
            set
            {
                isMultiSelectEnabled = value;
                OnPropertyChanged("IsMultiSelectEnabled");
            }
        }

        public bool IsAllSourcesSelected
        {
            get { return isAllSourcesSelected; }
            set
            {
                isAllSourcesSelected = value;
                OnPropertyChanged("IsAllSourcesSelected");
            }
        }

        /// <summary>
        /// Scroll lock: while on, a checked source is scrolled into view.
        /// </summary>
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                isLocked = value;
                OnPropertyChanged("IsLocked");
            }
        }

        /// <summary>
        /// Takes the camera sources from the frame's camera source list.
        /// </summary>
        public void UpdateCameraSourceList()
        {
            try
            {
                CamSourcesList.Clear();
                foreach (CamSrcItem item in SystemResources.Frame.ListCollection.CameraSourceList.ItemList)
                {
                    CamSourcesList.Add(item);
                }
                OnPropertyChanged("CamSourcesList");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
