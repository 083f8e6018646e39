/*
 * Handles the page for reordering key priorities on the master eDPM's transition, where each
 * priority value is a 32-bit number treated as eight 4-bit slots, with P1 in the lowest bits and
 * P8 in the highest. Button presses select a slot by writing a label such as "Current P3" or
 * "SCurrent P5" into the shared eDPMKeyerModel.MasterPriority. The Top, Up, Down and Bottom
 * handlers read that label back to choose partition 0 or 1 and the current or next priority. They
 * fetch the number, rearrange its slots as a character list, convert it back, write it to the
 * partition, and move the label to the slot where the key ended up. Construction, Resubscribe and
 * OnLoaded trim AssignedChannels to the master channel and seed the label from the delegated
 * master keyer's stored priority. Model flags and the keyer count of ME list entry 5 limit how far
 * down a key can move.
 */
using CsLib;
using Devices;
using LogNut;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace MMS_Master.Pages
{
	public partial class eDPM_Priority : eDPMKeyerBasePage
	{
		/// <summary>
		/// Width in characters of one priority slot; eight slots of this width make up the 32
		/// characters BinaryToDecimal reads, and the KeyerStartIndex values are spaced by it.
		/// </summary>
		private int numBits = 4;

		//-------------------------------------------------------------------------------------
		public eDPM_Priority()
		{
			try
			{
				InitializeComponent();

				if (!DesignerProperties.GetIsInDesignMode(this))
				{
					// Trimming only happens when more than one channel is assigned; after Clear
					// the master channel is re-added under its DID only when MasterEDPM is set, so
					// the collection can end up empty.
					if (eDPMKeyerModel.Instance.AssignedChannels.Count > 1)
					{
						eDPMKeyerModel.Instance.AssignedChannels.Clear();
						if (eDPMKeyerModel.Instance.MasterEDPM != null)
						{
							eDPMKeyerModel.Instance.AssignedChannels.Add(eDPMKeyerModel.Instance.MasterChannel.DID, eDPMKeyerModel.Instance.MasterChannel);
						}
					}
					// Seeds MasterPriority from the delegated master channel;
					// SelectGlobalDelegation has no try/catch of its own, so its exceptions land
					// in the catch below.
					SelectGlobalDelegation();
				}
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		}

		/// <summary>
		/// This is what happens as the Program Switcher removes and re-adds the page to the Frame navigation history
		/// over and over.
		/// </summary>
		//--------------------------------------------------------------------
		public override void Resubscribe()
		{
			try
			{
				//If we don't clear the AssignedChannels (keys), then it will indicate it's different than the global master and crash.
				if (eDPMKeyerModel.Instance.AssignedChannels.Count > 1)
				{
					eDPMKeyerModel.Instance.AssignedChannels.Clear();
					if (eDPMKeyerModel.Instance.MasterEDPM != null)
					{
						eDPMKeyerModel.Instance.AssignedChannels.Add(eDPMKeyerModel.Instance.MasterChannel.DID, eDPMKeyerModel.Instance.MasterChannel);
					}
				}

				// The trimming above runs before base.Resubscribe, so the base class sees at most
				// the master channel when it resubscribes.
				base.Resubscribe();

				// Assigns MasterEDPM to itself; the value does not change, but if it is a property
				// its setter runs again with the current value.
				eDPMKeyerModel.Instance.MasterEDPM = eDPMKeyerModel.Instance.MasterEDPM;

				// Re-reads the global delegation each time the page is re-added, so MasterChannel
				// and MasterPriority follow a delegation change made while the page was away.
				SelectGlobalDelegation();

			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		} // End ReSubScribe

		//-------------------------------------------------------------------------------------
		public override void CleanUpResources()
		{
			try
			{
				// Partition states are reset before the base class releases its resources.
				ResetEDPMChannelPartitionStates();

				base.CleanUpResources();
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		}
		//--------------------------------------------------------------------
		private uint BinaryToDecimal(string binarystr)
		{
			try
			{
				uint result = 0;
				// Reads exactly the first 32 characters: character i carries the weight 2 to the
				// power 31 minus i, so index 0 is the most significant bit and index 31 the least.
				// A string whose last four characters are 0101 and all others 0 gives 5.
				for (int i = 0, j = 31; i < 32; i++, j--)
				{
					// Each character is parsed as its own decimal digit; a non-digit throws
					// FormatException and a string shorter than 32 throws on indexing, both ending
					// in the catch below. Math.Pow(2, 31) is 2147483648, which still fits in uint.
					result += Convert.ToUInt32(binarystr[i].ToString()) * Convert.ToUInt32(Math.Pow(2, j));
				}

				return result;
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
				// A failed conversion returns 0, the same result as an all-zero string, and the
				// shift methods write that value to the partition as they would any other.
				return 0;
			}
		}
		#region Events

		//--------------------------------------------------------------------
		protected override void OnLoaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// Keyer priorities are initialised before base.OnLoaded and before the lookup
				// below indexes KeyerPrioritys.
				eDPMKeyerModel.Instance.InitKeyerPrioritys();
				base.OnLoaded(sender, e);
                eDPMKeyerModel.Instance.MasterEDPM = eDPMKeyerModel.Instance.MasterEDPM;
				if (eDPMKeyerModel.Instance.MasterEDPM != null)
				{
					int M_E = 0, keyer = 0;
					// GetKeyerID splits the master's DID into an M_E and a keyer number; only the
					// keyer number is used below.
					CPLHelper.GetKeyerID(eDPMKeyerModel.Instance.MasterEDPM.DID, out M_E, out keyer, true);
					// The keyer number indexes KeyerPrioritys directly; an out-of-range value
					// throws, is logged by the catch, and leaves MasterPriority as it was.
					string priority = eDPMKeyerModel.Instance.KeyerPrioritys[keyer].Priority;
					SetPriority(priority);
				}
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		}
		
		/// <summary>
		/// set master priority of the display
		/// </summary>
		/// <param name="priority"></param>
		protected void SetPriority(string priority)
		{
			try
			{
				// A null priority leaves MasterPriority unchanged.
				if (priority != null)
				{
					// Maps each "Pri N" label to the primary "Current PN" label for the same N, so
					// this method only ever selects on the primary current-priority row; any other
					// text leaves MasterPriority as it was. Example: "Pri 3" becomes "Current P3".
					switch (priority)
					{
						case "Pri 1":
							eDPMKeyerModel.Instance.MasterPriority = "Current P1";
							break;
						case "Pri 2":
							eDPMKeyerModel.Instance.MasterPriority = "Current P2";
							break;
						case "Pri 3":
							eDPMKeyerModel.Instance.MasterPriority = "Current P3";
							break;
						case "Pri 4":
							eDPMKeyerModel.Instance.MasterPriority = "Current P4";
							break;
						case "Pri 5":
							eDPMKeyerModel.Instance.MasterPriority = "Current P5";
							break;
						case "Pri 6":
							eDPMKeyerModel.Instance.MasterPriority = "Current P6";
							break;
						case "Pri 7":
							eDPMKeyerModel.Instance.MasterPriority = "Current P7";
							break;
						case "Pri 8":
							eDPMKeyerModel.Instance.MasterPriority = "Current P8";
							break;
						default: break;
					}
				}
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		}
		
		/// <summary>
		/// select global delegation.
		/// the global delegation channel could be init when receive global delegation message.
		/// </summary>  
		protected void SelectGlobalDelegation()
		{
			// Does nothing when the delegation model has no master channel, so MasterChannel and
			// MasterPriority keep their earlier values.
			if (Delegation_Model.GetInstance().MasterChannel != null)
			{
				eDPMKeyerModel.Instance.MasterChannel = Delegation_Model.GetInstance().MasterChannel;
				if (eDPMKeyerModel.Instance.MasterChannel != null)
				{
					// The lock is on the page instance, so it only serializes callers that lock
					// this same page object.
					lock (this)
					{
						int M_E = 0, keyer = 0;
						CPLHelper.GetKeyerID(eDPMKeyerModel.Instance.MasterChannel.DID, out M_E, out keyer, true);
						// InitKeyerPrioritys runs here again before KeyerPrioritys is indexed, so
						// this lookup does not rely on OnLoaded having run first.
						eDPMKeyerModel.Instance.InitKeyerPrioritys();
						string priority = eDPMKeyerModel.Instance.KeyerPrioritys[keyer].Priority;
						SetPriority(priority);
					}				
				}
			}
		}
		
		// the event of key priority
		//--------------------------------------------------------------------
		private void OnPreviewCurrentMouseDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// The sender must be a ToggleButton; any other sender throws InvalidCastException
				// and is logged.
				ToggleButton tb = (ToggleButton)sender;
				switch (tb.Name)
				{
                    // Each button name sets the label for one slot; "_Primary" names give "Current
                    // PN" and "_Secondary" names give "SCurrent PN", which the move handlers later
                    // read back to pick partition 0 or 1.
                    case "_PrimaryCurrentP1_Button":
						eDPMKeyerModel.Instance.MasterPriority = "Current P1";
						break;
                    case "_PrimaryCurrentP2_Button":
						eDPMKeyerModel.Instance.MasterPriority = "Current P2";
						break;
                    case "_PrimaryCurrentP3_Button":
						eDPMKeyerModel.Instance.MasterPriority = "Current P3";
						break;
                    case "_PrimaryCurrentP4_Button":
                    // The separate P4Bottom buttons select the same slot as the ordinary P4
                    // buttons.
                    case "_PrimaryCurrentP4Bottom_Button":
						eDPMKeyerModel.Instance.MasterPriority = "Current P4";
						break;
                    case "_PrimaryCurrentP5_Button":
						eDPMKeyerModel.Instance.MasterPriority = "Current P5";
						break;
                    case "_PrimaryCurrentP6_Button":
						eDPMKeyerModel.Instance.MasterPriority = "Current P6";
						break;
                    case "_PrimaryCurrentP7_Button":
						eDPMKeyerModel.Instance.MasterPriority = "Current P7";
						break;
                    case "_PrimaryCurrentP8_Button":
						eDPMKeyerModel.Instance.MasterPriority = "Current P8";
						break;
                    case "_SecondaryCurrentP1_Button":
						eDPMKeyerModel.Instance.MasterPriority = "SCurrent P1";
						break;
                    case "_SecondaryCurrentP2_Button":
						eDPMKeyerModel.Instance.MasterPriority = "SCurrent P2";
						break;
                    case "_SecondaryCurrentP3_Button":
						eDPMKeyerModel.Instance.MasterPriority = "SCurrent P3";
						break;
                    case "_SecondaryCurrentP4_Button":
                    case "_SecondaryCurrentP4Bottom_Button":
						eDPMKeyerModel.Instance.MasterPriority = "SCurrent P4";
						break;
                    case "_SecondaryCurrentP5_Button":
						eDPMKeyerModel.Instance.MasterPriority = "SCurrent P5";
						break;
                    case "_SecondaryCurrentP6_Button":
						eDPMKeyerModel.Instance.MasterPriority = "SCurrent P6";
						break;
                    case "_SecondaryCurrentP7_Button":
						eDPMKeyerModel.Instance.MasterPriority = "SCurrent P7";
						break;
                    case "_SecondaryCurrentP8_Button":
						eDPMKeyerModel.Instance.MasterPriority = "SCurrent P8";
						break;
					default: break;
				}

				// Marking the preview event handled stops the mouse-down from routing on to the
				// button, so the press does not toggle it; this happens even for names that
				// matched no case.
				e.Handled = true;
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		}

		//---------------------------------------------------------
		private void TBUnchecked()
		{
			try
			{
                // Only the four primary P1 to P4 buttons are cleared; P5 to P8 and all secondary
                // buttons keep their state.
                _PrimaryCurrentP1_Button.IsChecked = false;
                _PrimaryCurrentP2_Button.IsChecked = false;
                _PrimaryCurrentP3_Button.IsChecked = false;
                _PrimaryCurrentP4_Button.IsChecked = false;
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		}

		///<summary>
		///Shift all other priority numbers and set current key priority number as
		///highest priority key number
		///</summary>
		//--------------------------------------------------------------------
		private void ShiftNumberToTop(uint num, bool isPrimary)
		{
			// The result is treated as 32 characters of '0' and '1', eight slots of numBits from
			// P8 at index 0 to P1 at index 28.
			string binarystr = KeyPriorityConverter.DecimalToBase(num);
			List<char> s = new List<char>();
            for (int i = 0; i < binarystr.Length; i++) s.Add(binarystr[i]);
            KeyerStartIndex key_index = KeyerStartIndex.Keyer1;
			// Picks the slot of the selected label. A label matching no case keeps Keyer1, which
			// removes and re-appends the same slot and leaves the number unchanged.
			switch (eDPMKeyerModel.Instance.MasterPriority)
			{
				case "Current P1":
				case "Next P1":
				case "SCurrent P1":
				// P1 is already on top, so nothing is written.
				case "SNext P1": return;
                case "Current P2":
                case "Next P2":
				case "SCurrent P2":
				case "SNext P2":
					key_index = KeyerStartIndex.Keyer2;
					break;
                case "Current P3":
                case "Next P3":
				case "SCurrent P3":
				case "SNext P3":
					key_index = KeyerStartIndex.Keyer3;
					break;
                case "Current P4":
                case "Next P4":
				case "SCurrent P4":
				case "SNext P4":
					key_index = KeyerStartIndex.Keyer4;
					break;
                case "Current P5":
                case "Next P5":
				case "SCurrent P5":
				case "SNext P5":
					key_index = KeyerStartIndex.Keyer5;
					break;
                case "Current P6":
                case "Next P6":
				case "SCurrent P6":
				case "SNext P6":
					key_index = KeyerStartIndex.Keyer6;
					break;
                case "Current P7":
                case "Next P7":
				case "SCurrent P7":
				case "SNext P7":
					key_index = KeyerStartIndex.Keyer7;
					break;
                case "Current P8":
                case "Next P8":
				case "SCurrent P8":
				case "SNext P8":
					key_index = KeyerStartIndex.Keyer8;
					break;
			}
			// Removing the selected slot lets the slots after it, the higher ranks, slide four
			// places toward index 0, one rank lower, and appending puts the removed slot at index
			// 28, the P1 slot. Example with P3 selected: N8 N7 N6 N5 N4 N3 N2 N1 becomes N8 N7 N6
			// N5 N4 N2 N1 N3, so N3 is P1, N1 is P2 and N2 is P3.
			s.RemoveRange((int)key_index, numBits);
            // Characters are copied from binarystr, which still holds the unedited string, so the
            // removed slot is appended in its original order.
            for (int i = 0; i < numBits; i++) s.Add(binarystr[(int)key_index + i]);
            binarystr = "";
			for (int i = 0; i < s.Count; i++) binarystr += s[i].ToString();
			uint final = BinaryToDecimal(binarystr);
			// Primary uses partition 0 and secondary partition 1.
			int partitionNum = isPrimary ? 0 : 1;
            // Both checks also match the S-prefixed labels, and Current is tested first; the label
            // is moved to P1 of the same row so the selection follows the moved key.
            if (IsMasterPriorityCurrent(isPrimary))
			{
				string header = isPrimary ? "Current P1" : "SCurrent P1";
				SetCurrentKeyPriority(isPrimary, final, partitionNum, header);
			}
			else if (IsMasterPriorityNext(isPrimary))
			{
				string header = isPrimary ? "Next P1" : "SNext P1";
				SetNextKeyPriority(isPrimary, final, partitionNum, header);
			}
			s.Clear();
		}

		//--------------------------------------------------------------------
		private void OnTop_Click(object sender, RoutedEventArgs e)
		{

			try
			{
				// isPrimary comes only from the label's S prefix; a null MasterPriority throws
				// here and is logged.
				string masterPriority = eDPMKeyerModel.Instance.MasterPriority;
				bool isPrimary = true;
				if (masterPriority.Contains("SCurrent") || masterPriority.Contains("SNext"))
					isPrimary = false;
				// Reads the current or next priority number of the chosen partition; if the label
				// is neither, or the value is null, 0 is passed on.
				uint current_key_priority_num = GetCurrentKeyerPriority(isPrimary);
				ShiftNumberToTop(current_key_priority_num, isPrimary);
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		}
		
		///<summary>
		///Move current key priority number up by one position
		///</summary>
		//--------------------------------------------------------------------
		private void ShiftNumberUp(uint num, bool isPrimary)
		{
			string binarystr = KeyPriorityConverter.DecimalToBase(num);
			List<char> s = new List<char>();
			for (int i = 0; i < binarystr.Length; i++)
				s.Add(binarystr[i]);
			string priority_header;
			// priority_header keeps the row part of the label, with its trailing space, so the new
			// label can be built as header plus target slot; an unknown label yields an empty
			// header.
			switch (eDPMKeyerModel.Instance.MasterPriority)
			{
				case "Current P1":
                case "Current P2":
                case "Current P3":
                case "Current P4":
                case "Current P5":
                case "Current P6":
                case "Current P7":
                case "Current P8":
					priority_header = "Current "; break;
					
				case "SCurrent P1":
                case "SCurrent P2":
                case "SCurrent P3":
                case "SCurrent P4":
                case "SCurrent P5":
                case "SCurrent P6":
                case "SCurrent P7":
                case "SCurrent P8":
					priority_header = "SCurrent "; break;
					
				case "Next P1":
                case "Next P2":
                case "Next P3":
                case "Next P4":
                case "Next P5":
                case "Next P6":
                case "Next P7":
                case "Next P8":
					priority_header = "Next "; break;
					
				case "SNext P1":
                case "SNext P2":
                case "SNext P3":
                case "SNext P4":
                case "SNext P5":
                case "SNext P6":
                case "SNext P7":
                case "SNext P8":
					priority_header = "SNext "; break;
					
				default:
					priority_header = ""; break;
			}
			
            KeyerStartIndex key_index = KeyerStartIndex.Keyer1; 
            // Default target label; every case below that does not return overwrites it with the
            // slot one place higher, for example P5 gives P4.
            string masterPriority = priority_header + "P2";
			switch (eDPMKeyerModel.Instance.MasterPriority)
			{
				case "Current P1":
				case "Next P1":
				case "SCurrent P1":
				// P1 cannot move higher, so nothing is written.
				case "SNext P1": return;
                case "Current P2":
                case "Next P2":
				case "SCurrent P2":
				case "SNext P2": 
					key_index = KeyerStartIndex.Keyer2;
					masterPriority = priority_header + "P1";
					break;
                case "Current P3":
                case "Next P3":
				case "SCurrent P3":
				case "SNext P3":
					key_index = KeyerStartIndex.Keyer3;
					masterPriority = priority_header + "P2";
					break;
                case "Current P4":
                case "Next P4":
				case "SCurrent P4":
				case "SNext P4":
					key_index = KeyerStartIndex.Keyer4;
					masterPriority = priority_header + "P3";
					break;
                case "Current P5":
                case "Next P5":
				case "SCurrent P5":
				case "SNext P5":
					key_index = KeyerStartIndex.Keyer5;
					masterPriority = priority_header + "P4";
					break;
                case "Current P6":
                case "Next P6":
				case "SCurrent P6":
				case "SNext P6":
					key_index = KeyerStartIndex.Keyer6;
					masterPriority = priority_header + "P5";
					break;
                case "Current P7":
                case "Next P7":
				case "SCurrent P7":
				case "SNext P7":
					key_index = KeyerStartIndex.Keyer7;
					masterPriority = priority_header + "P6";
					break;
                case "Current P8":
                case "Next P8":
				case "SCurrent P8":
				case "SNext P8":
					key_index = KeyerStartIndex.Keyer8;
					masterPriority = priority_header + "P7";
					break;
			}
			// After removal the list is 28 characters long and the slot that ranked one higher now
			// starts at key_index; inserting at key_index plus numBits places the moved slot after
			// it, swapping the two. Example with P3 (index 20): N8 N7 N6 N5 N4 N3 N2 N1 becomes N8
			// N7 N6 N5 N4 N2 N3 N1. For P2 the insert position is 28, equal to the list count, so
			// the slot is appended.
			s.RemoveRange((int)key_index, numBits);
            for (int i = 0; i < numBits; i++) s.Insert((int)key_index + numBits + i, binarystr[(int)key_index + i]);
            binarystr = "";
			for (int i = 0; i < s.Count; i++) binarystr += s[i].ToString();
			uint final = BinaryToDecimal(binarystr);
			int partitionNum = isPrimary ? 0 : 1;
            // The written label is the one built above, so the selection follows the key to its
            // new slot.
            if (IsMasterPriorityCurrent(isPrimary))
				SetCurrentKeyPriority(isPrimary, final, partitionNum, masterPriority);
            else if (IsMasterPriorityNext(isPrimary))
 				SetNextKeyPriority(isPrimary, final, partitionNum, masterPriority);
			s.Clear();
		}

		//--------------------------------------------------------------------
		private void OnMoveUp_Click(object sender, RoutedEventArgs e)
		{

			try
			{
				string masterPriority = eDPMKeyerModel.Instance.MasterPriority;
				bool isPrimary = true;
				if (masterPriority.Contains("SCurrent") || masterPriority.Contains("SNext"))
					isPrimary = false;
				uint current_key_priority_num = GetCurrentKeyerPriority(isPrimary);
				ShiftNumberUp(current_key_priority_num, isPrimary);
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		}
		
		///<summary>
		///Move current key priority number down by one position
		///</summary>
		//--------------------------------------------------------------------
		private void ShiftNumberDown(uint num, bool isPrimary)
		{
			// Same slot handling as ShiftNumberUp, but the slot is inserted one place lower, and
			// on Salsa the move is limited by the keyer count of ME list entry 5.
			string binarystr = KeyPriorityConverter.DecimalToBase(num);
			List<char> s = new List<char>();

            for (int i = 0; i < binarystr.Length; i++) s.Add(binarystr[i]);
            string priority_header;
			switch (eDPMKeyerModel.Instance.MasterPriority)
			{
				case "Current P1":
                case "Current P2":
                case "Current P3":
                case "Current P4":
                case "Current P5":
                case "Current P6":
                case "Current P7":
                case "Current P8":
					priority_header = "Current "; break;
					
				case "SCurrent P1":
                case "SCurrent P2":
                case "SCurrent P3":
                case "SCurrent P4":
                case "SCurrent P5":
                case "SCurrent P6":
                case "SCurrent P7":
                case "SCurrent P8":
					priority_header = "SCurrent "; break;
					
				case "Next P1":
                case "Next P2":
                case "Next P3":
                case "Next P4":
                case "Next P5":
                case "Next P6":
                case "Next P7":
                case "Next P8":
					priority_header = "Next "; break;
					
				case "SNext P1":
                case "SNext P2":
                case "SNext P3":
                case "SNext P4":
                case "SNext P5":
                case "SNext P6":
                case "SNext P7":
                case "SNext P8":
					priority_header = "SNext "; break;
					
				default:
					priority_header = ""; break;
			}
			
            KeyerStartIndex key_index = KeyerStartIndex.Keyer1; 
            string masterPriority = priority_header + "P2";
			// On Salsa the lowest reachable slot depends on numKeyers: P2 moves only with more
			// than 2 keyers, P4 with more than 4, P6 with more than 6 and Display8Keyers, P7 only
			// with Display8Keyers, while P3 and P5 can always move down.
			if (eDPMKeyerModel.Instance.IsSalsa)
			{
				// For Salsa use the count for MixEffect #5.
                AcquireMEList me = SystemResources.Frame.ListCollection.AcquireMEList;
                ObservableCollection<MEAcquireResourceItem> items = me.ItemList as ObservableCollection<MEAcquireResourceItem>;
				int foregroundME = 5;   // Be default foreground is ME 5.
				int numKeyers = 8;      // always assume 8 keyers if we can't get correct value
				// Entry 5 exists only when the list holds at least six items; otherwise numKeyers
				// stays 8.
				if (items != null && foregroundME < items.Count)
				{
					numKeyers = items[foregroundME].KeyerCount;
				}

				// If the configured number of keyers is not consistent with the Key Priorities then we'll
				// override the configured number of Keyers.
				bool isConsistent = true;
				// The loop is bounded both by 7 and by the keyer count. Example: with 6 keyers
				// configured, if IntToKeyerIndex reports keyer 7 in any checked slot, the count is
				// treated as 8.
				if (numKeyers != 8)
				{
					for (KeyPriorityConverter.E_PriorityNum pri = KeyPriorityConverter.E_PriorityNum.Priority1; (int)pri <= 7 && pri < (KeyPriorityConverter.E_PriorityNum)numKeyers; pri++)
					{
						if (KeyPriorityConverter.IntToKeyerIndex(num, pri) > numKeyers)
						{
							isConsistent = false;
							break;
						}
					}
				}
				if (!isConsistent)
				{
					numKeyers = 8;
				}

				// Set current global priority index
				switch (eDPMKeyerModel.Instance.MasterPriority)
				{
					case "Current P1":
					case "Next P1":
					case "SCurrent P1":
					// P1 keeps the default Keyer1 index and the default P2 label, so it moves down
					// into P2.
					case "SNext P1": break;
					case "Current P2":
					case "Next P2":
					case "SCurrent P2":
					case "SNext P2":
						// With 2 or fewer keyers P2 is already the lowest slot, so nothing is
						// written.
						if (numKeyers > 2)
						{
							key_index = KeyerStartIndex.Keyer2;
							masterPriority = priority_header + "P3";
						}
						else
						{
							return;
						}
						break;
					case "Current P3":
					case "Next P3":
					case "SCurrent P3":
					case "SNext P3":
						key_index = KeyerStartIndex.Keyer3;
						masterPriority = priority_header + "P4";
						break;
					case "Current P4":
					case "Next P4":
					case "SCurrent P4":
					case "SNext P4":
						if (numKeyers > 4)
						{
							key_index = KeyerStartIndex.Keyer4;
							masterPriority = priority_header + "P5";
						}
						else
						{
							return;
						}
						break;
					case "Current P5":
					case "Next P5":
					case "SCurrent P5":
					case "SNext P5":
						key_index = KeyerStartIndex.Keyer5;
						masterPriority = priority_header + "P6";
						break;
					case "Current P6":
					case "Next P6":
					case "SCurrent P6":
					case "SNext P6":
						// IsSalsa is tested again inside the Salsa branch, so the P6 move depends
						// on Display8Keyers and on more than 6 keyers.
						if (eDPMKeyerModel.Instance.Display8Keyers && eDPMKeyerModel.Instance.IsSalsa)
						{ 
							if (numKeyers > 6)
							{
								key_index = KeyerStartIndex.Keyer6;
								masterPriority = priority_header + "P7";
							}
							else
							{
								return;
							}
						}
						else
						{
							return;
						}
						break;
					case "Current P7":
					case "Next P7":
					case "SCurrent P7":
					case "SNext P7":
						if (eDPMKeyerModel.Instance.Display8Keyers && eDPMKeyerModel.Instance.IsSalsa)
						{
							key_index = KeyerStartIndex.Keyer7;
							masterPriority = priority_header + "P8";
						}
						else
						{
							return;
						}
						break;
					case "Current P8":
					case "Next P8":
					case "SCurrent P8":
					case "SNext P8":
						// P8 is the last slot, so nothing moves.
						return;
				}
			}
			else
			{ 
				// Set current global priority index for non-Salsa models
				switch (eDPMKeyerModel.Instance.MasterPriority)
				{
					case "Current P1":
					case "Next P1":
					case "SCurrent P1":
					case "SNext P1": break;
					case "Current P2":
					case "Next P2":
					case "SCurrent P2":
					case "SNext P2":
						key_index = KeyerStartIndex.Keyer2;
						masterPriority = priority_header + "P3";
						break;
					case "Current P3":
					case "Next P3":
					case "SCurrent P3":
					case "SNext P3":
						key_index = KeyerStartIndex.Keyer3;
						masterPriority = priority_header + "P4";
						break;
					case "Current P4":
					case "Next P4":
					case "SCurrent P4":
					case "SNext P4":
						key_index = KeyerStartIndex.Keyer4;
						masterPriority = priority_header + "P5";
						break;
					case "Current P5":
					case "Next P5":
					case "SCurrent P5":
					case "SNext P5":
						key_index = KeyerStartIndex.Keyer5;
						masterPriority = priority_header + "P6";
						break;
					case "Current P6":
					case "Next P6":
					case "SCurrent P6":
					case "SNext P6":
						if (eDPMKeyerModel.Instance.Display8Keyers && eDPMKeyerModel.Instance.IsSalsa)
						{
							key_index = KeyerStartIndex.Keyer6;
							masterPriority = priority_header + "P7";
						}
						else
						{
							return;
						}
						break;
					case "Current P7":
					case "Next P7":
					case "SCurrent P7":
					case "SNext P7":
						if (eDPMKeyerModel.Instance.Display8Keyers && eDPMKeyerModel.Instance.IsSalsa)
						{
							key_index = KeyerStartIndex.Keyer7;
							masterPriority = priority_header + "P8";
						}
						else
						{
							return;
						}
						break;
					case "Current P8":
					case "Next P8":
					case "SCurrent P8":
					case "SNext P8":
						return;
				}
			}
            // After removal the slot that ranked one lower starts at key_index minus numBits;
            // inserting there places the moved slot before it, swapping them. Example with P3
            // (index 20): N8 N7 N6 N5 N4 N3 N2 N1 becomes N8 N7 N6 N5 N3 N4 N2 N1, so N3 is P4 and
            // N4 is P3. For P1 the insert starts at 24, swapping P1 and P2.
            s.RemoveRange((int)key_index, numBits);
            for (int i = 0; i < numBits; i++) s.Insert((int)key_index - numBits + i, binarystr[(int)key_index + i]);
            binarystr = "";
			for (int i = 0; i < s.Count; i++) binarystr += s[i].ToString();
			uint final = BinaryToDecimal(binarystr);
			int partitionNum = isPrimary ? 0 : 1;
            if (IsMasterPriorityCurrent(isPrimary))
				SetCurrentKeyPriority(isPrimary, final, partitionNum, masterPriority);
			else if (IsMasterPriorityNext(isPrimary))
				SetNextKeyPriority(isPrimary, final, partitionNum, masterPriority);

            s.Clear();
		}

		//--------------------------------------------------------------------
		private void OnMoveDown_Click(object sender, RoutedEventArgs e)
		{

			try
			{
				string masterPriority = eDPMKeyerModel.Instance.MasterPriority;
				bool isPrimary = true;
				if (masterPriority.Contains("SCurrent") || masterPriority.Contains("SNext"))
					isPrimary = false;
				uint current_key_priority_num = GetCurrentKeyerPriority(isPrimary);
				ShiftNumberDown(current_key_priority_num, isPrimary);
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		}

		///<summary>
		///Shift all other priority numbers and set current key priority number as
		///lowest priority key number
		///</summary>
		//--------------------------------------------------------------------
		private void ShiftNumberToBottom(uint num, bool useOffset, bool isPrimary)
		{
			string binarystr = KeyPriorityConverter.DecimalToBase(num);
			char key2_priority = binarystr[6];
			char key1_priority = binarystr[7];
			// An offset of 0 is the start of the P8 slot, used when useOffset is false or the
			// model matches none of the checks below.
			int offset = 0;

			if (useOffset)
			{
				// offset is the start index of the lowest slot the model uses: 16 (P4) for
				// Slapshot or Schooner, and 8 (P6) for Enchilada, Mustang and Salsa without
				// Display8Keyers.
				if (eDPMKeyerModel.Instance.IsSlapshotOrSchooner)
				{
					offset = (int)KeyerStartIndex.Keyer4;
				}
                else if (eDPMKeyerModel.Instance.IsEnchiladaOrMustang)
                {
                    offset = (int)KeyerStartIndex.Keyer6;
                }
				else if (eDPMKeyerModel.Instance.IsSalsa)   // Salsa
				{
					if (eDPMKeyerModel.Instance.Display8Keyers)
					{
						AcquireMEList me = SystemResources.Frame.ListCollection.AcquireMEList;
						ObservableCollection<MEAcquireResourceItem> items = me.ItemList as ObservableCollection<MEAcquireResourceItem>;
						int foregroundME = 5;   // Be default foreground is ME 5.
						int numKeyers = 8;      // always assume 8 keyers if we can't get correct value
						// Salsa with Display8Keyers starts at the P6 slot and then follows the
						// keyer count: 2, 4, 6 or 8 keyers give P2, P4, P6 or P8, and any other
						// count keeps P6.
						offset = (int)KeyerStartIndex.Keyer6;
						if (items != null && foregroundME < items.Count)
						{
							numKeyers = items[foregroundME].KeyerCount;
							switch (numKeyers)
							{
								case 2:
									offset = (int)KeyerStartIndex.Keyer2;
									break;
								case 4:
									offset = (int)KeyerStartIndex.Keyer4;
									break;
								case 6:
									offset = (int)KeyerStartIndex.Keyer6;
									break;
								case 8:
									offset = (int)KeyerStartIndex.Keyer8;
									break;
							}
						}

						// If the configured number of keyers is not consistent with the Key Priorities then we'll
						// override the configured number of Keyers.
						bool isConsistent = true;
						if (numKeyers != 8)
						{
							for (KeyPriorityConverter.E_PriorityNum pri = KeyPriorityConverter.E_PriorityNum.Priority1; (int)pri <= 7 && pri < (KeyPriorityConverter.E_PriorityNum)numKeyers; pri++)
							{
								if (KeyPriorityConverter.IntToKeyerIndex(num, pri) > numKeyers)
								{
									isConsistent = false;
									break;
								}
							}
						}
						if (!isConsistent)
						{
							// An inconsistent count moves the bottom to P8, index 0.
							offset = (int)KeyerStartIndex.Keyer8;
						}
					}
					else
					{
						offset = (int)KeyerStartIndex.Keyer6;
					}
				}
			}

			List<char> s = new List<char>();
            for (int i = 0; i < binarystr.Length; i++) s.Add(binarystr[i]);
            KeyerStartIndex key_index = KeyerStartIndex.Keyer1; 
			// Same slot selection as the other shifts, except that P1 is not skipped, so a P1 key
			// can also move to the bottom.
			switch (eDPMKeyerModel.Instance.MasterPriority)
			{
				case "Current P1":
				case "Next P1":
				case "SCurrent P1":
				case "SNext P1": break;
                case "Current P2":
                case "Next P2":
				case "SCurrent P2":
				case "SNext P2": 
					key_index = KeyerStartIndex.Keyer2;
					break;
                case "Current P3":
                case "Next P3":
				case "SCurrent P3":
				case "SNext P3":
					key_index = KeyerStartIndex.Keyer3;
					break;
                case "Current P4":
                case "Next P4":
				case "SCurrent P4":
				case "SNext P4":
					key_index = KeyerStartIndex.Keyer4;
					break;
                case "Current P5":
                case "Next P5":
				case "SCurrent P5":
				case "SNext P5":
					key_index = KeyerStartIndex.Keyer5;
					break;
                case "Current P6":
                case "Next P6":
				case "SCurrent P6":
				case "SNext P6":
					key_index = KeyerStartIndex.Keyer6;
					break;
                case "Current P7":
                case "Next P7":
				case "SCurrent P7":
				case "SNext P7":
					key_index = KeyerStartIndex.Keyer7;
					break;
                case "Current P8":
                case "Next P8":
				case "SCurrent P8":
				case "SNext P8":
					key_index = KeyerStartIndex.Keyer8;
					break;
				default:
					break;
			}
			// Removes the selected slot and inserts it at offset, the start of the model's bottom
			// slot; the slots in between slide one rank up. Example on Slapshot with P2 selected
			// (index 24, offset 16): N8 N7 N6 N5 N4 N3 N2 N1 becomes N8 N7 N6 N5 N2 N4 N3 N1, so
			// N2 is P4 and N4 and N3 rise to P3 and P2.
			s.RemoveRange((int)key_index, numBits);
            for (int i = 0; i < numBits; i++) s.Insert(offset + i, binarystr[(int)key_index + i]);
			binarystr = "";
			for (int i = 0; i < s.Count; i++) binarystr += s[i].ToString();
			uint final = BinaryToDecimal(binarystr);
			int partitionNum = isPrimary ? 0 : 1;
			// The label moves to the bottom slot of the same row so the selection follows the key;
			// the slot number in the label is chosen per model, separately from offset.
			if (IsMasterPriorityCurrent(isPrimary))
			{
				if (eDPMKeyerModel.Instance.IsSlapshotOrSchooner)
				{
					string header = isPrimary ? "Current P4" : "SCurrent P4";
					SetCurrentKeyPriority(isPrimary, final, partitionNum, header);
				}
                else if (eDPMKeyerModel.Instance.Display8Keyers && eDPMKeyerModel.Instance.IsSalsa)
				{
					// The label is built from the keyer count of ME entry 5, passed through the
					// same consistency override used for offset, so for counts of 2, 4, 6 and 8
					// the label names the same slot that offset chose.
					int numKeys = 0;
					string header = string.Empty;
					AcquireMEList me = SystemResources.Frame.ListCollection.AcquireMEList;
					ObservableCollection<MEAcquireResourceItem> items = me.ItemList as ObservableCollection<MEAcquireResourceItem>;
					int foregroundME = 5;   // Be default foreground is ME 5.
					if (items != null && foregroundME < items.Count)
					{
						numKeys = items[foregroundME].KeyerCount;
					}

					bool isConsistent = true;
					if (numKeys != 8)
					{
						for (KeyPriorityConverter.E_PriorityNum pri = KeyPriorityConverter.E_PriorityNum.Priority1; (int)pri <= 7 && pri < (KeyPriorityConverter.E_PriorityNum)numKeys; pri++)
						{
							if (KeyPriorityConverter.IntToKeyerIndex(num, pri) > numKeys)
							{
								isConsistent = false;
								break;
							}
						}
					}
					if (!isConsistent)
					{
						numKeys = 8;
					}

					if (isPrimary)
					{
						header = "Current P" + numKeys;     // set it to the configured number of keyers (6 or 8).
					}
					else
					{
						header = "SCurrent P" + numKeys;    // set it to the configured number of keyers (6 or 8).
					}
					SetCurrentKeyPriority(isPrimary, final, partitionNum, header);
				}
				else
				{
					// Every other model, including Enchilada, Mustang and Salsa without
					// Display8Keyers, labels the bottom as P6.
					string header = isPrimary ? "Current P6" : "SCurrent P6";
					SetCurrentKeyPriority(isPrimary, final, partitionNum, header);
				}
            }
            else if (IsMasterPriorityNext(isPrimary))
			{
                // The next-priority row repeats the same per-model choice of bottom label, using
                // "Next" and "SNext".
                if (eDPMKeyerModel.Instance.IsSlapshotOrSchooner)
				{
					string header = isPrimary ? "Next P4" : "SNext P4";
					SetNextKeyPriority(isPrimary, final, partitionNum, header);
				}
                else if (eDPMKeyerModel.Instance.Display8Keyers && eDPMKeyerModel.Instance.IsSalsa)
				{
					int numKeys = 0;
					string header = string.Empty;
					AcquireMEList me = SystemResources.Frame.ListCollection.AcquireMEList;
					ObservableCollection<MEAcquireResourceItem> items = me.ItemList as ObservableCollection<MEAcquireResourceItem>;
					int foregroundME = 5;   // Be default foreground is ME 5.
					if (items != null && foregroundME < items.Count)
					{
						numKeys = items[foregroundME].KeyerCount;
					}

					bool isConsistent = true;
					if (numKeys != 8)
					{
						for (KeyPriorityConverter.E_PriorityNum pri = KeyPriorityConverter.E_PriorityNum.Priority1; (int)pri <= 7 && pri < (KeyPriorityConverter.E_PriorityNum)numKeys; pri++)
						{
							if (KeyPriorityConverter.IntToKeyerIndex(num, pri) > numKeys)
							{
								isConsistent = false;
								break;
							}
						}
					}
					if (!isConsistent)
					{
						numKeys = 8;
					}
					
					if (isPrimary)
					{
						header = "Next P" + numKeys;    // set it to the configured number of keyers (6 or 8).
					}
					else
					{
						header = "SNext P" + numKeys;   // set it to the configured number of keyers (6 or 8).
					}
					SetNextKeyPriority(isPrimary, final, partitionNum, header);
				}
				else
				{
					string header = isPrimary ? "Next P6" : "SNext P6";
					SetNextKeyPriority(isPrimary, final, partitionNum, header);
				}
			}
			s.Clear();
		}

		//--------------------------------------------------------------------
		private void OnBottom_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				string masterPriority = eDPMKeyerModel.Instance.MasterPriority;
				bool isPrimary = true;
				if (masterPriority.Contains("SCurrent") || masterPriority.Contains("SNext"))
					isPrimary = false;
				uint current_key_priority_num = GetCurrentKeyerPriority(isPrimary);
				// useOffset is true here, so the bottom depends on the model; passing false would
				// always target the P8 slot.
				ShiftNumberToBottom(current_key_priority_num, true, isPrimary);
			}
			catch (Exception ExceptionObj)
			{
				LogManager.LogException(ExceptionObj);
			}
		}
		
		/// <summary>
		/// set the current key's priority number , and update gui
		/// </summary>
		/// <param name="isPrimary"></param>
		/// <param name="new_num"></param>
		/// <param name="partitionNum"></param>
		/// <param name="header"></param>
		//-------------------------------------------------------------------------------------
		private void SetCurrentKeyPriority(bool isPrimary, uint new_num, int partitionNum, string header)
		{
			// The partition comes from partitionNum, not isPrimary; MasterEDPM must be set, since
			// a null one throws and is logged by the calling click handler.
			eDPMKeyerModel.Instance.MasterEDPM.Partitions[partitionNum].Transition.CurrentKeyPriority.Property = new_num;
			// MasterPriority is updated after the write so the selection moves to the slot named
			// by header.
			eDPMKeyerModel.Instance.MasterPriority = header;
		}
		
		/// <summary>
		/// set the next key's priority number , and update gui
		/// </summary>
		/// <param name="isPrimary"></param>
		/// <param name="new_num"></param>
		/// <param name="partitionNum"></param>
		/// <param name="header"></param>
		//-------------------------------------------------------------------------------------
		private void SetNextKeyPriority(bool isPrimary, uint new_num, int partitionNum, string header)
		{
			// Same as SetCurrentKeyPriority, but writes the partition's next key priority.
			eDPMKeyerModel.Instance.MasterEDPM.Partitions[partitionNum].Transition.NextKeyPriority.Property = new_num;
			eDPMKeyerModel.Instance.MasterPriority = header;
		}
		
		/// <summary>
		/// check wether is current button
		/// </summary>
		/// <param name="isPrimary"></param>
		/// <returns></returns>
		//-------------------------------------------------------------------------------------
        private bool IsMasterPriorityCurrent(bool isPrimary)
		{
			// The result depends only on the label text; "SCurrent" labels contain "Current", so
			// this is true for both current-priority rows.
			return eDPMKeyerModel.Instance.MasterPriority.Contains("Current");
		}
		
		/// <summary>
		/// check wether is next button
		/// </summary>
		/// <param name="isPrimary"></param>
		/// <returns></returns>
		//-------------------------------------------------------------------------------------
        private bool IsMasterPriorityNext(bool isPrimary)
		{
			// Likewise true for both "Next" and "SNext" labels; callers test Current first.
			return eDPMKeyerModel.Instance.MasterPriority.Contains("Next");
		}

		//--------------------------------------------------------------------
		private uint GetCurrentKeyerPriority(bool isPrimary)
		{
			uint current_key_priority_num = 0;
			int partitionNum = isPrimary ? 0 : 1;
            if (IsMasterPriorityCurrent(isPrimary))
			{
                // Property is nullable; a null value leaves the result at 0.
                if (eDPMKeyerModel.Instance.MasterEDPM.Partitions[partitionNum].Transition.CurrentKeyPriority.Property != null)
				{
                    current_key_priority_num = (uint)eDPMKeyerModel.Instance.MasterEDPM.Partitions[partitionNum].Transition.CurrentKeyPriority.Property;// priority number
				}
			}
            else if (IsMasterPriorityNext(isPrimary))
			{
                if (eDPMKeyerModel.Instance.MasterEDPM.Partitions[partitionNum].Transition.NextKeyPriority.Property != null)
				{
                    current_key_priority_num = (uint)eDPMKeyerModel.Instance.MasterEDPM.Partitions[partitionNum].Transition.NextKeyPriority.Property;// priority number
				}
			}
			// Returns 0 when the label is neither a current nor a next label.
			return current_key_priority_num;
		}
		#endregion

		//--------------------------------------------------------------------
		private enum KeyerStartIndex : int
		{
			/// <summary>
			/// Each value is the start index of one 4-character slot in the 32-character string,
			/// which BinaryToDecimal reads most significant first, so P1 at 28 is the lowest four
			/// bits and P8 at 0 the highest. Example: if characters 24 to 31 are 00100001, slot P2
			/// holds 0010 and slot P1 holds 0001.
			/// </summary>
			Keyer1 = 28,
			Keyer2 = 24,
			Keyer3 = 20,
			Keyer4 = 16,
			Keyer5 = 12,
			Keyer6 = 8,
			Keyer7 = 4,
			Keyer8 = 0,
		}

	}
}
