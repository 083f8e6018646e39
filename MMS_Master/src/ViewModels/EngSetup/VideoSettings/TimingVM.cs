/*
 * Drives the video timing setup page. The operator picks an analyzer source input, adjusts
 * reference and sync output offsets on five shared knobs, and chooses sync output modes. The page
 * then shows the analyzer's reading judged against a timing window for the current frame mode. One
 * lazily created TimingVM owns nested models; each keeps a parent reference and reads the page's
 * layout fields and frame flags. Frame property changes and list-ready events, attached by
 * Subscribe, reach each model's Update, which reads SystemResources.Frame and republishes bindable
 * strings and brushes. Init must build these models before any subscription, because the handlers
 * use them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using CsLib;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Properties;
using SharedEnums;
using UIShared.ViewModel;
using IProperty = Devices.IProperty;
using EngSrcItem = Devices.ListEngSource.EngSrcItem;
using GearBoxDispItem = Devices.ListGearBox.GearBoxDispItem;
using IPIOConfigDispItem = Devices.ListIPIOConfig.IPIOConfigDispItem;
using PhyRsrcItem = Devices.ListPhysicalResource.PhyRsrcItem;
using SuiteDesiredDevDispItem = Devices.ListSuiteDesiredDev.SuiteDesiredDevDispItem;
using MMS_Master.Utility;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    /// <summary>
    /// Nested models hold a reference to this page and read its private fields, such as the start
    /// indexes and board sizes, directly, which C# allows for nested types. The frame-family flags
    /// used throughout (IsSalsa, IsSchooner, IsSlapshotOrMustang and the rest) are read on this
    /// page. A few checks read the same facts from SystemResources.Frame or Devices.Frame.Instance
    /// instead.
    /// </summary>
    public class TimingVM : Pages.PageModelBase
    {
        #region Instance
        /// <summary>
        /// Null until Instance is first read. Creating the page has side effects: the constructor
        /// builds every panel, reads the frame's input counts and attaches frame event handlers.
        /// </summary>
        private static TimingVM _instance = null;
        private static readonly object padlock = new object();

        /// <summary>
        /// A lazily created single instance, guarded by a lock so that concurrent first access
        /// still produces exactly one.
        /// </summary>
        public static TimingVM Instance
        {
            get
            {
                // The lock is taken on every read, not only the first, so the null test and the
                // assignment can never interleave between threads.
                lock (padlock)
                {
                    // The constructor runs while the lock is held. A second caller therefore waits
                    // until Init and all subscriptions have finished, and never sees a half-built
                    // page.
                    return _instance ?? (_instance = new TimingVM());
                }
            }
        }
        #endregion

        #region AnalyserPanel Class
        /// <summary>
        /// One entry in the analyzer source chooser. Index is its zero-based input position;
        /// SetValue turns it into the number written to the frame, and UpdateValue does the reverse
        /// to decide IsChecked. BncMargin lays out the rows of eight so that boards appear as
        /// separated blocks. BoardPresent is rewritten by SourceParamModel.UpdateBNCDisplay
        /// whenever a board status list arrives.
        /// </summary>
        public class BNCInputModel : FeatureBaseModel
        {
            #region Fields
            /// <summary>
            /// Back reference used to read frame flags and start indexes, and to close the chooser
            /// after a pick.
            /// </summary>
            private TimingVM parent;
            private string name;
            private Thickness bncMargin;
            /// <summary>
            /// Inputs per displayed row. The margin tests subtract it from the board size to get
            /// the first index of a board's last row: 24 for 32-input boards and 8 for 16-input
            /// boards.
            /// </summary>
            private int numCols = 8;
            /// <summary>
            /// Captured once when the entry is built. On Slapshot, Mustang and Salsa, an Index at
            /// or past this count is a media port rather than a BNC, in both SetValue and
            /// UpdateValue.
            /// </summary>
            private int numBNC = SystemResources.Frame.ResourceModel.NumberOfBNCs;
            /// <summary>
            /// Starts as "Present", so every input is shown as present until UpdateBNCDisplay finds
            /// a non-empty status list for its range.
            /// </summary>
            private string boardPresent = "Present";
            #endregion

            #region Public Properties
            /// <summary>
            /// Set once by the constructor and never changed. On Schooner the modular entries are
            /// created with an index shifted onto the 160-based range, so Index can differ from the
            /// entry's position in PhysicalBNCInput.
            /// </summary>
            public int Index { get; private set; }

            /// <summary>
            /// Two lines of text: the engineering source name (or "---"), then the input label.
            /// CreateEngSrcList builds it and UpdateEngSrcList rewrites it in place. On Salsa,
            /// FilterPhysicalCollection looks for "MP", "501" and "502" inside it, so its format
            /// decides which media ports are visible.
            /// </summary>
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
                        OnPropertyChanged("Name");
                    }
                }
            }

            public string BoardPresent
            {
                get
                {
                    return boardPresent;
                }
                set
                {
                    if(boardPresent != value)
                    {
                        boardPresent = value;
                        OnPropertyChanged("BoardPresent");
                    }
                }
            }

            /// <summary>
            /// The bottom margin is 5 inside a board, and 15 below a board's last row or for any
            /// input past the modular start. The larger value opens a gap between board blocks in
            /// the grid.
            /// </summary>
            public Thickness BncMargin
            {
                get
                {
                    return bncMargin;
                }
                set
                {
                    if (bncMargin != value)
                    {
                        bncMargin = value;
                        OnPropertyChanged("BncMargin");
                    }
                }
            }
            #endregion

            #region Contructor
            public BNCInputModel(int index, TimingVM parent)
            {
                // Index must be stored before the layout rules below, which all test it.
                Index = index;
                // The parent's layout fields are read in place, so the parent's field initialisers
                // must already have run. That holds when entries are built from CreateEngSrcList
                // inside Init.
                this.parent = parent;
                // Large Salsa frames move the Salsa modular start to 160 on the parent. Every
                // input constructed runs this, so the parent value is set before the Salsa test
                // below reads it.
                if (parent.IsSalsa && Devices.Frame.Instance.IsSystemModelLarge) 
                    parent.startIndexModSalsa = 160;

                // Frame families are tested in a fixed order: Enchilada, Schooner, Slapshot,
                // Salsa, then everything else. Only the first matching flag chooses the layout
                // rule.
                if (parent.IsEnchilada)
                {
                    // On Enchilada, inputs below startIndexModEnchiladaMustang (160) are grouped
                    // in 32-input boards, while inputs from 160 upward take the wide margin
                    // unconditionally.
                    if (Index < parent.startIndexModEnchiladaMustang)
                    {
                        // The margin gives a wider gap under the last row of eight on each
                        // 32-input board. The condition reduces to Index % 32 being 24 to 31 (and
                        // Index ≥ 24). For example, Index 56 (56 % 32 = 24) gets a 15 bottom
                        // margin, while Index 20 gets 5.
                        if ((Index >= (parent.numInputsPerBoard32 - numCols)) && (!(((Index % parent.numInputsPerBoard32) != 24) && ((Index % parent.numInputsPerBoard32) != 25) &&
                            ((Index % parent.numInputsPerBoard32) != 26) && ((Index % parent.numInputsPerBoard32) != 27) && ((Index % parent.numInputsPerBoard32) != 28) && ((Index % parent.numInputsPerBoard32) != 29) &&
                            ((Index % parent.numInputsPerBoard32) != 30)) || ((Index % parent.numInputsPerBoard32) == 31)))
                        {
                            BncMargin = new Thickness(2, 0, 2, 15);
                        }
                        else
                        {
                            BncMargin = new Thickness(2, 0, 2, 5);
                        }
                    }
                    else
                    {
                        // Inputs at or past the modular start always get the wide margin.
                        BncMargin = new Thickness(2, 0, 2, 15);
                    }
                }
                else if (parent.IsSchooner)
                {
                    // Schooner also uses the 32-input rule, but against its own modular start of
                    // 64. For example, Index 60 (60 % 32 = 28) gets the 15 margin, while Index 40
                    // (40 % 32 = 8) gets 5. Modular entries created with a shifted index of 160 or
                    // more land in the else branch.
                    if (Index < parent.startIndexModSchooner)
                    {
                        if ((Index >= (parent.numInputsPerBoard32 - numCols)) && (!(((Index % parent.numInputsPerBoard32) != 24) && ((Index % parent.numInputsPerBoard32) != 25) &&
                            ((Index % parent.numInputsPerBoard32) != 26) && ((Index % parent.numInputsPerBoard32) != 27) && ((Index % parent.numInputsPerBoard32) != 28) && ((Index % parent.numInputsPerBoard32) != 29) &&
                            ((Index % parent.numInputsPerBoard32) != 30)) || ((Index % parent.numInputsPerBoard32) == 31)))
                        {
                            BncMargin = new Thickness(2, 0, 2, 15);
                        }
                        else
                        {
                            BncMargin = new Thickness(2, 0, 2, 5);
                        }
                    }
                    else
                    {
                        BncMargin = new Thickness(2, 0, 2, 15);
                    }
                }
                else if (parent.IsSlapshot)
                {
                    // Slapshot inputs always get the wide margin.
                    BncMargin = new Thickness(2, 0, 2, 15);
                }
                else if (parent.IsSalsa)
                {
                    // startIndexModSalsa is 64, unless this or an earlier constructor has already
                    // raised it to 160 for a large Salsa frame.
                    if (Index < parent.startIndexModSalsa)
                    {
                        // This is the 16-input board form of the same rule: Index % 16 from 8 to
                        // 15 is the last row of eight and gets 15. For example, Index 25 (25 % 16
                        // = 9) gets 15, while Index 3 gets 5.
                        if ((Index >= (parent.numInputsPerBoard16 - numCols)) && (!(((Index % parent.numInputsPerBoard16) != 8) && ((Index % parent.numInputsPerBoard16) != 9) &&
                            ((Index % parent.numInputsPerBoard16) != 10) && ((Index % parent.numInputsPerBoard16) != 11) && ((Index % parent.numInputsPerBoard16) != 12) && ((Index % parent.numInputsPerBoard16) != 13) &&
                            ((Index % parent.numInputsPerBoard16) != 14)) || ((Index % parent.numInputsPerBoard16) == 15)))
                        {
                            BncMargin = new Thickness(2, 0, 2, 15);
                        }
                        else
                        {
                            BncMargin = new Thickness(2, 0, 2, 5);
                        }
                    }
                    else
                    {
                        BncMargin = new Thickness(2, 0, 2, 15);
                    }
                }
                else
                {
                    // Frames with none of the four flags above use the 16-input rule below
                    // startIndexModEnchiladaMustang (160). For example, Index 40 (40 % 16 = 8)
                    // gets 15, while Index 36 (36 % 16 = 4) gets 5.
                    if (Index < parent.startIndexModEnchiladaMustang)
                    {
                        if ((Index >= (parent.numInputsPerBoard16 - numCols)) && (!(((Index % parent.numInputsPerBoard16) != 8) && ((Index % parent.numInputsPerBoard16) != 9) &&
                            ((Index % parent.numInputsPerBoard16) != 10) && ((Index % parent.numInputsPerBoard16) != 11) && ((Index % parent.numInputsPerBoard16) != 12) && ((Index % parent.numInputsPerBoard16) != 13) &&
                            ((Index % parent.numInputsPerBoard16) != 14)) || ((Index % parent.numInputsPerBoard16) == 15)))
                        {
                            BncMargin = new Thickness(2, 0, 2, 15);
                        }
                        else
                        {
                            BncMargin = new Thickness(2, 0, 2, 5);
                        }
                    }
                    else
                    {
                        BncMargin = new Thickness(2, 0, 2, 15);
                    }
                }
            }
            #endregion

            #region FeatureBaseModel Methods
            /// <summary>
            /// Called through FeatureModelCmd when this input is picked. The page listens to
            /// AnalyzerSourceInputNumber through OnSourcePropertyChanged, so a change notification
            /// for it re-resolves the board and refreshes the timing panel.
            /// </summary>
            public override void SetValue()
            {
                // Positions past the physical BNCs are media ports. Their input number starts at
                // M1 for the first position after the BNCs, and UpdateValue applies the inverse.
                // BNC positions store the one-based number, Index + 1.
                if (parent.IsSlapshotMustangOrSalsa && Index >= numBNC)
                {
                    // For example, with numBNC 160, Index 160 stores the numeric value of M1, and
                    // Index 161 stores M1 + 1.
                    SystemResources.Frame.SystemConfig.AnalyzerSourceInputNumber.Property = (ushort)(Index - numBNC + Convert.ToInt16(SharedEnums.MediaPortInputs.M1));
                }
                else
                {
                    // For example, Index 0 stores 1 and Index 159 stores 160.
                    SystemResources.Frame.SystemConfig.AnalyzerSourceInputNumber.Property = (ushort)(Index + 1);
                }
                // Picking an input also closes the chooser and releases the knob, which is the
                // same effect as the cancel command.
                parent.BNCPanelVisibility = Visibility.Collapsed;
                parent.MasterKnobControl = null;
            }

            /// <summary>
            /// Takes a source number in the form SetValue writes. This entry is checked only if
            /// SetValue on it would have written that number.
            /// </summary>
            public void UpdateValue(int index)
            {
                if (parent.IsSlapshotMustangOrSalsa && Index >= numBNC)
                {
                    // This inverts SetValue, so exactly one input with the matching number is
                    // checked.
                    IsChecked = (index - Convert.ToInt16(SharedEnums.MediaPortInputs.M1) + numBNC == Index);
                }
                else
                {
                    // For example, source number 1 checks only the entry with Index 0.
                    IsChecked = (index - 1 == Index);
                }
            }

            /// <summary>
            /// Forwards the page's shared command. When it runs with this entry as the parameter,
            /// ExecuteFeatureModelCmd calls this entry's SetValue.
            /// </summary>
            public ICommand FeatureModelCmd
            {
                get { return parent.FeatureModelCmd; }
            }
            #endregion
        }

        /// <summary>
        /// One button of the sync output mode selector, holding one eOutputVideoMode. SetValue
        /// writes that mode to whichever sync output MasterParam selects. UpdateValue re-reads both
        /// outputs, refreshes both panels' mode labels and the titles of knobs 3 and 4, and checks
        /// the button whose mode matches the selected output.
        /// </summary>
        public class SyncOutputModeModel : FeatureBaseModel
        {
            #region Fields
            private TimingVM parent;
            #endregion

            #region Public Properties
            public eOutputVideoMode Type { get; private set; }
            #endregion

            #region Constructor
            public SyncOutputModeModel(eOutputVideoMode type, TimingVM parent)
            {
                Type = type;
                this.parent = parent;
            }
            #endregion

            #region Override Methods
            /// <summary>
            /// Any MasterParam other than SyncOutput1 writes to output 2. The short cast stores the
            /// mode's numeric value, which UpdateValue later reads back through Enum.Parse.
            /// </summary>
            public override void SetValue()
            {
                // MasterParam is read at click time, so the mode goes to whichever output the
                // knobs currently control.
                if (parent.MasterParam == ParamType.SyncOutput1)
                {
                    SystemResources.Frame.SyncOutputConfig1.SyncOutputVideoMode.Property = (short)Type;
                }
                else
                {
                    SystemResources.Frame.SyncOutputConfig2.SyncOutputVideoMode.Property = (short)Type;
                }
            }
            #endregion

            /// <summary>
            /// All four buttons in SyncOutputs run this on each refresh, so both mode labels and
            /// the knob titles are written four times with the same values. Only IsChecked differs
            /// from one button to the next.
            /// </summary>
            public void UpdateValue(ParamType masterparam)
            {
                // 1080i is shown when the frame has not sent a mode for either output.
                eOutputVideoMode sycnOut1videoMode = eOutputVideoMode._1080i;
                eOutputVideoMode syncOut2videoMode = eOutputVideoMode._1080i;

                // The same local is reused for output 2 below.
                IProperty prop = SystemResources.Frame.SyncOutputConfig1.SyncOutputVideoMode;
                if (prop.Property != null)
                {
                    // The stored value is parsed through its text form, so it must be a name or
                    // number that is defined in eOutputVideoMode.
                    sycnOut1videoMode = (eOutputVideoMode)Enum.Parse(typeof(eOutputVideoMode), prop.Property.ToString());
                }
                // Both labels are rewritten on every call, whichever output MasterParam currently
                // selects.
                parent.SyncOutputPanel1.DisplaySyncOutputMode1 = ModeName(sycnOut1videoMode);

                prop = SystemResources.Frame.SyncOutputConfig2.SyncOutputVideoMode;
                if (prop.Property != null)
                {
                    syncOut2videoMode = (eOutputVideoMode)Enum.Parse(typeof(eOutputVideoMode), prop.Property.ToString());
                }
                parent.SyncOutputPanel2.DisplaySyncOutputMode2 = ModeName(syncOut2videoMode);

                // Knobs 3 and 4 are the sync output horizontal and vertical knobs set up in
                // InitializeKnobs.
                List<KnobBaseModel> knobs = parent.KnobPanel.Knobs;

                if (masterparam == ParamType.SyncOutput1)
                {
                    // For example, if output 1 reports _720p while SyncOutput1 is selected, only
                    // the _720p button ends up checked.
                    IsChecked = (sycnOut1videoMode == Type);

                    // These literal titles replace the localized ones set in InitializeKnobs each
                    // time a mode is refreshed.
                    knobs[3].Title = "Sync Out 1 Horizontal";
                    knobs[4].Title = "Sync Out 1 Vertical";
                }
                else
                {
                    IsChecked = (syncOut2videoMode == Type);

                    knobs[3].Title = "Sync Out 2 Horizontal";
                    knobs[4].Title = "Sync Out 2 Vertical";
                }
            }

            /// <summary>
            /// Modes outside the four handled cases give an empty string.
            /// </summary>
            public string ModeName(eOutputVideoMode mode)
            {
                // Each localized name is wrapped in dashes, for example "-" + VIDEOSETTINGS_SD +
                // "-".
                string name = "";
                switch (mode)
                {
                    case eOutputVideoMode.SD:
                        name = "-" + Properties.Resources.VIDEOSETTINGS_SD + "-";
                        break;
                    case eOutputVideoMode._720p:
                        name = "-" + Properties.Resources.VIDEOSETTINGS_720P + "-";
                        break;
                    case eOutputVideoMode._1080i:
                        name = "-" + Properties.Resources.VIDEOSETTINGS_1080I + "-";
                        break;
                    case eOutputVideoMode._1080p:
                        name = "-" + Properties.Resources.VIDEOSETTINGS_1080P + "-";
                        break;
                }
                return name;
            }

        }

        /// <summary>
        /// Writes its Index to the frame's VideoAspect property when applied through
        /// FeatureModelCmd.
        /// </summary>
        public class AspectRatioModel : FeatureBaseModel
        {
            #region Fields
            private TimingVM parent;
            #endregion

            #region Public Properties
            public short Index { get; private set; }
            #endregion

            #region Constructor
            public AspectRatioModel(short index, TimingVM parent)
            {
                Index = index;
                this.parent = parent;
            }
            #endregion

            #region Override Methods
            public override void SetValue()
            {
                // The short Index is written as it is, with no range check.
                SystemResources.Frame.SystemConfig.VideoAspect.Property = Index;
            }
            #endregion
        }
               
        /// <summary>
        /// Base for the parameter groups. Update re-reads a group's frame properties into bindable
        /// strings. UpdateKnobProperty points the shared knobs at the frame properties the group
        /// owns. Each subclass sets parent in its constructor and then subscribes
        /// OnParentPropertyChanged, so a MasterParam change reaches every group.
        /// </summary>
        public abstract class ParamGroupBaseModel : ModelBase
        {
            #region Fields
            /// <summary>
            /// Assigned by each subclass constructor before it subscribes to the parent's
            /// PropertyChanged; the base never sets it.
            /// </summary>
            protected TimingVM parent;
            #endregion

            #region Constructor
            /// <summary>
            /// Protected and parameterless, which leaves assigning parent to the subclass.
            /// </summary>
            protected ParamGroupBaseModel() { }
            #endregion

            #region Public Methods
            /// <summary>
            /// Refreshes the group's display strings from the frame and then rebinds its knobs.
            /// </summary>
            public abstract void Update();
            /// <summary>
            /// Binds this group's knobs to frame properties. It runs again whenever MasterParam
            /// changes.
            /// </summary>
            public abstract void UpdateKnobProperty();
            #endregion

            #region Public Properties
            /// <summary>
            /// Generic display slots. SourceParamModel keeps the one-based source number text in
            /// Value1. SystemTimeParamModel fills Value1 to Value3 with the reference offsets and
            /// total, units included.
            /// </summary>
            public string Value1
            {
                get
                {
                    return value1;
                }
                set
                {
                    if (value1 != value)
                    {
                        value1 = value;
                        OnPropertyChanged("Value1");
                    }
                }
            }
            private string value1;

            public string Value2
            {
                get
                {
                    return value2;
                }
                set
                {
                    if (value2 != value)
                    {
                        value2 = value;
                        OnPropertyChanged("Value2");
                    }
                }
            }
            private string value2;
        
            public string Value3
            {
                get
                {
                    return value3;
                }
                set
                {
                    if (value3 != value)
                    {
                        value3 = value;
                        OnPropertyChanged("Value3");
                    }
                }
            }
            private string value3;

            public string Value4
            {
                get
                {
                    return value4;
                }
                set
                {
                    if (value4 != value)
                    {
                        value4 = value;
                        OnPropertyChanged("Value4");
                    }
                }
            }
            private string value4;

            /// <summary>
            /// Property for Sync Output 1 Horiz
            /// </summary>
            public string SyncOutput1Horiz
            {
                get
                {
                    return syncOutput1Horiz;
                }
                set
                {
                    if (syncOutput1Horiz != value)
                    {
                        syncOutput1Horiz = value;
                        OnPropertyChanged("SyncOutput1Horiz");
                    }
                }
            }
            private string syncOutput1Horiz;

            /// <summary>
            /// Property for Sync Output 1 Vert
            /// </summary>
            public string SyncOutput1Vert
            {
                get
                {
                    return syncOutput1Vert;
                }
                set
                {
                    if (syncOutput1Vert != value)
                    {
                        syncOutput1Vert = value;
                        OnPropertyChanged("SyncOutput1Vert");
                    }
                }
            }
            private string syncOutput1Vert;

            /// <summary>
            /// Property for Sync Output 2 Horiz
            /// </summary>
            public string SyncOutput2Horiz
            {
                get
                {
                    return syncOutput2Horiz;
                }
                set
                {
                    if (syncOutput2Horiz != value)
                    {
                        syncOutput2Horiz = value;
                        OnPropertyChanged("SyncOutput2Horiz");
                    }
                }
            }
            private string syncOutput2Horiz;

            /// <summary>
            /// Property for Sync Output 2 Vert
            /// </summary>
            public string SyncOutput2Vert
            {
                get
                {
                    return syncOutput2Vert;
                }
                set
                {
                    if (syncOutput2Vert != value)
                    {
                        syncOutput2Vert = value;
                        OnPropertyChanged("SyncOutput2Vert");
                    }
                }
            }
            private string syncOutput2Vert;
            
            /// <summary>
            /// Property for Sync Output Mode 1 
            /// </summary>
            public string SyncOutput1Mode
            {
                get
                {
                    return syncOutput1Mode;
                }
                set
                {
                    if (syncOutput1Mode != value)
                    {
                        syncOutput1Mode = value;
                        OnPropertyChanged("SyncOutput1Mode");
                    }
                }
            }
            private string syncOutput1Mode;

            /// <summary>
            /// Property for Sync Output Mode 2 
            /// </summary>
            public string SyncOutput2Mode
            {
                get
                {
                    return syncOutput2Mode;
                }
                set
                {
                    if (syncOutput2Mode != value)
                    {
                        syncOutput2Mode = value;
                        OnPropertyChanged("SyncOutput2Mode");
                    }
                }
            }
            private string syncOutput2Mode;
            #endregion
            
            #region Helper Methods
            /// <summary>
            /// Returns null when the frame has not sent a value, and the callers then append only
            /// their unit text.
            /// </summary>
            public string GetValueFromProperty(IProperty prop)
            {
                string property = null;
                if (prop.Property != null)
                {
                    property = prop.Property.ToString();
                }
                return property;
            }

            /// <summary>
            /// Radio state of the group. Init checks SyncOutputPanel1, and SyncOutputModel keeps it
            /// equal to whether MasterParam names its own output.
            /// </summary>
            public bool IsChecked
            {
                get
                {
                    return isChecked;
                }
                set
                {
                    if (isChecked != value)
                    {
                        isChecked = value;
                        OnPropertyChanged("IsChecked");
                    }
                }
            }
            private bool isChecked;

            /// <summary>
            /// Every parameter group subscribes to the parent, so changing MasterParam rebinds all
            /// knobs at once.
            /// </summary>
            public virtual void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Only a MasterParam change rebinds the knobs. Other page changes, such as
                // BNCPanelVisibility or SelectedFrameMode, are ignored.
                if (e.PropertyName.Equals("MasterParam"))
                {
                    UpdateKnobProperty();
                }
            }
            #endregion
        }

        /// <summary>
        /// Parameter group for the analyzer source, which owns knob 0. Value1 holds the one-based
        /// source number. FindBoardType maps that number to a board and fills the timing panel's
        /// board fields. UpdateBNCDisplay marks each chooser entry present or not from the board
        /// status lists.
        /// </summary>
        public class SourceParamModel : ParamGroupBaseModel
        {
            /// <summary>
            /// On Mustang and Salsa, 8x4 board numbers are shifted up by this count so they sort
            /// after the 16x8 boards. TimingWindowPanel keeps its own count for the comparison that
            /// reads BoardNumber.
            /// </summary>
            int num16x8Boards = 10;

            public SourceParamModel(TimingVM parent)
            {
                // parent is assigned before subscribing, because the base handler reads the
                // parent's knob panel.
                this.parent = parent;
                this.parent.PropertyChanged += this.OnParentPropertyChanged;
            }

            /// <summary>
            /// The order matters: the board type is resolved first, then the knob is pointed at the
            /// source property, and the timing panel is refreshed last using that board.
            /// </summary>
            public override void Update()
            {
                // Null when the frame has not sent a source yet; Convert.ToInt32 in FindBoardType
                // then treats it as 0.
                Value1 = GetValueFromProperty(SystemResources.Frame.SystemConfig.AnalyzerSourceInputNumber);

                FindBoardType();

                UpdateKnobProperty();

                parent.TimePanel.Update();
                
            }

           /// <summary>
           /// Marks each input "Present" or "NotPresent" from the board status lists. A
           /// ResourceState of 1 means the board is absent. An empty status list leaves an input's
           /// flag unchanged.
           /// </summary>
           public void UpdateBNCDisplay()
           {     
                // Walks every entry, visible or not, and uses the list position i as the input
                // number rather than the entry's Index.
                for (int i = 0; i < parent.PhysicalBNCInput.Count; i++)
                {
                    // The frame family is tested through SystemResources.Frame on every pass, not
                    // through the page's own flags.
                    if (SystemResources.Frame.IsEnchilada)
                    {
                        // Positions below the modular start are marked present outright, but only
                        // once the modular list is non-empty. Before then, every flag is left as
                        // it was.
                        ObservableCollection<PhyRsrcItem> boardStatus = (ObservableCollection<PhyRsrcItem>)SystemResources.Frame.ListCollection.ModularBoardStatus.ItemList;
                        if (boardStatus.Count > 0)
                        {
                            // i + 1 > start means the zero-based input i is at or past the modular
                            // start. Modular boards hold four inputs each: for example, i = 167
                            // falls on board (167 − 160) / 4 = 1.
                            if (i + 1 > parent.startIndexModEnchiladaMustang)
                            {
                                int boardNumber = (i - parent.startIndexModEnchiladaMustang) / parent.numInputsPerBoard4;
                                parent.PhysicalBNCInput[i].BoardPresent = ((boardStatus[boardNumber].ResourceState == (int)ePhysicalResourceState.NotPresent) ? "NotPresent" : "Present");
                            }
                            else
                            {
                                parent.PhysicalBNCInput[i].BoardPresent = "Present";
                            }
                        }
                    }
                    else if (SystemResources.Frame.IsSchooner)
                    {
                        ObservableCollection<PhyRsrcItem> boardStatus = (ObservableCollection<PhyRsrcItem>)SystemResources.Frame.ListCollection.ModularBoardStatus.ItemList;
                        if (boardStatus.Count > 0)
                        {
                            if (i + 1 > parent.startIndexModSchooner)
                            {
                                int boardNumber = (i - parent.startIndexModSchooner) / parent.numInputsPerBoard4;
                                // Schooner uses list positions here, so position 70 reads modular
                                // board (70 − 64) / 4 = 1.
                                parent.PhysicalBNCInput[i].BoardPresent = ((boardStatus[boardNumber].ResourceState == (int)ePhysicalResourceState.NotPresent) ? "NotPresent" : "Present");
                            }
                            else
                            {
                                parent.PhysicalBNCInput[i].BoardPresent = "Present";
                            }
                        }
                    }
                    else
                    {
                        // The remaining frames lay inputs out as 16x8 inputs first, then 8x4
                        // inputs, then media ports, using the resource model counts for the
                        // boundaries.
                        if (i < SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8)
                        {
                            ObservableCollection<PhyRsrcItem> boardStatus = (ObservableCollection<PhyRsrcItem>)SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ItemList;
                            if (boardStatus.Count > 0)
                            {
                                // 16x8 boards hold 16 inputs each, so for example input 20 is on
                                // board 1.
                                int boardNumber = i / parent.numInputsPerBoard16;
                                parent.PhysicalBNCInput[i].BoardPresent = ((boardStatus[boardNumber].ResourceState == (int)ePhysicalResourceState.NotPresent) ? "NotPresent" : "Present");
                            }

                        }
                        else if (i < SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4)
                        {
                            ObservableCollection<PhyRsrcItem> boardStatus = (ObservableCollection<PhyRsrcItem>)SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ItemList;
                            if (boardStatus.Count > 0)
                            {

                                // Slapshot has no 16x8 section, so its 8x4 boards are counted from
                                // input 0. The other frames count from the modular start.
                                int boardNumber = parent.IsSlapshot ? (i / parent.numInputsPerBoard8) : ((i - parent.startIndexModEnchiladaMustang) / parent.numInputsPerBoard8);
                                // For example, position 170 on Mustang reads 8x4 entry (170 − 160)
                                // / 8 = 1, and position 10 on Slapshot reads entry 10 / 8 = 1.
                                parent.PhysicalBNCInput[i].BoardPresent = ((boardStatus[boardNumber].ResourceState == (int)ePhysicalResourceState.NotPresent) ? "NotPresent" : "Present");
                            }

                        }
                        else
                        {
                            // Media port presence is read from the 8x4 status list as well.
                            ObservableCollection<PhyRsrcItem> boardStatus = (ObservableCollection<PhyRsrcItem>)SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ItemList;
                            if (boardStatus.Count > 0)
                            {
                                // Media ports follow the 16x8 and 8x4 inputs one per entry, and a
                                // port counts as present only with a 12G converter or IO SD 3G SDI
                                // board.
                                int mediaport_boardID = i - (SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                                parent.PhysicalBNCInput[i].BoardPresent = ((boardStatus[mediaport_boardID].ResourceState == (int)ePhysicalResourceState.Converter12G)
                                || (boardStatus[mediaport_boardID].ResourceState == (int)ePhysicalResourceState.IOSD3GSDI)) ? "Present" : "NotPresent";
                            }
                        }
                    }
                }

                // Refreshing the view re-runs the filter and re-reads the presence flags.
                parent.PhysicalBNCInputView.Refresh();
            }

            /// <summary>
            /// Knob 0 is bound to the analyzer source whatever MasterParam is, since this group
            /// owns no other knob.
            /// </summary>
            public override void UpdateKnobProperty()
            {
                List<KnobBaseModel> knobs = parent.KnobPanel.Knobs;

                knobs[0].Prop = SystemResources.Frame.SystemConfig.AnalyzerSourceInputNumber;
            }

            /// <summary>
            /// Maps the one-based analyzer source number in Value1 to a board and sets up the
            /// analyzer panel for it. A null Value1 converts to 0.
            /// </summary>
            public void FindBoardType()
            {
                if (SystemResources.Frame.IsEnchilada || SystemResources.Frame.IsSchooner)
                {
                    // Inputs above the modular start sit on four-input boards. For example, source
                    // 165 is on modular board (164 − 160) / 4 = 1. Lower inputs are fixed SDI.
                    if (Convert.ToInt32(Value1) > parent.startIndexModEnchiladaMustang)
                    {
                        UpdateAnalyzerSourceType((ObservableCollection<PhyRsrcItem>)SystemResources.Frame.ListCollection.ModularBoardStatus.ItemList, 
                            (Convert.ToInt32(Value1) - 1 - parent.startIndexModEnchiladaMustang) / parent.numInputsPerBoard4);
                    }
                    else
                    {
                        // Fixed inputs have no status entry, so the panel is set directly to a
                        // single SDI row with the statistics shown.
                        parent.TimePanel.TimingAnalyzerTypeA = "SDI A";
                        parent.TimePanel.TimingAnalyzerTypeB = "";
                        parent.TimePanel.TimingAnalyzerBVisible = Visibility.Hidden;
                        parent.TimePanel.NoBoardPresentText = "";
                        parent.TimePanel.DisplayTimingAnalzyerStats = Visibility.Visible;
                    }
                    // Set after either branch, so on Enchilada and Schooner the analyzer is never
                    // treated as a media port and always keeps the single-row height.
                    parent.TimePanel.IsMediaPort = false;
                    parent.TimePanel.TimingAnalyzerHeight = 94;
                }
                else
                {
                    // Sources up to the 16x8 count sit on 16-input boards. For example, source 17
                    // is on board (16 / 16) = 1.
                    if (Convert.ToInt32(Value1) <= SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8)
                    {
                        UpdateAnalyzerSourceType((ObservableCollection<PhyRsrcItem>)SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ItemList, 
                            (Convert.ToInt32(Value1) - 1) / parent.numInputsPerBoard16);
                        // BoardNumber is set even when that board index is past the status list,
                        // in which case UpdateAnalyzerSourceType leaves the rest unchanged.
                        parent.TimePanel.BoardNumber = (Convert.ToInt32(Value1) - 1) / parent.numInputsPerBoard16;
                        parent.TimePanel.IsMediaPort = false;
                    }
                    else if (Convert.ToInt32(Value1) >= parent.startIndexMediaPort)
                    {
                        // Sources from startIndexMediaPort (501) upward are media ports. They
                        // always get one SDI row, and BoardNumber becomes the position counted
                        // from 501, so source 503 gives 2.
                        parent.TimePanel.TimingAnalyzerTypeA = "SDI A";
                        parent.TimePanel.TimingAnalyzerTypeB = "";
                        parent.TimePanel.TimingAnalyzerBVisible = Visibility.Hidden;
                        parent.TimePanel.NoBoardPresentText = "";
                        parent.TimePanel.DisplayTimingAnalzyerStats = Visibility.Visible;
                        parent.TimePanel.TimingAnalyzerHeight = 94;
                        parent.TimePanel.IsMediaPort = true;
                        parent.TimePanel.BoardNumber = Convert.ToInt32(Value1) - parent.startIndexMediaPort;
                        ObservableCollection<PhyRsrcItem> boardStatus = (ObservableCollection<PhyRsrcItem>)SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ItemList;
                        // BoardType is read only when that position exists in the 8x4 status list.
                        // Otherwise the previous BoardType stays, and the timing table choice
                        // follows it.
                        if (parent.TimePanel.BoardNumber < boardStatus.Count)
                        {
                            parent.TimePanel.BoardType = (ePhysicalResourceState)boardStatus[parent.TimePanel.BoardNumber].ResourceState;
                        }
                    }
                    else
                    {
                        // 8x4 boards hold eight inputs and are counted after the 16x8 inputs. On
                        // Mustang and Salsa, BoardNumber is then shifted past the 16x8 boards, so
                        // that BoardNumber < num16x8Boards identifies a 16x8 board in
                        // TimingWindowPanel.
                        UpdateAnalyzerSourceType((ObservableCollection<PhyRsrcItem>)SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ItemList, 
                            (Convert.ToInt32(Value1) - 1 - SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8) / parent.numInputsPerBoard8);
                        parent.TimePanel.BoardNumber = (Convert.ToInt32(Value1) - 1 - SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8) / parent.numInputsPerBoard8;
                        // For example, on Mustang with 160 16x8 inputs, source 170 gives (170 − 1
                        // − 160) / 8 = 1, which is shifted to 11.
                        if (parent.IsMustangOrSalsa) parent.TimePanel.BoardNumber += num16x8Boards;
                        parent.TimePanel.IsMediaPort = false;
                    }
                }

                // SelectedSource is the zero-based form of the one-based source number.
                parent.TimePanel.SelectedSource = Convert.ToInt32(Value1) - 1;
            }

            private void UpdateAnalyzerSourceType(ObservableCollection<PhyRsrcItem> boardStatus, int boardNumber)
            {
                // A board number beyond the status list leaves the panel and BoardType as they
                // were.
                if (boardNumber < boardStatus.Count)
                {
                    // The stored state is cast straight to the enum, and the branches below group
                    // it into IP, SDI and everything else.
                    ePhysicalResourceState type = (ePhysicalResourceState)boardStatus[boardNumber].ResourceState;
                    // IP boards show one row on Enchilada and Schooner, but two (A and B) on the
                    // other frames, which is why the height is 165 instead of 94.
                    if ((type == ePhysicalResourceState.SDSI) || (type == ePhysicalResourceState.IPVIDEO) || (type == ePhysicalResourceState.SDMI))
                    {
                        if (parent.IsEnchilada || parent.IsSchooner)
                        {
                            parent.TimePanel.TimingAnalyzerTypeA = "IP A";
                            parent.TimePanel.TimingAnalyzerTypeB = "";
                            parent.TimePanel.TimingAnalyzerBVisible = Visibility.Hidden;
                            parent.TimePanel.NoBoardPresentText = "";
                            parent.TimePanel.DisplayTimingAnalzyerStats = Visibility.Visible;
                            parent.TimePanel.TimingAnalyzerHeight = 94;
                        }
                        else
                        {
                            parent.TimePanel.TimingAnalyzerTypeA = "IP A";
                            parent.TimePanel.TimingAnalyzerTypeB = "IP B";
                            parent.TimePanel.TimingAnalyzerBVisible = Visibility.Visible;
                            parent.TimePanel.NoBoardPresentText = "";
                            parent.TimePanel.DisplayTimingAnalzyerStats = Visibility.Visible;
                            parent.TimePanel.TimingAnalyzerHeight = 165;
                        }

                    }
                    else if ((type == ePhysicalResourceState.Converter12G) || (type == ePhysicalResourceState.SD3GSDI) || (type == ePhysicalResourceState.Matrix3GSDIXYB) || (type == ePhysicalResourceState.IOSD3GSDI) ||
                        (type == ePhysicalResourceState.GearBox12G))
                    {
                        // Every SDI-style board, converter and gearbox included, gets one SDI row.
                        parent.TimePanel.TimingAnalyzerTypeA = "SDI A";
                        parent.TimePanel.TimingAnalyzerTypeB = "";
                        parent.TimePanel.TimingAnalyzerBVisible = Visibility.Hidden;
                        parent.TimePanel.NoBoardPresentText = "";
                        parent.TimePanel.DisplayTimingAnalzyerStats = Visibility.Visible;
                        parent.TimePanel.TimingAnalyzerHeight = 94;
                    }
                    else
                    {
                        // Unrecognised board types hide the statistics and show the no-board text.
                        parent.TimePanel.NoBoardPresentText = noboardPresent;
                        parent.TimePanel.DisplayTimingAnalzyerStats = Visibility.Collapsed;
                        parent.TimePanel.TimingAnalyzerHeight = 94;
                    }
                    // Written last. TimingWindowPanel reads it on its next Update to pick the
                    // timing table.
                    parent.TimePanel.BoardType = type;
                }
            }
        }

        /// <summary>
        /// Contains the System Time properties and also the bindings for its class members
        /// </summary>
        public class SystemTimeParamModel : ParamGroupBaseModel
        {
            /// <summary>
            /// parent is assigned before subscribing, because the base handler reads the parent's
            /// knob panel.
            /// </summary>
            public SystemTimeParamModel(TimingVM parent)
            {
                this.parent = parent;
                this.parent.PropertyChanged += this.OnParentPropertyChanged;
            }

            /// <summary>
            /// GetValueFromProperty gives null when the frame has not sent a value, and
            /// concatenation turns null into an empty string. The text then shows only the unit,
            /// for example " µSec".
            /// </summary>
            public override void Update()
            {
                Value1 = GetValueFromProperty(SystemResources.Frame.SystemConfig.ReferenceHorizontalOffsetDisplay) + " µSec";
                Value2 = GetValueFromProperty(SystemResources.Frame.SystemConfig.ReferenceVerticalOffsetDisplay) + " lines";
                Value3 = GetValueFromProperty(SystemResources.Frame.SystemConfig.ReferenceHorizontalVerticalTotal) + " µSec";
                UpdateKnobProperty();
            }
            
            /// <summary>
            /// Knobs 1 and 2 always drive the reference offsets; MasterParam does not affect them.
            /// </summary>
            public override void UpdateKnobProperty()
            {
                List<KnobBaseModel> knobs = parent.KnobPanel.Knobs;

                knobs[1].Prop = SystemResources.Frame.SystemConfig.ReferenceHorizontalOffsetDisplay;
                knobs[2].Prop = SystemResources.Frame.SystemConfig.ReferenceVerticalOffsetDisplay;
            }
        }

        /// <summary>
        /// Parameter group for one sync output, identified by Index 1 or 2. Update reads only its
        /// own output's horizontal, vertical and mode values into the matching SyncOutput1 or
        /// SyncOutput2 strings. Its radio state and knobs 3 and 4 follow MasterParam instead.
        /// </summary>
        public class SyncOutputModel : ParamGroupBaseModel
        {
            #region Fields
            private int _index;
            /// <summary>
            /// Starts hidden.
            /// </summary>
            private Visibility _visibility = Visibility.Hidden;
            #endregion

            #region Public Properties

            /// <summary>
            /// Property to indicate which parameter gets controlled
            /// by the knob when the radio buttons for Sync Output 1 and Sync Output 2 are clicked.
            /// </summary>
            public ParamType Type
            {
                get
                {
                    // Index 1 is Sync Output 1, and any other index is treated as Sync Output 2.
                    if (Index == 1)
                    {
                        return ParamType.SyncOutput1;
                    }
                    else return ParamType.SyncOutput2;
                }
            }

            public Visibility Visibility
            {
                get
                {
                    return _visibility;
                }
                set
                {
                    if (_visibility != value)
                    {
                        _visibility = value;
                        OnPropertyChanged("Visibility");
                    }
                }
            }

            /// <summary>
            /// Computed from the frame's resource model on each read; no change notification is
            /// raised for it.
            /// </summary>
            public Visibility DisplayForSlapshot
            {
                get
                {
                    return (Devices.Frame.Instance.ResourceModel.IsSlapshot ? Visibility.Visible : Visibility.Hidden);
                }
            }

            public int Index
            {
                get
                {
                    return _index;
                }
                set
                {
                    if (_index != value)
                    {
                        _index = value;
                        OnPropertyChanged("Index");
                    }
                }
            }

            /// <summary>
            /// Written only through SyncOutputPanel1, by SyncOutputModeModel.UpdateValue, and null
            /// until the first refresh.
            /// </summary>
            private string _syncoutput1 = null;
            public string DisplaySyncOutputMode1
            {

                get
                {
                    return _syncoutput1;
                }
                set
                {
                    if (_syncoutput1 != value)
                    {
                        _syncoutput1 = value;
                        OnPropertyChanged("DisplaySyncOutputMode1");
                    }
                }
            }


            /// <summary>
            /// Written only through SyncOutputPanel2, by SyncOutputModeModel.UpdateValue.
            /// </summary>
            private string _syncoutput2 = null;
            public string DisplaySyncOutputMode2
            {

                get
                {
                    return _syncoutput2;
                }
                set
                {
                    if (_syncoutput2 != value)
                    {
                        _syncoutput2 = value;
                        OnPropertyChanged("DisplaySyncOutputMode2");
                    }
                }
            }

            #endregion

            #region Constructor
            public SyncOutputModel(TimingVM parent, int index)
            {
                this.parent = parent;
                // Index is set before subscribing, so Type already answers correctly when the
                // first MasterParam change arrives.
                Index = index;
                this.parent.PropertyChanged += this.OnParentPropertyChanged;
            }
            #endregion

            #region Override Methods
            public override void Update()
            {
                // Only this panel's own output is read; the other output's strings on this
                // instance are left alone.
                if (Index == 1)
                {
                    SyncOutput1Horiz = GetValueFromProperty(SystemResources.Frame.SyncOutputConfig1.ReferenceHorizontalOffset);
                    SyncOutput1Vert = GetValueFromProperty(SystemResources.Frame.SyncOutputConfig1.ReferenceVerticalOffset);
                    SyncOutput1Mode = GetValueFromProperty(SystemResources.Frame.SyncOutputConfig1.SyncOutputVideoMode);
                }
                else
                {
                    SyncOutput2Horiz = GetValueFromProperty(SystemResources.Frame.SyncOutputConfig2.ReferenceHorizontalOffset);
                    SyncOutput2Vert = GetValueFromProperty(SystemResources.Frame.SyncOutputConfig2.ReferenceVerticalOffset);
                    SyncOutput2Mode = GetValueFromProperty(SystemResources.Frame.SyncOutputConfig2.SyncOutputVideoMode);
                }

                UpdateKnobProperty();
            }

            /// <summary>
            /// Knobs 3 and 4 follow whichever output MasterParam names, not this model's own index.
            /// </summary>
            public override void UpdateKnobProperty()
            {
                List<KnobBaseModel> knobs = parent.KnobPanel.Knobs;
                if (parent.MasterParam == ParamType.SyncOutput1)
                {
                    knobs[3].Prop = SystemResources.Frame.SyncOutputConfig1.ReferenceHorizontalOffset;
                    knobs[4].Prop = SystemResources.Frame.SyncOutputConfig1.ReferenceVerticalOffset;
                }
                else
                {
                    knobs[3].Prop = SystemResources.Frame.SyncOutputConfig2.ReferenceHorizontalOffset;
                    knobs[4].Prop = SystemResources.Frame.SyncOutputConfig2.ReferenceVerticalOffset;
                }
            }

            /// <summary>
            /// Besides rebinding the knobs, this keeps the radio selection in step with whichever
            /// sync output the knobs now control.
            /// </summary>
            public override void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName.Equals("MasterParam"))
                {
                    IsChecked = (parent.MasterParam == Type);
                    UpdateKnobProperty();
                }
            }
            #endregion
        }

        /// <summary>
        /// Shows the analyzer's reading for the selected source and judges it against a timing
        /// window for the current frame mode. Update parses the analyzer string; UpdateTimingWindow
        /// then colours the format labels, lights one of three indicator brushes and writes the
        /// window text. The table is picked from the frame family, BoardType, IsMediaPort and, for
        /// IP boards, the input's IP mode. SourceParamModel sets all of these before calling
        /// Update.
        /// </summary>
        public class TimingWindowPanel : ModelBase
        {
            #region Fields
            /// <summary>
            /// Row layout of every timing table: index 0 is minHoriz, 1 minVert, 2 maxHoriz and 3
            /// maxVert.
            /// </summary>
            private enum HorizVertValues { minHoriz, minVert, maxHoriz, maxVert };
            /// <summary>
            /// Verdict of CheckHorizVertHelper. belowMin lights the left indicator red, aboveMax
            /// lights the right one red, justRight lights the centre one green, and invalidFormat
            /// leaves all three grey.
            /// </summary>
            private enum IsValidVertHoriz { belowMin, justRight, aboveMax, invalidFormat };

            private TimingVM parent;
            /// <summary>
            /// Filled in the constructor. It supplies the FOM row text and the names the analyzer's
            /// format strings are matched against.
            /// </summary>
            private Dictionary<eFrameVideoMode, String> TextDicFrameFormatStr;

            // in microseconds
            private Dictionary<eFrameVideoMode, double[]> sdiTimingWindowDict_OldFrames = new Dictionary<eFrameVideoMode, double[]>()
            {
                { eFrameVideoMode.FV2_SD525I_2997, new double[]                   {-8.69, 0, 8.69, 0}},
                { eFrameVideoMode.FV2_SD525I_Highmark, new double[]               {-8.69, 0, 8.69, 0}},
                { eFrameVideoMode.FV2_SD625I_25, new double[]                     {-8.88, 0, 8.88, 0}},
                { eFrameVideoMode.FV2_SD625I_Highmark, new double[]               {-8.88, 0, 8.88, 0}},
                { eFrameVideoMode.FV2_HD720P_5994, new double[]                   {-2.02, 0, 2.02, 0}},
                { eFrameVideoMode.FV2_HD720P_6000, new double[]                   {-2.02, 0, 2.02, 0}},
                { eFrameVideoMode.FV2_HD720P_50, new double[]                     {-4.23, 0, 4.23, 0}},
                { eFrameVideoMode.FV2_HD1080I_2997, new double[]                  {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_HD1080I_3000, new double[]                  {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_HD1080I_25, new double[]                    {-8.68, 0, 8.68, 0}},
                { eFrameVideoMode.FV2_HD1080SF_23976, new double[]                {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2400, new double[]                 {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2500, new double[]                 {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2997, new double[]                 {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_HD1080SF_3000, new double[]                 {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_HD1080P_5994, new double[]                  {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_HD1080P_6000, new double[]                  {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_HD1080P_50, new double[]                    {-4.34, 0, 4.34, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_5994, new double[]    {-9.44, 0, 9.44, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_6000, new double[]    {-9.44, 0, 9.44, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_50, new double[]      {-12.3, 0, 12.39, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_50, new double[]                  {-4.34, 0, 4.34, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_5994, new double[]                {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_6000, new double[]                {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_50, new double[]                  {-4.34, 0, 4.34, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_5994, new double[]                {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_6000, new double[]                {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF23976, new double[]      {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2400, new double[]       {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF25, new double[]         {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2997, new double[]       {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF3000, new double[]       {-9.86, 0, 9.86, 0}},
            };

            // in microseconds
            private Dictionary<eFrameVideoMode, double[]> ipTimingWindow_OldFrames = new Dictionary<eFrameVideoMode, double[]>()
            {
                { eFrameVideoMode.FV2_SD525I_2997, new double[]                   {-63.56, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD525I_Highmark, new double[]               {-63.56, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD625I_25, new double[]                     {-64, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD625I_Highmark, new double[]               {-64, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_5994, new double[]                   {-22.24, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_6000, new double[]                   {-22.24, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_50, new double[]                     {-26.67, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080I_2997, new double[]                  {-29.66, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080I_3000, new double[]                  {-29.66, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080I_25, new double[]                    {-35.56, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_23976, new double[]                {-37.04, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2400, new double[]                 {-37.04, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2500, new double[]                 {-35.56, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2997, new double[]                 {-29.66, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_3000, new double[]                 {-29.66, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_5994, new double[]                  {-14.83, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_6000, new double[]                  {-14.83, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_50, new double[]                    {-17.78, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_5994, new double[]    {-29.66, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_6000, new double[]    {-29.66, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_50, new double[]      {-35.56, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_50, new double[]                  {-17.78, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_5994, new double[]                {-14.83, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_6000, new double[]                {-14.83, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_50, new double[]                  {-17.78, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_5994, new double[]                {-14.83, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_6000, new double[]                {-14.83, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF23976, new double[]      {-37.04, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2400, new double[]       {-37.04, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF25, new double[]         {-35.56, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2997, new double[]       {-29.66, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF3000, new double[]       {-29.66, 0, 0, 0}},
            };


            /// <summary>
            /// Values are in microseconds and lines. Unlike the older-frame table, this one also
            /// covers the SMPTE 2081/2108 and 2160p modes.
            /// </summary>
            private Dictionary<eFrameVideoMode, double[]> sdiTimingWindowDict_NewerFrames = new Dictionary<eFrameVideoMode, double[]>()
            {
                { eFrameVideoMode.FV2_SD525I_2997, new double[]                   {-8.69, 0, 8.69, 0}},
                { eFrameVideoMode.FV2_SD525I_Highmark, new double[]               {-8.69, 0, 8.69, 0}},
                { eFrameVideoMode.FV2_SD625I_25, new double[]                     {-8.88, 0, 8.88, 0}},
                { eFrameVideoMode.FV2_SD625I_Highmark, new double[]               {-8.88, 0, 8.88, 0}},
                { eFrameVideoMode.FV2_HD720P_5994, new double[]                   {-2.02, 0, 2.02, 0}},
                { eFrameVideoMode.FV2_HD720P_6000, new double[]                   {-2.02, 0, 2.02, 0}},
                { eFrameVideoMode.FV2_HD720P_50, new double[]                     {-4.23, 0, 4.23, 0}},
                { eFrameVideoMode.FV2_HD1080I_2997, new double[]                  {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_HD1080I_3000, new double[]                  {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_HD1080I_25, new double[]                    {-8.68, 0, 8.68, 0}},
                { eFrameVideoMode.FV2_HD1080SF_23976, new double[]                {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2400, new double[]                 {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2500, new double[]                 {-8.68, 0, 8.68, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2997, new double[]                 {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_HD1080SF_3000, new double[]                 {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_HD1080P_5994, new double[]                  {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_HD1080P_6000, new double[]                  {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_HD1080P_50, new double[]                    {-4.34, 0, 4.34, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_5994, new double[]    {-9.44, 0, 9.44, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_6000, new double[]    {-9.44, 0, 9.44, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_50, new double[]      {-12.39, 0, 12.39, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_50, new double[]                  {-4.34, 0, 4.34, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_5994, new double[]                {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_6000, new double[]                {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_50, new double[]                  {-4.34, 0, 4.34, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_5994, new double[]                {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_6000, new double[]                {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF23976, new double[]           {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2400, new double[]            {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF25, new double[]              {-8.68, 0, 8.68, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2997, new double[]            {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF3000, new double[]            {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF23976, new double[]          {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF2400, new double[]           {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF25, new double[]             {-8.68, 0, 8.68, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF2997, new double[]           {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF3000, new double[]           {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_50, new double[]          {-4.34, 0, 4.34, 0}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_5994, new double[]        {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_6000, new double[]        {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF23976, new double[]      {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2400, new double[]       {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF25, new double[]         {-8.68, 0, 8.68, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2997, new double[]       {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF3000, new double[]       {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_24, new double[]         {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_24, new double[]         {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2397, new double[]            {-8.68, 0, 8.68, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2400, new double[]            {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2500, new double[]            {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2997_50, new double[]         {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF3000_50, new double[]         {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_24, new double[]              {-8.68, 0, 8.68, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997, new double[]            {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000, new double[]            {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt2, new double[]    {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt2, new double[]    {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt1, new double[]    {-8.68, 0, 8.68, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt1, new double[]    {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50, new double[]         {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_50, new double[]              {-4.34, 0, 4.34, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994, new double[]            {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000, new double[]            {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_50_Alt1, new double[]    {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5394_11, new double[]         {-9.86, 0, 9.86, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_11, new double[]         {-8.68, 0, 8.68, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505, new double[]        {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_505, new double[]        {-5.73, 0, 5.73, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt2, new double[]   {-4.34, 0, 4.34, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_505_Alt2, new double[]   {-2.87, 0, 2.87, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt1, new double[]   {-2.87, 0, 2.87, 0}},
            };


            /// <summary>
            /// These rows open only on the negative side. The maximums are all 0, so a source is in
            /// the window from the minimum up to the reference point.
            /// </summary>
            private Dictionary<eFrameVideoMode, double[]> sdiWithAutoTimersTimingWindowDict = new Dictionary<eFrameVideoMode, double[]>()
            {
                { eFrameVideoMode.FV2_SD525I_2997, new double[]                   {-63.4, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD525I_Highmark, new double[]               {-63.4, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD625I_25, new double[]                     {-64, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD625I_Highmark, new double[]               {-64, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_5994, new double[]                   {-22.2, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_6000, new double[]                   {-22.2, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_50, new double[]                     {-26.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080I_2997, new double[]                  {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080I_3000, new double[]                  {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080I_25, new double[]                    {-35.5, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_23976, new double[]                {-37, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2400, new double[]                 {-37, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2500, new double[]                 {-35.5, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2997, new double[]                 {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_3000, new double[]                 {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_5994, new double[]                  {-14.8, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_6000, new double[]                  {-14.8, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_50, new double[]                    {-17.7, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_5994, new double[]    {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_6000, new double[]    {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_50, new double[]      {-35.5, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_50, new double[]                  {-17.7, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_5994, new double[]                {-14.8, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_6000, new double[]                {-14.8, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_50, new double[]                  {-17.7, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_5994, new double[]                {-14.8, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_6000, new double[]                {-14.8, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF23976, new double[]           {-37.1, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2400, new double[]            {-37, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF25, new double[]              {-35.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2997, new double[]            {-29.7, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF3000, new double[]            {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF23976, new double[]          {-18.5, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF2400, new double[]           {-18.5, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF25, new double[]             {-17.8, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF2997, new double[]           {-14.8, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF3000, new double[]           {-14.8, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_50, new double[]          {-8.9, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_5994, new double[]        {-7.4, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_6000, new double[]        {-7.4, -1, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF23976, new double[]      {-37, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2400, new double[]       {-37, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF25, new double[]         {-35.5, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2997, new double[]       {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF3000, new double[]       {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_24, new double[]         {-37, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_24, new double[]         {-37, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2397, new double[]            {-35.5, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2400, new double[]            {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2500, new double[]            {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2997_50, new double[]         {-37, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF3000_50, new double[]         {-37, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_24, new double[]              {-35.5, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997, new double[]            {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000, new double[]            {-29.6, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt2, new double[]    {-18.5, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt2, new double[]    {-18.5, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt1, new double[]    {-17.8, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt1, new double[]    {-14.8, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50, new double[]         {-14.8, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_50, new double[]              {-8.9, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994, new double[]            {-7.4, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000, new double[]            {-7.4, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_50_Alt1, new double[]    {-18.5, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5394_11, new double[]         {-18.5, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_11, new double[]         {-17.8, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505, new double[]        {-14.8, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_505, new double[]        {-14.8, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt2, new double[]   {-8.9, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_505_Alt2, new double[]   {-7.4, -1, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt1, new double[]   {-7.4, -1, 0, 0}},
            };

            /// <summary>
            /// All-zero rows mark modes where this IP format has no window, and they display as
            /// "N/A".
            /// </summary>
            private Dictionary<eFrameVideoMode, double[]> st202206TimingWindowDict = new Dictionary<eFrameVideoMode, double[]>()
            {
                { eFrameVideoMode.FV2_SD525I_2997, new double[]                   {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD525I_Highmark, new double[]               {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD625I_25, new double[]                     {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD625I_Highmark, new double[]               {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_5994, new double[]                   {-16, -21, -10, 0}},
                { eFrameVideoMode.FV2_HD720P_6000, new double[]                   {-16, -21, -10, 0}},
                { eFrameVideoMode.FV2_HD720P_50, new double[]                     {-7, -18, -14, 0}},
                { eFrameVideoMode.FV2_HD1080I_2997, new double[]                  {-7, -16, -8, 0}},
                { eFrameVideoMode.FV2_HD1080I_3000, new double[]                  {-7, -16, -8, 0}},
                { eFrameVideoMode.FV2_HD1080I_25, new double[]                    {-25, -13, -14, 0}},
                { eFrameVideoMode.FV2_HD1080SF_23976, new double[]                {-10, -13, -14, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2400, new double[]                 {-10, -13, -14, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2500, new double[]                 {-27, -13, -13, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2997, new double[]                 {-10, -16, -8, 0}},
                { eFrameVideoMode.FV2_HD1080SF_3000, new double[]                 {-10, -16, -8, 0}},
                { eFrameVideoMode.FV2_HD1080P_5994, new double[]                  {-1, -16, -7, 0}},
                { eFrameVideoMode.FV2_HD1080P_6000, new double[]                  {-1, -16, -7, 0}},
                { eFrameVideoMode.FV2_HD1080P_50, new double[]                    {-10, -13, -10, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_5994, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_6000, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_50, new double[]      {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_50, new double[]                  {-11, -13, -8, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_5994, new double[]                {-4, -16, -5, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_6000, new double[]                {-4, -16, -5, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_50, new double[]                  {-11, -13, -8, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_5994, new double[]                {-4, -16, -5, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_6000, new double[]                {-4, -16, -5, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF23976, new double[]           {-10, -13, -14, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2400, new double[]            {-10, -13, -14, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF25, new double[]              {-27, -13, -13, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2997, new double[]            {-10, -16, -8, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF3000, new double[]            {-10, -16, -8, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF23976, new double[]          {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF2400, new double[]           {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF25, new double[]             {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF2997, new double[]           {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF3000, new double[]           {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_50, new double[]          {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_5994, new double[]        {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_6000, new double[]        {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF23976, new double[]      {-10, -13, -14, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2400, new double[]       {-10, -13, -14, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF25, new double[]         {-27, -13, -13, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2997, new double[]       {-10, -16, -8, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF3000, new double[]       {-10, -16, -8, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_24, new double[]         {-10, -13, -14, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_24, new double[]         {-10, -13, -14, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2397, new double[]            {-27, -13, -13, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2400, new double[]            {-10, -16, -8, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2500, new double[]            {-10, -16, -8, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2997_50, new double[]         {-10, -13, -14, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF3000_50, new double[]         {-10, -13, -14, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_24, new double[]              {-27, -13, -13, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997, new double[]            {-10, -16, -8, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000, new double[]            {-10, -16, -8, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt2, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt2, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt1, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt1, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_50, new double[]              {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994, new double[]            {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000, new double[]            {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_50_Alt1, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5394_11, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_11, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505, new double[]        {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_505, new double[]        {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt2, new double[]   {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_505_Alt2, new double[]   {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt1, new double[]   {0, 0, 0, 0}},
            };
      
            /// <summary>
            /// Used for IP inputs in ST 2110-20A or ST 2022-10A mode, in microseconds and lines.
            /// All-zero rows show "N/A". Several rows have both vertical bounds negative. For
            /// example, FV2_SMPTE21081080SF25 {-1, -11, -13, -1} displays as "-1 µSec, -11 lines
            /// &lt;=&gt; -13 µSec, -1 lines".
            /// </summary>
            private Dictionary<eFrameVideoMode, double[]> st211020TimingWindowDict = new Dictionary<eFrameVideoMode, double[]>()
            {
                { eFrameVideoMode.FV2_SD525I_2997, new double[]                   {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD525I_Highmark, new double[]               {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD625I_25, new double[]                     {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD625I_Highmark, new double[]               {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_5994, new double[]                   {-16, -24, -9, 0}},
                { eFrameVideoMode.FV2_HD720P_6000, new double[]                   {-16, -24, -9, 0}},
                { eFrameVideoMode.FV2_HD720P_50, new double[]                     {-20, -25, -14, 0}},
                { eFrameVideoMode.FV2_HD1080I_2997, new double[]                  {-15, -16, -4, 0}},
                { eFrameVideoMode.FV2_HD1080I_3000, new double[]                  {-15, -16, -4, 0}},
                { eFrameVideoMode.FV2_HD1080I_25, new double[]                    {-21, -16, -4, 0}},
                { eFrameVideoMode.FV2_HD1080SF_23976, new double[]                {-34, -16, -12, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2400, new double[]                 {-34, -16, -12, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2500, new double[]                 {-31, -16, -12, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2997, new double[]                 {-20, -16, -6, 0}},
                { eFrameVideoMode.FV2_HD1080SF_3000, new double[]                 {-20, -16, -6, 0}},
                { eFrameVideoMode.FV2_HD1080P_5994, new double[]                  {-5, -16, -4, 0}},
                { eFrameVideoMode.FV2_HD1080P_6000, new double[]                  {-5, -16, -4, 0}},
                { eFrameVideoMode.FV2_HD1080P_50, new double[]                    {-8, -16, -4, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_5994, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_6000, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_50, new double[]      {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_50, new double[]                  {-14, -16, -8, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_5994, new double[]                {-8, -16, -5, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_6000, new double[]                {-8, -16, -5, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_50, new double[]                  {-14, -16, -8, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_5994, new double[]                {-8, -16, -5, 0}},
                { eFrameVideoMode.FV2_HD1080P_A_6000, new double[]                {-8, -16, -5, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF23976, new double[]           {-34, -16, -12, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2400, new double[]            {-34, -16, -12, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF25, new double[]              {-31, -16, -12, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2997, new double[]            {-20, -16, -6, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF3000, new double[]            {-20, -16, -6, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF23976, new double[]          {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE21081080SF2400, new double[]           {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE21081080SF25, new double[]             {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE21081080SF2997, new double[]           {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE21081080SF3000, new double[]           {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_50, new double[]          {-7, -10, -1, -1}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_5994, new double[]        {0, -11, -2, -1}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_6000, new double[]        {0, -11, -2, -1}},
                { eFrameVideoMode.FV2_MediaExchange1080SF23976, new double[]      {-34, -16, -12, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2400, new double[]       {-34, -16, -12, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF25, new double[]         {-31, -16, -12, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2997, new double[]       {-20, -16, -6, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF3000, new double[]       {-20, -16, -6, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_24, new double[]         {-34, -16, -12, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_24, new double[]         {-34, -16, -12, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2397, new double[]            {-31, -16, -12, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2400, new double[]            {-20, -16, -6, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2500, new double[]            {-20, -16, -6, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2997_50, new double[]         {-34, -16, -12, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF3000_50, new double[]         {-34, -16, -12, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_24, new double[]              {-31, -16, -12, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997, new double[]            {-20, -16, -6, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000, new double[]            {-20, -16, -6, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt2, new double[]    {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt2, new double[]    {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt1, new double[]    {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt1, new double[]    {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50, new double[]         {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_50, new double[]              {-7, -10, -1, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994, new double[]            {0, -11, -2, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000, new double[]            {0, -11, -2, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_50_Alt1, new double[]    {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5394_11, new double[]         {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_11, new double[]         {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505, new double[]        {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_505, new double[]        {-1, -11, -13, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt2, new double[]   {-7, -10, -1, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_505_Alt2, new double[]   {0, -11, -2, -1}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt1, new double[]   {0, -11, -2, -1}},
            };

            /// <summary>
            /// Used for IP inputs in ST 2022-06A mode. Most rows are all-zero and show "N/A".
            /// Windows are defined only for the HD1080P keys, the SMPTE2108_HD1080P keys and some
            /// SMPTE2082160P keys. For example, FV2_HD1080P_50 {-4, -15, -8, -2} displays as "-4
            /// µSec, -15 lines &lt;=&gt; -8 µSec, -2 lines".
            /// </summary>
            private Dictionary<eFrameVideoMode, double[]> ticoSt202206TimingWindowDict = new Dictionary<eFrameVideoMode, double[]>()
            {
                { eFrameVideoMode.FV2_SD525I_2997, new double[]                   {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD525I_Highmark, new double[]               {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD625I_25, new double[]                     {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SD625I_Highmark, new double[]               {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_5994, new double[]                   {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_6000, new double[]                   {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD720P_50, new double[]                     {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080I_2997, new double[]                  {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080I_3000, new double[]                  {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080I_25, new double[]                    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_23976, new double[]                {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2400, new double[]                 {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2500, new double[]                 {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_2997, new double[]                 {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080SF_3000, new double[]                 {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_5994, new double[]                  {-12, -18, -4, -2}},
                { eFrameVideoMode.FV2_HD1080P_6000, new double[]                  {-4, -18, -4, -2}},
                { eFrameVideoMode.FV2_HD1080P_50, new double[]                    {-4, -15, -8, -2}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_5994, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_6000, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_DirectConvert_HD1080P_50, new double[]      {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_HD1080P_B_50, new double[]                  {-12, -15, -8, -2}},
                { eFrameVideoMode.FV2_HD1080P_B_5994, new double[]                {-4, -18, -4, -2}},
                { eFrameVideoMode.FV2_HD1080P_B_6000, new double[]                {-4, -18, -4, -2}},
                { eFrameVideoMode.FV2_HD1080P_A_50, new double[]                  {-12, -15, -8, -2}},
                { eFrameVideoMode.FV2_HD1080P_A_5994, new double[]                {-4, -18, -4, -2}},
                { eFrameVideoMode.FV2_HD1080P_A_6000, new double[]                {-4, -18, -4, -2}},
                { eFrameVideoMode.FV2_SMPTE2081080SF23976, new double[]           {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2400, new double[]            {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF25, new double[]              {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2997, new double[]            {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF3000, new double[]            {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF23976, new double[]          {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF2400, new double[]           {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF25, new double[]             {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF2997, new double[]           {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE21081080SF3000, new double[]           {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_50, new double[]          {-12, -18, -4, -2}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_5994, new double[]        {-4, -18, -4, -2}},
                { eFrameVideoMode.FV2_SMPTE2108_HD1080P_6000, new double[]        {-4, -15, -8, -2}},
                { eFrameVideoMode.FV2_MediaExchange1080SF23976, new double[]      {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2400, new double[]       {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF25, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF2997, new double[]       {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_MediaExchange1080SF3000, new double[]       {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_24, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_24, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2397, new double[]            {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2400, new double[]            {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2500, new double[]            {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF2997_50, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2081080SF3000_50, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_24, new double[]              {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997, new double[]            {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000, new double[]            {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt2, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt2, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt1, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt1, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_3000_50, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_50, new double[]              {-12, -18, -4, -2}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994, new double[]            {-4, -18, -4, -2}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000, new double[]            {-4, -15, -8, -2}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_50_Alt1, new double[]    {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5394_11, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_11, new double[]         {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505, new double[]        {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_505, new double[]        {0, 0, 0, 0}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt2, new double[]   {-12, -18, -4, -2}},
                { eFrameVideoMode.FV2_SMPTE2082160P_6000_505_Alt2, new double[]   {-4, -18, -4, -2}},
                { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt1, new double[]   {-4, -15, -8, -2}},
            };
            #endregion

            #region Public Properties

            #region TimingAnalyzer Properties

            /// <summary>
            /// Format of incoming timing source A
            /// </summary>
            public string TimingAnalyzerFormatA
            {
                get
                {
                    return timingAnalyzerFormatA;
                }
                set
                {
                    if (timingAnalyzerFormatA != value)
                    {
                        timingAnalyzerFormatA = value;
                        OnPropertyChanged("TimingAnalyzerFormatA");
                    }
                }
            }
            private string timingAnalyzerFormatA;

            /// <summary>
            /// Horizontal offset of incoming timing source A
            /// </summary>
            public string TimingAnalyzerHorizA
            {
                get
                {
                    // The " µSec" suffix is added only when the property is read. The field keeps
                    // the bare text from the analyzer string, which CheckHorizVertHelper parses as
                    // a number. A null field reads as just " µSec".
                    return timingAnalyzerHorizA + " µSec";
                }
                set
                {
                    if (timingAnalyzerHorizA != value)
                    {
                        timingAnalyzerHorizA = value;
                        OnPropertyChanged("TimingAnalyzerHorizA");
                    }
                }
            }
            private string timingAnalyzerHorizA;

            /// <summary>
            /// Vertical offset of incoming timing source A
            /// </summary>
            public string TimingAnalyzerVertA
            {
                get
                {
                    // The same applies here: the " lines" suffix is added only for display, and
                    // the field holds the bare value.
                    return timingAnalyzerVertA + " lines";
                }
                set
                {
                    if (timingAnalyzerVertA != value)
                    {
                        timingAnalyzerVertA = value;
                        OnPropertyChanged("TimingAnalyzerVertA");
                    }
                }
            }
            private string timingAnalyzerVertA;

            /// <summary>
            /// Format of incoming timing source B
            /// </summary>
            public string TimingAnalyzerFormatB
            {
                get
                {
                    return timingAnalyzerFormatB;
                }
                set
                {
                    if (timingAnalyzerFormatB != value)
                    {
                        timingAnalyzerFormatB = value;
                        OnPropertyChanged("TimingAnalyzerFormatB");
                    }
                }
            }
            private string timingAnalyzerFormatB;

            /// <summary>
            /// Horizontal offset of incoming timing source B
            /// </summary>
            public string TimingAnalyzerHorizB
            {
                get
                {
                    // Same display-only suffix as source A. An empty field from a three-field
                    // analyzer string reads as " µSec".
                    return timingAnalyzerHorizB + " µSec";
                }
                set
                {
                    if (timingAnalyzerHorizB != value)
                    {
                        timingAnalyzerHorizB = value;
                        OnPropertyChanged("TimingAnalyzerHorizB");
                    }
                }
            }
            private string timingAnalyzerHorizB;

            /// <summary>
            /// Vertical offset of incoming timing source B
            /// </summary>
            public string TimingAnalyzerVertB
            {
                get
                {
                    // Display-only suffix, as for source A.
                    return timingAnalyzerVertB + " lines";
                }
                set
                {
                    if (timingAnalyzerVertB != value)
                    {
                        timingAnalyzerVertB = value;
                        OnPropertyChanged("TimingAnalyzerVertB");
                    }
                }
            }
            private string timingAnalyzerVertB;

            /// <summary>
            /// Left indicator: red when the offset is below the window, otherwise grey. It starts
            /// grey, and is later set by a queued CheckHorizVertHelper update or by
            /// NoBoardPresentHorizVert.
            /// </summary>
            public SolidColorBrush LeftHorizVert
            {
                get
                {
                    return leftHorizVert;
                }
                set
                {
                    if (leftHorizVert != value)
                    {
                        leftHorizVert = value;
                        OnPropertyChanged("LeftHorizVert");
                    }
                }
            }
            private SolidColorBrush leftHorizVert = new SolidColorBrush(Colors.Gray);

            /// <summary>
            /// Centre indicator: green when the offset is inside the window or the input is in
            /// MatchSync, otherwise grey.
            /// </summary>
            public SolidColorBrush CenterHorizVert
            {
                get
                {
                    return centerHorizVert;
                }
                set
                {
                    if (centerHorizVert != value)
                    {
                        centerHorizVert = value;
                        OnPropertyChanged("CenterHorizVert");
                    }
                }
            }
            private SolidColorBrush centerHorizVert = new SolidColorBrush(Colors.Gray);

            /// <summary>
            /// Right indicator: red when the offset is above the window, otherwise grey.
            /// </summary>
            public SolidColorBrush RightHorizVert
            {
                get
                {
                    return rightHorizVert;
                }
                set
                {
                    if (rightHorizVert != value)
                    {
                        rightHorizVert = value;
                        OnPropertyChanged("RightHorizVert");
                    }
                }
            }
            private SolidColorBrush rightHorizVert = new SolidColorBrush(Colors.Gray);

            /// <summary>
            /// The Visibility of source B in the timing analyzer
            /// </summary>
            public Visibility TimingAnalyzerBVisible
            {
                get
                {
                    return timingAnalyzerBVisible;
                }
                set
                {
                    if (timingAnalyzerBVisible != value)
                    {
                        timingAnalyzerBVisible = value;
                        OnPropertyChanged("TimingAnalyzerBVisible");
                    }
                }
            }
            /// <summary>
            /// Starts visible. SourceParamModel shows it only for IP boards on frames other than
            /// Enchilada and Schooner, and hides it for the other recognised cases.
            /// </summary>
            private Visibility timingAnalyzerBVisible = Visibility.Visible;

            /// <summary>
            /// This is label text that denotes timing source A in the timing analyzer
            /// </summary>
            public string TimingAnalyzerTypeA
            {
                get
                {
                    return timingAnalyzerTypeA;
                }
                set
                {
                    if (timingAnalyzerTypeA != value)
                    {
                        timingAnalyzerTypeA = value;
                        OnPropertyChanged("TimingAnalyzerTypeA");
                    }
                }
            }
            /// <summary>
            /// Placeholder labels, kept until SourceParamModel sets "SDI A", or "IP A" and "IP B".
            /// </summary>
            private string timingAnalyzerTypeA = "A";

            /// <summary>
            /// This is label text that denotes timing source B in the timing analyzer
            /// </summary>
            public string TimingAnalyzerTypeB
            {
                get
                {
                    return timingAnalyzerTypeB;
                }
                set
                {
                    if (timingAnalyzerTypeB != value)
                    {
                        timingAnalyzerTypeB = value;
                        OnPropertyChanged("TimingAnalyzerTypeB");
                    }
                }
            }
            private string timingAnalyzerTypeB = "B";

            /// <summary>
            /// contents to display if the board is not present in the selected slot.
            /// </summary>
            public string NoBoardPresentText
            {
                get
                {
                    return noBoardPresentText;
                }
                set
                {
                    if (noBoardPresentText != value)
                    {
                        noBoardPresentText = value;
                        OnPropertyChanged("NoBoardPresentText");
                    }
                }
            }
            /// <summary>
            /// Starts as "No Board Present". SourceParamModel clears it for recognised sources and
            /// restores it for unrecognised board types.
            /// </summary>
            private string noBoardPresentText = noboardPresent;

            /// <summary>
            /// 94 for one analyzer row, 165 when row B is also shown; it starts at 165.
            /// </summary>
            public int TimingAnalyzerHeight
            {
                get
                {
                    return timingAnalyzerHeight;
                }
                set
                {
                    if (timingAnalyzerHeight != value)
                    {
                        timingAnalyzerHeight = value;
                        OnPropertyChanged("TimingAnalyzerHeight");
                    }
                }
            }
            private int timingAnalyzerHeight = 165;
            public Visibility DisplayTimingAnalzyerStats
            {
                get
                {
                    return displayTimingAnalzyerStats;
                }
                set
                {
                    if (displayTimingAnalzyerStats != value)
                    {
                        displayTimingAnalzyerStats = value;
                        OnPropertyChanged("DisplayTimingAnalzyerStats");
                    }
                }
            }
            /// <summary>
            /// Starts collapsed. SourceParamModel makes it visible for fixed inputs, media ports
            /// and recognised board types, and collapses it again for unrecognised ones.
            /// </summary>
            private Visibility displayTimingAnalzyerStats = Visibility.Collapsed;

            #endregion

            #region Timing Window

            /// <summary>
            /// The allowed amount of horizontal and vertical jitters.
            /// </summary>
            public string TimingWindow
            {
                get
                {
                    return timingWindow;
                }
                set
                {
                    if (timingWindow != value)
                    {
                        timingWindow = value;
                        OnPropertyChanged("TimingWindow");
                    }
                }
            }
            /// <summary>
            /// Multi-line text built by UpdateTimingWindow: a table label, then the
            /// GetTimingWindowStr result. It is "" when no table applies.
            /// </summary>
            private string timingWindow;

            /// <summary>
            /// IP B FOM Row Display.
            /// </summary>
            public string TimingWindowFOM
            {
                get
                {
                    return timingWindowFOM;
                }
                set
                {
                    if (timingWindowFOM != value)
                    {
                        timingWindowFOM = value;
                        OnPropertyChanged("TimingWindowFOM");
                    }
                }
            }
            /// <summary>
            /// Holds the frame mode's display name from TextDicFrameFormatStr.
            /// </summary>
            private string timingWindowFOM;

            /// <summary>
            /// FOM Source A color indicator.
            /// </summary>
            public Brush TimingWindowColorA
            {
                get
                {
                    return timingWindowColorA;
                }
                set
                {
                    if (timingWindowColorA != value)
                    {
                        timingWindowColorA = value;
                        OnPropertyChanged("TimingWindowColorA");
                    }
                }
            }
            /// <summary>
            /// Starts white. UpdateStreamFormatColor switches it between the shared static white
            /// and red brushes.
            /// </summary>
            private Brush timingWindowColorA = TimingWindowPanel.white;
        
            /// <summary>
            /// FOM Source B color indicator.
            /// </summary>
            public Brush TimingWindowColorB
            {
                get
                {
                    return timingWindowColorB;
                }
                set
                {
                    if (timingWindowColorB != value)
                    {
                        timingWindowColorB = value;
                        OnPropertyChanged("TimingWindowColorB");
                    }
                }
            }
            private Brush timingWindowColorB = TimingWindowPanel.white;
            #endregion
            #endregion

            /// <summary>
            /// Dark grey for unlit indicators, converted from ARGB hex text. The three brushes are
            /// created once per panel and reused by every check.
            /// </summary>
            private SolidColorBrush greyColor = (SolidColorBrush)new BrushConverter().ConvertFrom(@"#FF494949");
            private SolidColorBrush redColor = new SolidColorBrush(Colors.Red);
            private SolidColorBrush greenColor = new SolidColorBrush(Colors.Green);

            /// <summary>
            /// These four fields are filled by SourceParamModel before it calls Update. Until then
            /// they hold NotPresent, false and zero.
            /// </summary>
            private ePhysicalResourceState boardType = ePhysicalResourceState.NotPresent;
            private bool isMediaPort = false;
            private int boardNumber = 0;
            private int selectedSource = 0;

            /// <summary>
            /// These boundaries are zero-based system input numbers of the four converter boards,
            /// eight inputs each. They are used only by the gearbox ID mapping.
            /// </summary>
            private int num16x8Boards = 10;
            private int startIndexConvBoard1Mustang = 160;
            private int startIndexConvBoard2Mustang = 168;
            private int startIndexConvBoard3Mustang = 176;
            private int startIndexConvBoard4Mustang = 184;
            private int startIndexConvBoard1Salsa = 160;
            private int startIndexConvBoard2Salsa = 168;
            private int startIndexConvBoard3Salsa = 176;
            private int startIndexConvBoard4Salsa = 184;
            private int startIndexConvBoard1Slap = 0;
            private int startIndexConvBoard2Slap = 8;
            private int startIndexConvBoard3Slap = 16;
            private int startIndexConvBoard4Slap = 24;

            /// <summary>
            /// Changes only when SourceParamModel reads a status entry. A source whose board index
            /// is past the list keeps the previous type.
            /// </summary>
            public ePhysicalResourceState BoardType
            {
                get
                {
                    return boardType;
                }
                set
                {
                    if (boardType != value)
                    {
                        boardType = value;
                        OnPropertyChanged("BoardType");
                    }
                }
            }
         
            /// <summary>
            /// True only for media port sources on frames other than Enchilada and Schooner. It
            /// selects the media port labels in UpdateTimingWindow.
            /// </summary>
            public bool IsMediaPort
            {
                get
                {
                    return isMediaPort;
                }
                set
                {
                    if (isMediaPort != value)
                    {
                        isMediaPort = value;
                        OnPropertyChanged("IsMediaPort");
                    }
                }
            }

            /// <summary>
            /// Index into the status list of the selected source's board. On Mustang and Salsa, 8x4
            /// boards are shifted past the 16x8 boards, and media ports count from 0.
            /// </summary>
            public int BoardNumber
            {
                get
                {
                    return boardNumber;
                }
                set
                {
                    if (boardNumber != value)
                    {
                        boardNumber = value;
                        OnPropertyChanged("BoardNumber");
                    }
                }
            }

            /// <summary>
            /// Zero-based input number, the one-based source minus 1. It indexes the IP config
            /// lists and feeds the converter and gearbox mappings.
            /// </summary>
            public int SelectedSource
            {
                get
                {
                    return selectedSource;
                }
                set
                {
                    if (selectedSource != value)
                    {
                        selectedSource = value;
                        OnPropertyChanged("SelectedSource");
                    }
                }
            }

            #region constructor
            /// <summary>
            /// Small Salsa frames have 4 boards of 16x8 instead of 10. The value is used as the
            /// boundary between the 16x8 and 8x4 IP input lists.
            /// </summary>
            public TimingWindowPanel(TimingVM parent)
            {
                // parent is needed before the size check below reads IsSalsa.
                this.parent = parent;

                if (parent.IsSalsa && (!Devices.Frame.Instance.IsSystemModelLarge))
                {
                    num16x8Boards = 4;
                }
                // Display names used both for the FOM row and for exact comparison with the
                // analyzer's format text. A name that differs by even a space turns the format
                // label red.
                TextDicFrameFormatStr = new Dictionary<eFrameVideoMode, string>()
                {
                    { eFrameVideoMode.FV2_SD525I_2997, "525i 29.97Hz"},
                    { eFrameVideoMode.FV2_SD525I_Highmark, "525i 29.97Hz"},
                    { eFrameVideoMode.FV2_SD625I_25, "625i 25Hz"},
                    { eFrameVideoMode.FV2_SD625I_Highmark, "625i 25Hz"},
                    { eFrameVideoMode.FV2_HD720P_5994, "720p 59.94Hz"},
                    { eFrameVideoMode.FV2_HD720P_6000, "720p 60Hz"},
                    { eFrameVideoMode.FV2_HD720P_50, "720p 50Hz"},
                    { eFrameVideoMode.FV2_HD1080I_2997, "1080i 29.97Hz"},
                    { eFrameVideoMode.FV2_HD1080I_3000, "1080i 30Hz"},
                    { eFrameVideoMode.FV2_HD1080I_25, "1080i 25Hz"},
                    { eFrameVideoMode.FV2_HD1080SF_23976, "1080sf 23.98Hz"},
                    { eFrameVideoMode.FV2_HD1080SF_2400, "1080sf 24Hz"},
                    { eFrameVideoMode.FV2_HD1080SF_2500, "1080sf 25Hz"},
                    { eFrameVideoMode.FV2_HD1080SF_2997, "1080sf 29.97Hz"},
                    { eFrameVideoMode.FV2_HD1080SF_3000, "1080sf 30Hz"},
                    { eFrameVideoMode.FV2_HD1080P_5994, "1080p-A 59.94Hz"},
                    { eFrameVideoMode.FV2_HD1080P_6000, "1080p-A 60Hz"},
                    { eFrameVideoMode.FV2_HD1080P_50, "1080p-A 50Hz"},
                    { eFrameVideoMode.FV2_DirectConvert_HD1080P_5994, "1080p-B 59.94Hz"},
                    { eFrameVideoMode.FV2_DirectConvert_HD1080P_6000, "1080p-B 60Hz"},
                    { eFrameVideoMode.FV2_DirectConvert_HD1080P_50, "1080p-B 50Hz"},
                    { eFrameVideoMode.FV2_HD1080P_B_50, "1080p-A 50Hz"},
                    { eFrameVideoMode.FV2_HD1080P_B_5994, "1080p-A 59.94Hz"},
                    { eFrameVideoMode.FV2_HD1080P_B_6000, "1080p-A 60Hz"},
                    { eFrameVideoMode.FV2_HD1080P_A_50, "1080p-A 50Hz"},
                    { eFrameVideoMode.FV2_HD1080P_A_5994, "1080p-A 59.94Hz"},
                    { eFrameVideoMode.FV2_HD1080P_A_6000, "1080p-A 60Hz"},
                    { eFrameVideoMode.FV2_SMPTE2081080SF23976, "1080p 23.98Hz"},
                    { eFrameVideoMode.FV2_SMPTE2081080SF2400, "1080p 24Hz"},
                    { eFrameVideoMode.FV2_SMPTE2081080SF25, "1080p 25Hz"},
                    { eFrameVideoMode.FV2_SMPTE2081080SF2997, "1080p 29.97Hz"},
                    { eFrameVideoMode.FV2_SMPTE2081080SF3000, "1080p 30Hz"},
                    { eFrameVideoMode.FV2_SMPTE21081080SF23976, "2160p 23.98Hz"},
                    { eFrameVideoMode.FV2_SMPTE21081080SF2400, "2160p 24Hz"},
                    { eFrameVideoMode.FV2_SMPTE21081080SF25, "2160p 25Hz"},
                    { eFrameVideoMode.FV2_SMPTE21081080SF2997, "2160p 29.97Hz"},
                    { eFrameVideoMode.FV2_SMPTE21081080SF3000, "2160p 30Hz"},
                    { eFrameVideoMode.FV2_SMPTE2108_HD1080P_50, "2160p 50Hz"},
                    { eFrameVideoMode.FV2_SMPTE2108_HD1080P_5994, "2160p 59.94Hz"},
                    { eFrameVideoMode.FV2_SMPTE2108_HD1080P_6000, "2160p 60Hz"},
                    { eFrameVideoMode.FV2_MediaExchange1080SF23976, "1080sf 23.98Hz"},
                    { eFrameVideoMode.FV2_MediaExchange1080SF2400, "1080sf 24Hz"},
                    { eFrameVideoMode.FV2_MediaExchange1080SF25, "1080sf 25Hz"},
                    { eFrameVideoMode.FV2_MediaExchange1080SF2997, "1080sf 29.97Hz"},
                    { eFrameVideoMode.FV2_MediaExchange1080SF3000, "1080sf 30Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_5994_24, "1080p 23.98Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_6000_24, "1080p 24Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_2397, "1080p 25Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_2400, "1080p 29.97Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_2500, "1080p 30Hz"},
                    { eFrameVideoMode.FV2_SMPTE2081080SF2997_50, "1080p 23.98Hz"},
                    { eFrameVideoMode.FV2_SMPTE2081080SF3000_50, "1080p 24Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_24, "1080p 25Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_2997, "1080p 29.97Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_3000, "1080p 30Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt2, "2160p 23.98Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt2, "2160p 24Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_2997_50_Alt1, "2160p 25Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_3000_50_Alt1, "2160p 29.97Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_3000_50, "2160p 30Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_50, "2160p 50Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_5994, "2160p 59.94Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_6000, "2160p 60Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_6000_50_Alt1, "2160p 23.98Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_5394_11, "2160p 24Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_6000_11, "2160p 25Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_5994_505, "2160p 29.97Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_6000_505, "2160p 30Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt2, "2160p 50Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_6000_505_Alt2, "2160p 59.94Hz"},
                    { eFrameVideoMode.FV2_SMPTE2082160P_5994_505_Alt1, "2160p 60Hz"}
                };
            }
            #endregion

            #region Private Method
            /// <summary>
            /// Format the double[] argument and return a corresponding string value.
            /// </summary>
            /// <param name="timingWindow">A double[] value(minHoriz, minVert, maxHoriz, maxVert)</param>
            /// <returns>A formatted string that represents the timing window.</returns>
            private string GetTimingWindowStr(double[] timingWindow)
            {
                // Turns {minHoriz, minVert, maxHoriz, maxVert} into "min µSec, min lines <=> max
                // µSec, max lines". For example, {-5.73, 0, 5.73, 0} becomes "-5.73 µSec, 0 lines
                // <=> +5.73 µSec, 0 lines".
                string result = "";
                // An all-zero row marks a format with no defined window and is shown as "N/A".
                if ((timingWindow[0] == 0) && (timingWindow[2] == 0) && (timingWindow[1] == 0) && (timingWindow[3] == 0))
                    return "N/A";
                // The array is read by index, so a row with fewer than four values lands in the
                // catch. In that case an empty string is returned after logging.
                try
                {
                    // The invariant culture keeps a dot as the decimal separator, whatever the
                    // operator's locale.
                    string minHoriz = timingWindow[(int)HorizVertValues.minHoriz].ToString(CultureInfo.InvariantCulture);
                    string maxHoriz = timingWindow[(int)HorizVertValues.maxHoriz].ToString(CultureInfo.InvariantCulture);
                    string minVert = timingWindow[(int)HorizVertValues.minVert].ToString(CultureInfo.InvariantCulture);
                    string maxVert = timingWindow[(int)HorizVertValues.maxVert].ToString(CultureInfo.InvariantCulture);
                    // Only positive values get an explicit "+". Negative values already carry "-",
                    // and zero stays bare.
                    if (timingWindow[(int)HorizVertValues.minHoriz] > 0)
                        minHoriz = string.Format("+{0}", minHoriz);
                    if (timingWindow[(int)HorizVertValues.maxHoriz] > 0)
                        maxHoriz = string.Format("+{0}", maxHoriz);
                    if (timingWindow[(int)HorizVertValues.minVert] > 0)
                        minVert = string.Format("+{0}", minVert);
                    if (timingWindow[(int)HorizVertValues.maxVert] > 0)
                        maxVert = string.Format("+{0}", maxVert);
                    // Each side pairs horizontal with vertical. For example, {-12, -18, -4, -2}
                    // becomes "-12 µSec, -18 lines <=> -4 µSec, -2 lines".
                    result = string.Format("{0} µSec, {1} lines <=> {2} µSec, {3} lines", minHoriz, minVert, maxHoriz, maxVert);

                }
                catch (Exception e)
                {
                    // The exception is logged, not rethrown, so the caller still writes its label,
                    // followed by an empty window.
                    LogManager.LogException("Unable to convert Timing Window double[] to a string!", e);
                }

                return result;
            }
            #endregion

            #region Public Methods
            /// <summary>
            /// The analyzer string is parsed only when the frame has sent one. Otherwise the
            /// previous analyzer fields stay, and only the window and colours are recomputed.
            /// </summary>
            public void Update()
            {
                if (SystemResources.Frame.SystemSwitcher.DiagnosticTimingAnalyzer.Property != null)
                {
                    ParseTimingAnalyzerString();
                }
                // Runs even without analyzer data, so the window text and colours still follow
                // frame mode and source changes.
                UpdateTimingWindow();
            }
            #endregion

            #region Private Methods
            /// <summary>
            /// returns the values from the timing analyzer parameter and updates the 
            /// eFrameVideoMode timing anaylzer string based on the split of the parameter.
            /// </summary>

            private void ParseTimingAnalyzerString()
            {
                // parameter exists so get the split
                int i = Convert.ToInt16(SystemResources.Frame.SystemConfig.AnalyzerSourceInputNumber.Property);
                // The frame sends comma-separated fields: format, horizontal offset and vertical
                // offset for source A, followed by the same three for source B when there is one.
                string TAString = SystemResources.Frame.SystemSwitcher.DiagnosticTimingAnalyzer.Property.ToString();
                // Split keeps empty fields, so "a,,b" still gives three parts, and the parts are
                // not trimmed.
                string[] TAParam = TAString.Split(',');
                // For example, "1080i 29.97Hz,-0.5,0,1080i 29.97Hz,-0.4,0" fills both rows. Any
                // count other than 6 or 3 falls through to the error text.
                if (TAParam.Length == 6)
                {
                    TimingAnalyzerFormatA = TAParam[0];
                    TimingAnalyzerHorizA = TAParam[1];
                    TimingAnalyzerVertA = TAParam[2];
                    TimingAnalyzerFormatB = TAParam[3];
                    TimingAnalyzerHorizB = TAParam[4];
                    TimingAnalyzerVertB = TAParam[5];
                }
                else if (TAParam.Length == 3)
                {
                    // Three fields mean a single source. The B fields are emptied, so their
                    // getters show only the units.
                    TimingAnalyzerFormatA = TAParam[0];
                    TimingAnalyzerHorizA = TAParam[1];
                    TimingAnalyzerVertA = TAParam[2];
                    TimingAnalyzerFormatB = "";
                    TimingAnalyzerHorizB = "";
                    TimingAnalyzerVertB = "";
                }
                else
                {
                    // The received parameter does not have the expected number of fields
                    TimingAnalyzerFormatA = "Invalid Format";
                    // Together, the two A fields read "Invalid Format" and "Sent by Frame".
                    // CheckHorizVertHelper recognises the "Invalid Format" text and does not try
                    // to parse the offsets.
                    TimingAnalyzerHorizA = "Sent by Frame";
                    TimingAnalyzerVertA = "";
                    TimingAnalyzerFormatB = "";
                    TimingAnalyzerHorizB = "";
                    TimingAnalyzerVertB = "";
                }
            }

            /// <summary>
            /// Classifies the measured vertical/horizontal offset of source A against one row of
            /// the given table. Each row holds {minHoriz, minVert, maxHoriz, maxVert} in the
            /// HorizVertValues order. The verdict then drives which of the three indicator brushes
            /// is lit.
            /// </summary>
            private void CheckHorizVertHelper(Dictionary<eFrameVideoMode, double[]> timingWindowDic, bool isIP, bool isMatchSync)
            {
                IsValidVertHoriz currentVal = IsValidVertHoriz.invalidFormat;
                // Classification runs only when source A carries a real format. The two literal
                // placeholders "Invalid Format" and "Not Present" are excluded. With nothing to
                // classify, currentVal stays invalidFormat and all three indicators go grey.
                if (((timingAnalyzerVertA != null) && (timingAnalyzerHorizB != null)) &&
                    ((timingAnalyzerFormatA != null) && (timingAnalyzerFormatA.CompareTo("Invalid Format") != 0) && (timingAnalyzerFormatA.CompareTo("Not Present") != 0)))
                {
                    // Any other text must parse as a number here and at curHoriz below. Only the
                    // two placeholders are filtered out beforehand.
                    double curVert = Convert.ToDouble(timingAnalyzerVertA, CultureInfo.InvariantCulture);
                    // Starts from the page's frame mode, which UpdateFrameOperateMode may already
                    // have mapped from a 1080p A variant to the plain key.
                    eFrameVideoMode selectedVideoFormat = parent.SelectedFrameMode;
                    // On Slapshot and Mustang, a 2160p source is judged against the 2160p rows
                    // selected from the analyzer's own format text rather than the frame mode.
                    // "50" is tested before "59", and anything else is treated as 60 Hz. The same
                    // override appears in UpdateTimingWindow and must match it.
                    if (parent.IsSlapshotOrMustang)
                    {

                        if (timingAnalyzerFormatA.Contains("2160p"))
                        {
                            if (timingAnalyzerFormatA.Contains("50"))
                            {
                                selectedVideoFormat = eFrameVideoMode.FV2_SMPTE2108_HD1080P_50;
                            }
                            else if (timingAnalyzerFormatA.Contains("59"))
                            {
                                selectedVideoFormat = eFrameVideoMode.FV2_SMPTE2108_HD1080P_5994;
                            }
                            else
                            {
                                selectedVideoFormat = eFrameVideoMode.FV2_SMPTE2108_HD1080P_6000;
                            }
                        }
                    }
                    double[] timingWindowArr;
                    // A frame mode missing from the table is logged and returns before the
                    // dispatcher call. The indicator brushes therefore keep their previous
                    // colours.
                    if (timingWindowDic.ContainsKey(selectedVideoFormat))
                        timingWindowArr = timingWindowDic[selectedVideoFormat];
                    else
                    {
                        LogManager.LogError(string.Format("Frame Video Mode = {0} not found in passed in Timing Window Table", selectedVideoFormat.ToString()));
                        return;
                    }
                    // Vertical bounds are tested first. The horizontal bounds matter only when the
                    // measured line equals a vertical bound.
                    double minVert = timingWindowArr[(int)HorizVertValues.minVert];
                    double maxVert = timingWindowArr[(int)HorizVertValues.maxVert];
                    double curHoriz = Convert.ToDouble(timingAnalyzerHorizA, CultureInfo.InvariantCulture);
                    double minHoriz = timingWindowArr[(int)HorizVertValues.minHoriz];
                    // A line strictly between the vertical bounds is in the window whatever its
                    // horizontal offset. For example, against {-12, -18, -4, -2}, curVert -10 is
                    // justRight even with curHoriz 50. With the same row, curVert -20 is belowMin
                    // and curVert 0 is aboveMax.
                    double maxHoriz = timingWindowArr[(int)HorizVertValues.maxHoriz];

                    // A bound of -150 marks a row as unusable, and the result is reported as
                    // invalidFormat (all grey).
                    if (minVert == -150 || maxVert == -150)
                    {
                        currentVal = IsValidVertHoriz.invalidFormat;
                    }
                    else if ((curVert > minVert) && (curVert < maxVert))
                        currentVal = IsValidVertHoriz.justRight;
                    else if (curVert == maxVert && curVert == minVert)
                    {
                        // Here both vertical bounds equal the measured line, so both horizontal
                        // bounds apply. For example, with {-29.6, 0, 0, 0} and curVert 0, curHoriz
                        // -30 is belowMin, -10 is justRight and 1 is aboveMax.
                        if (minHoriz == -150 || maxHoriz == -150)
                        {
                            currentVal = IsValidVertHoriz.invalidFormat;
                        }
                        else if (curHoriz < minHoriz)
                        {
                            currentVal = IsValidVertHoriz.belowMin;
                        }
                        else if (curHoriz > maxHoriz)
                        {
                            currentVal = IsValidVertHoriz.aboveMax;
                        }
                        else
                            currentVal = IsValidVertHoriz.justRight;
                    }
                    else if (curVert == minVert)
                    {
                        // On the minimum line only the lower horizontal bound applies. For
                        // example, with {-12, -18, -4, -2} and curVert -18, curHoriz -13 is
                        // belowMin, while -5 or even 10 is justRight.
                        if (minHoriz == -150 || maxHoriz == -150)
                        {
                            currentVal = IsValidVertHoriz.invalidFormat;
                        }
                        else if (curHoriz < minHoriz)
                        {
                            currentVal = IsValidVertHoriz.belowMin;
                        }
                        else
                            currentVal = IsValidVertHoriz.justRight;
                    }
                    else if (curVert == maxVert)
                    {
                        // On the maximum line only the upper horizontal bound applies. For
                        // example, with {-12, -18, -4, -2} and curVert -2, curHoriz -3 is
                        // aboveMax, while -20 is justRight.
                        if (minHoriz == -150 || maxHoriz == -150)
                        {
                            currentVal = IsValidVertHoriz.invalidFormat;
                        }
                        else if (curHoriz > maxHoriz)
                        {
                            currentVal = IsValidVertHoriz.aboveMax;
                        }
                        else
                            currentVal = IsValidVertHoriz.justRight;
                    }
                    else if (curVert > maxVert)
                        currentVal = IsValidVertHoriz.aboveMax;
                    else
                        currentVal = IsValidVertHoriz.belowMin;
                }

                // The brushes are set through the dispatcher at background priority, not inline.
                // This method also runs from list-ready and property-change handlers, and the
                // brushes are bound to the view. The brush update therefore takes effect after any
                // higher-priority work already queued.
                parent.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    // currentVal is captured by the lambda, so the queued update applies the
                    // verdict computed by this call.
                    switch (currentVal)
                    {
                        case IsValidVertHoriz.belowMin:
                            LeftHorizVert = redColor;
                            CenterHorizVert = greyColor;
                            RightHorizVert = greyColor;

                            break;
                        case IsValidVertHoriz.aboveMax:
                            LeftHorizVert = greyColor;
                            CenterHorizVert = greyColor;
                            RightHorizVert = redColor;
                            break;
                        case IsValidVertHoriz.justRight:
                            LeftHorizVert = greyColor;
                            CenterHorizVert = greenColor;
                            RightHorizVert = greyColor;
                            break;
                        // invalidFormat lands here, including the no-data and -150 cases, and
                        // greys all three.
                        default:
                            LeftHorizVert = greyColor;
                            CenterHorizVert = greyColor;
                            RightHorizVert = greyColor;
                            break;
                    }

                    // A MatchSync input is shown as in-window (centre green) whatever the
                    // classification gave.
                    if (isMatchSync)
                    {
                        //if the input is matchsync then turn off the red (left and right columns) 
                        LeftHorizVert = greyColor;
                        CenterHorizVert = greenColor;
                        RightHorizVert = greyColor;
                    }
                }));
            }

            /// <summary>
            /// Greys all three indicators synchronously. A CheckHorizVertHelper call queued just
            /// before can still repaint them afterwards.
            /// </summary>
            private void NoBoardPresentHorizVert()
            {
                LeftHorizVert = greyColor;
                CenterHorizVert = greyColor;
                RightHorizVert = greyColor;
                
            }

            /// <summary>
            /// Chooses which timing table the indicators are checked against, from the frame
            /// family, the board type of the selected source and, for IP boards, that input's IP
            /// mode. UpdateTimingWindow makes the same choice for the text and must be kept in step
            /// with this method.
            /// </summary>
            private void CheckHorizVert()
            {
                if (parent.IsEnchilada || parent.IsSchooner)
                {
                    // On Enchilada and Schooner, SDI and any board not otherwise recognised use
                    // the older SDI table. A source reporting "Not Present" is greyed instead.
                    if ((boardType == ePhysicalResourceState.SD3GSDI) || (boardType == ePhysicalResourceState.Matrix3GSDIXYB))
                    {
                        // isMatchSync is always false on these frames, so the indicators always
                        // reflect the measured offset.
                        CheckHorizVertHelper(sdiTimingWindowDict_OldFrames, false, false);
                    }
                    else if (boardType == ePhysicalResourceState.IPVIDEO)
                    {
                        // IP boards on Enchilada and Schooner use the older IP table, whose rows
                        // all have zero maximums.
                        CheckHorizVertHelper(ipTimingWindow_OldFrames, true, false);
                    }
                    else
                    {
                        if (this.timingAnalyzerFormatA != null && timingAnalyzerFormatA.CompareTo("Not Present") == 0)
                        {
                            NoBoardPresentHorizVert();
                        }
                        else
                        {
                            CheckHorizVertHelper(sdiTimingWindowDict_OldFrames, false, false);
                        }
                    }
                }
                else
                {
                    // On the other frames, every SDI path, whether media port or not, is checked
                    // against the auto-timer table, so the IsMediaPort split gives the same result
                    // in both branches.
                    if ((boardType == ePhysicalResourceState.SD3GSDI) || (boardType == ePhysicalResourceState.IOSD3GSDI))
                    {
                        if (IsMediaPort)
                        {
                            CheckHorizVertHelper(sdiWithAutoTimersTimingWindowDict, false, false);
                        }
                        else
                        {
                            CheckHorizVertHelper(sdiWithAutoTimersTimingWindowDict, false, false);
                        }
                    }
                    else if ((boardType == ePhysicalResourceState.Converter12G) || (boardType == ePhysicalResourceState.GearBox12G))
                    {
                        if (IsMediaPort)
                        {
                            CheckHorizVertHelper(sdiWithAutoTimersTimingWindowDict, false, false);
                        }
                        else
                        {
                            if (boardType == ePhysicalResourceState.GearBox12G)
                            {
                                // The as cast gives null if the list is not that collection type,
                                // and the null test below then skips the check.
                                ObservableCollection<GearBoxDispItem> gearboxList = SystemResources.Frame.ListCollection.GearBoxList.ItemList as ObservableCollection<GearBoxDispItem>;
                                // SelectedSource is range-checked against the gearbox list, but
                                // the index actually used is the converted gearBoxId. That ID can
                                // be larger than SelectedSource: for example, input 8 maps to 12.
                                if ((gearboxList != null) && (gearboxList.Count > 0) && (SelectedSource < gearboxList.Count) && (SelectedSource >= 0))
                                {
                                    int gearBoxId = ConvertSystemInputToGearboxId(SelectedSource);
                                    // MatchSync and MatchSyncLight both count as MatchSync for
                                    // gearbox boards.
                                    if (gearboxList[gearBoxId].ScalerMode == eScalerModeID.MatchSync || gearboxList[gearBoxId].ScalerMode == eScalerModeID.MatchSyncLight)
                                    {
                                        CheckHorizVertHelper(sdiWithAutoTimersTimingWindowDict, false, true);
                                    }
                                    else 
                                    {
                                        CheckHorizVertHelper(sdiWithAutoTimersTimingWindowDict, false, false);
                                    }
                                }
                            }
                            else
                            {
                                // Converter inputs look up their scaler mode in this list rather
                                // than in the gearbox list.
                                ObservableCollection<SuiteDesiredDevDispItem> setScalarList = SystemResources.Frame.MatchSetDefScalars.ItemList as ObservableCollection<SuiteDesiredDevDispItem>;
                                int SelectedGearboxID = 0;
                                if (parent.IsMustangOrSalsa)
                                {
                                    // Converter inputs are zero-based system inputs that start at
                                    // 160 and come in blocks of eight. Each later block is shifted
                                    // by a further four: 160–167 give 0–7, 168–175 give 12–19,
                                    // 176–183 give 24–31, and anything else gives (SelectedSource
                                    // − 160) + 12. For example, SelectedSource 170 gives 10 + 4 =
                                    // 14.
                                    int cv0index = startIndexConvBoard1Mustang;
                                    if ((SelectedSource >= startIndexConvBoard1Mustang) && (SelectedSource < startIndexConvBoard2Mustang))
                                    {
                                        SelectedGearboxID = SelectedSource - cv0index;
                                    }
                                    else if ((SelectedSource >= startIndexConvBoard2Mustang) && (SelectedSource < startIndexConvBoard3Mustang))
                                    {
                                        SelectedGearboxID = (SelectedSource - cv0index) + 4;
                                    }
                                    else if ((SelectedSource >= startIndexConvBoard3Mustang) && (SelectedSource < startIndexConvBoard4Mustang))
                                    {
                                        SelectedGearboxID = (SelectedSource - cv0index) + 8;
                                    }
                                    else // cv3
                                    {
                                        SelectedGearboxID = (SelectedSource - cv0index) + 12;
                                    }
                                }
                                else
                                {
                                    // Slapshot converter inputs start at 0 with the same
                                    // eight-wide blocks and the same +4/+8/+12 shifts. For
                                    // example, SelectedSource 10 gives 14 and SelectedSource 17
                                    // gives 25.
                                    if ((SelectedSource >= startIndexConvBoard1Slap) && (SelectedSource < startIndexConvBoard2Slap))
                                    {
                                        SelectedGearboxID = SelectedSource;
                                    }
                                    else if ((SelectedSource >= startIndexConvBoard2Slap) && (SelectedSource < startIndexConvBoard3Slap))
                                    {
                                        SelectedGearboxID = SelectedSource + 4;
                                    }
                                    else if ((SelectedSource >= startIndexConvBoard3Slap) && (SelectedSource < startIndexConvBoard4Slap))
                                    {
                                        SelectedGearboxID = SelectedSource + 8 ;
                                    }
                                    else // cv3
                                    {
                                        SelectedGearboxID = SelectedSource + 12;
                                    }
                                }
                                // The scaler list is indexed by the gearbox ID, not by
                                // SelectedSource. The ID therefore has to be below the list count,
                                // while the sign test is applied to SelectedSource.
                                if ((setScalarList != null) && (setScalarList.Count > 0) && (SelectedGearboxID < setScalarList.Count) && (SelectedSource >= 0))
                                {
                                    // Only MatchSync counts here. For the gearbox list, the
                                    // GearBox12G branch above also accepts MatchSyncLight.
                                    if ((eScalerModeID)Enum.ToObject(typeof(eScalerModeID), setScalarList[SelectedGearboxID].Value1) == eScalerModeID.MatchSync)
                                    {
                                        CheckHorizVertHelper(sdiWithAutoTimersTimingWindowDict, false, true);
                                    }
                                    else 
                                    {
                                        CheckHorizVertHelper(sdiWithAutoTimersTimingWindowDict, false, false);
                                    }
                                }
                            }
                        }
                    }
                    else if (MMS_Master.Utility.Commons.IsBoardStatusIPtypeBoard(boardType))
                    {
                        // BoardNumber below num16x8Boards means the source sits on a 16x8 board.
                        // That list is indexed directly by the zero-based SelectedSource.
                        if (parent.IsMustangOrSalsa && (this.BoardNumber < num16x8Boards))
                        {
                            ObservableCollection<IPIOConfigDispItem> IPInputConfigVideo16x8 = (ObservableCollection<IPIOConfigDispItem>)SystemResources.Frame.ListCollection.IPInputConfigVideo16x8.ItemList;
                            // An input outside the IP config list greys the indicators instead of
                            // checking them against a table.
                            if ((IPInputConfigVideo16x8.Count > 0) && (SelectedSource < IPInputConfigVideo16x8.Count) && (SelectedSource >= 0))
                            {
                                // ST 2022-06A uses the TICO table. ST 2110-20A and ST 2022-10A
                                // share the ST 2110-20 table. Every other mode falls back to the
                                // plain ST 2022-06 table.
                                if (IPInputConfigVideo16x8[SelectedSource].IpMode == (int)eIpVideoMode.ST202206A)
                                {
                                    CheckHorizVertHelper(ticoSt202206TimingWindowDict, true, false);
                                }
                                else if (IPInputConfigVideo16x8[SelectedSource].IpMode == (int)eIpVideoMode.ST202110A || IPInputConfigVideo16x8[SelectedSource].IpMode == (int)eIpVideoMode.ST202210A)
                                {
                                    CheckHorizVertHelper(st211020TimingWindowDict, true, false);
                                }
                                else
                                {
                                    CheckHorizVertHelper(st202206TimingWindowDict, true, false);
                                }
                            }
                            else
                            {
                                NoBoardPresentHorizVert();
                            }
                        }
                        else
                        {
                            // On Mustang and Salsa, the 8x4 IP list starts at system input 160, so
                            // the offset is removed before indexing. For example, SelectedSource
                            // 163 reads entry 3.
                            int selectedInputIndex = parent.IsMustangOrSalsa ? (SelectedSource - 160) : SelectedSource;
                            ObservableCollection<IPIOConfigDispItem> IPInputConfigVideo8x4 = (ObservableCollection<IPIOConfigDispItem>)SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.ItemList;
                            if ((IPInputConfigVideo8x4.Count > 0) && (selectedInputIndex < IPInputConfigVideo8x4.Count) && (selectedInputIndex >= 0))
                            {
                                if (IPInputConfigVideo8x4[selectedInputIndex].IpMode == (int)eIpVideoMode.ST202206A)
                                {
                                    CheckHorizVertHelper(ticoSt202206TimingWindowDict, true, false);
                                }
                                else if (IPInputConfigVideo8x4[selectedInputIndex].IpMode == (int)eIpVideoMode.ST202110A || IPInputConfigVideo8x4[selectedInputIndex].IpMode == (int)eIpVideoMode.ST202210A)
                                {
                                    CheckHorizVertHelper(st211020TimingWindowDict, true, false);
                                }
                                else
                                {
                                    CheckHorizVertHelper(st202206TimingWindowDict, true, false);
                                }
                            }
                            else
                            {
                                NoBoardPresentHorizVert();
                            }
                        }
                    }
                    else
                    {
                        // Board types that are not SDI, converter, gearbox or IP grey all three
                        // indicators.
                        NoBoardPresentHorizVert();
                    }
                }
            }

            /// <summary>
            /// Colours the format labels first, then the offset indicators, then builds the window
            /// text for the same board and mode. The frame mode override below must match the one
            /// in CheckHorizVertHelper, or the text and indicators would describe different rows.
            /// </summary>
            private void UpdateTimingWindow()
            {
                // The labels are coloured from the raw analyzer text, compared with the unmodified
                // frame mode, before any 2160p override below.
                UpdateStreamFormatColor(TimingAnalyzerFormatA, true);
                UpdateStreamFormatColor(TimingAnalyzerFormatB, false);

                // CheckHorizVertHelper applies its own copy of the 2160p override, so the
                // indicators can be computed before the override here.
                CheckHorizVert();

                // The frame mode is read again here, so the override below affects only this
                // method's table lookups and the FOM name.
                eFrameVideoMode selectedVideoFormat = parent.SelectedFrameMode;
                if (parent.IsSlapshotOrMustang)
                {
                    // A null format is possible before the first analyzer string has arrived.
                    if (this.TimingAnalyzerFormatA != null && TimingAnalyzerFormatA.Contains("2160p"))
                    {
                        if (TimingAnalyzerFormatA.Contains("50"))
                        {
                            selectedVideoFormat = eFrameVideoMode.FV2_SMPTE2108_HD1080P_50;
                        }
                        else if (TimingAnalyzerFormatA.Contains("59"))
                        {
                            selectedVideoFormat = eFrameVideoMode.FV2_SMPTE2108_HD1080P_5994;
                        }
                        else
                        {
                            selectedVideoFormat = eFrameVideoMode.FV2_SMPTE2108_HD1080P_6000;
                        }
                    }
                }
                // Enchilada and Schooner always show both the SDI and IP windows. The text is
                // built only when the mode exists in both tables, and is otherwise blank.
                if (parent.IsEnchilada || parent.IsSchooner)
                {
                    if (sdiTimingWindowDict_OldFrames.ContainsKey(selectedVideoFormat) && ipTimingWindow_OldFrames.ContainsKey(selectedVideoFormat))
                    {
                        String sdiTimingWindow = GetTimingWindowStr(sdiTimingWindowDict_OldFrames[selectedVideoFormat]);
                        String IPTimingWindow = GetTimingWindowStr(ipTimingWindow_OldFrames[selectedVideoFormat]);
                        // For example, FV2_HD1080I_2997 gives "SDI: -5.73 µSec, 0 lines <=> +5.73
                        // µSec, 0 lines" and, on the next line, "IP: -29.66 µSec, 0 lines <=> 0
                        // µSec, 0 lines".
                        TimingWindow = string.Format("SDI: {0}\r\nIP: {1}", sdiTimingWindow, IPTimingWindow);
                    }
                    else
                        TimingWindow = "";
                }
                else
                {
                    // SDI boards are labelled "Media Port" or "SDI" according to IsMediaPort, and
                    // the two labels read different tables.
                    if ((boardType == ePhysicalResourceState.SD3GSDI) || (boardType == ePhysicalResourceState.IOSD3GSDI))
                    {
                        if (IsMediaPort)
                        {
                            if (sdiWithAutoTimersTimingWindowDict.ContainsKey(selectedVideoFormat))
                            {
                                String Norm = GetTimingWindowStr(sdiWithAutoTimersTimingWindowDict[selectedVideoFormat]);
                                // For example, FV2_HD720P_50 gives "Media Port:" and then "-26.6
                                // µSec, 0 lines <=> 0 µSec, 0 lines".
                                TimingWindow = string.Format("Media Port:\r\n{0}", Norm);
                            }
                            else
                                TimingWindow = "";
                        }
                        else
                        {
                            // Non-media-port SDI uses the newer-frame table, even though
                            // CheckHorizVert checks the indicators against the auto-timer table.
                            if (sdiTimingWindowDict_NewerFrames.ContainsKey(selectedVideoFormat))
                            {
                                String Norm = GetTimingWindowStr(sdiTimingWindowDict_NewerFrames[selectedVideoFormat]);
                                // For example, FV2_HD1080P_50 gives "SDI:" and then "-4.34 µSec, 0
                                // lines <=> +4.34 µSec, 0 lines".
                                TimingWindow = string.Format("SDI:\r\n{0}", Norm);
                            }
                            else
                                TimingWindow = "";
                        }
                    }
                    else if ((boardType == ePhysicalResourceState.Converter12G) || (boardType == ePhysicalResourceState.GearBox12G))
                    {
                        if (IsMediaPort)
                        {
                            if (sdiWithAutoTimersTimingWindowDict.ContainsKey(selectedVideoFormat))
                            {
                                String Norm = GetTimingWindowStr(sdiWithAutoTimersTimingWindowDict[selectedVideoFormat]);
                                TimingWindow = string.Format("Media Port:\r\n{0}", Norm);
                            }
                            else
                                TimingWindow = "";
                        }
                        else
                        {
                            if (boardType == ePhysicalResourceState.GearBox12G)
                            {
                                ObservableCollection<GearBoxDispItem> gearboxList = (ObservableCollection<GearBoxDispItem>)SystemResources.Frame.ListCollection.GearBoxList.ItemList;
                                // The text is left as it was when SelectedSource is outside the
                                // gearbox list.
                                if ((gearboxList.Count > 0) && (SelectedSource < gearboxList.Count) && (SelectedSource >= 0))
                                {
                                    // Same system-input to gearbox mapping as CheckHorizVert.
                                    // MatchSync or MatchSyncLight adds "(MatchSync)" to the label,
                                    // while both labels read the auto-timer table.
                                    int gearBoxId = ConvertSystemInputToGearboxId(SelectedSource);
                                    if (gearboxList[gearBoxId].ScalerMode == eScalerModeID.MatchSync || gearboxList[gearBoxId].ScalerMode == eScalerModeID.MatchSyncLight)
                                    {
                                        if (sdiWithAutoTimersTimingWindowDict.ContainsKey(selectedVideoFormat))
                                        {
                                            String Norm = GetTimingWindowStr(sdiWithAutoTimersTimingWindowDict[selectedVideoFormat]);
                                            TimingWindow = string.Format("12G SDI-GB (MatchSync):\r\n{0}", Norm);
                                        }
                                        else
                                            TimingWindow = "";
                                    }
                                    else
                                    {
                                        if (sdiWithAutoTimersTimingWindowDict.ContainsKey(selectedVideoFormat))
                                        {
                                            String Norm = GetTimingWindowStr(sdiWithAutoTimersTimingWindowDict[selectedVideoFormat]);
                                            TimingWindow = string.Format("12G SDI-GB:\r\n{0}", Norm);
                                        }
                                        else
                                            TimingWindow = "";
                                    }
                                }
                            }
                            else
                            {
                                ObservableCollection<SuiteDesiredDevDispItem> setScalarList = (ObservableCollection<SuiteDesiredDevDispItem>)SystemResources.Frame.MatchSetDefScalars.ItemList;
                                int SelectedGearboxID = 0;
                                // Mustang and Salsa use identical start indexes (160/168/176/184),
                                // so these two branches produce the same IDs. CheckHorizVert
                                // covers both with a single IsMustangOrSalsa test, and the two
                                // methods must stay in step.
                                if (parent.IsMustang)
                                {
                                    int cv0index = startIndexConvBoard1Mustang;
                                    if ((SelectedSource >= startIndexConvBoard1Mustang) && (SelectedSource < startIndexConvBoard2Mustang))
                                    {
                                        // For example, SelectedSource 163 gives 3.
                                        SelectedGearboxID = SelectedSource - cv0index;
                                    }
                                    else if ((SelectedSource >= startIndexConvBoard2Mustang) && (SelectedSource < startIndexConvBoard3Mustang))
                                    {
                                        SelectedGearboxID = (SelectedSource - cv0index) + 4;
                                    }
                                    else if ((SelectedSource >= startIndexConvBoard3Mustang) && (SelectedSource < startIndexConvBoard4Mustang))
                                    {
                                        SelectedGearboxID = (SelectedSource - cv0index) + 8;
                                    }
                                    else // cv3
                                    {
                                        // For example, SelectedSource 186 gives (186 − 160) + 12 =
                                        // 38.
                                        SelectedGearboxID = (SelectedSource - cv0index) + 12;
                                    }
                                }
                                else if (parent.IsSalsa)
                                {
                                    int cv0index = startIndexConvBoard1Salsa;
                                    if ((SelectedSource >= startIndexConvBoard1Salsa) && (SelectedSource < startIndexConvBoard2Salsa))
                                    {
                                        SelectedGearboxID = SelectedSource - cv0index;
                                    }
                                    else if ((SelectedSource >= startIndexConvBoard2Salsa) && (SelectedSource < startIndexConvBoard3Salsa))
                                    {
                                        SelectedGearboxID = (SelectedSource - cv0index) + 4;
                                    }
                                    else if ((SelectedSource >= startIndexConvBoard3Salsa) && (SelectedSource < startIndexConvBoard4Salsa))
                                    {
                                        SelectedGearboxID = (SelectedSource - cv0index) + 8;
                                    }
                                    else // cv3
                                    {
                                        SelectedGearboxID = (SelectedSource - cv0index) + 12;
                                    }
                                }
                                else
                                {
                                    // Any frame that is neither Mustang nor Salsa uses the 0-based
                                    // Slapshot boundaries. For example, SelectedSource 26 gives 26
                                    // + 12 = 38.
                                    if ((SelectedSource >= startIndexConvBoard1Slap) && (SelectedSource < startIndexConvBoard2Slap))
                                    {
                                        SelectedGearboxID = SelectedSource;
                                    }
                                    else if ((SelectedSource >= startIndexConvBoard2Slap) && (SelectedSource < startIndexConvBoard3Slap))
                                    {
                                        SelectedGearboxID = SelectedSource + 4;
                                    }
                                    else if ((SelectedSource >= startIndexConvBoard3Slap) && (SelectedSource < startIndexConvBoard4Slap))
                                    {
                                        SelectedGearboxID = SelectedSource + 8;
                                    }
                                    else // cv3
                                    {
                                        SelectedGearboxID = SelectedSource + 12;
                                    }
                                }
                                // The text is left unchanged when the ID falls outside the scaler
                                // list. TimingWindow then still shows whatever the previous update
                                // wrote.
                                if ((setScalarList.Count > 0) && (SelectedGearboxID < setScalarList.Count) && (SelectedSource >= 0))
                                {
                                    // Value1 is converted to eScalerModeID with Enum.ToObject.
                                    // Only MatchSync adds "(MatchSync)" here, unlike the gearbox
                                    // branch, which also accepts MatchSyncLight.
                                    if ((eScalerModeID)Enum.ToObject(typeof(eScalerModeID), setScalarList[SelectedGearboxID].Value1) == eScalerModeID.MatchSync)
                                    {
                                        if (sdiWithAutoTimersTimingWindowDict.ContainsKey(selectedVideoFormat))
                                        {
                                            String Norm = GetTimingWindowStr(sdiWithAutoTimersTimingWindowDict[selectedVideoFormat]);
                                            TimingWindow = string.Format("Conversion SDI (MatchSync):\r\n{0}", Norm);
                                        }
                                        else
                                            TimingWindow = "";
                                    }
                                    else
                                    {
                                        if (sdiWithAutoTimersTimingWindowDict.ContainsKey(selectedVideoFormat))
                                        {
                                            String Norm = GetTimingWindowStr(sdiWithAutoTimersTimingWindowDict[selectedVideoFormat]);
                                            TimingWindow = string.Format("Conversion SDI:\r\n{0}", Norm);
                                        }
                                        else
                                            TimingWindow = "";
                                    }
                                }
                            }
                        }
                    }
                    else if (MMS_Master.Utility.Commons.IsBoardStatusIPtypeBoard(boardType))
                    {
                        // Same 16x8 versus 8x4 split and IP mode choice as CheckHorizVert, so the
                        // label names the table the indicators were checked against.
                        if (parent.IsMustangOrSalsa && (this.BoardNumber < num16x8Boards))
                        {
                            ObservableCollection<IPIOConfigDispItem> IPInputConfigVideo16x8 = (ObservableCollection<IPIOConfigDispItem>)SystemResources.Frame.ListCollection.IPInputConfigVideo16x8.ItemList;
                            if ((IPInputConfigVideo16x8.Count > 0) && (SelectedSource < IPInputConfigVideo16x8.Count) && (SelectedSource >= 0))
                            {
                                // For example, an ST 2022-06A input under FV2_HD1080P_50 shows
                                // "TICO ST 2022-06:" and then "-4 µSec, -15 lines <=> -8 µSec, -2
                                // lines".
                                if (IPInputConfigVideo16x8[SelectedSource].IpMode == (int)eIpVideoMode.ST202206A)
                                {
                                    if (ticoSt202206TimingWindowDict.ContainsKey(selectedVideoFormat))
                                    {
                                        String Norm = GetTimingWindowStr(ticoSt202206TimingWindowDict[selectedVideoFormat]);
                                        TimingWindow = string.Format("TICO ST 2022-06:\r\n{0}", Norm);
                                    }
                                    else
                                        TimingWindow = "";
                                }
                                else if (IPInputConfigVideo16x8[SelectedSource].IpMode == (int)eIpVideoMode.ST202110A || IPInputConfigVideo16x8[SelectedSource].IpMode == (int)eIpVideoMode.ST202210A)
                                {
                                    if (st211020TimingWindowDict.ContainsKey(selectedVideoFormat))
                                    {
                                        String Norm = GetTimingWindowStr(st211020TimingWindowDict[selectedVideoFormat]);
                                        TimingWindow = string.Format("ST 2110-20:\r\n{0}", Norm);
                                    }
                                    else
                                        TimingWindow = "";
                                }
                                else
                                {
                                    if (st202206TimingWindowDict.ContainsKey(selectedVideoFormat))
                                    {
                                        String Norm = GetTimingWindowStr(st202206TimingWindowDict[selectedVideoFormat]);
                                        TimingWindow = string.Format("ST 2022-06:\r\n{0}", Norm);
                                    }
                                    else
                                        TimingWindow = "";
                                }
                            }
                            else
                            {
                                // An input outside the 16x8 IP list blanks the text, matching the
                                // grey indicators from CheckHorizVert.
                                TimingWindow = "";
                            }
                        }
                        else
                        {
                            // Same 160 offset as CheckHorizVert. On Mustang or Salsa, a
                            // SelectedSource below 160 gives a negative index, which fails the
                            // range test and blanks the text.
                            int selectedInputIndex = parent.IsMustangOrSalsa ? (SelectedSource - 160) : SelectedSource;
                            ObservableCollection<IPIOConfigDispItem> IPInputConfigVideo8x4 = (ObservableCollection<IPIOConfigDispItem>)SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.ItemList;
                            if ((IPInputConfigVideo8x4.Count > 0) && (selectedInputIndex < IPInputConfigVideo8x4.Count) && (selectedInputIndex >= 0))
                            {
                                if (IPInputConfigVideo8x4[selectedInputIndex].IpMode == (int)eIpVideoMode.ST202206A)
                                {
                                    if (ticoSt202206TimingWindowDict.ContainsKey(selectedVideoFormat))
                                    {
                                        String Norm = GetTimingWindowStr(ticoSt202206TimingWindowDict[selectedVideoFormat]);
                                        TimingWindow = string.Format("TICO ST 2022-06:\r\n{0}", Norm);
                                    }
                                    else
                                        TimingWindow = "";
                                }
                                else if (IPInputConfigVideo8x4[selectedInputIndex].IpMode == (int)eIpVideoMode.ST202110A || IPInputConfigVideo8x4[selectedInputIndex].IpMode == (int)eIpVideoMode.ST202210A)
                                {
                                    if (st211020TimingWindowDict.ContainsKey(selectedVideoFormat))
                                    {
                                        String Norm = GetTimingWindowStr(st211020TimingWindowDict[selectedVideoFormat]);
                                        TimingWindow = string.Format("ST 2110-20:\r\n{0}", Norm);
                                    }
                                    else
                                        TimingWindow = "";
                                }
                                else
                                {
                                    if (st202206TimingWindowDict.ContainsKey(selectedVideoFormat))
                                    {
                                        String Norm = GetTimingWindowStr(st202206TimingWindowDict[selectedVideoFormat]);
                                        TimingWindow = string.Format("ST 2022-06:\r\n{0}", Norm);
                                    }
                                    else
                                        TimingWindow = "";
                                }
                            }
                            else
                            {
                                TimingWindow = "";
                            }
                        }


                    }
                    else
                        TimingWindow = "";
                }
                // TimingWindowFOM is only ever overwritten, never cleared. With FV2_None or an
                // unknown mode, it keeps the last format shown.
                if (selectedVideoFormat != eFrameVideoMode.FV2_None && TextDicFrameFormatStr.ContainsKey(selectedVideoFormat))
                {
                    TimingWindowFOM = TextDicFrameFormatStr[selectedVideoFormat];
                }
            }

            /// <summary>
            /// Maps a zero-based system input to a gearbox channel ID by walking every input below
            /// it. Each input normally adds one, but every eighth input (i = 7, 15, 23, ...) adds
            /// five. For example, systemInput 7 gives 7, systemInput 8 gives 12 (seven ones plus
            /// five for i = 7), and systemInput 9 gives 13.
            /// </summary>
            private int ConvertSystemInputToGearboxId(int systemInput)
            {
                int max16x8Input = SystemResources.Frame.ResourceModel.InputMax16x8;
                // Inputs at or past InputMax16x8 are outside the range this mapping covers. They
                // are logged and return channel 0, so the caller reads gearbox entry 0 for them.
                if (systemInput >= max16x8Input) // not in the conv board range
                {
                    LogManager.LogError(string.Format("ConvertSystemInputToGearboxId() can't convert System Input={0} to eGearBoxChannelID.", systemInput));
                    return 0;
                }


                // As a second example, systemInput 16 gives fourteen ones plus fives at i = 7 and
                // i = 15, so 24. That matches the Slapshot block mapping of 16 + 8.
                int count = 0;
                for (int i = 0; i < systemInput; ++i)
                {
                    // The i > 0 test only excludes i = 0, which (i + 1) % 8 would never match
                    // anyway. The five-step jump happens at i = 7, 15, 23 and so on.
                    if ((i > 0) && ((i + 1) % 8 == 0))
                        count += 5; // the matchsync board each has 4+1
                    else
                        ++count;
                }
                return count;
            }

            /// <summary>
            /// The format label turns red unless the analyzer text equals the display name for the
            /// frame mode exactly. An empty or null source B string, or FV2_None, therefore always
            /// shows red.
            /// </summary>
            private void UpdateStreamFormatColor(string analyzerString, bool isA)
            {
                bool matchFOMFormat = false;

                if (parent.SelectedFrameMode != eFrameVideoMode.FV2_None && TextDicFrameFormatStr.ContainsKey(parent.SelectedFrameMode))
                {
                    // For example, with FV2_HD1080I_25 selected, only the exact text "1080i 25Hz"
                    // keeps the label white.
                    if (TextDicFrameFormatStr[parent.SelectedFrameMode] == analyzerString)
                        matchFOMFormat = true;
                }
                if (isA)
                {
                    if (matchFOMFormat)
                    {
                        TimingWindowColorA = white;
                    }
                    else
                    {
                        TimingWindowColorA = red;
                    }
                }
                else
                {
                    if (matchFOMFormat)
                    {
                        TimingWindowColorB = white;
                    }
                    else
                    {
                        TimingWindowColorB = red;
                    }
                }

            }
            #endregion
            /// <summary>
            /// Brushes.White and Brushes.Red are shared frozen brushes, so every panel can use the
            /// same two objects.
            /// </summary>
            private static Brush white = System.Windows.Media.Brushes.White;
            private static Brush red = System.Windows.Media.Brushes.Red;
        }
        #endregion

        /// <summary>
        /// Holds exactly five knob models in fixed positions. The parameter groups and
        /// SyncOutputModeModel index into Knobs directly, so the list must keep five entries.
        /// </summary>
        public class KnobPanelModel : UIShared.ViewModel.ModelBase
        {
            #region Fields
            private TimingVM parent;
            #endregion

            #region Public Properties
            /// <summary>
            /// Filled once in the constructor; the private setter keeps the list object itself
            /// fixed.
            /// </summary>
            public List<KnobBaseModel> Knobs { get; private set; }
            #endregion

            #region Constructor
            public KnobPanelModel(TimingVM parent)
            {
                this.parent = parent;
                Knobs = new List<KnobBaseModel>() { new KnobBaseModel(), 
                                                    new KnobBaseModel(),
                                                    new KnobBaseModel(), 
                                                    new KnobBaseModel(), 
                                                    new KnobBaseModel() };
            }
            #endregion
        }

        /// <summary>
        /// State of one knob: the frame property it drives (Prop), plus its title, range, step and
        /// value, and its enabled and visible flags.
        /// </summary>
        public class KnobBaseModel : ModelBase
        {
            #region Fields
            private IProperty prop;
            private string title;
            private bool isEnabled;
            private object knobValue;
            private double valueMax;
            private double valueMin;
            private double interval;
            private Visibility visibility = Visibility.Collapsed;
            #endregion

            #region Public Properties
            public string Title
            {
                get
                {
                    return title;
                }
                set
                {
                    if (title != value)
                    {
                        title = value;
                        OnPropertyChanged("Title");
                    }
                }
            }

            public double ValueMax
            {
                get
                {
                    return valueMax;
                }
                set
                {
                    if (valueMax != value)
                    {
                        valueMax = value;
                        OnPropertyChanged("ValueMax");
                    }
                }
            }

            public double ValueMin
            {
                get
                {
                    return valueMin;
                }
                set
                {
                    if (valueMin != value)
                    {
                        valueMin = value;
                        OnPropertyChanged("ValueMin");
                    }
                }
            }

            public double Interval
            {
                get
                {
                    return interval;
                }
                set
                {
                    if (interval != value)
                    {
                        interval = value;
                        OnPropertyChanged("Interval");
                    }
                }
            }

            /// <summary>
            /// Unlike the other setters, this one has no equality test. Every UpdateKnobProperty
            /// call therefore raises a change, even when the knob keeps the same property.
            /// </summary>
            public IProperty Prop
            {
                get
                {
                    return prop;
                }
                set
                {
                    prop = value;
                    OnPropertyChanged("Prop");
                }
            }

            /// <summary>
            /// Value of current knob.
            /// </summary>
            public object Value
            {
                get
                {
                    return knobValue;
                }
                set
                {
                    // For object values, != compares references. A newly boxed number equal to the
                    // current one therefore still counts as a change and raises Value.
                    if (knobValue != value)
                    {
                        knobValue = value;
                        OnPropertyChanged("Value");
                    }
                }
            }

            public bool IsEnabled
            {
                get
                {
                    return isEnabled;
                }
                set
                {
                    if (isEnabled != value)
                    {
                        isEnabled = value;
                        OnPropertyChanged("IsEnabled");
                    }
                }
            }

            public Visibility Visibility
            {
                get
                {
                    return visibility;
                }
                set
                {
                    if (visibility != value)
                    {
                        visibility = value;
                        OnPropertyChanged("Visibility");
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Names the sync output that knobs 3 and 4, and the mode buttons, currently act on.
        /// </summary>
        public enum ParamType
        {
            SyncOutput1,
            SyncOutput2,
        }
        /// <summary>
        /// Shown by the timing panel when a source's board type is not recognised; it is also the
        /// panel's initial text.
        /// </summary>
        public const string noboardPresent = "No Board Present";
        private int _numberBNCRows = 0;

        /// <summary>
        /// Handler delegates are kept in fields so that the same objects can be detached later by
        /// the matching unsubscribe methods.
        /// </summary>
        private EventHandler modularBoardStatusListHandler;
        private EventHandler IOBoardStatusListHandler_16x8;
        private EventHandler IOBoardStatusListHandler_8x4;
        private EventHandler VideoIPInput8x4ListReadyHandler;
        private EventHandler VideoIPInput16x8ListReadyHandler;
        private EventHandler GearboxConvListReadyHandler;
        private EventHandler _engListReadyHandler;

        /// <summary>
        /// Zero-based input where modular inputs start on Enchilada. It is also Schooner's
        /// renumbering base and the 8x4 offset in UpdateBNCDisplay on frames other than Slapshot.
        /// </summary>
        private int startIndexModEnchiladaMustang = 160;
        /// <summary>
        /// Salsa's modular start; the BNCInputModel constructor raises it to 160 on large Salsa
        /// frames.
        /// </summary>
        private int startIndexModSalsa = 64;
        /// <summary>
        /// Last fixed input on Schooner; CreateEngSrcList maps inputs past it onto the 160-based
        /// range.
        /// </summary>
        private int startIndexModSchooner = 64;
        /// <summary>
        /// FindBoardType treats one-based source numbers from this value upward as media ports.
        /// </summary>
        private int startIndexMediaPort = 501;
        /// <summary>
        /// Board sizes used to turn an input position into a board index by integer division.
        /// </summary>
        private int numInputsPerBoard32 = 32;
        private int numInputsPerBoard16 = 16;
        private int numInputsPerBoard8 = 8;
        private int numInputsPerBoard4 = 4;

        #region Constructor
        /// <summary>
        /// Init builds the panels and the input list first, because the subscriptions below fire
        /// handlers that use them. Subscribe then reads the frame mode and refreshes the timing
        /// window.
        /// </summary>
        public TimingVM()
        {
            Init();
            // Slapshot has only 8x4 boards. Mustang and Salsa also need the 16x8 status and IP
            // lists.
            if(IsSlapshot)
            {
                SubscribeToIOBoardStatus_8x4();
                SubscribeVideoIPInput8x4List();
            }
            else if(IsMustangOrSalsa)
            {
                SubscribeToIOBoardStatus_16x8();
                SubscribeToIOBoardStatus_8x4();
                SubscribeVideoIPInput16x8List();
                SubscribeVideoIPInput8x4List();
            }
            
            Subscribe();
            PhysicalBNCInputView.Filter += FilterPhysicalCollection;
            PhysicalBNCInputView.Refresh();
        }
        #endregion

        /// <summary>
        /// Determines if the input should be displayed based on the system model
        /// </summary>
        /// <param name="de"></param>
        /// <returns></returns>
        public bool FilterPhysicalCollection(object de)
        {
            // Only Salsa hides inputs. Every other frame shows the full list.
            BNCInputModel input = de as BNCInputModel;
            if (IsSalsa)
            {
                // On Salsa, this shows the 16x8 inputs, the 8x4 inputs, and media ports. A large
                // Salsa shows all its media ports, while a small one shows only MP501 and MP502,
                // matched by name.
                if (((input.Index < SystemResources.Frame.ResourceModel.InputMax16x8) || // 1 thru 16
                    ((input.Index >= SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8) && (input.Index < SystemResources.Frame.ResourceModel.InputMax8x4))) || // 17 thru 24
                    ((Devices.Frame.Instance.IsSystemModelLarge && (input.Name.Contains("MP")))) || // All mp's on 48 input salsa
                    (!Devices.Frame.Instance.IsSystemModelLarge && (input.Name.Contains("MP") && (input.Name.Contains("501") || input.Name.Contains("502"))))) // on the 16 input salsa only 2 mp is present
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Scrolls the checked element into view inside any enclosing scroll viewer. sender must be
        /// a FrameworkElement.
        /// </summary>
        private void OnScrollViewerButtonChecked(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;

            element.BringIntoView();
        }

        #region Public Properties
        /// <summary>
        /// Created once in Init and never replaced; later updates rename entries in place.
        /// </summary>
        public ObservableCollection<BNCInputModel> PhysicalBNCInput { get; private set; }

        /// <summary>
        /// GetDefaultView returns the same view object for the same collection each time, so the
        /// filter attached to it stays in effect across reads.
        /// </summary>
        public ICollectionView PhysicalBNCInputView
        {
            get { return CollectionViewSource.GetDefaultView(PhysicalBNCInput); }
        }

        /// <summary> 
        /// Property to indicate the number of rows for the BNC Input view
        /// </summary>
        public int NumberBNCRows
        {
            get
            {
                return _numberBNCRows;
            }
            set
            {
                if (_numberBNCRows != value)
                {
                    _numberBNCRows = value;
                    OnPropertyChanged("NumberBNCRows");
                }
            }
        }

        /// <summary>
        /// Property that defines the visibility of the BNC inputs to choose BNC from.
        /// </summary>
        public Visibility BNCPanelVisibility
        {
            get
            {
                return _bncPanelVisibility;
            }
            set
            {
                if (_bncPanelVisibility != value)
                {
                    _bncPanelVisibility = value;
                    OnPropertyChanged("BNCPanelVisibility");
                    // Hit testing on the page is allowed only while the input chooser is
                    // collapsed.
                    IsHitTestPossible = (_bncPanelVisibility == Visibility.Collapsed);
                }
            }
        }
        private Visibility _bncPanelVisibility = Visibility.Collapsed;

        /// <summary>
        /// Driven by BNCPanelVisibility: true only while the chooser is collapsed.
        /// </summary>
        public bool IsHitTestPossible
        {
            get
            {
                return _isHitTestPossible;
            }
            set
            {
                if (_isHitTestPossible != value)
                {
                    _isHitTestPossible = value;
                    OnPropertyChanged("IsHitTestPossible");
                }
            }
        }

        private bool _isHitTestPossible = true;

        /// <summary>
        /// Set only by UpdateFrameOperateMode. Assigning the same mode again changes nothing and
        /// skips SetSyncOutputSelection.
        /// </summary>
        public eFrameVideoMode SelectedFrameMode
        {
            get
            {
                return _selectedFrameMode;
            }
            set
            {
                if (_selectedFrameMode != value)
                {
                    _selectedFrameMode = value;
                    OnPropertyChanged("SelectedFrameMode");
                    // Each time the frame mode changes, the enabled sync-output modes are
                    // recomputed. SyncOutputs must already exist, and Init creates it before
                    // Subscribe first sets the mode.
                    SetSyncOutputSelection();
                }
            }
        }
        /// <summary>
        /// FV2_None until the frame sends a mode. FV2_None is excluded from the format-name lookup,
        /// so both format labels show red until then.
        /// </summary>
        private eFrameVideoMode _selectedFrameMode = eFrameVideoMode.FV2_None;

        /// <summary>
        /// Property for which parameter the current knob controls.
        /// Possible values are: SyncOutput1 and SyncOutput2.
        /// </summary> 
        public ParamType MasterParam
        {
            // Raises "MasterParam", which each parameter group handles by rebinding its knobs.
            // Assigning the same value again raises nothing.
            get
            {
                return _masterParam;
            }
            set
            {
                if (_masterParam != value)
                {
                    _masterParam = value;
                    OnPropertyChanged("MasterParam");
                }
            }
        }
        /// <summary>
        /// Defaults to output 1, matching Init, which checks SyncOutputPanel1.
        /// </summary>
        private ParamType _masterParam = ParamType.SyncOutput1;

        /// <summary>
        /// Sync Output Mode parameter.
        /// </summary>
        public List<SyncOutputModeModel> SyncOutputs { get; private set; }
        #endregion

        /// <summary>
        /// The indexes follow the order of SyncOutputs in Init: SD, 720p, 1080i, 1080p. 50 Hz and
        /// 59.94 Hz families enable all four modes. 60 Hz and 30 Hz families disable SD only. 23.98
        /// and 24 Hz families enable only 1080i. Any other mode disables all four.
        /// </summary>
        public void SetSyncOutputSelection()
        {
            switch (SelectedFrameMode)
            {
                case eFrameVideoMode.FV2_SD525I_2997:
                case eFrameVideoMode.FV2_SD525I_Highmark:
                case eFrameVideoMode.FV2_SD625I_25:
                case eFrameVideoMode.FV2_SD625I_Highmark:
                case eFrameVideoMode.FV2_HD720P_50:
                case eFrameVideoMode.FV2_HD720P_5994:
                case eFrameVideoMode.FV2_HD1080I_25:
                case eFrameVideoMode.FV2_HD1080I_2997:
                case eFrameVideoMode.FV2_HD1080SF_2500:
                case eFrameVideoMode.FV2_HD1080SF_2997:
                case eFrameVideoMode.FV2_HD1080P_50:
                case eFrameVideoMode.FV2_HD1080P_5994:
                case eFrameVideoMode.FV2_DirectConvert_HD1080P_50:
                case eFrameVideoMode.FV2_DirectConvert_HD1080P_5994:
                case eFrameVideoMode.FV2_HD1080P_B_50:
                case eFrameVideoMode.FV2_HD1080P_B_5994:
                case eFrameVideoMode.FV2_HD1080P_A_50:
                case eFrameVideoMode.FV2_HD1080P_A_5994:
                case eFrameVideoMode.FV2_MediaExchange1080SF25:
                case eFrameVideoMode.FV2_MediaExchange1080SF2997:

                // For example, FV2_HD1080I_25 enables SD, 720p, 1080i and 1080p.
                for (int i = 0; i < SyncOutputs.Count; i++)
                    {
                        SyncOutputs[i].IsEnabled = true;
                    }
                    break;
                case eFrameVideoMode.FV2_HD720P_6000:
                case eFrameVideoMode.FV2_HD1080I_3000:
                case eFrameVideoMode.FV2_HD1080SF_3000:
                case eFrameVideoMode.FV2_HD1080P_6000:
                case eFrameVideoMode.FV2_DirectConvert_HD1080P_6000:
                case eFrameVideoMode.FV2_HD1080P_B_6000:
                case eFrameVideoMode.FV2_HD1080P_A_6000:
                case eFrameVideoMode.FV2_MediaExchange1080SF3000:
                    // For example, FV2_HD720P_6000 disables only the SD button at index 0.
                    for (int i = 0; i < SyncOutputs.Count; i++)
                    {
                        if (i == 0)
                        {
                            SyncOutputs[i].IsEnabled = false;
                        }
                        else
                        {
                            SyncOutputs[i].IsEnabled = true;
                        }
                    }
                    break;
                case eFrameVideoMode.FV2_HD1080SF_23976:
                case eFrameVideoMode.FV2_HD1080SF_2400:
                case eFrameVideoMode.FV2_MediaExchange1080SF23976:
                case eFrameVideoMode.FV2_MediaExchange1080SF2400:
                    // For example, FV2_HD1080SF_2400 leaves only the 1080i button at index 2
                    // enabled.
                    for (int i = 0; i < SyncOutputs.Count; i++)
                    {
                        if (i == 2)
                        {
                            SyncOutputs[i].IsEnabled = true;
                        }
                        else
                        {
                            SyncOutputs[i].IsEnabled = false;
                        }
                    }
                    break;
                default:
                    // FV2_None and every SMPTE mode fall here, since none of them is listed above.
                    for (int i = 0; i < SyncOutputs.Count; i++)
                    {
                        SyncOutputs[i].IsEnabled = false;
                    }
                    break;
            }
        }

        #region Feature Panel Models
        public KnobPanelModel KnobPanel { get; private set; }
        public TimingWindowPanel TimePanel { get; private set; }
        public SyncOutputModel SyncOutputPanel1 { get; private set; }
        public SyncOutputModel SyncOutputPanel2 { get; private set; }
        public SourceParamModel SourceParam { get; private set; }
        public SystemTimeParamModel TimeParam { get; private set; }
        #endregion

        #region Commands
        /// <summary>
        /// The command is created on first use and reused afterwards. Any FeatureBaseModel passed
        /// in applies its own value, and anything else is ignored.
        /// </summary>
        public ICommand FeatureModelCmd
        {
            get
            {
                if (_FeatureModelCmd == null)
                    _FeatureModelCmd = new RelayCommand(ExecuteFeatureModelCmd);
                return _FeatureModelCmd;
            }
        }

        private ICommand _FeatureModelCmd;

        private void ExecuteFeatureModelCmd(object obj)
        {
            FeatureBaseModel model = obj as FeatureBaseModel;

            if (model == null)
                return;

            // Each model overrides SetValue. A BNCInputModel writes the analyzer source and closes
            // the chooser. A SyncOutputModeModel writes its mode to the selected output.
            model.SetValue();
        }

        /// <summary>
        /// Closes the input chooser without writing a source: the same two steps that end
        /// BNCInputModel.SetValue.
        /// </summary>
        public ICommand PhysicalBNCInputsCancelBtnCmd
        {
            get
            {
                if (_PhysicalBNCInputsCancelBtnCmd == null)
                    _PhysicalBNCInputsCancelBtnCmd = new RelayCommand(ExecutePhysicalBNCInputsCancelBtnCmd);
                return _PhysicalBNCInputsCancelBtnCmd;
            }
        }

        private ICommand _PhysicalBNCInputsCancelBtnCmd;

        private void ExecutePhysicalBNCInputsCancelBtnCmd(object obj)
        {
            // Collapsing the chooser also turns hit testing back on, through the
            // BNCPanelVisibility setter.
            BNCPanelVisibility = Visibility.Collapsed;
            MasterKnobControl = null;
        }

        public ICommand ParamGrpSelectCmdSyncOutput
        {
            get
            {
                if (_ParamGrpSelectCmdSyncOutput == null)
                    _ParamGrpSelectCmdSyncOutput = new RelayCommand(ExecuteParamGrpSelectCmdSyncOutput);
                return _ParamGrpSelectCmdSyncOutput;
            }
        }
        private ICommand _ParamGrpSelectCmdSyncOutput;


        /// <summary>
        /// Setting MasterParam notifies every parameter group to rebind its knobs. After that, each
        /// mode button is re-checked against the newly controlled output.
        /// </summary>
        private void ExecuteParamGrpSelectCmdSyncOutput(Object obj)
        {
            // The command parameter must be a SyncOutputModel.
            SyncOutputModel model = obj as SyncOutputModel;
            // The clicked panel's Type decides the value. Both SyncOutputModel panels then reset
            // IsChecked from it, so exactly one stays checked.
            MasterParam = model.Type;
            // UpdateValue also retitles knobs 3 and 4 with the newly selected output's number.
            SyncOutputs.ForEach(a => a.UpdateValue(MasterParam));
            // The knob gets its property again, so it can reflect the current value while it is
            // disabled.
            model.UpdateKnobProperty(); //Assign Property to knob so knob can take care of current val set during disable

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Subscriptions depend on the frame family: modular board status only on Enchilada and
        /// Schooner, and gearbox and scaler lists only on Slapshot, Mustang and Salsa.
        /// </summary>
        public override void Subscribe()
        {
            // Source changes go to SourceParam, reference offset changes to TimeParam, and
            // analyzer changes to the timing panel.
            SubscribeToSystemConfig();
            // Each output's horizontal, vertical and mode properties are watched.
            SubscribeToSyncOutputConfig();

            // Modular board status is watched only on Enchilada and Schooner. The other frames' IO
            // status lists are attached in the constructor.
            if (IsEnchilada || IsSchooner)
            {
                SubscribeToModularBoardStatusList();
            }

            // Gearbox and scaler lists are watched only on Slapshot, Mustang and Salsa, where
            // CheckHorizVert reads them for converter inputs.
            if (IsSlapshotMustangOrSalsa)
            {
                SubscribeGearboxConvList();
            }

            (SystemResources.Frame.SystemConfig.FrameVideoMode as INotifyPropertyChanged).PropertyChanged += FrameVideoPropertyChanged;
            // The frame mode is read once here, so the page is correct before any change event
            // arrives.
            UpdateFrameOperateMode();

            // When the engineering source list arrives, chooser entries are renamed in place.
            SubscribeToEngSrcList();
            // base.Subscribe runs last, after this page's own handlers are attached.
            base.Subscribe();
        }

        /// <summary>
        /// Detaches the handlers Subscribe attached, using the same frame-family tests.
        /// </summary>
        public override void Unsubscribe()
        {
            UnSubscribeToSystemConfig();
            UnSubscribeToSyncOutputConfig();

            if (IsEnchilada || IsSchooner)
            {
                UnSubscribeToModularBoardStatusList();
            }

            if (IsSlapshotMustangOrSalsa)
            {
                UnSubscribeGearboxConvList();
            }

            (SystemResources.Frame.SystemConfig.FrameVideoMode as INotifyPropertyChanged).PropertyChanged -= FrameVideoPropertyChanged;
            UnsubscribeFromEngSrcList();
        }

        private void SubscribeToModularBoardStatusList()
        {
            SystemResources.Frame.ListCollection.ModularBoardStatus.Subscribe();
            // Modular and IO status lists share this handler, OnBoardStatusListReady.
            modularBoardStatusListHandler = new EventHandler(OnBoardStatusListReady);
            SystemResources.Frame.ListCollection.ModularBoardStatus.ListReady += modularBoardStatusListHandler;
        }

        private void UnSubscribeToModularBoardStatusList()
        {
            SystemResources.Frame.ListCollection.ModularBoardStatus.ListReady -= modularBoardStatusListHandler;
            // Delegates with the same target and method compare equal, so this removes the stored
            // handler and leaves the field null.
            modularBoardStatusListHandler -= new EventHandler(OnBoardStatusListReady);
            SystemResources.Frame.ListCollection.ModularBoardStatus.Unsubscribe();
        }

        private void SubscribeToIOBoardStatus_16x8()
        {
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.Subscribe();
            // Same handler as the modular list, so 16x8 status changes re-resolve the source and
            // redraw the presence flags.
            IOBoardStatusListHandler_16x8 = new EventHandler(OnBoardStatusListReady);
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ListReady += IOBoardStatusListHandler_16x8;
        }

        private void UnsubscribeToIOBoardStatus_16x8()
        {
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ListReady -= IOBoardStatusListHandler_16x8;
            IOBoardStatusListHandler_16x8 -= new EventHandler(OnBoardStatusListReady);
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.Unsubscribe();
        }

        private void SubscribeToIOBoardStatus_8x4()
        {
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.Subscribe();
            // 8x4 status changes, which also cover media ports, use the same handler.
            IOBoardStatusListHandler_8x4 = new EventHandler(OnBoardStatusListReady);
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ListReady += IOBoardStatusListHandler_8x4;
        }

        private void UnsubscribeToIOBoardStatus_8x4()
        {
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ListReady -= IOBoardStatusListHandler_8x4;
            IOBoardStatusListHandler_8x4 -= new EventHandler(OnBoardStatusListReady);
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.Unsubscribe();
        }


        /// <summary>
        /// The source is re-resolved before the presence flags are redrawn, so both use the same
        /// status lists.
        /// </summary>
        protected void OnBoardStatusListReady(object sender, EventArgs e)
        {
            SourceParam.Update();
            SourceParam.UpdateBNCDisplay();
        }
        
        private void SubscribeVideoIPInput8x4List()
        {
            // The handler is attached before Subscribe, so a ready event raised while subscribing
            // has a listener in place.
            VideoIPInput8x4ListReadyHandler = new EventHandler(OnVideoIPListReady);
            SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.ListReady += VideoIPInput8x4ListReadyHandler;
            SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.Subscribe();
        }

        private void UnsubscribeVideoIPInput8x4List()
        {
            SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.ListReady -= VideoIPInput8x4ListReadyHandler;
            VideoIPInput8x4ListReadyHandler -= new EventHandler(OnVideoIPListReady);
            SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.Unsubscribe();
        }
        
        private void SubscribeVideoIPInput16x8List()
        {
            // Same attach-then-subscribe order as the 8x4 IP list.
            VideoIPInput16x8ListReadyHandler = new EventHandler(OnVideoIPListReady);
            SystemResources.Frame.ListCollection.IPInputConfigVideo16x8.ListReady += VideoIPInput16x8ListReadyHandler;
            SystemResources.Frame.ListCollection.IPInputConfigVideo16x8.Subscribe();
        }

        private void UnsubscribeVideoIPInput16x8List()
        {
            SystemResources.Frame.ListCollection.IPInputConfigVideo16x8.ListReady -= VideoIPInput16x8ListReadyHandler;
            VideoIPInput16x8ListReadyHandler -= new EventHandler(OnVideoIPListReady);
            SystemResources.Frame.ListCollection.IPInputConfigVideo16x8.Unsubscribe();
        }

        /// <summary>
        /// A new IP configuration can change which IP table applies, so only the timing panel is
        /// refreshed.
        /// </summary>
        protected void OnVideoIPListReady(object sender, EventArgs e)
        {
            TimePanel.Update();
        }

        private void SubscribeGearboxConvList()
        {
            GearboxConvListReadyHandler = new EventHandler(OnGearboxConvListReady);
            // The gearbox list is needed only on Mustang and Salsa. The scaler list is used by
            // every frame that reaches this method.
            if (IsMustangOrSalsa)
            {
                SystemResources.Frame.ListCollection.GearBoxList.ListReady += GearboxConvListReadyHandler;
                SystemResources.Frame.ListCollection.GearBoxList.Subscribe();
            }
            SystemResources.Frame.MatchSetDefScalars.ListReady += GearboxConvListReadyHandler;
            SystemResources.Frame.MatchSetDefScalars.Subscribe();
        }

        private void UnSubscribeGearboxConvList()
        {
            if (IsMustangOrSalsa)
            {
                SystemResources.Frame.ListCollection.GearBoxList.ListReady -= GearboxConvListReadyHandler;
                SystemResources.Frame.ListCollection.GearBoxList.Unsubscribe();
            }
            SystemResources.Frame.MatchSetDefScalars.ListReady -= GearboxConvListReadyHandler;
            SystemResources.Frame.MatchSetDefScalars.Unsubscribe();
            GearboxConvListReadyHandler -= new EventHandler(OnGearboxConvListReady);
        }

        /// <summary>
        /// A scaler or gearbox mode change can switch an input between MatchSync and normal
        /// checking, so the timing panel is refreshed.
        /// </summary>
        protected void OnGearboxConvListReady(object sender, EventArgs e)
        {
            TimePanel.Update();
        }

        /// <summary>
        /// Calls ResetState on the SystemConfig and SystemSwitcher state objects only.
        /// </summary>
        public override void ResetState()
        {
            SystemResources.Frame.SystemConfig.State.ResetState();
            SystemResources.Frame.SystemSwitcher.State.ResetState();
        }

        /// <summary>
        /// Each output's three properties share one handler. A change to any of them refreshes that
        /// output's panel and every mode button.
        /// </summary>
        private void SubscribeToSyncOutputConfig()
        {
            (SystemResources.Frame.SyncOutputConfig1.ReferenceHorizontalOffset as INotifyPropertyChanged).PropertyChanged += OnSyncOutput1PropertyChanged;
            (SystemResources.Frame.SyncOutputConfig1.ReferenceVerticalOffset as INotifyPropertyChanged).PropertyChanged += OnSyncOutput1PropertyChanged;
            (SystemResources.Frame.SyncOutputConfig1.SyncOutputVideoMode as INotifyPropertyChanged).PropertyChanged += OnSyncOutput1PropertyChanged;

            (SystemResources.Frame.SyncOutputConfig2.ReferenceHorizontalOffset as INotifyPropertyChanged).PropertyChanged += OnSyncOutput2PropertyChanged;
            (SystemResources.Frame.SyncOutputConfig2.ReferenceVerticalOffset as INotifyPropertyChanged).PropertyChanged += OnSyncOutput2PropertyChanged;
            (SystemResources.Frame.SyncOutputConfig2.SyncOutputVideoMode as INotifyPropertyChanged).PropertyChanged += OnSyncOutput2PropertyChanged;
        }

        private void SubscribeToEngSrcList()
        {
            SystemResources.Frame.ListCollection.EngSourceList.Subscribe();
            // When the list is ready, UpdateEngSrcList renames the entries.
            _engListReadyHandler = new EventHandler(UpdateEngSrcList);
            SystemResources.Frame.ListCollection.EngSourceList.ListReady += _engListReadyHandler;
        }

        private void UnsubscribeFromEngSrcList()
        {
            SystemResources.Frame.ListCollection.EngSourceList.ListReady -= _engListReadyHandler;
            _engListReadyHandler -= new EventHandler(UpdateEngSrcList);
            SystemResources.Frame.ListCollection.EngSourceList.Unsubscribe();
        }

        /// <summary>
        /// DiagnosticTimingAnalyzer changes go straight to the timing panel and skip SourceParam,
        /// since the source itself has not changed.
        /// </summary>
        private void SubscribeToSystemConfig()
        {
            (SystemResources.Frame.SystemConfig.AnalyzerSourceInputNumber as INotifyPropertyChanged).PropertyChanged += OnSourcePropertyChanged;

            (SystemResources.Frame.SystemConfig.ReferenceHorizontalOffsetDisplay as INotifyPropertyChanged).PropertyChanged += OnTimingPropertyChanged;
            (SystemResources.Frame.SystemConfig.ReferenceVerticalOffsetDisplay as INotifyPropertyChanged).PropertyChanged += OnTimingPropertyChanged;
            (SystemResources.Frame.SystemConfig.ReferenceHorizontalVerticalTotal as INotifyPropertyChanged).PropertyChanged += OnTimingPropertyChanged;

            (SystemResources.Frame.SystemSwitcher.DiagnosticTimingAnalyzer as INotifyPropertyChanged).PropertyChanged += OnTimingWindowChanged;
        }

        private void UnSubscribeToSyncOutputConfig()
        {
            (SystemResources.Frame.SyncOutputConfig1.ReferenceHorizontalOffset as INotifyPropertyChanged).PropertyChanged -= OnSyncOutput1PropertyChanged;
            (SystemResources.Frame.SyncOutputConfig1.ReferenceVerticalOffset as INotifyPropertyChanged).PropertyChanged -= OnSyncOutput1PropertyChanged;
            (SystemResources.Frame.SyncOutputConfig1.SyncOutputVideoMode as INotifyPropertyChanged).PropertyChanged -= OnSyncOutput1PropertyChanged;

            (SystemResources.Frame.SyncOutputConfig2.ReferenceHorizontalOffset as INotifyPropertyChanged).PropertyChanged -= OnSyncOutput2PropertyChanged;
            (SystemResources.Frame.SyncOutputConfig2.ReferenceVerticalOffset as INotifyPropertyChanged).PropertyChanged -= OnSyncOutput2PropertyChanged;
            (SystemResources.Frame.SyncOutputConfig2.SyncOutputVideoMode as INotifyPropertyChanged).PropertyChanged -= OnSyncOutput2PropertyChanged;
        }

        private void UnSubscribeToSystemConfig()
        {
            (SystemResources.Frame.SystemConfig.AnalyzerSourceInputNumber as INotifyPropertyChanged).PropertyChanged -= OnSourcePropertyChanged;

            (SystemResources.Frame.SystemConfig.ReferenceHorizontalOffsetDisplay as INotifyPropertyChanged).PropertyChanged -= OnTimingPropertyChanged;
            (SystemResources.Frame.SystemConfig.ReferenceVerticalOffsetDisplay as INotifyPropertyChanged).PropertyChanged -= OnTimingPropertyChanged;
            (SystemResources.Frame.SystemConfig.ReferenceHorizontalVerticalTotal as INotifyPropertyChanged).PropertyChanged -= OnTimingPropertyChanged;

            (SystemResources.Frame.SystemSwitcher.DiagnosticTimingAnalyzer as INotifyPropertyChanged).PropertyChanged -= OnTimingWindowChanged;
        }
        #endregion

        #region Property Changed Event Handlers
        /// <summary>
        /// A frame mode change re-reads the mode, which also recomputes the enabled sync modes, and
        /// refreshes the timing window.
        /// </summary>
        private void FrameVideoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFrameOperateMode();
        }

        /// <summary>
        /// A new analyzer source re-resolves the board and refreshes the timing panel through
        /// SourceParam.Update.
        /// </summary>
        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SourceParam.Update();
        }

        /// <summary>
        /// A change to any of the three reference values refreshes all three strings and rebinds
        /// knobs 1 and 2.
        /// </summary>
        private void OnTimingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TimeParam.Update();
        }

        /// <summary>
        /// Any change on either output re-checks all mode buttons, because they reflect whichever
        /// output MasterParam selects.
        /// </summary>
        private void OnSyncOutput1PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SyncOutputs.ForEach(a => a.UpdateValue(MasterParam));
            SyncOutputPanel1.Update();
        }

        private void OnSyncOutput2PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SyncOutputs.ForEach(a => a.UpdateValue(MasterParam));
            SyncOutputPanel2.Update();
        }

        /// <summary>
        /// Called when the frame sends a new analyzer reading.
        /// </summary>
        private void OnTimingWindowChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateTimingWindow();
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Panels are built before the knobs are initialised and before the input list is created,
        /// because the input constructors and knob setup read parent state.
        /// </summary>
        protected void Init()
        {
            // One knob control slot per knob model; MasterKnobControl starts unset.
            KnobControls = new MMS_Master.CustomControls.MMS_Knob_Control[5];
            MasterKnobControl = null;

            // TimePanel is created first, since SourceParamModel and the handlers write into it.
            TimePanel = new TimingWindowPanel(this);
            KnobPanel = new KnobPanelModel(this);
            SyncOutputPanel1 = new SyncOutputModel(this,1);
            // Output 1 starts checked, matching the default MasterParam of SyncOutput1.
            SyncOutputPanel1.IsChecked = true;
            SyncOutputPanel2 = new SyncOutputModel(this,2);

            // Both groups subscribe to this page's PropertyChanged in their constructors.
            SourceParam = new SourceParamModel(this);
            TimeParam = new SystemTimeParamModel(this);

            // Needs the KnobPanel created above; InitializeKnobs returns early without it.
            InitializeKnobs();

            // Positions 0 to 3 here are the indexes that SetSyncOutputSelection enables and
            // disables by number, so this order must not change.
            SyncOutputs = new List<SyncOutputModeModel>()
            {
                new SyncOutputModeModel(eOutputVideoMode.SD, this),
                new SyncOutputModeModel(eOutputVideoMode._720p, this),
                new SyncOutputModeModel(eOutputVideoMode._1080i, this),
                new SyncOutputModeModel(eOutputVideoMode._1080p, this)
            };

            // The input list is built only once, and later refreshes rename entries in place.
            if (PhysicalBNCInput == null)
            {
                // Entries are created here during construction. CreateEngSrcList reads the frame's
                // input counts, and the engineering source list for names.
                PhysicalBNCInput = new ObservableCollection<BNCInputModel>();
                CreateEngSrcList();
            }

            PhysicalBNCInputView.Filter += FilterPhysicalCollection;
            PhysicalBNCInputView.Refresh();
        }

        private void InitializeKnobs()
        {
            if (KnobPanel == null) return;
            List<KnobBaseModel> knobs = KnobPanel.Knobs;
            // Knob 0 selects the analyzer source, knobs 1–2 set the reference horizontal and
            // vertical offsets, and knobs 3–4 set the sync output horizontal and vertical offsets.
            // The parameter groups rely on these positions.
            knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/VideoSettings/AnalyzerSource").InnerText;
            // Knob 0 steps one input at a time.
            knobs[0].Interval = 1;
            // On Slapshot, Mustang and Salsa, the range extends to 504 so that it reaches the
            // media port numbers, which start at 501.
            knobs[0].ValueMax = IsSlapshotMustangOrSalsa ? 504 : Devices.Frame.Instance.ResourceModel.NumberOfBNCs;
            knobs[0].ValueMin = 1;
            knobs[1].Title = Resources.SWITCHER_HORIZ;
            knobs[2].Title = Resources.SWITCHER_VERT;
            knobs[1].Interval = 1;
            // Horizontal knobs 1 and 3 share the range −2749 to 2749, and vertical knobs 2 and 4
            // share −1124 to 1124, all in steps of 1.
            knobs[1].ValueMax = 2749;
            knobs[1].ValueMin = -2749;
            knobs[2].Interval = 1;
            knobs[2].ValueMax = 1124;
            knobs[2].ValueMin = -1124;
            knobs[3].Title = Resources.SYNC_OUT_HORIZ;
            knobs[4].Title = Resources.SYNC_OUT_VERT;
            knobs[3].Interval = 1;
            knobs[3].ValueMax = 2749;
            knobs[3].ValueMin = -2749;
            knobs[4].Interval = 1;
            knobs[4].ValueMax = 1124;
            knobs[4].ValueMin = -1124;
        }

        /// <summary>
        /// Builds one entry per BNC and HDMI input. On Schooner, inputs past 64 are renumbered onto
        /// the modular range. For example, i = 65 becomes input 161 at index 160, matching the
        /// numbering used by SourceParamModel. On Slapshot, Mustang and Salsa, entries past the
        /// BNCs are named MP plus a media port number counted up from M1.
        /// </summary>
        private void CreateEngSrcList()
        {
            int index = 0;
            string bncType = "";
            string engNameStr = "Input";
            // count is the number of BNCs plus HDMI inputs. mediaPort starts at M1's numeric value
            // and advances once per media port entry.
            for (int i = 1, count = (SystemResources.Frame.ResourceModel.NumberOfBNCs + SystemResources.Frame.ResourceModel.NumberOfHDMIInput), mediaPort = Convert.ToInt16(SharedEnums.MediaPortInputs.M1); i <= count; i++)
            {
                BNCInputModel input;
                if (IsSchooner && i > startIndexModSchooner)
                {
                    // For Schooner modular entries the index is index + 160 − 64, so list position
                    // 64 gets Index 160.
                    input = new BNCInputModel(index + startIndexModEnchiladaMustang - startIndexModSchooner, this);
                }
                else
                {
                    input = new BNCInputModel(index, this);
                }
                PhysicalBNCInput.Add(input);

                // Media port entries are named "MP" plus the port number. The engineering source
                // list is searched for the port number, not for i.
                if (IsSlapshotMustangOrSalsa && i > SystemResources.Frame.ResourceModel.NumberOfBNCs)
                {
                    bncType = GetEngNameFromVideoInput(mediaPort);
                    input.Name = string.Format("{0}\r\n{1}{2}", bncType, "MP", mediaPort);
                    mediaPort++;
                }
                else if (IsSchooner && i > startIndexModSchooner)
                {
                    // Schooner modular entries look up and show the renumbered input, matching
                    // their shifted Index.
                    bncType = GetEngNameFromVideoInput(i + startIndexModEnchiladaMustang - startIndexModSchooner);
                    input.Name = string.Format("{0}\r\n{1}{2}", bncType, engNameStr, i + startIndexModEnchiladaMustang - startIndexModSchooner);
                }
                else
                {
                    bncType = GetEngNameFromVideoInput(i);
                    // For example, i = 12 gives the source name or "---", a line break, then
                    // "Input12".
                    input.Name = string.Format("{0}\r\n{1}{2}", bncType, engNameStr, i);
                }
                index++;
            }
        }

        /// <summary>
        /// This only renames entries that already exist and never adds or removes any. The naming
        /// rules must stay identical to CreateEngSrcList.
        /// </summary>
        protected void UpdateEngSrcList(object sender, EventArgs e)
        {
            int index = 0;
            string bncType = "";
            string engNameStr = "Input";
            for (int i = 1, count = (SystemResources.Frame.ResourceModel.NumberOfBNCs + SystemResources.Frame.ResourceModel.NumberOfHDMIInput), mediaPort = Convert.ToInt16(SharedEnums.MediaPortInputs.M1); i <= count; i++)
            {
                // Positions past the existing list are skipped, so a larger count after creation
                // adds no entries.
                if (index < PhysicalBNCInput.Count)
                {
                    BNCInputModel input = PhysicalBNCInput[index];
                    if (IsSlapshotMustangOrSalsa && i > SystemResources.Frame.ResourceModel.NumberOfBNCs)
                    {
                        bncType = GetEngNameFromVideoInput(mediaPort);
                        input.Name = string.Format("{0}\r\n{1}{2}", bncType, "MP", mediaPort);
                        mediaPort++;
                    }
                    else if (IsSchooner && i > startIndexModSchooner)
                    {
                        bncType = GetEngNameFromVideoInput(i + startIndexModEnchiladaMustang - startIndexModSchooner);
                        input.Name = string.Format("{0}\r\n{1}{2}", bncType, engNameStr, i + startIndexModEnchiladaMustang - startIndexModSchooner);
                    }
                    else
                    {
                        bncType = GetEngNameFromVideoInput(i);
                        input.Name = string.Format("{0}\r\n{1}{2}", bncType, engNameStr, i);
                    }
                }
                index++;
            }
            // Refresh re-runs the filter, which on Salsa matches against the new names.
            PhysicalBNCInputView.Refresh();
        }

        /// <summary>
        /// Schooner and Slapshot treat the 1080p A variants as the plain 1080p modes, so the timing
        /// tables and format names are looked up under the plain key. Each assignment re-runs
        /// SetSyncOutputSelection.
        /// </summary>
        protected void UpdateFrameOperateMode()
        {
            object prop = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
            if (prop != null)
            {
                // Parsed through the text form, so the property may hold either the mode's name or
                // its number.
                SelectedFrameMode = (eFrameVideoMode)Enum.Parse(typeof(eFrameVideoMode), prop.ToString());
                if(Devices.Frame.Instance.ResourceModel.IsSchooner || Devices.Frame.Instance.ResourceModel.IsSlapshot)
                {
                    switch (SelectedFrameMode)
                    {
                        case eFrameVideoMode.FV2_HD1080P_A_50:
                            SelectedFrameMode = eFrameVideoMode.FV2_HD1080P_50;
                            break;
                        case eFrameVideoMode.FV2_HD1080P_A_5994:
                            SelectedFrameMode = eFrameVideoMode.FV2_HD1080P_5994;
                            break;
                        case eFrameVideoMode.FV2_HD1080P_A_6000:
                            SelectedFrameMode = eFrameVideoMode.FV2_HD1080P_6000;
                            break;
                    }
                }
            }
            // The timing window is refreshed even when the frame sent no mode, in which case the
            // previous mode stays selected.
            UpdateTimingWindow();
        }

        /// <summary>
        /// Returns "---" for an input with no source entry, and the source ID when the entry has no
        /// name. The list is read under its data lock.
        /// </summary>
        public string GetEngNameFromVideoInput(int videoInput)
        {
            string fullName = "---";
            var list = SystemResources.Frame.ListCollection.EngSourceList;
            // The using block releases the lock even if reading an entry throws.
            using (list.DataLock.AcquireLock())
            {
                // The first entry whose VideoInput matches wins; later duplicates are ignored.
                foreach (EngSrcItem o in list.ItemList)
                {
                    if (o.VideoInput == videoInput)
                    {
                        string engSrcName = o.EngSourceName;
                        if (!string.IsNullOrEmpty(engSrcName))
                        {
                            fullName = engSrcName;
                        }
                        else
                        {
                            fullName = o.EngSourceID.ToString();
                        }
                        break;
                    }
                }
            }

            return fullName;
        }

        /// <summary>
        /// Page-level entry point used by frame mode and analyzer changes; both end in
        /// TimePanel.Update.
        /// </summary>
        protected void UpdateTimingWindow()
        {
            TimePanel.Update();
        }
        #endregion

        #region Dialog Box
        /// <summary>
        /// Returns true only when the operator accepts the OK/Cancel caution dialog.
        /// </summary>
        public bool DisplayWarningMessage(string message)
        {
            // The caption text is read from the localization document.
            string caution = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText;
            Dialog_Box dlgBox = new Dialog_Box(caution, message, MessageBoxButton.OKCancel);
            // Owned by the main window and kept topmost, so it stays above the page; ShowDialog
            // blocks until the operator closes it.
            dlgBox.Owner = Application.Current.MainWindow;
            dlgBox.Topmost = true;
            dlgBox.MMS_Icon = DialogBoxIcon.Caution;
            dlgBox.messageTextBox.FontSize = 16;
            dlgBox.ShowDialog();

            return dlgBox.IsAccepted;
        }

        #endregion
    }
}
