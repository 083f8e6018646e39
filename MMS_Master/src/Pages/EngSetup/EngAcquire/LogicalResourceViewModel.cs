using Devices.ResourceAcquisition;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Specifies a base view model which represents a logical resource from a switcher mainframe.
    /// </summary>
    /// <remarks>
    /// Logical resources are an abstraction of the physical ones which are installed on a product.  
    /// That is, they only allow for the reassignment of these resources to the extent the product
    /// mainframe supports them.  Specifically, some products support configuring of the number of effects 
    /// supported by it.  In this case, the number of available logical busses will not be constant.  
    /// Nonetheless, this view model still represents a configurable 'item', if currently logically 
    /// available on the switcher.
    /// </remarks>
    public abstract class LogicalResourceViewModel : AssignableResourceViewModel
    {
        /// <summary>
        /// Converts the specified logical device ID to its index.
        /// </summary>
        /// <remarks>
        /// This abstract member must be implemented by the derived type to convert the specified logical
        /// device ID to an index specific to the derived type.
        /// </remarks>
        /// <param name="deviceID">The device ID to be converted to an index.</param>
        /// <returns>The zero-based index of the logical device ID.</returns>
        protected abstract int ConvertLogicalDeviceIDToIndex(E_DID deviceID);

        /// <summary>
        /// Converts an index to its logical device ID equivalent.
        /// </summary>
        /// <param name="index">The index to be returned as a logical device ID.</param>
        /// <returns>The E_DID equivalent to the zero-based index.</returns>
        protected abstract E_DID ConvertIndexToLogicalDeviceID(int index);

        /// <summary>
        /// Assigns this instance from an existing desired suite device list item received from the switcher model.
        /// </summary>
        /// <param name="item">The item to assign the properties of this instance from.</param>
        public virtual void AssignFrom(DesiredSuiteDeviceListItem item)
        {
            int index = ConvertLogicalDeviceIDToIndex(item.LogicalDID);
        }

        #region Properties

        /// <summary>
        /// Gets the logical device ID associated with this instance.
        /// </summary>
        public E_DID LogicalDeviceID
        {
            // Recomputed from LogicalIndex on every read, so it always follows the index.
            get { return ConvertIndexToLogicalDeviceID(LogicalIndex); }
        }

        #endregion

        /// <summary>
        /// Intializes a new instance allowing only the base type to create the logical view models.
        /// </summary>
        protected LogicalResourceViewModel()
        {
        }
    }
}
