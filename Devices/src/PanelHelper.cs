/*
 * Builds panel SID strings from numeric ids and parses them back into ids. Each Get…SID builder
 * joins its ids with dots under a fixed "PANEL." prefix, and the matching parser splits on '.' and
 * reads fixed positions. A SID must therefore keep the same layout for the parser to work. Parsed
 * ids go through Convert.ToInt16, which throws on non-numeric text or values outside the Int16
 * range. GetSurfaceIndex maps a state number to surface 0 or 1.
 */
using System;

namespace Devices
{
    public class PanelHelper
    {
        /// <summary>
        /// Example: port 2, connector 3 gives "PANEL.PORT2.CONNECTOR3.ID".
        /// </summary>
        public static string GetPortConnSID(int port, int connector)
        {
            return "PANEL.PORT" + port + ".CONNECTOR" + connector + ".ID";
        }

        /// <summary>
        /// Reads only the character at index 4 of "PORTn" and at index 9 of "CONNECTORn", so it
        /// handles single-digit numbers. With "PORT12", index 4 is '1' and port becomes 1.
        /// </summary>
        public static void GetPortConn(string sid, out int port, out int connector)
        {
            string[] array = sid.Split('.');
            string portstr = array[1].ToString();
            port = Convert.ToInt16(portstr[4].ToString());

            string connstr = array[2].ToString();
            connector = Convert.ToInt16(connstr[9].ToString());
            portstr = null;
            connstr = null;
        }


        /// <summary>
        /// Example: (1, 2, 3) gives "PANEL.MODULE.1.2.3.MODULE.ID", with the ids at split positions
        /// 2, 3 and 4.
        /// </summary>
        public static string GetModuleRCSID(int workplaceID, int groupID, int moduleID)
        {
            return "PANEL.MODULE." + workplaceID + "." + groupID + "." + moduleID + ".MODULE.ID";
        }

        /// <summary>
        /// Reads split positions 2, 3 and 4. "PANEL.MODULE.1.2.3.MODULE.ID" yields 1, 2 and 3.
        /// </summary>
        public static void GetModuleIDs(string sid, out int workplaceID, out int groupID, out int moduleID)
        {
            string[] array = sid.Split('.');
            string workplace = array[2].ToString();
            workplaceID = Convert.ToInt16(workplace.ToString());

            string group = array[3].ToString();
            groupID = Convert.ToInt16(group.ToString());

            string module = array[4].ToString();
            moduleID = Convert.ToInt16(module.ToString());

            workplace = null;
            group = null;
            module = null;
        }




        /// <summary>
        /// The workplace id appears twice: glued to "MACRO" and as the first field after "ATTACH".
        /// For example, (1, 2, 3, 4, "L", "T") gives "PANEL.MACRO1.ATTACH.1.2.3.4.L.T".
        /// </summary>
        public static string GetMacroSID(int workplaceID, int groupID, int moduleID, int widgetID, string level, string attachmentType)
        {
            string workplace = workplaceID.ToString();
            string group = groupID.ToString();
            string module = moduleID.ToString();
            string widget = widgetID.ToString();

            string macroSID = $"PANEL.MACRO{workplace}.ATTACH.{workplace}.{group}.{module}.{widget}.{level}.{attachmentType}";

            workplace = null;
            group = null;
            module = null;
            widget = null;

            return macroSID;

        }

        /// <summary>
        /// Example: workplace 1, group 2, module 3 gives "PANEL.BUTTON.1.2.3.DOWN".
        /// </summary>
        public static string GetButtonEventTID(int workplaceID, int groupID, int moduleID, int widgetID)
        {
            string workplace = workplaceID.ToString();
            string group = groupID.ToString();
            string module = moduleID.ToString();

            string buttonEventTID = $"PANEL.BUTTON.{workplace}.{group}.{module}.DOWN";

            workplace = null;
            group = null;
            module = null;

            return buttonEventTID;

        }
        /// <summary>
        /// Example: (1, 2, 3) gives "PANEL.MODULE.1.2.3.SBS", which has the same id positions as
        /// the module SID.
        /// </summary>
        public static string GetSBSSID(int workplaceID, int groupID, int moduleID)
        {
            string workplace = workplaceID.ToString();
            string group = groupID.ToString();
            string module = moduleID.ToString();

            string macroSID = $"PANEL.MODULE.{workplace}.{group}.{module}.SBS";
            
            return macroSID;

        }

        /// <summary>
        /// Parses split positions 2, 3 and 4 exactly like GetModuleIDs, so it reads ids from both
        /// SBS and module SIDs.
        /// </summary>
        public static void GetSBSIDs(string sid, out int workplaceID, out int groupID, out int moduleID)
        {
            string[] array = sid.Split('.');
            string workplace = array[2].ToString();
            workplaceID = Convert.ToInt16(workplace.ToString());

            string group = array[3].ToString();
            groupID = Convert.ToInt16(group.ToString());

            string module = array[4].ToString();
            moduleID = Convert.ToInt16(module.ToString());

            workplace = null;
            group = null;
            module = null;
        }


        // returns the surface index to write on based on the state
        public static int GetSurfaceIndex(Int16 state)
        {
            // Stays -1 for any state outside 2 to 17, including 0, 1 and 18.
            int index = -1;
            switch (state)
            {
                // Even states 2 to 16 map to surface 0. For example, state 6 gives 0.
                case 2:
                case 4:
                case 6:
                case 8:
                case 10:
                case 12:
                case 14:
                case 16:
                    {
                        index = 0;
                        break;
                    }
                // Odd states 3 to 17 map to surface 1. For example, state 7 gives 1.
                case 3:
                case 5:
                case 7:
                case 9:
                case 11:
                case 13:
                case 15:
                case 17:
                    {
                        index = 1;
                        break;
                    }
            }
            return index;
        }

    }
}
