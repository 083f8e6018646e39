/*
 * Event arguments that carry a subscribe flag, set in the constructor and read-only afterwards.
 */
using System;

using SharedEnums;

namespace Devices.CplParameters
{
    public class ResetPropertyEventArgs : EventArgs
    {
        public E_SubscribeFlags Flag { get; private set; }

        public ResetPropertyEventArgs(E_SubscribeFlags flag)
        {
            this.Flag = flag;
        }
    }
}
