/*
 * Represents an M/E bus entry that reports keyer mask tally and carries a keyer index. The index
 * raises change notification when set, so bound views refresh.
 */
using System;
using SharedEnums;

using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class MEBusModel : BusModel
    {
        /// <summary>
        /// Holds -1 when the constructor gets no keyer index.
        /// </summary>
        private int keyerIndex;

        public override eTallyType TallyType
        {
            get { return eTallyType.eKeyerMaskTally; }
        }

        public int KeyerIndex
        {
            get
            {
                return keyerIndex;
            }
            set
            {
                // Notification is raised only on a real change, so assigning the same value stays
                // silent.
                if (keyerIndex != value)
                {
                    keyerIndex = value;
                    OnPropertyChanged("KeyerIndex");
                }
            }
        }

        public MEBusModel(int id, string name, EngSwitcherTallyVM parent, int keyerIndex = -1)
        {
            Index = id;
            Name = name;
            this.parent = parent;
            // Writes the field directly, so construction raises no KeyerIndex notification.
            this.keyerIndex = keyerIndex;
        }
    }
}
