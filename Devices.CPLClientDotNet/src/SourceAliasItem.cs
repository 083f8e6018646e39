/*
 * Holds the IDs and names reported for one source alias, each in its own private field behind a
 * plain get/set property. The IDs are unsigned 16-bit values and the names are strings. Setting
 * one never updates another, so an ID and its matching name can disagree if only one is assigned.
 * A new instance reads 0 for the numbers and null for the names.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// Names and IDs for one source alias.
    /// </summary>
    public class SourceAliasItem
    {
        private UInt32 m_itemHandle;
        /// <summary>
        /// NextItemHandle is held as given; nothing here follows it to another item or checks it
        /// against ItemHandle.
        /// </summary>
        private UInt32 m_nextItemHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        private UInt16 m_sourceAliasId;
        /// <summary>
        /// EngSourceID, KeySourceID and LogicalMachineID are separate from SourceAliasID and from
        /// one another. Each ranges from 0 to 65535, and equal values are allowed.
        /// </summary>
        private UInt16 m_engSourceId;
        private UInt16 m_keySourceId;
        private UInt16 m_logicalMachineId;
        /// <summary>
        /// Held as a byte, not a bool, so any value from 0 to 255 can be stored.
        /// </summary>
        private byte m_isConfigurable;
        /// <summary>
        /// Each name string stays null until it is set, and it is not checked for length or
        /// content.
        /// </summary>
        private string m_sourceAliasNickname;
        /// <summary>
        /// SourceAliasName and SourceAliasNickname are kept apart, so one can be set while the
        /// other is still null.
        /// </summary>
        private string m_sourceAliasName;
        private string m_engSourceName;
        private string m_sourceAliasModuleName;
        private string m_sourceAliasMenuName;
        private string m_keySourceName;

        public UInt32 ItemHandle
        {
            get { return m_itemHandle; }
            set { m_itemHandle = value; }
        }
        public UInt32 NextItemHandle
        {
            get { return m_nextItemHandle; }
            set { m_nextItemHandle = value; }       
        }
        public UInt16 ItemStatus
        {
            get { return m_itemStatus; }
            set { m_itemStatus = value; }
        }
        public UInt16 ItemSize
        {
            get { return m_itemSize; }
            set { m_itemSize = value; }
        }
        public UInt16 SourceAliasID
        {
            get { return m_sourceAliasId; }
            set { m_sourceAliasId = value; }
        }
        public UInt16 EngSourceID
        {
            get{ return m_engSourceId; }
            set { m_engSourceId = value; }
        }
        public UInt16 KeySourceID
        {
            get { return m_keySourceId; }
            set { m_keySourceId = value; }
        }
        public UInt16 LogicalMachineID
        {
            get { return m_logicalMachineId; }
            set { m_logicalMachineId = value; }
        }
        public byte IsConfigurable
        {
            get { return m_isConfigurable; }
            set { m_isConfigurable = value; }
        }
        public String SourceAliasNickname
        {
            get { return m_sourceAliasNickname; }
            set { m_sourceAliasNickname = value; }
        }
        public String SourceAliasName
        {
            get { return m_sourceAliasName; }
            set { m_sourceAliasName = value; }
        }
        /// <summary>
        /// EngSourceName is not derived from EngSourceID; the two are assigned independently.
        /// </summary>
        public String EngSourceName
        {
            get { return m_engSourceName; }
            set { m_engSourceName = value; }
        }
        public String SourceAliasModuleName
        {
            get { return m_sourceAliasModuleName; }
            set { m_sourceAliasModuleName = value; }
        }
        public String SourceAliasMenuName
        {
            get { return m_sourceAliasMenuName; }
            set { m_sourceAliasMenuName = value; }
        }
        /// <summary>
        /// KeySourceName is likewise independent of KeySourceID.
        /// </summary>
        public String KeySourceName
        {
            get { return m_keySourceName; }
            set { m_keySourceName = value; }
        }
    }
}
