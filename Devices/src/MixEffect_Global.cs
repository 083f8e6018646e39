/*
 * Global mix-effect device that gets its device state from the global state factory by DID and
 * keeps two acquisition flags that listeners can bind to. IsFullMEAcq is mirrored into a
 * MEGlobalRef, a small notifying object that carries only that flag, and both objects raise
 * PropertyChanged so listeners on either one see the change. The constructor also subscribes to
 * the WhatSuiteAmI property of the global surface.
 */
using System;
using LogNut;
using SharedEnums;
using Devices.CplParameters;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Devices
{
    public class MixEffect_Global : MixEffectBase, INotifyPropertyChanged
    {
        private MEGlobalRef mEGlobal_Ref = null;
        protected bool isFullMEAcq = false;
        protected bool isFullMEKeyerAcq = false;

        public MixEffect_Global(string Name, E_DID DID)
            : base(Name, DID, true, true)
        {
            // If the subscription throws, the exception is logged and mEGlobal_Ref is never
            // created. It then stays null, and the IsFullMEAcq setter, which dereferences it,
            // would throw.
            try 
            { 
                (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += OnWhatSuiteAmIPropertyChanged;
                mEGlobal_Ref = new MEGlobalRef();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        //******************************************************************
        protected override DeviceState CreateDeviceState()
        {
            try
            {
                // A failed lookup is logged and null is returned instead of throwing.
                return CplPidManager.Instance.GlobalDeviceStateFactory.Find(DID);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return null;
            }
        }

        public MEGlobalRef MEGlobal_Ref
        {
            get
            {
                return mEGlobal_Ref;
            }
            set
            {
                // A replacement reference is not given the current isFullMEAcq value; only later
                // IsFullMEAcq sets reach it.
                mEGlobal_Ref = value;
                OnPropertyChanged("MEGlobal_Ref");
            }
        }

        public bool IsFullMEAcq
        {
            get
            {
                return isFullMEAcq;
            }
            set
            {
                isFullMEAcq = value;
                // The flag is written to both objects, and MEGlobalRef raises its own notification
                // before this one does.
                mEGlobal_Ref.IsFullMEAcq = value;
                OnPropertyChanged("IsFullMEAcq");
            }
        }

        public bool IsFullMEKeyerAcq
        {
            get
            {
                return isFullMEKeyerAcq;
            }
            set
            {
                // Unlike IsFullMEAcq, this flag is not copied into MEGlobalRef.
                isFullMEKeyerAcq = value;
                OnPropertyChanged("IsFullMEKeyerAcq");
            }

        }

        //-------------------------------------------
        // INotifyPropertyChanged Implementation
        //-------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local means a handler removed by another thread between
            // the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    public class MEGlobalRef : INotifyPropertyChanged
    {
        protected bool isFullMEAcq = false;
        public bool IsFullMEAcq
        {
            get
            {
                return isFullMEAcq;
            }
            set
            {
                isFullMEAcq = value;
                OnPropertyChanged("IsFullMEAcq");
            }
        }

        //-------------------------------------------
        // INotifyPropertyChanged Implementation
        //-------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
