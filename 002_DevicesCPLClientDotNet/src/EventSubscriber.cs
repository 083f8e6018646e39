using System;
using SharedEnums;

namespace Devices.CPLClientDotNet
{

    /// <summary>
    /// This class holds a Device ID/Property ID and its Value
    /// </summary>
    public class EventNameEventArgs : EventArgs
    {
        /// <summary>
        /// CPL Device ID
        /// </summary>
        public E_DID DID;
        
        /// <summary>
        /// CPL Property ID
        /// </summary>
        public E_PID PID;
        
        /// <summary>
        /// CPL Property Value
        /// </summary>
        public Object Value;
    }

    /// <summary>
    /// Arguments for ImageMetaItem
    /// </summary>
    public class ImageMetaItemEventArgs : EventArgs
    {
        #region Protected Members

        /// <summary>
        /// Each list-item argument class below pairs a status with one item record. Status is set
        /// only inside this assembly, while Item can be replaced by any holder of the arguments object.
        /// </summary>
        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned, so handlers should check Item before reading it.
        /// </summary>
        private ImageMetaItem _Item;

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
        /// ImageMetaItem information
        /// </summary>
        public ImageMetaItem Item
        {
            // The setter stores the reference it is given, so a handler that changes the item's
            // fields changes the same object other holders see.
            get { return _Item; }
            set { _Item = value; }
        }

        #endregion

    }

    /// <summary>
    /// Arguments for VersionItem
    /// </summary>
    public class VersionItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private VersionItem _Item;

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
        /// VersionItem information
        /// </summary>
        public VersionItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

