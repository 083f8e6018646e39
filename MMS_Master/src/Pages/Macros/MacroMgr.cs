using System;
using System.Collections.ObjectModel;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// The macro the macro pages work on: its register number, name, panel name, comment and
    /// lines, and the frame rate its durations and timecodes are read in. One shared instance is
    /// served by Instance.
    /// </summary>
    public class MacroMgr
    {
        private static MacroMgr instance;

        protected MacroMgr()
        {
            MacroLines = new ObservableCollection<MacroLineMgr>();
        }

        public static MacroMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MacroMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// Register number of the macro, as text; empty when none is chosen.
        /// </summary>
        public string MacroNum { get; set; }

        public string MacroName { get; set; }

        public string PanelName { get; set; }

        public string MacroComment { get; set; }

        /// <summary>
        /// The parsed lines of the macro; line N is MacroLines[N - 1].
        /// </summary>
        public ObservableCollection<MacroLineMgr> MacroLines { get; private set; }

        /// <summary>
        /// The switcher's video frame rate.
        /// </summary>
        public eVideoFrameRate FrameRate
        {
            get
            {
                object rate = SystemResources.Frame.SystemSwitcher.VideoFrameRate.Property;
                if (rate == null)
                {
                    return default(eVideoFrameRate);
                }
                return (eVideoFrameRate)Enum.ToObject(typeof(eVideoFrameRate), rate);
            }
        }

        /// <summary>
        /// True when the component describes a parameter (PID).
        /// </summary>
        public bool IsPIDInfoType(IComponent component)
        {
            return component is PidInfo;
        }
    }
}
