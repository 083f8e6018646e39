using System;
using Devices.NewtonDotNet;

namespace Devices
{
    /// <summary>
    /// Newton provider class.
    /// </summary>
    public class NewtonProvider
    {
        private NewtonAdapter newtonAdapter;
        private static NewtonProvider instance;

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static NewtonProvider Instance
        {
            get
            {
                // Creation is locked so that concurrent first calls build a single provider and
                // load the native library only once.
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new NewtonProvider();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewtonProvider"/> class.
        /// </summary>
        protected NewtonProvider()
        {
            // The adapter is initialised once here, so every later call assumes the library
            // loaded; if it throws, no instance is stored and the next access tries again.
            newtonAdapter = new NewtonAdapter();
            newtonAdapter.InitNewtonDLL();
        }

        /// <summary>
        /// Sets the delegation.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="setup">The setup.</param>
        public void SetDelegation(int channel, int setup)
        {
            newtonAdapter.Delegate(channel, setup);
        }

        /// <summary>
        /// Gets the name of the channel.
        /// </summary>
        /// <returns></returns>
        public string GetChannelName()
        {
            return newtonAdapter.GetChannelName(); 
        }

        /// <summary>
        /// Gets the number of the channel.
        /// </summary>
        /// <returns></returns>
        public int GetChannelNumber()
        {
            return newtonAdapter.GetChannelNumber();
        }

        /// <summary>
        /// Gets the name of the setup.
        /// </summary>
        /// <returns></returns>
        public string GetSetupName()
        {
            return newtonAdapter.GetSetupName();
        }

        /// <summary>
        /// Gets the number of the setup.
        /// </summary>
        /// <returns></returns>
        public int GetSetupNumber()
        {
            return newtonAdapter.GetSetupNumber();
        }

        /// <summary>
        /// Gets the name of the module.
        /// </summary>
        /// <returns></returns>
        public string GetModuleName()
        {
            return newtonAdapter.GetModuleName();
        }

        /// <summary>
        /// Gets the name of the module frame.
        /// </summary>
        /// <returns></returns>
        public string GetModuleFrameName()
        {
            return newtonAdapter.GetModuleFrameName();
        }

        /// <summary>
        /// Gets the module IP address.
        /// </summary>
        /// <returns></returns>
        public string GetModuleIPAddress()
        {
            return newtonAdapter.GetModuleIPAddress();
        }

        /// <summary>
        /// Gets the name of the module slot.
        /// </summary>
        /// <returns></returns>
        public string GetModuleSlotName()
        {
            return newtonAdapter.GetModuleSlotName();
        }

        /// <summary>
        /// Gets the knob text.
        /// </summary>
        /// <param name="knobIndex">Index of the knob.</param>
        /// <returns></returns>
        public string GetKnobText(int knobIndex)
        {
            // Convert.ToByte throws OverflowException for indexes below 0 or above 255 instead of
            // wrapping.
            byte value = Convert.ToByte(knobIndex);
            return newtonAdapter.GetKnobText(value);
        }

        /// <summary>
        /// Gets the knob description.
        /// </summary>
        /// <param name="knobIndex">Index of the knob.</param>
        /// <returns></returns>
        public string GetKnobDescription(int knobIndex)
        {
            byte value = Convert.ToByte(knobIndex);
            return newtonAdapter.GetKnobDescription(value);
        }

        /// <summary>
        /// Gets the knob value.
        /// </summary>
        /// <param name="knobIndex">Index of the knob.</param>
        /// <returns></returns>
        public string GetKnobValue(int knobIndex)
        {
            byte value = Convert.ToByte(knobIndex);
            return newtonAdapter.GetKnobValue(value);
        }

        /// <summary>
        /// Gets the type of the knob.
        /// </summary>
        /// <param name="knobIndex">Index of the knob.</param>
        /// <returns></returns>
        public KnobType GetKnobType(int knobIndex)
        {
            byte value = Convert.ToByte(knobIndex);
            // Enum.ToObject does not validate, so a raw type code with no matching KnobType member
            // is returned unchanged as a number.
            return (KnobType)Enum.ToObject(typeof(KnobType), newtonAdapter.GetKnobType(value));
        }

        /// <summary>
        /// Gets the knob enum.
        /// </summary>
        /// <param name="knobIndex">Index of the knob.</param>
        /// <returns></returns>
        public string GetKnobEnum(int knobIndex)
        {
            byte value = Convert.ToByte(knobIndex);
            return newtonAdapter.GetKnobEnum(value);
        }

        /// <summary>
        /// Gets the knob connection status.
        /// </summary>
        /// <param name="knobIndex">Index of the knob.</param>
        /// <returns></returns>
        public KnobConnectionStatus GetKnobConnectionStatus(int knobIndex)
        {
            byte value = Convert.ToByte(knobIndex);
            return (KnobConnectionStatus)Enum.ToObject(typeof(KnobConnectionStatus), newtonAdapter.GetKnobConnectionStatus(value));
        }

        /// <summary>
        /// Sets the knob value.
        /// </summary>
        /// <param name="knobIndex">Index of the knob.</param>
        /// <param name="knobValue">The knob value.</param>
        public void SetKnobValue(int knobIndex, string knobValue)
        {
            byte value = Convert.ToByte(knobIndex);
            newtonAdapter.SetKnobValue(value, knobValue);
        }

        /// <summary>
        /// Rotates the knob.
        /// </summary>
        /// <param name="knobIndex">Index of the knob.</param>
        /// <param name="delta">The change.</param>
        public void RotateKnob(int knobIndex, int delta)
        {
            byte value = Convert.ToByte(knobIndex);
            // The adapter takes the delta first and the knob index second, unlike the order of
            // this method's own parameters.
            newtonAdapter.RotateKnob(delta, value);
        }

        /// <summary>
        /// Determines whether [has configuration changed].
        /// </summary>
        /// <returns></returns>
        public bool HasConfigChanged()
        {
            // Any nonzero result from the adapter reads as true.
            return Convert.ToBoolean(newtonAdapter.HasConfigChanged());
        }

        /// <summary>
        /// Static fields initialise before the first static member runs, so the lock object exists
        /// before Instance uses it.
        /// </summary>
        private static object locker = new object();
    }
}
