/*
 * Represents one mix-effect logical resource on the engineering acquire page. It turns device IDs
 * into one-based indexes and back, and builds display names through MixEffectNameFormatter.
 * AssignFrom copies an assignment item in and then takes the physical index from the low byte of
 * the physical device ID. The reverse mapping, from index to logical ID, uses a fixed table. The
 * bindable properties raise change notifications only when their value actually changes, and a
 * keyer count change also refreshes the derived display text.
 */
using System.Collections.Generic;
using Devices.ResourceAcquisition;
using SharedEnums;
using MMS_Master.Localization;
using Devices;
using Devices.CPLClientDotNet;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class MixEffectLogicalResourceViewModel : LogicalResourceViewModel
    {
        public override string DeviceType
        {
            // The label is read from the localization table, so it follows the active language
            // rather than a fixed string.
            get { return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/ME_"); }
        }

        private short _Is4kItem;
        private ushort _numKeyers;
        private string _keyerPair;

        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);

            // This runs after the base assignment, so the index derived here is the one left in
            // place once AssignFrom returns.
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
		}

        /// <summary>
        /// Gets or sets the is4k item.
        /// </summary>
        /// <value>The is4k item.</value>
        public short Is4kItem
        {
            get
            {
                return _Is4kItem;
            }
            set
            {
                // An unchanged value raises no notification, so bindings are not refreshed for no
                // reason.
                if (!(this._Is4kItem == value))
                {
                    this._Is4kItem = value;
                    this.OnPropertyChanged("Is4kItem");
                }
            }
        }

        /// <summary>
        /// Gets or sets the number keyers.
        /// </summary>
        public ushort NumKeyers
        {
            get
            {
                return _numKeyers;
            }
            set
            {
                if (!(this._numKeyers == value))
                {
                    this._numKeyers = value;
                    this.OnPropertyChanged("NumKeyers");
                    // NumKeyersDisplay is built from the keyer count, so it is announced as
                    // changed too.
                    this.OnPropertyChanged("NumKeyersDisplay");
                }
            }
        }

        public string NumKeyersDisplay
        {
            get
            {
                // When Display8Keyers is true, a count of 8 shows as "8 KEYS". Otherwise the text
                // is empty, which hides the count.
                if (Frame.Instance.Display8Keyers == true)
                {
                    return this._numKeyers + " KEYS";
                }
                else
                {
                    return "";
                }
            }
        }

        public string KeyerPair
        {
            get { return _keyerPair; }
            set
            {
                if (_keyerPair != value)
                {
                    _keyerPair = value;
                    OnPropertyChanged("KeyerPair");
                }
            }
        }

        /// <summary>
        /// Keeps only the low 8 bits of the ID and adds one, so indexes run from 1 to 256. For
        /// example, an ID whose low byte is 0x02 gives index 3.
        /// </summary>
        private int ConvertDeviceIDToIndex(E_DID deviceID)
        {
            return ((int)deviceID & 255) + 1;
        }

        protected override int ConvertLogicalDeviceIDToIndex(E_DID deviceID)
        {
            // Logical IDs follow the same low-byte rule as physical IDs.
            return ConvertDeviceIDToIndex(deviceID);
        }

        /// <summary>
        /// Maps each one-based logical index to its encoded mix-effect device ID. The key 6 has no
        /// entry.
        /// </summary>
        Dictionary<int, E_DID> DIDDic = new Dictionary<int, E_DID>()
        {
            {1, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME1)},
            {2, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME2)},
            {3, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME3)},
            {4, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME4)},
            {5, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME5)},
            {7, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME7)},
            {8, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME8)},
            {9, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME9)},
            {10, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME10)},
            {11, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME11)},
            {12, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME12)},
            {13, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME13)},
            {14, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME14)},
            {15, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME15)},
            {16, CPLHelper.EncodeDIDME(eLogicalMEId.eLogicalME16)},
        };
        
        protected override E_DID ConvertIndexToLogicalDeviceID(int index)
        {
            // Any index without an entry, such as 6, 0 or 17, yields eDIDNone instead of throwing.
            return DIDDic.ContainsKey(index) ? DIDDic[index] : E_DID.eDIDNone;
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            // The deviceType argument is ignored, so the name depends only on the index.
            return MixEffectNameFormatter.FormatLogicalName(logicalIndex);
        }
        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return MixEffectNameFormatter.FormatPhysicalName(physicalIndex);
        }

    }
}
