/*
 * Builds the per-ME keyer view models for the copy/swap page: each KeyerModelList is created for
 * one ME index and fills its Keyer collection with one KeyerModel per keyer. The list's selection
 * state (IsCurrentME, CurrentSelectedKeyerIndex) and each keyer's flags raise PropertyChanged only
 * when a value actually changes. A new list starts with keyer 0 as both the selected index and the
 * keyer flagged current.
 */
using System;
using System.Collections.ObjectModel;
using LogNut;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    ///     ViewModel for the ME and Keyers on the CopySwapBuses Page.
    /// </summary>
    public class KeyerModelList : PageModelBase
    {
        /// <summary>
        /// TOTAL_KEYER_COUNT caps the keyers built for any ME, and TOTAL_CHANNEL_COUNT is the lower
        /// cap used for ME index 5.
        /// </summary>
        public const int TOTAL_KEYER_COUNT = 14;
        public const int TOTAL_CHANNEL_COUNT = 8;
        /// <summary>
        ///     Storage for <see cref="IsCurrentME"/>
        /// </summary>
        private bool _isCurrentME;
        /// <summary>
        ///     Storage for <see cref="CurrentSelectedKeyerIndex"/>
        /// </summary>
        private int _currentSelectedKeyerIndex;

        public int MEIndex { get; private set; } 
      
        public bool IsCurrentME
        {
            get { return _isCurrentME; }
            set
            {
                // Returning early on an equal value keeps bindings from getting redundant change
                // notifications.
                if (_isCurrentME == value) return;
                _isCurrentME = value;
                OnPropertyChanged("IsCurrentME");
            }
        }
        public int CurrentSelectedKeyerIndex
        {
            get { return _currentSelectedKeyerIndex; }
            set
            {
                if (_currentSelectedKeyerIndex == value) return;
                _currentSelectedKeyerIndex = value;
                OnPropertyChanged("CurrentSelectedKeyerIndex");
            }
        }
        public ObservableCollection<KeyerModel> Keyer { get; private set; }

        public KeyerModelList(int meIndex)
        {
            try
            {
                MEIndex = meIndex;
                Keyer = new ObservableCollection<KeyerModel>();
                IsCurrentME = false;
                CurrentSelectedKeyerIndex = 0;
                for (int i = 0; i < TOTAL_KEYER_COUNT; i++)
                {
                    // ME index 5 stops at TOTAL_CHANNEL_COUNT: with meIndex 5 the loop adds keyers
                    // 0 to 7 and breaks at i = 8, while every other index gets keyers 0 to 13.
                    if (MEIndex == 5 && i >= TOTAL_CHANNEL_COUNT)
                    {
                        break;
                    }
                    Keyer.Add(new KeyerModel(meIndex, i));
                }

                // Keyer's private setter raises no notification itself, so it is raised here once
                // the collection is filled.
                OnPropertyChanged("Keyer");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // After logging, the exception is rethrown, so a caller never receives a partly
                // built list.
                throw;
            }
        }
    }

    public class KeyerModel : PageModelBase
    {
        /// <summary>
        /// Storage for <see cref="IsCurrentKeyer"/>
        /// </summary>
        private bool _isCurrentKeyer;

        /// <summary>
        /// Storage for <see cref="MEKeyerAvatarIsEnabled"/>
        /// </summary>
        private bool _meKeyerAvatarIsEnabled;

        public int MEIndex { get; private set; }

        public int KeyerIndex { get; private set; }

        public bool IsCurrentKeyer
        {
            get { return _isCurrentKeyer; }
            set
            {
                if (_isCurrentKeyer == value) return;
                _isCurrentKeyer = value;
                OnPropertyChanged("IsCurrentKeyer");
            }
        }

        public bool MEKeyerAvatarIsEnabled
        {
            get { return _meKeyerAvatarIsEnabled; }
            set
            {
                if (_meKeyerAvatarIsEnabled == value) return;
                _meKeyerAvatarIsEnabled = value;
                OnPropertyChanged("MEKeyerAvatarIsEnabled");
            }
        }

        public KeyerModel(int meIndex, int keyerIndex)
        {
            MEIndex = meIndex;
            KeyerIndex = keyerIndex;
            bool b;
            // Only keyer 0 starts flagged as current, which matches the list's initial
            // CurrentSelectedKeyerIndex of 0.
            if (keyerIndex == 0)
                b = true;
            else
                b = false;
            IsCurrentKeyer = b;
            // Every keyer starts with its avatar enabled.
            MEKeyerAvatarIsEnabled = true;
        }
    }
}
