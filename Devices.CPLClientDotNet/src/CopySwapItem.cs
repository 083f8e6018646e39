/*
 * Holds one set of copy/swap parameters as mutable public properties, each a direct pass-through
 * to a private field with no validation, conversion or events. The values come in Src/Dest pairs
 * (action, DID, source ID) plus format, command and option values, and SrcMemDelimeter has no Dest
 * counterpart. Callers may fill and read them in any order, and any field left unset stays 0.
 */
using System;

namespace CplClient
{
    public class CopySwapItem
    {
        /// <summary>
        /// Byte fields accept only 0 to 255. Storing an int such as 300 needs an explicit cast,
        /// which in the default unchecked context keeps the low byte and gives 44.
        /// </summary>
        private Byte m_nFormat;
        private Byte m_nCommand;
        private int m_nOption;
        private int m_SrcAction;
        private int m_DestAction;
        private int m_lSrcDID;
        private int m_lDestDID;
        private int m_SrcSourceID;
        private int m_DestSourceID;
        private Byte m_SrcMemDelimeter;

        public byte nFormat
        {
            get { return m_nFormat; }
            set { m_nFormat = value; }
        }
        public byte nCommand  
        {
            get{ return m_nCommand; }
            set { m_nCommand = value; }
        }

        public int nOption
        {
            get { return m_nOption; }
            set { m_nOption = value; }
        }

        public int SrcAction
        {
            get { return m_SrcAction; }
            set { m_SrcAction = value; }
        }
        public int DestAction
        {
            get { return m_DestAction; }
            set { m_DestAction = value; }
        }
        public int lSrcDID
        {
            get { return m_lSrcDID; }
            set { m_lSrcDID = value; }
        }
        public int lDestDID
        {
            get { return m_lDestDID; }
            set { m_lDestDID = value; }
        }
        public int SrcSourceID
        {
            get { return m_SrcSourceID; }
            set { m_SrcSourceID = value; }
        }
        public int DestSourceID
        {
            get { return m_DestSourceID; }
            set { m_DestSourceID = value; }
        }
        public byte SrcMemDelimeter
        {
            get { return m_SrcMemDelimeter; }
            set { m_SrcMemDelimeter = value; }
        }
    }
}
