/*
 * Runs the effect-send page: it shows the buses (keyers and backgrounds of each ME, plus eDPM
 * channels), keeps one of them selected and toggles or sets that bus's EFXSend properties on the
 * frame model. Resubscribe attaches PropertyChanged handlers to ME, keyer, background, eDPM and
 * system-pool device properties, and CleanUpResources detaches them. Every handler only builds a
 * message with _uiUpdateMessageFactory and adds it to UIUpdater.Instance.MessageQueue, so the
 * visible update happens when that queue is processed, not inside the event. Bus selection is kept
 * in step with Delegation_Model: clicking a bus writes the master keyer, background or channel
 * there, and SelectGlobalDelegation and SelectSubDelegation read it back to choose which bus to
 * select.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Devices;
using Devices.CplParameters;
using Parameter_Group;

using MMS_Master;
using MMS_Master.CustomControls;
using LogNut;
using UIShared.UIUpdate;
using SharedEnums;
using SwitcherMenuShared.Threading;

namespace MMS_Master.Pages.ME
{
	/// <summary>
	/// Interaction logic for ME_EffectSend.xaml
	/// </summary>
	public partial class ME_EffectSend : PageBase
	{
		#region Properties 
		/// <summary>
		/// Backing field for both PageModel and ViewModel; the constructor creates it before
		/// anything else because Resubscribe and every handler read it.
		/// </summary>
		private MEEffectSend_ViewModel _viewModel;

		/// <summary>
		/// Builds every UIUpdateMessage this page queues; each message carries this page plus a
		/// DID, a bus index or a tab index.
		/// </summary>
		private MEEffectSendUpdateUIMessageFactory _uiUpdateMessageFactory = new MEEffectSendUpdateUIMessageFactory();
		#endregion

		#region Constructor and Destructor
		/// <summary>
		/// The view model is created first and Resubscribe runs before InitializeComponent, so
		/// named XAML elements are still null during that first subscription pass; handlers reached
		/// from it must null-check them, as OnEDPMEnabledChangedPropertyChanged does.
		/// </summary>
		public ME_EffectSend()
		{
			_viewModel = new MEEffectSend_ViewModel();
			this.Resubscribe();
			InitializeComponent();
			if (!ViewModel.IsInSWRMode)
			{
				// When Panel is in non-SWR mode, back to eDPM page
				eDPMSend_TabItem.IsSelected = true;
			}
		}

        /// <summary>
        /// Detaches every handler attached by Resubscribe before the Reset calls run, so no device
        /// change can queue a message for this page once its state is being reset; base cleanup
        /// runs last.
        /// </summary>
        public override void CleanUpResources()
        {
        	// Each unsubscribe creates a new delegate, which removes the earlier one because
        	// delegates to the same instance method on the same target compare equal.
        	this.UnSubscribeFromMEProperties();
        	this.UnSubscribeFromKeyerProperties();
        	this.UnSubscribeFromBackgroundProperties();
        	this.UnSubscribeFromTEProperties();
			this.UnSubscribeFromEDPMProperties();
			this.UnSubscribeFromDPMList();
			this.UnsubscribeToSystemModel();
        	this.ResetEngSetupState();
            this.ResetMEState();
            this.ResetKeyerState();
            this.ResetBackgroundState();
			this.ResetEDPMStates();
			this.ResetChannelStates();
			this.ResetSysState();
            base.CleanUpResources();
        }   
		#endregion

		#region Virtual Function Override
        /// <summary>
        /// Order matters: UpdateNumberOfKeyerAndBkgd must run before
        /// SubscribeToBackgroundProperties, whose loop is bounded by ViewModel.NumberOfBkgd, and
        /// SelectGlobalDelegation runs after the bus lists and selection have been refreshed so it
        /// can match DIDs against them.
        /// </summary>
        public override void Resubscribe()
        {
        	this.SubscribeToMEProperties();
        	this.SubscribeToTEProperties();
			this.SubscribeToDPMList();
			this.SubscribeToSystemModel();

			this.ViewModel.UpdateSelectedBus();
			this.ViewModel.UpdateME(0);
			this.ViewModel.UpdateNumberOfKeyerAndBkgd();
			this.SubscribeToKeyerProperties();
			this.SubscribeToBackgroundProperties();
			this.SubscribeToEDPMProperties();
			this.SelectGlobalDelegation();
            base.Resubscribe();
        }

		/// <summary>
		/// Chooses the bus to select from a sub-delegation. It starts from the ME and keyer indices
		/// of the currently selected bus, then overrides them by SpopType: "Keyer Only" replaces
		/// only the keyer index, "ME Only" only the ME index, "Background Only" maps TIDValue to an
		/// ME and takes the background index, and any other type decodes both from
		/// subdelegation.DID. Example: current bus is keyer 2 on ME 1 and the type is "Keyer Only"
		/// with Keyer 4, so the target is keyer 4 on ME 1.
		/// </summary>
		public override void SelectSubDelegation(SubDelegation subdelegation)
		{
			// Both stay 0 when SelectedBus is past the end of MEListModel, so then the unchanged
			// index refers to ME 0 or entry 0.
			int keyerReID = 0;
			int meReID = 0;
			bool isKyr = true; // Determine if the sub delegation selected is a keyer or background bus
			if (ViewModel.SelectedBus < ViewModel.MEListModel.Count)
			{
				int busDID = (int)ViewModel.MEListModel[ViewModel.SelectedBus].BusDID;
				// Same mask test as GetIsKeyer: a match decodes the selected bus as a keyer,
				// anything else as a background.
				if ((busDID & 0x0F000000) == 0x08000000)
				{
					CPLHelper.GetKeyerID(ViewModel.MEListModel[ViewModel.SelectedBus].BusDID, out meReID, out keyerReID, true);
				}
				else
				{
					CPLHelper.GetBkgdID(ViewModel.MEListModel[ViewModel.SelectedBus].BusDID, out meReID, out keyerReID, true);
				}
			}
			if (subdelegation.SpopType == "Keyer Only")
			{
				keyerReID = subdelegation.Keyer;
			}
			else if (subdelegation.SpopType == "ME Only")
			{
				meReID = subdelegation.ME;
			}
			else if (subdelegation.SpopType == "Background Only")
			{
				// Background delegation, for the case of super background only.
				if (subdelegation.TIDValue != null)
				{
					// An unrecognised TIDValue falls back to ME 0; when TIDValue is null meReID
					// keeps the value taken from the selected bus.
					switch (subdelegation.TIDValue.ToString())
					{
						case "ME0":
							meReID = 3; // 3 is the number for super ME re-id
							break;
						case "ME1":
							meReID = 0;
							break;
						case "ME2":
							meReID = 1;
							break;
						case "ME3":
							meReID = 2;
							break;
						case "ME4":
							meReID = 4;
							break;
						default:
							meReID = 0;
							break;
					}
				}
				keyerReID = subdelegation.Background;
				isKyr = false;
			}
			else
			{
				CPLHelper.GetKeyerID(subdelegation.DID, out meReID, out keyerReID, true);
			}

			// Selection only changes when the target ME is enabled and its MEAvatar reads 0; if
			// either property is still null, or the ME fails this test, the method leaves the
			// current selection alone.
			if (SystemResources.Frame.ME[meReID].IsEnabled.Property != null && SystemResources.Frame.ME[meReID].MEAvatar.Property != null)
			{
				bool isMEEnabled = Convert.ToBoolean(SystemResources.Frame.ME[meReID].IsEnabled.Property);
				int meAvatar = Convert.ToInt32(SystemResources.Frame.ME[meReID].MEAvatar.Property);
				if (isMEEnabled && meAvatar == 0)
				{
					// Stays 0 when the index is out of range (keyer 6 or more, background 4 or
					// more); then the loop below finds no bus unless one has DID 0, and nothing is
					// selected.
					E_DID masterDID = (E_DID)0;
					if (isKyr)
					{
						// The Delegation_Model master is written here before the bus is looked up,
						// so the master changes even if no bus in MEListModel carries that DID.
						if (keyerReID < 6)
						{
							Delegation_Model.GetInstance().MasterKeyer = SystemResources.Frame.ME[meReID].Keyers[keyerReID];
							masterDID = Delegation_Model.GetInstance().MasterKeyer.DID;
						}
					}
					else
					{
						if (keyerReID < 4)
						{
							Delegation_Model.GetInstance().MasterBus = SystemResources.Frame.ME[meReID].Bkgds[keyerReID];
							masterDID = Delegation_Model.GetInstance().MasterBus.DID;
						}
					}
					
					// Only the first bus whose DID matches is selected; the selection itself is
					// queued, not applied immediately.
					foreach (BusModel busModel in ViewModel.MEListModel)
					{
						if (busModel.BusDID.Equals(masterDID))
						{
							OnUpdateSelectedBus(busModel.BusIndex);
							break;
						}
					}
				}
			}

		}

		/// <summary>
		/// Preselects the bus according to the global delegation
		/// </summary>
		protected void SelectGlobalDelegation()
		{
			// Stays 0 unless one of the SWR-mode branches finds a match; a 0 here leads to
			// ClearSelectedBus at the end.
			E_DID masterDID = (E_DID)0;
            if (ViewModel.IsInSWRMode)
            {
				// Priority order is MasterKeyer, then MasterBus, then MasterME; only the first
				// non-null master is tried even if it is not present in MEListModel.
				if (Delegation_Model.GetInstance().MasterKeyer != null)
				{
					foreach (BusModel busModel in ViewModel.MEListModel)
					{
						if (busModel.BusDID.Equals(Delegation_Model.GetInstance().MasterKeyer.DID))
						{
							masterDID = busModel.BusDID;
							break;
						}
					}
				}
				else if (Delegation_Model.GetInstance().MasterBus != null)
				{
					foreach (BusModel busModel in ViewModel.MEListModel)
					{
						if (busModel.BusDID.Equals(Delegation_Model.GetInstance().MasterBus.DID))
						{
							masterDID = busModel.BusDID;
							break;
						}
					}
				}
				else if (Delegation_Model.GetInstance().MasterME != null)
				{
					// With only a master ME, the keyer or background position of the currently
					// selected bus is reused on that ME: the ME index comes from MasterME.DID and
					// the second out value of the ID decode picks the keyer or background slot.
					int keyerReID = 0;
					int meKeyerReID = 0;
					int meBkgdReID = 0;

					CPLHelper.GetMEID(Delegation_Model.GetInstance().MasterME.DID, out meBkgdReID, true);
					foreach (BusModel busModel in ViewModel.MEListModel)
					{
						if (busModel.BusIndex.Equals(ViewModel.SelectedBus))
						{
							int busDID = (int)busModel.BusDID;
							if ((busDID & 0x0F000000) == 0x08000000)
							{
								CPLHelper.GetKeyerID(busModel.BusDID, out keyerReID, out meKeyerReID, true);
								masterDID = SystemResources.Frame.ME[meBkgdReID].Keyers[meKeyerReID].DID;
							}
							else
							{
								CPLHelper.GetBkgdID(busModel.BusDID, out keyerReID, out meKeyerReID, true);
								masterDID = SystemResources.Frame.ME[meBkgdReID].Bkgds[meKeyerReID].DID;
							}
							break;
						}
					}
				}
				

			}
			else
			{
				// In non-SWR mode only the master channel is considered; every matching eDPM entry
				// queues a selection when tab 1 is showing, and the method returns without
				// touching the ME selection. Without a master channel, masterDID stays 0 and the
				// selection is cleared below.
				if (Delegation_Model.GetInstance().MasterChannel != null)
				{
					foreach (BusModel busModel in ViewModel.eDPMListModel)
					{
						if (busModel.BusDID.Equals(Delegation_Model.GetInstance().MasterChannel.DID))
						{
							// Select only when eDPM page is shown
							if (ViewModel.SelectedTabIndex == 1)
							{
								this.OnUpdateSelectedBus(busModel.BusIndex);
							}
						}
					}
					return;
				}
			}
			// Select the ME Bus as prior
			MixEffectBase me = null; 
			// A matched DID alone is not enough: MasterME must also be set, and its IsEnabled and
			// MEAvatar decide through PageHelper.GetMEAcquiredAvatarState whether the bus may stay
			// selected.
			if (!masterDID.Equals((E_DID)0) && Delegation_Model.GetInstance().MasterME != null)
            {
            	int meBkgdReID = 0;
				me = Delegation_Model.GetInstance().MasterME;
				CPLHelper.GetMEID(Delegation_Model.GetInstance().MasterME.DID, out meBkgdReID, true);
				bool meIsEnabled = Convert.ToBoolean(me.IsEnabled.Property);
				// Convert.ToInt16 on the stored MEAvatar value, then Enum.ToObject turns that
				// number into an eMEincarnation even if no named member has it.
				eMEincarnation meAvatarType = (eMEincarnation)Enum.ToObject(typeof(eMEincarnation), Convert.ToInt16(me.MEAvatar.Property));

				foreach (BusModel busModel in ViewModel.MEListModel)
				{
					if (busModel.BusDID.Equals(masterDID))
					{
						// When the ME is acquired the bus is selected only if tab 0 is showing;
						// when it is not acquired the selection is cleared regardless of tab.
						if (PageHelper.GetMEAcquiredAvatarState(meIsEnabled, meAvatarType, true))
						{
							if (ViewModel.SelectedTabIndex == 0)
							{
								this.OnUpdateSelectedBus(busModel.BusIndex);
							}
						}
						else
						{
							ViewModel.ClearSelectedBus();
						}
						break;
					}
	            }
            }
            else
            {
            	ViewModel.ClearSelectedBus();
            }
		}

        /// <summary>
		/// Checks to see if the did passed in is a keyer did
		/// </summary>
		/// <param name="did"> did to check if type is keyer</param>
		/// <returns> returns the tye of did; true for keyer, false for background</returns>
		private bool GetIsKeyer(int did)
		{
			// Keeps only the bits under the mask and compares them with the type value. Example:
			// 0x08000003 & 0x0F000000 gives 0x08000000, so it is a keyer; 0x02000003 gives
			// 0x02000000, so it is not.
			int keyerDIDMask = 0x0F000000;
			int keyerDIDType = 0x08000000;

			if ((did & keyerDIDMask) == keyerDIDType)
				return true;
			else
				return false;
		}
		
		/// <summary>
		/// Also tests the lowest four bits. Example: 0x0800000A &amp; 0x0F00000F gives 0x0800000A,
		/// a match; 0x08000003 gives 0x08000003, no match. Every DID matching here also passes
		/// GetIsKeyer, which is why callers test this only inside the keyer branch.
		/// </summary>
		private bool GetIseDPMChannel(int did)
		{
			int eDPMDIDMask = 0x0F00000F;
			int eDPMDIDType = 0x08000000 | 0x0A;

			if ((did & eDPMDIDMask) == eDPMDIDType)
				return true;
			else
				return false;
		}
		
		
		#endregion
		
		#region Execute Commands
		/// <summary>
		/// Handles a click on a bus group: the bus's view model is the clicked group's DataContext.
		/// The selection is queued first, then the matching Delegation_Model master is written from
		/// the decoded DID.
		/// </summary>
		protected void ExecuteBusSelect(object sender, ExecutedRoutedEventArgs args)
		{
			MMS_Parameter_Group paramGroup = args.OriginalSource as MMS_Parameter_Group;
			if (paramGroup != null)
			{
				BusModel busModel = paramGroup.DataContext as BusModel;
				if (busModel != null)
				{
					OnUpdateSelectedBus(busModel.BusIndex);

					int busDID = (int)busModel.BusDID;
					int keyerReID = 0;
					int meBkgdReID = 0;

					// The eDPM test must stay inside the keyer branch because eDPM channel DIDs
					// also pass GetIsKeyer; without it they would be decoded as ME keyers.
					if (GetIsKeyer(busDID))
					{
						if (GetIseDPMChannel(busDID))
						{
							// eDPM channels always come from EDPM[0]; the second out value is the
							// channel index.
							CPLHelper.GetChannelID(busModel.BusDID, out meBkgdReID, out keyerReID);
							Delegation_Model.GetInstance().MasterChannel = SystemResources.Frame.EDPM[0].Channel[keyerReID];
						}
						else
						{
							CPLHelper.GetKeyerID(busModel.BusDID, out meBkgdReID, out keyerReID, true);
							Delegation_Model.GetInstance().MasterKeyer = SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID];
						}
					}
					else
					{
						CPLHelper.GetBkgdID(busModel.BusDID, out meBkgdReID, out keyerReID, true);
						Delegation_Model.GetInstance().MasterBus = SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID];
					}
				}
			}
		}

		/// <summary>
		/// Flips InternalOn for the selected ME-list bus, keyer or background by DID type. Nothing
		/// happens if SelectedBus is past the end of MEListModel or the property has no value yet;
		/// eDPM channels use ExecuteAllocateeDPMChannel instead.
		/// </summary>
		protected void ExecuteEFXSendActive(object sender, ExecutedRoutedEventArgs args)
		{
			if (ViewModel.SelectedBus < ViewModel.MEListModel.Count)
			{
				int busDID = (int)ViewModel.MEListModel[ViewModel.SelectedBus].BusDID;
				int keyerReID = 0;
				int meBkgdReID = 0;

				if (GetIsKeyer(busDID))
				{
					CPLHelper.GetKeyerID(ViewModel.MEListModel[ViewModel.SelectedBus].BusDID, out meBkgdReID, out keyerReID, true);

					// A null Property means no value is known yet, so there is nothing to flip.
					if (SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID].EFXSend.InternalOn.Property != null)
					{
						bool efxSendActive = Convert.ToBoolean(SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID].EFXSend.InternalOn.Property);
						SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID].EFXSend.InternalOn.Property = !efxSendActive;
					}
				}
				else
				{
					CPLHelper.GetBkgdID(ViewModel.MEListModel[ViewModel.SelectedBus].BusDID, out meBkgdReID, out keyerReID, true);
					if (SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID].EFXSend.InternalOn.Property != null)
					{
						bool efxSendActive = Convert.ToBoolean(SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID].EFXSend.InternalOn.Property);
						SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID].EFXSend.InternalOn.Property = !efxSendActive;
					}
				}
			}
		}

		/// <summary>
		/// Same flow as ExecuteEFXSendActive, but flips InternalDPMLockOn of the selected keyer or
		/// background.
		/// </summary>
		protected void ExecuteLock(object sender, ExecutedRoutedEventArgs args)
		{
			if (ViewModel.SelectedBus < ViewModel.MEListModel.Count)
			{
				int busDID = (int)ViewModel.MEListModel[ViewModel.SelectedBus].BusDID;
				int keyerReID = 0;
				int meBkgdReID = 0;

				if (GetIsKeyer(busDID))
				{
					CPLHelper.GetKeyerID(ViewModel.MEListModel[ViewModel.SelectedBus].BusDID, out meBkgdReID, out keyerReID, true);

					if (SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID].EFXSend.InternalDPMLockOn.Property != null)
					{
						bool lockActive = Convert.ToBoolean(SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID].EFXSend.InternalDPMLockOn.Property);
						SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID].EFXSend.InternalDPMLockOn.Property = !lockActive;
					}
				}
				else
				{
					CPLHelper.GetBkgdID(ViewModel.MEListModel[ViewModel.SelectedBus].BusDID, out meBkgdReID, out keyerReID, true);
					if (SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID].EFXSend.InternalDPMLockOn.Property != null)
					{
						bool lockActive = Convert.ToBoolean(SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID].EFXSend.InternalDPMLockOn.Property);
						SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID].EFXSend.InternalDPMLockOn.Property = !lockActive;
					}
				}
			}
		}

		/// <summary>
		/// The pressed toggle button carries both inputs: Tag says whether the ME list (true) or
		/// the eDPM list (false) is meant, and Content is the internal bus number. Each branch
		/// writes InternalBus first and then sets InternalOn to true, so picking a bus also
		/// switches the send on.
		/// </summary>
		protected void ExecuteInternalDPMResourceSelect(object sender, ExecutedRoutedEventArgs args)
		{
			MMS_Toggle_Button toggleButton = args.OriginalSource as MMS_Toggle_Button;
			if (toggleButton != null)
			{
				if (toggleButton.Content != null && toggleButton.Tag != null)
				{
					bool isMETag = Convert.ToBoolean(toggleButton.Tag);
					// Enum.ToObject needs Content to be an integral or enum value; any other type
					// throws here.
					eEfxSendInternalBusType internalBusType = (eEfxSendInternalBusType)Enum.ToObject(typeof(eEfxSendInternalBusType), toggleButton.Content);

					int keyerReID = 0;
					int meBkgdReID = 0;
					if (isMETag)
					{
						if (ViewModel.SelectedBus < ViewModel.MEListModel.Count)
						{
							if (GetIsKeyer((int)ViewModel.MEListModel[ViewModel.SelectedBus].BusDID))
							{
								CPLHelper.GetKeyerID(ViewModel.MEListModel[ViewModel.SelectedBus].BusDID, out meBkgdReID, out keyerReID, true);
								if (SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID].EFXSend.InternalBus.Property != null)
								{
									SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID].EFXSend.InternalBus.Property = (int)internalBusType;
								}
								if (SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID].EFXSend.InternalOn.Property != null)
								{
									SystemResources.Frame.ME[meBkgdReID].Keyers[keyerReID].EFXSend.InternalOn.Property = true;
								}
							}
							else
							{
								CPLHelper.GetBkgdID(ViewModel.MEListModel[ViewModel.SelectedBus].BusDID, out meBkgdReID, out keyerReID, true);
								if (SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID].EFXSend.InternalBus.Property != null)
								{
									SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID].EFXSend.InternalBus.Property = (int)internalBusType;
								}
								if (SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID].EFXSend.InternalOn.Property != null)
								{
									SystemResources.Frame.ME[meBkgdReID].Bkgds[keyerReID].EFXSend.InternalOn.Property = true;
								}
							}
						}
					}
					else
					{
						// SelectedBus is treated as an index into eDPMListModel in this branch;
						// the channel index is the second out value of GetKeyerID on the channel
						// DID.
						if (ViewModel.SelectedBus < ViewModel.eDPMListModel.Count)
						{
							CPLHelper.GetKeyerID(ViewModel.eDPMListModel[ViewModel.SelectedBus].BusDID, out meBkgdReID, out keyerReID, true);

							if (SystemResources.Frame.EDPM[0].Channel[keyerReID].EFXSend.InternalBus.Property != null)
							{
								SystemResources.Frame.EDPM[0].Channel[keyerReID].EFXSend.InternalBus.Property = (int)internalBusType;
							}
							if (SystemResources.Frame.EDPM[0].Channel[keyerReID].EFXSend.InternalOn.Property != null)
							{
								SystemResources.Frame.EDPM[0].Channel[keyerReID].EFXSend.InternalOn.Property = true;
							}

						}
					}
				}
			}
		}

		/// <summary>
		/// Flips InternalOn of the selected eDPM channel on EDPM[0]; the check box state itself is
		/// not read, only that the command came from a check box.
		/// </summary>
		protected void ExecuteAllocateeDPMChannel(object sender, ExecutedRoutedEventArgs args)
		{
			MMS_Check_Box checkBox = args.OriginalSource as MMS_Check_Box;
			if (checkBox != null)
			{
				if (ViewModel.SelectedBus < ViewModel.eDPMListModel.Count)
				{
					int busDID = (int)ViewModel.eDPMListModel[ViewModel.SelectedBus].BusDID;
					int keyerReID = 0;
					int meBkgdReID = 0;

					CPLHelper.GetKeyerID(ViewModel.eDPMListModel[ViewModel.SelectedBus].BusDID, out meBkgdReID, out keyerReID, true);

					if (SystemResources.Frame.EDPM[0].Channel[keyerReID].EFXSend.InternalOn.Property != null)
					{
						bool efxSendActive = Convert.ToBoolean(SystemResources.Frame.EDPM[0].Channel[keyerReID].EFXSend.InternalOn.Property);
						SystemResources.Frame.EDPM[0].Channel[keyerReID].EFXSend.InternalOn.Property = !efxSendActive;
					}
				}
			}
		}
		#endregion

		#region EventHandlers
		/// <summary>
		/// The tab index is queued as a message rather than applied here, like every other update
		/// from this page.
		/// </summary>
		private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			TabControl tabControl = sender as TabControl;

			UIUpdateMessage msg = _uiUpdateMessageFactory.CreateTabChangedMessage(this, tabControl.SelectedIndex);
			UIUpdater.Instance.MessageQueue.Add(msg);
		}

		/// <summary>
		/// Exceptions from the view model are logged and swallowed so the click handler never
		/// propagates them.
		/// </summary>
		protected void OnDPMTotalUsedParamClicked(object sender, RoutedEventArgs e)
		{
			try
			{
				ViewModel.IsDPMTotalUsedChecked = !ViewModel.IsDPMTotalUsedChecked;
			}
			catch (Exception except)
			{
				LogManager.LogException(except);
			}
		}

		/// <summary>
		/// Same error handling as OnDPMTotalUsedParamClicked: any exception from
		/// ReleaseInactiveIDPMButtonClicked is logged only.
		/// </summary>
		protected void OnReleaseInactiveIDPMButtonClicked(object sender, RoutedEventArgs e)
		{
			try
			{
				ViewModel.ReleaseInactiveIDPMButtonClicked();
			}
			catch (Exception except)
			{
				LogManager.LogException(except);
			}
		}

		#endregion
		
		#region Signal Subscriptions
		/// <summary>
		/// Attaches OnUpdateME to IsEnabled and MEAvatar of each ME in list order.
		/// </summary>
		private void SubscribeToMEProperties()
		{
			for (int i = 0; i < SystemResources.Frame.ME.Count; ++i)
			{
				// return, not continue: when EnableBMESub is off, the first ME whose DID exceeds
				// this threshold ends the loop, so no ME after it is subscribed either. The
				// unsubscribe loop uses the same test so both cover the same MEs.
				if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)SystemResources.Frame.ME[i].DID > 0x2000004) return;
				DeviceProperty meIsEnabled = SystemResources.Frame.ME[i].IsEnabled as DeviceProperty;
        		meIsEnabled.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateME);

				DeviceProperty meDevAvatar = SystemResources.Frame.ME[i].MEAvatar as DeviceProperty;
        		meDevAvatar.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateME);
			}
		}

		private void UnSubscribeFromMEProperties()
		{
			for (int i = 0; i < SystemResources.Frame.ME.Count; ++i)
			{
				if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)SystemResources.Frame.ME[i].DID > 0x2000004) return;
				DeviceProperty meIsEnabled = SystemResources.Frame.ME[i].IsEnabled as DeviceProperty;
        		meIsEnabled.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateME);

				DeviceProperty meDevAvatar = SystemResources.Frame.ME[i].MEAvatar as DeviceProperty;
        		meDevAvatar.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateME);
			}
		}
		
		/// <summary>
		/// For every keyer of every ME, on-air, send-on, lock and send-bus changes go to
		/// OnUpdateKeyerProperties, while KeyerAvatar goes to OnUpdateME.
		/// </summary>
		private void SubscribeToKeyerProperties()
		{
			foreach (MixEffectBase mixEffect in SystemResources.Frame.ME)
			{
				for (int i = 0; i < mixEffect.Keyers.Count; ++i)
				{
					DeviceProperty busOnAir = mixEffect.Keyers[i].BusOnAir as DeviceProperty;
					busOnAir.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateKeyerProperties);
					
					DeviceProperty efxSendOn = mixEffect.Keyers[i].EFXSend.InternalOn as DeviceProperty;
					efxSendOn.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateKeyerProperties);
					
					DeviceProperty lockOn = mixEffect.Keyers[i].EFXSend.InternalDPMLockOn as DeviceProperty;
					lockOn.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateKeyerProperties);
					
					DeviceProperty efxSendBus = mixEffect.Keyers[i].EFXSend.InternalBus as DeviceProperty;
					efxSendBus.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateKeyerProperties);

					DeviceProperty keyerAvatar = mixEffect.Keyers[i].KeyerAvatar as DeviceProperty;
					keyerAvatar.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateME);
				}
			}
		}
		
		/// <summary>
		/// Mirror of SubscribeToKeyerProperties; it must detach each property from the same handler
		/// it was attached to.
		/// </summary>
		private void UnSubscribeFromKeyerProperties()
		{
			foreach (MixEffectBase mixEffect in SystemResources.Frame.ME)
			{
				for (int i = 0; i < mixEffect.Keyers.Count; ++i)
				{
					DeviceProperty busOnAir = mixEffect.Keyers[i].BusOnAir as DeviceProperty;
					busOnAir.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateKeyerProperties);
					
					DeviceProperty efxSendOn = mixEffect.Keyers[i].EFXSend.InternalOn as DeviceProperty;
					efxSendOn.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateKeyerProperties);
					
					DeviceProperty lockOn = mixEffect.Keyers[i].EFXSend.InternalDPMLockOn as DeviceProperty;
					lockOn.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateKeyerProperties);
					
					DeviceProperty efxSendBus = mixEffect.Keyers[i].EFXSend.InternalBus as DeviceProperty;
					efxSendBus.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateKeyerProperties);
					
					DeviceProperty keyerAvatar = mixEffect.Keyers[i].KeyerAvatar as DeviceProperty;
					keyerAvatar.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateME);
				}
			}
		}

		/// <summary>
		/// Subscribes only when IsExtrasOn is set, and only background indices 0 to NumberOfBkgd
		/// minus 1 of each ME.
		/// </summary>
		private void SubscribeToBackgroundProperties()
		{
			if (MMS_Window_Model.GetInstance().IsExtrasOn)
			{
				foreach (MixEffectBase effectBase in SystemResources.Frame.ME)
				{
					for (int i = 0; i < ViewModel.NumberOfBkgd; ++i)
					{
						DeviceProperty busOnAir = effectBase.Bkgds[i].BusOnAir as DeviceProperty;
			    		busOnAir.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBackgroundProperties);

			    		DeviceProperty efxSendOn = effectBase.Bkgds[i].EFXSend.InternalOn as DeviceProperty;
			    		efxSendOn.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBackgroundProperties);

			    		DeviceProperty lockOn = effectBase.Bkgds[i].EFXSend.InternalDPMLockOn as DeviceProperty;
			    		lockOn.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBackgroundProperties);

			    		DeviceProperty efxSendBus = effectBase.Bkgds[i].EFXSend.InternalBus as DeviceProperty;
			    		efxSendBus.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBackgroundProperties);
					}
				}
			}
		}

		/// <summary>
		/// Mirror of SubscribeToBackgroundProperties, with the same IsExtrasOn test and
		/// NumberOfBkgd bound.
		/// </summary>
		private void UnSubscribeFromBackgroundProperties()
		{
			if (MMS_Window_Model.GetInstance().IsExtrasOn)
			{
				foreach (MixEffectBase effectBase in SystemResources.Frame.ME)
				{
					for (int i = 0; i < ViewModel.NumberOfBkgd; ++i)
					{
						DeviceProperty busOnAir = effectBase.Bkgds[i].BusOnAir as DeviceProperty;
			    		busOnAir.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBackgroundProperties);

			    		DeviceProperty efxSendOn = effectBase.Bkgds[i].EFXSend.InternalOn as DeviceProperty;
			    		efxSendOn.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBackgroundProperties);

			    		DeviceProperty lockOn = effectBase.Bkgds[i].EFXSend.InternalDPMLockOn as DeviceProperty;
			    		lockOn.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBackgroundProperties);

			    		DeviceProperty efxSendBus = effectBase.Bkgds[i].EFXSend.InternalBus as DeviceProperty;
			    		efxSendBus.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBackgroundProperties);
					}
				}
			}
		}

		/// <summary>
		/// Attaches OnUpdateTEProperties to 21 system properties: the EIC login mode, then the
		/// IDPM-acquired, TE-acquired, TE-used, eDPM-acquired and eDPM-used pool values for each of
		/// the four suites (Sys, SysSuite2, SysSuite3, SysSuite4).
		/// </summary>
		private void SubscribeToTEProperties()
		{
			{
				DeviceProperty suite1 = SystemResources.Frame.EngSetups.EngLogon.EICLoginMode as DeviceProperty;
				suite1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
			}

			#region IDPM Subscritions
			{
				DeviceProperty suite1 = SystemResources.Frame.Sys.SysStatePoolIDPMAcquiredSuite as DeviceProperty;
				suite1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite2 = SystemResources.Frame.SysSuite2.SysStatePoolIDPMAcquiredSuite as DeviceProperty;
				suite2.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite3 = SystemResources.Frame.SysSuite3.SysStatePoolIDPMAcquiredSuite as DeviceProperty;
				suite3.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite4 = SystemResources.Frame.SysSuite4.SysStatePoolIDPMAcquiredSuite as DeviceProperty;
				suite4.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
			}
			#endregion
			
			#region TE Subscriptions
			{
				DeviceProperty suite1 = SystemResources.Frame.Sys.SysStatePoolTEAcquiredSuite as DeviceProperty;
				suite1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite2 = SystemResources.Frame.SysSuite2.SysStatePoolTEAcquiredSuite as DeviceProperty;
				suite2.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite3 = SystemResources.Frame.SysSuite3.SysStatePoolTEAcquiredSuite as DeviceProperty;
				suite3.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite4 = SystemResources.Frame.SysSuite4.SysStatePoolTEAcquiredSuite as DeviceProperty;
				suite4.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
			}

			{
				DeviceProperty suite1 = SystemResources.Frame.Sys.SysStatePoolTEUsedSuite as DeviceProperty;
				suite1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite2 = SystemResources.Frame.SysSuite2.SysStatePoolTEUsedSuite as DeviceProperty;
				suite2.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite3 = SystemResources.Frame.SysSuite3.SysStatePoolTEUsedSuite as DeviceProperty;
				suite3.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite4 = SystemResources.Frame.SysSuite4.SysStatePoolTEUsedSuite as DeviceProperty;
				suite4.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
			}
			#endregion// end TE Subscriptions

			#region eDPM Subscritions
			{
				DeviceProperty suite1 = SystemResources.Frame.Sys.SysStatePoolEDPMAcquiredSuite as DeviceProperty;
				suite1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite2 = SystemResources.Frame.SysSuite2.SysStatePoolEDPMAcquiredSuite as DeviceProperty;
				suite2.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite3 = SystemResources.Frame.SysSuite3.SysStatePoolEDPMAcquiredSuite as DeviceProperty;
				suite3.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite4 = SystemResources.Frame.SysSuite4.SysStatePoolEDPMAcquiredSuite as DeviceProperty;
				suite4.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);

			}
			#region EDPM Used
			{
				DeviceProperty suite1 = SystemResources.Frame.Sys.SysStatePoolEDPMUsedSuite as DeviceProperty;
				suite1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite2 = SystemResources.Frame.SysSuite2.SysStatePoolEDPMUsedSuite as DeviceProperty;
				suite2.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite3 = SystemResources.Frame.SysSuite3.SysStatePoolEDPMUsedSuite as DeviceProperty;
				suite3.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite4 = SystemResources.Frame.SysSuite4.SysStatePoolEDPMUsedSuite as DeviceProperty;
				suite4.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
			}
			#endregion

			#endregion // end eDPM Subscriptions
		}

		/// <summary>
		/// Mirror of SubscribeToTEProperties; it must list the same 21 properties.
		/// </summary>
		private void UnSubscribeFromTEProperties()
		{
			{
				DeviceProperty suite1 = SystemResources.Frame.EngSetups.EngLogon.EICLoginMode as DeviceProperty;
				suite1.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
			}

			#region IDPM Subscritions
			{
				DeviceProperty suite1 = SystemResources.Frame.Sys.SysStatePoolIDPMAcquiredSuite as DeviceProperty;
				suite1.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite2 = SystemResources.Frame.SysSuite2.SysStatePoolIDPMAcquiredSuite as DeviceProperty;
				suite2.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite3 = SystemResources.Frame.SysSuite3.SysStatePoolIDPMAcquiredSuite as DeviceProperty;
				suite3.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite4 = SystemResources.Frame.SysSuite4.SysStatePoolIDPMAcquiredSuite as DeviceProperty;
				suite4.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
			}
			#endregion
			
			#region TE Subscriptions
			{
				DeviceProperty suite1 = SystemResources.Frame.Sys.SysStatePoolTEAcquiredSuite as DeviceProperty;
				suite1.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite2 = SystemResources.Frame.SysSuite2.SysStatePoolTEAcquiredSuite as DeviceProperty;
				suite2.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite3 = SystemResources.Frame.SysSuite3.SysStatePoolTEAcquiredSuite as DeviceProperty;
				suite3.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite4 = SystemResources.Frame.SysSuite4.SysStatePoolTEAcquiredSuite as DeviceProperty;
				suite4.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
			}

			{
				DeviceProperty suite1 = SystemResources.Frame.Sys.SysStatePoolTEUsedSuite as DeviceProperty;
				suite1.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite2 = SystemResources.Frame.SysSuite2.SysStatePoolTEUsedSuite as DeviceProperty;
				suite2.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite3 = SystemResources.Frame.SysSuite3.SysStatePoolTEUsedSuite as DeviceProperty;
				suite3.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite4 = SystemResources.Frame.SysSuite4.SysStatePoolTEUsedSuite as DeviceProperty;
				suite4.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
			}
			#endregion// end TE Subscriptions

			#region eDPM Subscritions
			{
				DeviceProperty suite1 = SystemResources.Frame.Sys.SysStatePoolEDPMAcquiredSuite as DeviceProperty;
				suite1.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite2 = SystemResources.Frame.SysSuite2.SysStatePoolEDPMAcquiredSuite as DeviceProperty;
				suite2.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite3 = SystemResources.Frame.SysSuite3.SysStatePoolEDPMAcquiredSuite as DeviceProperty;
				suite3.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite4 = SystemResources.Frame.SysSuite4.SysStatePoolEDPMAcquiredSuite as DeviceProperty;
				suite4.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);

			}
			#region EDPM Used
			{
				DeviceProperty suite1 = SystemResources.Frame.Sys.SysStatePoolEDPMUsedSuite as DeviceProperty;
				suite1.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite2 = SystemResources.Frame.SysSuite2.SysStatePoolEDPMUsedSuite as DeviceProperty;
				suite2.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite3 = SystemResources.Frame.SysSuite3.SysStatePoolEDPMUsedSuite as DeviceProperty;
				suite3.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
				DeviceProperty suite4 = SystemResources.Frame.SysSuite4.SysStatePoolEDPMUsedSuite as DeviceProperty;
				suite4.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateTEProperties);
			}
			#endregion
			#endregion // end eDPM Subscriptions
		}

		/// <summary>
		/// Hooks the window model's PropertyChanged for IsEDPMEnabled and then each eDPM channel's
		/// on-air, send-on, send-bus and avatar properties.
		/// </summary>
		private void SubscribeToEDPMProperties()
		{
			// subscribe to eDPM page switch button for IsEDPM button
			MMS_Window_Model.GetInstance().PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnEDPMEnabledChangedPropertyChanged);
			// Calls the handler once at once so the eDPM enabled state is pushed even if the
			// property never changes. When reached from the constructor the XAML tab is still
			// null.
			this.OnEDPMEnabledChangedPropertyChanged(null, new System.ComponentModel.PropertyChangedEventArgs("IsEDPMEnabled"));

			// Only the first EDPM unit's channels are watched, matching the EDPM[0] indexing used
			// by the command handlers.
			foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
			{
				DeviceProperty busOnAir = channel.BusOnAir as DeviceProperty;
				busOnAir.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateEDPM);

				DeviceProperty efxSendOn = channel.EFXSend.InternalOn as DeviceProperty;
				efxSendOn.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateEDPM);

				DeviceProperty efxSendBus = channel.EFXSend.InternalBus as DeviceProperty;
				efxSendBus.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateEDPM);

				DeviceProperty keyerAvatar = channel.KeyerAvatar as DeviceProperty;
				keyerAvatar.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateEDPM);
			}

		}

		/// <summary>
		/// Mirror of SubscribeToEDPMProperties, without the initial handler call.
		/// </summary>
		private void UnSubscribeFromEDPMProperties()
		{
			MMS_Window_Model.GetInstance().PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnEDPMEnabledChangedPropertyChanged);
			
			foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
			{
				DeviceProperty busOnAir = channel.BusOnAir as DeviceProperty;
				busOnAir.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateEDPM);

				DeviceProperty efxSendOn = channel.EFXSend.InternalOn as DeviceProperty;
				efxSendOn.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateEDPM);

				DeviceProperty efxSendBus = channel.EFXSend.InternalBus as DeviceProperty;
				efxSendBus.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateEDPM);

				DeviceProperty keyerAvatar = channel.KeyerAvatar as DeviceProperty;
				keyerAvatar.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateEDPM);
			}
		}

		/// <summary>
		/// Subscribe is called on the list before ListReady is hooked; UnSubscribeFromDPMList
		/// undoes the two steps in reverse order.
		/// </summary>
		private void SubscribeToDPMList()
		{
			SystemResources.Frame.ListCollection.DPMList.Subscribe();
			SystemResources.Frame.ListCollection.DPMList.ListReady += new EventHandler(OnDPMListReady);
		}

		private void UnSubscribeFromDPMList()
		{
			SystemResources.Frame.ListCollection.DPMList.ListReady -= new EventHandler(OnDPMListReady);
			SystemResources.Frame.ListCollection.DPMList.Unsubscribe();
		}
		
		/// <summary>
		/// The message carries the DID of the property that changed (IsEnabled, MEAvatar or a
		/// keyer's avatar), not the ME's own DID.
		/// </summary>
		private void OnUpdateME(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			DeviceProperty deviceProp = sender as DeviceProperty;
			if (deviceProp != null)
			{
				int did = (int)deviceProp.DID;
				UIUpdateMessage msg = _uiUpdateMessageFactory.CreateUpdateMEMessage(this, did);
				UIUpdater.Instance.MessageQueue.Add(msg);
			}
		}

		/// <summary>
		/// Queues a keyer update keyed by the DID of the changed property.
		/// </summary>
		private void OnUpdateKeyerProperties(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			DeviceProperty deviceProp = sender as DeviceProperty;
			if (deviceProp != null)
			{
				UIUpdateMessage msg = _uiUpdateMessageFactory.CreateKeyerPropertiesMessage(this, (int)deviceProp.DID);
				UIUpdater.Instance.MessageQueue.Add(msg);
			}
		}

		private void OnUpdateBackgroundProperties(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			DeviceProperty deviceProp = sender as DeviceProperty;
			if (deviceProp != null)
			{
				UIUpdateMessage msg = _uiUpdateMessageFactory.CreateBackgroundPropertiesMessage(this, (int)deviceProp.DID);
				UIUpdater.Instance.MessageQueue.Add(msg);
			}
		}

		/// <summary>
		/// Any of the 21 system properties leads to the same message, so the page cannot tell from
		/// the message which pool changed.
		/// </summary>
		private void OnUpdateTEProperties(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Parameters are system wide, thus use the Sys DID as UID here
			DeviceProperty deviceProp = sender as DeviceProperty;
			if (deviceProp != null)
			{
				int did = (int)SystemResources.Frame.Sys.DID;
				UIUpdateMessage msg = _uiUpdateMessageFactory.CreateTEPropertiesMessage(this, did);
				UIUpdater.Instance.MessageQueue.Add(msg);
			}
		}

		/// <summary>
		/// Queues an eDPM update keyed by the DID of the changed channel property.
		/// </summary>
		private void OnUpdateEDPM(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			DeviceProperty deviceProp = sender as DeviceProperty;
			if (deviceProp != null)
			{
				UIUpdateMessage msg = _uiUpdateMessageFactory.CreateEDPMPropertiesMessage(this, (int)deviceProp.DID);
				UIUpdater.Instance.MessageQueue.Add(msg);
			}
		}

		/// <summary>
		/// Fires when the DPM list reports it is ready; the queued message carries no DID.
		/// </summary>
		private void OnDPMListReady(object sender, EventArgs e)
		{
			UIUpdateMessage msg = _uiUpdateMessageFactory.UpdateDPMListMessage(this);
			UIUpdater.Instance.MessageQueue.Add(msg);
		}

		/// <summary>
		/// Every selection change in this page goes through here, so it is queued like the other
		/// updates instead of being applied immediately.
		/// </summary>
		private void OnUpdateSelectedBus(int index)
		{
			UIUpdateMessage msg = _uiUpdateMessageFactory.CreateUpdateSelectedBusMessage(this, index);
			UIUpdater.Instance.MessageQueue.Add(msg);
		}

		/// <summary>
		/// This function is called when the IsEDPMEnabled property is changed
		/// </summary>
		private void OnEDPMEnabledChangedPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Window model changes to other properties are ignored. The queued message uses the
			// DID of EDPM[0].IsEnabled rather than the sender, since the sender is null on the
			// first call.
			if (e.PropertyName.Equals("IsEDPMEnabled"))
			{
				IProperty propRef = SystemResources.Frame.EDPM[0].IsEnabled;


				UIUpdateMessage msg = _uiUpdateMessageFactory.CreateEDPMPropertiesMessage(this, (int)propRef.DID);
				UIUpdater.Instance.MessageQueue.Add(msg);

				// When eDPM is turned off while its tab (index 1) is showing, the page moves back
				// to tab 0; the null check covers the call made before InitializeComponent.
				if (!MMS_Window_Model.GetInstance().IsEDPMEnabled)
				{
					if (EnchiladaEffectSendTab != null && EnchiladaEffectSendTab.SelectedIndex == 1)
					{
						// Swtich to iDPM Page
						EnchiladaEffectSendTab.SelectedIndex = 0;
					}
				}
			}
		}

		#endregion
		
		#region Properties
        /// <summary>
        /// Exposes the same view model to the base page; setting it with anything other than an
        /// MEEffectSend_ViewModel throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            protected set { _viewModel = (MEEffectSend_ViewModel)value; }
        }

		/// <summary>
		/// Typed read-only access to the same field that PageModel returns.
		/// </summary>
		public MEEffectSend_ViewModel ViewModel
		{
			get { return _viewModel; }
		}
		
		#endregion
	}
}
