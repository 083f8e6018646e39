/*
 * Wraps a Devices.CPLClientDotNet.CPLCommand and forwards typed get and set calls for a PID/DID
 * pair, events and strings to it, returning its short result code unchanged. A command built with
 * the parameterless constructor has no underlying command and stays in design mode. In that mode
 * every method skips the call, returns 0 and fills out parameters with fixed placeholders. The
 * mode is fixed at construction, since only the constructors set _isDesignTime. Both constructors
 * are internal, so code outside this assembly cannot create one; CPLClient.Command builds them.
 */
using System;

namespace CplClient
{
    public class CPLCommand
    {
        /// <summary>
        /// Null when built by the design-time constructor; every method checks _isDesignTime before
        /// using it.
        /// </summary>
        private Devices.CPLClientDotNet.CPLCommand mCplCommand;

        private bool _isDesignTime;

        /// <summary>
        /// The flag keeps its default of false, so every method forwards to CplCmd.
        /// </summary>
        internal CPLCommand(Devices.CPLClientDotNet.CPLCommand CplCmd)
        {
            mCplCommand = CplCmd;
        }

        internal CPLCommand()
        {
            _isDesignTime = true;
        }

        public short GetBool(SharedEnums.E_PID PID, SharedEnums.E_DID DID, out bool returnValue)
        {
            if(!_isDesignTime)
            {
                return mCplCommand.GetBool(PID, DID, out returnValue);
            }

            // The design-time boolean reads as true, while the numeric getters yield 0 and
            // GetpChar yields an empty string.
            returnValue = true;
            return 0;
        }

        public short GetFloat(SharedEnums.E_PID PID, SharedEnums.E_DID DID, out float returnValue)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.GetFloat(PID, DID, out returnValue);
            }

            returnValue = (float)0.0;
            return 0;
        }

        public short GetInt16(SharedEnums.E_PID PID, SharedEnums.E_DID DID, out short returnValue)
        {
            // Assigned before the check, unlike in the other getters; on the forwarding path the
            // underlying call overwrites it.
            returnValue = 0;
            if (!_isDesignTime)
            {
                return mCplCommand.GetInt16(PID, DID, out returnValue);
            }

            return 0;
        }

        public short GetInt32(SharedEnums.E_PID PID, SharedEnums.E_DID DID, out int returnValue)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.GetInt32(PID, DID, out returnValue);
            }

            returnValue = 0;
            return 0;
        }

        public short GetpChar(SharedEnums.E_PID PID, SharedEnums.E_DID DID, out string returnValue)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.GetpChar(PID, DID, out returnValue);
            }

            returnValue = "";
            return 0;
        }

        public short GetUInt16(SharedEnums.E_PID PID, SharedEnums.E_DID DID, out UInt16 returnValue)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.GetUInt16(PID, DID, out returnValue);
            }

            returnValue = 0;
            return 0;
        }

        public short GetUInt32(SharedEnums.E_PID PID, SharedEnums.E_DID DID, out UInt32 returnValue)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.GetUInt32(PID, DID, out returnValue);
            }

            returnValue = 0;
            return 0;
        }

        /// <summary>
        /// SetType is passed through with the value; each setter returns the underlying short
        /// result, or returns 0 in design mode with nothing sent.
        /// </summary>
        public short SetBool(SharedEnums.E_PID PID, SharedEnums.E_DID DID, SharedEnums.E_Cpl2SetType SetType, bool Value)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.SetBool(PID, DID, SetType, Value);
            }

            return 0;
        }

        /// <summary>
        /// data and nSize are passed through untouched; in design mode nothing is sent and 0 is
        /// returned.
        /// </summary>
        public short SetEvent(SharedEnums.E_EID EID, SharedEnums.E_DID DID, object data, short nSize)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.SetEvent(EID, DID, data, nSize);
            }

            return 0;
        }

        public short SetEventCopySwap(SharedEnums.E_EID EID, SharedEnums.E_DID DID, CopySwapItem data, short nSize)
        {
            if (!_isDesignTime)
            {
                // A new CopySwapItem is filled field by field from data and passed in place of
                // data itself; any member of CopySwapItem not listed here keeps its default value
                // in the copy.
                var csi = new CopySwapItem();
                csi.DestAction = data.DestAction;
                csi.DestSourceID = data.DestSourceID;
                csi.lDestDID = data.lDestDID;
                csi.lSrcDID = data.lSrcDID;
                csi.nCommand = data.nCommand;
                csi.nFormat = data.nFormat;
                csi.nOption = data.nOption;
                csi.SrcAction = data.SrcAction;
                csi.SrcMemDelimeter = data.SrcMemDelimeter;
                csi.SrcSourceID = data.SrcSourceID;

                return mCplCommand.SetEventCopySwap(EID, DID, csi, nSize);
            }

            return 0;
        }

        public short SetFloat(SharedEnums.E_PID PID, SharedEnums.E_DID DID, SharedEnums.E_Cpl2SetType SetType, float Value)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.SetFloat(PID, DID, SetType, Value);
            }

            return 0;
        }

        public short SetInt16(SharedEnums.E_PID PID, SharedEnums.E_DID DID, SharedEnums.E_Cpl2SetType SetType, Int16 Value)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.SetInt16(PID, DID, SetType, Value);
            }

            return 0;
        }

        public short SetInt32(SharedEnums.E_PID PID, SharedEnums.E_DID DID, SharedEnums.E_Cpl2SetType SetType, Int32 Value)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.SetInt32(PID, DID, SetType, Value);
            }

            return 0;
        }

        public short SetpChar(SharedEnums.E_PID PID, SharedEnums.E_DID DID, SharedEnums.E_Cpl2SetType SetType, string Value)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.SetpChar(PID, DID, SetType, Value);
            }

            return 0;
        }

        /// <summary>
        /// Takes a signed Int16 and hands it to the underlying SetUInt16 as is; a call with a short
        /// argument binds here, while one with a ushort binds to the next overload.
        /// </summary>
        public short SetUInt16(SharedEnums.E_PID PID, SharedEnums.E_DID DID, SharedEnums.E_Cpl2SetType SetType, Int16 Value)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.SetUInt16(PID, DID, SetType, Value);
            }

            return 0;
        }

        public short SetUInt16(SharedEnums.E_PID PID, SharedEnums.E_DID DID, SharedEnums.E_Cpl2SetType SetType, UInt16 Value)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.SetUInt16(PID, DID, SetType, Value);
            }

            return 0;
        }

        /// <summary>
        /// Same pairing as SetUInt16: a signed int argument binds here and a uint binds to the next
        /// overload, and both forward to the underlying SetUInt32.
        /// </summary>
        public short SetUInt32(SharedEnums.E_PID PID, SharedEnums.E_DID DID, SharedEnums.E_Cpl2SetType SetType, Int32 Value)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.SetUInt32(PID, DID, SetType, Value);
            }

            return 0;
        }

        public short SetUInt32(SharedEnums.E_PID PID, SharedEnums.E_DID DID, SharedEnums.E_Cpl2SetType SetType, UInt32 Value)
        {
            if (!_isDesignTime)
            {
               return mCplCommand.SetUInt32(PID, DID, SetType, Value);
            }

            return 0;
        }

        /// <summary>
        /// Takes no PID or DID; the text goes straight to the underlying command.
        /// </summary>
        public short SetString(string text)
        {
            if (!_isDesignTime)
            {
                return mCplCommand.SetString(text);
            }

            return 0;
        }
    }
}
