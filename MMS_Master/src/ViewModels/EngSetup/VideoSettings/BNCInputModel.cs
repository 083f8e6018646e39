/*
 * Models the BNC video input buttons of the video settings screen and the label for the currently
 * chosen reference input. Each BNCInputModel holds a zero-based Index and picks its bottom margin
 * from the parent's hardware flags when built. SetValue writes that index, made one-based, to
 * either the reference input or the analyzer source in the system config, depending on the
 * parent's sync panel state, then closes the panel. VideoInput reads the reference input back from
 * the config and turns it into display text.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    public class BNCInputModel : FeatureBaseModel
    {
        private string name;
        private string boardPresent = "Present";
        private bool boardEnabled = true;
        private Thickness bncMargin;
        private Thickness bncMarginDefault = new Thickness(2, 0, 2, 5);

        /// <summary>
        /// Index thresholds at and above which every button gets the wider bottom margin: 160 on
        /// the Enchilada and default layouts, 64 on Schooner.
        /// </summary>
        private int startIndexModEnchiladaMustang = 160;
        private int startIndexModSchooner = 64;
        private int numInputsPerBoard32 = 32;
        private int numInputsPerBoard16 = 16;
        /// <summary>
        /// Buttons per grid row; the last row of each board is the board size minus this value
        /// onward.
        /// </summary>
        private int numCols = 8;

        /// <summary>
        /// Zero-based position of this input; stored config values are one-based, so they are
        /// compared and written as Index + 1.
        /// </summary>
        public int Index { get; private set; }

        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public string BoardPresent
        {
            get { return boardPresent; }
            set
            {
                if (boardPresent != value)
                {
                    boardPresent = value;
                    OnPropertyChanged("BoardPresent");
                }
            }
        }

        public bool BoardEnabled
        {
            get { return boardEnabled; }
            set
            {
                if (boardEnabled != value)
                {
                    boardEnabled = value;
                    OnPropertyChanged("BoardEnabled");
                }
            }
        }

        public Thickness BncMargin
        {
            get { return bncMargin; }
            set
            {
                if (bncMargin != value)
                {
                    bncMargin = value;
                    OnPropertyChanged("BncMargin");
                }
            }
        }

        /// <summary>
        /// The margin gives the last row of each board a 15-unit bottom gap, otherwise 5. On
        /// Enchilada and Schooner a board holds 32 inputs, so Index 56 (56 % 32 = 24) gets 15 and
        /// Index 10 gets 5. The default case uses 16 per board, so Index 12 gets 15. On Slapshot
        /// every button gets 15.
        /// </summary>
        public BNCInputModel(int index, VideoSettingsVM parent)
        {
            Index = index;
            qz = parent;

            if (parent.IsEnchilada)
            {
                if ((Index >= startIndexModEnchiladaMustang) || (Index >= (numInputsPerBoard32 - numCols) && (Index % numInputsPerBoard32 == 24 || Index % numInputsPerBoard32 == 25 || Index % numInputsPerBoard32 == 26 || Index % numInputsPerBoard32 == 27 || Index % numInputsPerBoard32 == 28 || Index % numInputsPerBoard32 == 29 || Index % numInputsPerBoard32 == 30 || Index % numInputsPerBoard32 == 31)))
                {
                    BncMargin = new Thickness(2, 0, 2, 15);
                }
                else
                {
                    BncMargin = new Thickness(2, 0, 2, 5);
                }
            }
            else if (parent.IsSchooner)
            {
                if ((Index >= startIndexModSchooner) || (Index >= (numInputsPerBoard32 - numCols) && (Index % numInputsPerBoard32 == 24 || Index % numInputsPerBoard32 == 25 || Index % numInputsPerBoard32 == 26 || Index % numInputsPerBoard32 == 27 || Index % numInputsPerBoard32 == 28 || Index % numInputsPerBoard32 == 29 || Index % numInputsPerBoard32 == 30 || Index % numInputsPerBoard32 == 31)))
                {
                    BncMargin = new Thickness(2, 0, 2, 15);
                }
                else
                {
                    BncMargin = new Thickness(2, 0, 2, 5);
                }
            }            
            else if (parent.IsSlapshot)
            {
                BncMargin = new Thickness(2, 0, 2, 15);
            }
            else
            {
                if ((Index >= startIndexModEnchiladaMustang) || (Index >= (numInputsPerBoard16 - numCols) && (Index % numInputsPerBoard16 == 8 || Index % numInputsPerBoard16 == 9 || Index % numInputsPerBoard16 == 10 || Index % numInputsPerBoard16 == 11 || Index % numInputsPerBoard16 == 12 || Index % numInputsPerBoard16 == 13 || Index % numInputsPerBoard16 == 14 || Index % numInputsPerBoard16 == 15)))
                {
                    BncMargin = new Thickness(2, 0, 2, 15);
                }
                else
                {
                    BncMargin = new Thickness(2, 0, 2, 5);
                }
            }
        }

        public override void SetValue()
        {
            if (qz.SyncPanel.VideoInput.IsChecked == true)
            {
                // The reference input number is one-based, so Index 0 stores 1.
                SystemResources.Frame.SystemConfig.ReferenceInputNumber.Property = Index + 1;
            }
            else
            {
                int numOfBnc1 = SystemResources.Frame.ResourceModel.NumberOfBNCs;

                // On these models, indexes past the BNC count are media ports rather than BNCs.
                // With 32 BNCs, Index 33 gives 1 above the MEDIAPORT1 enum value; Index 5 stays a
                // BNC and stores 6.
                if (qz.IsSlapshotMustangOrSalsa && Index >= numOfBnc1)
                {
                    SystemResources.Frame.SystemConfig.AnalyzerSourceInputNumber.Property = (ushort)((Index - SystemResources.Frame.ResourceModel.NumberOfBNCs) + Convert.ToInt16(SharedEnums.MediaPortInputs.MEDIAPORT1));
                }
                else
                {
                    SystemResources.Frame.SystemConfig.AnalyzerSourceInputNumber.Property = (ushort)(Index + 1);
                }
            }

            qz.SyncPanel.VideoInput.IsChecked = false;
            qz.BNCPanelVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// index is the one-based number from the config, so a value of 5 checks only the model
        /// whose Index is 4.
        /// </summary>
        public void UpdateValue(int index)
        {
            IsChecked = (index - 1 == Index);
        }

        public ICommand FeatureModelCmd
        {
            // Forwards the parent's command, so every button runs the same handler and passes
            // itself as the feature to act on.
            get { return qz.FeatureModelCmd; }
        }
    }

    /// <summary>
    /// Label for the reference input shown on the sync panel; it keeps the config's one-based
    /// number in Index.
    /// </summary>
    public class VideoInput : UIShared.ViewModel.ModelBase, IVideoInput
    {
        private VideoSettingsVM parent;
        private int index;
        private string text;
        private bool isEnabled;
        private bool isChecked;

        public int Index
        {
            get { return index; }
            set
            {
                if(index != value)
                {
                    index = value;
                    OnPropertyChanged("Index");
                }
            }
        }

        public string Text
        {
            get { return text; }
            set
            {
                if (text != value)
                {
                    text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public VideoInput(VideoSettingsVM parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Does nothing when the config holds no reference input, so the previous Index and Text
        /// remain.
        /// </summary>
        public void UpdateValue()
        {
            var inputFromConfig = SystemResources.Frame.SystemConfig.ReferenceInputNumber.Property;
            if (inputFromConfig != null)
            {
                Index = Convert.ToInt32(inputFromConfig);

                // Index is one-based here, so the strict > matches the >= test on zero-based
                // indexes in BNCInputModel.SetValue.
                if (parent.IsSlapshotMustangOrSalsa && Index > SystemResources.Frame.ResourceModel.NumberOfBNCs)
                {
                    // Numbers media ports from 501: with 32 BNCs, Index 33 gives 33 - 32 + 500 =
                    // 501 and the text "MP501".
                    int engNameNum = Index - SystemResources.Frame.ResourceModel.NumberOfBNCs + 501 - 1;
                    Text = string.Format("{0}{1}", "MP", engNameNum);
                }
                else
                {
                    Text = GetEngNameFromVideoInput(Index);
                }
            }
        }

        /// <summary>
        /// Returns "---" when no source uses this input. The first match wins, giving its name, or
        /// its ID when the name is null or empty.
        /// </summary>
        public string GetEngNameFromVideoInput(int videoInput)
        {
            var engname = "---";
            var EngSourceList = SystemResources.Frame.ListCollection.EngSourceList;
            // Holds the list's lock for the whole scan so the item list is not changed while it is
            // enumerated.
            using (EngSourceList.DataLock.AcquireLock())
            {
                foreach (var pad in EngSourceList.ItemList)
                {
                    if (pad.VideoInput == videoInput)
                    {
                        var displayText = pad.EngSourceName;
                        if (!string.IsNullOrEmpty(displayText))
                        {
                            engname = displayText;
                        }
                        else
                        {
                            engname = pad.EngSourceID.ToString();
                        }
                        break;
                    }
                }
            }

            return engname;
        }
    }
}