        #endregion

    }

    /// <summary>
    /// Arguments for SuitPhysItem
    /// </summary>
    public class SuitePhysItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private SuitePhysItem _Item;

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
        /// SuitePhysItem information
        /// </summary>
        public SuitePhysItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

        #endregion

    }

    
	/// <summary>
	/// Arguments for Source Alias Item
	/// </summary>
	public class SourceAliasItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private SourceAliasItem			_Item;
		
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
		/// Source Alias Item information
		/// </summary>
		public SourceAliasItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion 
	}



	/// <summary>
	/// Arguments for Source Adjust Item
	/// </summary>
	public class SourceAdjustItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private SourceAdjustItem		_Item;
		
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
		/// Source Adjust Item information
		/// </summary>
		public SourceAdjustItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion 
	}

    /// <summary>
    /// Arguments for SourceAliasIconItem
    /// </summary>
    public class SourceAliasIconEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private SourceAliasIconItem _Item;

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
        /// SourceAliasIconItem information
        /// </summary>
        public SourceAliasIconItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

        #endregion
    }
    /// <summary>
    /// Arguments for SourceAliasPanelDisplayItem
    /// </summary>
    public class SourceAliasSourceColorEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// The class name says source color, but this field holds a SourceAliasPanelDisplayItem;
        /// match handlers by the item type.
        /// </summary>
        private SourceAliasPanelDisplayItem _Item;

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
        /// SourceAliasPanelDisplayItem information
        /// </summary>
        public SourceAliasPanelDisplayItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

        #endregion
    }


    /// <summary>
	/// Arguments for Software/Option MIS Item
	/// </summary>
    public class SoftwareOptItemMisEventArgs : System.EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates	_Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private SoftwareOptItemMis		_Item;
		
        #endregion // Protected Members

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
        /// Software/Option MIS Item information
        /// </summary>
        public SoftwareOptItemMis Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion // Public Properties
	}

	/// <summary>
	/// Arguments for KF Input List Item
	/// </summary>
	public class KfListItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private KfListItem				_Item;
		
		#endregion // Protected Members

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
		/// KF List Item information
		/// </summary>
		public KfListItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for Sub Level List Item
	/// </summary>
	public class SubLevelListItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private SubLevelListItem		_Item;
		
		#endregion // Protected Members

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
		/// Sub Level List Item information
		/// </summary>
		public SubLevelListItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for Definable Sub Level Item
	/// </summary>
	public class DefinableSubLevelItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private DefinableSubLevelItem	_Item;
		
		#endregion // Protected Members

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
		/// Definable Sub Level Item information
		/// </summary>
		public DefinableSubLevelItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for Router Source and External Device List Item
	/// </summary>
	public class RtrSrcAndExtDevItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private RtrSrcAndExtDevItem		_Item;
		
		#endregion // Protected Members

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
		/// Router Source and External Device List Item information
		/// </summary>
		public RtrSrcAndExtDevItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for List Item
	/// </summary>
	public class ListItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private ListItem				_Item;
		
		#endregion // Protected Members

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
		/// List Item information
		/// </summary>
		public ListItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for Suite Desired Device Item
	/// </summary>
	public class SuiteDesiredDevItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private SuiteDesiredDevItem		_Item;
		
		#endregion // Protected Members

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
		/// Suite Desired Device Item information
		/// </summary>
		public SuiteDesiredDevItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for UInt32 Item
	/// </summary>
	public class UInt32ItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private UInt32Item				_Item;
		
		#endregion // Protected Members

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
		/// UInt32 Item information
		/// </summary>
		public UInt32Item Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for Job Item
	/// </summary>
	public class JobItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private JobItem					_Item;
		
		#endregion // Protected Members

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
		/// Job Item information
		/// </summary>
		public JobItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for External Device Status/Event Item
	/// </summary>
	public class ExtDevEventItemEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private ExtDevEventItem			_Item;
		
		#endregion // Protected Members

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
		/// External Device Status/Event Item information
		/// </summary>
		public ExtDevEventItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for Source Rules Item
	/// </summary>
	public class SourceRulesEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// The item type is SourceRulesElement, not a class named after the event.
		/// </summary>
		private SourceRulesElement		_Item;
		
		#endregion // Protected Members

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
		/// Source Rules Item information
		/// </summary>
		public SourceRulesElement Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for an EMEMNamesItem with its list status; it has the same shape as the other
	/// list-item argument classes.
	/// </summary>
	public class EMEMNamesEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		private EMEMNamesItem	_Item;
		
		#endregion // Protected Members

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
		/// EMEM Names Item information
		/// </summary>
		public EMEMNamesItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

	/// <summary>
	/// Arguments for a MacroNamesItem with its list status; Item is null until assigned.
	/// </summary>
	public class MacroNamesEventArgs : System.EventArgs
	{
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		private MacroNamesItem	_Item;
		
		#endregion // Protected Members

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
		/// Macro Names Item information
		/// </summary>
		public MacroNamesItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
	}

    /// <summary>
    /// Arguments for a ResourceAllocateItem with its list status; Item is null until assigned.
    /// </summary>
    public class ResourceAllocateItemEventArgs : EventArgs
    {
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		private ResourceAllocateItem	_Item;
		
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
		/// Resource Allocate Item information
		/// </summary>
		public ResourceAllocateItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}

		#endregion 
    }


    /// <summary>
    /// Arguments for a PhysicalResourceItem with its list status; Item is null until assigned.
    /// </summary>
    public class PhysicalResourceItemEventArgs : EventArgs
    {
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		private PhysicalResourceItem _Item;
		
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
		/// Physical Resource Item information
		/// </summary>
		public PhysicalResourceItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}

		#endregion 
    }

    /// <summary>
    /// Arguments for Source Rules Pattern Item
    /// </summary>
    public class SourceRulesPatternEventArgs : System.EventArgs
    {
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private SourceRulesPatternItem	_Item;
		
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
		/// Source Rules Pattern Item information
		/// </summary>
		public SourceRulesPatternItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion 
    }

    /// <summary>
    /// Arguments for Bus Linking Item
    /// </summary>
    public class BusLinkingEventArgs : System.EventArgs
    {
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private BusLinkingItem	_Item;
		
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
		/// Bus Linking Item information
		/// </summary>
		public BusLinkingItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion 
    }

    /// <summary>
    /// Arguments for Camera Source Item
    /// </summary>
    public class CameraSourceEventArgs : EventArgs
    {
		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private CameraSourceItem _Item;
		#endregion // Protected Members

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
		/// Camera Source Item information
		/// </summary>
		public CameraSourceItem Item
		{
			get { return _Item; }
            set { _Item = value; }
		}
		#endregion // Public Properties
    }

    /// <summary>
    /// Arguments for Key Chain Item
    /// </summary>
    public class KeyChainEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private KeyChainItem _Item;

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
        /// Key Chain Item information
        /// </summary>
        public KeyChainItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }

    /// <summary>
    /// Arguments for Bkd Chain Item
    /// </summary>
    public class BkdChainEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private BkdChainItem _Item;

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
        /// Bkd Chain Item information
        /// </summary>
        public BkdChainItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }


    /// <summary>
    /// Arguments for EngSourceItem Item
    /// </summary>
    public class EngSourceEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private EngSourceItem _Item;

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
        /// Eng Source Item information
        /// </summary>
        public EngSourceItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }

    /// <summary>
    /// Arguments for AcquireME Source Item
    /// </summary>
    public class AcquireMEEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private AcquireMEItem _Item;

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
        /// AcquireME Item information
        /// </summary>
        public AcquireMEItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }

    /// <summary>
    /// Arguments for DPMItem
    /// </summary>
    public class DPMItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private DPMItem _Item;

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
        /// DPM Item information
        /// </summary>
        public DPMItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        #endregion
    }

    /// <summary>
    /// Arguments for NameIntItem
    /// </summary>
    public class NameIntItemEventArgs: EventArgs
    {
        /// <summary>
        /// Unlike its neighbours, this class has no region markers, but its members follow the same
        /// pattern.
        /// </summary>
        private E_ListItemStatusStates _Status;
        private NameIntItem _Item;

        /// <summary>
        /// Status of this item.
        /// </summary>
        public E_ListItemStatusStates Status
        {
            get { return _Status; }
            internal set { _Status = value; }
        }

        /// <summary>
        /// Name/Int item information
        /// </summary>
        public NameIntItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
    }

    /// <summary>
    /// Arguments for SourceMemoryLearnedItem
    /// </summary>
    public class SourceMemoryLearnedItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// The item type is SrcMemLearnedItem, a shorter name than the class name suggests.
        /// </summary>
        private SrcMemLearnedItem _Item;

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
        /// Source Memory Learned information
        /// </summary>
        public SrcMemLearnedItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

        #endregion
    }

    /// <summary>
    /// Arguments for MuViewerInputItem
    /// </summary>
    public class MuViewerInputItemEventArgs : EventArgs
    {
        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private MuViewerInputItem _Item;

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
        /// MuViewer Input information
        /// </summary>
        public MuViewerInputItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

        #endregion
    }

}
