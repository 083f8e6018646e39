using System;
using SharedEnums;

namespace CplClient
{
    /// <summary>
    /// This class holds CPL information about a Macro Status
    /// </summary>
    public class MacroStatusItem
    {
        #region Private Members

        /// <summary>
        /// Every field starts at zero, or null for the strings, until a setter runs; the class does
        /// no range or null checks.
        /// </summary>
        private UInt32 _ItemHandle;
        private UInt32 _NewDataHandle;
        private UInt16 _ItemStatus;
        private UInt16 _ItemSize;
        private UInt16 _IndexID;
        private UInt16 _MacroID;
        /// <summary>
        /// Null until assigned; consumers should not assume a non-null name.
        /// </summary>
        private String _Name;
        private eMacroStatus _Status;
        /// <summary>
        /// Held as text exactly as stored; this class does no date parsing or validation.
        /// </summary>
        private String _Date;
        /// <summary>
        /// Stored as an enum; a number without a named member is kept as it is.
        /// </summary>
        private eMacroRunSource _RunSource;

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
        public UInt16 IndexID
        {
            get { return _IndexID; }
            set { _IndexID = value; }
        }
        /// <summary>
        /// CPL Macro ID
        /// </summary>
        public UInt16 MacroID
        {
            get { return _MacroID; }
            set { _MacroID = value; }
        }
        /// <summary>
        /// CPL Name
        /// </summary>
        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// CPL Status
        /// </summary>
        public eMacroStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// CPL Date
        /// </summary>
        public String Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        /// <summary>
        /// CPL Run Source
        /// </summary>
        public eMacroRunSource RunSource
        {
            get { return _RunSource; }
            set { _RunSource = value; }
        }
        #endregion
    }
}
