/*
 * Represents one panel module addressed by workplace, group and module IDs, plus the connector it
 * sits on. Its widgets live in two parallel stores that Add fills together: a dictionary keyed by
 * WidgetID and an observable collection for binding. Duplicates are checked against the collection
 * by all four IDs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Devices
{
    public class Module:PanelDevice,IModule
    {
        private int connector;
        private Dictionary<int, Widget> widgets;
        private ObservableCollection<Widget> widgetObs;

        public int Connector
        {
            get
            {
                return connector;
            }
            set
            {
                connector = value;
            }
        }

        public ObservableCollection<Widget> WidgetObs
        {
            get
            {
                return widgetObs;
            }
        }

        public Module(int wID, int gID, int mID, int connectorID)
            :base(wID, gID, mID)
        {         
            widgets = new Dictionary<int, Widget>();
            widgetObs = new ObservableCollection<Widget>();
            connector = connectorID;
        }

        /// <summary>
        /// Dictionary.Add throws when the WidgetID is already a key, and then the observable
        /// collection is left unchanged, so ProcessRCNumber calls ContainsWidget first.
        /// </summary>
        public void Add(Widget widget)
        {
            widgets.Add(widget.WidgetID, widget);
            widgetObs.Add(widget);
        }

        /// <summary>
        /// Matches on all four IDs rather than by reference, so a newly built widget with the same
        /// IDs counts as present.
        /// </summary>
        public bool ContainsWidget(Widget wid)
        {
            bool retVal = false;

            foreach (var widget in widgetObs)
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

        /// <summary>
        /// Module RC Number property
        /// </summary>
        public PanelDeviceProperty RCNumber
        {
            get
            {
                // Reads the RC number from the shared panel state by this module's three IDs on
                // every access; nothing is cached here.
                string rcSID = PanelHelper.GetModuleRCSID(WorkplaceID, GroupID, ModuleID);
                return Panel.Instance.State[rcSID];
            }
        }
    }
}
