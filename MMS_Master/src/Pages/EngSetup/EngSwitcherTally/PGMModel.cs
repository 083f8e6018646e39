/*
 * Represents a program bus entry whose tally type is always program tally.
 */
using System;
using SharedEnums;

using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class PGMModel : BusModel
    {
        public override eTallyType TallyType
        {
            get { return eTallyType.eProgramTally; }
        }

        /// <summary>
        /// Stores the index, name and owning view model in the inherited members.
        /// </summary>
        public PGMModel(int id, string name, EngSwitcherTallyVM parent)
        {
            Index = id;
            Name = name;
            this.parent = parent;
        }
    }
}
