/*
 * Represents a look-ahead bus entry whose tally type is always preview tally, attached to a
 * switcher tally view model.
 */
using System;
using SharedEnums;

using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class LookAheadModel : BusModel
    {
        public override eTallyType TallyType
        {
            get {return eTallyType.ePreviewTally; }
        }

        /// <summary>
        /// Stores the index, display name and owning view model in the inherited members.
        /// </summary>
        public LookAheadModel(int id, string name, EngSwitcherTallyVM parent)
        {
            Index = id;
            Name = name;
            this.parent = parent;
        }
    }
    
}
