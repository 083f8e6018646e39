/*
 * Works out the input sync rate label for the video settings view and publishes it through the
 * InputSyncRate property. Update hands the model to a fixed strategy object. That object reads the
 * third entry of the parent view model's sync list and sets the label to "PTP" when it is checked.
 * Otherwise it parses the frame's configured sync video mode into eFrameVideoMode and looks up its
 * text in textDic. The other tables map reference types and scan types to text pieces.
 * FrameStatusClass is a separate holder pairing a status text with a brush.
 */
using EMS.Interfaces;
using System;
using System.Linq;
using UIShared.ViewModel;
using MMS_Master;

using System.Collections.Generic;

using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    public class SyncRateModel : ModelBase, ISyncRateModel
    {
        /// <summary>
        /// Set once by the constructor and dereferenced on every Update through SyncPanel.SyncList,
        /// so it must be non-null before Update is called.
        /// </summary>
        VideoSettingsVM parent;

        string inputSyncRate;
        /// <summary>
        /// Bound label text; it stays null until the first Update that finds either PTP or a known
        /// video mode.
        /// </summary>
        public string InputSyncRate
        {
            get
            {
                return inputSyncRate;
            }
            set
            {
                // The ordinal string comparison means repeated Updates that produce the same text
                // raise no PropertyChanged, so bindings refresh only on a real change.
                if (inputSyncRate != value)
                {
                    inputSyncRate = value;
                    OnPropertyChanged("InputSyncRate");
                }
            }
        }

        /// <summary>
        /// Several modes share one label, so the label cannot be mapped back to a single mode. For
        /// example, e1080p50_1_1, e1080p50_DL and e1080p50_Quad all show "1080pA/50Hz", and
        /// ei2k2398 shows the same text as e1080sf2398_2_1. The interlaced entries carry the halved
        /// figure, e.g. e1080i50_2_1 gives "1080i/25Hz". A mode missing here leaves InputSyncRate
        /// unchanged on Update.
        /// </summary>
        Dictionary<SharedEnums.eFrameVideoMode, string> textDic = new Dictionary<SharedEnums.eFrameVideoMode, string>()
        {
            { eFrameVideoMode.e525i2997_270Mb, "525i/29.97Hz" },
            { eFrameVideoMode.e525i2997_DL,    "525i/29.97Hz" },
            { eFrameVideoMode.e625_270Mb,      "625i/25Hz" },
            { eFrameVideoMode.e625_270Mb_VBI,  "625i/25Hz" },
            { eFrameVideoMode.e720p50_1_1,     "720p/50Hz" },
            { eFrameVideoMode.e720p5994_1_1,   "720p/59.94Hz" },
            { eFrameVideoMode.e720p60_1_1,     "720p/60Hz" },
            { eFrameVideoMode.e1080i50_2_1,    "1080i/25Hz" },
            { eFrameVideoMode.e1080i5994_2_1,  "1080i/29.97Hz" },
            { eFrameVideoMode.e1080i60_2_1,    "1080i/30Hz" },
            { eFrameVideoMode.e1080sf2398_2_1, "1080sf/23.98Hz" },
            { eFrameVideoMode.e1080sf24_2_1,   "1080sf/24Hz" },
            { eFrameVideoMode.e1080sf25_2_1,   "1080sf/25Hz" },
            { eFrameVideoMode.e1080sf2997_2_1, "1080sf/29.97Hz" },
            { eFrameVideoMode.e1080sf30_2_1,   "1080sf/30Hz" },
            { eFrameVideoMode.e1080p50_1_1,    "1080pA/50Hz" },
            { eFrameVideoMode.e1080p5994_1_1,  "1080pA/59.94Hz" },
            { eFrameVideoMode.e1080p60_1_1,    "1080pA/60Hz" },
            { eFrameVideoMode.e1080p50_LevelB,   "1080pB/50Hz" },
            { eFrameVideoMode.e1080p5994_LevelB, "1080pB/59.94Hz" },
            { eFrameVideoMode.e1080p60_LevelB,   "1080pB/60Hz" },
            { eFrameVideoMode.e1080p50_DL,     "1080pA/50Hz" },
            { eFrameVideoMode.e1080p5994_DL,   "1080pA/59.94Hz" },
            { eFrameVideoMode.e1080p60_DL,     "1080pA/60Hz" },
            { eFrameVideoMode.e1080p50_Quad,   "1080pA/50Hz" },
            { eFrameVideoMode.e1080p5994_Quad, "1080pA/59.94Hz" },
            { eFrameVideoMode.e1080p60_Quad,   "1080pA/60Hz" },
            { eFrameVideoMode.e1080p6,         "1080p/23Hz" },
            { eFrameVideoMode.e1080p24,        "1080p/24Hz" },
            { eFrameVideoMode.e1080p25,        "1080p/25Hz" },
            { eFrameVideoMode.e1080p2997,      "1080p/29Hz" },
            { eFrameVideoMode.e1080p30,        "1080p/30Hz" },
            { eFrameVideoMode.e2160p234,       "2160p/23Hz" },
            { eFrameVideoMode.e2160p24,        "2160p/24Hz" },
            { eFrameVideoMode.e2160p252,       "2160p/25Hz" },
            { eFrameVideoMode.e2160p2997,      "2160p/29Hz" },
            { eFrameVideoMode.e2160p30,        "2160p/30Hz" },
            { eFrameVideoMode.e2160p50,        "2160p/50Hz" },
            { eFrameVideoMode.e2160p5994,      "2160p/59Hz" },
            { eFrameVideoMode.e2160p60,        "2160p/60Hz" },
            { eFrameVideoMode.ei2k2398,        "1080sf/23.98Hz" },
            { eFrameVideoMode.ei2k2400,        "1080sf/24Hz" },
            { eFrameVideoMode.ei2k2500,        "1080sf/25Hz" },
            { eFrameVideoMode.ei2k2997,        "1080sf/29.97Hz" },
            { eFrameVideoMode.ei2k3000,        "1080sf/30Hz" },
            { eFrameVideoMode.e2160p6SF35,     "2160p/23Hz" },
            { eFrameVideoMode.e2160p24SF35,    "2160p/24Hz" },
            { eFrameVideoMode.e2160p252SF35,   "2160p/25Hz" },
            { eFrameVideoMode.e2160p2997SF35,  "2160p/29Hz" },
            { eFrameVideoMode.e2160p30SF35,    "2160p/30Hz" },
            { eFrameVideoMode.e2160p50SF35,    "2160p/50Hz" },
            { eFrameVideoMode.e2160p5994SF35,  "2160p/59Hz" },
            { eFrameVideoMode.e2160p60SF35,    "2160p/60Hz" },
            { eFrameVideoMode.e2160p6_2SI,     "2160p/23Hz" },
            { eFrameVideoMode.e2160p24_2SI,    "2160p/24Hz" },
            { eFrameVideoMode.e2160p252_2SI,   "2160p/25Hz" },
            { eFrameVideoMode.e2160p2997_2SI,  "2160p/29Hz" },
            { eFrameVideoMode.e2160p30_2SI,    "2160p/30Hz" },
            { eFrameVideoMode.e2160p50_2SI,    "2160p/50Hz" },
            { eFrameVideoMode.e2160p5994_2SI,  "2160p/59Hz" },
            { eFrameVideoMode.e2160p60_2SI,    "2160p/60Hz" },
        };

        /// <summary>
        /// Each key gets its own instance; the three 1080 reference types use separate REF1080
        /// objects that hold identical tables.
        /// </summary>
        Dictionary<SharedEnums.eRefType, SyncRateClass> syncDic = new Dictionary<eRefType, SyncRateClass>()
        {
            { eRefType.REF525,      new REF525() },
            { eRefType.REF625,      new REF625() },
            { eRefType.HDREF720p,   new REF720() },
            { eRefType.HDREF1080i,  new REF1080() },
            { eRefType.HDREF1080p,  new REF1080() },
            { eRefType.HDREF1080sf, new REF1080() },
            { eRefType.SRREF23601,  new REF2160() },
        };

        /// <summary>
        /// Suffix text per scan type, e.g. SegmentedFrame gives "sf".
        /// </summary>
        Dictionary<eScanType, string> ScanText = new Dictionary<eScanType, string>()
        {
            { eScanType.Interlaced,        "i"},
            { eScanType.Progressive,       "p"},
            { eScanType.SegmentedFrame,    "sf"},
        };

        /// <summary>
        /// Declared inside the model so that implementations nested here can read its private
        /// fields, such as parent and textDic.
        /// </summary>
        interface IStrategy { void Update(SyncRateModel model); }
        /// <summary>
        /// Chosen at construction and never replaced, so every Update runs the same logic.
        /// </summary>
        IStrategy _strategy = new SyncRateModel_Enchilada();        

        public SyncRateModel(VideoSettingsVM parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Must be called again whenever the sync selection or the frame's sync video mode changes;
        /// nothing here watches for those changes.
        /// </summary>
        public void Update()
        {
            _strategy.Update(this);
        }

        /// <summary>
        /// Pairs a reference's line count text with a rate text chosen from a frame rate and a
        /// pixel rate type.
        /// </summary>
        public abstract class SyncRateClass
        {
            public abstract string LineRate { get; }            
            public abstract string GetRate(eVideoFrameRate rate, ePixelRateType pixelrate);
        }
        public class REF525 : SyncRateClass
        {
            public override string LineRate
            {
                get { return "525"; }
            }

            /// <summary>
            /// Returns the same text whatever the arguments.
            /// </summary>
            public override string GetRate(eVideoFrameRate rate, ePixelRateType pixelrate)
            {
                return "29.97Hz";
            }
        }
        public class REF625 : SyncRateClass
        {
            public override string LineRate
            {
                get { return "625"; }
            }

            /// <summary>
            /// Returns the same text whatever the arguments.
            /// </summary>
            public override string GetRate(eVideoFrameRate rate, ePixelRateType pixelrate)
            {
                return "25Hz";
            }
        }

        public class REF720 : SyncRateClass
        {
            public override string LineRate
            {
                get { return "720"; }
            }

            /// <summary>
            /// Over gives the fractional rate and Under the integer one where they differ. For
            /// example, (Hz_60, Over) gives "59.94Hz", while Hz_50 gives "50Hz" either way. Any
            /// other frame rate, such as Hz_25, has no entry.
            /// </summary>
            Dictionary<eVideoFrameRate, Dictionary<ePixelRateType, string>> rateDic = new Dictionary<eVideoFrameRate, Dictionary<ePixelRateType, string>>()
            {
                { eVideoFrameRate.Hz_50, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "50Hz" },
                        { ePixelRateType.Under, "50Hz" },                        
                    }
                },
                { eVideoFrameRate.Hz_60, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "59.94Hz" },
                        { ePixelRateType.Under, "60Hz" },
                    }
                },
            };

            public override string GetRate(eVideoFrameRate rate, ePixelRateType pixelrate)
            {
                // Both levels are checked before indexing, so an unknown rate or pixel type yields
                // string.Empty rather than a KeyNotFoundException.
                if (rateDic.ContainsKey(rate) && rateDic[rate].ContainsKey(pixelrate))
                {
                    return rateDic[rate][pixelrate];
                }
                return string.Empty;
            }
        }
        public class REF1080 : SyncRateClass
        {
            public override string LineRate
            {
                get { return "1080"; }
            }

            /// <summary>
            /// Pairs of frame rates collapse to one figure. Hz_50 and Hz_25 both give "25Hz", Hz_48
            /// behaves like Hz_24, and Hz_60 like Hz_30. So (Hz_60, Over) gives "29.97Hz" and
            /// (Hz_48, Under) gives "24Hz".
            /// </summary>
            Dictionary<eVideoFrameRate, Dictionary<ePixelRateType, string>> rateDic = new Dictionary<eVideoFrameRate, Dictionary<ePixelRateType, string>>()
            {
                { eVideoFrameRate.Hz_25, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "25Hz" },
                        { ePixelRateType.Under, "25Hz" },                        
                    }
                },
                { eVideoFrameRate.Hz_50, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "25Hz" },
                        { ePixelRateType.Under, "25Hz" },                        
                    }
                },
                { eVideoFrameRate.Hz_24, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "23.97Hz" },
                        { ePixelRateType.Under, "24Hz" },
                    }
                },
                { eVideoFrameRate.Hz_30, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "29.97Hz" },
                        { ePixelRateType.Under, "30Hz" },
                    }
                },
                { eVideoFrameRate.Hz_48, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "23.97Hz" },
                        { ePixelRateType.Under, "24Hz" },
                    }
                },
                { eVideoFrameRate.Hz_60, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "29.97Hz" },
                        { ePixelRateType.Under, "30Hz" },
                    }
                },
            };

            public override string GetRate(eVideoFrameRate rate, ePixelRateType pixelrate)
            {
                // Same two-level guard as in REF720; a missing key returns string.Empty.
                if (rateDic.ContainsKey(rate) && rateDic[rate].ContainsKey(pixelrate))
                {
                    return rateDic[rate][pixelrate];
                }
                return string.Empty;
            }
        }

        public class REF2160 : SyncRateClass
        {
            public override string LineRate
            {
                get { return "2160"; }
            }

            /// <summary>
            /// Holds the same values as REF1080's table but is a separate copy, so an edit to one
            /// does not affect the other.
            /// </summary>
            Dictionary<eVideoFrameRate, Dictionary<ePixelRateType, string>> rateDic = new Dictionary<eVideoFrameRate, Dictionary<ePixelRateType, string>>()
            {
                { eVideoFrameRate.Hz_25, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "25Hz" },
                        { ePixelRateType.Under, "25Hz" },                        
                    }
                },
                { eVideoFrameRate.Hz_50, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "25Hz" },
                        { ePixelRateType.Under, "25Hz" },                        
                    }
                },
                { eVideoFrameRate.Hz_24, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "23.97Hz" },
                        { ePixelRateType.Under, "24Hz" },
                    }
                },
                { eVideoFrameRate.Hz_30, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "29.97Hz" },
                        { ePixelRateType.Under, "30Hz" },
                    }
                },
                { eVideoFrameRate.Hz_48, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "23.97Hz" },
                        { ePixelRateType.Under, "24Hz" },
                    }
                },
                { eVideoFrameRate.Hz_60, new Dictionary<ePixelRateType, string>() 
                    {
                        { ePixelRateType.Over, "29.97Hz" },
                        { ePixelRateType.Under, "30Hz" },
                    }
                },
            };

            public override string GetRate(eVideoFrameRate rate, ePixelRateType pixelrate)
            {
                // A missing key returns string.Empty instead of throwing.
                if (rateDic.ContainsKey(rate) && rateDic[rate].ContainsKey(pixelrate))
                {
                    return rateDic[rate][pixelrate];
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The only IStrategy implementation here; it writes its result straight into the model's
        /// InputSyncRate.
        /// </summary>
        private class SyncRateModel_Enchilada : IStrategy
        {
            #region IStrategy Members
            
            public void Update(SyncRateModel model)
            {
                // The checkbox at index 2 decides between PTP and video sync. ElementAt throws
                // ArgumentOutOfRangeException if SyncList holds fewer than three entries.
                if (model.parent.SyncPanel.SyncList.ElementAt(2).IsChecked)//PTP
                {
                    model.InputSyncRate = "PTP";
                }
                else
                {
                    // With no configured mode, nothing is assigned and the previous label stays
                    // visible.
                    if (SystemResources.Frame.SystemConfig.SyncVideoMode.Property != null)
                    {
                        // The round trip through ToString accepts an enum member name or a numeric
                        // string. A numeric value that is not a defined member parses without
                        // error and is then filtered out by the ContainsKey check. Any other text
                        // makes Enum.Parse throw ArgumentException.
                        var modeEnum = (SharedEnums.eFrameVideoMode)Enum.Parse(typeof(SharedEnums.eFrameVideoMode), SystemResources.Frame.SystemConfig.SyncVideoMode.Property.ToString());
                        // Unknown modes are skipped silently rather than clearing the label.
                        if (model.textDic.ContainsKey(modeEnum))
                        {
                            model.InputSyncRate = model.textDic[modeEnum];
                        }
                    }                    
                }
            }
            
            #endregion
        }
    }

    /// <summary>
    /// Immutable pair of a display text and a WPF brush; both values are fixed by the constructor
    /// since the setters are private.
    /// </summary>
    public class FrameStatusClass
    {
        public string Text { get; private set; }
        /// <summary>
        /// The brush instance passed in is stored as is and exposed directly to callers.
        /// </summary>
        public System.Windows.Media.SolidColorBrush Color { get; private set; }

        public FrameStatusClass(string text, System.Windows.Media.SolidColorBrush color)
        {
            Text = text;
            Color = color;
        }
    }
}
