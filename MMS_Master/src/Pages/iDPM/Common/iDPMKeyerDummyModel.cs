using Devices;
using Devices.CplParameters;
using MMS_Master.Pages.Shared;
using SharedEnums;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// Null-object keyer: every override is a no-op or returns an empty value, so callers must
    /// tolerate null State and null path controls.
    /// </summary>
    public class iDPMKeyerDummyModel : iDPMMECommonModel
    {
        public iDPMKeyerDummyModel(iDPMTabViewModel parent)
        {
            this.parent = parent;

            IsActivated = false;
            IsEnabled = false;
            // Hidden rather than Collapsed, so the keyer keeps its layout space on the page while
            // not being shown.
            IsVisible = Visibility.Hidden;
        }

        public override void SetPropertyByEnum(iDPMPropertySetter setter, iDPMFrFeature func, bool value)
        {
            // Dummy does not do anything. 
        }

        public override void SetPathControl(iDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            // Dummy does not do anything. 
        }

        /// <summary>
        /// Always null; callers must check before using the returned path control.
        /// </summary>
        public override PathControl GetPathControlByEnum(iDPMPropertySetter setter, iDPMFrFeature type)
        {
            // Dummy does not do anything. 
            return null;
        }

        public override bool GetFrFeatureBooleanByEnum(iDPMPropertySetter setter, iDPMFrFeature type)
        {
            return false;
            // Dummy does not do anything. 
        }

        public override void UpdateItemEnablity()
        {
            // Dummy does not do anything. 
        }

        /// <summary>
        /// Always null, so code reading device state from this model must handle a missing state.
        /// </summary>
        public override DeviceState State 
        {
            get
            {
                return null;
            } 
        }

        /// <summary>
        /// DID_NULL marks that no device backs this keyer.
        /// </summary>
        public override E_DID DID 
        { 
            get
            {
                return E_DID.DID_NULL;
            }
        }

        public override void SetEnableInternal(bool value)
        {
            // Dummy does not do anything. 
        }

        public override void ClearXForm()
        {
            // Dummy does not do anything. 
        }

        public override void ClearAll()
        {
            // Dummy does not do anything. 
        }

        public override void Update()
        {
            // Dummy does not do anything. 
        }
    }
}
