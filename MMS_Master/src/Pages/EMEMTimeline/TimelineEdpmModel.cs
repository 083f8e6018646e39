/*
 * Holds one shared model for the EDPM timeline page. It keeps the level lists, the expand state
 * for two views, the enable and delegate flags, the timeline widths, the slider bounds and a
 * per-level flag array. Most setters raise change notifications so bound views refresh. The
 * constructor picks up to two fixed entries from the frame's levels and sizes the flag array from
 * the frame's EDPM level count, so the state of SystemResources.Frame at first access fixes both.
 * UpdateLevelColor moves onto the given dispatcher before it writes into that array at the level's
 * EDPM index.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Threading;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using SharedEnums;
namespace MMS_Master.Pages.EMEMTimeline
	{
	public class TimelineEdpmModel : PageModelBase
		{
		/// <summary>
		/// Backing field for Instance; stays null until the first read.
		/// </summary>
		private static TimelineEdpmModel _instance;
		private EMemLevel masterEMemLevel;
		private ObservableCollection<EMemLevel> levels = new ObservableCollection<EMemLevel>();
		private ObservableCollection<Devices.ListSubLevel.SubLevelListDispItem> masterSubLevelList = new ObservableCollection<Devices.ListSubLevel.SubLevelListDispItem>();
		private bool showLevelEnabled;
		private bool showSubLevelEnabled;
		private ObservableCollection<EMemLevel> expandedLevels = new ObservableCollection<EMemLevel>();
		private ObservableCollection<EMemLevel> expandedLevels_View = new ObservableCollection<EMemLevel>();
		private double tlWidth = 470;
		private double tlWidth_View = 793;
		private bool enableAll;
		private bool delegateEnabled;
		private bool subEnableAll;
		private bool subDelegateEnabled;
		private ObservableCollection<EMemLevel> viewableLevels = new ObservableCollection<EMemLevel>();
		private ObservableCollection<EMemLevel> viewableLevels_View = new ObservableCollection<EMemLevel>();
		private bool isListSubscribed;
		/// <summary>
		/// One flag per entry of SystemResources.Frame.EdpmLevels, addressed by the index
		/// GetEMemIndex returns.
		/// </summary>
		private bool[] _allEnabledSubDelegated; 
		private double sliderMax;
		private double sliderMin;
		private eVideoFrameRate frameRate;
		protected TimelineEdpmModel()
			{
			try
				{
				KnobControls = new MMS_Knob_Control[5];
				MasterKnobControl = null;
				int levelCount = SystemResources.Frame.Levels.Count;
				// Index 0x5 is added only when at least six levels exist, and 0x1E only when at
				// least 31 exist; with 20 levels, Levels ends up holding just the first one.
				if (levelCount >= 0x6)
					{
					levels.Add(SystemResources.Frame.Levels[0x5]);
					}
				if (levelCount >= 0x1F)
					{
					levels.Add(SystemResources.Frame.Levels[0x1E]);
					}

				// The length is fixed here from the count at construction and is not resized
				// later.
				_allEnabledSubDelegated = new bool[SystemResources.Frame.EdpmLevels.Count];
				}
			catch (Exception ex)
				{
				// Exceptions are logged rather than rethrown, so construction finishes even when a
				// step above fails and the steps after it are skipped.
				LogManager.LogException(ex);
				}
			}

		public static TimelineEdpmModel Instance
			{
			get
				{
				// Built on the first read and returned on every later read.
				if (_instance == null)
					{
					_instance = new TimelineEdpmModel();
					}
				return _instance;
				}
			}

		public ObservableCollection<EMemLevel> Levels
			{
			get { return levels; }
			set
				{
				levels = value;
				OnPropertyChanged("Levels");
				}
			}

		public ObservableCollection<Devices.ListSubLevel.SubLevelListDispItem> MasterSubLevelList
			{
			get { return masterSubLevelList; }
			set
				{
				masterSubLevelList = value;
				OnPropertyChanged("MasterSubLevelList");
				}
			}

		public ObservableCollection<EMemLevel> ExpandedLevels
			{
			get { return expandedLevels; }
			}

		/// <summary>
		/// Toggles a level's membership: with [A, B] expanded, passing a level named B gives [A],
		/// and passing C gives [A, B, C].
		/// </summary>
		public void ProcessExpandedLevels(EMemLevel ememLevel)
			{
			bool addedMemLevel = true;
			for (int ememListCount = 0; ememListCount < expandedLevels.Count; ememListCount++)
				{
				// Matches by Name, not by reference, so a different instance with the same name
				// counts as already expanded; only the first match is removed.
				if (expandedLevels[ememListCount].Name == ememLevel.Name)
					{
					expandedLevels.RemoveAt(ememListCount);
					addedMemLevel = false;
					break;
					}
				}
			if (addedMemLevel)
				expandedLevels.Add(ememLevel);
			OnPropertyChanged("ExpandedLevels");
			}

		public ObservableCollection<EMemLevel> ExpandedLevels_View
			{
			get { return expandedLevels_View; }
			}

		/// <summary>
		/// Same name-based toggle as ProcessExpandedLevels, but on the separate _View list, so the
		/// two expand states never affect each other.
		/// </summary>
		public void ProcessExpandedLevels_View(EMemLevel ememLevel)
			{
			bool addedMemLevel = true;
			for (int ememListCount = 0; ememListCount < expandedLevels_View.Count; ememListCount++)
				{
				if (expandedLevels_View[ememListCount].Name == ememLevel.Name)
					{
					expandedLevels_View.RemoveAt(ememListCount);
					addedMemLevel = false;
					break;
					}
				}
			if (addedMemLevel)
				expandedLevels_View.Add(ememLevel);
			OnPropertyChanged("ExpandedLevels_View");
			}

		public EMemLevel MasterEMemLevel
			{
			get { return masterEMemLevel; }
			set
				{
				masterEMemLevel = value;
				OnPropertyChanged("MasterEMemLevel");
				}
			}

		public bool ShowLevelEnabled
			{
			get { return showLevelEnabled; }
			set
				{
				showLevelEnabled = value;
				OnPropertyChanged("ShowLevelEnabled");
				}
			}

		public bool ShowSubLevelEnabled
			{
			get { return showSubLevelEnabled; }
			set
				{
				showSubLevelEnabled = value;
				OnPropertyChanged("ShowSubLevelEnabled");
				}
			}

		public bool EnableAll
			{
			get { return enableAll; }
			set
				{
				enableAll = value;
				OnPropertyChanged("EnableAll");
				}
			}

		public bool DelegateEnabled
			{
			get { return delegateEnabled; }
			set
				{
				delegateEnabled = value;
				OnPropertyChanged("DelegateEnabled");
				}
			}

		public bool SubEnableAll
			{
			get { return subEnableAll; }
			set
				{
				subEnableAll = value;
				OnPropertyChanged("SubEnableAll");
				}
			}

		public bool SubDelegateEnabled
			{
			get { return subDelegateEnabled; }
			set
				{
				subDelegateEnabled = value;
				OnPropertyChanged("SubDelegateEnabled");
				}
			}

		public double TLWidth
			{
			get { return tlWidth; }
			set
				{
				tlWidth = value;
				OnPropertyChanged("TLWidth");
				}
			}

		public double TLWidth_View
			{
			get { return tlWidth_View; }
			set
				{
				tlWidth_View = value;
				OnPropertyChanged("TLWidth_View");
				}
			}

			public bool IsListSubscribed
				{
				get { return isListSubscribed; }
				set
					{
					isListSubscribed = value;
					OnPropertyChanged("IsListSubscribed");
					}
				}


		public bool[] AllEnabledSubDelegated
			{
			get { return _allEnabledSubDelegated; }
			}

		/// <summary>  Update display of levels when enabled or delegated flags change.
		/// </summary>
		public void UpdateLevelColor(EMemLevel level, bool allEnabledSubDelegated, Dispatcher currDispatcher)
			{
			try
				{
				// A null dispatcher, or a call already on the dispatcher's thread, runs the update
				// directly here.
				if ((currDispatcher != null) && (!currDispatcher.CheckAccess()))
					{
					// These fill the trailing params of BeginInvoke, so the queued call receives
					// (level, allEnabledSubDelegated, currDispatcher); when it runs, CheckAccess
					// passes and it takes the else branch.
					object[] callbackArgs = new object[2] { allEnabledSubDelegated, currDispatcher };
					currDispatcher.BeginInvoke(DispatcherPriority.Send,
												new UpdateLevelColorStatusCallBack(this.UpdateLevelColor), level, callbackArgs);
					}
				else
					{
					// Returns -1 when the level is not in EdpmLevels; then nothing is written and
					// no notification is raised.
					int index = GetEMemIndex(level);
					if (index != -1)
						{
						_allEnabledSubDelegated[index] = allEnabledSubDelegated;
						// The array is changed in place, so the property is announced by name to
						// make bindings read it again.
						OnPropertyChanged("AllEnabledSubDelegated");
						}
					}
				}
			catch (Exception ex)
				{
				LogManager.LogException(ex);
				}
			}

		public int GetEMemIndex(EMemLevel level)
			{
			// Looks the level up in EdpmLevels, not in Levels, so the index lines up with
			// _allEnabledSubDelegated.
			return SystemResources.Frame.EdpmLevels.IndexOf(level);
			}

		public ObservableCollection<EMemLevel> ViewableLevels
			{
			get { return viewableLevels; }
			set
				{
				viewableLevels = value;
				OnPropertyChanged("ViewableLevels");
				}
			}

		public ObservableCollection<EMemLevel> ViewableLevels_View
			{
			get { return viewableLevels_View; }
			set
				{
				viewableLevels_View = value;
				OnPropertyChanged("ViewableLevels_View");
				}
			}

		public double SliderMax
			{
			get { return sliderMax; }
			set
				{
				// Notifies only on an actual change, so setting the same value twice raises
				// nothing.
				if (sliderMax != value)
					{
					sliderMax = value;
					OnPropertyChanged("SliderMax");
					}
				}
			}

		public double SliderMin
			{
			get { return sliderMin; }
			set
				{
				if (sliderMin != value)
					{
					sliderMin = value;
					OnPropertyChanged("SliderMin");
					}
				}
			}

		public eVideoFrameRate FrameRate
			{
			get { return frameRate; }
			// Raises no change notification, so bound views do not see new values on their own.
			set { frameRate = value; }
			}

		/// <summary>
		/// Same signature as UpdateLevelColor, so that method can be queued through the dispatcher.
		/// </summary>
		delegate void UpdateLevelColorStatusCallBack(EMemLevel level, bool allEnabledSubDelegated, Dispatcher currDispatcher); 
		}
	}
