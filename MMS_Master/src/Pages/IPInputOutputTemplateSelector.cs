/*
 * Picks which of two configurable data templates renders a video IP control item, choosing the
 * JPEG XS board layout when the item supports it and the general I/O board layout otherwise.
 */
using MMS_Master.Models.EngSetup;
using System.Windows;
using System.Windows.Controls;

namespace MMS_Master.Pages
{
    public class IPInputOutputTemplateSelector : DataTemplateSelector
    {
        private DataTemplate ioBoardConfigTemplate;
        private DataTemplate jpegXSBoardConfigTemplate;

        public DataTemplate IOBoardConfigTemplate
        {
            get { return ioBoardConfigTemplate; }
            set => ioBoardConfigTemplate = value;
        }
        public DataTemplate JpegXSBoardConfigTemplate
        {
            get { return jpegXSBoardConfigTemplate; }
            set => jpegXSBoardConfigTemplate = value;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The item must be a VideoIPControlModel, because any other type makes this cast
            // throw.
            VideoIPControlModel detail = (VideoIPControlModel)item;
            if (detail.SupportsJPEGXS)
            {
                return JpegXSBoardConfigTemplate;
            }
            else
            {
                return IOBoardConfigTemplate;
            }
        }
    }
}
