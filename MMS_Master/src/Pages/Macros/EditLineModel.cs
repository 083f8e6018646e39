/*
 * Drives a cascading picker for one macro line, with three level columns, a group column, a
 * location column and a component column. Each column is an observable list of selectable
 * wrappers. Choosing an item through a Master setter clears every column below it and then refills
 * the next column from the chosen item, so selections must be made from the top down.
 * LocateMacroLine rebuilds the first column and replays the selections for a given DID and PID in
 * that order, and falls back to the first level when no group matches. Each fill also gives its
 * column the inactive brush when it ends up empty and the active brush otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Devices;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Page model shared through the Instance singleton; the view binds to the column lists, the
    /// Master selections, the value strings and one background brush per column.
    /// </summary>
    public class EditLineModel : PageModelBase
    {
        #region Private Properties:

        /// <summary>
        /// Current selection in each column, where null means nothing is selected there; the level
        /// and group setters set every selection below them to null.
        /// </summary>
        private GuiLevel masterFirstLevel;
        private GuiLevel masterSecondLevel;
        private GuiLevel masterThirdLevel;
        private GuiGroup masterGroup;
        private GuiLocation masterLocation;
        private GuiComponent masterComponent;

        /// <summary>
        /// Items shown in each column. The lists are created once and refilled in place with Clear
        /// and Add, so bindings keep the same collection instances.
        /// </summary>
        private ObservableCollection<GuiLevel> firstLevels = new ObservableCollection<GuiLevel>();
        private ObservableCollection<GuiLevel> secondLevels = new ObservableCollection<GuiLevel>();
        private ObservableCollection<GuiLevel> thirdLevels = new ObservableCollection<GuiLevel>();
        private ObservableCollection<GuiGroup> groups = new ObservableCollection<GuiGroup>();
        private ObservableCollection<GuiLocation> locations = new ObservableCollection<GuiLocation>();
        private ObservableCollection<GuiComponent> components = new ObservableCollection<GuiComponent>();

        /// <summary>
        /// Value fields for the line being edited; ResetDisplayValue clears the display value and
        /// description whenever an upper column changes, but leaves the hex value.
        /// </summary>
        private string hexValue;
        private string displayValue;
        private string description;

        /// <summary>
        /// Number of entries in the location column, set by AddLocations and reset to 0 whenever a
        /// level or group selection clears that column.
        /// </summary>
        private int locationCount = 0;
        private bool isInputValueTBEnabled;

        /// <summary>
        /// Brush currently shown behind each column, always either activeBackground or
        /// inactiveBackground as chosen by IsInactiveBackground.
        /// </summary>
        private System.Windows.Media.SolidColorBrush tier1Background;
        private System.Windows.Media.SolidColorBrush tier2Background;
        private System.Windows.Media.SolidColorBrush tier3Background;
        private System.Windows.Media.SolidColorBrush groupBackground;
        private System.Windows.Media.SolidColorBrush locationBackground;
        private System.Windows.Media.SolidColorBrush componentBackground;
        /// <summary>
        /// Brushes looked up by resource key with a fallback colour; activeBackground depends on
        /// the window theme and is read again in Subscribe.
        /// </summary>
        private System.Windows.Media.SolidColorBrush inactiveBackground;
        private System.Windows.Media.SolidColorBrush activeBackground;
        #endregion



        #region Accessor:

        /// <summary>
        /// Source of the level tree, the group lookup and the event-payload check; assigned once in
        /// the constructor.
        /// </summary>
        public IMacroXmlStructureMgr _macroXmlStructureManager { get; protected set; }

        #endregion

        #region Constructor  :
        /// <summary>
        /// Protected so that instances come from Instance. Any exception while resolving brushes is
        /// logged and swallowed, so fields after the failing step stay unassigned.
        /// </summary>
        protected EditLineModel(IMacroXmlStructureMgr macroXmlStructureManager)
        {
            try
            {
                inactiveBackground = App.GetSolidColorBrushResource("MenuButtonInactiveColor", "#FF494949");
                // Both branches use the same resource key; only the fallback colour depends on the
                // theme.
                activeBackground = MMS_Window_Model.GetInstance().IsDarkTheme
                    ? App.GetSolidColorBrushResource("SWRPanelColor", "#FF3d3d3d")
                    : App.GetSolidColorBrushResource("SWRPanelColor", "#FF0A3734");

                // All six columns start with the active brush until a fill decides whether they
                // are empty.
                tier1Background = activeBackground;
                tier2Background = activeBackground;
                tier3Background = activeBackground;
                groupBackground = activeBackground;
                locationBackground = activeBackground;
                componentBackground = activeBackground;

                _macroXmlStructureManager = macroXmlStructureManager;

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        public override void Subscribe()
        {
            // Reads the active brush again so a theme change takes effect; column brushes that are
            // already assigned keep the old brush until the next fill or reset assigns them again.
            activeBackground = MMS_Window_Model.GetInstance().IsDarkTheme
                ? App.GetSolidColorBrushResource("SWRPanelColor", "#FF3d3d3d")
                : App.GetSolidColorBrushResource("SWRPanelColor", "#FF0A3734");
            base.Subscribe();
        }

        #region Singleton Constructor:

        private static EditLineModel instance = null;
        public static EditLineModel Instance
        {
            get
            {
                // Created on first access with MacroXmlStructureMgr.Instance; later reads return
                // the same object.
                if (instance == null)
                {
                    instance = new EditLineModel(MacroXmlStructureMgr.Instance);
                }
                return instance;
            }
        }

        #endregion Singleton Constructor

        #region Public Properties:

        public ObservableCollection<GuiLevel> FirstLevels
        {
            get { return firstLevels; }
        }

        public ObservableCollection<GuiLevel> SecondLevels
        {
            get { return secondLevels; }
        }

        public ObservableCollection<GuiLevel> ThirdLevels
        {
            get { return thirdLevels; }
        }

        public ObservableCollection<GuiGroup> Groups
        {
            get { return groups; }
        }

        public ObservableCollection<GuiLocation> Locations
        {
            get { return locations; }
        }

        public ObservableCollection<GuiComponent> Components
        {
            get { return components; }
        }

        public int LocationCount
        {
            get { return locationCount; }
            set
            {
                locationCount = value;
                OnPropertyChanged("LocationCount");
            }
        }

        public GuiLevel MasterFirstLevel
        {
            get { return masterFirstLevel; }
            // Unlike the group, location and component setters, this has no equality check, so
            // assigning the current level again rebuilds all lower columns.
            set
            {
                try
                {
                    // Unmarks the previous wrapper before replacing it; if the first column was
                    // rebuilt since, the old wrapper is no longer in it and nothing changes.
                    DeselectLevel(firstLevels, masterFirstLevel);

                    masterFirstLevel = value;

                    SelectLevel(firstLevels, masterFirstLevel);

                    // Setting null only deselects; the lower columns and selections keep their
                    // contents.
                    if (masterFirstLevel != null)
                    {
                        // Every lower column and selection is cleared before refilling, because
                        // AddGroups appends to the group list rather than replacing it.
                        secondLevels.Clear();
                        thirdLevels.Clear();
                        groups.Clear();
                        locations.Clear();
                        components.Clear();
                        LocationCount = 0;

                        masterSecondLevel = null;
                        masterThirdLevel = null;
                        masterGroup = null;
                        masterLocation = null;
                        masterComponent = null;

                        // Lower columns are marked inactive here; the Add calls below switch the
                        // second-level and group columns back to active if they receive any items,
                        // while the other columns stay inactive.
                        Tier2Background = IsInactiveBackground(true);
                        Tier3Background = IsInactiveBackground(true);
                        GroupBackground = IsInactiveBackground(true);
                        LocationBackground = IsInactiveBackground(true);
                        ComponentBackground = IsInactiveBackground(true);

                        ResetDisplayValue();

                        // The second column gets the child levels, and the group column starts
                        // with the groups attached directly to the first level.
                        AddSecondLevels(masterFirstLevel.Level.Levels);
                        AddGroups(masterFirstLevel.Level.Groups);
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        public GuiLevel MasterSecondLevel
        {
            get { return masterSecondLevel; }
            set
            {
                try
                {
                    DeselectLevel(secondLevels, masterSecondLevel);

                    masterSecondLevel = value;

                    SelectLevel(secondLevels, masterSecondLevel);

                    // Same cascade one step lower: the third column, groups, locations and
                    // components are cleared, and the first column is left alone.
                    if (masterSecondLevel != null)
                    {
                        thirdLevels.Clear();
                        groups.Clear();
                        locations.Clear();
                        components.Clear();
                        LocationCount = 0;

                        masterThirdLevel = null;
                        masterGroup = null;
                        masterLocation = null;
                        masterComponent = null;

                        Tier3Background = IsInactiveBackground(true);
                        GroupBackground = IsInactiveBackground(true);
                        LocationBackground = IsInactiveBackground(true);
                        ComponentBackground = IsInactiveBackground(true);

                        ResetDisplayValue();

                        AddThirdLevels(masterSecondLevel.Level.Levels);
                        // Groups accumulate from both selected levels, first level first; this
                        // requires a selected first level, otherwise the dereference throws and
                        // the catch logs it with the columns already cleared.
                        AddGroups(masterFirstLevel.Level.Groups);
                        AddGroups(masterSecondLevel.Level.Groups);
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        public GuiLevel MasterThirdLevel
        {
            get { return masterThirdLevel; }
            set
            {
                try
                {
                    DeselectLevel(thirdLevels, masterThirdLevel);

                    masterThirdLevel = value;

                    SelectLevel(thirdLevels, masterThirdLevel);

                    if (masterThirdLevel != null)
                    {
                        groups.Clear();
                        locations.Clear();
                        components.Clear();
                        LocationCount = 0;

                        masterGroup = null;
                        masterLocation = null;
                        masterComponent = null;

                        GroupBackground = IsInactiveBackground(true);
                        LocationBackground = IsInactiveBackground(true);
                        ComponentBackground = IsInactiveBackground(true);

                        ResetDisplayValue();

                        // The group column lists the groups of all three selected levels from the
                        // top down; for example, G1 on level one, G2 on level two and G3 on level
                        // three give the order G1, G2, G3.
                        AddGroups(masterFirstLevel.Level.Groups);
                        AddGroups(masterSecondLevel.Level.Groups);
                        AddGroups(masterThirdLevel.Level.Groups);
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        public GuiGroup MasterGroup
        {
            get { return masterGroup; }
            set
            {
                try
                {
                    // Equality guard: reassigning the same group does nothing, so locations and
                    // components are not rebuilt.
                    if (masterGroup != value)
                    {
                        DeselectGroup(groups, masterGroup);

                        masterGroup = value;

                        SelectGroup(groups, masterGroup);

                        // As with the levels, null only deselects and leaves the location and
                        // component columns filled.
                        if (masterGroup != null)
                        {
                            locations.Clear();
                            components.Clear();
                            LocationCount = 0;

                            masterLocation = null;
                            masterComponent = null;

                            LocationBackground = IsInactiveBackground(true);
                            ComponentBackground = IsInactiveBackground(true);

                            ResetDisplayValue();

                            // Locations come from the values of the group's DID dictionary and
                            // components from the values of its component dictionary.
                            AddLocations(masterGroup.Group.Dids);
                            AddComponents(masterGroup.Group.Components);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        public GuiLocation MasterLocation
        {
            get { return masterLocation; }
            set
            {
                try
                {
                    // The location and component setters only move the selection mark; they leave
                    // the other columns and the display value unchanged.
                    if (masterLocation != value)
                    {
                        DeselectLocation(locations, masterLocation);

                        masterLocation = value;

                        SelectLocation(locations, masterLocation);
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        public GuiComponent MasterComponent
        {
            get { return masterComponent; }
            set
            {
                try
                {
                    if (masterComponent != value)
                    {
                        DeselectComponent(components, masterComponent);

                        masterComponent = value;

                        SelectComponent(components, masterComponent);
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        public string HexValue
        {
            get { return hexValue; }
            set
            {
                hexValue = value;
                OnPropertyChanged("HexValue");
            }
        }

        public string DisplayValue
        {
            get { return displayValue; }
            set
            {
                displayValue = value;
                OnPropertyChanged("DisplayValue");
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        public bool IsInputValueTBEnabled
        {
            get { return isInputValueTBEnabled; }
            set
            {
                // Notifies only on an actual change, so repeated resets to false raise no event.
                if (value != isInputValueTBEnabled)
                {
                    isInputValueTBEnabled = value;
                    OnPropertyChanged("IsInputValueTBEnabled");
                }
            }
        }

        /// <summary>
        /// Brush setters raise a change only when a different brush instance is assigned, so
        /// repeated resets to the same inactive brush do not notify.
        /// </summary>
        public System.Windows.Media.SolidColorBrush Tier1Background
        {
            get { return tier1Background; }
            set
            {
                if (value != tier1Background)
                {
                    tier1Background = value;
                    OnPropertyChanged("Tier1Background");
                }
            }
        }

        public System.Windows.Media.SolidColorBrush Tier2Background
        {
            get { return tier2Background; }
            set
            {
                if (value != tier2Background)
                {
                    tier2Background = value;
                    OnPropertyChanged("Tier2Background");
                }
            }
        }

        public System.Windows.Media.SolidColorBrush Tier3Background
        {
            get { return tier3Background; }
            set
            {
                if (value != tier3Background)
                {
                    tier3Background = value;
                    OnPropertyChanged("Tier3Background");
                }
            }
        }

        public System.Windows.Media.SolidColorBrush GroupBackground
        {
            get { return groupBackground; }
            set
            {
                if (value != groupBackground)
                {
                    groupBackground = value;
                    OnPropertyChanged("GroupBackground");
                }
            }
        }

        public System.Windows.Media.SolidColorBrush LocationBackground
        {
            get { return locationBackground; }
            set
            {
                if (value != locationBackground)
                {
                    locationBackground = value;
                    OnPropertyChanged("LocationBackground");
                }
            }
        }

        public System.Windows.Media.SolidColorBrush ComponentBackground
        {
            get { return componentBackground; }
            set
            {
                if (value != componentBackground)
                {
                    componentBackground = value;
                    OnPropertyChanged("ComponentBackground");
                }
            }
        }

        #endregion Public Properties

        #region Private Method:

        /// <summary>
        /// Rebuilds the first column with fresh wrappers in the manager's level order. Because the
        /// wrappers are new, none is selected afterwards, and the previous masterFirstLevel no
        /// longer belongs to the list.
        /// </summary>
        private void AddFirstLevels(IList<Level> levels)
        {
            firstLevels.Clear();

            foreach (Level level in levels)
            {
                GuiLevel guiLevel = new GuiLevel();

                guiLevel.Level = level;

                firstLevels.Add(guiLevel);
            }

            // Raised in addition to the collection's own change events, since the collection
            // reference itself never changes.
            OnPropertyChanged("FirstLevels");

            // An empty level list makes the first column inactive; one or more levels make it
            // active.
            Tier1Background = IsInactiveBackground(IsColumnEmpty(firstLevels.Count));
        }

        private void AddSecondLevels(IList<Level> levels)
        {
            secondLevels.Clear();

            foreach (Level level in levels)
            {
                GuiLevel guiLevel = new GuiLevel();

                guiLevel.Level = level;
                
                secondLevels.Add(guiLevel);
            }

            OnPropertyChanged("SecondLevels");
            Tier2Background = IsInactiveBackground(IsColumnEmpty(secondLevels.Count));
        }

        private void AddThirdLevels(IList<Level> levels)
        {
            thirdLevels.Clear();

            foreach (Level level in levels)
            {
                GuiLevel guiLevel = new GuiLevel();

                guiLevel.Level = level;
                
                thirdLevels.Add(guiLevel);
            }

            OnPropertyChanged("ThirdLevels");
            Tier3Background = IsInactiveBackground(IsColumnEmpty(thirdLevels.Count));
        }

        /// <summary>
        /// Appends without clearing, so successive calls from the level setters build one combined
        /// list; callers clear the group list first. The parameter hides the field, which is why
        /// the column is reached through this.groups.
        /// </summary>
        private void AddGroups(IList<Group> groups)
        {
            foreach (Group group in groups)
            {
                GuiGroup guiGroup = new GuiGroup();

                guiGroup.Group = group;

                this.groups.Add(guiGroup);
            }

            OnPropertyChanged("Group");

            // The brush reflects the combined count, so the column is active if any selected level
            // contributed a group.
            GroupBackground = IsInactiveBackground(IsColumnEmpty(this.groups.Count));
        }

        private void AddLocations(Dictionary<string, DidInfo> locations)
        {
            this.locations.Clear();

            // Items follow the dictionary's enumeration order; the keys are not kept in the
            // wrapper.
            foreach (DidInfo location in locations.Values)
            {
                GuiLocation guiLocation = new GuiLocation();

                guiLocation.DidInfo = location;

                this.locations.Add(guiLocation);
            }

            OnPropertyChanged("Locations");

            LocationBackground = IsInactiveBackground(IsColumnEmpty(this.locations.Count));
            // Set after the list is filled, so it equals the final number of locations; an empty
            // dictionary gives 0 and an inactive column.
            LocationCount = this.locations.Count;
        }

        /// <summary>
        /// Replaces the component column with one wrapper per component of the selected group and
        /// sets its brush by emptiness.
        /// </summary>
        private void AddComponents(Dictionary<string, IComponent> components)
        {
            this.components.Clear();

            foreach (IComponent component in components.Values)
            {
                GuiComponent guiComponent = new GuiComponent();

                guiComponent.Component = component;

                this.components.Add(guiComponent);
            }

            OnPropertyChanged("Components");

            ComponentBackground = IsInactiveBackground(IsColumnEmpty(this.components.Count));
        }

        #endregion Private Method

        #region Helpers

        /// <summary>
        /// Sets IsSelected on the wrapper if it is present; a null or absent item makes IndexOf
        /// return -1 and nothing happens. The wrappers do not override Equals, so only the same
        /// instance matches.
        /// </summary>
        private void SelectLevel(IList<GuiLevel> levels, GuiLevel level)
        {
            int levelIndex = levels.IndexOf(level);

            if (levelIndex > -1 && levels.Count > 0 && levels.Count > levelIndex)
            {
                levels[levelIndex].IsSelected = true;
            }
        }

        private void SelectGroup(IList<GuiGroup> groups, GuiGroup group)
        {
            int levelIndex = groups.IndexOf(group);

            if (levelIndex > -1 && groups.Count > 0 && groups.Count > levelIndex)
            {
                groups[levelIndex].IsSelected = true;
            }
        }

        private void SelectLocation(IList<GuiLocation> locations, GuiLocation location)
        {
            int levelIndex = locations.IndexOf(location);

            if (levelIndex > -1 && locations.Count > 0 && locations.Count > levelIndex)
            {
                locations[levelIndex].IsSelected = true;
            }
        }

        private void SelectComponent(IList<GuiComponent> components, GuiComponent component)
        {
            int levelIndex = components.IndexOf(component);

            if (levelIndex > -1 && components.Count > 0 && components.Count > levelIndex)
            {
                components[levelIndex].IsSelected = true;
            }
        }

        /// <summary>
        /// Counterpart of the Select helpers that clears the flag; the setters call it on the old
        /// selection before replacing it.
        /// </summary>
        private void DeselectLevel(IList<GuiLevel> levels, GuiLevel level)
        {
            int levelIndex = levels.IndexOf(level);

            if (levelIndex > -1 && levels.Count > 0 && levels.Count > levelIndex)
            {
                levels[levelIndex].IsSelected = false;
            }
        }

        private void DeselectGroup(IList<GuiGroup> groups, GuiGroup group)
        {
            int levelIndex = groups.IndexOf(group);

            if (levelIndex > -1 && groups.Count > 0 && groups.Count > levelIndex)
            {
                groups[levelIndex].IsSelected = false;
            }
        }

        private void DeselectLocation(IList<GuiLocation> locations, GuiLocation location)
        {
            int levelIndex = locations.IndexOf(location);

            if (levelIndex > -1 && locations.Count > 0 && locations.Count > levelIndex)
            {
                locations[levelIndex].IsSelected = false;
            }
        }

        private void DeselectComponent(IList<GuiComponent> components, GuiComponent component)
        {
            int levelIndex = components.IndexOf(component);

            if (levelIndex > -1 && components.Count > 0 && components.Count > levelIndex)
            {
                components[levelIndex].IsSelected = false;
            }
        }

        #endregion Helpers

        #region Master Methods

        /// <summary>
        /// Maps a model Level to its wrapper in the first column by reference and assigns it; a
        /// null or unmatched level assigns null, which only removes the mark.
        /// </summary>
        private void SetMasterFirstLevel(Level masterFirstLevel)
        {
            GuiLevel pMasterFirstLevel = null;

            foreach (GuiLevel guiFirstLevel in firstLevels)
            {
                if (guiFirstLevel.Level == masterFirstLevel)
                {
                    pMasterFirstLevel = guiFirstLevel;
                    break;
                }
            }

            MasterFirstLevel = pMasterFirstLevel;
        }

        /// <summary>
        /// Must run after the first level has been selected, since it searches secondLevels as
        /// filled by that step; the third-level and group lookups depend on the step above in the
        /// same way.
        /// </summary>
        private void SetMasterSecondLevel(Level masterSecondLevel)
        {
            GuiLevel pMasterSecondLevel = null;

            foreach (GuiLevel guiSecondLevel in secondLevels)
            {
                if (guiSecondLevel.Level == masterSecondLevel)
                {
                    pMasterSecondLevel = guiSecondLevel;
                    break;
                }
            }

            MasterSecondLevel = pMasterSecondLevel;
        }

        private void SetMasterThirdLevel(Level masterThirdLevel)
        {
            GuiLevel pMasterThirdLevel = null;

            foreach (GuiLevel guiThirdLevel in thirdLevels)
            {
                if (guiThirdLevel.Level == masterThirdLevel)
                {
                    pMasterThirdLevel = guiThirdLevel;
                    break;
                }
            }

            MasterThirdLevel = pMasterThirdLevel;
        }

        /// <summary>
        /// Public, so callers can select a group by its model object; it only finds groups already
        /// loaded by the level selections.
        /// </summary>
        public void SetMasterGroup(Group masterGroup)
        {
            GuiGroup pMasterGroup = null;

            foreach (GuiGroup guiGroup in groups)
            {
                if (guiGroup.Group == masterGroup)
                {
                    pMasterGroup = guiGroup;
                    break;
                }
            }

            MasterGroup = pMasterGroup;
        }

        /// <summary>
        /// Matches on DidInfo.Number instead of by reference, so any DidInfo with the same number
        /// selects that wrapper; the argument's Number is read for each entry, so it must not be
        /// null when the column has items.
        /// </summary>
        private void SetMasterLocation(DidInfo masterLocation)
        {
            GuiLocation pMasterLocation = null;

            foreach (GuiLocation guiLocation in locations)
            {
                if (guiLocation.DidInfo.Number == masterLocation.Number)
                {
                    pMasterLocation = guiLocation;
                    break;
                }
            }

            MasterLocation = pMasterLocation;
        }

        private void SetMasterComponent(IComponent masterComponent)
        {
            GuiComponent pMasterComponent = null;

            foreach (GuiComponent guiComponent in components)
            {
                if (guiComponent.Component == masterComponent)
                {
                    pMasterComponent = guiComponent;
                    break;
                }
            }

            MasterComponent = pMasterComponent;
        }

        #endregion Master Methods

        #region Public Method:

        /// <summary>
        /// Rebuilds the first column, finds the group that holds the given DID and PID, then
        /// replays the selections from the top level down to the component. The order matters
        /// because each Set call searches the column filled by the call before it.
        /// </summary>
        public void LocateMacroLine(string strDid, string strPid)
        {
            AddFirstLevels(_macroXmlStructureManager.Levels);

            Group group = _macroXmlStructureManager.FindGroup(strDid, strPid);

            if (group != null)
            {
                //Set Was, Will and Mod Levels
                Level modLevel = null;
                Level willLevel = null;
                Level wasLevel = null;

                // Walks from the group's parent up to the root and shifts the three names on each
                // step, so modLevel ends as the root, willLevel as its child and wasLevel as the
                // grandchild. For example, C under B under A gives A, B, C; a fourth level D under
                // C is not selected; with only B under A, wasLevel stays null.
                Level currentLevel = group.ParentLevel;
                while (currentLevel != null)
                {
                    wasLevel = willLevel;
                    willLevel = modLevel;
                    modLevel = currentLevel;

                    currentLevel = currentLevel.ParentLevel;
                }

                //Set master component
                IComponent masterComponent = group.Components[strPid];
                DidInfo masterLocation = group.Dids[strDid];

                SetMasterFirstLevel(modLevel);
                SetMasterSecondLevel(willLevel);
                SetMasterThirdLevel(wasLevel);
                SetMasterGroup(group);
                SetMasterLocation(masterLocation);
                SetMasterComponent(masterComponent);
            }
            else
            {
                // When no group matches, the first level of the structure is selected instead.
                SetToDefaultLevel();
            }
        }

        /// <summary>
        /// Called by each cascading setter so that a value shown for an earlier selection is not
        /// left behind.
        /// </summary>
        private void ResetDisplayValue()
        {
            DisplayValue = string.Empty;
            Description = string.Empty;
            IsInputValueTBEnabled = false;
        }

        /// <summary>
        /// With no levels nothing changes and the columns keep their earlier contents. Otherwise
        /// the first column is rebuilt and its first level selected, which cascades through
        /// MasterFirstLevel; HexValue is also cleared here, which ResetDisplayValue does not do.
        /// </summary>
        public void SetToDefaultLevel()
        {
            if (_macroXmlStructureManager.Levels.Count > 0)
            {
                AddFirstLevels(_macroXmlStructureManager.Levels);
                SetMasterFirstLevel(_macroXmlStructureManager.Levels[0]);
                DisplayValue = string.Empty;
                HexValue = string.Empty;
            }
        }

        /// <summary>
        /// Decides from the exact runtime type of the currently selected component. A PidInfo gives
        /// true. An EidInfo gives true only when a location is given, the manager reports an event
        /// payload and the payload manager returns payloads for the component and DID numbers. Any
        /// other type, or no selected component, gives false.
        /// </summary>
        public bool HasEditValue(GuiComponent masterComponenet, GuiLocation masterLocation)
        {
            if (masterComponent == null)
                return false;

            Type type = masterComponent.Component.GetType();

            if (type == typeof(PidInfo))
            {
                return true;
            }
            else if (type == typeof(EidInfo))
            {
                if (masterLocation == null)
                    return false;

                // The payload lookup is reached only when the manager reports an event payload for
                // the component.
                if (_macroXmlStructureManager.HasEventPayload(masterComponent.Component)
                    && MacroEventPayloadMgr.Instance.GetPayloads(masterComponent.Component.Number, masterLocation.DidInfo.Number) != null)
                {
                    //Event
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true only for a count of 0.
        /// </summary>
        private bool IsColumnEmpty(int listCount)
        {
            if (listCount == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A true argument selects the inactive brush; for example, a column count of 0 gives the
        /// inactive brush and a count of 3 gives the active one.
        /// </summary>
        private System.Windows.Media.SolidColorBrush IsInactiveBackground(bool isColumnEmpty)
        {
            if (isColumnEmpty)
                return inactiveBackground;

            return activeBackground;
        }

        #endregion
    }
}
