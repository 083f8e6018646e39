using System.Linq;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// This class is an api to attach/detach macros from a widget, and
    /// determine which macro is attached.
    /// </summary>
    public class MacroAttachment : IMacroAttach
    {
        /// <summary>
        /// The widget's IDs, together with the attachment type, key both the function parameters
        /// and the macro state lookup.
        /// </summary>
        IWidget widgetInfo;
        AttachmentType attachmentType;

        PanelDeviceFunction attachFunction;
        PanelDeviceFunction detachFunction;


        /// <summary>
        /// Construct an object that provides function and state
        /// elements to attach and detach a macro from a specified widget.
        /// </summary>
        public MacroAttachment(IWidget widgetInfo, AttachmentType attachmentType)
        {
            this.widgetInfo = widgetInfo;
            this.attachmentType = attachmentType;

            // Both functions share one parameter set, so attach and detach always target the same
            // workplace, group, module, widget and type.
            Parameter[] functionParams = new Parameter[]{
                new Parameter("WORKPLACE", widgetInfo.WorkplaceID),
                new Parameter("GROUP", widgetInfo.GroupID),
                new Parameter("MODULE", widgetInfo.ModuleID),
                new Parameter("WIDGET", widgetInfo.WidgetID),
                new Parameter("TYPE", attachmentType.ToString())};

            // The workplace ID is built into the function name as well as passed as a parameter.
            // For example, workplace 3 gives "PANEL.MACRO3.ATTACH".
            attachFunction =
                new PanelDeviceFunction("PANEL.MACRO" +
                                        widgetInfo.WorkplaceID.ToString() +
                                        ".ATTACH", functionParams);

            detachFunction =
                new PanelDeviceFunction("PANEL.MACRO" +
                                        widgetInfo.WorkplaceID.ToString() +
                                        ".DETACH", functionParams);
        }

        /// <summary>
        /// PanelDeviceProperty for selecting the Macro.
        /// </summary>
        public PanelDeviceProperty Macro
        {
            get
            {
                // Unlike the functions, the lookup key also includes the widget Level.
                return Panel.Instance.StateList[
                    PanelHelper.GetMacroSID(widgetInfo.WorkplaceID,
                        widgetInfo.GroupID,
                        widgetInfo.ModuleID,
                        widgetInfo.WidgetID,
                        widgetInfo.Level,
                        attachmentType.ToString())];
            }
        }//end Macro

        /// <summary>
        /// Sends a request to attach a macro to a widget
        /// </summary>
        public void Attach(int reg)
        {
            // The register number is supplied at call time, separately from the fixed widget
            // parameters.
            attachFunction.Execute(new Parameter("REG", reg));
        }

        /// <summary>
        /// Sends a request to detach a macro from a widget
        /// </summary>
        public void Detach()
        {
            // Detach sends no extra parameter beyond those fixed at construction.
            detachFunction.Execute(null);
        }

    }//end class
}//end namespace
