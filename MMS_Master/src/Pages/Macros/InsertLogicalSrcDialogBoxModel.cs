/*
 * Builds the list of logical sources that the source-selection dialog shows. GetSrcList reads the
 * frame's logical-source items into a dictionary keyed by alias ID. GetSelectedSrcList then wraps
 * each pair in a LogicalSrcData and flags the one whose ID matches the caller's. The shared
 * Instance holds that result in SrcDataList, and its setter passes the property name to
 * OnPropertyChanged so bound views reload.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Devices;
using LogNut;

namespace MMS_Master.Pages.Macros
{
	public class InsertLogicalSrcDialogBoxModel : InsertValueDlgBaseModel
	{
		private List<LogicalSrcData> srcDataList;
		public List<LogicalSrcData> SrcDataList
		{
			get
			{
				return this.srcDataList;
			}
			set
			{
				this.srcDataList = value;
				OnPropertyChanged("SrcDataList");
			}
		}

		/// <summary>
		/// Unlike SrcDataList and EnumList, this setter raises no change notification, so assigning
		/// it does not refresh bound views.
		/// </summary>
		private string selectedSrc;
		public string SelectedSrc
		{
			get
			{
				return this.selectedSrc;
			}

			set
			{
				this.selectedSrc = value;
			}
		}

		private Dictionary<string, int> enumList = new Dictionary<string, int>();
		public Dictionary<string, int> EnumList
		{
			get
			{
				return this.enumList;
			}
			set
			{
				this.enumList = value;
				this.OnPropertyChanged("EnumList");
			}
		}

		private string selectedHexEnumData;
		public string SelectedHexEnumData
		{
			get
			{
				return this.selectedHexEnumData;
			}

			set
			{
				this.selectedHexEnumData = value;
			}
		}

		/// <summary>
		/// Created on the first read of Instance and shared by every caller after that.
		/// </summary>
		private static InsertLogicalSrcDialogBoxModel instance = null;
		public static InsertLogicalSrcDialogBoxModel Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new InsertLogicalSrcDialogBoxModel();
				}
				return instance;
			}
		}

		/// <summary>
		/// Only the entry whose key equals selectedID gets IsSelected true. For example, selectedID
		/// 3 with sources 1, 3 and 7 flags only the 3 entry. An ID that is not in the list leaves
		/// every entry unselected.
		/// </summary>
		public static List<LogicalSrcData> GetSelectedSrcList(int selectedID)
		{
			List<LogicalSrcData> srcDataList = new List<LogicalSrcData>();
			List<KeyValuePair<int, string>> SrcList = new List<KeyValuePair<int, string>>(GetSrcList());
			foreach(KeyValuePair<int, string> src in SrcList)
			{
				if (src.Key == selectedID)
					srcDataList.Add(new LogicalSrcData(src.Key, src.Value, true));
				else
					srcDataList.Add(new LogicalSrcData(src.Key, src.Value, false));
			}
			SrcList.Clear();
			SrcList = null;
			return srcDataList;
		}

		public static Dictionary<int, string> GetSrcList()
		{
			Dictionary<int, string> SrcList = new Dictionary<int, string>();
			ObservableCollection<ListSrcAliasNames.SourceDispItem> tabletriJcon = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<ListSrcAliasNames.SourceDispItem>;
			foreach (ListSrcAliasNames.SourceDispItem item in tabletriJcon)
			{
				// Dictionary.Add throws on a repeated key, so every SourceAliasID in the item list
				// has to be unique.
				SrcList.Add(item.SourceAliasID, item.Name);
			}
			return SrcList;
		}
	}

	/// <summary>
	/// One selectable source: its alias ID, its display name and whether it is the initially chosen
	/// one. It is handed back as the command parameter when a source is picked.
	/// </summary>
	public class LogicalSrcData
	{
		private bool isSelected;
		public bool IsSelected
		{
			get
			{
				return this.isSelected;
			}
			set
			{
				this.isSelected = value;
			}
		}

		private string name;
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		private int number;
		public int Number
		{
			get
			{
				return this.number;
			}
			set
			{
				this.number = value;
			}
		}

		public LogicalSrcData(int number, string displayName, bool isSelected)
		{
			this.number = number;
			this.name = displayName;
			this.isSelected = isSelected;
		}
	}
}
