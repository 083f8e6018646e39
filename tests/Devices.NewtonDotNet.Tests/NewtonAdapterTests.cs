/*
 * Drives NewtonAdapter through its knob calls: reading a knob's label and value, turning the knob,
 * setting a value, and delegating to another channel and setup. After a delegation the change
 * flag, the channel and setup numbers and the channel name all follow the new choice, and an
 * unused knob reads as not connected.
 */
using Devices.NewtonDotNet;
using Xunit;

namespace Devices.NewtonDotNet.Tests
{
    /// <summary>
    /// The knob module through NewtonAdapter, called as NewtonProvider calls it. The module's state
    /// is one per process, so every test starts with InitNewtonDLL and they run in order.
    /// </summary>
    public class NewtonAdapterTests
    {
        /// <summary>
        /// These are the values GetKnobConnectionStatus returns for a knob with a parameter and for
        /// one without.
        /// </summary>
        private const int Connected = 1;
        private const int NotConnected = 0;

        [Fact]
        public void RotatingAKnobChangesTheValueItReads()
        {
            NewtonAdapter adapter = new NewtonAdapter();
            adapter.InitNewtonDLL();
            Assert.Equal(Connected, adapter.GetKnobConnectionStatus(0));
            Assert.Equal("Gain", adapter.GetKnobText(0));
            string before = adapter.GetKnobValue(0);

            // The adapter takes the step count before the knob index, the reverse of
            // NewtonProvider.RotateKnob.
            adapter.RotateKnob(-3, 0);

            // Three steps down lower the Gain value by 1.5, which is 0.5 per step.
            Assert.Equal(double.Parse(before) - 1.5, double.Parse(adapter.GetKnobValue(0)));
        }

        [Fact]
        public void SetKnobValueIsReadBack()
        {
            NewtonAdapter adapter = new NewtonAdapter();
            adapter.InitNewtonDLL();

            adapter.SetKnobValue(1, "-2.5");

            Assert.Equal("-2.5", adapter.GetKnobValue(1));
        }

        [Fact]
        public void DelegationIsNoticedAndShowsTheNewChannelAndSetup()
        {
            NewtonAdapter adapter = new NewtonAdapter();
            adapter.InitNewtonDLL();
            // The flag is read once and the result discarded before delegating, so the nonzero
            // result below is credited to this delegation.
            adapter.HasConfigChanged();

            adapter.Delegate(3, 2);

            Assert.NotEqual(0, adapter.HasConfigChanged());
            Assert.Equal(3, adapter.GetChannelNumber());
            Assert.Equal(2, adapter.GetSetupNumber());
            Assert.Equal("Channel 3", adapter.GetChannelName());
        }

        [Fact]
        public void AKnobWithNoParameterReportsNotConnected()
        {
            NewtonAdapter adapter = new NewtonAdapter();
            adapter.InitNewtonDLL();
            adapter.Delegate(1, 2);

            // On channel 1, setup 2, knob 3 has no parameter: its status is 0 and its value is
            // empty.
            Assert.Equal(NotConnected, adapter.GetKnobConnectionStatus(3));
            Assert.Equal(string.Empty, adapter.GetKnobValue(3));
        }
    }
}
