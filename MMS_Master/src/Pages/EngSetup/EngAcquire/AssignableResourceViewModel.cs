using System.Windows;
using Devices.ResourceAcquisition;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Defines a base view models for resources which can be given a suite assignment.
    /// </summary>
    public abstract class AssignableResourceViewModel : ResourceViewModel
    {
        /// <summary>
        /// Where the index of a resource starts in its device ID (image stores: index + 32 above the
        /// low four bits).
        /// </summary>
        protected const int BitShiftAmount = 4;

        private int logicalIndex;
        private int physicalIndex;
        /// <summary>
        /// Resources start visible, enabled and primary until told otherwise.
        /// </summary>
        private Visibility visibility = Visibility.Visible;
        private LogicalPhysicalSelectionManager selectionManager;
        private ePhysicalResourceState boardState = ePhysicalResourceState.None;

        /// <summary>
        /// Gets the type of device this class represents.
        /// </summary>
        public abstract string DeviceType { get; }

        /// <summary>
        /// Gets or sets the logical index for this resource.
        /// </summary>
        /// <remarks>
        /// The logical index is the index of the logical resource this physical resource is mateed, if any.
        /// If this model is currently assigned by a suite, the logical resource will match that of the
        /// suite.
        /// </remarks>
        public int LogicalIndex
        {
            get { return logicalIndex; }
            set
            {
                if (logicalIndex != value)
                {
                    logicalIndex = value;
                    // Only LogicalName is notified. LogicalDeviceID in derived types is computed
                    // from this index but gets no notification.
                    OnPropertyChanged("LogicalName");
                }
            }
        }

        private bool isEnabled = true;

        private bool isPrimary = true;

        /// <summary>
        /// Gets or sets the name of the logical resource this device is mated with, if any.
        /// </summary>
        public virtual string LogicalName
        {
            get
            {
                return FormatLogicalName(DeviceType, LogicalIndex);
            }
        }

        /// <summary>
        /// Formats the logical name of this resource in the exact format as how it is displayed to the operator.
        /// </summary>
        /// <param name="deviceType">The type of device assigned to this logical resource.</param>
        /// <param name="logicalIndex">The index of the logical resource from the switcher .</param>
        /// <returns>A string with the device type and index format.</returns>
        protected virtual string FormatLogicalName(string deviceType, int logicalIndex)
        {
            // Logical names have no separator. For example, DeviceType "ME" and index 2 give
            // "ME2".
            return string.Format("{0}{1}", DeviceType, LogicalIndex);
        }

        /// <summary>
        /// Gets or sets the physical index assigned to this device.
        /// </summary>
        public int PhysicalIndex
        {
            get { return physicalIndex; }
            set
            {
                if (physicalIndex != value)
                {
                    physicalIndex = value;
                    // PhysicalDeviceID in derived types is computed from this index but gets no
                    // notification of its own.
                    OnPropertyChanged("PhysicalName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the resource.
        /// </summary>
        public Visibility Visibility
        {
            get
            {
                return visibility;
            }

            set
            {
                if (visibility != value)
                {
                    visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the alocated physical resource, if any.
        /// </summary>
        public virtual string PhysicalName
        {
            get
            {
                // An index of zero or below shows "---". Otherwise FormatPhysicalName("ME", 2)
                // gives "ME.2".
                return (PhysicalIndex <= 0) ? "---" : FormatPhysicalName(DeviceType, PhysicalIndex);
            }
        }

        /// <summary>
        /// Gets or sets the board state of the resource.
        /// </summary>
        public ePhysicalResourceState BoardState
        {
            get { return boardState; }
            set
            {
                if (boardState != value)
                {
                    boardState = value;
                    // Only PhysicalName is notified, so any board-state display must read through
                    // that property.
                    OnPropertyChanged("PhysicalName");
                }
            }
        }

        /// <summary>
        /// Formats the physical name of this resource in the exact format as how it is displayed to the operator.
        /// </summary>
        /// <param name="deviceType">The type of device assigned to this physical resource.</param>
        /// <param name="physicalIndex">The index of the physical resource from the switcher .</param>
        /// <returns>A string with the device type and index format.</returns>
        protected virtual string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return string.Format("{0}.{1}", deviceType, physicalIndex);
        }

        /// <summary>
        /// Either suite change can alter the displayed physical name and availability, so both are
        /// raised together.
        /// </summary>
        private void OnSuiteChanged()
        {
            OnPropertyChanged("PhysicalName");
            OnPropertyChanged("IsAvailable");
        }

        /// <summary>
        /// Handles if the the suite has been changed.
        /// </summary>
        protected override void OnCurrentSuiteChanged()
        {
            OnSuiteChanged();
        }

        /// <summary>
        /// Handles if the the assigned suite has been changed.
        /// </summary>
        protected override void OnAssignedSuiteChanged()
        {
            OnSuiteChanged();
        }

        /// <summary>
        /// Gets or sets the selection manager for this resource.
        /// </summary>
        public LogicalPhysicalSelectionManager SelectionManager
        {
            get
            {
                return selectionManager;
            }

            set
            {
                if (selectionManager != value)
                {
                    selectionManager = value;
                    OnPropertyChanged("SelectionManager");
                }
            }
        }

        /// <summary>
        /// Gets a value which indicates if the physical resource is available on the selected suite.  
        /// </summary>
        /// <remarks>
        /// The resource may be used on the current suite if the current suite and its assigned suite match.  Additionally, 
        /// if the resource has not been assigned a suite it is considered available regarding the current
        /// suite.
        /// </remarks>
        public bool IsAvailable
        {
            // Example: assigned Suite2 while configuring Suite1 gives false. Assigned None is
            // always available. Unknown is unavailable unless the current suite is also Unknown.
            get { return (AssignedSuite == CurrentSuite) || (AssignedSuite == SuiteIDType.None); }
        }

        #region Properties
        /// <summary>
        /// Gets or sets a value which indicates if the resource is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value which indicates if the resource is a primary resource.
        /// </summary>
        public bool IsPrimary
        {
            get { return isPrimary; }
            set
            {
                if (isPrimary != value)
                {
                    isPrimary = value;
                    OnPropertyChanged("IsPrimary");
                }
            }
        }
        #endregion

        /// <summary>
        /// Assigns this instance from a physical resource assignment item returned by the switcher model in response to a
        /// query of its available physical resources.
        /// </summary>
        /// <param name="item">The item specifying only an assigned suite for this physical resource type.</param>
        public virtual void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            AssignedSuite = item.Suite;
        }

        /// <summary>
        /// Clears the assignment for this resource and indicated it is free to be assigned again.
        /// </summary>
        public void ClearAssignment()
        {
            // None marks the resource free for any suite, so IsAvailable becomes true.
            AssignedSuite = SuiteIDType.None;
            PhysicalIndex = 0;
        }

        /// <summary>
        /// Clears the assignment for the resource and prepares the resource for re-assignment.
        /// </summary>
        public void ResetAssignment()
        {
            // Unknown, unlike None, leaves the resource unavailable until the switcher reports its
            // suite again.
            AssignedSuite = SuiteIDType.Unknown;
            PhysicalIndex = 0;
        }

        /// <summary>
        /// Update the resource names views
        /// </summary>
        public void UpdateResourceName()
        {
            OnPropertyChanged("LogicalName");
            OnPropertyChanged("PhysicalName");
        }

        /// <summary>
        /// Only resources whose logical index matches are changed; all others keep their IsEnabled
        /// value.
        /// </summary>
        public void UpdateMVEnableBasedOnMultiViewerOptionAvailable(int updatelogicalIndex, bool isEnable)
        {
            if (LogicalIndex == updatelogicalIndex)
            {
                IsEnabled = isEnable;
            }
        }
    }
}
