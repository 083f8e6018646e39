/*
 * Copies two device lists from the frame's shared list collection, and one list held by the view
 * model, into the view model's numbered slot properties. RestoreReceivers and RestoreTransmitters
 * each read 16 entries every time, and 16 more only when IsSchooner is false. For each entry they
 * turn LogicalDID into an address through ConvertUintToIPAddress and turn IsDesired into text.
 * RefreshLocals fills the Local slots from _modIPList1 and decides how many to fill from the
 * list's count, not from the frame flag. Each method catches and logs any exception, so a short or
 * missing list ends that method early without reaching the caller.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Devices;
using LogNut;
using MMS_Master.Pages;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// This ViewModel is used for our Modular IP Control area of the Engineering work flow.
    /// </summary>
    public partial class ModIPControlVM : PageModelBase
    {
        #region METHODS

        /// <summary>
        /// Entry N of ModularIPList2 always goes to RxIPSlotN and RxPortSlotN, for N from 0 to 31.
        /// All sixteen IP slots in a block are written before any port slot in that block. If the
        /// list has only 10 items, ElementAt(10) throws while setting RxIPSlot10. RxIPSlot0–9 then
        /// hold new values, but every RxPortSlot keeps its old value.
        /// </summary>
        private void RestoreReceivers()
        {
            // The try wraps the cast and every ElementAt call, so any failure in them is logged in
            // the catch and the method still returns normally to its caller.
            try
            {
                //Restores options the last user used.
                var receiverIPList = SystemResources.Frame.ListCollection.ModularIPList2;
                // A null list returns before any assignment, so every Rx slot keeps its previous
                // value and nothing is logged.
                if (receiverIPList == null)
                    return;

                // The cast throws InvalidCastException if the list object does not implement
                // IItemList of SuiteDesiredDevDispItem; that exception is caught and logged like a
                // short list.
                var item = ((IItemList<ListSuiteDesiredDev.SuiteDesiredDevDispItem>)receiverIPList).ItemList;
                // ToString stores the text form of whatever ConvertUintToIPAddress returns, so Rx
                // IP slots hold strings, while the Tx IP slots in RestoreTransmitters take the
                // converted value itself.
                RxIPSlot0 = ConvertUintToIPAddress(item.ElementAt(0).LogicalDID).ToString();
                RxIPSlot1 = ConvertUintToIPAddress(item.ElementAt(1).LogicalDID).ToString();
                RxIPSlot2 = ConvertUintToIPAddress(item.ElementAt(2).LogicalDID).ToString();
                RxIPSlot3 = ConvertUintToIPAddress(item.ElementAt(3).LogicalDID).ToString();
                RxIPSlot4 = ConvertUintToIPAddress(item.ElementAt(4).LogicalDID).ToString();
                RxIPSlot5 = ConvertUintToIPAddress(item.ElementAt(5).LogicalDID).ToString();
                RxIPSlot6 = ConvertUintToIPAddress(item.ElementAt(6).LogicalDID).ToString();
                RxIPSlot7 = ConvertUintToIPAddress(item.ElementAt(7).LogicalDID).ToString();
                RxIPSlot8 = ConvertUintToIPAddress(item.ElementAt(8).LogicalDID).ToString();
                RxIPSlot9 = ConvertUintToIPAddress(item.ElementAt(9).LogicalDID).ToString();
                RxIPSlot10 = ConvertUintToIPAddress(item.ElementAt(10).LogicalDID).ToString();
                RxIPSlot11 = ConvertUintToIPAddress(item.ElementAt(11).LogicalDID).ToString();
                RxIPSlot12 = ConvertUintToIPAddress(item.ElementAt(12).LogicalDID).ToString();
                RxIPSlot13 = ConvertUintToIPAddress(item.ElementAt(13).LogicalDID).ToString();
                RxIPSlot14 = ConvertUintToIPAddress(item.ElementAt(14).LogicalDID).ToString();
                RxIPSlot15 = ConvertUintToIPAddress(item.ElementAt(15).LogicalDID).ToString();

                // Each port slot holds IsDesired's text form rather than the value, and it reuses
                // the same entry index as the IP slot with that number.
                RxPortSlot0 = item.ElementAt(0).IsDesired.ToString();
                RxPortSlot1 = item.ElementAt(1).IsDesired.ToString();
                RxPortSlot2 = item.ElementAt(2).IsDesired.ToString();
                RxPortSlot3 = item.ElementAt(3).IsDesired.ToString();
                RxPortSlot4 = item.ElementAt(4).IsDesired.ToString();
                RxPortSlot5 = item.ElementAt(5).IsDesired.ToString();
                RxPortSlot6 = item.ElementAt(6).IsDesired.ToString();
                RxPortSlot7 = item.ElementAt(7).IsDesired.ToString();
                RxPortSlot8 = item.ElementAt(8).IsDesired.ToString();
                RxPortSlot9 = item.ElementAt(9).IsDesired.ToString();
                RxPortSlot10 = item.ElementAt(10).IsDesired.ToString();
                RxPortSlot11 = item.ElementAt(11).IsDesired.ToString();
                RxPortSlot12 = item.ElementAt(12).IsDesired.ToString();
                RxPortSlot13 = item.ElementAt(13).IsDesired.ToString();
                RxPortSlot14 = item.ElementAt(14).IsDesired.ToString();
                RxPortSlot15 = item.ElementAt(15).IsDesired.ToString();

                //Do not attempt to populate these items if our frame type is Schooner.
                if (IsSchooner)
                    return;

                // This point is reached only when IsSchooner is false. On a Schooner frame, slots
                // 16–31 keep whatever they held before, so the list needs only 16 items. Otherwise
                // it needs at least 32, or the restore stops at the first missing index.
                RxIPSlot16 = ConvertUintToIPAddress(item.ElementAt(16).LogicalDID).ToString();
                RxIPSlot17 = ConvertUintToIPAddress(item.ElementAt(17).LogicalDID).ToString();
                RxIPSlot18 = ConvertUintToIPAddress(item.ElementAt(18).LogicalDID).ToString();
                RxIPSlot19 = ConvertUintToIPAddress(item.ElementAt(19).LogicalDID).ToString();
                RxIPSlot20 = ConvertUintToIPAddress(item.ElementAt(20).LogicalDID).ToString();
                RxIPSlot21 = ConvertUintToIPAddress(item.ElementAt(21).LogicalDID).ToString();
                RxIPSlot22 = ConvertUintToIPAddress(item.ElementAt(22).LogicalDID).ToString();
                RxIPSlot23 = ConvertUintToIPAddress(item.ElementAt(23).LogicalDID).ToString();
                RxIPSlot24 = ConvertUintToIPAddress(item.ElementAt(24).LogicalDID).ToString();
                RxIPSlot25 = ConvertUintToIPAddress(item.ElementAt(25).LogicalDID).ToString();
                RxIPSlot26 = ConvertUintToIPAddress(item.ElementAt(26).LogicalDID).ToString();
                RxIPSlot27 = ConvertUintToIPAddress(item.ElementAt(27).LogicalDID).ToString();
                RxIPSlot28 = ConvertUintToIPAddress(item.ElementAt(28).LogicalDID).ToString();
                RxIPSlot29 = ConvertUintToIPAddress(item.ElementAt(29).LogicalDID).ToString();
                RxIPSlot30 = ConvertUintToIPAddress(item.ElementAt(30).LogicalDID).ToString();
                RxIPSlot31 = ConvertUintToIPAddress(item.ElementAt(31).LogicalDID).ToString();

                // These run only after all of RxIPSlot16–31 succeed. On a non-Schooner frame, a
                // list of 16 to 31 items throws during the IP block above, and none of
                // RxPortSlot16–31 are set.
                RxPortSlot16 = item.ElementAt(16).IsDesired.ToString();
                RxPortSlot17 = item.ElementAt(17).IsDesired.ToString();
                RxPortSlot18 = item.ElementAt(18).IsDesired.ToString();
                RxPortSlot19 = item.ElementAt(19).IsDesired.ToString();
                RxPortSlot20 = item.ElementAt(20).IsDesired.ToString();
                RxPortSlot21 = item.ElementAt(21).IsDesired.ToString();
                RxPortSlot22 = item.ElementAt(22).IsDesired.ToString();
                RxPortSlot23 = item.ElementAt(23).IsDesired.ToString();
                RxPortSlot24 = item.ElementAt(24).IsDesired.ToString();
                RxPortSlot25 = item.ElementAt(25).IsDesired.ToString();
                RxPortSlot26 = item.ElementAt(26).IsDesired.ToString();
                RxPortSlot27 = item.ElementAt(27).IsDesired.ToString();
                RxPortSlot28 = item.ElementAt(28).IsDesired.ToString();
                RxPortSlot29 = item.ElementAt(29).IsDesired.ToString();
                RxPortSlot30 = item.ElementAt(30).IsDesired.ToString();
                RxPortSlot31 = item.ElementAt(31).IsDesired.ToString();
            }
            catch (Exception runtimeException)
            {
                // Slots already assigned before the exception are not rolled back, so the page can
                // show a mix of restored and earlier values after this is logged.
                LogManager.LogException("Restore Receivers FAILED: " + runtimeException.Message, runtimeException);
            }
        }

        /// <summary>
        /// Mirrors RestoreReceivers, but reads ModularIPList3 into the Tx slots. It uses the same
        /// index mapping, the same IP-then-port order, the same IsSchooner cut after 16 entries,
        /// and the same partial-update behaviour on failure.
        /// </summary>
        private void RestoreTransmitters()
        {
            // Any exception from the cast or from an out-of-range ElementAt is caught here and
            // logged. The Tx slots already assigned keep their new values.
            try
            {
                //Restores options the last user used.
                var TransmitterList = SystemResources.Frame.ListCollection.ModularIPList3;
                // A null transmitter list leaves every Tx slot unchanged, and nothing is logged.
                if (TransmitterList == null)
                    return;

                // A list that does not implement IItemList of SuiteDesiredDevDispItem throws here.
                // That happens before any Tx slot is written, so all of them keep their old
                // values.
                var item = ((IItemList<ListSuiteDesiredDev.SuiteDesiredDevDispItem>)TransmitterList).ItemList;
                // Unlike the receiver slots, no ToString is applied, so TxIPSlot properties
                // receive ConvertUintToIPAddress's result type directly.
                TxIPSlot0 = ConvertUintToIPAddress(item.ElementAt(0).LogicalDID);
                TxIPSlot1 = ConvertUintToIPAddress(item.ElementAt(1).LogicalDID);
                TxIPSlot2 = ConvertUintToIPAddress(item.ElementAt(2).LogicalDID);
                TxIPSlot3 = ConvertUintToIPAddress(item.ElementAt(3).LogicalDID);
                TxIPSlot4 = ConvertUintToIPAddress(item.ElementAt(4).LogicalDID);
                TxIPSlot5 = ConvertUintToIPAddress(item.ElementAt(5).LogicalDID);
                TxIPSlot6 = ConvertUintToIPAddress(item.ElementAt(6).LogicalDID);
                TxIPSlot7 = ConvertUintToIPAddress(item.ElementAt(7).LogicalDID);
                TxIPSlot8 = ConvertUintToIPAddress(item.ElementAt(8).LogicalDID);
                TxIPSlot9 = ConvertUintToIPAddress(item.ElementAt(9).LogicalDID);
                TxIPSlot10 = ConvertUintToIPAddress(item.ElementAt(10).LogicalDID);
                TxIPSlot11 = ConvertUintToIPAddress(item.ElementAt(11).LogicalDID);
                TxIPSlot12 = ConvertUintToIPAddress(item.ElementAt(12).LogicalDID);
                TxIPSlot13 = ConvertUintToIPAddress(item.ElementAt(13).LogicalDID);
                TxIPSlot14 = ConvertUintToIPAddress(item.ElementAt(14).LogicalDID);
                TxIPSlot15 = ConvertUintToIPAddress(item.ElementAt(15).LogicalDID);

                // Port slots 0–15 are set only after all sixteen IP slots in this block succeed,
                // which matches the receiver ordering.
                TxPortSlot0 = item.ElementAt(0).IsDesired.ToString();
                TxPortSlot1 = item.ElementAt(1).IsDesired.ToString();
                TxPortSlot2 = item.ElementAt(2).IsDesired.ToString();
                TxPortSlot3 = item.ElementAt(3).IsDesired.ToString();
                TxPortSlot4 = item.ElementAt(4).IsDesired.ToString();
                TxPortSlot5 = item.ElementAt(5).IsDesired.ToString();
                TxPortSlot6 = item.ElementAt(6).IsDesired.ToString();
                TxPortSlot7 = item.ElementAt(7).IsDesired.ToString();
                TxPortSlot8 = item.ElementAt(8).IsDesired.ToString();
                TxPortSlot9 = item.ElementAt(9).IsDesired.ToString();
                TxPortSlot10 = item.ElementAt(10).IsDesired.ToString();
                TxPortSlot11 = item.ElementAt(11).IsDesired.ToString();
                TxPortSlot12 = item.ElementAt(12).IsDesired.ToString();
                TxPortSlot13 = item.ElementAt(13).IsDesired.ToString();
                TxPortSlot14 = item.ElementAt(14).IsDesired.ToString();
                TxPortSlot15 = item.ElementAt(15).IsDesired.ToString();

                //Do not attempt to populate these items if our frame type is Schooner.
                if (IsSchooner)
                    return;

                // Skipped on a Schooner frame. Otherwise the list must hold at least 32 items, or
                // the first missing index throws and the later slots stay as they were.
                TxIPSlot16 = ConvertUintToIPAddress(item.ElementAt(16).LogicalDID);
                TxIPSlot17 = ConvertUintToIPAddress(item.ElementAt(17).LogicalDID);
                TxIPSlot18 = ConvertUintToIPAddress(item.ElementAt(18).LogicalDID);
                TxIPSlot19 = ConvertUintToIPAddress(item.ElementAt(19).LogicalDID);
                TxIPSlot20 = ConvertUintToIPAddress(item.ElementAt(20).LogicalDID);
                TxIPSlot21 = ConvertUintToIPAddress(item.ElementAt(21).LogicalDID);
                TxIPSlot22 = ConvertUintToIPAddress(item.ElementAt(22).LogicalDID);
                TxIPSlot23 = ConvertUintToIPAddress(item.ElementAt(23).LogicalDID);
                TxIPSlot24 = ConvertUintToIPAddress(item.ElementAt(24).LogicalDID);
                TxIPSlot25 = ConvertUintToIPAddress(item.ElementAt(25).LogicalDID);
                TxIPSlot26 = ConvertUintToIPAddress(item.ElementAt(26).LogicalDID);
                TxIPSlot27 = ConvertUintToIPAddress(item.ElementAt(27).LogicalDID);
                TxIPSlot28 = ConvertUintToIPAddress(item.ElementAt(28).LogicalDID);
                TxIPSlot29 = ConvertUintToIPAddress(item.ElementAt(29).LogicalDID);
                TxIPSlot30 = ConvertUintToIPAddress(item.ElementAt(30).LogicalDID);
                TxIPSlot31 = ConvertUintToIPAddress(item.ElementAt(31).LogicalDID);


                // These run only if TxIPSlot16–31 were all set without an exception.
                TxPortSlot16 = item.ElementAt(16).IsDesired.ToString();
                TxPortSlot17 = item.ElementAt(17).IsDesired.ToString();
                TxPortSlot18 = item.ElementAt(18).IsDesired.ToString();
                TxPortSlot19 = item.ElementAt(19).IsDesired.ToString();
                TxPortSlot20 = item.ElementAt(20).IsDesired.ToString();
                TxPortSlot21 = item.ElementAt(21).IsDesired.ToString();
                TxPortSlot22 = item.ElementAt(22).IsDesired.ToString();
                TxPortSlot23 = item.ElementAt(23).IsDesired.ToString();
                TxPortSlot24 = item.ElementAt(24).IsDesired.ToString();
                TxPortSlot25 = item.ElementAt(25).IsDesired.ToString();
                TxPortSlot26 = item.ElementAt(26).IsDesired.ToString();
                TxPortSlot27 = item.ElementAt(27).IsDesired.ToString();
                TxPortSlot28 = item.ElementAt(28).IsDesired.ToString();
                TxPortSlot29 = item.ElementAt(29).IsDesired.ToString();
                TxPortSlot30 = item.ElementAt(30).IsDesired.ToString();
                TxPortSlot31 = item.ElementAt(31).IsDesired.ToString();
            }
            catch (Exception runtimeException)
            {
                // The log entry carries the exception's message and the exception itself. It gives
                // no sign of how many slots were updated before the failure.
                LogManager.LogException("Restore Transmitters FAILED: " + runtimeException.Message, runtimeException);
            }
        }


        /// <summary>
        /// Fills LocalSlot0–31 from _modIPList1 with addresses only, with no IsDesired flags. It
        /// chooses the range by the list's count rather than by IsSchooner. A count of 16 fills
        /// slots 0–15, and a count of 32 fills all 32. A count of 20 or 40 fills only 0–15, and
        /// slots 16–31 keep their previous values. A count below 16 changes nothing.
        /// </summary>
        private void RefreshLocals()
        {
            // Any exception from GetList or ElementAt lands in the catch below, so this method
            // returns normally to its caller.
            try
            {
                // A null field returns silently, and every Local slot keeps its previous value.
                if (_modIPList1 == null)
                    return;

                //check LocalSlot01 to see if we actually have data available to us.
                if (_modIPList1.GetList() != null)
                    if (_modIPList1.GetList().Count >= 16)
                    {
                        // The count comes from GetList(), but the items are read by calling
                        // ElementAt on _modIPList1 itself. If enumerating _modIPList1 yields fewer
                        // items than GetList().Count reports, ElementAt throws, and the exception
                        // is caught and logged.
                        LocalSlot0 = ConvertUintToIPAddress(_modIPList1.ElementAt(0).LogicalDID);
                        LocalSlot1 = ConvertUintToIPAddress(_modIPList1.ElementAt(1).LogicalDID);
                        LocalSlot2 = ConvertUintToIPAddress(_modIPList1.ElementAt(2).LogicalDID);
                        LocalSlot3 = ConvertUintToIPAddress(_modIPList1.ElementAt(3).LogicalDID);
                        LocalSlot4 = ConvertUintToIPAddress(_modIPList1.ElementAt(4).LogicalDID);
                        LocalSlot5 = ConvertUintToIPAddress(_modIPList1.ElementAt(5).LogicalDID);
                        LocalSlot6 = ConvertUintToIPAddress(_modIPList1.ElementAt(6).LogicalDID);
                        LocalSlot7 = ConvertUintToIPAddress(_modIPList1.ElementAt(7).LogicalDID);
                        LocalSlot8 = ConvertUintToIPAddress(_modIPList1.ElementAt(8).LogicalDID);
                        LocalSlot9 = ConvertUintToIPAddress(_modIPList1.ElementAt(9).LogicalDID);
                        LocalSlot10 = ConvertUintToIPAddress(_modIPList1.ElementAt(10).LogicalDID);
                        LocalSlot11 = ConvertUintToIPAddress(_modIPList1.ElementAt(11).LogicalDID);
                        LocalSlot12 = ConvertUintToIPAddress(_modIPList1.ElementAt(12).LogicalDID);
                        LocalSlot13 = ConvertUintToIPAddress(_modIPList1.ElementAt(13).LogicalDID);
                        LocalSlot14 = ConvertUintToIPAddress(_modIPList1.ElementAt(14).LogicalDID);
                        LocalSlot15 = ConvertUintToIPAddress(_modIPList1.ElementAt(15).LogicalDID);
                    }
                // GetList() is called again here, and the upper block needs a count of exactly 32,
                // unlike the lower bound of 16 above. A list that passes the first check can still
                // fail this one.
                if (_modIPList1.GetList() != null)
                    //do not list the items if we are on the Schooner frame.
                    if (_modIPList1.GetList().Count == 32)
                    {
                        // Writes to slots 16–31 happen only after slots 0–15 have been refreshed
                        // in the block above.
                        LocalSlot16 = ConvertUintToIPAddress(_modIPList1.ElementAt(16).LogicalDID);
                        LocalSlot17 = ConvertUintToIPAddress(_modIPList1.ElementAt(17).LogicalDID);
                        LocalSlot18 = ConvertUintToIPAddress(_modIPList1.ElementAt(18).LogicalDID);
                        LocalSlot19 = ConvertUintToIPAddress(_modIPList1.ElementAt(19).LogicalDID);
                        LocalSlot20 = ConvertUintToIPAddress(_modIPList1.ElementAt(20).LogicalDID);
                        LocalSlot21 = ConvertUintToIPAddress(_modIPList1.ElementAt(21).LogicalDID);
                        LocalSlot22 = ConvertUintToIPAddress(_modIPList1.ElementAt(22).LogicalDID);
                        LocalSlot23 = ConvertUintToIPAddress(_modIPList1.ElementAt(23).LogicalDID);
                        LocalSlot24 = ConvertUintToIPAddress(_modIPList1.ElementAt(24).LogicalDID);
                        LocalSlot25 = ConvertUintToIPAddress(_modIPList1.ElementAt(25).LogicalDID);
                        LocalSlot26 = ConvertUintToIPAddress(_modIPList1.ElementAt(26).LogicalDID);
                        LocalSlot27 = ConvertUintToIPAddress(_modIPList1.ElementAt(27).LogicalDID);
                        LocalSlot28 = ConvertUintToIPAddress(_modIPList1.ElementAt(28).LogicalDID);
                        LocalSlot29 = ConvertUintToIPAddress(_modIPList1.ElementAt(29).LogicalDID);
                        LocalSlot30 = ConvertUintToIPAddress(_modIPList1.ElementAt(30).LogicalDID);
                        LocalSlot31 = ConvertUintToIPAddress(_modIPList1.ElementAt(31).LogicalDID);
                    }
            }
            catch (Exception runtimeException)
            {
                // Slots already refreshed before the exception are not rolled back.
                LogManager.LogException("Refresh Locals FAILED: " + runtimeException.Message, runtimeException);
            }
        }

        #endregion METHODS
    }
}
