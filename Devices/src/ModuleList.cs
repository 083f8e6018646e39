/*
 * Builds the modules of one workplace from panel state notifications and sorts their widgets into
 * four ME lists and one misc list. SubscribeIDs watches each port/connector ID value; when one
 * reports a module for this workplace, ProcessModule creates it on the UI dispatcher and watches
 * its RC number. The RC number selects widget definitions from Modules.xml through ModuleXmlMgr,
 * and PopulateWidgetList copies the new widgets into the lists and raises WidgetsAdded.
 * ClearStates detaches the handlers, empties the module and widget stores, raises WidgetsRemoved
 * and renews the macro attach subscription. DispatcherUIThread must be set before notifications
 * arrive, since module creation and list updates are queued through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using LogNut;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;
using SharedEnums;
using Devices.UcppDotNet;

namespace Devices
{
    public class ModuleList
    {
        /// <summary>
        /// These counts bound the SID loops and the moduleArray dimensions; ports and connectors
        /// are numbered from 1, so each array index is one less.
        /// </summary>
        private const int NumOfPort = 8;
        private const int NumOfConnector = 7;
        private const string modulesXmlPath = "Modules.xml";
        /// <summary>
        /// Level given to every widget built in this class; GetWidgetLevel also returns it when no
        /// range matches.
        /// </summary>
        private const string DefaultLevel = "DEFAULT";
                
        /// <summary>
        /// WidgetsAdded receives a module's whole widget collection. WidgetsRemoved receives
        /// everything that was in the lists just before ClearStates emptied them.
        /// </summary>
        public delegate void WidgetsAddedHandler(IList<Widget> widgets);
        public delegate void WidgetsRemovedHandler(IList<Widget> widgets);
        public event WidgetsAddedHandler WidgetsAdded;
        public event WidgetsRemovedHandler WidgetsRemoved;

        /// <summary>
        /// Holds the per-module RC number and system bar SIDs, while stateList holds the
        /// port/connector ID SIDs.
        /// </summary>
        private PanelDeviceState state;
        private PanelDeviceStateList stateList;
        private ObservableCollection<Module> moduleObs;
        /// <summary>
        /// Indexed as [port - 1, connector - 1] and filled only by ProcessModule; ClearStates walks
        /// it to find which module SIDs to release.
        /// </summary>
        private Module[,] moduleArray;
        /// <summary>
        /// One list per ME group: groups 1 to 4 map to indexes 0 to 3.
        /// </summary>
        private ObservableCollection<WidgetList> mes;
        private WidgetList misc;
        /// <summary>
        /// Only ID notifications whose first field equals this value create modules. The value also
        /// forms the macro SIDs and the DETACHALL function name.
        /// </summary>
        private int workplaceID = 1;
        /// <summary>
        /// Loaded once, when the list is built, from Modules.xml resolved against the current
        /// directory; if the file is missing, every lookup returns nothing.
        /// </summary>
        private ModuleXmlMgr moduleXmlMgr = new ModuleXmlMgr(modulesXmlPath);
        private Dispatcher dispatcherUIThread;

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

        public ObservableCollection<Module> ModuleObs
		{
			get { return moduleObs; }
		}

		public ObservableCollection<WidgetList> MEs
		{
			get { return mes; }
		}

		public WidgetList Misc
		{
			get { return misc; }
		}

        /// <summary>
        /// The first module whose RC number equals one of the three values below decides the
        /// result, and modules reading "ffff" are skipped. For example, modules reading "ffff" and
        /// then "4316" give HD. Any failure, such as a null or non-numeric value, is logged and
        /// gives None.
        /// </summary>
        public E_CrossbarTypes CrossBarType
        {
            get
            {
                try
                {
                    foreach (Module module in moduleObs)
                    {
                        if (module.RCNumber.Property.ToString() != "ffff")
                        {
                            int module1 = Convert.ToInt32(module.RCNumber.Property);

                            #region "Rocky Crossbar"
                            if (module1 == 4310)
                            {
                                return E_CrossbarTypes.SymSD;
                            }

                            #endregion

                            #region "N8 Crossbar"
                            else if (module1 == 4316)
                            {
                                return E_CrossbarTypes.HD;
                            }
                            #endregion

                            #region "Kona3 Crossbar"
                            else if (module1 == 4323)
                            {
                                return E_CrossbarTypes.None;
                            }
                            #endregion

                        }
                    }

                    // Reached when no module's RC number matched any of the three values.
                    return E_CrossbarTypes.None;
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    return E_CrossbarTypes.None;
                }
            }
        }

        /// <summary>
        /// Same scan as CrossBarType with two values, but here SymSD is returned both when nothing
        /// matches and when an error is logged.
        /// </summary>
        public E_CrossbarTypes AuxBusType
        {
            get
            {
                try
                {
                    foreach (Module module in moduleObs)
                    {
                        if (module.RCNumber.Property.ToString() != "ffff")
                        {
                            int module1 = Convert.ToInt32(module.RCNumber.Property);

                            #region "Rocky AuxBus"
                            if (module1 == 4320)
                            {
                                return E_CrossbarTypes.HD;
                            }
                            #endregion

                            #region "Kona3 AuxBus"
                            else if (module1 == 4326)
                            {
                                return E_CrossbarTypes.None;
                            }
                            #endregion

                        }
                    }

                    return E_CrossbarTypes.SymSD;
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    return E_CrossbarTypes.SymSD;
                }
            }
        }

        public Dispatcher DispatcherUIThread
        {
            get
            {
                return dispatcherUIThread;
            }
            set
            {
                dispatcherUIThread = value;
            }
        }

        /// <summary>
        /// Only the state stores and the empty lists are set up here; no SID is watched until
        /// SubscribeIDs is called.
        /// </summary>
        public ModuleList(PanelDeviceState state, PanelDeviceStateList stateList)
        {
            this.state = state;
            this.stateList = stateList;
            this.moduleObs = new ObservableCollection<Module>();
            this.moduleArray = new Module[NumOfPort, NumOfConnector];
            this.mes = new ObservableCollection<WidgetList>();
            // The count matches IsMEModule, which routes groups 1 to 4 into these lists.
            for (int i = 0; i < 4; i++)
            {  //4 ME's
                this.mes.Add(new WidgetList());
            }
            this.misc = new WidgetList();
        }

        /// <summary>
        /// Subscribe all module ID lists.  There are NumOfPort and NumOfConnector (8 and 7) 
        /// </summary>
        public void SubscribeIDs()
        {
            // Attaches OnIDsPropertyChanged to each of the 8 x 7 = 56 port/connector SIDs, then
            // requests them all with one wildcard subscription.
            for (int port = 1; port <= NumOfPort; port++)
            {
                for (int connector = 1; connector <= NumOfConnector; connector++)
                {
                    stateList[PanelHelper.GetPortConnSID(port, connector)].PropertyChanged += OnIDsPropertyChanged;
                }
            }

            // With the current constants this formats as
            // PANEL.PORT[port:1-8].CONNECTOR[con:1-7].ID.
            string moduleRCStateIDWildCard = string.Format("PANEL.PORT[port:1-{0}].CONNECTOR[con:1-{1}].ID", NumOfPort, NumOfConnector);
            stateList.SubscribeSID(moduleRCStateIDWildCard);
        }

        /// <summary>
        /// Clear all SIDs of moduleID lists and rcNumber lists.
        /// </summary>
        public void ClearStates()
        {  
            //remove SIDs in PanelDeviceStateList for erasing caches.
            for (int port = 1; port <= NumOfPort; port++)
            {
                // A handler is detached before its property is removed, and only for SIDs still
                // present, so a repeated ClearStates call skips them.
                for (int connector = 1; connector <= NumOfConnector; connector++)
                {
                    string sid = PanelHelper.GetPortConnSID(port, connector);
                        
                    if (stateList.CheckPropertyAvailability(sid))
                    {
                        stateList[sid].PropertyChanged -= OnIDsPropertyChanged;
                        stateList.RemoveProperty(sid);
                    }
                }
            }

            // Module SIDs are found through moduleArray, so modules placed only in moduleObs, such
            // as the test modules, are not visited here.
            foreach (var module in moduleArray)
            {
                if (module != null)
                {                    
                    string sid = PanelHelper.GetModuleRCSID(module.WorkplaceID, module.GroupID, module.ModuleID);
                    if (state.CheckPropertyAvailability(sid))
                    {
                        state[sid].PropertyChanged -= OnRCNumberPropertyChanged;
                        state.RemoveProperty(sid);
                    }
                }
            }

            foreach (var module in moduleArray)
            {
                if (module != null)
                {
                    string sid = PanelHelper.GetSBSSID(module.WorkplaceID, module.GroupID, module.ModuleID);
                    if (state.CheckPropertyAvailability(sid))
                    {
                        state[sid].PropertyChanged -= OnSystemBarDetectPropertyChanged;
                        state.RemoveProperty(sid);
                    }
                }
            }
            
            //clear objects
            moduleObs.Clear();
            // The array is replaced rather than cleared, so both SID loops above must run before
            // this line.
            moduleArray = new Module[NumOfPort, NumOfConnector];

            #region "Clear WidgetList"

            // Widgets are gathered before the lists are cleared so that WidgetsRemoved can still
            // report them.
            List<Widget> widgets;
            widgets = new List<Widget>();
            foreach (WidgetList widgetList in mes)
            {
                widgets.AddRange(widgetList.Widgets);
            }
            widgets.AddRange(misc.Widgets);

            foreach (WidgetList widgetList in mes)
            {
                widgetList.Clear();
            }

            misc.Clear();

            if (WidgetsRemoved != null)
            {
                WidgetsRemoved(widgets);
            }

            #endregion

            // Removing and re-adding the attach wildcard renews that subscription for the current
            // workplaceID.
            UnsubscribeToMacroAttachType();
            SubscribeToMacroAttachType();
        }

        /// <summary>
        /// Call dotnet function to clear .attach macro ids. 
        /// </summary>
        public void ClearAllMacroAttachments()
        {
            // Example: workplaceID 1 calls PANEL.MACRO1.DETACHALL with an empty parameter list.
            ParameterListDotNet paramList = new ParameterListDotNet();
            string functionName = "PANEL.MACRO" + workplaceID.ToString() + ".DETACHALL";
            UCPPProviderFactory.PanelInstance.CallFunctionId(functionName, paramList);
        }

		#region for Test Demo
		/// <summary>
		/// Creates fixed modules directly in moduleObs and feeds set RC numbers to ProcessRCNumber,
		/// without the ID or RC subscriptions. Each module is added before its ProcessRCNumber
		/// call, because GetModule must find it there. moduleArray stays empty, so ClearStates
		/// releases no SIDs for these modules.
		/// </summary>
		public void AddTestModules()
		{
			for (int i = 1; i <= 4;i++)
			{				
				Module module = new Module(1, i, 1, 1);
				moduleObs.Add(module);
				ProcessRCNumber(1, i, 1, 4323);	// Kona 3 - fixed to 4323
			}

			// ME
			for (int i = 1; i <= 4; i++)
			{
				Module module = new Module(1, i, 11, 1);
				moduleObs.Add(module);
				ProcessRCNumber(1, i, 11, 4330);
			}

			for (int i = 1; i <= 4; i++)
			{
				Module module = new Module(1, i, 21, 1);
				moduleObs.Add(module);
				ProcessRCNumber(1, i, 21, 4335);
			}

			Module module3 = new Module(1, 10, 1, 1);
			moduleObs.Add(module3);
			ProcessRCNumber(1, 10, 1, 4326);	// Aux Bus - Kona 3 - fixed to 4326

			Module module4 = new Module(1, 11, 1, 1);
			moduleObs.Add(module4);
			ProcessRCNumber(1, 11, 1, 4340);	// TitlingME

			Module module5 = new Module(1, 12, 1, 1);
			moduleObs.Add(module5);
			ProcessRCNumber(1, 12, 1, 4350);	// Control

			Module module6 = new Module(1, 13, 1, 1);
			moduleObs.Add(module6);
			ProcessRCNumber(1, 13, 1, 4355);	// Misc
		}

        /// <summary>
        /// Same pattern as AddTestModules with another set of RC numbers. Here 4741 passes through
        /// GetKarreraSrcSel15BtnRCNumber, which reads the other modules' RC numbers from panel
        /// state.
        /// </summary>
        public void AddTestModulesTako()
        {
            for (int i = 1; i <= 4; i++)
            {
                Module module = new Module(1, i, 1, 1);
                moduleObs.Add(module);
                ProcessRCNumber(1, i, 1, 4741);
            }

            for (int i = 1; i <= 4; i++)
            {
                Module module = new Module(1, i, 11, 1);
                moduleObs.Add(module);
                ProcessRCNumber(1, i, 11, 4723);
            }

            for (int i = 1; i <= 4; i++)
            {
                Module module = new Module(1, i, 21, 1);
                moduleObs.Add(module);
                ProcessRCNumber(1, i, 21, 4720);
            }

            Module module3 = new Module(1, 10, 1, 1);
            moduleObs.Add(module3);
            ProcessRCNumber(1, 10, 1, 4739);

            Module module4 = new Module(1, 11, 1, 1);
            moduleObs.Add(module4);
            ProcessRCNumber(1, 11, 1, 4726);
            
            Module module5 = new Module(1, 12, 1, 1);
            moduleObs.Add(module5);
            ProcessRCNumber(1, 12, 1, 4725);
        }
		#endregion

        /// <summary>
        /// Populate the widget lists from the widgets of all modules in moduleObs
        /// </summary>
        public void AddWidgetLists()
        {
            // ProcessRCNumber queues PopulateWidgetList only when a dispatcher is set and the
            // caller is off its thread. Modules processed any other way, as by the test methods,
            // reach the lists through this call.
            foreach (Module module in moduleObs)
            {
                PopulateWidgetList(module);
            }
        }

        public void SubscribeToMacroAttachType()
        {
            // Example: workplaceID 2 gives PANEL.MACRO2.ATTACH.*. The subscription is sent only
            // when the SID is absent, so repeated calls send it once.
            string sid = "PANEL.MACRO" + workplaceID.ToString() + ".ATTACH.*";

            if (!Panel.Instance.StateList.CheckPropertyAvailability(sid))
            {
                Panel.Instance.StateList.SubscribeSID(sid);
            }
        }

        public void UnsubscribeToMacroAttachType()
        {
            // Uses the same SID as SubscribeToMacroAttachType, on the panel's shared state list
            // rather than on this object's stateList.
            string sid = "PANEL.MACRO" + workplaceID.ToString() + ".ATTACH.*";

            if (Panel.Instance.StateList.CheckPropertyAvailability(sid))
            {
                Panel.Instance.StateList.RemoveProperty(sid);
            }
        }
        #region Private

        /// <summary>
        /// Delegate shapes for calls queued on the dispatcher; IDsCallBack matches ProcessModule.
        /// </summary>
        private delegate void RCNumberCallBack(int wID, int gID, int mID, int rcNumber);
        private delegate void SystemBarCallBack(int wID, int gID, int mID, int rcNumber, string moduleName);
        private delegate void IDsCallBack(int port, int connector, int wID, int gID, int mID);
        private delegate void WidgetsEventCallBack(IList<Widget> widgets);

        /// <summary>
        /// Linear search on the three IDs that returns the first match or null, so a later module
        /// with the same IDs in moduleObs is never returned.
        /// </summary>
        private Module GetModule(int wID, int gID, int mID)
        {
            foreach (Module module in moduleObs)
            {
                if (module.WorkplaceID == wID && module.GroupID == gID && module.ModuleID == mID)
                {
                    return module;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs on the dispatcher thread through ProcessModuleCallBack. An out-of-range port or
        /// connector throws on the array store, before the module reaches moduleObs, and the
        /// exception is only logged.
        /// </summary>
        private void ProcessModule(int port, int connector, int wID, int gID, int mID)
        {
            try
            {
                Module module = new Module(wID, gID, mID, connector);
                this.moduleArray[port - 1, connector - 1] = module;
                this.moduleObs.Add(module);

                SubscribeRCNumber(wID, gID, mID);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// RC number 4379 names no widgets itself; it only starts watching the module's system bar
        /// SID, whose value later selects the widgets in ProcessSystemBar.
        /// </summary>
        private void ProcessRCNumber(int wID, int gID, int mID, int rcNumber)
        {
            try
            {
                if (rcNumber == 4379)
                {
                    SubscribeSystemBarSBS(wID, gID, mID);
                    return;
                }

                // A module not yet in moduleObs is ignored, so an RC number only takes effect
                // after ProcessModule or a test method has added the module.
                Module module = GetModule(wID, gID, mID);
                if (module != null)
                {    
                    //Kona3 has two different rcNumbers for Src Sel buttons where there are 15 and 10 buttons
                    //For both types, the modules consist of one 10 button module out of two or three on the panel
                    rcNumber = GetKarreraSrcSel15BtnRCNumber(module, rcNumber);
                    // The two remappings accept disjoint inputs, and their outputs, such as 47411,
                    // match neither input set, so at most one of them changes rcNumber.
                    rcNumber = GetKarreraSrcSel10BtnRCNumber(module, rcNumber);

                    List<WidgetNameID> widNameIDLst = moduleXmlMgr.GetWidgetNameIDs(rcNumber);

                    // Without definitions for the number, the module gets no name and no widgets.
                    // With definitions, GetModuleName looks up the same number, which matches the
                    // Module node already found.
                    if (widNameIDLst.Count != 0)
                    {
                        module.Name = moduleXmlMgr.GetModuleName(rcNumber);
                        foreach (WidgetNameID widNameID in widNameIDLst)
                        {
                            Widget widget = new Widget(wID, gID, mID, rcNumber, widNameID.ID, DefaultLevel);
                            widget.Name = widNameID.Name;
                            // Repeated RC notifications for a module rebuild the same widgets.
                            // This check skips them, which also keeps Module.Add from throwing on
                            // a WidgetID it already holds.
                            if (!module.ContainsWidget(widget))
                            {
                                module.Add(widget);
                            }
                        }

                        // List updates are queued onto the dispatcher thread. With no dispatcher
                        // set, or when already on its thread, the lists are left for
                        // AddWidgetLists.
                        if (dispatcherUIThread != null && !dispatcherUIThread.CheckAccess())
                        {
                            dispatcherUIThread.BeginInvoke(DispatcherPriority.Send
                                                   , new ThreadStart(() =>
                                                   {
                                                       PopulateWidgetList(module);
                                                   }));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ProcessSystemBar(int wID, int gID, int mID, int rcNumber, string moduleName)
        {
            try
            {
                if (rcNumber == 4379)
                {
                    // Widgets here are chosen by module name rather than RC number, while the
                    // module's Name is still looked up by RC number 4379.
                    List<WidgetNameID> widNameIDLst = moduleXmlMgr.GetSystemBarWidgetNameIDs(moduleName);

                    if (widNameIDLst.Count != 0)
                    {
                        Module module = GetModule(wID, gID, mID);

                        if (module != null)
                        {
                            module.Name = moduleXmlMgr.GetModuleName(rcNumber);

                            foreach (WidgetNameID widNameID in widNameIDLst)
                            {
                                Widget widget = new Widget(wID, gID, mID, rcNumber, widNameID.ID, DefaultLevel);
                                widget.Name = widNameID.Name;
                                module.Add(widget);
                            }
                        }

                        if (dispatcherUIThread != null && !dispatcherUIThread.CheckAccess())
                        {
                            dispatcherUIThread.BeginInvoke(DispatcherPriority.Send
                                                   , new ThreadStart(() =>
                                                   {
                                                       PopulateWidgetList(module);
                                                   }));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Gives 4741 or 4728 a distinct number from how many 4731/4734 modules in the same group
        /// sit on a lower connector. A count of 1 appends 1, a count of 2 appends 2, and any other
        /// count keeps the number. Example: a 4741 module on connector 5, with 4731 modules on
        /// connectors 2 and 3 of its group, counts 2 and becomes 47412.
        /// </summary>
        private int GetKarreraSrcSel15BtnRCNumber(Module module, int rcNumber)
        {
            if (rcNumber == 4741 || rcNumber == 4728)
            {
                int srcSel15BtnOrder = 0;

                foreach (Module newModule in ModuleObs)
                {
                    // Modules whose RC number is null or reads "ffff" are not counted. A
                    // non-numeric value makes Convert.ToInt16 throw, and ProcessRCNumber logs it
                    // without building widgets.
                    if (newModule.RCNumber.Property != null && newModule.RCNumber.Property.ToString() != "ffff")
                    {
                        if (module.GroupID.Equals(newModule.GroupID))
                        {
                            if (Convert.ToInt16(newModule.RCNumber.Property) == 4731
                                || Convert.ToInt16(newModule.RCNumber.Property) == 4734)
                            {
                                if (module.Connector > newModule.Connector)
                                {
                                    srcSel15BtnOrder += 1;
                                }
                            }
                        }
                    }
                }

                if (rcNumber == 4741)
                {
                    if (srcSel15BtnOrder == 1)
                    {
                        rcNumber = 47411;
                    }
                    else if (srcSel15BtnOrder == 2)
                    {
                        rcNumber = 47412;
                    }
                }
                else if (rcNumber == 4728)
                {
                    if (srcSel15BtnOrder == 1)
                    {
                        rcNumber = 47281;
                    }
                    else if (srcSel15BtnOrder == 2)
                    {
                        rcNumber = 47282;
                    }
                }
            }

            return rcNumber;
        }

        /// <summary>
        /// Numbers 4731 and 4734 by position among same-group modules carrying those RC numbers;
        /// only a count of exactly one lower-connector peer changes the number. Example: 4731
        /// modules on connectors 2, 4 and 6 get 4731, 47311 and 4731.
        /// </summary>
        private int GetKarreraSrcSel10BtnRCNumber(Module module, int rcNumber)
        {
            if (rcNumber == 4731 || rcNumber == 4734)
            {
                int srcSel10BtnOrder = 0;

                foreach (Module newModule in ModuleObs)
                {
                    if (newModule.RCNumber.Property != null && newModule.RCNumber.Property.ToString() != "ffff")
                    {
                        if (module.GroupID.Equals(newModule.GroupID))
                        {
                            if (Convert.ToInt16(newModule.RCNumber.Property) == 4731
                                || Convert.ToInt16(newModule.RCNumber.Property) == 4734)
                            {
                                // The comparison is strictly greater, so the module never counts
                                // itself, even though it is in ModuleObs with a matching RC
                                // number.
                                if (module.Connector > newModule.Connector)
                                {
                                    srcSel10BtnOrder += 1;
                                }
                            }
                        }
                    }
                }

                if (srcSel10BtnOrder == 1)
                {
                    if (rcNumber == 4731)
                    {
                        rcNumber = 47311;
                    }
                    else if (rcNumber == 4734)
                    {
                        rcNumber = 47341;
                    }
                }
            }

            return rcNumber;
        }

        /// <summary>
        /// True only for the two RC numbers to which GetWidgetLevel gives special levels.
        /// </summary>
        private bool IsBusOrAux(int rcNumber)
        {
            if (rcNumber == 4323 || rcNumber == 4326)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks a level from the widget ID range for RC numbers 4323 and 4326; any other RC
        /// number, or an ID outside the ranges, gives DEFAULT. Example: 4323 with widget 215 gives
        /// BGDANEAR_1ST, and 4326 with widget 815 gives AUXDEL_1ST, the same level as its 401 to
        /// 435 range.
        /// </summary>
        private string GetWidgetLevel(int rcNumber, int widgetID)
        {
            string level = DefaultLevel;
            if (rcNumber == 4323) // BUS
            {
                if (widgetID >= 201 && widgetID <= 235)
                {
                    level = "BGDANEAR_1ST";
                }
                else if (widgetID >= 101 && widgetID <= 135)
                {
                    level = "BGDBNEAR_1ST";
                }
                else if (widgetID >= 801 && widgetID <= 835)
                {
                    level = "K1FILLNEAR_1ST";
                }
                else if (widgetID >= 501 && widgetID <= 535)
                {
                    level = "K2FILLNEAR_1ST";
                }
            }
            else if (rcNumber == 4326) // AUX
            {
                if (widgetID >= 401 && widgetID <= 435)
                {
                    level = "AUXDEL_1ST";
                }
                else if (widgetID >= 101 && widgetID <= 135)
                {
                    level = "AUX1_1ST";
                }
                else if (widgetID >= 801 && widgetID <= 835)
                {
                    level = "AUXDEL_1ST";
                }
                else if (widgetID >= 501 && widgetID <= 535)
                {
                    level = "AUX1_1ST";
                }
            }
            return level;
        }


        /// <summary>
        /// The handler is attached only when state reports the SID absent, so a module whose RC SID
        /// is already present gets no handler from this call.
        /// </summary>
        private void SubscribeRCNumber(int wID, int gID, int mID)
        {
            string sid = PanelHelper.GetModuleRCSID(wID, gID, mID);

            if (!state.CheckPropertyAvailability(sid))
            {
                state[PanelHelper.GetModuleRCSID(wID, gID, mID)].PropertyChanged += OnRCNumberPropertyChanged;
            }
        }

        /// <summary>
        /// Same rule as SubscribeRCNumber, applied to the system bar SID, whose changes go to
        /// OnSystemBarDetectPropertyChanged.
        /// </summary>
        private void SubscribeSystemBarSBS(int wID, int gID, int mID)
        {
            string sid = PanelHelper.GetSBSSID(wID, gID, mID);

            if (!state.CheckPropertyAvailability(sid))
            {
                state[PanelHelper.GetSBSSID(wID, gID, mID)].PropertyChanged += OnSystemBarDetectPropertyChanged;
            }
        }

        /// <summary>
        /// Failures while creating or adding the property are logged and swallowed.
        /// </summary>
        private void AddProp(string sid)
        {
            try
            {
                PanelDeviceProperty prop = new PanelDeviceProperty(sid);
                state.AddProperty(prop);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Moves module creation onto the dispatcher thread. After port, the trailing array
        /// supplies connector, wID, gID and mID, matching IDsCallBack. Nothing runs when no
        /// dispatcher is set or the caller is already on its thread.
        /// </summary>
        private void ProcessModuleCallBack(int port, int connector, int wID, int gID, int mID)
        {
            if (dispatcherUIThread != null && !dispatcherUIThread.CheckAccess())
            {
                dispatcherUIThread.BeginInvoke(DispatcherPriority.Send
                                            , new IDsCallBack(ProcessModule)
                                            , port
                                            , new object[] { connector, wID, gID, mID });
            }
        }

        /// <summary>
        /// Groups 1 to 4 go to mes[GroupID - 1], for example group 3 to mes[2], and all other
        /// groups go to misc. Widgets already present by all four IDs are skipped, yet WidgetsAdded
        /// still receives the module's full WidgetObs.
        /// </summary>
        private void PopulateWidgetList(Module module)
        {
            try
            {
                if (IsMEModule(module.GroupID))
                {
                    #region "MEs"

                    int meIndex = module.GroupID - 1;
                    foreach (Widget widget in module.WidgetObs)
                    {
                        if (!ContainsWidget(widget, mes[meIndex]))
                        {
                            mes[meIndex].Add(widget);
                        }
                    }

                    #endregion
                }
                else
                {
                    #region "Others"
                    foreach (Widget widget in module.WidgetObs)
                    {
                        if (!ContainsWidget(widget, misc))
                        {
                            misc.Add(widget);
                        }
                    }
                    #endregion
                }

                if (WidgetsAdded != null)
                {
                    WidgetsAdded(module.WidgetObs);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Only groups 1 to 4 qualify; any other value, including 0 or a negative, is treated as
        /// misc.
        /// </summary>
        private bool IsMEModule(int groupID)
        {
            if (groupID == 1
                || groupID == 2
                || groupID == 3
                || groupID == 4)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same four-ID match as Module.ContainsWidget, applied to a shared list that mixes widgets
        /// from many modules.
        /// </summary>
        private bool ContainsWidget(Widget wid, WidgetList widList)
        {
            bool retVal = false;

            foreach (var widget in widList.Widgets)
            {
                if (widget.WorkplaceID == wid.WorkplaceID
                    && widget.GroupID == wid.GroupID
                    && widget.ModuleID == wid.ModuleID
                    && widget.WidgetID == wid.WidgetID)
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        #region ISSI Ids Event Handler

        /// <summary>
        /// The value is read as dotted IDs, while the port and connector come from the SID itself.
        /// For example, "1.3.11" gives workplace 1, group 3 and module 11. An empty value is
        /// ignored; fewer than three fields, or a field outside the Int16 range, throws and is
        /// logged; IDs for another workplace are dropped.
        /// </summary>
        private void OnIDsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                PanelDeviceProperty prop = sender as PanelDeviceProperty;
                string property = prop.Property.ToString();
                if (property != string.Empty)
                {
                    int port = 0;
                    int connector = 0;
                    PanelHelper.GetPortConn(prop.SID, out port, out connector);

                    string[] ids = property.Split('.');
                    int wID = Convert.ToInt16(ids[0]);
                    int gID = Convert.ToInt16(ids[1]);
                    int mID = Convert.ToInt16(ids[2]);

                    if (wID == this.workplaceID)
                    {
                        ProcessModuleCallBack(port, connector, wID, gID, mID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

		/// <summary>
		/// The SID yields the module's three IDs. The value must be non-empty, differ from "ffff"
		/// and parse as a short; for example, "4330" reaches ProcessRCNumber as 4330. Any other
		/// value is logged as an error, showing either the value or a null/empty note.
		/// </summary>
		private void OnRCNumberPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				PanelDeviceProperty prop = sender as PanelDeviceProperty;
				int wID = 0;
				int gID = 0;
				int mID = 0;

				PanelHelper.GetModuleIDs(prop.SID, out wID, out gID, out mID);

                short rcNumber;                
                string rcNumberStr = Convert.ToString(prop.Property);

                if (!string.IsNullOrEmpty(rcNumberStr)
                    && !rcNumberStr.Equals("ffff")
                    && short.TryParse(rcNumberStr, out rcNumber))
                {
                    ProcessRCNumber(wID, gID, mID, rcNumber);
                }
                else
                {
                    if (string.IsNullOrEmpty(rcNumberStr))
                    {
                        rcNumberStr = "property value is null or empty";
                    }

                    LogManager.LogError(string.Format("OnRCNumberPropertyChanged p.property value is invalid {0}", rcNumberStr));
                }
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

        /// <summary>
        /// Only two exact values are acted on, selecting the long or short system bar definitions.
        /// Both pass RC number 4379, the only number ProcessSystemBar accepts. Any other non-empty
        /// value is ignored.
        /// </summary>
        private void OnSystemBarDetectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                PanelDeviceProperty prop = sender as PanelDeviceProperty;
                Trace.WriteLine(prop.SID.ToString());
                if (prop.Property.ToString() != string.Empty)
                {                    
                    int wID = 0;
                    int gID = 0;
                    int mID = 0;
                
                    PanelHelper.GetSBSIDs(prop.SID, out wID, out gID, out mID);
                                      
                    if (prop.Property.ToString() == "11.01.01.01")
                    {
                        int panelDetectRCNumber = 4379;
                        string systemBarLong = "System Bar Module Long";
                        ProcessSystemBar(wID, gID, mID, panelDetectRCNumber, systemBarLong);
                    }
                    else if (prop.Property.ToString() == "00.00.11.01")
                    {
                        int panelDetectRCNumber = 4379;
                        string systembarShort = "System Bar Module Short";
                        ProcessSystemBar(wID, gID, mID, panelDetectRCNumber, systembarShort);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion        

		#endregion
    }
}
