/*
 * Backs the camera-control acquire area with a list of camera view models that mirrors the frame's
 * camera source list, a selection of those cameras, and commands that write suite IDs back to that
 * list. When the source list raises ListReady, a message is queued on the UI updater, and
 * UpdateCameraSources later rebuilds the collection from a locked snapshot and reapplies the
 * current suite. Knob and keypad input pick the nearest acquirable camera by ID, select it and
 * raise RequestBringIntoView so the view can scroll to it. Each selection change re-raises
 * AreAllItemsSelected.
 */
using MMS_Master.CustomControls;
using System.Collections.Generic;
using System.Linq;
using UIShared.ViewModel;
using SharedEnums;
using System.Collections.ObjectModel;
using UIShared.UIUpdate;
using SwitcherMenuShared.Threading;
using Devices;
using System;
using MMS_Master.Localization;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class CameraControlModel : EngAcquireAreaViewModel, IKnobViewModelOwner
    {
        /// <summary>
        /// Built once in the constructor; it holds one UpdateCameraSourcesMessage pointing at this
        /// model, so every ListReady queues that same message object.
        /// </summary>
        private UIMessageFactory uiMessageFactory;

        public CameraControlModel()
        {
            Knobs = new KnobViewModel()
            {
                Title = LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/SourceOps/Camera/CameraSelect"),
            };
            uiMessageFactory = new UIMessageFactory(this);

            CameraResources = new ObservableCollection<CameraResourceViewModel>();
            OnResourcesChanged();

            SelectedItems = new SelectionCollection<CameraResourceViewModel>();
            // AreAllItemsSelected requires multi-selection mode, so switching the mode can flip
            // its value without any item changing.
            SelectedItems.IsMultipleSelectionSupportedChanged += new System.EventHandler(OnSelectedItemsIsMultipleSelectionSupportedChanged);
            // The handler only queues a UI message; the collection itself is rebuilt when
            // UIUpdater processes its queue and calls UpdateCameraSources.
            SystemResources.Frame.ListCollection.CameraSourceList.ListReady += OnCameraSourceListReady;
        }

        private void OnSelectedItemsIsMultipleSelectionSupportedChanged(object sender, System.EventArgs e)
        {
            OnSelectionChanged();
        }

        private void OnResourcesChanged()
        {
            OnPropertyChanged("CameraResources");
            OnSelectionChanged();
        }

        /// <summary>
        /// Acquirability depends on the current suite, so the new suite is pushed into every camera
        /// and the selection is cleared, because a camera selected under the old suite may no
        /// longer be acquirable.
        /// </summary>
        protected override void OnCurrentSuiteChanged()
        {
            CameraResources.ToList().ForEach(i => i.CurrentSuite = CurrentSuite);
            OnResourcesChanged();
            SelectedItems.Clear();
            OnSelectionChanged();
        }

        private void OnCameraSourceListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiMessageFactory.UpdateCameraSourcesMessage);
        }

        /// <summary>
        /// Reconciles by position: existing view models are reused and reassigned, new ones are
        /// appended, extras are removed from the end. For example, 3 existing and 5 items gives 3
        /// reassigned and 2 added; 5 existing and 3 items gives 3 reassigned and the last 2
        /// removed.
        /// </summary>
        public void UpdateCameraSources()
        {
            ListCameraSource list = SystemResources.Frame.ListCollection.CameraSourceList;
            // The data lock is held only while the source list is copied and applied.
            using (list.DataLock.AcquireLock())
            {
                List<ListCameraSource.CamSrcItem> items = list.ItemList.ToList();
                for (int i = 0; i < items.Count; ++i)
                {
                    CameraResourceViewModel camera;
                    if (i < CameraResources.Count)
                    {
                        camera = CameraResources[i];
                    }
                    else
                    {
                        camera = new CameraResourceViewModel();
                        CameraResources.Add(camera);
                    }
                    camera.AssignFrom(items[i]);
                }
                while (items.Count < CameraResources.Count)
                {
                    CameraResources.RemoveAt(CameraResources.Count - 1);
                }
            }
            // Runs after the lock is released so that newly added view models also receive
            // CurrentSuite, and the selection is reset against the fresh data.
            OnCurrentSuiteChanged();
        }

        private void OnSelectionChanged()
        {
            OnPropertyChanged("AreAllItemsSelected");
        }

        /// <summary>
        /// Cameras held by another suite are ignored, so a click cannot select them.
        /// </summary>
        public void ToggleSelection(CameraResourceViewModel resource)
        {
            if (resource.IsAcquirable)
            {
                SelectedItems.ToggleSelection(resource);
                OnSelectionChanged();
            }
        }

        /// <summary>
        /// Acts as a toggle: if every acquirable camera is already selected, the selection is
        /// cleared; otherwise all acquirable cameras are added.
        /// </summary>
        public void SelectAllOrNone()
        {
            if (AreAllItemsSelected)
            {
                SelectedItems.Clear();
            }
            else
            {
                SelectedItems.AddRange(CameraResources.ToList().FindAll(i => i.IsAcquirable));
            }
            OnSelectionChanged();
        }

        /// <summary>
        /// Searches only acquirable cameras, in collection order, and returns null when none match.
        /// With acquirable IDs 2, 5, 9 and a value of 6, a forward search returns 9 and a backward
        /// search, which runs over the reversed list, returns 5. A forward search for 10 returns
        /// null.
        /// </summary>
        private CameraResourceViewModel FindResource(int value, bool findForward)
        {
            var list = CameraResources.ToList().FindAll( i=> i.IsAcquirable );
            if( findForward)
            {
                return list.Find(i => i.CameraID >= value);
            }
            else
            {
                list.Reverse();
                return list.Find(i => i.CameraID <= value);
            }
        }

        /// <summary>
        /// The turn direction picks the search direction, and Knobs.Value is snapped to the camera
        /// that was found, so the next turn starts from a real camera ID. Nothing changes when no
        /// camera lies in that direction.
        /// </summary>
        public void SetKnobValue(int value, bool isIncreasing)
        {
            var lResource = FindResource(value, isIncreasing);
            if (lResource != null)
            {
                if (SelectedItems.IsMultipleSelectionSupported)
                {
                    SelectedItems.DelayToggleSelection(lResource);
                }
                else
                {
                    SelectedItems.Add(lResource);
                    OnSelectionChanged();
                }
                Knobs.Value = lResource.CameraID;
                OnRequestBringIntoView(lResource);
            }
        }

        /// <summary>
        /// The direction is inferred from the current knob value. With the knob at 5 and acquirable
        /// IDs 2, 5, 9, an entry of 7 searches forward and returns "9". An entry of 5 is not
        /// greater than 5, so it searches backward and returns "5". An empty string means that no
        /// camera matched.
        /// </summary>
        public string SetKeypadValue(int value)
        {
            string lCameraStr = string.Empty;
            var lResource = FindResource(value, Knobs.Value < value);
            if (lResource != null)
            {
                lCameraStr = lResource.CameraID.ToString();
                Knobs.Value = lResource.CameraID;

                SelectedItems.ToggleSelection(lResource, true);
                OnSelectionChanged();

                OnRequestBringIntoView(lResource);
            }
            return lCameraStr;
        }

        /// <summary>
        /// Raised by knob and keypad input with the camera to scroll to; the physical-resources
        /// view subscribes to it.
        /// </summary>
        public event System.EventHandler<UIShared.ViewModel.ModelBaseEventArgs<CameraResourceViewModel>> RequestBringIntoView;
        void OnRequestBringIntoView(CameraResourceViewModel resource)
        {
            if (RequestBringIntoView != null)
            {
                RequestBringIntoView(this, new UIShared.ViewModel.ModelBaseEventArgs<CameraResourceViewModel>() 
                { 
                    Model = resource
                });
            }
        }

        /// <summary>
        /// Writes the current suite's numeric ID against this camera in the shared source list. The
        /// view model itself is not changed here; its AssignedSuite is refreshed from the list by
        /// UpdateCameraSources.
        /// </summary>
        private void Acquire(CameraResourceViewModel resource)
        {
            ListCameraSource list = SystemResources.Frame.ListCollection.CameraSourceList;
            list.SetSuiteIDItem((int)CurrentSuite, resource.CameraID);
        }

        /// <summary>
        /// Writes SUITE_OFF for this camera, which frees it in the source list for any suite.
        /// </summary>
        private void Release(CameraResourceViewModel resource)
        {
            ListCameraSource list = SystemResources.Frame.ListCollection.CameraSourceList;
            list.SetSuiteIDItem((int)SuiteIDType.SUITE_OFF, resource.CameraID);
        }

        public void AcquireSelected()
        {
            foreach (var camera in SelectedItems)
            {
                Acquire(camera);
            }
        }

        public void ReleaseSelected()
        {
            foreach (var camera in SelectedItems)
            {
                Release(camera);
            }
        }

        /// <summary>
        /// Unlike ReleaseSelected, this releases every camera in the collection, including cameras
        /// held by other suites, which the selection paths in this class never add.
        /// </summary>
        public void ReleaseAll()
        {
            foreach (var camera in CameraResources)
            {
                Release(camera);
            }
        }

        public override string Name
        {
            get { return LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/EngSetup/Acquire/CameraControl"); }
        }

        public override EngAcquireArea AreaType
        {
            get { return EngAcquireArea.CameraControl; }
        }

        public ObservableCollection<CameraResourceViewModel> CameraResources { get; set;}

        public SelectionCollection<CameraResourceViewModel> SelectedItems { get; private set; }

        /// <summary>
        /// Compares counts, not membership. It is true only in multi-selection mode with a
        /// non-empty selection whose size equals the number of acquirable cameras. With 4
        /// acquirable cameras and 4 selected it is true; with no acquirable cameras it is false.
        /// </summary>
        public bool AreAllItemsSelected
        {
            get { return SelectedItems.IsMultipleSelectionSupported && SelectedItems.Count > 0 && (CameraResources.Where(i => i.IsAcquirable).Count() == SelectedItems.Count); }
        }

        #region UIMessageFactory

        public class UIMessageFactory : UIMessageFactory<CameraControlModel>
        {
            public UpdateCameraSourcesMessage UpdateCameraSourcesMessage { get; private set; }

            public UIMessageFactory(CameraControlModel viewModel)
                : base(viewModel)
            {
                UpdateCameraSourcesMessage = new UpdateCameraSourcesMessage()
                {
                    Model = Owner
                };
            }
        }

        /// <summary>
        /// Carries the model reference, so processing the message from the UI queue runs
        /// UpdateCameraSources on that model.
        /// </summary>
        public class UpdateCameraSourcesMessage : UIModelUpdateMessage<CameraControlModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateCameraSources();
            }
        }

        #endregion
    }
}
