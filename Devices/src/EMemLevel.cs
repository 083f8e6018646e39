/*
 * Represents one memory level of a device. It wraps the inherited property State with named
 * accessors and builds the projected-keyframe, sub-level and definable sub-level lists under the
 * level's device ID. The two constructors differ only in whether a LevelEnable child is also
 * created. With the three-argument constructor, LevelEnable stays null.
 */
using System;
using System.ComponentModel;
using LogNut;
using SharedEnums;
using Devices.CplParameters;

namespace Devices
{
	public class EMemLevel : DeviceBase, INotifyPropertyChanged
	{
		#region PropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanged only when a handler is attached; the name passed is reported as
		/// given, unchecked.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if(PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
		
		public ListKFTimeline ProjectedKfList { get; private set; }

		public ListSubLevel SubLevelList { get; private set; }

		public ListDefinableSubLevel DefinableSubLevelList { get; private set; }

		public LevelEnable LevelEnable { get; private set; }
		
		// 0 based EMem
		public int EMemLevelID { get; private set; }

		/// <summary>
		/// Builds the level without a LevelEnable. Any exception while building the lists is logged
		/// and swallowed, so the lists created after the failing one remain unset.
		/// </summary>
		internal EMemLevel(string Name, E_DID DID, int EMemLevelID)
			: base(Name, DID)
		{
			try
			{
				this.EMemLevelID = EMemLevelID;
                this.ProjectedKfList = new ListKFTimeline(E_LID.NL_Proj_KF_TL, DID, E_SubscribeFlags.Filter_None);
                this.SubLevelList = new ListSubLevel(E_LID.NL_SubLevel_List, DID, E_SubscribeFlags.Filter_None, EMemLevelID);
                this.DefinableSubLevelList = new ListDefinableSubLevel(E_LID.NL_Def_SubLevel_List, DID, E_SubscribeFlags.Filter_None, EMemLevelID);
			}
			catch (System.Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		internal EMemLevel(string Name, E_DID DID, int eDPMLevel, int EMemLevelID)
			: base(Name, DID)
		{
			try
			{
				this.EMemLevelID = EMemLevelID;
				// The enable child gets a 1-based name and a device ID offset by 0x100 per level:
				// eDPMLevel 2 yields "eDPMLevel 3" and Level_Enable + 0x200.
				this.LevelEnable = new LevelEnable(string.Format("eDPMLevel {0}", eDPMLevel + 1), (E_DID)((int)E_DID.Level_Enable + 0x100 * eDPMLevel));
                this.ProjectedKfList = new ListKFTimeline(E_LID.NL_Proj_KF_TL, DID, E_SubscribeFlags.Filter_None);
                this.SubLevelList = new ListSubLevel(E_LID.NL_SubLevel_List, DID, E_SubscribeFlags.Filter_None, EMemLevelID);
                this.DefinableSubLevelList = new ListDefinableSubLevel(E_LID.NL_Def_SubLevel_List, DID, E_SubscribeFlags.Filter_None, EMemLevelID);
			}
			catch (System.Exception ex)
			{
				LogManager.LogException(ex);
			}
		}		
		
		#region CPLMethods

		/// <summary>
		/// Each accessor below looks up the inherited State indexer by its own property ID on every
		/// read instead of caching the result.
		/// </summary>
		public IProperty MemLevelName
		{
			get { return State[E_PID.NL_MemLevelName]; }
		}

		public IProperty Mnemonic
		{
			get { return State[E_PID.NL_Mnemonic]; }
		}

		public IProperty EmemEnableGroup
		{
			get { return State[E_PID.NL_Emem_Enable_Group]; }
		}

		public IProperty TimelineDelegateGroup
		{
			get { return State[E_PID.NL_Timeline_Delegate_Group]; }
		}

		public IProperty CurRegValid
		{
			get { return State[E_PID.NL_Cur_Reg_Valid]; }
		}

		public IProperty TimeCursorTime
		{
			get { return State[E_PID.NL_Timecursor_Time]; }
		}

		public IProperty CurRegNum
		{
			get { return State[E_PID.NL_Cur_Reg_Num]; }	
		}

		public IProperty ForcedDurationOn
		{
			get { return State[E_PID.NL_Forced_Duration_On]; }
		}

		public IProperty AutoRun
		{
			get { return State[E_PID.NL_Auto_Run]; }
		}

		#endregion
	}
}
