/*
 * Holds the bindable state of the keyer frame store page: fill and cut sources, preview push, show
 * key, page cut and fill validity, and whether the ME/keyer avatar is enabled. Each property
 * setter raises OnPropertyChanged only when the value actually changes. UpdateKeyer turns a keyer
 * index into an ME and key pair through CPLHelper, refreshes the avatar flag, and then copies
 * device values from SystemResources.Frame into the properties. It copies them only when that pair
 * is the master keyer. UpdateME refreshes only the avatar flag, for the master keyer index. A
 * shared instance is reachable through Instance.
 */
using System;
using Devices;
using UIShared;
using SharedEnums;

namespace MMS_Master.Pages
{
    public class KeyerFrameStore_ViewModel : PageModelBase
    {
        #region Private fields

        private bool mEKeyerAvatarIsEnabled;

        private E_KeyStoreLoadFillCut selectedVideoSource;
        private E_KeyStoreLoadFillCut selectedCutOutSource;

        private bool isPushedToPreview;
        private bool isShowKey;

        private bool isPage1CutEnabled;
        private bool isPage2CutEnabled;
        private bool isPage1FillEnabled;
        private bool isPage2FillEnabled;

        #endregion Private fields

        /// <summary>
        /// Every constructor call overwrites this field, so Instance returns whichever object was
        /// built last.
        /// </summary>
        private static KeyerFrameStore_ViewModel _instance;

        private static readonly object syncLock = new object();

        public bool MEKeyerAvatarIsEnabled
        {
            get { return this.mEKeyerAvatarIsEnabled; }
            set
            {
                if (this.mEKeyerAvatarIsEnabled != value)
                {
                    this.mEKeyerAvatarIsEnabled = value;
                    this.OnPropertyChanged("MEKeyerAvatarIsEnabled");
                }
            }
        }

        public E_KeyStoreLoadFillCut SelectedVideoSource
        {
            get { return this.selectedVideoSource; }
            set
            {
                if (this.selectedVideoSource != value)
                {
                    this.selectedVideoSource = value;
                    this.OnPropertyChanged("SelectedVideoSource");
                }
            }
        }

        public E_KeyStoreLoadFillCut SelectedCutOutSource
        {
            get { return this.selectedCutOutSource; }
            set
            {
                if (this.selectedCutOutSource != value)
                {
                    this.selectedCutOutSource = value;
                    this.OnPropertyChanged("SelectedCutOutSource");
                }
            }
        }

        public bool IsPushedToPreview
        {
            get
            {
                return this.isPushedToPreview;
            }
            set
            {
                if (this.isPushedToPreview != value)
                {
                    this.isPushedToPreview = value;
                    this.OnPropertyChanged("IsPushedToPreview");
                }
            }
        }

        public bool IsShowKey
        {
            get { return this.isShowKey; }
            set
            {
                if (this.isShowKey != value)
                {
                    this.isShowKey = value;
                    this.OnPropertyChanged("IsShowKey");
                }
            }
        }

        public bool IsPage1CutEnabled
        {
            get { return this.isPage1CutEnabled; }
            set
            {
                if (this.isPage1CutEnabled != value)
                {
                    this.isPage1CutEnabled = value;
                    this.OnPropertyChanged("IsPage1CutEnabled");
                }
            }
        }
        public bool IsPage2CutEnabled
        {
            get { return this.isPage2CutEnabled; }
            set
            {
                if (this.isPage2CutEnabled != value)
                {
                    this.isPage2CutEnabled = value;
                    this.OnPropertyChanged("IsPage2CutEnabled");
                }
            }
        }

        public bool IsPage1FillEnabled
        {
            get { return this.isPage1FillEnabled; }
            set
            {
                if (this.isPage1FillEnabled != value)
                {
                    this.isPage1FillEnabled = value;
                    this.OnPropertyChanged("IsPage1FillEnabled");
                }
            }
        }
        public bool IsPage2FillEnabled
        {
            get { return this.isPage2FillEnabled; }
            set
            {
                if (this.isPage2FillEnabled != value)
                {
                    this.isPage2FillEnabled = value;
                    this.OnPropertyChanged("IsPage2FillEnabled");
                }
            }
        }

        /// <summary>
        /// Registering itself here means an instance created directly, not through Instance,
        /// becomes the shared one.
        /// </summary>
        public KeyerFrameStore_ViewModel()
        {
            _instance = this;
        }

