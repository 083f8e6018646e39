/*
 * Links router sources to external devices in the frame's router list: it creates, edits, removes
 * and searches those links. An entry is made in two steps. One side is picked and held in the
 * shared EngRouterModel singleton, and the other pick calls the matching AddEntry overload, which
 * writes the pair and clears both held values. The availability checks keep each source and each
 * device to one entry at most. Edits act on the entry held as SelectedEntry.
 */
using System;
using System.Windows.Input;
using Devices;
using RtrSrcExtDevDispItem = Devices.ListRouterExtDev.RtrSrcExtDevDispItem;

namespace MMS_Master.Pages.EngSetup
{
    /// <summary>
    /// Adding, changing, removing and finding the router source to external device entries.
    /// </summary>
    public partial class Eng_Router
    {
        /// <summary>
        /// Read from the frame's list collection on every access, so it reflects the list the frame
        /// holds at that moment; the as cast yields null if that list is of another type.
        /// </summary>
        private static ListRouterExtDev RouterExtDevList
        {
            get { return SystemResources.Frame.ListCollection.RouterExtDev as ListRouterExtDev; }
        }

        /// <summary>
        /// A router source can go into one entry only.
        /// </summary>
        private bool IsRtrSrcAvailable(string routerSource)
        {
            // Null or empty text is never available; otherwise the source is free only when no
            // display item is found for it, so a source already linked in an entry returns false.
            return !string.IsNullOrEmpty(routerSource) && RouterExtDevList.GetDispItem(routerSource) == null;
        }

        /// <summary>
        /// An external device can go into one entry only; 0 is no device.
        /// </summary>
        private bool IsExtDevAvailable(UInt16 deviceID)
        {
            // ID 0 returns false before any lookup is made.
            return deviceID != 0 && RouterExtDevList.GetDispItem(deviceID) == null;
        }

        /// <summary>
        /// Completes an entry with the held external device.
        /// </summary>
        private void AddEntry(string routerSource)
        {
            // If AddItem throws, the catch logs it and both held selections stay set, because the
            // clearing lines are never reached.
            try
            {
                ExternalDevice device = EngRouterModel.Instance.SelectedExtDev;
                RouterExtDevList.AddItem(GetDeviceID(device.DID), (UInt16)device.Type, routerSource);
                EngRouterModel.Instance.SelectedExtDev = null;
                // Clearing both sides after the add makes the next pick start a new pair instead
                // of completing this one.
                EngRouterModel.Instance.SelectedRouterSource = EngRouterModel.NoRouterSource;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Completes an entry with the held router source.
        /// </summary>
        private void AddEntry(ExternalDevice device)
        {
            try
            {
                // Mirrors the other overload: here the device comes from the pick and the router
                // source from the model.
                RouterExtDevList.AddItem(GetDeviceID(device.DID), (UInt16)device.Type, EngRouterModel.Instance.SelectedRouterSource);
                EngRouterModel.Instance.SelectedExtDev = null;
                EngRouterModel.Instance.SelectedRouterSource = EngRouterModel.NoRouterSource;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        private void ModifyEntryRtrSrc(string routerSource)
        {
            try
            {
                RtrSrcExtDevDispItem entry = EngRouterModel.Instance.SelectedEntry;
                if (entry == null) return;
                // Only the router source changes; the entry ID, device ID and device type are
                // passed back as they were. No availability check is made here.
                RouterExtDevList.ModifyItem(entry.EntryID, routerSource, entry.ExtDevID, entry.ExtDevType);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        private void ModifyEntryExtDev(ExternalDevice device)
        {
            try
            {
                RtrSrcExtDevDispItem entry = EngRouterModel.Instance.SelectedEntry;
                if (entry == null) return;
                // Only the device changes; the entry ID and router source name are kept.
                RouterExtDevList.ModifyItem(entry.EntryID, entry.RtrSrcName, GetDeviceID(device.DID), (UInt16)device.Type);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        protected void ExecuteEntryRemove(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                RtrSrcExtDevDispItem item = args.Parameter as RtrSrcExtDevDispItem;
                if (item == null) return;
                // Leaving the operation mode when the selected entry is removed keeps later picks
                // from editing an entry that no longer exists.
                if (item == EngRouterModel.Instance.SelectedEntry)
                    EngRouterModel.Instance.OperationMode = EngRouterModes.None;
                RouterExtDevList.RemoveItem(item.EntryID);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Selects the entry of the typed router source; without one, the source is held for a
        /// new entry (Add mode) and scrolled into view.
        /// </summary>
        private void SearchRouterSource(string routerSource)
        {
            try
            {
                // An existing entry takes precedence: it is selected, and nothing is held or
                // scrolled.
                RtrSrcExtDevDispItem item = RouterExtDevList.GetDispItem(routerSource);
                if (item != null)
                {
                    SelectEntry(item);
                    return;
                }
                // In Add mode a source with no entry becomes the held source; outside Add mode it
                // is only scrolled to. The button is scrolled into view in both cases.
                if (EngRouterModel.Instance.OperationMode == EngRouterModes.Add && IsRtrSrcAvailable(routerSource))
                    SelectRouterSource(routerSource);
                BringButtonIntoView(RouterSourcesItems, routerSource);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
    }
}
