/*
 * Exposes a user transition device's type, fade-through-matte setting, softness and transition
 * points as properties, each looked up in the base class's State by its own E_PID key. A
 * PropertyChanged event is offered for bindings. The getters only read State and never raise the
 * event.
 */
#region Header

using System.ComponentModel;
using Devices.CplParameters;
using SharedEnums;

#endregion

namespace Devices
{
    public class UserTransition : DeviceBase, INotifyPropertyChanged
    {


        public UserTransition(string Name, E_DID DID)
            : base(Name, DID)
        {
        }


        public IProperty FadeThruMatte
        {
            get { return State[E_PID.FadeThruMatte]; } 
        }

        /// <summary>
        /// The transition points come in three pairs, plain, FAM and NAM, and each point is read
        /// from its own key.
        /// </summary>
        public IProperty TransitionPoint1
        {
            get { return State[E_PID.TransitionPoint1]; }
        }

        public IProperty TransitionPoint2
        {
            get { return State[E_PID.TransitionPoint2]; }
        }

        public IProperty NAMTransitionSoftness
        {
            get { return State[E_PID.NAMTransitionSoftness]; }
        }


        public IProperty FAMTransitionPoint1
        {
            get { return State[E_PID.FAMTransitionPoint1]; }
        }

        public IProperty FAMTransitionPoint2
        {
            get { return State[E_PID.FAMTransitionPoint2]; }
        }

        public IProperty NAMTransitionPoint1
        {
            get { return State[E_PID.NAMTransitionPoint1]; }
        }

        public IProperty NAMTransitionPoint2
        {
            get { return State[E_PID.NAMTransitionPoint2]; }
        }

        public IProperty UserTransitionType
        {
            get { return State[E_PID.UserTransitionType]; }
        }



        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the handlers only when at least one is attached; otherwise the call does
        /// nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
