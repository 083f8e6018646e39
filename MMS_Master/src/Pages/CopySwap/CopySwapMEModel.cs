using System.Collections.Generic;
using Devices;
using UIShared.ViewModel;

namespace MMS_Master.Pages.CopySwap
{
	/// <summary>
	/// The M/E copy/swap page's state: the source and destination mix effects (the frame's M/Es and
	/// eDPM), and the copy, swap and undo it sends through the frame's CopySwapME.
	/// </summary>
	public class CopySwapMEModel : ModelBase
	{
		private readonly Frame frame;
		private MixEffectBase source;
		private MixEffectBase dest;
		private bool isUndoEnabled;

		/// <summary>
		/// Both sides start on the frame's first M/E.
		/// </summary>
		public CopySwapMEModel(Frame frame)
		{
			this.frame = frame;
			MEs = new List<MixEffectBase>(frame.ME);
			MEs.AddRange(frame.EDPM);
			if (MEs.Count > 0)
			{
				source = MEs[0];
				dest = MEs[0];
			}
		}

		public List<MixEffectBase> MEs { get; private set; }

		/// <summary>
		/// A side changed disables Undo, which acts on the pair of the last copy or swap.
		/// </summary>
		public MixEffectBase Source
		{
			get { return source; }
			set
			{
				source = value;
				OnPropertyChanged("Source");
				IsUndoEnabled = false;
			}
		}

		public MixEffectBase Dest
		{
			get { return dest; }
			set
			{
				dest = value;
				OnPropertyChanged("Dest");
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

		public void Copy()
		{
			frame.CopySwapME.Copy(source.DID, dest.DID);
			IsUndoEnabled = true;
		}

		public void Swap()
		{
			frame.CopySwapME.Swap(source.DID, dest.DID);
			IsUndoEnabled = true;
		}

		public void Undo()
		{
			frame.CopySwapME.Undo(source.DID, dest.DID);
			IsUndoEnabled = false;
		}
	}
}
