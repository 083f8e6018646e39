using System;
using SharedEnums;

namespace CplClient
{
    /// <summary>
    /// Arguments for IPIOConfigItem
    /// </summary>
    public class IPIOConfigItemEventArgs : EventArgs
    {
        public IPIOConfigItemEventArgs()
        {
            _Item = new IPIOConfigItem();
        }

        #region Protected Members

        /// <summary>
        /// The classes in this file follow the same status and item pattern as the other list-item
        /// argument classes.
        /// </summary>
        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
        public IPSFPConfigItemEventArgs()
        {
            _Item = new IPSFPConfigItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
        public IPSFPBoardConfigItemEventArgs()
        {
            _Item = new IPSFPBoardConfigItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
        public FlowItemEventArgs()
        {
            _Item = new FlowItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
        public PtpConfigItemEventArgs()
        {
            _Item = new PtpConfigItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
