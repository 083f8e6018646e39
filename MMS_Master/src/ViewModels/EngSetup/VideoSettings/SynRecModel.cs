/*
 * Represents one selectable sync reference option, holding the reference type it stands for.
 * SetValue writes that type to the frame's ReferenceInput setting. UpdateValue reads the setting
 * back and checks this option when the frame's type is in the same family (analog, digital or PTP)
 * as its own. DisplayWarningMessage shows a localized sync-type warning through the parent and
 * passes its result back.
 */
using System;
using UIShared.ViewModel;
using MMS_Master.Pages.EngSetup;
using MMS_Master.Localization;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    public class SynRecModel : FeatureBaseModel
    {
        public bool IsDigitalSignal(SharedEnums.eReferenceInputType signalType)
        {
            // Dual and single sync both count as digital, so one option covers both variants.
            return signalType == SharedEnums.eReferenceInputType.REFERENCE_INPUT_TYPE_AUTO_DUAL_SYNC_DIGITAL ||
                            signalType == SharedEnums.eReferenceInputType.REFERENCE_INPUT_TYPE_AUTO_SINGLE_SYNC_DIGITAL;
        }

        public bool IsAnalogSignal(SharedEnums.eReferenceInputType signalType)
        {
            return signalType == SharedEnums.eReferenceInputType.REFERENCE_INPUT_TYPE_AUTO_DUAL_SYNC_ANALOG ||
                            signalType == SharedEnums.eReferenceInputType.REFERENCE_INPUT_TYPE_AUTO_SINGLE_SYNC_ANALOG;
        }

        public bool IsPTPSignal(SharedEnums.eReferenceInputType signalType)
        {
            return signalType == SharedEnums.eReferenceInputType.REFERENCE_INPUT_TYPE_PTP_AUTO_SINGLE_SYNC;
        }
        public SharedEnums.eReferenceInputType Type { get; private set; }

        #region Strategy Pattern implementation

        interface IStrategy
        {
            bool DisplayWarningMessage(SynRecModel model);
            void UpdateValue(SynRecModel model, SharedEnums.eReferenceInputType inputType);
        }

        class SynRecModel_Enchilada : IStrategy
        {
            public bool DisplayWarningMessage(SynRecModel model)
            {
                string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/VideoSettings/SyncTypeWarningMsg").InnerText;
                return model.parent.DisplayWarningMessage(message);
            }

            public void UpdateValue(SynRecModel model, SharedEnums.eReferenceInputType inputType)
            {
                // For example, an option of type AUTO_SINGLE_SYNC_ANALOG becomes checked when the
                // frame reports AUTO_DUAL_SYNC_ANALOG, because both are analog.
                if (model.IsAnalogSignal(model.Type))
                {
                    model.IsChecked = model.IsAnalogSignal(inputType);
                }
                else if (model.IsDigitalSignal(model.Type))
                {
                    model.IsChecked = model.IsDigitalSignal(inputType);
                }
                else
                {
                    // Any option type that is neither analog nor digital, including the PTP type,
                    // is matched only against the PTP input type.
                    model.IsChecked = model.IsPTPSignal(inputType);
                }

                // The sync rate text field depends on the selected sync
                // reference, so it is refreshed whenever the selection updates.
                model.parent.SyncPanel.SyncRateField.Update();
            }
        }
        #endregion
        
        private VideoSettingsVM parent;
        private IStrategy _strategy = new SynRecModel_Enchilada();
        public SynRecModel(SharedEnums.eReferenceInputType type, VideoSettingsVM parent)
        {
            Type = type;
            this.parent = parent;
        }

        public override bool DisplayWarningMessage()
        {
            return _strategy.DisplayWarningMessage(this);
        }

        public override void SetValue()
        {
            // The setting takes a short, so the enum value is cast to its numeric form.
            SystemResources.Frame.SystemConfig.ReferenceInput.Property = (short)Type;
        }

        public void UpdateValue()
        {
            var value = SystemResources.Frame.SystemConfig.ReferenceInput.Property;
            // A null reading leaves IsChecked as it was.
            if (value != null)
            {
                // Enum.Parse accepts the text form of either a member name or a number, so the
                // setting's raw value converts whichever way it is stored.
                var inputType = (SharedEnums.eReferenceInputType)Enum.Parse(typeof(SharedEnums.eReferenceInputType), value.ToString());
                _strategy.UpdateValue(this, inputType);
            }
        }
    }
}
