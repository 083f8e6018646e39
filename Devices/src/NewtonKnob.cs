using System;
using Devices.NewtonDotNet;

namespace Devices
{
    /// <summary>
    /// Newton knob class.
    /// </summary>
    public class NewtonKnob
    {
        private int knobIndex;

        /// <summary>
        /// Gets knob text.
        /// </summary>
        /// <value>
        /// The text value.
        /// </value>
        public string Text
        {
            get { return NewtonProvider.Instance.GetKnobText(knobIndex); }
        }

        /// <summary>
        /// Gets knob description.
        /// </summary>
        /// <value>
        /// The description value.
        /// </value>
        public string Description
        {
            get { return NewtonProvider.Instance.GetKnobDescription(knobIndex); }
        }

        /// <summary>
        /// Gets or sets knob value.
        /// </summary>
        /// <value>
        /// The knob value.
        /// </value>
        public string Value
        {
            get { return NewtonProvider.Instance.GetKnobValue(knobIndex); }
            set { NewtonProvider.Instance.SetKnobValue(knobIndex, value); }
        }

        /// <summary>
        /// Gets the enums.
        /// </summary>
        /// <value>
        /// The enums.
        /// </value>
        public string[] Enums
        {
            get
            {
                // The enum text is split on commas and surrounding double quotes are stripped from
                // each item; an item that itself holds a comma is split in two.
                string[] result = NewtonProvider.Instance.GetKnobEnum(knobIndex).Split(',');
                // An empty enum string still gives a one-item array holding an empty string.
                string[] kalamba = new string[result.Length];
                for (int i = 0; i < result.Length; i++)
                {
                    kalamba[i] = result[i].Trim('"');
                }
                return kalamba;
            }
        }

        /// <summary>
        /// Gets the connection status.
        /// </summary>
        /// <value>
        /// The connection status.
        /// </value>
        public KnobConnectionStatus ConnectionStatus
        {
            get { return NewtonProvider.Instance.GetKnobConnectionStatus(knobIndex); }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public KnobType Type
        {
            get { return NewtonProvider.Instance.GetKnobType(knobIndex); }
        }

        /// <summary>
        /// Rotates knob.
        /// </summary>
        /// <param name="delta">The change.</param>
        public void Rotate(int delta)
        {
            NewtonProvider.Instance.RotateKnob(knobIndex, delta);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewtonKnob"/> class.
        /// </summary>
        /// <param name="knobIndex">Index of the knob.</param>
        public NewtonKnob(int knobIndex)
        {
            // The index is only stored here; a value outside 0 to 255 fails later when the
            // provider converts it to a byte.
            this.knobIndex = knobIndex;
        }
    }
}
