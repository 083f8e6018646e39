/*
 * Holds the E-MEM timeline page state. A single shared view model owns the master level, the level
 * collection and one EmemTimelineAttributes object that every level model reads for pixel mapping.
 * Initialize must run before any update method, because it creates MasterLevel and Levels. When
 * width or time range changes the attributes, key-frame dimensions are recomputed on the master
 * level and all levels. Mementos carry per-page defaults, width 470 for edit and 793 for view,
 * plus two visibility flags.
 */
using System;
using System.Windows.Controls;
using Devices;
using CsLib;
using SharedEnums;
using MMS_Master.CustomControls;
using MMS_Master.ViewModels;

namespace MMS_Master.Pages.EMEMTimeline 
{
	/// <summary>
	/// Per-page settings. Subclasses fix the menu ID and default width, and GetMemento and
	/// SetMemento read and write the two flags.
	/// </summary>
	public abstract class EmemTimelinePageMemento
	{
		public abstract string MenuID { get; }
		public abstract double DefaultTimelineWidth { get; }

		public bool IsLevelEnablesShown { get; set; }
		public bool IsSubLevelEnablesShown { get; set; }
	}

	public class EmemTimelineEditPageMemento : EmemTimelinePageMemento
	{
		public override string MenuID
		{
			get { return "SWR:E_MEM_Timeline:Timeline_Edit"; }
		}

		public override double DefaultTimelineWidth
		{
			get { return 470; }
		}
	}

	public class EmemTimelineViewPageMemento : EmemTimelinePageMemento
	{
		public override string MenuID
		{
			get { return "SWR:E_MEM_Timeline:Timeline_View"; }
		}

		public override double DefaultTimelineWidth
		{
			get { return 793; }
		}
	}

	public class EmemTimelineViewModel : PageModelBase
	{
		private static EmemTimelineViewModel _instance = null;
		/// <summary>
		/// Created on first access. The constructor is protected, so other code goes through this
		/// property.
		/// </summary>
		public static EmemTimelineViewModel Instance
		{
			get
			{
				if (_instance == null)
					_instance = new EmemTimelineViewModel();
				return _instance;
			}
		}

		private SharedEnums.eVideoFrameRate frameRate;
		public SharedEnums.eVideoFrameRate FrameRate
		{
			get { return frameRate; }
			set
			{
				frameRate = value;
			}
		}

		private bool isLevelEnablesShown = false;
		public bool IsLevelEnablesShown
		{
			get { return isLevelEnablesShown; }
			set
			{
				if (isLevelEnablesShown != value)
				{
					isLevelEnablesShown = value;
					OnPropertyChanged("IsLevelEnablesShown");
				}
			}
		}

		private bool isEmemEnablesTabSelected = false;
		public bool IsEmemEnablesTabSelected
		{
			get { return isEmemEnablesTabSelected; }
			set
			{
				if (isEmemEnablesTabSelected != value)
				{
					isEmemEnablesTabSelected = value;
					OnPropertyChanged("IsEmemEnablesTabSelected");
				}
			}
		}

		private bool isSubLevelEnablesShown = false;
		public bool IsSubLevelEnablesShown
		{
			get { return isSubLevelEnablesShown; }
			set
			{
				if (isSubLevelEnablesShown != value)
				{
					isSubLevelEnablesShown = value;
					OnPropertyChanged("IsSubLevelEnablesShown");
				}
			}
		}

		private EmemLevelModel currentLevel;
		public EmemLevelModel CurrentLevel
		{
			get { return currentLevel; }
			set
			{
				if (currentLevel != value)
				{
					currentLevel = value;
					OnPropertyChanged("CurrentLevel");
				}
			}
		}

		public MasterEmemLevelModel MasterLevel { get; private set; }
		public EmemLevelModelCollection Levels { get; private set; }
		public EmemTimelineAttributes TimelineAttributes { get; private set; }

		private ScrollViewer timelineScrollViewer;
		public ScrollViewer TimelineScrollViewer
		{
			get { return timelineScrollViewer; }
			set
			{
				if (timelineScrollViewer != value)
				{
					timelineScrollViewer = value;
					OnPropertyChanged("TimelineScrollViewer");
				}
			}
		}

