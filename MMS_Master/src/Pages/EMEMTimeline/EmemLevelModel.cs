/*
 * Builds the view-model tree for the E-MEM timeline. One EmemLevelModel is created per frame level
 * and stored by both E-MEM level ID and DID, with fixed-order layout views over the collection for
 * the page columns. Changes to level properties and to sub-level collections all lead to
 * Invalidate, which queues a refresh message unless updates are suppressed; Refresh then raises a
 * Reset. Enumerating through the base-type interface yields only enabled levels, each followed by
 * its visible sub-levels. The shared base class holds key frames and maps their times to pixels
 * using the shared timeline attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Threading;
using Devices;
using SharedEnums;
using CsLib;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EMEMTimeline
{
	public class EmemLevelModelCollection : ModelBase, IEnumerable<EmemLevelModel>,IEnumerable<EmemLevelModelBase>, INotifyCollectionChanged
	{
		protected EMemtimelineUpdateUIMessageFactory uiUpdateMessageFactory;
		/// <summary>
		/// Keyed by EMemLevelID. The indexers throw KeyNotFoundException for any ID that was never
		/// added.
		/// </summary>
		protected Dictionary<int, EmemLevelModel> innerCollection = new Dictionary<int,EmemLevelModel>();
		/// <summary>
		/// Secondary index from a level's DID to its E-MEM level ID. The DID indexer resolves it
		/// through innerCollection.
		/// </summary>
		protected Dictionary<E_DID, int> didToEmemLevelID = new Dictionary<E_DID, int>();
		/// <summary>
		/// One resolver instance is handed to every level model built in Initialize.
		/// </summary>
		protected SubLevelNameResolver subLevelNameResolver = new SubLevelNameResolver();

		public EmemTimelineAttributes TimelineAttributes { get; protected set; }

		private bool isAllSubLevelsEnabledInEmem;
		public bool IsAllSubLevelsEnabledInEmem
		{
			get { return isAllSubLevelsEnabledInEmem; }
			set
			{
				if (isAllSubLevelsEnabledInEmem != value)
				{
					isAllSubLevelsEnabledInEmem = value;
					OnPropertyChanged("IsAllSubLevelsEnabledInEmem");
				}
			}
		}

		private bool isAllSubDelegateEnabled;
		public bool IsAllSubDelegateEnabled
		{
			get { return isAllSubDelegateEnabled; }
			private set
			{
				if (isAllSubDelegateEnabled != value)
				{
					isAllSubDelegateEnabled = value;
					OnPropertyChanged("IsAllSubDelegateEnabled");
				}
			}
		}

		public LayoutEnumerable PrimaryLevelsLayout { get; protected set; }
		public LayoutEnumerable EnablesPrimarySecLevelsLayout { get; protected set; }
		public LayoutEnumerable SecondaryLevelsLayout { get; protected set; }
		public LayoutEnumerable MiscLevelsColumn1Layout { get; protected set; }
		public LayoutEnumerable MiscLevelsColumn2Layout { get; protected set; }
		public LayoutEnumerable MiscLevelsColumn3Layout { get; protected set; }

		public EmemLevelModelCollection(EMemtimelineUpdateUIMessageFactory uiUpdateMessageFactory, EmemTimelineAttributes timelineAttributes)
		{
			this.uiUpdateMessageFactory = uiUpdateMessageFactory;
			TimelineAttributes = timelineAttributes;

			// Each layout lists E-MEM level IDs in display order and looks them up lazily on each
			// enumeration. An ID that Initialize did not add fails with KeyNotFoundException only
			// when the layout is enumerated.
			PrimaryLevelsLayout = new LayoutEnumerable(this,(int)eEMemLevel.Effect, 
														(int)eEMemLevel.Sel, 
														(int)eEMemLevel.Util,
														(int)eEMemLevel.Pgm, 
														(int)eEMemLevel.Preview,
														(int)eEMemLevel.Clean);

			SecondaryLevelsLayout = new LayoutEnumerable(this, (int)eEMemLevel.Effect2, 
														(int)eEMemLevel.Sel2,
														(int)eEMemLevel.Util2,
														(int)eEMemLevel.Pgm2,
														(int)eEMemLevel.Preview2,
														(int)eEMemLevel.Clean2);

			MiscLevelsColumn1Layout = new LayoutEnumerable(this, (int)eEMemLevel.ME1,(int)eEMemLevel.ME2, (int)eEMemLevel.ME3, (int)eEMemLevel.ME4,(int)eEMemLevel.ME5);
			MiscLevelsColumn2Layout = new LayoutEnumerable(this, (int)eEMemLevel.BKGD,(int)eEMemLevel.KEY1,
																(int)eEMemLevel.KEY2, (int)eEMemLevel.KEY3, (int)eEMemLevel.KEY4);
			MiscLevelsColumn3Layout = new LayoutEnumerable(this, (int)eEMemLevel.KEY5, (int)eEMemLevel.KEY6, 
														(int)eEMemLevel.KEY7, (int)eEMemLevel.KEY8, 
														(int)eEMemLevel.KEY9, (int)eEMemLevel.PIPDVE, (int)eEMemLevel.REC,
														(int)eEMemLevel.PVW, (int)eEMemLevel.Misc);
		}

		/// <summary>
		/// Walks indexes 0 to levels.Count-1 but reads each level from
		/// SystemResources.Frame.Levels. Preview slots take the frame level one index higher, Pgm
		/// slots take the one lower, Master slots get no model, and null levels are skipped. Each
		/// new model is subscribed so that its property and sub-level changes reach Invalidate.
		/// </summary>
		public void Initialize(ICollection<EMemLevel> levels)
		{
			for (int i = 0; i < levels.Count; i++)
			{
				EMemLevel level = null;
				if (i == (int)eEMemLevel.Preview || i == (int)eEMemLevel.Preview2)
				{
					level = SystemResources.Frame.Levels[i + 1];
				}
				else if (i == (int)eEMemLevel.Pgm || i == (int)eEMemLevel.Pgm2)
				{
					level = SystemResources.Frame.Levels[i - 1];
				}
				else if (i == (int)eEMemLevel.MASTER || i == (int)eEMemLevel.Master2)
				{
					continue;
				}
				else
				{
					level = SystemResources.Frame.Levels[i];
				}

				if (level != null)
				{
					EmemLevelModel levelModel = new EmemLevelModel(TimelineAttributes)
					{
						SubLevelNameResolver = subLevelNameResolver,
						UIUpdateMessageFactory = uiUpdateMessageFactory,                     
					};
					levelModel.Initialize(level);
					Add(levelModel, level);
                    levelModel.PropertyChanged += OnLevelModelPropertyChanged;
					// To handle to sibling subLevels getting added/removed
					levelModel.SubLevels.CollectionChanged += OnSubLevelsCollectionChanged;
					levelModel.DefinableSubLevels.CollectionChanged += OnSubLevelsCollectionChanged;
				}
			}
		}

		/// <summary>
		/// Result is true only when at least one level is enabled in E-MEM and every enabled level
		/// scanned has delegate enabled. The first enabled level without delegate forces false and
		/// ends the scan. Example: (enabled, delegate) plus (disabled, no delegate) gives true;
		/// adding (enabled, no delegate) gives false; all disabled gives false.
		/// </summary>
		public void UpdateIsAllSubDelegateEnabled()
		{
			var isAllDelegateEnabled = false;
			foreach (var emem in innerCollection.Values)
			{
				isAllDelegateEnabled |= emem.IsEnabledInEmem;
				if (emem.IsEnabledInEmem && !emem.IsDelegateEnabled)
				{
					isAllDelegateEnabled = false;
					break;
				}
			}

			IsAllSubDelegateEnabled = isAllDelegateEnabled;
		}

		public void Invalidate()
		{
			// While any SuppressUpdatesObject is alive nothing is queued. Nothing is replayed when
			// the count returns to zero.
			if (UpdateSuppressCount > 0)
				return;

			// In the designer no UI updater message is queued.
			if (!CsLib.DesignerProperties.IsInDesignMode)
			{
				UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateRefreshEmemLevelModelCollectionMessage());
			}
		}

		public void Refresh()
		{
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||. So IsVisibleInTimeline from any sender invalidates,
		/// but IsEnabledInEmem does so only when raised by an EmemLevelModel.
		/// </summary>
		private void OnLevelModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsVisibleInTimeline" || 
				e.PropertyName == "IsEnabledInEmem" && sender is EmemLevelModel)
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Keeps property subscriptions in step with the sub-level collections: added items
		/// invalidate when they change, and removed items stop doing so. It then invalidates
		/// because the enumerated set has changed.
		/// </summary>
		private void OnSubLevelsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (INotifyPropertyChanged newItem in e.NewItems)
				{
					newItem.PropertyChanged += OnLevelModelPropertyChanged;
				}
			}
			if (e.OldItems != null)
			{
				foreach (INotifyPropertyChanged oldItem in e.OldItems)
				{
					oldItem.PropertyChanged -= OnLevelModelPropertyChanged;
				}
			}

			Invalidate();
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;
		private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (CollectionChanged != null)
			{
			    CollectionChanged(this, e);
			}
		}

		/// <summary>
		/// A duplicate E-MEM level ID or DID makes Dictionary.Add throw ArgumentException.
		/// </summary>
		private void Add(EmemLevelModel levelModel, EMemLevel level)
		{
			innerCollection.Add(level.EMemLevelID, levelModel);
			didToEmemLevelID.Add(level.DID, levelModel.EmemLevelID);
		}

		public bool Contains(int ememLevelID)
		{
			return innerCollection.ContainsKey(ememLevelID);
		}

		public EmemLevelModel this[int ememLevelID]
		{
			get 
			{
				return innerCollection[ememLevelID];
			}
		}

		/// <summary>
		/// Two lookups. Throws KeyNotFoundException if the DID was never added.
		/// </summary>
		public EmemLevelModel this[E_DID did]
		{
			get
			{
				int ememLevelID = didToEmemLevelID[did];
				return innerCollection[ememLevelID];
			}
		}

		/// <summary>
		/// Yields every level model, enabled or not, in dictionary order.
		/// </summary>
		public System.Collections.Generic.IEnumerator<EmemLevelModel> GetEnumerator()
		{
			return innerCollection.Values.GetEnumerator();
		}

        /// <summary>
        /// Flattens the tree into timeline rows. Each enabled level is followed by its visible
        /// plain sub-levels, then its visible definable sub-levels. A disabled level hides its
        /// sub-levels too.
        /// </summary>
        IEnumerator<EmemLevelModelBase> IEnumerable<EmemLevelModelBase>.GetEnumerator()
		{
            foreach (EmemLevelModel level in innerCollection.Values)
            {
                if (level.IsEnabledInEmem)
                {
                    yield return level;
                    foreach(EmemSubLevelModel subLevel in level.SubLevels)
                    {
                        if (subLevel.IsVisibleInTimeline)
                        {
                            yield return subLevel;
                        }
                    }
                    foreach (EmemDefinableSubLevelModel definedSubLevel in level.DefinableSubLevels)
                    {
                        if (definedSubLevel.IsVisibleInTimeline)
                        {
                            yield return definedSubLevel;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Non-generic enumeration returns the filtered base-type sequence, not all level models.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return (this as IEnumerable<EmemLevelModelBase>).GetEnumerator();
		}

		/// <summary>
		/// Refreshes every level first. It then applies the master group flag, only when the frame
		/// property has a value, and finally recomputes IsAllSubDelegateEnabled from the fresh
		/// per-level states.
		/// </summary>
		public void Update()
		{
			foreach (var ememLevel in innerCollection.Values)
			{
				ememLevel.Update();
			}

			if (SystemResources.Frame.MasterEMEMLevel.EnableGroup.Property != null)
			{
				IsAllSubLevelsEnabledInEmem = Convert.ToBoolean(SystemResources.Frame.MasterEMEMLevel.EnableGroup.Property);
			}
			UpdateIsAllSubDelegateEnabled();
		}

		public void UpdateKeyFramesBounds()
		{
			foreach (var level in innerCollection.Values)
			{
				level.UpdateKeyFrameDimensions();
			}
		}

		/// <summary>
		/// Ordered view over a subset of level IDs. It holds a reference to the parent collection
		/// and looks models up through it.
		/// </summary>
		public class LayoutEnumerable : IEnumerable
		{
			private EmemLevelModelCollection collection;
			private int[] indexes;

			public LayoutEnumerable(EmemLevelModelCollection collection, params int[] indexes)
			{
				this.collection = collection;
				this.indexes = indexes;
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
				foreach (int index in indexes)
				{
					yield return collection[index];
				}
			}
		}

		/// <summary>
		/// Increments a counter that Invalidate checks, and disposing the returned object
		/// decrements it. Nested scopes therefore stack, and Invalidate resumes only after the
		/// outermost one is disposed.
		/// </summary>
		public IDisposable SuppressUpdates()
		{
			return new SuppressUpdatesObject(this);
		}

		private int UpdateSuppressCount { get; set; }

		public class SuppressUpdatesObject : IDisposable
		{
			private EmemLevelModelCollection collection;
			public SuppressUpdatesObject(EmemLevelModelCollection collection)
			{ 
				this.collection = collection;
				collection.UpdateSuppressCount++;
			}

			public void Dispose()
			{
				collection.UpdateSuppressCount--;
			}
		}
	}

	/// <summary>
	/// The generic enumerator and both FindModel overloads skip empty sub-level models. Count and
	/// the indexer inherited from ObservableCollection still include them.
	/// </summary>
	public class EmemSubLevelModelCollection : ObservableCollection<EmemSubLevelModel>, System.Collections.Generic.IEnumerable<EmemSubLevelModel> 
	{ 
		
		new public System.Collections.Generic.IEnumerator<EmemSubLevelModel> GetEnumerator()
		{
			foreach(EmemSubLevelModel model in Items)
			{
				if (!model.IsEmpty)
				{
					yield return model;
				}
			}
		}

		public System.Collections.Generic.IList<EmemSubLevelModel> FindModel(eEMemSublevelType type)
		{
			System.Collections.Generic.List<EmemSubLevelModel> foundList = new System.Collections.Generic.List<EmemSubLevelModel>();
			foreach (EmemSubLevelModel model in Items)
			{
				if (!model.IsEmpty && model.EmemSubLevelType == type)
					foundList.Add(model);
			}
			return foundList;
		}

		/// <summary>
		/// Case-insensitive substring match on DisplayName; a null context throws
		/// NullReferenceException. DisplayName itself is never null, because the field starts empty
		/// and the setter stores "---" for null.
		/// </summary>
		public System.Collections.Generic.IList<EmemSubLevelModel> FindModel(string context)
		{
			System.Collections.Generic.List<EmemSubLevelModel> foundList = new System.Collections.Generic.List<EmemSubLevelModel>();
			foreach(EmemSubLevelModel model in Items)
			{
				if (!model.IsEmpty && model.DisplayName.ToLower().Contains(context.ToLower()))
					foundList.Add(model);
			}
			return foundList;
		}
	}

	/// <summary>
	/// Common state for level and sub-level rows: enable and delegate flags, current register,
	/// display name, key frames with their pixel boxes, and an optional polling timer. Subclasses
	/// supply Update and UpdateKeyFrames.
	/// </summary>
	public abstract class EmemLevelModelBase : ModelBase, IDisposable
	{
        public abstract void Update();
        public abstract void UpdateKeyFrames();

		public SubLevelNameResolver SubLevelNameResolver { get; set; }
		public EMemtimelineUpdateUIMessageFactory UIUpdateMessageFactory { get; set; }

		private bool isEnabledInEmem;
		public virtual bool IsEnabledInEmem
		{
			get { return isEnabledInEmem; }
			protected set
			{
				if (isEnabledInEmem != value)
				{
					isEnabledInEmem = value;
					OnPropertyChanged("IsEnabledInEmem");
				}
			}
		}

		private bool isDelegateEnabled;
		public bool IsDelegateEnabled
		{
			get { return isDelegateEnabled; }
			protected set
			{
				if (isDelegateEnabled != value)
				{
					isDelegateEnabled = value;
					OnPropertyChanged("IsDelegateEnabled");
				}
			}
		}

		public ObservableCollection<KeyFrameModel> KeyFrames { get; private set; }

		protected virtual ushort CurrentRegisterNumber { get; set; }

		private string currentRegister = string.Empty;
		public string CurrentRegister
		{
			get { return currentRegister; }
			protected set
			{
				if (currentRegister != value)
				{
					currentRegister = value;
					OnPropertyChanged("CurrentRegister");
				}
			}
		}

		private string displayName = string.Empty;
		public string DisplayName
		{
			get { return displayName; }
			set 
			{ 
				// Null or empty input is stored as "---", so after any assignment the name is not
				// empty.
				string newValue = String.IsNullOrEmpty(value) ? "---" : value;
				if (displayName != newValue)
				{
					displayName = newValue;
					OnPropertyChanged("DisplayName");
				}
			}
		}

		public EmemTimelineAttributes TimelineAttributes { get; private set; }
		public Dimensions StartTimeDimensions { get; private set; }
		public Dimensions DurationDimensions { get; private set; }

		public EmemLevelModelBase(EmemTimelineAttributes timelineAttributes)
		{
			TimelineAttributes = timelineAttributes;
			// The update timer runs on the dispatcher of the thread that builds the model.
			Dispatcher = Dispatcher.CurrentDispatcher;
			KeyFrames = new ObservableCollection<KeyFrameModel>();
			StartTimeDimensions = new Dimensions();
			DurationDimensions = new Dimensions();
		}

		~EmemLevelModelBase()
		{
			Dispose(false);
		}

		public Dispatcher Dispatcher { get; private set; }

		private DispatcherTimer updateTimer;
		/// <summary>
		/// Creates the timer once, on the dispatcher captured in the constructor, ticking every 500
		/// ms at Background priority; each tick calls Update. Later calls only restart the existing
		/// timer.
		/// </summary>
		protected void StartUpdateTimer()
		{
			if (updateTimer == null)
			{
				updateTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(500), 
													DispatcherPriority.Background, 
													OnUpdateTimerElapsed, 
													Dispatcher);
			}
			updateTimer.Start();
		}

		protected void StopUpdateTimer()
		{
			if (updateTimer != null && updateTimer.IsEnabled)
			{
				updateTimer.Stop();
			}
		}

		private void OnUpdateTimerElapsed(object sender, EventArgs e)
		{
			Update();
		}

		/// <summary>
		/// Maps times to pixels with ratio = (Width - 20) / (StopTime - StartTime), taking the
		/// first and last key frames as the earliest and latest. Example: Width 470, StartTime 0
		/// and StopTime 5 give ratio 90. Key frames at 1 and 3 then give a start box at offset -20
		/// with width 118, and a duration box at offset 98 with width 180. A zero time range gives
		/// ratio 0.
		/// </summary>
		public virtual void UpdateKeyFrameDimensions()
		{
			if (KeyFrames.Count > 0)
			{
				double firstTime = KeyFrames[0].KeyFrameTime;
				double lastTime = KeyFrames[KeyFrames.Count - 1].KeyFrameTime;

				double timeRange = TimelineAttributes.StopTime - TimelineAttributes.StartTime;
				double pixelRange = TimelineAttributes.Width - 20;

				double ratio = (timeRange != 0) ? (pixelRange) / timeRange : 0;

				StartTimeDimensions.LeftOffset = (0 - TimelineAttributes.StartTime) * ratio - 20;
				StartTimeDimensions.Width = (firstTime * ratio) + 28;

				DurationDimensions.LeftOffset = (firstTime - TimelineAttributes.StartTime) * ratio + 8;
				// Clamped so that a last key frame earlier than the first yields width 0 instead
				// of a negative width.
				DurationDimensions.Width = Math.Max((lastTime - firstTime) * ratio, 0);
			}
			else
			{
				StartTimeDimensions.Reset();
				DurationDimensions.Reset();
			}
		}

		/// <summary>
		/// Reuses existing KeyFrameModel instances in order, appends models for extra entries and
		/// trims surplus models from the end, so existing items are kept rather than rebuilt.
		/// Example: 5 models and 3 incoming frames reassign the first 3 and remove the last 2.
		/// Dimensions are recomputed afterwards.
		/// </summary>
		protected void UpdateKeyFrames(System.Collections.Generic.IEnumerable<ListKFTimeline.KfListDispItem> keyFrames)
		{
			int i = 0;
			foreach (ListKFTimeline.KfListDispItem keyFrame in keyFrames)
			{
				if (i < KeyFrames.Count)
				{
					KeyFrames[i].AssignFrom(keyFrame);
				}
				else
				{
					KeyFrameModel newModel = new KeyFrameModel();
					newModel.AssignFrom(keyFrame);
					KeyFrames.Add(newModel);
				}
				i++;
			}

			while (i < KeyFrames.Count)
			{
				KeyFrames.RemoveAt(KeyFrames.Count - 1);
			}

			UpdateKeyFrameDimensions();
		}

		public event EventHandler Updated;
		protected void OnUpdated()
		{
			if (Updated != null)
			{
				Updated(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Clears Updated subscribers and stops the timer. Both Dispose and the finalizer run this
		/// path.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
            Updated = null;
			StopUpdateTimer();
			updateTimer = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Pixel left offset and width, with change notification for binding.
		/// </summary>
		public class Dimensions : ModelBase
		{
			private double leftOffset;
			public double LeftOffset
			{
				get { return leftOffset; }
				set
				{
					if (leftOffset != value)
					{
						leftOffset = value;
						OnPropertyChanged("LeftOffset");
					}
				}
			}

			private double width;
			public double Width
			{
				get { return width; }
				set
				{
					if (width != value)
					{
						width = value;
						OnPropertyChanged("Width");
					}
				}
			}

			public void Reset()
			{
				LeftOffset = 0;
				Width = 0;
			}
		}
	}
}
