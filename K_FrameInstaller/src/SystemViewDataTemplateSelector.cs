/*
 * Chooses the data template for a system-view item by its concrete model type. It looks the
 * resource up from the container, so templates defined in the surrounding element tree are found
 * as well as application resources.
 */
using K_FrameInstaller.Models;
using K_FrameInstaller.SystemView;
using System.Windows;
using System.Windows.Controls;

namespace K_FrameInstaller
{
    public class SystemViewDataTemplateSelector : DataTemplateSelector
    {
        #region public methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;

            if (element != null && item != null && item is ISystemDevice)
            {
                ISystemDevice selectedItem = item as ISystemDevice;

                if (selectedItem is DeviceModel)
                {
                    return element.FindResource("DeviceInfoDataTemplate") as DataTemplate;
                }
                else if (selectedItem is DeviceGroupModel)
                {

                    return element.FindResource("DeviceGroupInfoDataTemplate") as DataTemplate;
                }
            }

            // Null is returned for a missing container, a null item, or any item that is neither a
            // DeviceModel nor a DeviceGroupModel.
            return null;
        }
        #endregion public methods
    }
}