		protected EmemTimelineViewModel()
		{
			TimelineAttributes = new EmemTimelineAttributes();

			KnobControls = new MMS_Knob_Control[5];
		}

		/// <summary>
		/// MasterLevel is built before the levels. Both share TimelineAttributes, so width and
		/// range changes reach them.
		/// </summary>
		public void Initialize(EMemtimelineUpdateUIMessageFactory uiUpdateMessageFactory)
		{
			MasterLevel = new MasterEmemLevelModel(TimelineAttributes);
			InitializeLevels(uiUpdateMessageFactory);
		}

		/// <summary>
		/// Builds the collection from the frame's level list, then asks the enables page view model
		/// to refresh.
		/// </summary>
		private void InitializeLevels(EMemtimelineUpdateUIMessageFactory uiUpdateMessageFactory)
		{
			Levels = new EmemLevelModelCollection(uiUpdateMessageFactory, TimelineAttributes);
			Levels.Initialize(SystemResources.Frame.Levels);
			EMEMEnablesPageViewModel.Instance.Update();
		}

		public void UpdateAllLevels()
		{
			Levels.Update();
		}

		/// <summary>
		/// The indexer throws KeyNotFoundException for an ID that has no model.
		/// </summary>
		public void UpdateSubLevel(int ememLevelID, System.Collections.Generic.IEnumerable<Devices.ListSubLevel.SubLevelListDispItem> subLevels)
		{
			Levels[ememLevelID].Update(subLevels);
		}

		public void UpdateDefinableSubLevel(int ememLevelID, System.Collections.Generic.IEnumerable<Devices.ListDefinableSubLevel.SubLevelListDispItem> definableSubLevels)
		{
			Levels[ememLevelID].Update(definableSubLevels);
		}

		/// <summary>
		/// Dimensions are recomputed only when the width actually changed.
		/// </summary>
		public void SetTimelineWidth(double timelineWidth)
		{
			bool needsUpdate = TimelineAttributes.SetTimelineWidth(timelineWidth);
			if (needsUpdate)
			{
				MasterLevel.UpdateKeyFrameDimensions();
				Levels.UpdateKeyFramesBounds();
			}
		}

		/// <summary>
		/// Both setters always run, because |= on bool does not short-circuit. Each time is stored
		/// even when the first setter already reports a change.
		/// </summary>
		public void SetTimelineRange(double currentEffectDur, double editCursorTime, double timeCursorTime)
		{
			bool needsUpdate = false;
			needsUpdate |= TimelineAttributes.SetTimelineStopTime(currentEffectDur, editCursorTime, timeCursorTime);
			needsUpdate |= TimelineAttributes.SetTimelineStartTime(editCursorTime, timeCursorTime);
			if (needsUpdate)
			{
				MasterLevel.UpdateKeyFrameDimensions();
				Levels.UpdateKeyFramesBounds();
			}
		}

		/// <summary>
		/// Restores page defaults: width from the memento, scroll offset to zero, and both flags
		/// copied. Dimensions are recomputed every time because the width may have been reset.
		/// </summary>
		public void SetMemento(EmemTimelinePageMemento memento)
		{
			TimelineAttributes.SetMemento(memento);
			IsLevelEnablesShown = memento.IsLevelEnablesShown;
			IsSubLevelEnablesShown = memento.IsSubLevelEnablesShown;

			MasterLevel.UpdateKeyFrameDimensions();
			Levels.UpdateKeyFramesBounds();
		}

		/// <summary>
		/// Saves only the two flags; width and scroll position are not kept.
		/// </summary>
		public void GetMemento(EmemTimelinePageMemento memento)
		{
			memento.IsLevelEnablesShown = IsLevelEnablesShown;
			memento.IsSubLevelEnablesShown = IsSubLevelEnablesShown;
		}
	}

