/*
 * Keeps a read-only mirror of a device's macro status list. Each subscription event updates
 * bindable MacroStatusDispItem objects in the base itemList and raw MacroStatusItem objects in
 * macroStatusItemList. ListBegin empties both, ListAdd appends to both, and ListSet patches both
 * at position IndexID. ListEnd and every add or set raise ListReady. Nothing is sent back to the
 * device, and SetMacroStatusItem throws on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CplClient;
using SharedEnums;
using LogNut;
using CsLib;
using System.Windows.Threading;
using Devices.CplList;

namespace Devices
{
    /// <summary>
    /// Display and raw items are appended together, so position N holds the same entry in both
    /// lists.
    /// </summary>
    public class ListMacroStatus : DispatcherListBase<ListMacroStatus.MacroStatusDispItem>
    {
        #region Fields
        private List<MacroStatusItem> macroStatusItemList;
        #endregion

        #region Constructors
        /// <summary>
        /// Only the item event is hooked, and only when listSub exists. No ListReady handler and no
        /// WhatSuiteAmI resubscribe are attached here.
        /// </summary>
        public ListMacroStatus(
            E_LID lid,
            E_DID did,
            ushort listNumber,
            E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {

            try
            {
                if (listSub != null)
                {
                    // Subscribe to macro status items
                    listSub.ReceiveMacroStatusItemEvent += new CPLListSubscription.ReceiveMacroStatusItemHandler(OnMacroStatusListReceived);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Statuses other than the four cases below are ignored. Exceptions are logged, and the
        /// handler returns normally.
        /// </summary>
        private void OnMacroStatusListReceived(object sender, MacroStatusItemEventArgs e)
        {
            try
            {

                switch (e.Status)
                {
                    // A new transfer empties both lists and replaces the raw list with a fresh
                    // one.
                    case E_ListItemStatusStates.ListBegin:
                        if (macroStatusItemList != null)
                        {
                            macroStatusItemList.Clear();
                            this.itemList.Clear();
                        }
                        this.macroStatusItemList = new List<MacroStatusItem>();
                        break;
                    case E_ListItemStatusStates.ListEnd:
                        OnListReady(EventArgs.Empty);
                        break;
                    case E_ListItemStatusStates.ListAdd:
                        // This case relies on an earlier ListBegin having created
                        // macroStatusItemList. The display item is appended before the raw one.
                        AddMacroStatusItem(e.Item);
                        macroStatusItemList.Add(e.Item);
                        OnListReady(e);
                        break;
                    case E_ListItemStatusStates.ListSet:
                        // The display item at position IndexID is patched with no handle check.
                        // The raw entry is replaced only when that position exists and holds the
                        // same ItemHandle; for example, IndexID 0 with one stored item of equal
                        // handle replaces element 0.
                        ModifyMacroStatusItem(e.Item);
                        if (macroStatusItemList != null &&
                            macroStatusItemList.Count > e.Item.IndexID &&
                            macroStatusItemList[e.Item.IndexID].ItemHandle == e.Item.ItemHandle)
                        {
                            // update backing data
                            macroStatusItemList[e.Item.IndexID] = e.Item;
                        }
                        OnListReady(e);
                        break;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Field names differ between the two types: Name maps to MacroName and RunSource maps to
        /// WhoStartedMacro. No PropertyChanged is raised, since the new object has no listeners
        /// yet.
        /// </summary>
        private void AddMacroStatusItem(MacroStatusItem macroStatus)
        {
            try
            {
                MacroStatusDispItem dispItem = new MacroStatusDispItem();
                dispItem.IndexID = macroStatus.IndexID;
                dispItem.MacroID = macroStatus.MacroID;
                dispItem.Status = macroStatus.Status;
                dispItem.MacroName = macroStatus.Name;
                dispItem.WhoStartedMacro = macroStatus.RunSource;
                dispItem.Date = macroStatus.Date;

                itemList.Add(dispItem);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Returns a separate copy of the raw entry at position nIndex. It returns a default item
        /// when the list is null, the position is out of range, or the entry is null.
        /// </summary>
        private MacroStatusItem LoadMacroStatusItem(ushort nIndex)
        {
            MacroStatusItem macroStatus = new MacroStatusItem();
            try
            {
                if (macroStatusItemList != null &&
                    nIndex < macroStatusItemList.Count &&
                    macroStatusItemList[nIndex] != null)
                {
                    macroStatus.ItemHandle = macroStatusItemList[nIndex].ItemHandle;
                    macroStatus.IndexID = macroStatusItemList[nIndex].IndexID;
                    macroStatus.MacroID = macroStatusItemList[nIndex].MacroID;
                    macroStatus.Status = macroStatusItemList[nIndex].Status;
                    macroStatus.Name = macroStatusItemList[nIndex].Name;
                    macroStatus.RunSource = macroStatusItemList[nIndex].RunSource;
                    macroStatus.Date = macroStatusItemList[nIndex].Date;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return macroStatus;
        }

        /// <summary>
        /// Throws on every call, outside any try block, so the exception reaches the caller.
        /// Entries change only through incoming subscription events.
        /// </summary>
        public void SetMacroStatusItem(MacroStatusItem macroStatusItem)
        {
            // Read only list
            throw new Exception("Macro Status List is Read only!");
        }

        /// <summary>
        /// Uses the same name mapping as AddMacroStatusItem. Setters notify only for values that
        /// differ, and a failure is logged so the raw-list check still runs.
        /// </summary>
        private void ModifyMacroStatusItem(MacroStatusItem macroStatus)
        {
            try
            {
                ushort index = macroStatus.IndexID;
                if (itemList[index] != null)
                {
                    // update display data
                    itemList[index].IndexID = macroStatus.IndexID;
                    itemList[index].MacroID = macroStatus.MacroID;
                    itemList[index].Status = macroStatus.Status;
                    itemList[index].MacroName = macroStatus.Name;
                    itemList[index].WhoStartedMacro = macroStatus.RunSource;
                    itemList[index].Date = macroStatus.Date;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Bindable view of one macro entry. Each setter raises PropertyChanged with its own
        /// property name, but only when the value changes.
        /// </summary>
        public sealed class MacroStatusDispItem : INotifyPropertyChanged
        {
            #region Display Fields
            private ushort indexID;
            public ushort IndexID
            {
                get { return indexID; }
                set
                {
                    if (indexID != value)
                    {
                        indexID = value;
                        OnPropertyChanged("IndexID");
                    }
                }
            }

            private ushort macroID;
            public ushort MacroID
            {
                get { return macroID; }
                set
                {
                    if (macroID != value)
                    {
                        macroID = value;
                        OnPropertyChanged("MacroID");
                    }
                }
            }

            /// <summary>
            /// String != compares contents, so assigning an equal name raises no event.
            /// </summary>
            private string macroName;
            public string MacroName
            {
                get { return macroName; }
                set
                {
                    if (macroName != value)
                    {
                        macroName = value;
                        OnPropertyChanged("MacroName");
                    }
                }
            }

            private eMacroStatus status;
            public eMacroStatus Status
            {
                get { return status; }
                set
                {
                    if (status != value)
                    {
                        status = value;
                        OnPropertyChanged("Status");
                    }
                }
            }

            private eMacroRunSource whoStartedMacro;
            public eMacroRunSource WhoStartedMacro
            {
                get { return whoStartedMacro; }
                set
                {
                    if (whoStartedMacro != value)
                    {
                        whoStartedMacro = value;
                        OnPropertyChanged("WhoStartedMacro");
                    }
                }
            }

            /// <summary>
            /// Date is kept as the text received and compared by content, like MacroName.
            /// </summary>
            private string date;
            public string Date
            {
                get { return date; }
                set
                {
                    if (date != value)
                    {
                        date = value;
                        OnPropertyChanged("Date");
                    }
                }
            }

            #endregion

            #region INotifyPropertyChanged

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// With no handlers attached, nothing is raised.
            /// </summary>
            private void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            #endregion
        }
        #endregion
    }
}
