/*
 * Presents one physical keyer pair as a resource row. It converts between device IDs and one-based
 * indices, and turns those indices into display names. The keyer pair is fixed at construction
 * from an integer cast to the enum. AssignFrom copies an assignment item through the base class,
 * then derives both indices from the low byte of the item's device IDs.
 * ConvertIndexToPhysicalDeviceID does the reverse for physical IDs, under a fixed high-byte
 * prefix.
 */
namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class KeyerPairPhysicalResourceViewModel : PhysicalResourceViewModel
    {
        private SharedEnums.ePhysicalKeyerPair keyerPair;

        public KeyerPairPhysicalResourceViewModel(int keyerPairIndex)
        {
            // Any integer is accepted here. A value matching no listed member makes
            // FormatPhysicalName return "Keyer Pair " with nothing after it.
            keyerPair = (SharedEnums.ePhysicalKeyerPair)keyerPairIndex;
        }

        public override string DeviceType
        {
            get { return "Keyer"; }
        }

        public override void AssignFrom(Devices.ResourceAcquisition.PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            LogicalIndex = ConvertDeviceIDToIndex(item.LogicalDeviceID);
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        private int ConvertDeviceIDToIndex(SharedEnums.E_DID deviceID)
        {
            // Keeps only the low byte and shifts it to one-based. For example, an ID whose low
            // byte is 0x02 gives index 3, so indices run from 1 to 256.
            return ((int)deviceID & 0xFF) + 1;
        }

        protected override SharedEnums.E_DID ConvertIndexToPhysicalDeviceID(int index)
        {
            // Reverse of ConvertDeviceIDToIndex for physical IDs: index 3 gives 0xB7000002. Index
            // 0 would give -1, which sets every bit.
            return (SharedEnums.E_DID)(unchecked((int)0xB7000000) | (index - 1));
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            string name = "";
            // Index 6 and any value outside 1 to 11 have no case, so they return an empty string.
            // Index 4 maps to "PGM", which sits between "ME 3" and "ME 4".
            switch (logicalIndex)
            {
                case 1:
                    name = "ME 1";
                    break;
                case 2:
                    name = "ME 2";
                    break;
                case 3:
                    name = "ME 3";
                    break;
                case 4:
                    name = "PGM";
                    break;
                case 5:
                    name = "ME 4";
                    break;
                case 7:
                    name = "MV 1";
                    break;
                case 8:
                    name = "MV 2";
                    break;
                case 9:
                    name = "MV 3";
                    break;
                case 10:
                    name = "MV 4";
                    break;
                case 11:
                    name = "eDPM";
                    break;
            }
            return name;
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            string name = "";
            // Chooses by the pair fixed in the constructor; the deviceType and physicalIndex
            // arguments are not read.
            switch (keyerPair)
            {
                case SharedEnums.ePhysicalKeyerPair.A3_1:
                    name = "A3.1";
                    break;
                case SharedEnums.ePhysicalKeyerPair.A3_2:
                    name = "A3.2";
                    break;
                case SharedEnums.ePhysicalKeyerPair.A3_3:
                    name = "A3.3";
                    break;
                case SharedEnums.ePhysicalKeyerPair.B3_1:
                    name = "B3.1";
                    break;
                case SharedEnums.ePhysicalKeyerPair.B3_2:
                    name = "B3.2";
                    break;
                case SharedEnums.ePhysicalKeyerPair.B3_3:
                    name = "B3.3";
                    break;
                case SharedEnums.ePhysicalKeyerPair.C3_1:
                    name = "C3.1";
                    break;
                case SharedEnums.ePhysicalKeyerPair.C3_2:
                    name = "C3.2";
                    break;
                case SharedEnums.ePhysicalKeyerPair.C3_3:
                    name = "C3.3";
                    break;
            }
            return "Keyer Pair " + name;
        }
    }
}
