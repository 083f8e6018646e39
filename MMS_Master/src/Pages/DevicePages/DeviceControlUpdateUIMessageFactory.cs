/*
 * Builds a UI update message that carries a device control and a record-enable flag. Running the
 * message hands both values to the shared Devices_Control view model instance.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.DevicePages {
    public class DeviceControlUpdateUIMessageFactory {
        public UIUpdateMessage ExecuteRecordEnableMessage(Devices_Control control, bool enable) {
            return new ExecuteRecordEnableMessage() {
                TargetControl = control,
                bRecordEnable = enable
            };
        }
    }

    public class ExecuteRecordEnableMessage : UIUpdateMessage<Devices_Control> {
        public bool bRecordEnable {
            get;
            set;
        }

        /// <summary>
        /// The view model does the work here; this message only stores the control and the flag
        /// until this call.
        /// </summary>
        public override void UpdateUI() {
            ViewModels.Device.Devices_ControlVM.Instance.ExecuteRecordEnable(TargetControl, bRecordEnable);
        }
    }
}
