/*
 * Wraps a PBus2 device so its recall, learn, register and config settings can be bound from a UI:
 * most properties look up the matching entry in the inherited State by E_PID, while IsEnabled
 * returns a held field. The constructor hooks the global suite-change notification and the device
 * acquire list, test methods fire device events, and PropertyChanged is raised through
 * OnPropertyChanged.
 */
using System.ComponentModel;
using System.Linq;
using CplClient;
using Devices.CplParameters;
using Devices.NewtonDotNet;
using SharedEnums;

namespace Devices
{
    public class PBus2Device : DeviceBase, INotifyPropertyChanged // NOTE: we inherit from INotifyPropertyChanged so that C# property binding will work
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PBus2Device(string Name, E_DID DID)
            : base(Name, DID, true)
        {
            ((INotifyPropertyChanged)Frame.Instance.Surface_Global.WhatSuiteAmI).PropertyChanged += OnWhatSuiteAmIPropertyChanged;
            SubscribeToPBusDeviceAcquireList();
        }

        #endregion

        #region Properties

        public IProperty IsEnabled
        {
            get { return isEnabledProperty; }
        }

        /// <summary>
        /// Each get reads State afresh, so callers see the current entry for that id.
        /// </summary>
        public IProperty Enable { get { return State[E_PID.EnablePBus2]; } }

        public IProperty PBus2RecallAtKeyframe { get { return State[E_PID.PBus2RecallAtKeyframe]; } }

        public IProperty PBus2LearnAtKeyframe { get { return State[E_PID.PBus2LearnAtKeyframe]; } }

        public IProperty PBus2RecallEnable { get { return State[E_PID.PBus2RecallEnable]; } }

        public IProperty PBus2LearnEnable { get { return State[E_PID.PBus2LearnEnable]; } }

        public IProperty PBus2RegisterNumber { get { return State[E_PID.PBus2RegisterNumber]; } }

        public IProperty PBus2ConfigInfoDID { get { return State[E_PID.PBus2ConfigInfoDid]; } }

        #endregion

        #region Test Code

        public void TestRecall()
        {
            SendEvent(E_EID.Recall);
        }

        /// <summary>
        /// Despite its name, this only sends the SetConfigInfoDid event.
        /// </summary>
        public void Update()
        {
            SendEvent(E_EID.SetConfigInfoDid);
        }

        #endregion

        #region PropertyChanged event stuff

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, so raising is skipped.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
