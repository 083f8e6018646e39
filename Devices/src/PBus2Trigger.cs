/*
 * Models a PBus2 trigger device that, when constructed, builds one child trigger-point device for
 * each trigger the resource model reports, giving each child its own encoded device id.
 * TestTrigger sends a test event for the parent device. Each child reads its trigger-point
 * property from its own state.
 */
using System.Collections.ObjectModel;
using Devices.CplParameters;
using SharedEnums;
using Devices.CPLClientDotNet;

namespace Devices
{
    public class PBus2Trigger : DeviceBase
    {
        private ObservableCollection<PBus2TriggerPoint> triggerPoints = null;

        public ObservableCollection<PBus2TriggerPoint> TriggerPoints
        {
            get { return triggerPoints; }
        }

        public PBus2Trigger(string Name, int id, E_DID DID)
            : base(Name, DID)
        {
            triggerPoints = new ObservableCollection<PBus2TriggerPoint>();
            // The count is read once, at construction. If it is zero, the collection stays empty.
            for (int i = 0; i < Frame.Instance.ResourceModel.NumberOfTrigger; i++)
            {
                // The id is one-based: id 1 maps to PBus2 number type 0. Index i is used directly
                // as the trigger value, at global level.
                E_DID did = (E_DID)((int)CPLDeviceIdEncoder.Encode((ePBus2NumberType)(id - 1), (ePBus2Trigger)i, eEMemLevel.eEMemLevel_GLOBAL));
                PBus2TriggerPoint trigger = new PBus2TriggerPoint(string.Format("PBus2TriggerPoint{0}", i), did);
                triggerPoints.Add(trigger);
            }
        }

        public void TestTrigger()
        {
            SendEvent(E_EID.eTest);
        }

        public class PBus2TriggerPoint : DeviceBase
        {

            public PBus2TriggerPoint(string Name, E_DID DID)
                : base(Name, DID)
            {
            }

            public IProperty TriggerPoint { get { return State[E_PID.ePBus2_TriggerPoint]; } }

        }
    }

}
