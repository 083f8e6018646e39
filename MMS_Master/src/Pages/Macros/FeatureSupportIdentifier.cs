/*
 * Decides whether a macro item may be offered in a builder list or opened in an editor, depending
 * on the current frame's system model. The single shared instance, reached through Instance, holds
 * a table mapping each model to a strategy. The public checks read
 * SystemResources.Frame.SystemModel on every call and pass a display name or macro line field to
 * that model's strategy. Two strategies reject any text that contains a keyword from their lists,
 * and their constructors add the AUX and GPI numbers that lie beyond the frame's counts. Every
 * other strategy accepts everything.
 */
using System.Collections.Generic;
using SharedEnums;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Callers reach this class only through the Instance singleton, because the constructor is
    /// protected.
    /// </summary>
    public class FeatureSupportIdentifier : IFeatureSupportIdentifier
    {
        #region Stragegy

        /// <summary>
        /// Looked up with the indexer, so a model missing from this table makes every check throw
        /// KeyNotFoundException. Each entry gets its own strategy object, so SCHOONER and
        /// SCHOONER_FR each build their own keyword lists. The table is filled when the singleton
        /// is constructed, which is also when the AUX/GPI counts are read.
        /// </summary>
        public Dictionary<E_SystemModel, IIsSupportStrategy> _strategy = new Dictionary<E_SystemModel, IIsSupportStrategy>()
        {
            {E_SystemModel.SYSTEM_MODEL_SCHOONER, new SchoonerSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_SCHOONER_FR, new SchoonerSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_ENCHILADA, new EnchiladaSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_ENCHILADA_FR, new EnchiladaSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_SLAPSHOT, new SlapshotSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_MUSTANG, new MustangSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_SALSA, new SalsaSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_TACO, new NullSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_MOCHA, new MochaSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_INVALID, new NullSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_TORTILLA, new NullSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_BURRITO, new NullSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_LAST, new NullSupportStrategy()},
            {E_SystemModel.SYSTEM_MODEL_CAPSULE, new NullSupportStrategy()},
        };
        /// <summary>
        /// Each method returns true when the given text is supported and false when it must be
        /// hidden or refused.
        /// </summary>
        public interface IIsSupportStrategy
        {
            bool IsSupportBuilder(string strName);
            bool IsSupportEditor(string strName);
        }
        /// <summary>
        /// Accepts every name for both checks, so models mapped here (including INVALID and LAST)
        /// impose no restriction.
        /// </summary>
        private class NullSupportStrategy : IIsSupportStrategy
        {
            public bool IsSupportBuilder(string strName)
            {
                return true;
            }
            public bool IsSupportEditor(string strName)
            {
                return true;
            }

        }
        /// <summary>
        /// Accepts every name for both builder and editor checks.
        /// </summary>
        private class EnchiladaSupportStrategy : IIsSupportStrategy
        {
            public bool IsSupportBuilder(string strName)
            {
                return true;
            }
            public bool IsSupportEditor(string strName)
            {
                return true;
            }

        }
        /// <summary>
        /// Rejects any text that contains one of its keywords, comparing both sides in lower case.
        /// The builder and editor checks use separate lists, and the editor list is the larger one.
        /// </summary>
        private class SchoonerSupportStrategy : IIsSupportStrategy
        {
            #region Editor
            private List<uint> _unSupported_DID_List = new List<uint>(){
            0x84068909,0x84069909,0x8406A909,0x8406B909,0x8406C909,0x8406DA09,0x86000040,0x24000500,0x24000510,0x24000520,0x24000530,
            0x24000540,0x8406890B,0x8406990B,0x8406A90B,0x8406B90B,0x8406C90B,0x8406DA0B,0x86000050,0x24000600,0x24000610,0x24000620,
            0x24000630,0x24000640,0x73000050,0x73000051,0x73000052,0x73000053,0x73000054,0x7300005A,0x73000060,0x73000061,0x73000062,
            0x73000063,0x73000064,0x7300006A,0x84068509,0x84069509,0x8406A509,0x8406B509,0x8406C509,0x74000070,0x74000071,0x74000072,
            0x74000073,0x74000074,0x7400007A,0x8406850B,0x8406950B,0x8406A50B,0x8406B50B,0x8406C50B,0x74000080,0x74000081,0x74000082,
            0x74000083,0x74000084,0x7400008A,0x92000040,0x92000041,0x92000042,0x92000043,0x92000044,0x9200004A,0x92001040,0x92001041,
            0x92001042,0x92001043,0x92001044,0x9200104A,0x92000140,0x92000141,0x92000142,0x92000143,0x92000144,0x9200014A,0x92001140,
            0x92001141,0x92001142,0x92001143,0x92001144,0x9200114A,0xAD000140,0xAD000141,0xAD000142,0xAD000143,0xAD000144,0xAD00014A,
            0x92000050,0x92000051,0x92000052,0x92000053,0x92000054,0x9200005A,0x92001050,0x92001051,0x92001052,0x92001053,0x92001054,
            0x9200105A,0x92000150,0x92000151,0x92000152,0x92000153,0x92000154,0x9200015A,0x92001150,0x92001151,0x92001152,0x92001153,
            0x92001154,0x9200115A,0xAD000150,0xAD000151,0xAD000152,0xAD000153,0xAD000154,0xAD00015A,0x30000040,0x30000041,0x30000042,
            0x30000043,0x30000044,0x3000004A,0x30000140,0x30000141,0x30000142,0x30000143,0x30000144,0x3000014A,0x0B000040,0x0B000041,
            0x0B000042,0x0B000043,0x0B000044,0x0B00004A,0x0B000140,0x0B000141,0x0B000142,0x0B000143,0x0B000144,0x0B00014A,0x0B000240,
            0x0B000241,0x0B000242,0x0B000243,0x0B000244,0x0B00024A,0x0C000040,0x0C000041,0x0C000042,0x0C000043,0x0C000044,0x0C00004A,
            0x0C000140,0x0C000141,0x0C000142,0x0C000143,0x0C000144,0x0C00014A,
            };

            /// <summary>
            /// Entries checked against builder display names; the constructor appends AUX and GPI
            /// entries to this list.
            /// </summary>
            private List<string> _unSupported_keyword_builder_list = new List<string>()
            {
                "Key 5",
                "Key 6",
                "iDPM 5",
                "iDPM 6",
                "Channel_5",
                "Channel_6"
            };

            /// <summary>
            /// Matching is literal apart from case, so each spacing or punctuation variant needs
            /// its own entry ("Key5", "Key 5", "Keyer: 5"). A short entry such as "U1" matches any
            /// text containing u1 anywhere.
            /// </summary>
            private List<string> _unSupported_keyword_editor_list = new List<string>()
            {
                "Key5",
                "Key6",
                "Key 5",
                "Key 6",
                "Keyer5",
                "Keyer6",
                "Keyer 5",
                "Keyer 6",
                "Keyer:5",
                "Keyer:6",
                "Keyer: 5",
                "Keyer: 6",
                "U1",
                "U2",
                "Util1",
                "Util2",
                "iDPMCh5",
                "iDPMCh6",
                "DPM:Ch5",
                "DPM:Ch6",
                "Chan 5",
                "Chan 6",
                "ChanCh5",
                "ChanCh6",
                "KeyWipe5",
                "KeyWipe6",
                "eDPM 5",
                "eDPM 6"
            };
            #endregion

            /// <summary>
            /// Builds the numbered entries from the frame's resource counts, read once here. For
            /// example, NumberOfAuxBusses = 48 adds "AUX 49" through "AUX 96", and a count of 96 or
            /// more adds nothing.
            /// </summary>
            public SchoonerSupportStrategy()
            {
                {
                    // The upper bound of 96 is fixed, so only AUX numbers from count+1 up to 96
                    // are marked unsupported.
                    for (int i = SystemResources.Frame.ResourceModel.NumberOfAuxBusses + 1; i <= 96; ++i)
                    {
                        _unSupported_keyword_editor_list.Add(string.Format("AUX {0}", i));
                        _unSupported_keyword_builder_list.Add(string.Format("AUX {0}", i));
                    }
                }

                {
                    // Same pattern for GPI with an upper bound of 32. For example,
                    // NumberOfGPIOutput = 16 adds "GPI 17" through "GPI 32" to both lists.
                    for (int i = SystemResources.Frame.ResourceModel.NumberOfGPIOutput + 1; i <= 32; ++i)
                    {
                        _unSupported_keyword_editor_list.Add(string.Format("GPI {0}", i));
                        _unSupported_keyword_builder_list.Add(string.Format("GPI {0}", i));
                    }
                }
            }

            /// <summary>
            /// Returns false at the first keyword found inside strName, otherwise true. For
            /// example, "Preset Key 5" lowercases to contain "key 5" and is rejected, and so is
            /// "Key 50". A null strName throws NullReferenceException, since the list is never
            /// empty.
            /// </summary>
            public bool IsSupportBuilder(string strName)
            {
                foreach (string key in _unSupported_keyword_builder_list)
                {
                    if (strName.ToLower().Contains(key.ToLower()))
                        return false;
                }

                return true;
            }
            /// <summary>
            /// Same substring test against the editor list. For example, "DPM:Ch6 Gain" contains
            /// "dpm:ch6" and returns false, while "DPM:Ch4 Gain" passes unless an added AUX/GPI
            /// entry matches.
            /// </summary>
            public bool IsSupportEditor(string strName)
            {
                foreach (string key in _unSupported_keyword_editor_list)
                {
                    if (strName.ToLower().Contains(key.ToLower()))
                        return false;
                }

                return true;
            }
        }


        /// <summary>
        /// Holds the same lists and logic as SchoonerSupportStrategy as a separate copy, so editing
        /// one does not change the other.
        /// </summary>
        private class SlapshotSupportStrategy : IIsSupportStrategy
        {
            #region Editor
            private List<uint> _unSupported_DID_List = new List<uint>(){
            0x84068909,0x84069909,0x8406A909,0x8406B909,0x8406C909,0x8406DA09,0x86000040,0x24000500,0x24000510,0x24000520,0x24000530,
            0x24000540,0x8406890B,0x8406990B,0x8406A90B,0x8406B90B,0x8406C90B,0x8406DA0B,0x86000050,0x24000600,0x24000610,0x24000620,
            0x24000630,0x24000640,0x73000050,0x73000051,0x73000052,0x73000053,0x73000054,0x7300005A,0x73000060,0x73000061,0x73000062,
            0x73000063,0x73000064,0x7300006A,0x84068509,0x84069509,0x8406A509,0x8406B509,0x8406C509,0x74000070,0x74000071,0x74000072,
            0x74000073,0x74000074,0x7400007A,0x8406850B,0x8406950B,0x8406A50B,0x8406B50B,0x8406C50B,0x74000080,0x74000081,0x74000082,
            0x74000083,0x74000084,0x7400008A,0x92000040,0x92000041,0x92000042,0x92000043,0x92000044,0x9200004A,0x92001040,0x92001041,
            0x92001042,0x92001043,0x92001044,0x9200104A,0x92000140,0x92000141,0x92000142,0x92000143,0x92000144,0x9200014A,0x92001140,
            0x92001141,0x92001142,0x92001143,0x92001144,0x9200114A,0xAD000140,0xAD000141,0xAD000142,0xAD000143,0xAD000144,0xAD00014A,
            0x92000050,0x92000051,0x92000052,0x92000053,0x92000054,0x9200005A,0x92001050,0x92001051,0x92001052,0x92001053,0x92001054,
            0x9200105A,0x92000150,0x92000151,0x92000152,0x92000153,0x92000154,0x9200015A,0x92001150,0x92001151,0x92001152,0x92001153,
            0x92001154,0x9200115A,0xAD000150,0xAD000151,0xAD000152,0xAD000153,0xAD000154,0xAD00015A,0x30000040,0x30000041,0x30000042,
            0x30000043,0x30000044,0x3000004A,0x30000140,0x30000141,0x30000142,0x30000143,0x30000144,0x3000014A,0x0B000040,0x0B000041,
            0x0B000042,0x0B000043,0x0B000044,0x0B00004A,0x0B000140,0x0B000141,0x0B000142,0x0B000143,0x0B000144,0x0B00014A,0x0B000240,
            0x0B000241,0x0B000242,0x0B000243,0x0B000244,0x0B00024A,0x0C000040,0x0C000041,0x0C000042,0x0C000043,0x0C000044,0x0C00004A,
            0x0C000140,0x0C000141,0x0C000142,0x0C000143,0x0C000144,0x0C00014A,
            };

            /// <summary>
            /// Entries checked against builder display names; the constructor extends this list
            /// with AUX and GPI entries.
            /// </summary>
            private List<string> _unSupported_keyword_builder_list = new List<string>()
            {
                "Key 5",
                "Key 6",
                "iDPM 5",
                "iDPM 6",
                "Channel_5",
                "Channel_6"
            };

            /// <summary>
            /// Same literal, case-insensitive variants as the Schooner editor list; every spelling
            /// to be refused must appear here.
            /// </summary>
            private List<string> _unSupported_keyword_editor_list = new List<string>()
            {
                "Key5",
                "Key6",
                "Key 5",
                "Key 6",
                "Keyer5",
                "Keyer6",
                "Keyer 5",
                "Keyer 6",
                "Keyer:5",
                "Keyer:6",
                "Keyer: 5",
                "Keyer: 6",
                "U1",
                "U2",
                "Util1",
                "Util2",
                "iDPMCh5",
                "iDPMCh6",
                "DPM:Ch5",
                "DPM:Ch6",
                "Chan 5",
                "Chan 6",
                "ChanCh5",
                "ChanCh6",
                "KeyWipe5",
                "KeyWipe6",
                "eDPM 5",
                "eDPM 6"
            };
            #endregion

            /// <summary>
            /// Appends "AUX n" for n above NumberOfAuxBusses up to 96, and "GPI n" for n above
            /// NumberOfGPIOutput up to 32, reading the counts once at construction.
            /// </summary>
            public SlapshotSupportStrategy()
            {
                {
                    for (int i = SystemResources.Frame.ResourceModel.NumberOfAuxBusses + 1; i <= 96; ++i)
                    {
                        _unSupported_keyword_editor_list.Add(string.Format("AUX {0}", i));
                        _unSupported_keyword_builder_list.Add(string.Format("AUX {0}", i));
                    }
                }

                {
                    for (int i = SystemResources.Frame.ResourceModel.NumberOfGPIOutput + 1; i <= 32; ++i)
                    {
                        _unSupported_keyword_editor_list.Add(string.Format("GPI {0}", i));
                        _unSupported_keyword_builder_list.Add(string.Format("GPI {0}", i));
                    }
                }
            }

            /// <summary>
            /// Returns false at the first builder keyword contained in strName, comparing in lower
            /// case.
            /// </summary>
            public bool IsSupportBuilder(string strName)
            {
                foreach (string key in _unSupported_keyword_builder_list)
                {
                    if (strName.ToLower().Contains(key.ToLower()))
                        return false;
                }

                return true;
            }
            /// <summary>
            /// Returns false at the first editor keyword contained in strName, comparing in lower
            /// case.
            /// </summary>
            public bool IsSupportEditor(string strName)
            {
                foreach (string key in _unSupported_keyword_editor_list)
                {
                    if (strName.ToLower().Contains(key.ToLower()))
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Accepts every name for both checks.
        /// </summary>
        private class MustangSupportStrategy : IIsSupportStrategy
        {
            public bool IsSupportBuilder(string strName)
            {
                return true;
            }
            public bool IsSupportEditor(string strName)
            {
                return true;
            }

        }

        /// <summary>
        /// Accepts every name for both checks.
        /// </summary>
        private class SalsaSupportStrategy : IIsSupportStrategy
        {
            public bool IsSupportBuilder(string strName)
            {
                return true;
            }
            public bool IsSupportEditor(string strName)
            {
                return true;
            }
        }

        /// <summary>
        /// Accepts every name for both checks.
        /// </summary>
        private class MochaSupportStrategy : IIsSupportStrategy
        {
            public bool IsSupportBuilder(string strName)
            {
                return true;
            }
            public bool IsSupportEditor(string strName)
            {
                return true;
            }
        }
        #endregion

        #region Singleton
        /// <summary>
        /// Protected so instances come from the Instance property or a subclass; creating one also
        /// builds the whole strategy table.
        /// </summary>
        protected FeatureSupportIdentifier()
        {
        }
        /// <summary>
        /// Stays null until the first read of Instance creates the shared object.
        /// </summary>
        private static IFeatureSupportIdentifier _Instance = null;

        #endregion Singleton

        #region IFeatureSupportIdentifier

        /// <summary>
        /// The model is read on each call, so the strategy chosen follows the frame's current
        /// model. The AUX/GPI entries inside that strategy keep the counts from when the singleton
        /// was built.
        /// </summary>
        public bool IsSupportBuilder(GuiListItem guiItem)
        {
            return _strategy[SystemResources.Frame.SystemModel].IsSupportBuilder(guiItem.DisplayName);
        }

        /// <summary>
        /// Both DataValue and Did must pass the model's editor keyword test. DataValue is tested
        /// first, and the first rejection returns false without checking Did.
        /// </summary>
        public bool IsSupportEditor(MacroLineInfo macroLine)
        {
            // Looked up by the current system model; throws if that model has no table entry.
            if (!_strategy[SystemResources.Frame.SystemModel].IsSupportEditor(macroLine.DataValue))
                return false;

            // Did goes through the same keyword test, so a keyword found in either field refuses
            // the line.
            if (!_strategy[SystemResources.Frame.SystemModel].IsSupportEditor(macroLine.Did))
                return false;

            return true;
        }

        /// <summary>
        /// Creates the object on first read and returns the same one afterwards. That first read is
        /// when the strategies capture the frame's AUX and GPI counts.
        /// </summary>
        public static IFeatureSupportIdentifier Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new FeatureSupportIdentifier();
                return _Instance;
            }
        }


        #endregion IFeatureSupportIdentifier
    }
}
