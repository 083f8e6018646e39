/*
 * Maintains a bindable list of source alias entries that arrive from a device subscription and
 * sends single-field edits back. Items come in as a stream of status events: Begin resets both
 * lists, each Idle item is appended, CurrentItemUpdate replaces an entry in place, and Done raises
 * ListReady. Each received SourceAliasItem is kept raw in sourceAliasItemList and copied into a
 * SourceDispItem in the base itemList. That display item carries a chosen display name cut to 8
 * characters, plus a colour and an invert flag looked up in a second list. The public setters take
 * a one-based alias ID, copy the stored raw item, change one or more fields and send it back. A
 * change to the WhatSuiteAmI property triggers a full unsubscribe and resubscribe on the
 * dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using CplClient;
using LogNut;
using SharedEnums;
using Devices.CplList;
using Devices.CplParameters;

namespace Devices
{
    /// <summary>
    /// Display rows are SourceDispItem objects held in the base itemList; raw device items are held
    /// separately in sourceAliasItemList.
    /// </summary>
    public class ListSrcAliasNames : DispatcherListBase<ListSrcAliasNames.SourceDispItem>, System.ComponentModel.INotifyPropertyChanged
    {
		/// <summary>
		/// Raw items in arrival order, so position i matches itemList position i as long as both
		/// are appended together. Stays null until the first Begin status creates it, and loadAlias
		/// reads it to build outgoing items.
		/// </summary>
		private List<SourceAliasItem> sourceAliasItemList = null;
        
        #region constructor
        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="lid"></param>
		/// <param name="did"></param>
		/// <param name="flag"></param>
        public ListSrcAliasNames(E_LID lid, E_DID did, E_SubscribeFlags flag)
			: base(lid, did, flag)
		{
			// Exceptions here are logged and swallowed, so the object is always constructed,
			// possibly with only some handlers attached. If listSub is null, no handler is
			// attached and the list never fills.
			try
			{
				if (listSub != null)
				{
					listSub.ReceiveSourceAliasEvent += OnSrcAliasNamesListReceived;
                    (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += OnWhatSuiteAmIChanged;
					ListReady += OnSourceAliasItemListReady;
				}
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
		}

		void OnSourceAliasItemListReady(object sender, EventArgs e)
		{
        }

        /// <summary>
        /// Any PropertyChanged raised by WhatSuiteAmI triggers a resubscribe, whatever property
        /// name the event carries.
        /// </summary>
        private void OnWhatSuiteAmIChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                ResubscribeList();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Unsubscribe and re-subscribe after changing property value in device
        /// </summary>
        private void ResubscribeList()
        {
            try
            {
                // When called from a worker thread, the method re-queues itself on the dispatcher
                // at Send, the highest priority, and returns. The queued call then takes the else
                // branch. With no dispatcher at all, the work runs directly on the calling thread.
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action(ResubscribeList));
                }
                else
                {
                    // Unsubscribe runs before Subscribe, so the two calls always happen together
                    // and in this order on one thread.
                    Unsubscribe();
                    Subscribe();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private void OnSrcAliasNamesListReceived(object sender, SourceAliasItemEventArgs e)
        {
            try
            {
                // Begin, Idle, Done and CurrentItemUpdate are handled; every other status is
                // ignored. Any exception in a branch is logged and the remaining steps of that
                // branch are skipped.
                switch (e.Status)
                {
                    case E_ListItemStatusStates.Begin:
                        // On the first Begin the raw list is still null, so itemList is cleared
                        // only when an earlier list existed. The cleared raw list is then replaced
                        // by a fresh one.
                        if (sourceAliasItemList != null)
                        {
                            sourceAliasItemList.Clear();
                            itemList.Clear();
                        }
                        sourceAliasItemList = new List<SourceAliasItem>();
                        break;
                    case E_ListItemStatusStates.Done:
                        OnListReady();
                        break;
                    case E_ListItemStatusStates.Idle:
                        // The display item and the raw item are appended in the same step so their
                        // positions stay aligned. AddSourceAliasItem logs its own exceptions and
                        // returns, so the raw item is appended even when building the display item
                        // fails.
                        AddSourceAliasItem( e.Item);
                        sourceAliasItemList.Add(e.Item);            
                        break;
                    case E_ListItemStatusStates.CurrentItemUpdate:
                        // The display row is found by position (SourceAliasID - 1), while the raw
                        // entry is found by matching ItemHandle. For example, an update for alias
                        // 3 whose handle sits at position 2 rewrites itemList[2] and replaces
                        // sourceAliasItemList[2]. If no handle matches, the raw list stays as it
                        // was.
                        ModifySourceAliasItem(e.Item);
                        // E.Item.ItemHandle to index i
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            if (sourceAliasItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                sourceAliasItemList.RemoveAt(i);
                                sourceAliasItemList.Insert(i, e.Item);
                            break;
                            }
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
            LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Builds a new display row from one raw item. IsConfigurable is set only here;
        /// ModifySourceAliasItem leaves it at the first value received.
        /// </summary>
        private void AddSourceAliasItem(SourceAliasItem source)
		{
		    try
		    {
		        var sourceAlias = new SourceDispItem();
		        sourceAlias.SourceAliasID = source.SourceAliasID;
		        sourceAlias.SourceAliasName = source.SourceAliasName;
		        sourceAlias.SourceAliasNickname = source.SourceAliasNickname;
		        sourceAlias.KeySourceID = source.KeySourceID;
		        sourceAlias.EngSourceID = source.EngSourceID;
		        sourceAlias.EngSourceName = source.EngSourceName;
		        sourceAlias.LogicalMachineID = source.LogicalMachineID;
		        sourceAlias.SourceAliasModuleName = source.SourceAliasModuleName;
		        sourceAlias.SourceAliasMenuName = source.SourceAliasMenuName;
		        sourceAlias.KeySourceName = source.KeySourceName;
                sourceAlias.IsConfigurable = Convert.ToBoolean(source.IsConfigurable);
		        sourceAlias.Name = GetSourceName(source);
		        // The display name is limited to 8 characters, for example "Microphone 1" becomes
		        // "Micropho". Names of 8 or fewer characters are kept whole.
		        if (sourceAlias.Name.Length > 8)
		        {
		            sourceAlias.Name = sourceAlias.Name.Substring(0, 8);
		        }
		        sourceAlias.EngSrcDispName = GetEngSrcDispName(source);
		        sourceAlias.SourceColor = GetSourceColor(source);
		        sourceAlias.Invert = GetInvert(source);
		        itemList.Add(sourceAlias);
		    }
		    catch (Exception e)
		    {
		        LogManager.LogException(e);
		    }
		}

        /// <summary>
        /// Assumes alias IDs run 1, 2, 3 in list order, so alias ID n lives at itemList[n - 1]; ID
        /// 4, for example, updates itemList[3]. An ID of 0 or less, or an ID past the end of the
        /// list, changes nothing. The existing object is edited field by field, so each setter
        /// raises its own PropertyChanged, and IsSelected and IsConfigurable keep their values.
        /// </summary>
        private void ModifySourceAliasItem(SourceAliasItem source)
        {
            try
            {
                int index = source.SourceAliasID - 1;
                if (index >= 0)
                {
                    if (itemList.Count > index)
                    {
                        itemList[index].SourceAliasID = source.SourceAliasID;
                        itemList[index].SourceAliasName = source.SourceAliasName;
                        itemList[index].SourceAliasNickname = source.SourceAliasNickname;
                        itemList[index].KeySourceID = source.KeySourceID;
                        itemList[index].EngSourceID = source.EngSourceID;
                        itemList[index].EngSourceName = source.EngSourceName;
                        itemList[index].SourceAliasModuleName = source.SourceAliasModuleName;
                        itemList[index].SourceAliasMenuName = source.SourceAliasMenuName;
                        itemList[index].KeySourceName = source.KeySourceName;
                        itemList[index].LogicalMachineID = source.LogicalMachineID;
                        itemList[index].Name = GetSourceName(source);
                        if (itemList[index].Name.Length > 8)
                        {
                            itemList[index].Name = itemList[index].Name.Substring(0, 8);
                        }
                        itemList[index].EngSrcDispName = GetEngSrcDispName(source);
                        itemList[index].SourceColor = GetSourceColor(source);
                        itemList[index].Invert = GetInvert(source);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

		/// <summary>
		/// Returns an empty string when the shared colour list is missing or is not a
		/// ListSrcAliasSrcColors. Otherwise it returns whatever that list holds for this alias ID.
		/// </summary>
		private string GetSourceColor(SourceAliasItem sourceAliasItem)
		{
			var srcColor = string.Empty;
            var srcAliasColors = Frame.Instance.ListCollection.SourceAliasSourceColors as ListSrcAliasSrcColors;
			if (srcAliasColors != null)
			{
				srcColor = srcAliasColors.GetSourceColor(sourceAliasItem.SourceAliasID);
			}
			return srcColor;
		}

		/// <summary>
		/// A GetINV result of 0 gives false and any other value gives true. If the colour list is
		/// unavailable, the result is false.
		/// </summary>
		private bool GetInvert(SourceAliasItem sourceAliasItem)
		{
			var invert = false;
            var srcAliasColors = Frame.Instance.ListCollection.SourceAliasSourceColors as ListSrcAliasSrcColors;
			if (srcAliasColors != null)
			{
				if (srcAliasColors.GetINV(sourceAliasItem.SourceAliasID) == 0)
				{
					invert = false;
				}
				else
				{
					invert = true;
				}
			}
			return invert;
		}

        /// <summary>
        /// Falls back to the numeric EngSourceID as text when EngSourceName is null or empty, for
        /// example 12 gives "12".
        /// </summary>
        private string GetEngSrcDispName(SourceAliasItem sourceAliasItem)
        {
            var name = string.Empty;
            if (!string.IsNullOrEmpty(sourceAliasItem.EngSourceName))
            {
                name = sourceAliasItem.EngSourceName;
            }
            else
            {
                name = sourceAliasItem.EngSourceID.ToString();
            }
            return name;
        }

        /// <summary>
        /// Picks the first name that is not empty, in this order: menu name, nickname, module name,
        /// EngSourceName, SourceAliasName, then the alias ID as text. For example, an empty menu
        /// name and the nickname "Lead" give "Lead". Only an exact empty string counts as missing
        /// here, because a null value is not equal to string.Empty.
        /// </summary>
        private string GetSourceName(SourceAliasItem sourceAliasItem)
        {
            var name = string.Empty;

            if(sourceAliasItem.SourceAliasMenuName != string.Empty)
            {
                name = sourceAliasItem.SourceAliasMenuName;
            }
            else if (sourceAliasItem.SourceAliasNickname != string.Empty)
            {
                name = sourceAliasItem.SourceAliasNickname;
            }
            else if (sourceAliasItem.SourceAliasModuleName != string.Empty)
            {
                name = sourceAliasItem.SourceAliasModuleName;
            }
            else if (sourceAliasItem.EngSourceName != string.Empty)
            {
                name = sourceAliasItem.EngSourceName;
            }
            else if (sourceAliasItem.SourceAliasName != string.Empty)
            {
                name = sourceAliasItem.SourceAliasName;
            }
            else
            {
                name = sourceAliasItem.SourceAliasID.ToString();
            }

            return name;
        }

        /// <summary>
        /// Marks the item as a CurrentItemUpdate and hands it to listSub. Nothing local is changed
        /// here; both lists change only when OnSrcAliasNamesListReceived receives an item.
        /// </summary>
        private void setAliasItem(SourceAliasItem itm)
        {
            try
            {
                itm.ItemStatus = (ushort)E_ListItemStatusStates.CurrentItemUpdate;
                listSub.SetSourceAliasItem(DID, LID, 1, itm);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private SourceAliasItem loadAlias(int Index)
        {
            // ItemStatus is set later by setAliasItem, and IsConfigurable is not among the fields
            // copied below.
            var param = new SourceAliasItem();
            try
            {
                // Index is one-based to match SourceAliasID, so Index 1 reads
                // sourceAliasItemList[0]. Every field is copied from the last received item, which
                // lets each setter change a single field and send the rest unchanged. If Index is
                // out of range, the exception is logged and passed on to the caller, so nothing
                // is sent.
                param.ItemHandle = this.sourceAliasItemList[Index - 1].ItemHandle;
                param.SourceAliasID = this.sourceAliasItemList[Index - 1].SourceAliasID;
                param.SourceAliasName = this.sourceAliasItemList[Index - 1].SourceAliasName;
                param.SourceAliasNickname = this.sourceAliasItemList[Index - 1].SourceAliasNickname;
                param.EngSourceID = this.sourceAliasItemList[Index - 1].EngSourceID;
                param.EngSourceName = this.sourceAliasItemList[Index - 1].EngSourceName;
                param.KeySourceID = this.sourceAliasItemList[Index - 1].KeySourceID;
                param.SourceAliasModuleName = this.sourceAliasItemList[Index - 1].SourceAliasModuleName;
                param.LogicalMachineID = this.sourceAliasItemList[Index - 1].LogicalMachineID;
                param.SourceAliasMenuName = this.sourceAliasItemList[Index - 1].SourceAliasMenuName;
                param.KeySourceName = this.sourceAliasItemList[Index - 1].KeySourceName;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                throw;
            }
            return param;
        }

		/// <summary>
		/// SetSourceName.
		/// </summary>
		/// <param name="vData"></param>
		/// <param name="AliasID"></param>
        public void SetSourceName(string vData, int AliasID)
        {
            try
            {
                // loadAlias reads index AliasID - 1, so 0 is mapped to 1 to target the first alias
                // instead of index -1. A negative or too-large ID throws inside loadAlias, is
                // logged there and again here, and nothing is sent. Every setter below starts with
                // this same mapping.
                if (AliasID == 0)
                {
                    AliasID = 1;
                }

                var param = loadAlias(AliasID);

                // Only EngSourceName changes. It is the fourth choice in GetSourceName and the
                // first choice in GetEngSrcDispName.
                param.EngSourceName = vData;
                setAliasItem(param);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Set Source ID
        /// </summary>
        /// <param name="vData"></param>
        /// <param name="AliasID"></param>
        public void SetSourceID(ushort vData, int AliasID)
        {
            try
            {
                if (AliasID == 0)
                {
                    AliasID = 1;
                }
                var param = loadAlias(AliasID);
                // A zero ID also sends an empty EngSourceName, so the display falls back to
                // showing "0" as EngSrcDispName once the update comes back.
                param.EngSourceID = vData;
                //Clear Name if source are zero.
                if (vData == 0)
                {
                    param.EngSourceName = "";
                }
                setAliasItem(param);

            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
		/// SetDPMID.
		/// </summary>
		/// <param name="vData"></param>
		/// <param name="AliasID"></param>
        public void SetDPMID(ushort vData, int AliasID)
        {
            try
            {
                if (AliasID == 0)
                {
                    AliasID = 1;
                }
                var param = loadAlias(AliasID);
                // Writes KeySourceID, the same field SetKeySourceID writes.
                param.KeySourceID = vData;
                setAliasItem(param);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Source Alias Name = Nickname
        /// </summary>
        /// <param name="vData"></param>
        /// <param name="AliasID"></param>
        public void SetAliasNickName(string vData, int AliasID)
        {
            try
            {
                if (AliasID == 0)
                {
                    AliasID = 1;
                }
                var param = loadAlias(AliasID);

                // The nickname is the second choice in GetSourceName, so it only becomes the
                // display name while the menu name is empty.
                param.SourceAliasNickname = vData;
                setAliasItem(param);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void SetAliasName(string vData, int AliasID)
        {
            try
            {
                if (AliasID == 0)
                {
                    AliasID = 1;
                }
                var param = loadAlias(AliasID);

                // SourceAliasName is the fifth choice in GetSourceName and shows only when the
                // menu name, nickname, module name and EngSourceName are all empty.
                param.SourceAliasName = vData;
                setAliasItem(param);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

		public void SetAliasModuleName(string vData, int AliasID)
		{
			try
			{
				if (AliasID == 0)
				{
					AliasID = 1;
				}
				var param = loadAlias(AliasID);

				// The module name is the third choice in GetSourceName, after the menu name and
				// nickname.
				param.SourceAliasModuleName = vData;
				setAliasItem(param);
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
		}

        /// <summary>
        /// Sets EngSourceID and zeroes KeySourceID in one send. Unlike SetSourceID, it leaves
        /// EngSourceName in place even when vData is 0.
        /// </summary>
        public void resetEngSourceAndKey(UInt16 vData, int AliasID)
		{
			try
			{
				if (AliasID == 0)
				{
					AliasID = 1;
				}
				var param = loadAlias(AliasID);
                param.EngSourceID = vData;
                param.KeySourceID = 0;
				setAliasItem(param);
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
		}
        
        /// <summary>
        /// Writes vData to the three highest-priority names in GetSourceName at once. With an empty
        /// vData, the display name falls back to EngSourceName, then SourceAliasName, then the
        /// alias ID.
        /// </summary>
        public void clearAllName(string vData, int AliasID)
        {
            try
            {
                if (AliasID == 0)
                {
                    AliasID = 1;
                }
                var param = loadAlias(AliasID);

                param.SourceAliasModuleName = vData;
                param.SourceAliasNickname = vData;
                param.SourceAliasMenuName = vData;
                setAliasItem(param);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void SetAliasMenuName(string vData, int AliasID)
        {
            try
            {
                if (AliasID == 0)
                {
                    AliasID = 1;
                }
                var param = loadAlias(AliasID);
                
                // The menu name is the first choice in GetSourceName, so any non-empty value here
                // becomes the display name, cut to 8 characters.
                param.SourceAliasMenuName = vData;
                setAliasItem(param);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void SetKeySourceName(string keySourceName, int AliasID)
        {
            try
            {
                if (AliasID == 0)
                {
                    AliasID = 1;
                }
                var param = loadAlias(AliasID);

                // KeySourceName is copied into the display row but is not used when choosing the
                // display name.
                param.KeySourceName = keySourceName;
                setAliasItem(param);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void SetKeySourceID(ushort keySourceID, int AliasID)
        {
            try
            {
                if (AliasID == 0)
                {
                    AliasID = 1;
                }
                var param = loadAlias(AliasID);

                // Writes the same field as SetDPMID and sends the rest of the stored item
                // unchanged.
                param.KeySourceID = keySourceID;
                setAliasItem(param);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        #endregion
        #region event
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is raised only when at least one handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region DispatcherObject
        /// <summary>
        /// A bindable row for one alias. Every setter raises PropertyChanged even when the new
        /// value equals the old one, so each field copied in ModifySourceAliasItem produces an
        /// event.
        /// </summary>
        public sealed class SourceDispItem : System.ComponentModel.INotifyPropertyChanged
        {
            #region "global variables"
            string name;
            int keySourceID;
            int engSourceID;
            int logicalMachineID;
            string engSourceName;
            string engSrcDispName;
            int sourceAliasID;
            string sourceAliasName;
            string sourceAliasNickname;
            string sourceAliasModName;
            string sourceAliasMenuName;
            string keySourceName;
            bool invert;
            string sourceColor;
            /// <summary>
            /// Neither AddSourceAliasItem nor ModifySourceAliasItem sets this, so selection
            /// survives in-place updates but is lost when Begin clears itemList.
            /// </summary>
            bool isSelected;
            bool isConfigurable;

            #endregion

            public string Name
            {
                get { return name; }
                set
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }

            public int KeySourceID
            {
                get { return keySourceID;}
                set
                {
                    keySourceID = value;
                    OnPropertyChanged("Name");
                }
            }

            public int EngSourceID
            {
                get {  return engSourceID; }
                set
                {
                    engSourceID = value;
                    OnPropertyChanged("EngSourceID");
                }
            }
            public int LogicalMachineID
            {
                get { return logicalMachineID; }
                set
                {
                    logicalMachineID = value;
                    OnPropertyChanged("LogicalMachineID");
                }
            }
            public string EngSourceName
            {
                get {  return engSourceName; }
                set
                {
                    engSourceName = value;
                    OnPropertyChanged("EngSourceName");
                }
            }

            public string EngSrcDispName
            {
                get { return engSrcDispName; }
                set
                {
                    engSrcDispName = value;
                    OnPropertyChanged("EngSrcDispName");
                }
            }

            public int SourceAliasID
            {
                get { return sourceAliasID; }
                set
                {
                    sourceAliasID = value;
                    OnPropertyChanged("SourceAliasID");
                }
            }
            public string SourceAliasName
            {
                get { return sourceAliasName;}
                set
                {
                    sourceAliasName = value;
                    OnPropertyChanged("SourceAliasName");
                }
            }
            public string SourceAliasNickname
            {
                get {return sourceAliasNickname;}
                set
                {
                    sourceAliasNickname = value;
                    OnPropertyChanged("SourceAliasNickname");
                }
            }

            public string SourceAliasModuleName
            {
                get { return sourceAliasModName; }
                set
                {
                    sourceAliasModName = value;
                    OnPropertyChanged("SourceAliasModuleName");
                }
            }

            public string SourceAliasMenuName
            {
                get { return sourceAliasMenuName; }
                set
                {
                    sourceAliasMenuName = value;
                    OnPropertyChanged("SourceAliasMenuName");
                }
            }

            public string KeySourceName
            {
                get { return keySourceName; }
                set
                {
                    keySourceName = value;
                    OnPropertyChanged("KeySourceName");
                }
            }

            public bool Invert
            {
                get { return invert; }
                set
                {
                    invert = value;
                    OnPropertyChanged("Invert");
                }
            }

            public string SourceColor
            {
                get { return sourceColor; }
                set
                {
                    sourceColor = value;
                    OnPropertyChanged("SourceColor");
                }
            }  
            
            public bool IsSelected
            {
                get { return isSelected; }
                set
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }

            //IsConfigurable property to be used for check if the item is configurable or not.
            public bool IsConfigurable
            {
                get { return isConfigurable; }
                set
                {
                    isConfigurable = value;
                    OnPropertyChanged("IsConfigurable");
                }
            }

            /// <summary>
            /// Raises a change for SourceAliasID without changing it, so bound views read the
            /// current value again.
            /// </summary>
            public void Notify() 
            {
                OnPropertyChanged("SourceAliasID");
            }

            #region PropertyChanged
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// The event is raised only when a handler is attached, so a row with no listeners
            /// produces no event.
            /// </summary>
            private void OnPropertyChanged(string propertyName)
            {
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
            #endregion PropertyChanged
        }
        #endregion DispatcherObject
    }
}
