/*
 * Four event-argument classes, for macro status, gearbox, NMOS controller and HDR properties
 * items, each pair a list-item status with one item record of the matching kind. Each constructor
 * creates an empty item, so Item is non-null from the start. Both properties stay writable
 * afterwards by anyone holding the arguments.
 */
using System;
using SharedEnums;

namespace CplClient
{
    #region MacroStatusItem Service

    /// <summary>
    /// Arguments for MacroStatusItem
    /// </summary>
    public class MacroStatusItemEventArgs : EventArgs
    {
        /// <summary>
        /// Creating the item here lets a receiver read its fields without a null check, unless a
        /// holder later sets Item to null.
        /// </summary>
        public MacroStatusItemEventArgs()
        {
            _Item = new MacroStatusItem();
        }

        #region Protected Members

        /// <summary>
        /// The constructor never sets this, so it reads as the enum's default value until assigned.
        /// </summary>
        private E_ListItemStatusStates _Status;
        private MacroStatusItem _Item;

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
        /// Returns the held instance itself, so edits made through it are seen by every holder of
        /// these arguments.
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
        public GearBoxItemEventArgs()
        {
            _Item = new GearBoxItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        private GearBoxItem _Item;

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
        /// GearBoxItem information; the constructor builds an empty one.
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
    /// Same status-and-item shape as the classes above, carrying an NmosControllerItem.
    /// </summary>
    public class NmosControllerItemEventArgs : EventArgs
    {
        public NmosControllerItemEventArgs()
        {
            _Item = new NmosControllerItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        private NmosControllerItem _Item;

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
        /// NmosControllerItem information; the constructor builds an empty one.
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
    /// Same shape again, carrying an HDRPropertiesItem, whose mode, color space and related fields
    /// are plain numbers rather than enums.
    /// </summary>
    public class HDRPropertiesItemEventArgs : EventArgs
    {
        public HDRPropertiesItemEventArgs()
        {
            _Item = new HDRPropertiesItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        private HDRPropertiesItem _Item;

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
        /// The setter accepts any instance, including null, and replaces the one the constructor
        /// built.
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
