/*
 * Logical resource view model for DPM channels: the number of available channels becomes both the
 * shown physical name and the physical index. Separate counts for eDPM and iDPM are kept only as
 * values that raise change notices, and three lists of acquire and release models are built for
 * the parent page.
 */
using System;
using System.Collections.Generic;
using Devices;
using Devices.ResourceAcquisition;
using UIShared.UIUpdate;
using MMS_Master.Localization;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
	public class DPMChannelLogicalResourceViewModel : AssignableResourceViewModel
	{
		private int availableChannel;
		private int edpmavailableChannel;
		private int idpmavailableChannel;

		public List<DPMBaseModel> DPMModelList { get; private set; }
        public List<DPMBaseModel> iDPMModelList { get; private set; }
        public List<DPMBaseModel> eDPMModelList { get; private set; }

		public override string PhysicalName
		{
            // Builds the name from the count, so 4 channels give "4 <Chans text>".
            get { return String.Format("{0} {1}", AvailableChannel, DeviceType); }
		}

		public override string DeviceType
		{
			get { return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/Chans"); }
		}

		public int AvailableChannel
		{
			get { return availableChannel; }
			// Setting the count also sets PhysicalIndex, so the index always follows the channel
			// count. Setting the same value returns early and raises no notice.
			set
			{
				if (availableChannel == value)
				{
					return;
				}

				availableChannel = value;
				PhysicalIndex = value;
				OnPropertyChanged("AvailableChannel");
			}
		}

        public int EDPMAvailableChannel
        {
            get { return edpmavailableChannel; }
            // Unlike AvailableChannel, this count and the iDPM count below do not change
            // PhysicalIndex or PhysicalName.
            set
            {
                if (edpmavailableChannel == value)
                {
                    return;
                }

                edpmavailableChannel = value;
                OnPropertyChanged("EDPMAvailableChannel");
            }
        }

        public int IDPMAvailableChannel
        {
            get { return idpmavailableChannel; }
            set
            {
                if (idpmavailableChannel == value)
                {
                    return;
                }

                idpmavailableChannel = value;
                OnPropertyChanged("IDPMAvailableChannel");
            }
        }

		public DPMChannelLogicalResourceViewModel(DPMChannelViewModel parent)
		{
			// Each list holds an acquire model followed by a release model, and all six models
			// share the same parent view model.
			DPMModelList = new List<DPMBaseModel>
			{
                new DPMAcquiredModel(parent),
                new DPMReleaseModel(parent)
			};
            iDPMModelList = new List<DPMBaseModel>
            {
                new iDPMAcquireModel(parent),
                new iDPMReleaseModel(parent)
            };
            eDPMModelList = new List<DPMBaseModel>
            {
                new eDPMAcquireModel(parent),
                new eDPMReleaseModel(parent)
            };
		}
	}
}
