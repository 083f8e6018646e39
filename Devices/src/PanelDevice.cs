/*
 * Holds a device's display name and its identity made of workplace, group and module IDs. Module
 * extends it, and the matching code in ModuleList and Module compares all three IDs rather than
 * object references.
 */
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Panel device identified by workplace, group and module IDs
    /// </summary>
    public class PanelDevice : IPanelDevice
    {
        private string name;
        private int workplaceID;
        private int groupID;
        private int moduleID;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int WorkplaceID
        {
            get
            {
                return workplaceID;
            }
            set
            {
                workplaceID = value;
            }
        }

        public int GroupID
        {
            get
            {
                return groupID;
            }
            set
            {
                groupID = value;
            }
        }

        public int ModuleID
        {
            get
            {
                return moduleID;
            }
            set
            {
                moduleID = value;
            }
        }  

        /// <summary>
        /// Name stays null until set; ModuleList assigns it from the module XML when widget
        /// definitions are found.
        /// </summary>
        public PanelDevice(int wID, int gID, int mID)
        {
            workplaceID = wID;
            groupID = gID;
            moduleID = mID;
        }
    }
}