        public static KeyerFrameStore_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    // When _instance is null the new object is created under the lock; its
                    // constructor assigns _instance as well, so the assignment here stores the
                    // same reference.
                    return (KeyerFrameStore_ViewModel._instance != null) ? KeyerFrameStore_ViewModel._instance : (KeyerFrameStore_ViewModel._instance = new KeyerFrameStore_ViewModel());
                }
            }
        }

        public void UpdateKeyer(int KeyerIndex)
        {
            int me, key;
            // Enum.Parse on a numeric string takes it as the underlying value, so keyer index 5
            // becomes E_DID value 5. GetKeyerID then yields the ME and key positions used to index
            // SystemResources.Frame.ME.
            Devices.CPLHelper.GetKeyerID((SharedEnums.E_DID)Enum.Parse(typeof(SharedEnums.E_DID), KeyerIndex.ToString()), out me, out key, true);

            // The avatar flag is refreshed before the master check, but
            // UpdateMEKeyerAvatarIsEnabled itself changes it only when no master keyer exists or
            // this pair is the master.
            UpdateMEKeyerAvatarIsEnabled(me, key);

            // For any keyer other than the master, the source, preview and page properties keep
            // their previous values.
            if (ME_KeyerStatusCollection.Instance.IsMasterKeyer(me, key))
            {
                // Each device value is copied only when it is non-null, so a value not yet
                // reported leaves the property as it was.
                if (SystemResources.Frame.ME[me].Keyers[key].KeyStore.FillSelection.Property != null)
                {
                    // The device value's string form must match a name or numeric value of
                    // E_KeyStoreLoadFillCut, or Enum.Parse throws.
                    this.SelectedVideoSource = (E_KeyStoreLoadFillCut)Enum.Parse(typeof(E_KeyStoreLoadFillCut),
                       ( SystemResources.Frame.ME[me].Keyers[key].KeyStore.FillSelection.Property).ToString() );
                }

                if( SystemResources.Frame.ME[me].Keyers[key].KeyStore.CutSelection.Property != null)
                {
                    this.SelectedCutOutSource = (E_KeyStoreLoadFillCut)Enum.Parse(typeof(E_KeyStoreLoadFillCut),
                       SystemResources.Frame.ME[me].Keyers[key].KeyStore.CutSelection.Property.ToString());
                }

                if (SystemResources.Frame.ME[me].Keyers[key].PreviewHoldToPrevieEnable.Property != null)
                {
                    // The unboxing cast requires the stored property to be a boxed bool.
                    this.IsPushedToPreview = (bool)SystemResources.Frame.ME[me].Keyers[key].PreviewHoldToPrevieEnable.Property;
                }

                if (SystemResources.Frame.ME[me].Keyers[key].NonKeyframableStateShowKeyEnable.Property != null)
                {
                    this.IsShowKey = (bool)SystemResources.Frame.ME[me].Keyers[key].NonKeyframableStateShowKeyEnable.Property;
                }

                if( SystemResources.Frame.ME[me].Keyers[key].KeyStore.Page1CutValid.Property != null)
                {
                    this.IsPage1CutEnabled = (bool)SystemResources.Frame.ME[me].Keyers[key].KeyStore.Page1CutValid.Property;
                }

                if( SystemResources.Frame.ME[me].Keyers[key].KeyStore.Page2CutValid.Property != null )
                { 
                    this.IsPage2CutEnabled = (bool)SystemResources.Frame.ME[me].Keyers[key].KeyStore.Page2CutValid.Property;
                }

                if( SystemResources.Frame.ME[me].Keyers[key].KeyStore.Page1FillValid.Property != null  )
                {
                    this.IsPage1FillEnabled = (bool)SystemResources.Frame.ME[me].Keyers[key].KeyStore.Page1FillValid.Property;
                }

                if( SystemResources.Frame.ME[me].Keyers[key].KeyStore.Page2FillValid.Property != null  )
                { 
                    this.IsPage2FillEnabled = (bool)SystemResources.Frame.ME[me].Keyers[key].KeyStore.Page2FillValid.Property;
                }
            }
        }

        public void UpdateME(int meIndex)
        {
            int me;
            Devices.CPLHelper.GetMEID((SharedEnums.E_DID)Enum.Parse(typeof(SharedEnums.E_DID), meIndex.ToString()), out me, true);
            // Passing MasterKeyerIndex as the key means the avatar flag is recomputed only when
            // IsMasterKeyer accepts that key for this ME.
            UpdateMEKeyerAvatarIsEnabled(me, ME_KeyerStatusCollection.Instance.MasterKeyerIndex);
        }

        /// <summary>
        /// If there is no master keyer, the flag is false. For the master keyer, it is false when
        /// both avatar values are present and either equals 1, and true otherwise. For any other
        /// keyer it is left unchanged.
        /// </summary>
        private void UpdateMEKeyerAvatarIsEnabled(int me, int key)
        {
            if (ME_KeyerStatusCollection.Instance.MasterIKeyer == null)
            {
                this.MEKeyerAvatarIsEnabled = false;
                return;
            }

            if (ME_KeyerStatusCollection.Instance.IsMasterKeyer(me, key))
            {
                var meAvt = SystemResources.Frame.ME[me].MEAvatar as Devices.CplParameters.DeviceProperty;
                var keyAvt = SystemResources.Frame.ME[me].Keyers[key].KeyerAvatar as Devices.CplParameters.DeviceProperty;
                if (meAvt.Property != null && keyAvt.Property != null)
                {
                    // For example, ME avatar 1 with keyer avatar 0 gives false, and both 0 gives
                    // true. If either property is null, the check is skipped and the flag becomes
                    // true.
                    var meAvtvalue = Convert.ToInt16(meAvt.Property);
                    var keyAvtValue = Convert.ToInt16(keyAvt.Property);
                    if ((meAvtvalue == 1) || (keyAvtValue == 1))
                    {
                        this.MEKeyerAvatarIsEnabled = false;
                        return;
                    }
                }
                this.MEKeyerAvatarIsEnabled = true;
            }
        }
    }
}
