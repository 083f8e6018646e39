/*
 * Shows which source feeds the image store input and keeps the selection in the logical source
 * list in step with it. UpdateValue reads the first fill bus, and its front source becomes
 * SourceID. The display text is that source's name. When the bus is marked as an override, the
 * text is instead two names joined by a dash, with the second taken from a cut bus or a
 * second-video bus depending on the first input pair's video-key flag. Names come from
 * parent.LogicalSourceList by alias ID. UpdateLogicalSourceModel checks the list entries whose
 * alias ID equals SourceID. SetValue makes the model visible and checked and flags the parent to
 * update its input source.
 */
using System;
using Devices.ImageStore;
using SharedEnums;

namespace MMS_Master.Pages.ImageStore.Image
{
    public class InputSourceModel : ClipFeatureModel
    {
        private int sourceID;
        private string value1;
        /// <summary>
        /// Stays hidden until SetValue makes it visible.
        /// </summary>
        private System.Windows.Visibility visibility = System.Windows.Visibility.Hidden;

        public InputSourceModel(ImageStore_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public string Value1
        {
            set
            {
                if (value1 != value)
                {
                    value1 = value;
                    OnPropertyChanged("Value1");
                }
            }

            get { return value1; }
        }

        public System.Windows.Visibility Visibility
        {
            set
            {
                if (visibility != value)
                {
                    visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
            get { return visibility; }
        }

        public int SourceID
        {
            set
            {
                if (sourceID != value)
                {
                    sourceID = value;
                    OnPropertyChanged("SourceID");
                }
            }
            get { return sourceID; }
        }

        public override void UpdateValue()
        {
            string sourceName = string.Empty;
            // If either validity check fails, the text becomes empty, but the logical list is
            // still re-synced against the previous SourceID.
            if (IsValidImageStoreInput && IsValidImageStoreOuput)
            {
                ImageStoreInputBus topBus = SystemResources.Frame.ImageStore.ImageStoreInputBusList.FillBusList[0];

                UpdateSourceID(topBus.BusSourceFront);

                // A null override property counts as false.
                bool isVideoKey = GetBooleanFromProperty(topBus.IsXptOverride);

                if (isVideoKey)
                {
                    ImageStoreInputBus evenBus = topBus;
                    // Index 0 always resolves to input pair 0.
                    ImageStoreInputBus oddBus = GetEvenProcessInputBus(0);

                    if (evenBus != null && oddBus != null)
                    {
                        // An alias with no matching logical source contributes an empty name, so
                        // one side of the dash can be blank.
                        sourceName = String.Format("{0}-{1}", GetSourceName(evenBus.BusSourceFront), GetSourceName(oddBus.BusSourceFront));
                    }
                }
                else
                {
                    sourceName = GetSourceName(topBus.BusSourceFront);
                }
            }
            Value1 = sourceName;
            UpdateLogicalSourceModel();
        }

        private ImageStoreInputBus GetEvenProcessInputBus(int index)
        {
            ImageStoreInputBus processInputBus = null;
            // Two bus indices share a pair: 0 and 1 map to pair 0, and 2 and 3 map to pair 1.
            int pairIndex = index / 2;

            // A video-key pair takes its second bus from the cut list, and any other pair takes it
            // from the second-video list.
            processInputBus = GetBooleanFromProperty(SystemResources.Frame.StillStoreInputPairs[pairIndex].IsVideoKey) ? GetCutInputBus(pairIndex) : GetSecondVideoBus(pairIndex);

            return processInputBus;
        }

        /// <summary>
        /// Only pairs 0 to 2 map to a bus. Any other index returns null, and UpdateValue then
        /// leaves the text empty.
        /// </summary>
        public ImageStoreInputBus GetCutInputBus(int index)
        {
            switch (index)
            {
                case 0: return SystemResources.Frame.ImageStore.ImageStoreInputBusList.CutBusList[0];
                case 1: return SystemResources.Frame.ImageStore.ImageStoreInputBusList.CutBusList[1];
                case 2: return SystemResources.Frame.ImageStore.ImageStoreInputBusList.CutBusList[2];
                default: return null;
            }
        }

        public ImageStoreInputBus GetSecondVideoBus(int index)
        {
            switch (index)
            {
                case 0: return SystemResources.Frame.ImageStore.ImageStoreInputBusList.SecondVideoBusList[0];
                case 1: return SystemResources.Frame.ImageStore.ImageStoreInputBusList.SecondVideoBusList[1];
                case 2: return SystemResources.Frame.ImageStore.ImageStoreInputBusList.SecondVideoBusList[2];
                default: return null;
            }
        }

        public override void SetValue()
        {
            Visibility = System.Windows.Visibility.Visible;
            IsChecked = true;
            UpdateLogicalSourceModel();

            // Raising the parent flag comes after the local state and list selection are already
            // updated.
            parent.IsUpdateInputSource = true;
        }

        private void UpdateLogicalSourceModel()
        {
            foreach (LogicalSourceModel logicalSource in parent.LogicalSourceList)
            {
                // Every entry is rewritten: those whose alias ID equals SourceID are checked and
                // all others are unchecked.
                logicalSource.IsChecked = logicalSource.SourceAliasID == SourceID;
            }
        }

        #region Private Method
        private string GetSourceName(Devices.IProperty prop)
        {
            if (prop.Property != null)
            {
                int sourceAliasID = Convert.ToInt32(prop.Property);
                LogicalSourceModel sourceModel = parent.LogicalSourceList.Find(a => a.SourceAliasID == sourceAliasID);
                if (sourceModel != null)
                {
                    return sourceModel.Name;
                }
            }
            // Returned both for a null property and for an alias ID with no matching logical
            // source.
            return string.Empty;
        }

        private void UpdateSourceID(Devices.IProperty prop)
        {
            if (prop.Property != null)
            {
                // A null value leaves SourceID unchanged.
                SourceID = Convert.ToInt32(prop.Property);
            }
        }

        public bool GetBooleanFromProperty(Devices.IProperty prop)
        {
            bool updateValue = false;
            if (prop.Property != null)
            {
                // A null property yields false.
                updateValue = Convert.ToBoolean(prop.Property);
            }
            return updateValue;
        }
        #endregion
    }
}
