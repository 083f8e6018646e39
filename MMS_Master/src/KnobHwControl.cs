using System;
using System.IO.Ports;
using System.Windows.Threading;
using CsLib;
using EMS.Interfaces.Pages;
using LogNut;

namespace MMS_Master
{
    /// <summary>
    /// The knob hardware of the menu, on the serial (COM) port kept in GvRegistry.KnobComPort
    /// (the main window finds the port before KnobHWInitialize). The hardware counts as available
    /// while that port is open; when it cannot be opened there is no knob hardware and the menu runs
    /// as a plain window. The events carry the knob turns and presses, the joystick presses and the
    /// temperature warnings ({heading, text}) to the window and the knob models.
    /// </summary>
    public class KnobHwControl
    {
        public delegate void KnobHwCtrlHandler(IKnobControl knobControl);
        public delegate void KnobHWTempStatusHandler(object[] msgs);
        public delegate void KnobPressHandler(int index);

        public event KnobHwCtrlHandler KnobHwCtrl;
        public event KnobHWTempStatusHandler KnobHWTempStatus;
        public event KnobPressHandler KnobPress;
        public event KnobPressHandler JoyPress;

        private static readonly object instanceLock = new object();
        private static KnobHwControl instance;

        private SerialPort _port;

        public static KnobHwControl Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new KnobHwControl();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// The dispatcher of the window the events are meant for.
        /// </summary>
        public Dispatcher DispatcherUIThread { get; set; }

        /// <summary>
        /// True on a PCU board, where the knob port is not looked up. Nothing here tells the
        /// boards apart, so it stays false.
        /// </summary>
        public bool IsPCU { get; private set; }

        /// <summary>
        /// Opens the knob port (the MCU variant, isMCU, uses the same port). A port that cannot be
        /// opened is logged and leaves the knob hardware unavailable.
        /// </summary>
        public void KnobHWInitialize(bool isMCU)
        {
            string portName = "COM" + GvRegistry.KnobComPort;
            try
            {
                SerialPort port = new SerialPort(portName);
                port.Open();
                _port = port;
                LogManager.Log(string.Format("Knob hardware on {0}", portName));
            }
            catch (Exception ex)
            {
                _port = null;
                LogManager.Log(string.Format("No knob hardware on {0}: {1}", portName, ex.Message));
            }
        }

        public bool KnobHWAvailable()
        {
            SerialPort port = _port;
            return port != null && port.IsOpen;
        }

        /// <summary>
        /// Closes the knob port when the menu shuts down.
        /// </summary>
        public void AbortKnobHWThread()
        {
            SerialPort port = _port;
            _port = null;
            if (port != null)
            {
                try
                {
                    port.Close();
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }
    }
}
