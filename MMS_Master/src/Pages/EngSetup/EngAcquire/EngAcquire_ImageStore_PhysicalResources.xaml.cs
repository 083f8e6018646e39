/*
 * Handles two routed commands on the image-store physical-resources panel. Selecting a physical
 * resource that is already assigned to the image-store suite acquires it through the view model's
 * currently selected assignment manager; any other resource becomes that manager's current logical
 * resource. The cache command applies a cache model's value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Interaction logic for EngAcquire_ImageStore_PhysicalResources.xaml
    /// </summary>
    public partial class EngAcquire_ImageStore_PhysicalResources : UIShared.ViewModel.ViewModelUserControl, IPhysicalResourceContent
    {
        
      public EngAcquire_ImageStore_PhysicalResources()
        : base()
      {
          InitializeComponent();
      }

      private IResourceAssignmentManager GetPhysicalResourceAssignmentManager()
      {
          // ViewModel must be an EngAcquireAreaLogicalPhysicalViewModel; any other type gives null
          // here and the next call throws.
          EngAcquireAreaLogicalPhysicalViewModel model = ViewModel as EngAcquireAreaLogicalPhysicalViewModel;
          return model.GetSelectedAssignmentManager();
      }

      private void OnSelectPhysicalResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
      {
          PhysicalResourceViewModel physicalResource = e.Parameter as PhysicalResourceViewModel;

          // Checked only in debug builds; in release a missing or mistyped command parameter fails
          // at the AssignedSuite read below.
          System.Diagnostics.Debug.Assert(physicalResource != null);

          IResourceAssignmentManager assignmentManager = GetPhysicalResourceAssignmentManager();

          if (physicalResource.AssignedSuite ==SharedEnums.SuiteIDType.SUITE_IMAGESTORE)            
          {
              assignmentManager.AcquireResource(physicalResource);
          }
          else
          {
              assignmentManager.SetCurrentLogicalResourceFromPhysicalResource(physicalResource);
          }
      }

      private void OnImageStoreCacheCommandExecuted(object sender, ExecutedRoutedEventArgs e)
      {
          CacheModelBase logicalResource = e.Parameter as CacheModelBase;

          if (logicalResource != null)
              logicalResource.SetValue();
      }

    }
}
