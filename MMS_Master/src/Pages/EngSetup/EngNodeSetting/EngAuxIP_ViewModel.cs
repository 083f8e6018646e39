/*
 * Holds one AuxPanelModel per remote aux panel, each mirroring the ExternalIFs entry at the same
 * index. Writes (name, IP address, destination type, reset) go straight to the ExternalIF
 * properties and never touch the model's own fields. The model's fields change only when Update
 * runs, which happens through UpdateAuxPanelNode. Each panel owns two AuxTypeModel options with
 * values 0 and 1, and their IsChecked flags follow the stored destination type. Each panel's suite
 * name is read from one of four system config objects, chosen by SuiteNumber.
 */
using System.Collections.Generic;
using Devices;
using System;
using MMS_Master;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
	public class EngAuxIP_ViewModel : PageModelBase
	{
		public EngAuxIP_ViewModel()
		{
			Init();
		}

		private void Init()
		{
			AuxPanelList = new List<AuxPanelModel>();
			// The panel count is read once here, so the list length stays fixed for the life of
			// this view model.
			for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfRemoteAuxPanel; i++)
			{
				AuxPanelList.Add(new AuxPanelModel(i, this));
			}
		}

		public void UpdateSuiteName()
		{
			AuxPanelList.ForEach(a => a.UpdateSuiteName());
		}

		public void UpdateAuxPanelNode(int index)
		{
			// Panels are matched by their Index, not by list position; an index with no panel,
			// such as 7 when there are 4 panels, is ignored.
			AuxPanelModel panel = AuxPanelList.Find(a => a.Index == index);
			if (panel != null)
			{
				panel.Update();
			}
		}

		public List<AuxPanelModel> AuxPanelList { get; private set; }
	}

	public class AuxPanelModel : ModelBase
	{
		private EngAuxIP_ViewModel parent;

		string nodeName;
		string nodeIP;
		string suiteName;
		int state;
		short suiteNumber;

		public int Index { get; private set; }

		public AuxTypeModel Single { get; private set; }

		public AuxTypeModel Multi { get; private set; }

		public string NodeName
		{
			get { return nodeName; }
			set
			{
				if (nodeName != value)
				{
					nodeName = value;
					OnPropertyChanged("NodeName");
				}
			}
		}

		public string NodeIP
		{
			get { return nodeIP; }
			set
			{
				if (nodeIP != value)
				{
					nodeIP = value;
					OnPropertyChanged("NodeIP");
				}
			}
		}

		public string SuiteName
		{
			get { return suiteName; }
			set
			{
				if (suiteName != value)
				{
					suiteName = value;
					OnPropertyChanged("SuiteName");
				}
			}
		}

		public short SuiteNumber
		{
			get { return suiteNumber; }
			set
			{
				if (suiteNumber != value)
				{
					suiteNumber = value;
					OnPropertyChanged("SuiteNumber");
				}
			}
		}

		public int State
		{
			get { return state; }
			set
			{
				if (state != value)
				{
					state = value;
					OnPropertyChanged("State");
				}
			}
		}

		public AuxPanelModel(int index, EngAuxIP_ViewModel parent)
		{
			this.Index = index;
			this.parent = parent;
			// Single carries destination value 0 and Multi carries value 1; Update checks
			// whichever one equals the stored destination type.
			this.Single = new AuxTypeModel(Index, 0, parent);
			this.Multi = new AuxTypeModel(Index, 1, parent);
		}

		public void SetNodeName(string name)
		{
			SystemResources.Frame.ExternalIFs[Index].RemAuxPanelNam.Property = name;
			// The panel counts as configured only while its name is non-empty.
			SystemResources.Frame.ExternalIFs[Index].RemAuxConfigured.Property = !string.IsNullOrEmpty(name);
		}

		/// <summary>
		/// Returns the ExternalIF entry to its empty state: type 0, empty name and IP, panel ID -1,
		/// destination 0, and not configured.
		/// </summary>
		public void Reset()
		{
			SystemResources.Frame.ExternalIFs[Index].RemAuxPanelType.Property = 0;
			SystemResources.Frame.ExternalIFs[Index].RemAuxPanelNam.Property = "";
			SystemResources.Frame.ExternalIFs[Index].RemAuxIPAddr.Property = "";
			SystemResources.Frame.ExternalIFs[Index].RemAuxPanelID.Property = (short)-1;
			SystemResources.Frame.ExternalIFs[Index].RemDestinationType.Property = (short)0;
			SystemResources.Frame.ExternalIFs[Index].RemAuxConfigured.Property = false;
		}

		public void SetIPAddress(string ipAddr)
		{
			SystemResources.Frame.ExternalIFs[Index].RemAuxIPAddr.Property = ipAddr;
			// The panel ID is set to 1 on every write here, whether or not the address is empty.
			SystemResources.Frame.ExternalIFs[Index].RemAuxPanelID.Property = (short)1;
			SystemResources.Frame.ExternalIFs[Index].RemAuxConfigured.Property = !string.IsNullOrEmpty(ipAddr);
		}

		public void Update()
		{
			ExternalIF info = SystemResources.Frame.ExternalIFs[Index];
			NodeName = info.RemAuxPanelNam.Property as string;
			NodeIP = info.RemAuxIPAddr.Property as string;
			// A null destination type leaves both checks as they were; a stored 1 gives Single
			// unchecked and Multi checked, and a value such as 5 unchecks both.
			if (info.RemDestinationType.Property != null)
			{
				short value = Convert.ToInt16(info.RemDestinationType.Property);
				Single.IsChecked = (value == Single.Value);
				Multi.IsChecked = (value == Multi.Value);
			}
			if (info.CtrlSurfaceNumber.Property != null)
			{
				SuiteNumber = Convert.ToInt16(info.CtrlSurfaceNumber.Property);
			}
			// State is 1 when the online flag is true, 3 when it is false, and 0 when the flag has
			// no value.
			if (info.RemAuxPanelOnline.Property != null)
			{
				State = Convert.ToBoolean(info.RemAuxPanelOnline.Property) ? 1 : 3;
			}
			else
			{
				State = 0;
			}
			// Runs last because the suite name depends on the SuiteNumber set just above.
			UpdateSuiteName();
		}

		public void UpdateSuiteName()
		{
			string value = string.Empty;
			// SuiteNumber values 0 to 3 select the four suite configs; any other value leaves the
			// name empty, and a non-string property gives null.
			switch(SuiteNumber)
			{
			case 0:
				value = SystemResources.Frame.SystemConfig.SuiteName.Property as string;
				break;
			case 1:
				value = SystemResources.Frame.SystemConfigSuite2.SuiteName.Property as string;
				break;
			case 2:
				value = SystemResources.Frame.SystemConfigSuite3.SuiteName.Property as string;
				break;
			case 3:
				value = SystemResources.Frame.SystemConfigSuite4.SuiteName.Property as string;
				break;
			}
			SuiteName = value;
		}
	}

	public class AuxTypeModel : ModelBase
	{
		bool isChecked;
		EngAuxIP_ViewModel parent;

		public int Index { get; private set; }

		public short Value { get; private set; }

		public bool IsChecked
		{
			get { return isChecked; }
			set
			{
				if (isChecked != value)
				{
					isChecked = value;
					OnPropertyChanged("IsChecked");
				}
			}
		}

		public AuxTypeModel(int index, short value, EngAuxIP_ViewModel parent)
		{
			this.Index = index;
			this.Value = value;
			this.parent = parent;
		}

		public void SetValue()
		{
			// IsChecked is not changed here; it follows once Update reads RemDestinationType back.
			SystemResources.Frame.ExternalIFs[Index].RemDestinationType.Property = Value;
		}
	}
}
