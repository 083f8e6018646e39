/*
 * Wraps a panel function id and optional preset parameters. Execute sends the presets, then an
 * optional final value, to the panel provider under that id.
 */
using Devices.UcppDotNet;

namespace Devices
{
    public class PanelDeviceFunction
    {
        private string fID;
        private Parameter[] presetParameters;

        public PanelDeviceFunction(string fid)
        {
            fID = fid;
        }

        public PanelDeviceFunction(string fid, Parameter[] presetparameters)
        {
            fID = fid;
            // Clone copies only the array, not the Parameter objects. Later changes to the
            // caller's array leave the presets alone, but edits to the shared Parameter objects
            // still show up here.
            if (presetparameters != null)
                presetParameters = (Parameter[]) presetparameters.Clone(); //copy
        }

        public void Execute(Parameter value)
        {
            ParameterListDotNet dotNet = new ParameterListDotNet();

            if (presetParameters != null)
            {
                foreach (Parameter p in presetParameters)
                {
                    dotNet.AddValue(p.Name, p.Value); //adding the Parameter 
                }
            }

            // The final value is added after all presets, so it comes last in the list passed to
            // CallFunctionId.
            if (value != null)//adding the final value
            {
                dotNet.AddValue(value.Name, value.Value);
            }

            UCPPProviderFactory.PanelInstance.CallFunctionId(fID, dotNet);
        }
    }
}
