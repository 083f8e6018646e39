/*
 * Exposes the surface description held in the global device state and derives from it which suite
 * is active, publishing that suite through a separate, locally owned property. The constructor
 * subscribes to changes of the surface property and of the system configuration's suite-definition
 * change count. A surface change maps the surface value to a suite and modifies the suite property
 * only when the suite differs. A change-count change resets the device state. The constructor, the
 * state factory and both handlers log exceptions and swallow them rather than throw.
 */
using System;
using SharedEnums;
using Devices.CplParameters;
using LogNut;
using System.ComponentModel;
using System.Diagnostics;

//////////////////////////////////////////////////////////////////////////
namespace Devices
{
    //////////////////////////////////////////////////////////////////////////
    public class Surface_Global : DeviceBase, INotifyPropertyChanged
    {
        //////////////////////////////////////////////////////////////////////////
        SuiteIDType whatSuiteAmI = SuiteIDType.eRouter;
        /// <summary>
        /// Stays null if the constructor throws before it is assigned, in which case WhatSuiteAmI
        /// returns null.
        /// </summary>
        DeviceProperty whatSuiteAmIProperty = null;
        
        //////////////////////////////////////////////////////////////////////////
        internal Surface_Global() 
            : base("Surface_Global", CPLHelper.EncodeDIDSurface())
        {
            try
            {
                // Ensures the SurfaceInfo entry exists in State with host subscription before
                // WhatSurfaceAmI reads it below to attach the handler.
                State.FindOrCreateProperty((E_PID.SurfaceInfo), E_SubscribeFlags.eHost);

                // Starts with the field's initial value, eRouter, so the published suite matches
                // whatSuiteAmI until the first real change.
                whatSuiteAmIProperty = new DeviceProperty("WhatSuiteAmI", (int)whatSuiteAmI);

                (WhatSurfaceAmI as DeviceProperty).PropertyChanged += this.OnWhatSurfaceAmIPropertyChanged;

                (Frame.Instance.SystemConfig_Global.SuiteDefinitionChangeCount as DeviceProperty).PropertyChanged += this.OnSuiteDefinitionChangeCountChanged;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        //////////////////////////////////////////////////////////////////////////
        protected override DeviceState CreateDeviceState()
        {
            try
            {
                // Looks up the existing state for this DID in the global factory instead of
                // building a new one; a failed lookup logs and yields null.
                return CplPidManager.Instance.GlobalDeviceStateFactory.Find(DID);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return null;
            }
        }

        //////////////////////////////////////////////////////////////////////////
        void OnSuiteDefinitionChangeCountChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // A changed suite definition invalidates what State holds, so it is reset.
                State.Reset();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //////////////////////////////////////////////////////////////////////////
        private void OnWhatSurfaceAmIPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                IProperty property = sender as IProperty;
                // Enum.ToObject also accepts numbers that name no CtrlSurfaceIDType member; those
                // reach the default branch.
                CtrlSurfaceIDType surface = (CtrlSurfaceIDType)(Enum.ToObject(typeof(CtrlSurfaceIDType), property.Property));
                // Kept so that only a real suite change is published.
                SuiteIDType oldSuite = whatSuiteAmI;

                // Onyx 1 and Onyx 2 variants share a suite: for example, eonyx2production and
                // eonyx1production both give eProduction.
                switch (surface)
                {
                    case CtrlSurfaceIDType.eonyx1router: whatSuiteAmI = SuiteIDType.eRouter; break;
                    case CtrlSurfaceIDType.eonyx2router: whatSuiteAmI = SuiteIDType.eRouter; break;
                    case CtrlSurfaceIDType.eonyx1production: whatSuiteAmI = SuiteIDType.eProduction; break;
                    case CtrlSurfaceIDType.eonyx2production: whatSuiteAmI = SuiteIDType.eProduction; break;
                    case CtrlSurfaceIDType.eonyx1audio: whatSuiteAmI = SuiteIDType.eAudio; break;
                    case CtrlSurfaceIDType.eonyx2audio: whatSuiteAmI = SuiteIDType.eAudio; break;
                    case CtrlSurfaceIDType.eonyx1frame: whatSuiteAmI = SuiteIDType.eFrame; break;
                    case CtrlSurfaceIDType.eonyx2frame: whatSuiteAmI = SuiteIDType.eFrame; break;
                    case CtrlSurfaceIDType.eonyxorbit: whatSuiteAmI = SuiteIDType.eOrbit; break;
                    // Any unlisted surface, including undefined numbers, falls back to eRouter.
                    default: whatSuiteAmI = SuiteIDType.eRouter; break;
                }

                // Switching from eonyx1audio to eonyx2audio keeps eAudio, so no change is traced
                // or pushed to the suite property.
                if (whatSuiteAmI != oldSuite)
                {
                    Trace.WriteLine("Change suite to " + whatSuiteAmI);
                    whatSuiteAmIProperty.ModifyProperty((int)whatSuiteAmI);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public IProperty WhatSurfaceAmI
        {
            get
            {
                // Read from State on every call rather than cached.
                return State[E_PID.SurfaceInfo];
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public IProperty WhatSuiteAmI
        {
            get
            {
                return whatSuiteAmIProperty;
            }
        }

        //////////////////////////////////////////////////////////////////////////
        #region INotifyPropertyChanged My way

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this object's own PropertyChanged with the given name, and does nothing when no
        /// handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

    }
    //////////////////////////////////////////////////////////////////////////
}
//////////////////////////////////////////////////////////////////////////
