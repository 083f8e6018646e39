/*
 * Declares three interfaces: one tells whether the builder or editor supports a list item or macro
 * line, one loads macro XML and searches its items by DID and component numbers, and one looks up
 * DIDs, components, groups, data types and levels.
 */
using System.Collections.Generic;

namespace MMS_Master.Pages.Macros
{
    public interface IFeatureSupportIdentifier
    {
        bool IsSupportBuilder(GuiListItem guiItem);

        bool IsSupportEditor(MacroLineInfo macroLine);
    }

    public interface IMacroBuilderXmlMgr
    {
        bool LoadMacroXML(string xmlPath);

        bool HasEventPayload(string bytesInBuffer, string number, string didNumber);

        List<object> FindItem(string didNumber, string componentNumber,  string strDisplay, string strHex);

        List<Container> GetItems();
    }

    public interface IMacroXmlStructureMgr
    {
        bool HasEventPayload(IComponent component);

        E_CPLDataType GetE_CPLDataTypeFromDataType(string dataType);

        DidInfo GetDid(string didNumber);

        IComponent FindIComponent(string didNumber, string componentNumber);

        Group FindGroup(string didNumber, string componentNumber);

        System.Collections.Generic.IList<Level> Levels { get; }
    }
}
