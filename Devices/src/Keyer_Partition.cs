/*
 * Represents a keyer partition device. Its colour, generated-wash and matte settings are read from
 * the inherited State table by parameter ID, and it keeps a list of Matte objects that AddMatte
 * extends. Changes can be observed through the collection's change events and the PropertyChanged
 * event.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

using Devices.UcppDotNet;

using CplClient;

using LogNut;

using SharedEnums;
using EMS.Interfaces;

using Devices.CplParameters;

namespace Devices
{
    public class Keyer_Partition : DeviceBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Created in the constructor and only appended to by AddMatte. The getter hands out the
        /// same instance, so callers see every later addition.
        /// </summary>
        private ObservableCollection<Matte> _basewashpartition;
        public ObservableCollection<Matte> BaseWashPartition { get { return _basewashpartition; } }
        
        /// <summary>
        /// Each of these getters looks the value up in State at the moment it is called rather than
        /// caching it. The `as` cast yields null when the stored entry is not an IProperty.
        /// </summary>
        public IProperty ColorHue
        {
            get
            {
                return State[E_PID.PID_COLOR_HUE] as IProperty;
            }
        }
        public IProperty ColorSaturation
        {
            get
            {
                return State[E_PID.PID_COLOR_SAT] as IProperty;
            }
        }
        public IProperty ColorBrightness
        {
            get
            {
                return State[E_PID.PID_COLOR_VAL] as IProperty;
            }
        }
        public IProperty ColorFillSource
        {
            get
            {
                return State[E_PID.PID_COLOR_ID] as IProperty;
            }
        }
        public IProperty GenWashSource
        {
            get
            {
                return State[E_PID.PID_GENWASH_SOURCE] as IProperty;
            }
        }
        public IProperty GenWashOn
        {
            get
            {
                return State[E_PID.PID_GENWASH_ONOFF] as IProperty;
            }
        }
        public IProperty POUClipSize
        {
            get
            {
                return State[E_PID.PID_MATTE_CLIP] as IProperty;
            }
        }
        public IProperty POUGainSoftness
        {
            get
            {
                return State[E_PID.PID_MATTE_GAIN] as IProperty;
            }
        }
        public IProperty POUBorderOffset
        {
            get
            {
                return State[E_PID.PID_POU_BORDER_OFFSET] as IProperty;
            }
        }

        public Keyer_Partition(string Name, E_DID DID)
            : base(Name, DID)
        {
            // Any exception is logged and swallowed, so construction never fails because of this
            // step.
            try
            {

                _basewashpartition = new ObservableCollection<Matte>();

                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void AddMatte(Matte matte)
        {
            try
            {
                // ObservableCollection accepts duplicates and nulls, and each add raises
                // CollectionChanged. Failures are logged, not rethrown.
                _basewashpartition.Add(matte);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name, and does nothing when there are no
        /// subscribers.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
