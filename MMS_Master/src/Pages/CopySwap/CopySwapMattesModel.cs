using System.Collections.Generic;
using System.Linq;
using Devices;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.CopySwap
{
	/// <summary>
	/// The matte copy/swap page's state: the source and destination mattes, each a background or a
	/// keyer matte (MatteOption) of an M/E, base or wash, and whether the wash parameters go along;
	/// the copy, swap and undo go through the frame's CopySwapMatte with each side's device and its
	/// MattesCopySwapInfo (matte type and base or wash).
	/// </summary>
	public class CopySwapMattesModel : ModelBase
	{
		private readonly Frame frame;
		private bool isWashParamsIncluded;
		private bool isUndoEnabled;

		/// <summary>
		/// Both sides start on the fill matte of the first M/E's first keyer.
		/// </summary>
		public CopySwapMattesModel(Frame frame)
		{
			this.frame = frame;
			MEs = new List<MixEffectBase>(frame.ME);
			MEs.AddRange(frame.EDPM);
			Source = new MatteSide(this);
			Dest = new MatteSide(this);
		}

		public List<MixEffectBase> MEs { get; private set; }

		public MatteSide Source { get; private set; }

		public MatteSide Dest { get; private set; }

		public bool IsWashParamsIncluded
		{
			get { return isWashParamsIncluded; }
			set
			{
				isWashParamsIncluded = value;
				OnPropertyChanged("IsWashParamsIncluded");
				IsUndoEnabled = false;
			}
		}

		public bool IsUndoEnabled
		{
			get { return isUndoEnabled; }
			set
			{
				isUndoEnabled = value;
				OnPropertyChanged("IsUndoEnabled");
			}
		}

		private int Option
		{
			get { return isWashParamsIncluded ? (int)Devices.CPLClientDotNet.MattesCopySwapOptions.kMattesIncludeWash : 0; }
		}

		public void Copy()
		{
			frame.CopySwapMatte.Copy(Source.DeviceID, Dest.DeviceID, Source.Action, Dest.Action, Option);
			IsUndoEnabled = true;
		}

		public void Swap()
		{
			frame.CopySwapMatte.Swap(Source.DeviceID, Dest.DeviceID, Source.Action, Dest.Action, Option);
			IsUndoEnabled = true;
		}

		public void Undo()
		{
			frame.CopySwapMatte.Undo(Source.DeviceID, Dest.DeviceID, Source.Action, Dest.Action, Option);
			IsUndoEnabled = false;
		}

		/// <summary>
		/// One side of a matte copy or swap: an M/E, one of its backgrounds or keyers, and for a keyer
		/// the matte; a change disables Undo.
		/// </summary>
		public class MatteSide : ModelBase
		{
			private readonly CopySwapMattesModel parent;
			private MixEffectBase masterME;
			private object masterDevice;
			private MatteOption matte = MatteOption.Fill;
			private bool isWash;

			public MatteSide(CopySwapMattesModel parent)
			{
				this.parent = parent;
				if (parent.MEs.Count > 0)
				{
					masterME = parent.MEs[0];
					masterDevice = masterME.Keyers.Count > 0 ? masterME.Keyers[0] : null;
				}
			}

			/// <summary>
			/// The device chosen keeps its place among the channels on the new M/E (its first
			/// channel where it has fewer).
			/// </summary>
			public MixEffectBase MasterME
			{
				get { return masterME; }
				set
				{
					int slot = Channels.IndexOf(masterDevice);
					masterME = value;
					IList<object> channels = Channels;
					masterDevice = slot >= 0 && slot < channels.Count ? channels[slot] : channels.FirstOrDefault();
					OnPropertyChanged("MasterME");
					OnPropertyChanged("Channels");
					parent.IsUndoEnabled = false;
				}
			}

			/// <summary>
			/// The backgrounds of the M/E, then its keyers.
			/// </summary>
			public IList<object> Channels
			{
				get { return MEProcessingModel.ChannelsOf(masterME); }
			}

			/// <summary>
			/// A background or keyer; a list that clears its selection as it takes another M/E's
			/// devices sets null, which keeps the device chosen.
			/// </summary>
			public object MasterDevice
			{
				get { return masterDevice; }
				set
				{
					if (value != null)
					{
						masterDevice = value;
					}
					OnPropertyChanged("MasterDevice");
					parent.IsUndoEnabled = false;
				}
			}

			public MatteOption Matte
			{
				get { return matte; }
				set
				{
					matte = value;
					OnPropertyChanged("Matte");
					parent.IsUndoEnabled = false;
				}
			}

			public bool IsWash
			{
				get { return isWash; }
				set
				{
					isWash = value;
					OnPropertyChanged("IsWash");
					parent.IsUndoEnabled = false;
				}
			}

			public E_DID DeviceID
			{
				get { return masterDevice is IBkgd ? ((IBkgd)masterDevice).DID : ((IKeyer)masterDevice).DID; }
			}

			/// <summary>
			/// The matte type (a background's, or the keyer matte chosen) with base or wash.
			/// </summary>
			public int Action
			{
				get
				{
					MattesCopySwapInfo type = MattesCopySwapInfo.kMatteTypeBkgd;
					if (!(masterDevice is IBkgd))
					{
						switch (matte)
						{
							case MatteOption.Fill:
								type = MattesCopySwapInfo.kMatteTypeFill;
								break;
							case MatteOption.PTNBorder:
								type = MattesCopySwapInfo.kMatteTypePTNBorder;
								break;
							case MatteOption.Shadow:
								type = MattesCopySwapInfo.kMatteTypeShadow;
								break;
							case MatteOption.Glow:
								type = MattesCopySwapInfo.kMatteTypeGlow;
								break;
						}
					}
					return (int)type | (int)(isWash ? MattesCopySwapInfo.kMattesWash : MattesCopySwapInfo.kMattesBase);
				}
			}
		}
	}
}