	/// <summary>
	/// Shared timeline geometry: pixel width and visible time range. These are set only through the
	/// Set methods, each of which returns whether the value changed.
	/// </summary>
	public class EmemTimelineAttributes : UIShared.ViewModel.ModelBase
	{
		private string currentMenuID;
		public string CurrentMenuID
		{
			get { return currentMenuID; }
			private set 
			{
				if (currentMenuID != value)
				{
					currentMenuID = value;
					OnPropertyChanged("CurrentMenuID");
				}
			}
		}

		private double defaultWidth = 0;
		public double DefaultWidth
		{
			get { return defaultWidth; }
			private set 
			{
				if (defaultWidth != value)
				{
					defaultWidth = value; 
					OnPropertyChanged("DefaultWidth");
				}
			}
		}

		private double width;
		public double Width
		{
			get { return width; }
			private set
			{
				if (width != value)
				{
					width = value;
					OnPropertyChanged("Width");
				}
			}
		}

		private double startTime;
		public double StartTime
		{
			get { return startTime; }
			private set
			{
				if (startTime != value)
				{
					startTime = value;
					OnPropertyChanged("StartTime");
				}
			}
		}

		private double stopTime;
		public double StopTime
		{
			get { return stopTime; }
			private set
			{
				if (stopTime != value)
				{
					stopTime = value;
					OnPropertyChanged("StopTime");
				}
			}
		}

		private double scrollHorizontalOffset;
		public double ScrollHorizontalOffset
		{
			get { return scrollHorizontalOffset; }
			set
			{
				if (scrollHorizontalOffset != value)
				{
					scrollHorizontalOffset = value;
					OnPropertyChanged("ScrollHorizontalOffset");
				}
			}
		}

		/// <summary>
		/// An effect duration of 0 gives a timeline of length 1. Otherwise the duration is used if
		/// it covers both cursors; if not, the later cursor rounded up is used. Example: duration 4
		/// with cursors 2.3 and 3 gives 4; duration 2 with cursors 3.2 and 1 gives 4.
		/// </summary>
		public bool SetTimelineStopTime(double currentEffectDur, double editCursorTime, double timeCursorTime)
		{
			bool needsUpdate = false;
			double newStopTime;
			if (currentEffectDur == 0)
			{
				newStopTime = 1;
			}
			else if (currentEffectDur >= editCursorTime && currentEffectDur >= timeCursorTime)
			{
				newStopTime = currentEffectDur;
			}
			else if (editCursorTime >= timeCursorTime)
			{
				newStopTime = Math.Ceiling(editCursorTime);
			}
			else
			{
				newStopTime = Math.Ceiling(timeCursorTime);
			}
			needsUpdate = (newStopTime != this.StopTime);
			this.StopTime = newStopTime;


			return needsUpdate;
		}

		/// <summary>
		/// The timeline starts at 0 unless a cursor is negative; then it starts at the earlier
		/// cursor rounded down. Example: edit -1.5 and time 0 give -2; edit 1 and time -0.2 give
		/// -1.
		/// </summary>
		public bool SetTimelineStartTime(double editCursorTime, double timeCursorTime)
		{
			bool needsUpdate = false;
			double newStartTime = 0;
			if (editCursorTime >= 0 && timeCursorTime >= 0)
			{
				newStartTime = 0;
			}
			else if (editCursorTime <= timeCursorTime)
			{
				newStartTime = Math.Floor(editCursorTime);
			}
			else
			{
				newStartTime = Math.Floor(timeCursorTime);
			}

			needsUpdate = (newStartTime != this.StartTime);
			this.StartTime = newStartTime;

			return needsUpdate;
		}

		public bool SetTimelineWidth(double timelineWidth)
		{
			bool needsUpdate = (Width != timelineWidth);
			Width = timelineWidth;

			return needsUpdate;
		}

		/// <summary>
		/// Returns no change flag, so callers recompute dimensions themselves.
		/// </summary>
		public void SetMemento(EmemTimelinePageMemento memento)
		{
			Width = memento.DefaultTimelineWidth;
			DefaultWidth = memento.DefaultTimelineWidth;
			CurrentMenuID = memento.MenuID;
			ScrollHorizontalOffset = 0;	// Scroll back to the start of the timeline
		}
	}
}
