using System;
using System.Linq;
using CplClient;
using Devices;
using Devices.ResourceAcquisition;
using Devices.Tests;
using SharedEnums;
using SwitcherMenuShared.Utility;
using Xunit;

namespace MMS_Master.Tests
{
    /// <summary>
    /// The Acquire Resources page on the started model, over the frame stand-in. Its area view
    /// models hold WPF types (the page model's knob controls, the resources' Visibility) and cannot
    /// be made under Mono, so the test goes through what they stand on: the page model's
    /// subscription of the acquisition lists, the resource manager events the M/E configuration
    /// sends, and the M/E assignment list whose items the M/E rows show.
    /// </summary>
    [Collection("Frame")]
    public class EngAcquireTests
    {
        readonly FrameFixture fixture;

        public EngAcquireTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// A device ID as the resource manager's event data carries it (most significant byte
        /// first).
        /// </summary>
        static byte[] Bytes(E_DID did)
        {
            byte[] bytes = BitConverter.GetBytes((int)did);
            ByteHelper.SwapByteOrder(bytes);
            return bytes;
        }

        [Fact]
        public void AnMEAcquiredAndReleasedForASuiteReachesTheFrameAndShowsAsTheFrameReportsIt()
        {
            // ME1 and the first physical M/E, as MixEffectLogical/PhysicalResourceViewModel name them.
            E_DID logicalME1 = CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME1);
            E_DID physicalMEA1 = unchecked((E_DID)(int)0xA4010000);
            MixEffectAssignmentList mixEffects = fixture.OnUI(() =>
            {
                Frame.Instance.ResourceAcquisition.SubscribeAcquireResource();
                return Frame.Instance.ResourceAcquisition.MixEffects;
            });

            // Acquire: logical then physical ID; release: the logical ID alone.
            byte[] acquire = Bytes(logicalME1).Concat(Bytes(physicalMEA1)).ToArray();
            fixture.OnUI(() => CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageAcquireResource, E_DID.kDID_ResourceManager, acquire, (short)acquire.Length));
            string acquired = string.Format("SetEvent EID={0} DID=0x{1:X8} DATA={2}", (uint)E_EID.kEID_ResourceManageAcquireResource, (uint)E_DID.kDID_ResourceManager, BitConverter.ToString(acquire));
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(acquired)), fixture.ClientLog());

            // The frame reports the M/E acquired by suite 2 on the M/E assignment list.
            SuitePhysItem item = new SuitePhysItem { PhysicalDID = (uint)physicalMEA1, LogicalDID = (uint)logicalME1, AcquireState = (uint)SuiteIDType.Suite2 };
            FrameFixture.SetFrameListItem(FrameFixture.Port, mixEffects.LID, 1, mixEffects.DID, item);
            Assert.True(fixture.WaitForItem(mixEffects, i => i.LogicalDeviceID == logicalME1 && i.PhysicalDeviceID == physicalMEA1 && i.Suite == SuiteIDType.Suite2));

            byte[] release = Bytes(logicalME1);
            fixture.OnUI(() => CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageReleaseResource, E_DID.kDID_ResourceManager, release, (short)release.Length));
            string released = string.Format("SetEvent EID={0} DID=0x{1:X8} DATA={2}", (uint)E_EID.kEID_ResourceManageReleaseResource, (uint)E_DID.kDID_ResourceManager, BitConverter.ToString(release));
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(released)), fixture.ClientLog());

            // Released, the frame reports it free (no suite) under the same handle.
            FrameFixture.SetFrameListItem(FrameFixture.Port, mixEffects.LID, 1, mixEffects.DID, new SuitePhysItem { ItemHandle = item.ItemHandle, PhysicalDID = (uint)physicalMEA1, LogicalDID = (uint)logicalME1, AcquireState = (uint)SuiteIDType.None });
            Assert.True(fixture.WaitForItem(mixEffects, i => i.PhysicalDeviceID == physicalMEA1 && i.Suite == SuiteIDType.None));
        }
    }
}
