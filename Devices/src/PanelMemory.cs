using Devices.UcppDotNet;

namespace Devices
{
    /// <summary>
    /// Panel memory class.
    /// </summary>
    public class PanelMemory
    {
        /// <summary>
        /// Sends the panel memory rename.
        /// </summary>
        /// <param name="workPlace">The work place.</param>
        /// <param name="reg">The reg.</param>
        /// <param name="regName">Name of the reg.</param>
        public void SendPanelMemoryRename(int workPlace, int reg, int regName)
        {
            ParameterListDotNet list = new ParameterListDotNet();
            list.AddValue("REG", reg.ToString());
            list.AddValue("WP", workPlace.ToString());
            // The name is sent as "pmem" followed by the number, so regName 7 goes out as "pmem7".
            list.AddValue("NAME", "pmem" + regName.ToString());

            // The register, workplace and name are all passed as strings in one call to
            // PANEL.MEMORY.RENAME.
            UCPPProviderFactory.PanelInstance.CallFunctionId("PANEL.MEMORY.RENAME", list);
        }
    }
}
