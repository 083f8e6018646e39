/*
 * When constructed, this device subscribes to change notifications and an image-store acquire
 * list, and it requests pairing or unpairing by sending events.
 */
using System;
using System.ComponentModel;
using Devices.CplParameters;
using LogNut;
using SharedEnums;

namespace Devices
{
    public class ChannelPair : DeviceBase
    {
        #region ***** Public Properties *****
        public IProperty IsEnabled {  get { return isEnabledProperty; } }
        #endregion // Public Properties

        #region ***** Constructors *****
        public ChannelPair(string Name, E_DID DID)
            : base(Name, DID, true)
        {
            try
            {
                (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged += OnWhatSuiteAmIPropertyChanged;
                SubscribeToImageStoreAcquireList();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }
        #endregion

        #region ***** Public Functions *****
        /// <summary>
        /// SendEvent returns nothing to the caller.
        /// </summary>
        public void Pair() { SendEvent(E_EID.PairChannel); }
        public void Unpair() { SendEvent(E_EID.UnpairChannel); }
        #endregion
    }
}
