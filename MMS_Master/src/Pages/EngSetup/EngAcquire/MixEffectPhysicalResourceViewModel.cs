/*
 * Represents one mix-effect physical resource on the acquire page. AssignFrom fills both the
 * logical and the physical index from the low byte of each device ID, and
 * ConvertIndexToPhysicalDeviceID rebuilds a physical ID from an index. The displayed physical name
 * joins the formatted slot name with a localized note for the board's state, which is looked up in
 * stateDic. The keyer count is bindable, and its display text depends on the shared Display8Keyers
 * setting.
 */
using System;
using System.Collections.Generic;
using Devices.ResourceAcquisition;
using SharedEnums;
using MMS_Master.Localization;
using LogNut;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class MixEffectPhysicalResourceViewModel : PhysicalResourceViewModel
    {
        public override string DeviceType
        {
            get { return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/ME_"); }
        }

        private ushort _numKeyers;

        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            // Both indexes use the same one-based rule: low byte plus one.
            LogicalIndex = ConvertDeviceIDToIndex(item.LogicalDeviceID);
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        private int ConvertDeviceIDToIndex(E_DID deviceID)
        {
            // A low byte of 0x00 gives index 1, and 0xFF gives 256.
            return ((int)deviceID & 255) + 1;
        }

        protected override E_DID ConvertIndexToPhysicalDeviceID(int index)
        {
            // Subtracts one and ORs the result into a fixed upper bit pattern. For indexes 1 to
            // 256 this reverses ConvertDeviceIDToIndex, so index 3 sets the low byte to 0x02.
            return (E_DID)(unchecked((int)0xA4010000) | (index - 1));
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return MixEffectNameFormatter.FormatLogicalName(logicalIndex);
        }
        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            string returnStr = String.Empty;
            try
            {
                returnStr = MixEffectNameFormatter.FormatPhysicalName(physicalIndex);

                // States mapped to an empty string still add a trailing space. An unavailable
                // board shows as the slot name, a space and the localized not-present text.
                if (stateDic != null && stateDic.ContainsKey(BoardState))
                    returnStr = returnStr + " " + stateDic[BoardState];
            }
            catch (Exception e) 
            {
                // If formatting throws, the exception is logged with the index. The caller then
                // receives whatever returnStr held, which is an empty string if the formatter
                // itself threw.
                LogManager.LogException("Unknown device detected: " + physicalIndex, e);
            }
            return returnStr;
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
                    this.OnPropertyChanged("NumKeyersDisplay");
                }
            }
        }

        public string NumKeyersDisplay
        {
            get
            {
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

        /// <summary>
        /// Only the unavailable and license-failure states carry visible text. Every other listed
        /// state appends an empty note.
        /// </summary>
        Dictionary<ePhysicalResourceState, string> stateDic = new Dictionary<ePhysicalResourceState, string>()
        {
            {ePhysicalResourceState.eFree, String.Empty},
            {ePhysicalResourceState.eUnavailable,  LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/NotPresent")},
            {ePhysicalResourceState.eLicenseFailure, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/NotLicensed")},
            {ePhysicalResourceState.eAssignedToLogical, String.Empty},
            {ePhysicalResourceState.eNotInstalled, String.Empty},
            {ePhysicalResourceState.eRestricted, String.Empty},
            {ePhysicalResourceState.eUnknown, String.Empty},
            {ePhysicalResourceState.eMaxLicenseExceeded, String.Empty},
        };
    }
}
