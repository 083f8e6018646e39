using System;
using SharedEnums;

namespace Devices.CPLClientDotNet
{
    /// <summary>
    /// Arguments for IPIOConfigItem
    /// </summary>
    public class IPIOConfigItemEventArgs : EventArgs
    {
        #region Protected Members

        /// <summary>
        /// The classes in this file follow the same status and item pattern as the other list-item
        /// argument classes.
        /// </summary>
        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private IPIOConfigItem _Item;

        #endregion

        #region Public Properties
        /// <summary>
        /// Status of this item.
        /// </summary>
        public E_ListItemStatusStates Status
        {
            get { return _Status; }
            internal set { _Status = value; }
        }

        /// <summary>
        /// IpIo config information.
        /// </summary>
        public IPIOConfigItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion

    }
    /// <summary>
    /// Arguments for IPSFPConfigItem
    /// </summary>
    public class IPSFPConfigItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private IPSFPConfigItem _Item;

        #endregion

        #region Public Properties
        /// <summary>
        /// Status of this item.
        /// </summary>
        public E_ListItemStatusStates Status
        {
            get { return _Status; }
            internal set { _Status = value; }
        }

        /// <summary>
        /// Ipsfp config information.
        /// </summary>
        public IPSFPConfigItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion

    }
    /// <summary>
    /// Arguments for IPSFPBoardConfigItem
    /// </summary>
    public class IPSFPBoardConfigItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private IPSFPBoardConfigItem _Item;

        #endregion

        #region Public Properties
        /// <summary>
        /// Status of this item.
        /// </summary>
        public E_ListItemStatusStates Status
        {
            get { return _Status; }
            internal set { _Status = value; }
        }

        /// <summary>
        /// Ipsfp board config information.
        /// </summary>
        public IPSFPBoardConfigItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion

    }

    /// <summary>
    /// Arguments for FlowItem
    /// </summary>
    public class FlowItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private FlowItem _Item;
        #endregion
        #region Public Properties

        /// <summary>
        /// Status of this item.
        /// </summary>
        public E_ListItemStatusStates Status
        {
            get { return _Status; }
            internal set { _Status = value; }
        }

        /// <summary>
        /// Flow Item information
        /// </summary>
        public FlowItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }

    /// <summary>
    /// Arguments for PtpConfigItem
    /// </summary>
    public class PtpConfigItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private PtpConfigItem _Item;
        #endregion
        #region Public Properties

        /// <summary>
        /// Status of this item.
        /// </summary>
        public E_ListItemStatusStates Status
        {
            get { return _Status; }
            internal set { _Status = value; }
        }

        /// <summary>
        /// PtpConfig Item information
        /// </summary>
        public PtpConfigItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }
}
