using System;
using SharedEnums;

namespace Devices.CPLClientDotNet
{
    #region MacroStatusItem Service

    /// <summary>
    /// Arguments for MacroStatusItem
    /// </summary>
    public class MacroStatusItemEventArgs : EventArgs
    {
        #region Protected Members

        /// <summary>
        /// Carries a MacroStatusItem to subscribers together with its list status.
        /// </summary>
        private E_ListItemStatusStates _Status;
        private MacroStatusItem _Item;

        #endregion

        #region Public Properties

        /// <summary>
        /// Status of this item; it is read-only from outside this assembly.
        /// </summary>
        public E_ListItemStatusStates Status
        {
            get { return _Status; }
            internal set { _Status = value; }
        }
        /// <summary>
        /// MacroStatusItem information; the setter stores the reference given, not a copy.
        /// </summary>
        public MacroStatusItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }

    #endregion
    
    #region GearBoxItem Service

    /// <summary>
    /// Args for GearBoxItem
    /// </summary>
    public class GearBoxItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        private GearBoxItem _Item;

        #endregion
        #region Public Properties

        /// <summary>
        /// Status of this item; it is read-only from outside this assembly.
        /// </summary>
        public E_ListItemStatusStates Status
        {
            get { return _Status; }
            internal set { _Status = value; }
        }
        /// <summary>
        /// GearBoxItem information; it is null until assigned.
        /// </summary>
        public GearBoxItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }

    #endregion
    #region Network Controller

    /// <summary>
    /// Arguments for an NmosControllerItem with its list status.
    /// </summary>
    public class NmosControllerItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        private NmosControllerItem _Item;

        #endregion
        #region Public Properties

        /// <summary>
        /// Status of this item; it is read-only from outside this assembly.
        /// </summary>
        public E_ListItemStatusStates Status
        {
            get { return _Status; }
            internal set { _Status = value; }
        }

        /// <summary>
        /// NmosControllerItem information; it is null until assigned.
        /// </summary>
        public NmosControllerItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }
    #endregion
    #region HDR Properties

    /// <summary>
    /// Arguments for an HDRPropertiesItem with its list status.
    /// </summary>
    public class HDRPropertiesItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        private HDRPropertiesItem _Item;

        #endregion
        #region Public Properties

        /// <summary>
        /// Status of this item; it is read-only from outside this assembly.
        /// </summary>
        public E_ListItemStatusStates Status
        {
            get { return _Status; }
            internal set { _Status = value; }
        }

        /// <summary>
        /// HDRPropertiesItem information; the setter stores the reference given, not a copy.
        /// </summary>
        public HDRPropertiesItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }
    #endregion

}
