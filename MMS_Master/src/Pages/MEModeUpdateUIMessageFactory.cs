/*
 * Defers ME_Mode page updates: each Create method wraps a target ME_Mode control and, in all but
 * one case, an integer into a message object, and nothing touches the view model until that
 * message's UpdateUI runs. UpdateUI then forwards the stored integer to one matching method on
 * TargetControl.ViewModel. The messages that carry an integer fold it into GetHashCode, so two
 * messages of one type that differ only in their integer get different hash codes whenever their
 * base hash is equal.
 */
using UIShared.UIUpdate;
using UI = MMS_Master.Pages;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Every method returns the base UIUpdateMessage type, so callers can hold and pass any of
	/// these messages the same way without knowing which concrete class was built.
	/// </summary>
	public class MEModeUpdateUIMessageFactory
	{
		public UIUpdateMessage CreateUpdateMEMessage(ME_Mode control, int index)
		{
			return new UpdateMEMessage { TargetControl = control, MEIndex = index };
		}
		public UIUpdateMessage CreateUpdateModeMessage(ME_Mode control, int index)
		{
			return new UpdateModeMessage { TargetControl = control, ModeIndex = index };
		}

		public UIUpdateMessage CreateUpdateSelectedMEMessage(ME_Mode control, int index)
		{
			return new UpdateSelectedMEMessage { TargetControl = control, SelectedMEIndex = index };
		}
		public UIUpdateMessage CreateUpdateLayeredMessage(ME_Mode control, int index)
		{
			return new UpdateLayeredMessage { TargetControl = control, LayeredIndex = index };
		}
		public UIUpdateMessage CreateUpdateSecAssignMessage(ME_Mode control, int index)
		{
			return new UpdateSecAssignMessage { TargetControl = control, SecAssignIndex = index };
		}
		public UIUpdateMessage CreateUpdatePriSecKeyerVisibleMessage(ME_Mode control, int index)
		{
			return new UpdatePriSecKeyerVisibleMessage { TargetControl = control, PriSecKeyerVisibleIndex = index };
		}
		public UIUpdateMessage CreateUpdatePgmOutputMessage(ME_Mode control, int index)
		{
			return new UpdatePgmOutputMessage { TargetControl = control, PgmOutputIndex = index };
		}
		public UIUpdateMessage CreateUpdateModeEnabledMessage(ME_Mode control, int index)
		{
			return new UpdateModeEnabledMessage { TargetControl = control, ListIndex = index };
		}
		/// <summary>
		/// No integer is stored here, because the view model method this message calls takes no
		/// argument.
		/// </summary>
		public UIUpdateMessage CreateUpdateFlexiKeyDoubleTakeMessage(ME_Mode control)
		{
			return new UpdateFlexiKeyDoubleTake { TargetControl = control };
		}
	}

	public class UpdateMEMessage : UIUpdateMessage<UI.ME_Mode>
	{
		public int MEIndex { get; set; }

		public override void UpdateUI()
		{
			this.TargetControl.ViewModel.UpdateME(MEIndex);
		}

		/// <summary>
		/// The stored index is mixed in by XOR, and an int's hash code is its own value. For
		/// example, a base hash of 12 with MEIndex 3 gives 12 ^ 3 = 15, while MEIndex 5 gives 12 ^
		/// 5 = 9. The other index-carrying messages below use the same scheme.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ MEIndex.GetHashCode();
		}
	}

	public class UpdateModeMessage : UIUpdateMessage<UI.ME_Mode>
	{
		public int ModeIndex { get; set; }

		public override void UpdateUI()
		{
			this.TargetControl.ViewModel.UpdateMode(ModeIndex);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode() ^ ModeIndex.GetHashCode();
		}
	}

	public class UpdateSelectedMEMessage : UIUpdateMessage<UI.ME_Mode>
	{
		public int SelectedMEIndex { get; set; }

		public override void UpdateUI()
		{
			this.TargetControl.ViewModel.UpdateSelectedME(SelectedMEIndex);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode() ^ SelectedMEIndex.GetHashCode();
		}
	}

	public class UpdateLayeredMessage : UIUpdateMessage<UI.ME_Mode>
	{
		public int LayeredIndex { get; set; }

		public override void UpdateUI()
		{
			this.TargetControl.ViewModel.UpdateLayered(LayeredIndex);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode() ^ LayeredIndex.GetHashCode();
		}
	}
	public class UpdateSecAssignMessage : UIUpdateMessage<UI.ME_Mode>
	{
		public int SecAssignIndex { get; set; }

		public override void UpdateUI()
		{
			this.TargetControl.ViewModel.UpdateSecAssign(SecAssignIndex);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode() ^ SecAssignIndex.GetHashCode();
		}
	}

	public class UpdatePriSecKeyerVisibleMessage : UIUpdateMessage<UI.ME_Mode>
	{
		public int PriSecKeyerVisibleIndex { get; set; }

		public override void UpdateUI()
		{
			this.TargetControl.ViewModel.UpdatePriSecKeyerVisible(PriSecKeyerVisibleIndex);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode() ^ PriSecKeyerVisibleIndex.GetHashCode();
		}
	}

	public class UpdatePgmOutputMessage : UIUpdateMessage<UI.ME_Mode>
	{
		public int PgmOutputIndex { get; set; }

		public override void UpdateUI()
		{
			this.TargetControl.ViewModel.UpdatePgmOut(PgmOutputIndex);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode() ^ PgmOutputIndex.GetHashCode();
		}
	}
	/// <summary>
	/// Its integer is named ListIndex, not after the method it feeds, and is passed unchanged to
	/// UpdateModeEnabled.
	/// </summary>
	public class UpdateModeEnabledMessage : UIUpdateMessage<UI.ME_Mode>
	{
		public int ListIndex { get; set; }

		public override void UpdateUI()
		{
			this.TargetControl.ViewModel.UpdateModeEnabled(ListIndex);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode() ^ ListIndex.GetHashCode();
		}
	}
	/// <summary>
	/// Because this class stores no integer, it does not override GetHashCode and keeps the base
	/// class hash.
	/// </summary>
	public class UpdateFlexiKeyDoubleTake : UIUpdateMessage<UI.ME_Mode>
	{		
		public override void UpdateUI()
		{
			this.TargetControl.ViewModel.UpdateFlexiKeyDoubleTake();
		}
	}
}
