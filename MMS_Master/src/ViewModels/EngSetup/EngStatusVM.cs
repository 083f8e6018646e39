using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Devices;
using LogNut;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup
{
    /// <summary>
    /// Model of the engineering status page: one EngStatusModel per processor of the frame's panel
    /// connections (version) list, ordered by processor type and then by control surface.
    /// </summary>
    public class EngStatusVM : PageModelBase
    {
        private EventHandler listReadyHandler;

        public EngStatusVM()
        {
            StatusList = new ObservableCollection<EngStatusModel>();
            listReadyHandler = new EventHandler(OnPanelConnectionsReady);
        }

        public ObservableCollection<EngStatusModel> StatusList { get; private set; }

        public override void Subscribe()
        {
            IItemList list = SystemResources.Frame.ListCollection.PanelConnections;
            list.ListReady += listReadyHandler;
            list.Subscribe();
            Update();
        }

        /// <summary>
        /// Only the page's handler is detached: the window and the image store read the same list
        /// while the page is hidden, so the list stays subscribed.
        /// </summary>
        public override void Unsubscribe()
        {
            SystemResources.Frame.ListCollection.PanelConnections.ListReady -= listReadyHandler;
        }

        /// <summary>
        /// Rebuilds the rows from the list's display items; a version that differs from the
        /// frame's (VerColor 1) is shown in red.
        /// </summary>
        public override void Update()
        {
            try
            {
                List<EngStatusModel> rows = new List<EngStatusModel>();
                IEnumerable<ListPanelConnections.VersionDispItem> items = SystemResources.Frame.ListCollection.PanelConnections.ItemList as IEnumerable<ListPanelConnections.VersionDispItem>;
                if (items != null)
                {
                    foreach (ListPanelConnections.VersionDispItem item in items.ToArray())
                    {
                        EngStatusModel row = new EngStatusModel(item.CpuType, item.CtrlSurface ?? string.Empty);
                        row.NodeName = item.NodeName;
                        row.NodeType = item.NodeType;
                        row.IPAddress = item.IPAddress;
                        row.SwVersion = item.SwVersion;
                        row.SwDate = item.SwDate;
                        row.VerColor = item.VerColor == 0 ? System.Windows.SystemColors.ControlTextBrush : Brushes.Red;
                        rows.Add(row);
                    }
                }
                StatusList.Clear();
                foreach (EngStatusModel row in rows.OrderBy(r => r.StatusOrder).ThenBy(r => r.CtrlOrder))
                {
                    StatusList.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnPanelConnectionsReady(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke((Action)Update);
        }
    }
}
