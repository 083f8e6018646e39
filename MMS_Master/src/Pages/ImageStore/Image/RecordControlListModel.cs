/*
 * Builds one display entry for a record mode. The constructor turns the mode's enum value into a
 * localized label, shown as "- label -", and exposes it through Text, which notifies listeners
 * when it changes.
 */
using MMS_Master.Localization;
using System;
using System.Collections.Generic;

namespace MMS_Master.Pages.ImageStore.Image
{
    public class RecordControlListModel : FeatureBaseModel
    {
        /// <summary>
        /// Raises the "Text" notification only when the value actually changes.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                if (text != value)
                {
                    text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        public RecordModeTypeEnum Type { get; private set; }

        /// <summary>
        /// Indexed by the enum's integer value, so this order must match the enum's values.
        /// </summary>
        private List<string> RecordModeTypeTextList = new List<string>()
        {
            string.Format("- {0} -", LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/Normal")),
            string.Format("- {0} -", LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/Timed")),
            string.Format("- {0} -", LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/Loop")),
            string.Format("- {0} -", LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/DelayLine"))
        };

        private string text;

        public RecordControlListModel(RecordModeTypeEnum type)
        {
            Type = type;
            // A mode value outside 0 to 3 throws ArgumentOutOfRangeException here.
            Text = RecordModeTypeTextList[Convert.ToInt32(Type)];
        }
    }
}
