/*
 * Declares the model behind a page. It holds knob controls as UserControls, system-model flags
 * with an update call, and subscribe, unsubscribe and reset members. Public Dispose() and
 * Dispose(bool) are declared without inheriting IDisposable.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using SharedEnums;

namespace EMS.Interfaces.Pages
{
    public interface IPageModelBase
    {
        UserControl[] KnobControls { get; set; }
        UserControl MasterKnobControl { get; set; }

        bool IsEnchilada { get; set; }
        bool IsSchooner { get; set; }
        eSystemModel CurrentSystemModel { get; set; }
        bool IsNewSystemModelDetected { get; set; }
        
        void UpdateSystemModel(eSystemModel systemModel);
        void Subscribe();
        void Unsubscribe();
        void ResetState();
        void Dispose();
        void Dispose(bool disposing);

        void SubscribeToSystemModel();
        void UnsubscribeToSystemModel();
    }
}
