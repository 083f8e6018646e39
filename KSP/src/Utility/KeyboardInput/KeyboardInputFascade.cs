/*
 * Wires a single OS proxy into a keyboard detector and an input observer for one window, and
 * re-raises the observer's key events as its own KeyPressed event. The host forwards window
 * messages, which go to the observer, and device-change codes, which go to the detector. Shutdown
 * only unregisters device notifications, which also makes the detector's polling loops stop.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace KSP.Utility.KeyboardInput
{
    public sealed class KeyboardInputFascade : IKeyboardInput, IKeyboardInputObserver, IKeyboardContainer
    {
        private IKeyboardOSProxy osProxy;
        private IKeyboardDetector keyboardDetector;
        private IKeyboardInputObserver keyboardInputObserver;

        public event DeviceEventHandler KeyPressed;

        public int DEVICE_CHANGE_EVENT_CODE { get { return (KeyboardDetector.DEVICE_CHANGE_EVENT_CODE); } }

        public Hashtable KeyboardHashtable
        {
            get { return keyboardDetector.KeyboardHashtable; }
        }

        /// <summary>
        /// The detector is built first, so if raw input registration fails its exception escapes
        /// before the observer is subscribed or device notifications are registered.
        /// </summary>
        internal KeyboardInputFascade(nint hwnd)
        {
            osProxy = new KeyboardOSProxy();
            keyboardDetector =
                new KeyboardDetector(osProxy, hwnd);
            keyboardInputObserver =
                new KeyboardInputObserver(osProxy, this);
            keyboardInputObserver.KeyPressed += HandleKeyPressed;
            keyboardDetector.RegisterWithOsForUSBDeviceNotification(hwnd);
        }

        /// <summary>
        /// Re-raised with the facade as the sender, so handlers see the facade rather than the
        /// observer; the event is dropped when no handler is attached.
        /// </summary>
        public void HandleKeyPressed(object sender, KeyControlEventArgs e)
        {
            // Fire off the event
            if (KeyPressed != null)
            {
                KeyPressed(this, e);
            }
        }

        public void ProcessMessage(Message message)
        {
          keyboardInputObserver.ProcessMessage(message);
        }

        /// <summary>
        /// The constructor has already registered once, so a later call registers again and
        /// replaces the detector's stored notification handle.
        /// </summary>
        public void RegisterUSBDeviceNotification(nint handle)
        {
            keyboardDetector.RegisterWithOsForUSBDeviceNotification(handle);
        }

        public void USBDeviceConnectionChangeOccured(int wParam)
        {
            keyboardDetector.USBDeviceConnectionChangeOccured(wParam);
        }

        public void Shutdown()
        {
            keyboardDetector.UnregisterWithOsForUSBDeviceNotification();
        }

    }
}
