namespace MMS_Master.CustomControls
{
    public partial class MMS_Knob_Control
    {
        /// <summary>The knob's look as the page names it: "MainKnob" or "ThinKnob".</summary>
        public string KnobType { get; set; }

        /// <summary>Whether this is the base knob of a group of knobs on the page.</summary>
        public bool IsBaseKnob { get; set; }

        /// <summary>The colour name of the knob's face ("Red", "Green", "Blue").</summary>
        public string KnobBackground { get; set; }

        /// <summary>Steps up and down that the page handles like a value set.</summary>
        public event KnobValueSetHandler KnobValueIncreased;
        public event KnobValueSetHandler KnobValueDecreased;
    }
}
