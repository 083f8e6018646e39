using System.Collections.Generic;
using System.Collections.ObjectModel;
using Devices;
using UIShared.ViewModel;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Model of the M/E video processing, RGB correction, user transition and source select pages:
	/// the M/E, the background or keyer whose video processor and colour corrector they show, and
	/// the partition and user transition; as EDPMVideoProcModel and EDPMColorCorrectorModel do for
	/// the eDPM.
	/// </summary>
	public class MEProcessingModel : ModelBase
	{
		private static MEProcessingModel instance;
		private readonly Frame frame;
		private MixEffectBase masterME;
		private int masterChannelIndex;
		private int masterPartitionIndex;
		private int masterUserTransIndex;

		/// <summary>
		/// Starts on the frame's first M/E and its first background.
		/// </summary>
		public MEProcessingModel(Frame frame)
		{
			this.frame = frame;
			if (frame.ME.Count > 0)
			{
				MasterME = frame.ME[0];
			}
		}

		/// <summary>
		/// The one model the pages share, so they stay on the same M/E.
		/// </summary>
		public static MEProcessingModel Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new MEProcessingModel(SystemResources.Frame);
				}
				return instance;
			}
		}

		public ObservableCollection<MixEffectBase> MEs
		{
			get { return frame.ME; }
		}

		/// <summary>
		/// Changing the M/E keeps the channel, partition and user transition chosen, as
		/// EDPMVideoProcModel keeps its slot.
		/// </summary>
		public MixEffectBase MasterME
		{
			get { return masterME; }
			set
			{
				masterME = value;
				OnPropertyChanged("MasterME");
				OnPropertyChanged("Channels");
				OnMasterChannelChanged();
				OnMasterUserTransitionChanged();
			}
		}

		/// <summary>
		/// The backgrounds of the M/E, then its keyers.
		/// </summary>
		public IList<object> Channels
		{
			get { return ChannelsOf(masterME); }
		}

		/// <summary>
		/// The backgrounds of an M/E, then its keyers (none for no M/E).
		/// </summary>
		public static IList<object> ChannelsOf(MixEffectBase me)
		{
			List<object> channels = new List<object>();
			if (me != null)
			{
				channels.AddRange(me.Bkgds);
				channels.AddRange(me.Keyers);
			}
			return channels;
		}

		/// <summary>
		/// A list that clears its selection as it takes another M/E's channels sets -1, which keeps
		/// the channel chosen.
		/// </summary>
		public int MasterChannelIndex
		{
			get { return masterChannelIndex; }
			set
			{
				if (value >= 0)
				{
					masterChannelIndex = value;
				}
				OnMasterChannelChanged();
			}
		}

		public object MasterChannel
		{
			get
			{
				IList<object> channels = Channels;
				return masterChannelIndex >= 0 && masterChannelIndex < channels.Count ? channels[masterChannelIndex] : null;
			}
		}

		public VideoProcessor MasterVideoProcessor
		{
			get
			{
				IBkgd bkgd = MasterChannel as IBkgd;
				IKeyer keyer = MasterChannel as IKeyer;
				return bkgd != null ? bkgd.VideoProcessor : keyer != null ? keyer.VideoProcessor : null;
			}
		}

		public IColorCorrector MasterColorCorrector
		{
			get
			{
				IBkgd bkgd = MasterChannel as IBkgd;
				IKeyer keyer = MasterChannel as IKeyer;
				return bkgd != null ? bkgd.ColorCorrector : keyer != null ? keyer.ColorCorrector : null;
			}
		}

		/// <summary>
		/// 0 for the primary partition, 1 for the secondary.
		/// </summary>
		public int MasterPartitionIndex
		{
			get { return masterPartitionIndex; }
			set
			{
				masterPartitionIndex = value;
				OnMasterUserTransitionChanged();
			}
		}

		/// <summary>
		/// 0 to 5, user transitions 1 to 6.
		/// </summary>
		public int MasterUserTransIndex
		{
			get { return masterUserTransIndex; }
			set
			{
				masterUserTransIndex = value;
				OnMasterUserTransitionChanged();
			}
		}

		public UserTransition MasterUserTransition
		{
			get
			{
				if (masterME == null || masterPartitionIndex < 0 || masterPartitionIndex >= masterME.Partitions.Count)
				{
					return null;
				}
				ObservableCollection<UserTransition> transitions = masterME.Partitions[masterPartitionIndex].UserTransitions;
				return masterUserTransIndex >= 0 && masterUserTransIndex < transitions.Count ? transitions[masterUserTransIndex] : null;
			}
		}

		private void OnMasterChannelChanged()
		{
			OnPropertyChanged("MasterChannelIndex");
			OnPropertyChanged("MasterChannel");
			OnPropertyChanged("MasterVideoProcessor");
			OnPropertyChanged("MasterColorCorrector");
		}

		private void OnMasterUserTransitionChanged()
		{
			OnPropertyChanged("MasterPartitionIndex");
			OnPropertyChanged("MasterUserTransIndex");
			OnPropertyChanged("MasterUserTransition");
		}
	}
}
