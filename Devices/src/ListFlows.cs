/*
 * Mirrors a subscribed list of flow items in two forms: FlowItemList, kept sorted by system and
 * flow name with trailing numbers compared as numbers, and the base class's itemList of bindable
 * FlowDispItem rows in arrival order. displayHandles runs parallel to itemList, so Modify and
 * Delete events, which are matched by handle, can find the display row. Incoming events from
 * listSub update both lists and re-raise ListReady, while SetFlowItem and DeleteFlow only send
 * requests through listSub and change neither list. A change of the WhatSuiteAmI property drops
 * and renews the subscription on the dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using System.ComponentModel;

using SharedEnums;
using LogNut;
using CplClient;
using Devices.CplParameters;
using Devices.CplList;
using EMS.Interfaces;

namespace Devices
{
  #region :  ListFlows  :
  public class ListFlows : DispatcherListBase<ListFlows.FlowDispItem>
  {
    /// <summary>
    /// Null until the first ListStart event, so GetFlowItem and DeleteFlow must not be called
    /// before then.
    /// </summary>
    public List<FlowItem> FlowItemList = null;

    // Item handles in the same order as itemList, so display rows can be found by handle.
    private List<UInt32> displayHandles = new List<UInt32>();

    /// <summary>
    /// Handlers are attached only when the base class produced a subscription; without one, no
    /// events update these lists.
    /// </summary>
    public ListFlows(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag)
      : base(lid, did, listNumber, flag)
    {

      try
      {
        if (listSub != null)
        {
          // Take over the built in data event maintenance
          listSub.ReceiveFlowItemEvent += new CPLListSubscription.ReceiveFlowItemHandler(OnFlowListReceived);
          (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnWhatSuiteAmIChanged);
          ListReady += new EventHandler(OnFLowItemListReady);
        }
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }

    // List Ready Finished
    private void OnFLowItemListReady(object sender, EventArgs e)
    {
    }

    private void OnWhatSuiteAmIChanged(object sender, PropertyChangedEventArgs e)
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
    /// When called from another thread, it queues itself on the dispatcher at Send priority; with
    /// no Dispatcher it runs on the caller's thread. It then unsubscribes and subscribes again, in
    /// that order.
    /// </summary>
    private void ResubscribeList()
    {
      try
      {
        if ((Dispatcher != null) && (!Dispatcher.CheckAccess()))
        {
          Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(ResubscribeList));
        }
        else
        {
          this.Unsubscribe();
          this.Subscribe();
        }
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }
    // Handle Received events
    private void OnFlowListReceived(object sender, FlowItemEventArgs e)
    {
      try
      {
        switch (e.Status)
        {
          // Old entries are cleared only when a previous list exists; on the first ListStart,
          // itemList and displayHandles are left as they are before the new sorted list is made.
          case E_ListItemStatusStates.ListStart:
            {
              if( null != FlowItemList )
              {
                FlowItemList.Clear();
                this.itemList.Clear();
                displayHandles.Clear();
              }
              FlowItemList = new List<FlowItem>(); 
            }
            break;
          // Add, Modify and Delete below also raise ListReady, passing their own event args.
          case E_ListItemStatusStates.ListReady:
            {
              // handled by base class
              this.OnListReady(EventArgs.Empty); 

            }
            break;
          // The display row and its handle are appended together so their indexes stay aligned;
          // then the item is inserted into the sorted list.
          case E_ListItemStatusStates.Add:
            {
              // Add item to original List
              AddFlowItem(e.Item);
              displayHandles.Add(e.Item.ItemHandle);
              InsertFlowListItem(e.Item);
              OnListReady(e);

            }
            break;
          // Every entry with a matching handle is replaced by the incoming object, which keeps its
          // old sorted position even if its name changed.
          case E_ListItemStatusStates.Modify:
            {
              // The display row is found by handle, since itemList is not kept in FlowItemList order.
              for (int i = 0; i < FlowItemList.Count; i++)
              {
                if (FlowItemList[i].ItemHandle == e.Item.ItemHandle)
                {
                  // copy the item to the original flow item list
                  int dispIndex = displayHandles.IndexOf(e.Item.ItemHandle);
                  if (dispIndex >= 0)
                    ModifyFlowItem(dispIndex, e.Item);
                  FlowItemList[i] = e.Item;
                }
              }
              OnListReady(e);
            }
            break;
          // The display row and handle are removed at the same index to keep them aligned; only
          // the first sorted entry with that handle is removed.
          case E_ListItemStatusStates.Delete:
            {
              // Both FlowItemList and the display list lose the item.
              int delIndex = displayHandles.IndexOf(e.Item.ItemHandle);
              if (delIndex >= 0)
              {
                this.itemList.RemoveAt(delIndex);
                displayHandles.RemoveAt(delIndex);
              }
              for (int i = 0; i < FlowItemList.Count; i++)
              {
                if (FlowItemList[i].ItemHandle == e.Item.ItemHandle)
                {
                  FlowItemList.RemoveAt(i);
                  break;
                }
              }
              OnListReady(e);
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
    /// Copies every field except ItemHandle and ItemStatus; the row's handle is kept only in
    /// displayHandles.
    /// </summary>
    private void AddFlowItem(FlowItem flowItem)
    {
      try
      {
        FlowDispItem item = new FlowDispItem();
        item.IsValid = flowItem.IsValid;
        item.IsAssigned = flowItem.IsAssigned;
        item.IsAvailable = flowItem.IsAvailable;
        item.IsFixedSrc = flowItem.IsFixedSrc;
        item.Input = flowItem.Input;
        item.Name = flowItem.Name;
        item.Alias = flowItem.Alias;
        item.SystemName = flowItem.SystemName;
        item.Identifier = flowItem.Identifier;
        item.FabricId = flowItem.FabricId;
        item.FillFlowId = flowItem.FillFlowId;
        item.CutFlowId = flowItem.CutFlowId;
        item.AudioFlowId = flowItem.AudioFlowId;
        item.AncFlowId = flowItem.AncFlowId;

        itemList.Add(item);
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }

    /// <summary>
    /// The sort key is SystemName:Name, or Name alone when SystemName is empty, split into base
    /// text and trailing number. The scan stops at the first entry whose base compares greater, or
    /// equal with a larger number, so ties go after existing entries. Example: with Cam2 and Cam10
    /// listed, Cam3 lands between them, unlike plain string order. An item whose key is empty is
    /// not added to FlowItemList at all.
    /// </summary>
    private void InsertFlowListItem(FlowItem flowItem)
    {
      string baseName = flowItem.SystemName;
      int nameIndex = 0;
      if (baseName != string.Empty)
        baseName += ":";
      baseName += flowItem.Name;
      if (baseName != string.Empty)
      {
        string nameCompare;
        nameIndex = GetIntSuffix(baseName, out nameCompare);
        int insertIndex = 0;
        foreach (FlowItem item in this.FlowItemList)
        {
          string compareName = item.SystemName;
          int compareIndex = 0;
          if (compareName != string.Empty )
            compareName += ":";
          compareName += item.Name;
          string compareBaseName;
          compareIndex = GetIntSuffix(compareName, out compareBaseName);
          // string.Compare without options uses the current culture.
          int nameComp = string.Compare(compareBaseName, nameCompare);
          if (nameComp > 0)
            break; // We found where we need to insert it in our list
          else if (nameComp == 0)
          {
            if (compareIndex > nameIndex)
              break;
          }
          insertIndex++;
        }
        FlowItemList.Insert(insertIndex, flowItem);
      }
    }

    /// <summary>
    /// Walks back from the end, keeping the value of each longer suffix that still parses. For
    /// Cam12: 2, then 12, then m12 fails, so the base is Cam and the result 12. A name without
    /// trailing digits returns 0 with the whole name as base; an all-digit name such as 123 returns
    /// 123 with an empty base. Since int.TryParse accepts a sign, Cam-5 returns -5 with base Cam.
    /// </summary>
    private int GetIntSuffix(string name, out string baseName)
    {
      baseName = "";
      int nameIndex = 0;
      int nameLen = name.Length;
      if (nameLen > 0)
      {
        for (int index = nameLen - 1; index >= 0; index--)
        {
          int suffix = 0;
          if (int.TryParse(name.Substring(index), out suffix))
            nameIndex = suffix;
          else
          {
            baseName = name.Substring(0, index + 1);
            break;
          }
        }
      }
      return nameIndex;
    }

    /// <summary>
    /// Returns a field-by-field copy, so changing it leaves the list alone; an index past the end
    /// or a null entry gives a blank FlowItem.
    /// </summary>
    private FlowItem LoadFlowItem(int nIndex)
    {
      FlowItem flowItem = new FlowItem();
      try
      {
        if( (this.FlowItemList != null) && (nIndex < this.FlowItemList.Count) && (this.FlowItemList[nIndex] != null ))
        {
          flowItem.ItemHandle = this.FlowItemList[nIndex].ItemHandle;
          flowItem.IsValid = this.FlowItemList[nIndex].IsValid;
          flowItem.IsAssigned = this.FlowItemList[nIndex].IsAssigned;
          flowItem.IsAvailable = this.FlowItemList[nIndex].IsAvailable;
          flowItem.IsFixedSrc = this.FlowItemList[nIndex].IsFixedSrc;
          flowItem.Input = this.FlowItemList[nIndex].Input;
          flowItem.Name = this.FlowItemList[nIndex].Name;
          flowItem.Alias = this.FlowItemList[nIndex].Alias;
          flowItem.SystemName = this.FlowItemList[nIndex].SystemName;
          flowItem.Identifier = this.FlowItemList[nIndex].Identifier;
          flowItem.FabricId = this.FlowItemList[nIndex].FabricId;
          flowItem.FillFlowId = this.FlowItemList[nIndex].FillFlowId;
          flowItem.CutFlowId = this.FlowItemList[nIndex].CutFlowId;
          flowItem.AudioFlowId = this.FlowItemList[nIndex].AudioFlowId;
          flowItem.AncFlowId = this.FlowItemList[nIndex].AncFlowId;
        }
      }
      catch(Exception ex )
      {
        LogManager.LogException(ex);
      }
      return flowItem;
    }

    /// <summary>
    /// For a modify request the item starts as a copy of the stored one, keeping its handle and
    /// flow IDs, or as a blank item if the handle is not found; for an add it starts blank and its
    /// four flow IDs are set to empty. Any other status sends nothing, and neither local list
    /// changes here.
    /// </summary>
    public void SetFlowItem(UInt16 itemStatus, UInt32 itemHandle, bool valid, bool assigned, bool available, bool isFixed, UInt16 input, string name, string alias, string sysName, string identifier, string fabricId )
    {
      try
      {
        FlowItem flowItem = new FlowItem();
        if (itemStatus == (UInt16)eListItemStatus.LIST_ITEM_MOD_REQUEST)
        {
          // Get the original flow item if we are not creating a new one
          int nListIndex = this.findFlowListIndex(itemHandle);
          if (nListIndex >= 0)
            flowItem = this.LoadFlowItem(nListIndex);// gets the FlowItem with the correct sw pins
        }
        //Only executes on modify or add status
        if ((itemStatus == (UInt16)eListItemStatus.LIST_ITEM_MOD_REQUEST || itemStatus == (UInt16)eListItemStatus.LIST_ITEM_ADD ))
        {
          // Modify the combination of the original item along with what is valid or not
          flowItem.ItemStatus = itemStatus;
          // The caller's values overwrite the copied ones for every field except ItemHandle and
          // the flow IDs.
          flowItem.IsValid = valid;
          flowItem.IsAssigned = assigned;
          flowItem.IsAvailable = available;
          flowItem.IsFixedSrc = isFixed;
          flowItem.Input = input;
          flowItem.Name = name;
          flowItem.Alias = alias;
          flowItem.SystemName = sysName;
          flowItem.Identifier = identifier;
          flowItem.FabricId = fabricId;
          if (itemStatus == (UInt16)eListItemStatus.LIST_ITEM_ADD)
          {
            flowItem.FillFlowId = string.Empty;
            flowItem.CutFlowId = string.Empty;
            flowItem.AudioFlowId = string.Empty;
            flowItem.AncFlowId = string.Empty;
          }
          this.listSub.SetFlowItem(this.DID, this.LID, this.ListNumber, flowItem);
        }
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }

    /// <summary>
    /// Sends a copy of the stored item marked for deletion; an unknown handle sends nothing.
    /// </summary>
    public void DeleteFlow(UInt32 itemHandle)
    {
      int nListIndex = this.findFlowListIndex(itemHandle);
      if (nListIndex >= 0)
      {
        FlowItem flowItem = this.LoadFlowItem(nListIndex);
        flowItem.ItemStatus = (UInt16)eListItemStatus.LIST_ITEM_DELETE;
        this.listSub.SetFlowItem(this.DID, this.LID, this.ListNumber, flowItem);
      } 
    }

    /// <summary>
    /// Returns a copy, or null when the handle is unknown.
    /// </summary>
    public FlowItem GetFlowItem(UInt32 itemHandle)
    {
      FlowItem flowItem = null;
      int nListIndex = this.findFlowListIndex(itemHandle);
      if (nListIndex >= 0)
      {
        flowItem = this.LoadFlowItem(nListIndex);
      } 
      return flowItem;
    }

    /// <summary>
    /// Linear scan that returns the first matching index, or -1.
    /// </summary>
    private int findFlowListIndex(UInt32 itemHandle)
    {
      for (int nIdx = 0; nIdx < FlowItemList.Count; nIdx++)
      {
        if (FlowItemList[nIdx].ItemHandle == itemHandle)
        {
          return nIdx;
        }
      }
      return -1;
    }

    /// <summary>
    /// Updates the row in place; each setter raises PropertyChanged only when its value differs, so
    /// bound views refresh field by field.
    /// </summary>
    private void ModifyFlowItem(int index, FlowItem flowItem)
    {
      try
      {
        if (itemList[index] != null)
        {
          itemList[index].IsValid = flowItem.IsValid;
          itemList[index].IsAssigned = flowItem.IsAssigned;
          itemList[index].IsAvailable = flowItem.IsAvailable;
          itemList[index].IsFixedSrc = flowItem.IsFixedSrc;
          itemList[index].Input = flowItem.Input;
          itemList[index].Name = flowItem.Name;
          itemList[index].Alias = flowItem.Alias;
          itemList[index].SystemName = flowItem.SystemName;
          itemList[index].Identifier = flowItem.Identifier;
          itemList[index].FabricId = flowItem.FabricId;
          itemList[index].FillFlowId = flowItem.FillFlowId;
          itemList[index].CutFlowId = flowItem.CutFlowId;
          itemList[index].AudioFlowId = flowItem.AudioFlowId;
          itemList[index].AncFlowId = flowItem.AncFlowId;
        }
      }
      catch (Exception ex )
      {
        LogManager.LogException(ex);
      }
    }

    /// <summary>
    /// Bindable display row holding the fields that AddFlowItem copies, without a handle or status.
    /// </summary>
    public sealed class FlowDispItem : INotifyPropertyChanged
    {
      bool isValid;
      bool isAssigned;
      bool isAvailable;
      bool isFixedSrc;
      UInt16 input;
      string name;
      string alias;
      string systemName;
      string identifier;
      string fabricId;
      string fillFlowId;
      string cutFlowId;
      string audioFlowId;
      string ancFlowId;

      public bool IsValid
      {
        get
        {
          return isValid;
        }
        set
        {
          if (isValid != value)
          {
            isValid = value;
            this.OnPropertyChanged("IsValid");
          }
        }
      }
      public bool IsAssigned
      {
        get
        {
          return isAssigned;
        }
        set
        {
          if (isAssigned != value)
          {
            isAssigned = value;
            this.OnPropertyChanged("IsAssigned");
          }
        }
      }
      public bool IsAvailable
      {
        get
        {
          return isAvailable;
        }
        set
        {
          if (isAvailable != value)
          {
            isAvailable = value;
            this.OnPropertyChanged("IsAvailable");
          }
        }
      }
      public bool IsFixedSrc
      {
        get
        {
          return isFixedSrc;
        }
        set
        {
          if (isFixedSrc != value)
          {
            isFixedSrc = value;
            this.OnPropertyChanged("IsFixedSrc");
          }
        }
      }

      public UInt16 Input
      {
        get
        {
          return input;
        }
        set
        {
          if (input != value)
          {
            input = value;
            this.OnPropertyChanged("Input");
          }
        }
      }

      public string Name
      {
        get
        {
          return name;
        }
        set
        {
          if (name != value)
          {
            name = value;
            this.OnPropertyChanged("Name");
          }
        }
      }

      public string Alias
      {
        get
        {
          return alias;
        }
        set
        {
          if (alias != value)
          {
            alias = value;
            this.OnPropertyChanged("Alias");
          }
        }
      }

      public string SystemName
      {
        get
        {
          return systemName;
        }
        set
        {
          if (systemName != value)
          {
            systemName = value;
            this.OnPropertyChanged("SystemName");
          }
        }
      }

      public string Identifier
      {
        get
        {
          return identifier;
        }
        set
        {
          if (identifier != value)
          {
            identifier = value;
            this.OnPropertyChanged("Identifier");
          }
        }
      }

      public string FabricId
      {
        get
        {
          return fabricId;
        }
        set
        {
          if (fabricId != value)
          {
            fabricId = value;
            this.OnPropertyChanged("FabricId");
          }
        }
      }
      public string FillFlowId
      {
        get
        {
          return fillFlowId;
        }
        set
        {
          if (fillFlowId != value)
          {
            fillFlowId = value;
            this.OnPropertyChanged("FillFlowId");
          }
        }
      }
      public string CutFlowId
      {
        get
        {
          return cutFlowId;
        }
        set
        {
          if (cutFlowId != value)
          {
            cutFlowId = value;
            this.OnPropertyChanged("CutFlowId");
          }
        }
      }
      public string AudioFlowId
      {
        get
        {
          return audioFlowId;
        }
        set
        {
          if (audioFlowId != value)
          {
            audioFlowId = value;
            this.OnPropertyChanged("AudioFlowId");
          }
        }
      }
      public string AncFlowId
      {
        get
        {
          return ancFlowId;
        }
        set
        {
          if (ancFlowId != value)
          {
            ancFlowId = value;
            this.OnPropertyChanged("AncFlowId");
          }
        }
      }
      public event PropertyChangedEventHandler PropertyChanged;
      void OnPropertyChanged(string propertyName)
      {
        if (this.PropertyChanged != null)
          this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
  #endregion

}
