using System;
using SharedEnums;

namespace CplClient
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
        public ImageMetaItemEventArgs()
        {
            _Item = new ImageMetaItem();
        }

        #region Protected Members

        /// <summary>
        /// Each list-item argument class below pairs a status with one item record. Both can be
        /// replaced by any holder of the arguments object; the constructor builds an empty Item.
        /// </summary>
        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor and filled by the sender.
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
            set { _Status = value; }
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
        public VersionItemEventArgs()
        {
            _Item = new VersionItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
        public SuitePhysItemEventArgs()
        {
            _Item = new SuitePhysItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
		public SourceAliasItemEventArgs()
		{
			_Item = new SourceAliasItem();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
		public SourceAdjustItemEventArgs()
		{
			_Item = new SourceAdjustItem();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
        public SourceAliasIconEventArgs()
        {
            _Item = new SourceAliasIconItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
        public SourceAliasSourceColorEventArgs()
        {
            _Item = new SourceAliasPanelDisplayItem();
        }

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
            set { _Status = value; }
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
        public SoftwareOptItemMisEventArgs()
        {
            _Item = new SoftwareOptItemMis();
        }

        #region Protected Members

        private E_ListItemStatusStates	_Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
		public KfListItemEventArgs()
		{
			_Item = new KfListItem();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
		public SubLevelListItemEventArgs()
		{
			_Item = new SubLevelListItem();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
		public DefinableSubLevelItemEventArgs()
		{
			_Item = new DefinableSubLevelItem();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
		public RtrSrcAndExtDevItemEventArgs()
		{
			_Item = new RtrSrcAndExtDevItem();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
		public ListItemEventArgs()
		{
			_Item = new ListItem();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
		public SuiteDesiredDevItemEventArgs()
		{
			_Item = new SuiteDesiredDevItem();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
		public UInt32ItemEventArgs()
		{
			_Item = new UInt32Item();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
		public JobItemEventArgs()
		{
			_Item = new JobItem();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
		public ExtDevEventItemEventArgs()
		{
			_Item = new ExtDevEventItem();
		}

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
		public SourceRulesEventArgs()
		{
			_Item = new SourceRulesElement();
		}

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
			set { _Status = value; }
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
		public EMEMNamesEventArgs()
		{
			_Item = new EMEMNamesItem();
		}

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
			set { _Status = value; }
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
	/// Arguments for a MacroNamesItem with its list status; the constructor builds an empty Item.
	/// </summary>
	public class MacroNamesEventArgs : System.EventArgs
	{
		public MacroNamesEventArgs()
		{
			_Item = new MacroNamesItem();
		}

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
			set { _Status = value; }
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
    /// Arguments for a ResourceAllocateItem with its list status; the constructor builds an empty Item.
    /// </summary>
    public class ResourceAllocateItemEventArgs : EventArgs
    {
        public ResourceAllocateItemEventArgs()
        {
            _Item = new ResourceAllocateItem();
        }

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
			set { _Status = value; }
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
    /// Arguments for a PhysicalResourceItem with its list status; the constructor builds an empty Item.
    /// </summary>
    public class PhysicalResourceItemEventArgs : EventArgs
    {
        public PhysicalResourceItemEventArgs()
        {
            _Item = new PhysicalResourceItem();
        }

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
			set { _Status = value; }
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
        public SourceRulesPatternEventArgs()
        {
            _Item = new SourceRulesPatternItem();
        }

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
        public BusLinkingEventArgs()
        {
            _Item = new BusLinkingItem();
        }

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
        public CameraSourceEventArgs()
        {
            _Item = new CameraSourceItem();
        }

		#region Protected Members

		private E_ListItemStatusStates	_Status;
		/// <summary>
		/// Built empty by the constructor.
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
			set { _Status = value; }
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
        public KeyChainEventArgs()
        {
            _Item = new KeyChainItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
        public BkdChainEventArgs()
        {
            _Item = new BkdChainItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
        public EngSourceEventArgs()
        {
            _Item = new EngSourceItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
        public AcquireMEEventArgs()
        {
            _Item = new AcqMEItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
        /// </summary>
        private AcqMEItem _Item;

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
        /// AcquireME Item information
        /// </summary>
        public AcqMEItem Item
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
        public DPMItemEventArgs()
        {
            _Item = new DPMItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
        public NameIntItemEventArgs()
        {
            _Item = new NameIntItem();
        }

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
            set { _Status = value; }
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
    public class SrcMemoryLearnedItemEventArgs : EventArgs
    {
        public SrcMemoryLearnedItemEventArgs()
        {
            _Item = new SrcMemoryLearnedItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// The item type is SrcMemoryLearnedItem, a shorter name than the class name suggests.
        /// </summary>
        private SrcMemoryLearnedItem _Item;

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
        /// Source Memory Learned information
        /// </summary>
        public SrcMemoryLearnedItem Item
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
        public MuViewerInputItemEventArgs()
        {
            _Item = new MuViewerInputItem();
        }

        #region Protected Members

        private E_ListItemStatusStates _Status;
        /// <summary>
        /// Built empty by the constructor.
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
            set { _Status = value; }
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
