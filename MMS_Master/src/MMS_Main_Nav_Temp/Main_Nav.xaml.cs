/*
 * Main navigation control that serves as its own binding source and keeps the selected button's
 * ID, label and level in dependency properties. Construction selects "SWR" first, subscribes to
 * the software options list, and sets the IsMocha flag from the shared system model.
 */
namespace MMS_Main_Nav_Temp
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Xml.Serialization;
    using System.Windows.Threading;

    using SharedEnums;
    using CsLib;
    using UIShared;
    using Devices;

    public partial class MMS_Main_Nav : UserControl, INotifyPropertyChanged
    {

        private bool _IsMocha = false;
        private int _NumOfiDPMChannels = 0;

        public MMS_Main_Nav()
        {
            // Assigned before InitializeComponent so bindings in the markup already find this
            // control as their source.
            DataContext = this;
            InitializeComponent();
            SelectedButtonID = "SWR";
            SubscribeToSoftwareOptionsList();
            // This element then takes no mouse input, so clicks pass through it.
            Source_Ops_Set_Match_Def.IsHitTestVisible = false;

            // Only the MMS_1601_AIR model sets IsMocha to true.
            IsMocha = MMS_Master.MMS_Window_Model.GetInstance().SystemModel == E_SystemModel.MMS_1601_AIR;
        }

        public string SelectedButtonLevel
        {
            get { return (string)GetValue(SelectedButtonLevelProperty); }
            set { SetValue(SelectedButtonLevelProperty, value); }
        }

        public string SelectedButtonLabel
        {
            get { return (string)GetValue(SelectedButtonLabelProperty); }
            set { SetValue(SelectedButtonLabelProperty, value); }
        }

        /// <summary>
        /// Held in a dependency property, so bindings and styles can set the selected button as
        /// well as code.
        /// </summary>
        public string SelectedButtonID
        {
            get { return (string)GetValue(SelectedButtonIDProperty); }
            set { SetValue(SelectedButtonIDProperty, value); }
        }
        
    }
}
