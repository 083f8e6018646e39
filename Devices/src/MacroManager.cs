/*
 * Gives macro management access to the device state by parameter ID and sends byte-encoded
 * commands with SendEvent. Each Int16 macro ID is turned into bytes by BitConverter and then
 * reversed, which on a little-endian host puts the high byte first. Copy and swap use the same
 * event ID and differ only by a leading command byte.
 */
using System;
using SharedEnums;
using LogNut;

namespace Devices
{
    using Devices.CplParameters;

    public class MacroManager : DeviceBase
    {
        #region Ctor ---------------------------------
        public MacroManager(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        #endregion

        #region Properties ---------------------------------

        public IProperty Status
        {
            get { return State[E_PID.MacrMngr_Status]; }
        }

        public IProperty Current
        {
            get { return State[E_PID.MacrMngr_ACurrent]; }
        }

        public IProperty Record
        {
            get { return State[E_PID.MacrMngr_ARecord]; }
        }

        public IProperty EMemNumber
        {
            get { return State[E_PID.MacrMngr_EMemNum]; }
        }

        public IProperty ResumeRestart
        {
            get { return State[E_PID.MacrMngr_ResRest]; }
        }

        public IProperty EMemEnable
        {
            get { return State[E_PID.MacrMngr_EMemEn]; }
        }

        public IProperty LogIndex
        {
            get { return State[E_PID.MacrMngr_APtPlyOn]; }
        }

        public IProperty LogNumberOfEntries
        {
            get { return State[E_PID.MacrMngr_AEntries]; }
        }

        #endregion

        #region Events ---------------------------------

        public void DeleteMacro(Int16 macroID)
        {
            // For example, on a little-endian host macroID 5 gives {0x05, 0x00}, and the swap
            // turns this into {0x00, 0x05}.
            Byte[] data = BitConverter.GetBytes(macroID);
            SwapByteOrder(ref data, 0, 1);

            SendEvent(E_EID.eMacroMgrDelete, data, (Int16)data.Length);
        }

        /// <summary>
        /// Leading command byte of the shared copy/swap event. It tells the receiver which
        /// operation to perform.
        /// </summary>
        private const byte kCSACopy = 1;
        private const byte kCSASwap = 2;

        public void CopyPasteMacros(Int16 sourceMacroID, Int16 destMacroID)
        {
            byte cmd = kCSACopy;
            byte[] sourceData = BitConverter.GetBytes(sourceMacroID);
            SwapByteOrder(ref sourceData, 0, 1);

            byte[] destData = BitConverter.GetBytes(destMacroID);
            SwapByteOrder(ref destData, 0, 1);

            // Payload layout: byte 0 is the command, bytes 1–2 are the source ID and bytes 3–4 are
            // the destination ID, each high byte first.
            byte[] CopyPasteSwapEventData = new byte[5] {
                cmd,
                sourceData[0],
                sourceData[1],
                destData[0],
                destData[1]
            };

            SendEvent(E_EID.eMacCopySwapCSAMem, CopyPasteSwapEventData, (Int16)CopyPasteSwapEventData.Length);
        }

        public void SwapMacros(Int16 macro1ID, Int16 macro2ID)
        {
            byte cmd = kCSASwap;
            byte[] source1Data = BitConverter.GetBytes(macro1ID);
            SwapByteOrder(ref source1Data, 0, 1);

            byte[] source2Data = BitConverter.GetBytes(macro2ID);
            SwapByteOrder(ref source2Data, 0, 1);

            // Same five-byte layout as the copy command, with the second macro in the destination
            // slot and the swap command byte in front.
            byte[] CopyPasteSwapEventData = new byte[5] {
                cmd,
                source1Data[0],
                source1Data[1],
                source2Data[0],
                source2Data[1]
            };

            SendEvent(E_EID.eMacCopySwapCSAMem, CopyPasteSwapEventData, (Int16)CopyPasteSwapEventData.Length);
        }

        /// <summary>
        /// Reverses the bytes from startPosition to endPosition, both included. Because it is a
        /// do-while, the first exchange runs even when start equals end. Exceptions are logged and
        /// not rethrown, so the calling method still sends its data.
        /// </summary>
        void SwapByteOrder(ref byte[] data, int startPosition, int endPosition)
        {
            try
            {
                int start = startPosition;
                int end = endPosition;
                do
                {
                    byte temp = data[start];
                    data[start] = data[end];
                    data[end] = temp;
                    start++;
                    end--;
                } while (start < end);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sends the caller's bytes and size unchanged, so encoding the delay is the caller's job.
        /// </summary>
        public void InsertDelayEvent(byte[] eventData, Int16 size)
        {
            SendEvent(E_EID.eInsertDelayEvent, eventData, size);
        }

        #endregion
    }
}
