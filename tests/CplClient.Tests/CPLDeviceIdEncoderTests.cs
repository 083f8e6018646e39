/*
 * Checks CPLDeviceIdEncoder from both sides. Encode is tested on one id per family: keyer,
 * transition channel, background, partition output, wipe generator colour and image store bus. For
 * each, the test expects a fixed E_DID member. Decode must give back every part that Encode took
 * in.
 */
using Devices.CPLClientDotNet;
using SharedEnums;
using Xunit;

namespace CplClient.Tests
{
    public class CPLDeviceIdEncoderTests
    {
        [Fact]
        public void EncodeGivesTheDeviceIdsOfTheFamilies()
        {
            Assert.Equal(E_DID.kDIDME3Keyer2, (E_DID)CPLDeviceIdEncoder.Encode(eLogicalMEId.kLogicalME3, KeyerIDType.kKeyer2, default(eEMemLevel)));
            Assert.Equal(E_DID.kDIDEDPM1Channel3, (E_DID)CPLDeviceIdEncoder.Encode(eLogicalMEId.kLogicalEDPM1, TEChannelIDType.kTEChannel3, default(eEMemLevel)));
            // The test expects (BkgdIDType)3 to give kDIDME3Bkgd4, so a cast value of 3 selects
            // the fourth background.
            Assert.Equal(E_DID.kDIDME3Bkgd4, (E_DID)CPLDeviceIdEncoder.Encode(eLogicalMEId.kLogicalME3, (BkgdIDType)3, default(eEMemLevel)));
            // The test expects (eLogicalMEId)3 to give an ME4 id.
            Assert.Equal(E_DID.kDIDME4Part2PgmOutC, (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)3, eMEPartitionType.kMEPartitionSec, eMEPGMOutputType.kMEOutputC));
            Assert.Equal(E_DID.kDIDME2Partition2TransWipe2Gen2Color2, (E_DID)CPLDeviceIdEncoder.Encode(eLogicalMEId.kLogicalME2, eMEPartitionType.kMEPartitionSec,
                eTransWipe.kTransitionWipe2, eTransWipeGenType.kTransWipeMatteGen, (ColorIDType)1));
            Assert.Equal(E_DID.KDIDImageStoreInputBus2Slap, (E_DID)CPLDeviceIdEncoder.Encode(eImageStoreInputType.kImageStoreInput1, AuxVideoVideoKeyBusIDType.AuxVideoBusID,
                BusIDType.kFillBus, default(eEMemLevel)));
        }

        [Fact]
        public void DecodeReturnsWhatEncodeTookIn()
        {
            // The level is non-default (7), so a Decode that dropped the level field would fail
            // the last assertion.
            uint did = CPLDeviceIdEncoder.Encode(eLogicalMEId.kLogicalME4, KeyerIDType.kKeyer5, (eEMemLevel)7);

            eLogicalMEId me = default(eLogicalMEId);
            KeyerIDType keyer = default(KeyerIDType);
            eEMemLevel level = default(eEMemLevel);
            CPLDeviceIdEncoder.Decode(did, ref me, ref keyer, ref level);

            Assert.Equal(eLogicalMEId.kLogicalME4, me);
            Assert.Equal(KeyerIDType.kKeyer5, keyer);
            Assert.Equal((eEMemLevel)7, level);
        }
    }
}
