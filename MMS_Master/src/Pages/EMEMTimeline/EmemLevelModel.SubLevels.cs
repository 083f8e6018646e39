/*
 * Models the timeline rows for an EMEM level and its sublevels. EmemLevelModel wraps an EMemLevel,
 * copies its enable, delegate, name and register properties in Update, and keeps two child
 * collections in step with incoming sublevel lists by position: it reuses the models already
 * there, creates and subscribes new ones, and detaches and disposes the extras from the end. The
 * level's enable state and expansion flag are pushed down to every child, and each child combines
 * them with its own enable state into IsVisibleInTimeline. Children report back through Updated,
 * and from that the parent recomputes whether all sublevels are enabled and whether all enabled
 * ones are delegated. EmemSubLevelModelBase holds the child logic shared over one data item; its
 * two subclasses map that item to device properties and queue UI messages when those properties
 * change. Initialize must run before Update or either collection update, because it creates
 * EMemLevel's reference and both collections.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CsLib;
using MMS_Master.Localization;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.EMEMTimeline
{
    //=======================================================================
    //  EmemLevelModel
    //=======================================================================
    public class EmemLevelModel
        : EmemLevelModelBase, IChangeableEmemLevel
    {
        /// <summary>
        /// Set only by Initialize and null before that; EmemLevelID, Update, UpdateKeyFrames and
        /// the Set methods all read it, so none of them can run first.
        /// </summary>
        public EMemLevel EMemLevel { get; private set; }

        public int EmemLevelID
        {
            get { return EMemLevel.EMemLevelID; }
        }

        /// <summary>
        /// Only the setter is overridden; the getter comes from the base. The text is rebuilt only
        /// when the number actually changes, so setting the same value twice leaves CurrentRegister
        /// alone.
        /// </summary>
        protected override ushort CurrentRegisterNumber
        {
            set
            {
                if (base.CurrentRegisterNumber != value)
                {
                    base.CurrentRegisterNumber = value;

                    // If 1023 then display a 'current register' value that shows no current register.
                    if (value != 1023)
                    {
                        // The text is the inner text of the localization node followed directly by
                        // the number with no padding, so a register of 12 shows as that prefix
                        // followed by 12.
                        CurrentRegister = string.Format("{0}{1}",
                            LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/EMEM/Timeline/R").InnerText, value);
                    }
                    else
                    {
                        CurrentRegister = "---";
                    }
                }
            }
        }

        public override bool IsEnabledInEmem
        {
            get { return base.IsEnabledInEmem; }
            // This setter has no change check of its own, so every assignment pushes the value
            // again to every child; the child setters ignore a value they already hold. Both
            // collections must already exist, which Initialize guarantees.
            protected set
            {
                // Need to notify the sublevels that my EmemEnabled state has changed
                base.IsEnabledInEmem = value;

                foreach (EmemSubLevelModel model in SubLevels)
                {
                    model.IsParentVisibleInTimeline = value;
                }

                foreach (EmemDefinableSubLevelModel model in DefinableSubLevels)
                {
                    model.IsParentVisibleInTimeline = value;
                }
            }
        }

        public EmemSubLevelModelCollection SubLevels { get; private set; }

        public ObservableCollection<EmemDefinableSubLevelModel> DefinableSubLevels { get; private set; }

        /// <summary>
        /// The constructor leaves EMemLevel and both collections unset; Initialize fills them in.
        /// </summary>
        public EmemLevelModel(EmemTimelineAttributes timelineAttributes)
            : base(timelineAttributes)
        {
        }

        /// <summary>
        /// Calling this again replaces both collections with new empty ones and points the model at
        /// the new level.
        /// </summary>
        public void Initialize(EMemLevel level)
        {
            EMemLevel = level;
            SubLevels = new EmemSubLevelModelCollection();
            DefinableSubLevels = new ObservableCollection<EmemDefinableSubLevelModel>();
        }

        #region Public Methods

        /// <summary>
        /// StopUpdateTimer pairs with the StartUpdateTimer calls in SetIsEnabledInEmem and
        /// SetIsDelegateEnabled below. OnUpdated is raised at the end whether or not any property
        /// had a value.
        /// </summary>
        public override void Update()
        {
            StopUpdateTimer();

            // Enable and delegate are read only together: if either property has no value yet,
            // nothing on the model changes, and name and register are not read either.
            if(EMemLevel.EmemEnableGroup.Property != null
                && EMemLevel.TimelineDelegateGroup.Property != null)
            {
                IsEnabledInEmem = Convert.ToBoolean(EMemLevel.EmemEnableGroup.Property);
                IsDelegateEnabled = Convert.ToBoolean(EMemLevel.TimelineDelegateGroup.Property);

                if(EMemLevel.MemLevelName.Property != null)
                {
                    DisplayName = EMemLevel.MemLevelName.Property.ToString();
                }

                if(EMemLevel.CurRegNum.Property != null)
                {
                    // Convert.ToUInt16 throws for a value outside 0 to 65535.
                    CurrentRegisterNumber = Convert.ToUInt16(EMemLevel.CurRegNum.Property);
                }
            }

            OnUpdated();
        }

        private bool areSubLevelsExpanded;
        /// <summary>
        /// Raises no PropertyChanged of its own; the visible effect comes through each child's
        /// IsVisibleInTimeline. Children created later pick the flag up in AssignParentProperties.
        /// </summary>
        public bool AreSubLevelsExpanded
        {
            get
            {
                return areSubLevelsExpanded;
            }

            set
            {
                if(areSubLevelsExpanded != value)
                {
                    areSubLevelsExpanded = value;

                    foreach(EmemSubLevelModel subLevel in SubLevels)
                    {
                        subLevel.IsExpandedInParent = value;
                    }

                    foreach(EmemDefinableSubLevelModel subLevel in DefinableSubLevels)
                    {
                        subLevel.IsExpandedInParent = value;
                    }
                }
            }
        }

        private bool isAllSubLevelsEnabledInEmem;
        /// <summary>
        /// Normally kept current by OnSubLevelUpdated; the public setter lets other code overwrite
        /// it, and the next child update recomputes it.
        /// </summary>
        public bool IsAllSubLevelsEnabledInEmem
        {
            get
            {
                return isAllSubLevelsEnabledInEmem;
            }

            set
            {
                if(isAllSubLevelsEnabledInEmem != value)
                {
                    isAllSubLevelsEnabledInEmem = value;
                    OnPropertyChanged("IsAllSubLevelsEnabledInEmem");
                }
            }
        }

        private bool isAllSubDelegateEnabled;
        public bool IsAllSubDelegateEnabled
        {
            get
            {
                return isAllSubDelegateEnabled;
            }

            // Only OnSubLevelUpdated sets this, from the delegation rule in
            // ResolveIsAllSubDelegateEnabled.
            private set
            {
                if(isAllSubDelegateEnabled != value)
                {
                    isAllSubDelegateEnabled = value;
                    OnPropertyChanged("IsAllSubDelegateEnabled");
                }
            }
        }

        public bool IsMESecLevel
        {
            get
            {
                // True for level IDs 25 to 29 inclusive and for 32; for example 27 and 32 give
                // true, while 24, 30 and 31 give false.
                return ((EMemLevel.EMemLevelID >= 25)
                    && (EMemLevel.EMemLevelID <= 29))
                    || EMemLevel.EMemLevelID == 32;
               
            }
        }

        /// <summary>
        /// Syncs SubLevels to the list by position. A dummy item becomes the shared Empty
        /// placeholder, and a real item reuses the model already at that index unless that slot
        /// holds Empty. For example, with 4 models and an input of 3 items whose second is a dummy,
        /// slot 0 is reassigned, slot 1 is detached, disposed and set to Empty, slot 2 is
        /// reassigned, and the trailing loop removes slot 3.
        /// </summary>
        public void Update(IEnumerable<ListSubLevel.SubLevelListDispItem> subLevels)
        {
            int index = 0;
            foreach(ListSubLevel.SubLevelListDispItem subLevel in subLevels)
            {
                if(subLevel.IsDummy)
                {
                    if(SubLevels.Count > index)
                    {
                        // The shared Empty instance is skipped here because it was never
                        // subscribed to this parent and stands in every placeholder slot.
                        if (SubLevels[index] != EmemSubLevelModel.Empty)
                        {
                            SubLevels[index].Updated -= OnSubLevelUpdated;
                            SubLevels[index].Dispose();
                        }
                        SubLevels[index] = EmemSubLevelModel.Empty;
                    }
                    else
                    {
                        // Every earlier pass left a slot at its own index, so Count equals index
                        // here and Insert appends.
                        SubLevels.Insert(index, EmemSubLevelModel.Empty);
                    }
                }
                else
                {
                    // An Empty slot is not reused, because AssignFrom on the shared placeholder
                    // would change the one instance used by every placeholder slot.
                    if (index < SubLevels.Count
                        && SubLevels[index] != EmemSubLevelModel.Empty)
                    {
                        SubLevels[index].AssignFrom(subLevel);
                    }
                    else
                    {
                        var newModel
                            = new EmemSubLevelModel(TimelineAttributes)
                              {
                                  SubLevelNameResolver = SubLevelNameResolver,
                                  UIUpdateMessageFactory = UIUpdateMessageFactory
                              };
                        // The handler is attached before AssignFrom, which runs Update and then
                        // OnUpdated, so the parent hears about this child from its very first
                        // update.
                        newModel.Updated += OnSubLevelUpdated;
                        newModel.AssignFrom(subLevel);
                        // A new model starts with parent visibility and expansion both false; this
                        // copies the parent's current values so the model is shown consistently
                        // with its siblings.
                        newModel.AssignParentProperties(this);

                        // This replaces a slot that held Empty; otherwise the slot does not exist
                        // yet and is appended.
                        if (SubLevels.Count > index)
                        {
                            SubLevels[index] = newModel;
                        }
                        else
                        {
                            SubLevels.Insert(index, newModel);
                        }
                    }
                }

                ++index;
            }

            // Trims from the end down to the number of items just processed, detaching and
            // disposing each removed model. An empty input therefore clears the collection.
            while(index < SubLevels.Count)
            {
                EmemSubLevelModel model = SubLevels[SubLevels.Count - 1];
                model.Updated -= OnSubLevelUpdated;
                model.Dispose();
                SubLevels.RemoveAt(SubLevels.Count - 1);
            }
        }

        /// <summary>
        /// Unlike the sublevel list, there are no placeholder items here, so every existing model
        /// at a position is reused through AssignFrom.
        /// </summary>
        public void Update(IEnumerable<ListDefinableSubLevel.SubLevelListDispItem> definableSubLevels)
        {

            // 1) update the first N (some overlap) in the list
            // 2) add any new sublevels to the end of the list
            // 3) remove the sublevels at the end of the collection

            int index = 0;
            foreach(ListDefinableSubLevel.SubLevelListDispItem definableSubLevel in definableSubLevels)
            {
                if(index < DefinableSubLevels.Count)
                {
                    DefinableSubLevels[index].AssignFrom(definableSubLevel);
                }
                else
                {
                    var newModel =
                        new EmemDefinableSubLevelModel(TimelineAttributes)
                        {
                            SubLevelNameResolver = SubLevelNameResolver,
                            UIUpdateMessageFactory = UIUpdateMessageFactory
                        };

                    newModel.Updated += OnSubLevelUpdated;
                    newModel.AssignFrom(definableSubLevel);
                    newModel.AssignParentProperties(this);
                    DefinableSubLevels.Add(newModel);
                }

                ++index;
            }

            while(index < DefinableSubLevels.Count)
            {
                EmemDefinableSubLevelModel model = DefinableSubLevels[DefinableSubLevels.Count - 1];
                model.Updated -= OnSubLevelUpdated;
                model.Dispose();
                DefinableSubLevels.RemoveAt(DefinableSubLevels.Count - 1);
            }
        }

        /// <summary>
        /// Senders that are not EmemLevelModelBase are ignored. A disabled child alone makes "all
        /// enabled" false without a scan; otherwise every child is rescanned.
        /// </summary>
        private void OnSubLevelUpdated(object sender, EventArgs e)
        {
            var subLevel = sender as EmemLevelModelBase;

            if(subLevel != null)
            {
                if(!subLevel.IsEnabledInEmem)
                {
                    IsAllSubLevelsEnabledInEmem = false;
                }
                else
                {
                    // Check whether all sublevels are enabled
                    IsAllSubLevelsEnabledInEmem = ResolveIsAllSubLevelsEnabledInEmem();
                }

                // Delegation counts only for enabled children: an enabled child without delegation
                // forces false at once, and any other case, including a disabled child, triggers a
                // full rescan.
                if(subLevel.IsEnabledInEmem && !subLevel.IsDelegateEnabled)
                {
                    IsAllSubDelegateEnabled = false;
                }
                else
                {
                    // Check whether all sublevels have delegation enabled
                    IsAllSubDelegateEnabled = ResolveIsAllSubDelegateEnabled();
                }
            }
        }

        public override void UpdateKeyFrames()
        {
            UpdateKeyFrames(EMemLevel.ProjectedKfList.ItemList);
        }

        #endregion

        /// <summary>
        /// With both collections empty the loops never run and the result is true.
        /// </summary>
        private bool ResolveIsAllSubLevelsEnabledInEmem()
        {
            foreach (EmemSubLevelModel sublevel in SubLevels)
            {
                if (!sublevel.IsEnabledInEmem)
                {
                    // If any sublevel is disabled, we need to break out and rethink.
                    return false;
                }
            }

            foreach (EmemDefinableSubLevelModel sublevel in DefinableSubLevels)
            {
                if (!sublevel.IsEnabledInEmem)
                {
                    // If any sublevel is disabled, we need to break out and rethink.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Disabled children never make this false. For example, children (enabled, delegated) and
        /// (disabled, not delegated) give true, while two disabled children give false because no
        /// child is enabled.
        /// </summary>
        private bool ResolveIsAllSubDelegateEnabled()
        {
            // If there are no sublevels, then we will return FALSE, because "All" will be false
            // when there are no sublevels.

            bool oneEnabled = false;

            foreach (EmemSubLevelModel sublevel in SubLevels)
            {
                oneEnabled |= sublevel.IsEnabledInEmem;

                if (sublevel.IsEnabledInEmem && !sublevel.IsDelegateEnabled)
                {
                    // If any sublevel is disabled, we need to break out and rethink.
                    return false;
                }
            }

            foreach (EmemDefinableSubLevelModel sublevel in DefinableSubLevels)
            {
                oneEnabled |= sublevel.IsEnabledInEmem;

                if (sublevel.IsEnabledInEmem && !sublevel.IsDelegateEnabled)
                {
                    // If any sublevel is disabled, we need to break out and rethink.
                    return false;
                }
            }

            return oneEnabled;
        }

        public void ToggleDelegatedState()
        {
            SetIsDelegateEnabled(!IsDelegateEnabled);
        }

        public void ToggleEnabledState()
        {
            SetIsEnabledInEmem(!IsEnabledInEmem);
        }

        /// <summary>
        /// The device property is written first, then the local state, which also pushes the value
        /// to every child, and then the update timer is started. An unchanged value does nothing.
        /// </summary>
        public void SetIsEnabledInEmem(bool enable)
        {
            if(IsEnabledInEmem != enable)
            {
                EMemLevel.EmemEnableGroup.Property = enable;
                IsEnabledInEmem = enable;
                StartUpdateTimer();
            }
        }

        /// <summary>
        /// Same order as SetIsEnabledInEmem, but it writes the level's delegate property instead.
        /// </summary>
        public void SetIsDelegateEnabled(bool enable)
        {
            if (IsDelegateEnabled != enable)
            {
                EMemLevel.TimelineDelegateGroup.Property = enable;
                IsDelegateEnabled = enable;
                StartUpdateTimer();
            }
        }

        public override void UpdateKeyFrameDimensions()
        {
            // The level's own keyframes are resized first, then each child in both collections, so
            // every row uses the new dimensions.
            base.UpdateKeyFrameDimensions();

            // Update all sub-level keyframes with their new dimensions too
            foreach (EmemSubLevelModel subLevel in SubLevels)
            {
                subLevel.UpdateKeyFrameDimensions();
            }

            foreach (EmemDefinableSubLevelModel subLevel in DefinableSubLevels)
            {
                subLevel.UpdateKeyFrameDimensions();
            }
        }
    }

    /// <summary>
    /// Shared behavior for one child row bound to a single data item of type TSubLevelData. The
    /// subclasses supply how to read the item, how to subscribe to and unsubscribe from its change
    /// events, how to write its enable and delegate properties, and how to load its keyframes.
    /// </summary>
    public abstract class EmemSubLevelModelBase<TSubLevelData> 
        : EmemLevelModelBase, IChangeableEmemLevel where TSubLevelData : class
    {
        
        /// <summary>
        /// Null until AssignFrom runs and again after Dispose; Update, UpdateKeyFrames, the Set
        /// methods and the keyframe handler all do nothing while it is null.
        /// </summary>
        TSubLevelData subLevelData;

        private bool isParentVisibleInTimeline = false;
        private bool isExpandedInParent = false;
        protected abstract void Update(TSubLevelData subLevelData);
        protected abstract void Subscribe(TSubLevelData subLevelData);
        protected abstract void Unsubscribe(TSubLevelData subLevelData);
        protected abstract void UpdateKeyFrameList(TSubLevelData subLevelData);
        protected abstract void SetIsEnabledInEmem(TSubLevelData subLevelData, bool enable);
        protected abstract void SetIsDelegateEnabled(TSubLevelData subLevelData, bool enable);

        /// <summary>
        /// Write-only, and PropertyChanged is raised only when the combined visibility actually
        /// flips. For example, with the child enabled and expanded, changing this from false to
        /// true turns IsVisibleInTimeline from false to true and raises the event; with the child
        /// not expanded, no event is raised.
        /// </summary>
        public bool IsParentVisibleInTimeline
        {
            set
            {
                if (isParentVisibleInTimeline != value)
                {
                    var hasChanged = IsVisibleInTimeline;

                    isParentVisibleInTimeline = value;

                    if(hasChanged != IsVisibleInTimeline)
                    {
                        OnPropertyChanged("IsVisibleInTimeline");
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same rule as IsParentVisibleInTimeline, but for the parent's expansion flag.
        /// </summary>
        public bool IsExpandedInParent
        {
            set
            {
                if (isExpandedInParent != value)
                {
                    var hasChanged = IsVisibleInTimeline;

                    isExpandedInParent = value;

                    if (hasChanged != IsVisibleInTimeline)
                    {
                        OnPropertyChanged("IsVisibleInTimeline");
                    }
                }
            }
        }

        public override bool IsEnabledInEmem
        {
            get
            {
                return base.IsEnabledInEmem;
            }

            // Adds a change check and an IsVisibleInTimeline notification whenever the enable
            // state changes what is shown.
            protected set
            {
                if(base.IsEnabledInEmem != value)
                {
                    var hasChanged = IsVisibleInTimeline;

                    base.IsEnabledInEmem = value;

                    if (hasChanged != IsVisibleInTimeline)
                    {
                        OnPropertyChanged("IsVisibleInTimeline");
                    }
                }
            }
        }

        // This determines whether the timeline elements should be visible to the user on the EmemTimelinePage.
        public bool IsVisibleInTimeline
        {
            get
            {
                // All three must be true. The two parent-driven flags start false, so a new child
                // stays hidden until AssignParentProperties runs.
                return IsEnabledInEmem && isParentVisibleInTimeline && isExpandedInParent;
            }
        }

        public EmemSubLevelModelBase(EmemTimelineAttributes timelineAttributes)
            : base(timelineAttributes)
        {
        }

        #region Public Methods

        /// <summary>
        /// The old item is unsubscribed before the new one is subscribed, so assigning the same
        /// item again does not leave a second subscription. The item must not be null, because the
        /// subclasses' Subscribe reads its members.
        /// </summary>
        public void AssignFrom(TSubLevelData item)
        {
            if (subLevelData != null)
            {
                Unsubscribe(subLevelData);
            }

            subLevelData = item;

            Subscribe(item);

            Update();

            UpdateKeyFrameList(subLevelData);
        }

        /// <summary>
        /// Reads the parent's current enable and expansion state through the same setters, so any
        /// resulting visibility change is notified.
        /// </summary>
        public void AssignParentProperties(EmemLevelModel model)
        {
            IsParentVisibleInTimeline = model.IsEnabledInEmem;
            IsExpandedInParent = model.AreSubLevelsExpanded;
        }

        /// <summary>
        /// OnUpdated is raised even when no data item is assigned.
        /// </summary>
        public override void Update()
        {
            StopUpdateTimer();

            if (subLevelData != null)
            {
                Update(subLevelData);
            }

            OnUpdated();
        }

        /// <summary>
        /// This runs as the handler for the data item's property changes. It does not touch the UI
        /// directly; it queues a new level message for this model on the UIUpdater queue, and it is
        /// skipped in design mode. It needs UIUpdateMessageFactory to be set, which the parent does
        /// when it creates the child.
        /// </summary>
        protected void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!CsLib.DesignerProperties.IsInDesignMode)
            {
                var uiUpdateMessageForPropertyChanged = UIUpdateMessageFactory.CreateUpdateLevelMessage(this);

                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageForPropertyChanged);
            }
        }

        /// <summary>
        /// A keyframe message is queued only while a data item is assigned, so a late ListReady
        /// after Dispose adds nothing.
        /// </summary>
        protected void OnKeyFrameDataListReady(object sender, EventArgs e)
        {
            if (subLevelData != null)
            {
                if (!CsLib.DesignerProperties.IsInDesignMode)
                {
                    var uiUpdateMessageForKfList = UIUpdateMessageFactory.CreateUpdateLevelKeyFramesMessage(this);

                    UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageForKfList);
                }
            }
        }

        public override void UpdateKeyFrames()
        {
            if (subLevelData != null)
            {
                UpdateKeyFrameList(subLevelData);
            }
        }

        public void ToggleDelegatedState()
        {
            SetIsDelegateEnabled(!IsDelegateEnabled);
        }

        public void ToggleEnabledState()
        {
            SetIsEnabledInEmem(!IsEnabledInEmem);
        }

        /// <summary>
        /// Ignored while no data item is assigned. Otherwise the subclass writes the device
        /// property first, then the local state is set, which may raise IsVisibleInTimeline, and
        /// then the update timer starts.
        /// </summary>
        public void SetIsEnabledInEmem(bool enable)
        {
            if (IsEnabledInEmem != enable && subLevelData != null)
            {
                SetIsEnabledInEmem(subLevelData, enable);
                IsEnabledInEmem = enable;
                StartUpdateTimer();
            }
        }

        public void SetIsDelegateEnabled(bool enable)
        {
            if (IsDelegateEnabled != enable && subLevelData != null)
            {
                SetIsDelegateEnabled(subLevelData, enable);
                IsDelegateEnabled = enable;
                StartUpdateTimer();
            }
        }

        #endregion

        /// <summary>
        /// The model detaches from its data item and clears it before the base Dispose, so after
        /// this no change handler or update here can reach the old item.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (subLevelData != null)
            {
                Unsubscribe(subLevelData);
                subLevelData = default(TSubLevelData);
            }

            base.Dispose(disposing);
        }
    }

    public class EmemSubLevelModel : EmemSubLevelModelBase<ListSubLevel.SubLevelListDispItem>
    {

        /// <summary>
        /// True only on the Empty placeholder; models built through the public constructor leave it
        /// false.
        /// </summary>
        public bool IsEmpty { get; private set; }
        public bool IsMESecLevel {get; private set;}
        public eEMemSublevelType EmemSubLevelType { get; private set; }
        public int EmemSubLevelID { get; private set; }

        public EmemSubLevelModel(EmemTimelineAttributes timelineAttributes)
            : base(timelineAttributes)
        {
        }

        /// <summary>
        /// Used only to build Empty. It passes null timeline attributes, and because Empty never
        /// gets a data item, its Update path never reads one.
        /// </summary>
        private EmemSubLevelModel()
            : base(null)
        {
            DisplayName = "None";
            IsEmpty = true;
            IsMESecLevel = false;
        }

        /// <summary>
        /// Enable and delegate are read independently, so either one may update while the other
        /// keeps its previous value. The name, type, ID and level rule are refreshed on every call.
        /// </summary>
        protected override void Update(ListSubLevel.SubLevelListDispItem subLevelData)
        {
            if (subLevelData.SubLevelEnable.EmemEnableGroup.Property != null)
            {
                IsEnabledInEmem = Convert.ToBoolean(subLevelData.SubLevelEnable.EmemEnableGroup.Property);
            }

            if (subLevelData.SubLevel.TimelineDelegate.Property != null)
            {
                IsDelegateEnabled = Convert.ToBoolean(subLevelData.SubLevel.TimelineDelegate.Property);
            }

            // Requires SubLevelNameResolver to be set, as the parent does for every model it
            // creates.
            DisplayName = SubLevelNameResolver.GetName((eEMemSublevelType)subLevelData.SubLevelType, subLevelData.SubLevelID);

            EmemSubLevelType = (eEMemSublevelType)subLevelData.SubLevelType;
            EmemSubLevelID = subLevelData.SubLevelID;

            // Uses the same ID rule as the parent's IsMESecLevel, applied to the level number
            // carried by the data item.
            IsMESecLevel = subLevelData.EMemLevel >= 25
                && subLevelData.EMemLevel <= 29
                || subLevelData.EMemLevel == 32;
        }

        protected override void Subscribe(ListSubLevel.SubLevelListDispItem subLevelData)
        {
            subLevelData.SubLevelEnable.EmemEnableGroup.PropertyChanged += OnPropertyChanged;
            subLevelData.SubLevel.TimelineDelegate.PropertyChanged += OnPropertyChanged;

            // KfData may be absent; then there is no ListReady subscription and UpdateKeyFrameList
            // loads nothing.
            if (subLevelData.KfData != null)
                subLevelData.KfData.ListReady += OnKeyFrameDataListReady;
        }

        protected override void Unsubscribe(ListSubLevel.SubLevelListDispItem subLevelData)
        {
            subLevelData.SubLevelEnable.EmemEnableGroup.PropertyChanged -= OnPropertyChanged;
            subLevelData.SubLevel.TimelineDelegate.PropertyChanged -= OnPropertyChanged;

            if (subLevelData.KfData != null)
                subLevelData.KfData.ListReady -= OnKeyFrameDataListReady;
        }

        protected override void SetIsDelegateEnabled(ListSubLevel.SubLevelListDispItem subLevelData, bool enable)
        {
            subLevelData.SubLevel.TimelineDelegate.Property = enable;
        }

        protected override void SetIsEnabledInEmem(ListSubLevel.SubLevelListDispItem subLevelData, bool enable)
        {
            subLevelData.SubLevelEnable.EmemEnableGroup.Property = enable;
        }

        protected override void UpdateKeyFrameList(ListSubLevel.SubLevelListDispItem subLevelData)
        {
            if (subLevelData.KfData != null)
            {
                UpdateKeyFrames(subLevelData.KfData.ItemList);
            }
        }

        /// <summary>
        /// A single shared instance that fills every dummy slot in EmemLevelModel's SubLevels.
        /// </summary>
        public static readonly EmemSubLevelModel Empty = new EmemSubLevelModel();
    }

    public class EmemDefinableSubLevelModel : EmemSubLevelModelBase<ListDefinableSubLevel.SubLevelListDispItem>
    {
        private UInt16 subLevelState;

        /// <summary>
        /// Notifies only on change; it is set from the data item in Update.
        /// </summary>
        public UInt16 SubLevelState
        {
            get { return subLevelState; }

            private set
            {
                if(subLevelState != value)
                {
                    subLevelState = value;
                    OnPropertyChanged("SubLevelState");
                }
            }
        }

        public EmemDefinableSubLevelModel(EmemTimelineAttributes timelineAttributes)
            : base(timelineAttributes)
        {
        }

        /// <summary>
        /// All four fields are updated only when both the define and the delegate properties have
        /// values; otherwise the model keeps its previous state. Here the enable state is read from
        /// SubLevelDefine.EMemLevel.
        /// </summary>
        protected override void Update(ListDefinableSubLevel.SubLevelListDispItem subLevelData)
        {
            if (subLevelData.SubLevelDefine.EMemLevel.Property != null
                && subLevelData.SubLevel.TimelineDelegate.Property != null)
            {
                IsEnabledInEmem = Convert.ToBoolean(subLevelData.SubLevelDefine.EMemLevel.Property);
                IsDelegateEnabled = Convert.ToBoolean(subLevelData.SubLevel.TimelineDelegate.Property);
                SubLevelState = subLevelData.SubLevelState;
                DisplayName = SubLevelNameResolver.GetName((eEMemSublevelType)subLevelData.SubLevelType, subLevelData.SubLevelID);
            }
        }

        protected override void Subscribe(ListDefinableSubLevel.SubLevelListDispItem subLevelData)
        {
            subLevelData.SubLevelDefine.EMemLevel.PropertyChanged += OnPropertyChanged;
            subLevelData.SubLevel.TimelineDelegate.PropertyChanged += OnPropertyChanged;

            if (subLevelData.KfData != null)
                subLevelData.KfData.ListReady += OnKeyFrameDataListReady;
        }

        protected override void Unsubscribe(ListDefinableSubLevel.SubLevelListDispItem subLevelData)
        {
            subLevelData.SubLevelDefine.EMemLevel.PropertyChanged -= OnPropertyChanged;
            subLevelData.SubLevel.TimelineDelegate.PropertyChanged -= OnPropertyChanged;

            if (subLevelData.KfData != null)
                subLevelData.KfData.ListReady -= OnKeyFrameDataListReady;
        }

        protected override void SetIsDelegateEnabled(ListDefinableSubLevel.SubLevelListDispItem subLevelData, bool enable)
        {
            subLevelData.SubLevel.TimelineDelegate.Property = enable;
        }

        protected override void SetIsEnabledInEmem(ListDefinableSubLevel.SubLevelListDispItem subLevelData, bool enable)
        {
            subLevelData.SubLevelDefine.EMemLevel.Property = enable;
        }

        protected override void UpdateKeyFrameList(ListDefinableSubLevel.SubLevelListDispItem subLevelData)
        {
            if (subLevelData.KfData != null) 
                UpdateKeyFrames(subLevelData.KfData.ItemList);
        }
    }

    /// <summary>
    /// One keyframe marker with a time and a pause flag; both setters notify only on change.
    /// </summary>
    public class KeyFrameModel : ModelBase, MMS_Master.CustomControls.IKeyFramesTickBarElement
    {
        private double keyFrameTime;
        private bool isPauseAtKeyFrame;

        public double KeyFrameTime
        {
            get
            {
                return keyFrameTime;
            }

            set
            {
                if (keyFrameTime != value)
                {
                    keyFrameTime = value;
                    OnPropertyChanged("KeyFrameTime");
                }
            }
        }

        public bool IsPauseAtKeyFrame
        {
            get
            {
                return isPauseAtKeyFrame;
            }

            set
            {
                if (isPauseAtKeyFrame != value)
                {
                    isPauseAtKeyFrame = value;
                    OnPropertyChanged("IsPauseAtKeyFrame");
                }
            }
        }

        #region Public Methods

        /// <summary>
        /// A null item leaves both values unchanged. Pause is converted to bool, so any nonzero
        /// number gives true.
        /// </summary>
        public void AssignFrom(ListKFTimeline.KfListDispItem keyFrameItem)
        {
            if (keyFrameItem != null)
            {
                IsPauseAtKeyFrame = Convert.ToBoolean(keyFrameItem.Pause);
                KeyFrameTime = keyFrameItem.KfTime;
            }
        }

        #endregion
    }
}
