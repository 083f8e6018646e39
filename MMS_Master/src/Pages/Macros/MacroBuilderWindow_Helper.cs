/*
 * Maps each kind of macro-builder list item to a strategy that decides how the item is selected,
 * whether it can be applied and how it is saved. The GuiListItem extension methods look up the
 * item's ItemType in a table, create a fresh strategy with Activator and forward the call.
 * Compound items go one step further: CompoundHelper picks a second strategy from the compound's
 * compoundType text. Selecting a parameter or event fills the BuildLineModel's Description,
 * DisplayValue and HexValue and may open an edit dialog, while selecting a container rebuilds the
 * complete list from its children, which the wrapper classes at the end hold.
 */
using CplClient;
using LogNut;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Provides strategies for behaviours of GuiListitems
    /// </summary>
    public static class GuiListItemHelper
    {
        /// <summary>
        /// Returns the wrapped Event only when the item is an EventGuiItem; any other item, or
        /// null, gives null. The three accessors below follow the same rule for their own wrapper
        /// types.
        /// </summary>
        public static Event GetEvent(this GuiListItem e)
        {
            if (e is EventGuiItem)
                return (e as EventGuiItem).Event;
            else
                return null;
        }

        public static Parameter GetParameter(this GuiListItem p)
        {
            if (p is ParameterGuiItem)
                return (p as ParameterGuiItem).Parameter;
            else 
                return null;
        }

        public static Compound GetCompound(this GuiListItem c)
        {
            if (c is CompoundGuiItem)
                return (c as CompoundGuiItem).Compound;
            else
                return null;
        }

        public static Container GetContainer(this GuiListItem c)
        {
            if (c is ContainerGuiItem)
                return (c as ContainerGuiItem).Container;
            else
                return null;
        }



        /// <summary>
        /// Save, CanApply and OnItemSelect each dispatch on g.ItemType, so the type the item
        /// reports, not its runtime class, picks the strategy; the Parameter, Event and Compound
        /// strategies then read the wrapped object through the matching accessor above.
        /// </summary>
        public static void Save(this GuiListItem g, Macro_BuildLine parent)
        {
            var strategy = GetStrategy(g.ItemType);
            strategy.Save(g, parent);
        }

        public static bool CanApply(this GuiListItem g)
        {
            var strategy = GetStrategy(g.ItemType);
            return strategy.CanApply(g);
        }

        /// <summary>
        /// bResetValue tells the strategy whether to replace the model's current values with the
        /// item's defaults.
        /// </summary>
        public static void OnItemSelect(this GuiListItem g, bool bResetValue, BuildLineModel parent)
        {
            var strategy = GetStrategy(g.ItemType);
            strategy.OnItemSelect(g, bResetValue, parent);
        }

        /// <summary>
        /// Maps every list item type to the strategy class that handles it; a type missing from
        /// this table makes GetStrategy throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<GuiListItem.EGuiListItemType, Type> _Strategies = new Dictionary<GuiListItem.EGuiListItemType, Type>
            {
                { GuiListItem.EGuiListItemType.Compound, typeof(CompoundStrategy) },
                { GuiListItem.EGuiListItemType.Container, typeof(ContainerStrategy) },
                { GuiListItem.EGuiListItemType.Data, typeof(DataStrategy) },
                { GuiListItem.EGuiListItemType.Event, typeof(EventStrategy) },
                { GuiListItem.EGuiListItemType.Parameter, typeof(ParameterStrategy) },
                { GuiListItem.EGuiListItemType.Separater, typeof(SeparaterStrategy) },
            };


        /// <summary>
        /// Builds a new strategy instance on each call; the strategy classes hold no fields, so
        /// nothing carries over between calls.
        /// </summary>
        private static IStrategy GetStrategy(GuiListItem.EGuiListItemType strateyType)
        {
            var strategyType = _Strategies[strateyType];
            return Activator.CreateInstance(strategyType) as IStrategy;
        }

        #region Strateies
        /// <summary>
        /// OnItemSelect fills the BuildLineModel when an item is picked, CanApply tells whether the
        /// item may be applied as it stands, and Save hands the finished line to the
        /// Macro_BuildLine.
        /// </summary>
        interface IStrategy
        {
            void Save(GuiListItem g, Macro_BuildLine parent);
            bool CanApply(GuiListItem g);
            void OnItemSelect(GuiListItem g, bool bResetValue, BuildLineModel parent);
        }

        class ParameterStrategy : IStrategy
        {
            /// <summary>
            /// Reads DisplayValue and HexValue from the BuildLineModel singleton at the time of the
            /// call, so whatever selection and editing left there is what gets saved; identity and
            /// type come from the item.
            /// </summary>
            public void Save(GuiListItem g, Macro_BuildLine parent)
            {
                parent.FireSaveAndExitEvent(
                    g.ItemType,
                    g.DeviceID,
                    g.IDNumber,
                    BuildLineModel.Instance.DisplayValue,
                    BuildLineModel.Instance.HexValue,
                    g.DataType,
                    g.BytesInBuffer);
            }

            /// <summary>
            /// Always false for parameters, unlike events without a payload.
            /// </summary>
            public bool CanApply(GuiListItem g)
            {
                return false;
            }

            public void OnItemSelect(GuiListItem g, bool bResetValue, BuildLineModel parent)
            {
                // Assumes g is a ParameterGuiItem; for any other item GetParameter returns null
                // and reading Description throws NullReferenceException.
                Parameter parameter = g.GetParameter();
                string param = g.IDNumber;
                string deviceId = g.DeviceID;

                parent.Description = parameter.Description;

                // Only with bResetValue is the display value replaced by the parameter's default;
                // otherwise current values stay and only the description and the dialog are
                // refreshed.
                if (bResetValue)
                {
                    // Data types not listed in this switch leave DisplayValue unchanged.
                    switch (parent.MacroXmlStructureManager.GetE_CPLDataTypeFromDataType(parameter.datatype))
                    {
                        case E_CPLDataType.eBool:
                            // Case-sensitive: only the exact text "false" picks the first enum
                            // entry; any other default, such as "False" or "true", picks the
                            // second, so both entries must exist.
                            if (parameter.defaultValue == "false")
                                parent.DisplayValue = parameter.Enum.List[0].name;
                            else
                                parent.DisplayValue = parameter.Enum.List[1].name;
                            break;
                        case E_CPLDataType.eState:
                            // When no enum entry's text matches the default, the raw default is
                            // shown.
                            parent.DisplayValue = parameter.Enum.List.FirstOrDefault(x => x.text == parameter.defaultValue)?.name ?? parameter.defaultValue;
                            break;
                        case E_CPLDataType.eString:
                            parent.DisplayValue = parameter.defaultValue;
                            break;
                        case E_CPLDataType.eInt16:
                        case E_CPLDataType.eInt32:
                        case E_CPLDataType.eUInt16:
                        case E_CPLDataType.eUInt32:
                        case E_CPLDataType.eFloat:
                        case E_CPLDataType.eInt64:
                        case E_CPLDataType.eDouble:
                        case E_CPLDataType.eClock:
                        case E_CPLDataType.eDegree:
                        case E_CPLDataType.eIRE:
                        case E_CPLDataType.ePercent:
                        case E_CPLDataType.eRevolution:
                        case E_CPLDataType.eScreenUnit:
                        case E_CPLDataType.eSPercent:
                            // Numeric types with a SubType are formatted by that subtype, and an
                            // unrecognised SubType leaves DisplayValue unchanged; HexValue is set
                            // only for LogicalSource.
                            if (!String.IsNullOrEmpty(parameter.SubType))
                            {
                                switch (parameter.SubType)
                                {
                                    case "LogicalSource":
                                        // The default must be integer text or Convert.ToInt32
                                        // throws FormatException; the one integer yields both the
                                        // source name and the hex value.
                                        int ls = Convert.ToInt32(parameter.defaultValue);
                                        parent.DisplayValue = InsertDialogHelper.GetLogicalSourceNameFromID(ls);
                                        parent.HexValue = MacroHexMgr.GetHexStringFromInt16String(ls.ToString());
                                        break;
                                    case "Float_Duration":
                                    case "UInt32_Duration":
                                        float durationFloat = Convert.ToSingle(parameter.defaultValue);
                                        // The default is parsed as a float and turned into a
                                        // SecFrame with the current macro frame rate, whose
                                        // ToString gives the display text.
                                        SecFrame d = new SecFrame(durationFloat, MacroMgr.Instance.FrameRate);
                                        parent.DisplayValue = d.ToString();
                                        break;
                                    case "Float_Timecode":
                                    case "UInt32_Timecode":
                                        uint timecode = Convert.ToUInt32(parameter.defaultValue);
                                        // The frame rate is converted to an unsigned 16-bit value
                                        // and passed as the isdrop argument of the timecode
                                        // formatter.
                                        ushort isdrop = Convert.ToUInt16(MacroMgr.Instance.FrameRate);
                                        parent.DisplayValue = MMS_Master.Pages.DevicePages.TimeCodeConverter.GetTimeCodeString(timecode, isdrop, "", false);
                                        break;
                                    default: break;
                                }
                            }
                            else
                            {
                                // Without a SubType, an enum list maps the default text to its
                                // entry name; with no enum entries the raw default is shown.
                                if (parameter.Enum != null && parameter.Enum.List != null && parameter.Enum.List.Count > 0)
                                {
                                    // As with eState, a default that matches no enum text shows
                                    // the raw default.
                                    parent.DisplayValue = parameter.Enum.List.FirstOrDefault(x => x.text == parameter.defaultValue)?.name ?? parameter.defaultValue;
                                }
                                else
                                {
                                    parent.DisplayValue = parameter.defaultValue;
                                }
                            }
                            break;
                    }
                }

                // Runs whether or not values were reset, so every parameter selection ends by
                // opening the edit dialog for the component found by device ID and parameter
                // number.
                DidInfo didInfo = parent.MacroXmlStructureManager.GetDid(deviceId);
                IComponent component = parent.MacroXmlStructureManager.FindIComponent(deviceId, param);
                parent.PromptEditDialog(component, didInfo);
            }
        }

        class EventStrategy : IStrategy
        {
            /// <summary>
            /// Same as ParameterStrategy.Save: identity comes from the item and the values from the
            /// BuildLineModel singleton.
            /// </summary>
            public void Save(GuiListItem g, Macro_BuildLine parent)
            {
                parent.FireSaveAndExitEvent(
                    g.ItemType,
                    g.DeviceID,
                    g.IDNumber,
                    BuildLineModel.Instance.DisplayValue,
                    BuildLineModel.Instance.HexValue,
                    g.DataType,
                    g.BytesInBuffer);
            }

            public bool CanApply(GuiListItem g)
            {
                // An event without a payload can be applied as it is. File_StartPlayback with a
                // "Varies" buffer size is allowed even with a payload; IDNumber is compared with
                // that enum's integer value written as decimal text.
                bool fEna = !MacroBuilderXmlMgr.Instance.HasEventPayload(
                    g.BytesInBuffer,
                    g.IDNumber,
                    g.DeviceID);

                if (!fEna && g.BytesInBuffer == "Varies" && g.IDNumber == Convert.ToString(
                    Convert.ToInt32(E_EID.File_StartPlayback)
                    ))
                {
                    fEna = true;
                }

                return fEna;
            }

            public void OnItemSelect(GuiListItem g, bool bResetValue, BuildLineModel parent)
            {
                parent.Description = g.Description;

                // Computed once and used both for the reset and for deciding whether to open the
                // dialog.
                var fEventPayload = MacroBuilderXmlMgr.Instance.HasEventPayload(
                    g.BytesInBuffer,
                    g.IDNumber,
                    g.DeviceID);

                if (bResetValue)
                {
                    // On a reset, payload events take their default display and hex values from
                    // the payload manager; events without one get both values cleared.
                    if (fEventPayload)
                    {
                        parent.DisplayValue = MacroEventPayloadMgr.Instance.GetDefaultDisplayValue(
                            g.IDNumber,
                            g.DeviceID);

                        parent.HexValue = MacroEventPayloadMgr.Instance.GetDefaultHexValue(
                            g.IDNumber,
                            g.DeviceID);
                    }
                    else
                    {
                        parent.DisplayValue = string.Empty;
                        parent.HexValue = string.Empty;
                    }
                }

                // The edit dialog opens only for events with a payload, whether or not values were
                // reset.
                if (fEventPayload)
                {
                    DidInfo didInfo = parent.MacroXmlStructureManager.GetDid(g.DeviceID);
                    IComponent component = parent.MacroXmlStructureManager.FindIComponent(g.DeviceID, g.IDNumber);
                    parent.PromptEditDialog(component, didInfo);
                }
            }
        }

        /// <summary>
        /// Forwards all three operations to CompoundHelper, which picks a further strategy from the
        /// compound's compoundType; the item must be a CompoundGuiItem or GetCompound returns null.
        /// </summary>
        class CompoundStrategy : IStrategy
        {
            public void Save(GuiListItem g, Macro_BuildLine parent)
            {
                // Passes the singleton's current display and hex values along; the compound
                // strategy decides which of them it uses.
                g.GetCompound().Save(parent, BuildLineModel.Instance.DisplayValue, BuildLineModel.Instance.HexValue);
            }

            public bool CanApply(GuiListItem g)
            {
                return g.GetCompound().CanApply();
            }

            public void OnItemSelect(GuiListItem g, bool bResetValue, BuildLineModel parent)
            {
                g.GetCompound().OnItemSelect(parent);
            }
        }

        class DataStrategy : IStrategy
        {
            public void Save(GuiListItem g, Macro_BuildLine parent)
            {
                throw new NotImplementedException();
            }
            public bool CanApply(GuiListItem g)
            {
                // Among this class's strategies, only this one reports true without checking
                // anything.
                return true;
            }
            public void OnItemSelect(GuiListItem g, bool bResetValue, BuildLineModel parent)
            {
                throw new NotImplementedException();
            }
        }

        class ContainerStrategy : IStrategy
        {
            public void Save(GuiListItem g, Macro_BuildLine parent)
            {
                throw new NotImplementedException();
            }

            public bool CanApply(GuiListItem g)
            {
                // A container is never applied; selecting it instead replaces the list with its
                // children.
                return false;
            }

            /// <summary>
            /// Builds one slot per child: first each child container in order, then blanks for
            /// every compound, event and parameter, each of which then replaces one slot. A 1-based
            /// position p goes to index p-1; an empty position takes the next index counted from
            /// the end of the container slots. Example: two containers, a compound with no
            /// position, an event at "5" and a parameter with no position give [C1, C2, compound,
            /// parameter, event].
            /// </summary>
            public void OnItemSelect(GuiListItem g, bool bResetValue, BuildLineModel parent)
            {
                #region create collections
                List<GuiListItem> list_placeHolderCollection = new List<GuiListItem>();

                // Containers is counted without a null check, so the selected container must have
                // a child container collection.
                var numContainer = g.GetContainer().Containers.Count();

                var numEvents = g.GetContainer().Events != null ? g.GetContainer().Events.List.Count() : 0;
                var numParameters = g.GetContainer().Parameters != null ? g.GetContainer().Parameters.List.Count() : 0;
                var numCompounds = g.GetContainer().Compounds != null ? g.GetContainer().Compounds.List.Count() : 0;
                var numItems = numContainer + numEvents + numParameters + numCompounds;

                // Blanks reserve one slot for every compound, event and parameter, so numItems
                // slots exist in total.
                var numBlanks = numItems - numContainer;
                var currentPosition = 0;

                // numItems counts every child container, including Key/iDPM 7 and 8, which are
                // kept as blanks below when hidden.
                list_placeHolderCollection.Capacity = numItems;

                // The complete list is emptied first, so items from the previous level do not
                // remain.
                parent.ClearItem_CompleteList();

                foreach (var container in g.GetContainer().Containers)
                {
                    #region check if we should display 8th keyer
                    // When only six keyers are shown, Key 7/8 and iDPM 7/8 are left out. A blank
                    // takes each one's slot, so later explicit positions stay where they are.
                    if (!MMS_Window_Model.GetInstance().Display8Keyers
                        && ((container.displayName == "Key 7") || (container.displayName == "Key 8") || (container.displayName == "iDPM 7" ) || (container.displayName == "iDPM 8")))
                    {
                        // A Container built with no arguments holds the hidden keyer's slot;
                        // ContainerGuiItem.IsEnabled reports such a placeholder disabled when its
                        // collections are null or empty.
                        list_placeHolderCollection.Add(
                            new ContainerGuiItem(new Container()));
                        currentPosition++;
                        continue;
                    }
                    #endregion
                    list_placeHolderCollection.Add(
                        new ContainerGuiItem(container));

                    // currentPosition ends up as the number of child containers; children without
                    // a position are then placed from this slot onward.
                    currentPosition++;
                }

                for (int x = 0; x < numBlanks; x++)
                {
                    //blank placeholder container
                    Container container = new Container();
                    list_placeHolderCollection.Add(
                        new ContainerGuiItem(
                            container));
                }

                #region compounds
                if (g.GetContainer().Compounds != null)
                {
                    foreach (var compound in g.GetContainer().Compounds.List)
                    {
                        // An empty position means automatic placement; any other text must parse
                        // as an integer. Compounds are placed first, then events, then parameters,
                        // so automatic slots are handed out in that order.
                        var pos = compound.position != ""
                            ? Convert.ToInt32(compound.position)
                            : 0;
                        
                        if (pos > 0)
                            pos--; //zero index
                        else
                            pos=currentPosition++;

                        // Replacing rather than inserting keeps the list at numItems entries; a
                        // position beyond numItems makes RemoveAt throw
                        // ArgumentOutOfRangeException.
                        list_placeHolderCollection.RemoveAt(pos);
                        list_placeHolderCollection.Insert(pos, new CompoundGuiItem(compound));
                    }
                }
                #endregion

                #region events
                if (g.GetContainer().Events != null)
                {
                    foreach (var ev in g.GetContainer().Events.List)
                    {
                        // Same placement rule as compounds; automatically placed events continue
                        // from where the compounds left currentPosition.
                        var pos = ev.position != ""
                            ? Convert.ToInt32(ev.position)
                            : 0;
                        
                        if (pos > 0)
                            pos--; //zero index
                        else
                            pos = currentPosition++;

                        list_placeHolderCollection.RemoveAt(pos);
                        list_placeHolderCollection.Insert(pos, new EventGuiItem(ev));
                    }
                }
                #endregion

                #region parameters
                if (g.GetContainer().Parameters != null)
                {
                    foreach (var parameter in g.GetContainer().Parameters.List)
                    {
                        // Same rule again; automatically placed parameters take the slots after
                        // the events'.
                        var pos = parameter.position != ""
                            ? Convert.ToInt32(parameter.position)
                            : 0;
                        
                        if (pos > 0)
                            pos--; //zero index
                        else
                            pos = currentPosition++;

                        list_placeHolderCollection.RemoveAt(pos);
                        list_placeHolderCollection.Insert(pos, new ParameterGuiItem(parameter));
                    }
                }
                #endregion

                // Adds the finished slots, blanks included, in index order.
                foreach (var item in list_placeHolderCollection)
                {
                    parent.AddItem_CompleteList(item);
                }

                parent.RefreshListItems(1);
                #endregion
            }
        }

        class SeparaterStrategy : IStrategy
        {
            public void Save(GuiListItem g, Macro_BuildLine parent)
            {
                throw new NotImplementedException();
            }

            public bool CanApply(GuiListItem g)
            {
                return false;
            }

            public void OnItemSelect(GuiListItem g, bool bResetValue, BuildLineModel parent)
            {
                throw new NotImplementedException();
            }
        }
        #endregion
    }
    /// <summary>
    /// Provides strategies for different compound types
    /// </summary>
    public static class CompoundHelper
    {
        public enum ECompoundStrategyType
        {
            ECST_NULL,
            ECST_0,
            ECST_0e,
        }

        /// <summary>
        /// Each enum value maps to one strategy class; GetCompoundStrategy creates a fresh instance
        /// per call.
        /// </summary>
        private static Dictionary<ECompoundStrategyType, Type> _compoundStrategies = new Dictionary<ECompoundStrategyType, Type>
            {
                { ECompoundStrategyType.ECST_NULL, typeof(CompoundStrategyNULL) },
                { ECompoundStrategyType.ECST_0, typeof(CompoundStrategyType0) },
                { ECompoundStrategyType.ECST_0e, typeof(CompoundStrategyType0e) },
            };

        /// <summary>
        /// Exact, case-sensitive match: "0" and "0e" pick their strategies, and anything else,
        /// including null or "0E", falls back to ECST_NULL.
        /// </summary>
        public static ECompoundStrategyType GetCompoundStrategyType(this Compound c)
        {
            if (c.compoundType == "0")
                return ECompoundStrategyType.ECST_0;
            else if (c.compoundType == "0e")
                return ECompoundStrategyType.ECST_0e;
            else
                return ECompoundStrategyType.ECST_NULL;
        }

        /// <summary>
        /// Each call re-reads compoundType, so the strategy always follows the compound's current
        /// type.
        /// </summary>
        public static void OnItemSelect(this Compound c, BuildLineModel parent)
        {
            var strategy = GetCompoundStrategy(c.GetCompoundStrategyType());
            strategy.OnItemSelect(c, parent);
        }

        public static void Save(this Compound c, Macro_BuildLine parent, string displayValue, string hexValue)
        {
            var strategy = GetCompoundStrategy(c.GetCompoundStrategyType());
            strategy.Save(c, parent, displayValue, hexValue);
        }

        public static bool CanApply(this Compound c)
        {
            var strategy = GetCompoundStrategy(c.GetCompoundStrategyType());
            return strategy.CanApply(c);
        }

        /// <summary>
        /// Backs CompoundGuiItem.IsEnabled: compounds of an unrecognised type show disabled, types
        /// 0 and 0e enabled.
        /// </summary>
        public static bool IsEnable(this Compound c)
        {
            var strategy = GetCompoundStrategy(c.GetCompoundStrategyType());
            return strategy.IsEnabled(c);
        }
        

        private static ICompoundStrategy GetCompoundStrategy(ECompoundStrategyType strateyType)
        {
            var strategyType = _compoundStrategies[strateyType];
            return Activator.CreateInstance(strategyType) as ICompoundStrategy;
        }
        private interface ICompoundStrategy
        {
            void OnItemSelect(Compound c, BuildLineModel parent);
            void Save(Compound c, Macro_BuildLine parent, string displayValue, string hexValue);
            bool CanApply(Compound c);
            bool IsEnabled(Compound c);
        }

        /// <summary>
        /// Used for unrecognised compound types: selecting and saving do nothing, and the compound
        /// is neither applicable nor enabled.
        /// </summary>
        private class CompoundStrategyNULL : ICompoundStrategy
        {
            public void OnItemSelect(Compound c, BuildLineModel parent)
            {

            }

            public void Save(Compound c, Macro_BuildLine parent, string displayValue, string hexValue)
            {
            }

            public bool CanApply(Compound c)
            {
                return false;
            }

            public bool IsEnabled(Compound c)
            {
                return false;
            }
        }

        private class CompoundStrategyType0 : ICompoundStrategy
        {
            public void OnItemSelect(Compound c, BuildLineModel parent)
            {
                // Type 0 compounds act through their first parameter, so Parameters must be set
                // and non-empty. With no reset flag on this path, the display value is replaced on
                // every selection.
                var param = c.Parameters.List[0];

                parent.Description = param.Description;

                if (param.Enum != null && param.Enum.List != null && param.Enum.List.Count > 0)
                {
                    try
                    {
                        // First throws InvalidOperationException when no enum entry's text equals
                        // the default; that is caught, logged, and the raw default shown instead.
                        parent.DisplayValue = param.Enum.List.First(x => x.text == param.defaultValue).name;
                    }
                    catch (InvalidOperationException ioe)
                    {
                        LogManager.LogException(ioe);
                        parent.DisplayValue = param.defaultValue;
                    }
                }
                else
                    parent.DisplayValue = param.defaultValue;
            }

            /// <summary>
            /// Saves as a plain parameter line from the first parameter: displayValue is kept,
            /// while the hex value and bytes-in-buffer go out empty and the hexValue argument is
            /// not used.
            /// </summary>
            public void Save(Compound c, Macro_BuildLine parent, string displayValue, string hexValue)
            {
                var param = c.Parameters.List[0];

                parent.FireSaveAndExitEvent(
                    GuiListItem.EGuiListItemType.Parameter,
                    param.DeviceID,
                    param.number,
                    displayValue,
                    "",
                    param.datatype,
                    "");
            }

            public bool CanApply(Compound c)
            {
                return true;
            }

            public bool IsEnabled(Compound c)
            {
                return true;
            }
        }

        private class CompoundStrategyType0e : ICompoundStrategy
        {
            public void OnItemSelect(Compound c, BuildLineModel parent)
            {
                // Type 0e compounds act through their first event, so Events must be set and
                // non-empty; DisplayValue is not touched here.
                var ev = c.Events.List[0];

                parent.Description = ev.Description;

                // HexValue is set from the event's default byte string only when one exists;
                // otherwise the previous hex value stays.
                if (!String.IsNullOrEmpty(ev.defaultValue))
                    parent.HexValue = MacroHexMgr.GetHexStringFromByteString(ev.defaultValue);
            }

            public void Save(Compound c, Macro_BuildLine parent, string displayValue, string hexValue)
            {
                var ev = c.Events.List[0];

                // Saves as an event line with the hexValue argument; display value and data type
                // go out empty and the displayValue argument is not used.
                parent.FireSaveAndExitEvent(
                    GuiListItem.EGuiListItemType.Event,
                    ev.DeviceID,
                    ev.number,
                    "",
                    hexValue, "", 
                    ev.bytesInBuffer);
            }

            public bool CanApply(Compound c)
            {
                return true;
            }

            public bool IsEnabled(Compound c)
            {
                return true;
            }
        }

        
    }
    #region placeholder classes
    /// <summary>
    /// Each override reads the wrapped Parameter on every call, so later changes to that object
    /// show in the list.
    /// </summary>
    public class ParameterGuiItem : GuiListItem
    {
        public ParameterGuiItem(Parameter p)
        {
            Parameter = p;
        }

        public Parameter Parameter
        {
            get; private set;
        }

        public override string DisplayName
        {
            get
            {
                return Parameter.displayName;
            }
        }

        public override string DeviceID
        {
            get
            {
                return Parameter.DeviceID;
            }
        }

        public override string Description
        {
            get
            {
                return Parameter.Description;
            }
        }

        public override EGuiListItemType ItemType
        {
            get { return EGuiListItemType.Parameter; }
        }

        public override string IDNumber
        {
            get
            {
                return Parameter.number;
            }
        }

        public override string DataType
        {
            get
            {
                return Parameter.datatype;
            }
        }

        /// <summary>
        /// A parameter without a number is shown disabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                if (String.IsNullOrEmpty(Parameter.number))
                    return false;

                return true;
            }
        }
    }

    /// <summary>
    /// Reads through to the wrapped Event on each call, and also exposes BytesInBuffer, which
    /// EventStrategy uses for the payload lookup.
    /// </summary>
    public class EventGuiItem : GuiListItem
    {
        public EventGuiItem(Event e)
        {
            Event = e;
        }

        public Event Event
        {
            get; private set;
        }

        public override string BytesInBuffer
        {
            get
            {
                return Event.bytesInBuffer;
            }
        }

        public override string DeviceID
        {
            get
            {
                return Event.DeviceID;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Event.displayName;
            }
        }

        public override string IDNumber
        {
            get
            {
                return Event.number;
            }
        }

        public override string Description
        {
            get
            {
                return Event.Description;
            }
        }

        public override EGuiListItemType ItemType
        {
            get { return EGuiListItemType.Event; }
        }

        /// <summary>
        /// Disabled when the event has no number.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                if (String.IsNullOrEmpty(Event.number))
                    return false;

                return true;
            }
        }
    }

    public class CompoundGuiItem : GuiListItem
    {
        public CompoundGuiItem(Compound c)
        {
            Compound = c;
        }

        public Compound Compound
        {
            get; private set;
        }
        
        public override EGuiListItemType ItemType
        {
            get { return EGuiListItemType.Compound; }
        }

        public override bool IsEnabled
        {
            get
            {
                // Enabled state comes from the compound's strategy through
                // CompoundHelper.IsEnable.
                return Compound.IsEnable();
            }
        }

        public override string DisplayName
        {
            get
            {
                return Compound.displayName;
            }
        }
    }

    public class ContainerGuiItem : GuiListItem
    {
        public ContainerGuiItem(Container c)
        {
            Container = c;
        }

        public Container Container
        {
            get; private set;
        }

        public override EGuiListItemType ItemType
        {
            get { return EGuiListItemType.Container; }
        }

        public override string DisplayName
        {
            get
            {
                return Container.displayName;
            }
        }

        /// <summary>
        /// Disabled only when the container has no child containers, parameters, events or
        /// compounds; null collections count as empty.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                if ((Container.Containers == null || Container.Containers.Count == 0)
                    && (Container.Parameters == null || Container.Parameters.List.Count == 0)
                        && (Container.Events == null || Container.Events.List.Count == 0)
                    && (Container.Compounds == null || Container.Compounds.List.Count == 0))
                {
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Holds only a label: ItemType Separater selects SeparaterStrategy, and DisplayName returns
    /// the name given at construction.
    /// </summary>
    public class SeparaterGuiItem : GuiListItem
    {
        string _SeparaterName = String.Empty;

        public SeparaterGuiItem(string name)
        {
            _SeparaterName = name;
        }

        public override string DisplayName
        {
            get
            {
                return _SeparaterName;
            }
        }

        public override EGuiListItemType ItemType
        {
            get { return EGuiListItemType.Separater; }
        }
    }

    /// <summary>
    /// Shows the given text as its display name and dispatches to DataStrategy.
    /// </summary>
    public class DataGuiItem : GuiListItem
    {
        string _Data = String.Empty;

        public DataGuiItem(string data)
        {
            _Data = data;
        }

        public override EGuiListItemType ItemType
        {
            get { return EGuiListItemType.Data; }
        }

        public override string DisplayName
        {
            get
            {
                return _Data;
            }
        }
    }
    #endregion
}
