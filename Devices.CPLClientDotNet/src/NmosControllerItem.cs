using System;

namespace CplClient
{
    /// <summary>
    /// This class hold CPL durable information about a NMOS Controller item
    /// </summary>
    public class NmosControllerItem
    {
        #region Private Members

        /// <summary>
        /// All values default to zero, false or null until set; nothing here validates them.
        /// </summary>
        private UInt32 _ItemHandle;
        private UInt32 _NewDataHandle;
        private UInt16 _ItemStatus;
        private UInt16 _ItemSize;
        private UInt16 _IndexId;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private String _Name;
        /// <summary>
        /// The address is held as one 32-bit number; this class defines no byte order or string
        /// form for it.
        /// </summary>
        private UInt32 _Ip;
        /// <summary>
        /// Defaults to false, so a newly created item reads as disabled until set.
        /// </summary>
        private Boolean _Enabled;

        #endregion

        #region Public Properties

        /// <summary>
        /// CPL Item Handle
        /// </summary>     
        public UInt32 ItemHandle
        {
            get { return _ItemHandle; }
            set { _ItemHandle = value; }
        }
        /// <summary>
        /// CPL New Data Handle
        /// </summary>
        public UInt32 NewDataHandle
        {
            get { return _NewDataHandle; }
            set { _NewDataHandle = value; }
        }
        /// <summary>
        /// CPL Item Status
        /// </summary>
        public UInt16 ItemStatus
        {
            get { return _ItemStatus; }
            set { _ItemStatus = value; }
        }
        /// <summary>
        /// CPL Item Size
        /// </summary>
        public UInt16 ItemSize
        {
            get { return _ItemSize; }
            set { _ItemSize = value; }
        }
        /// <summary>
        /// CPL Index ID
        /// </summary>
        public UInt16 IndexId
        {
            get { return _IndexId; }
            set { _IndexId = value; }
        }
        /// <summary>
        /// Name
        /// </summary>
        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// IP
        /// </summary>
        public UInt32 Ip
        {
            get { return _Ip; }
            set { _Ip = value; }
        }
        /// <summary>
        /// Enabled
        /// </summary>
        public Boolean Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }
        #endregion
    }
}
