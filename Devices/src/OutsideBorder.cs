using System;
using SharedEnums;
using Devices.CplParameters;
namespace Devices
{
    /// <summary>
    /// Class for Outside Border interfacing.
    /// </summary>
    public class OutsideBorder : DeviceBase
    {
        /// <summary>
        /// The device state is cached once at construction and shared with the colour and edge
        /// holders, so all three read the same parameter store.
        /// </summary>
        private E_DID did;
        private DeviceState state;
        private PathControl borderPath;
        private DPMBorderEdge borderEdge;
        private DPMBorderColor borderColor;


        /// <summary>
        /// Initializes a new instance of the <see cref="OutsideBorder"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="DID">The DID.</param>
        /// <param name="pathDID">The path DID.</param>
        public OutsideBorder(string Name, E_DID DID, E_DID pathDID) : base(Name, DID)
        {
            // A failure is logged and swallowed, so the colour, edge or path holder can be left
            // null.
            try
            {
                state = State;
                did = DID;
                // Colour and edge must be created after the state is cached, since they keep the
                // reference passed in here.
                borderColor = new DPMBorderColor(did, state);
                borderEdge = new DPMBorderEdge(did, state);
                // The path control uses its own path device ID, not the border's ID.
                borderPath = new PathControl("Border", pathDID);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Gets the mode.
        /// </summary>
        public IProperty Mode
        {
            get { return state[E_PID.ePID_DPM_FrameBorderMode]; }
        }


        /// <summary>
        /// Gets the border color.
        /// </summary>
        /// <value>
        /// The border color.
        /// </value>
        public DPMBorderColor BorderColor 
        {
            get { return borderColor; }
        }

        /// <summary>
        /// Gets the DPM frame border.
        /// </summary>
        /// <value>
        /// The border edge.
        /// </value>
        public DPMBorderEdge BorderEdge
        {
            get { return borderEdge; }
        }

        /// <summary>
        /// Gets the border path.
        /// </summary>
        /// <value>
        /// The border path.
        /// </value>
        public PathControl BorderPath
        {
            get { return borderPath; }
        }

        /// <summary>
        /// Class for holding DPM outside border color parameters.
        /// </summary>
        public class DPMBorderColor
        {
            private E_DID did;
            private DeviceState state;

            /// <summary>
            /// Gets the hue.
            /// </summary>
            /// <value>
            /// The hue.
            /// </value>
            public IProperty Hue
            {
                get { return state[E_PID.ePID_DPM_FrameBorderHue]; }
            }

            /// <summary>
            /// Gets the saturation.
            /// </summary>
            /// <value>
            /// The saturation.
            /// </value>
            public IProperty Saturation
            {
                get { return state[E_PID.ePID_DPM_FrameBorderSaturation]; }
            }

            /// <summary>
            /// Gets the brightness.
            /// </summary>
            /// <value>
            /// The brightness.
            /// </value>
            public IProperty Brightness
            {
                get { return state[E_PID.ePID_DPM_FrameBorderBrightness]; }
            }

            /// <summary>
            /// The ID is stored but every property reads only from the shared state.
            /// </summary>
            internal DPMBorderColor(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }

        /// <summary>
        /// Class for holding DPM outside border edge parameters.
        /// </summary>
        public class DPMBorderEdge
        {
            private E_DID did;
            private DeviceState state;

            /// <summary>
            /// Gets the width top.
            /// </summary>
            /// <value>
            /// The width top.
            /// </value>
            public IProperty WidthTop
            {
                get { return state[E_PID.ePID_DPM_FrameBorderTopWidth]; }
            }

            public IProperty WidthRight
            {
                get { return state[E_PID.ePID_DPM_FrameBorderRightWidth]; }
            }

            /// <summary>
            /// Gets the width left.
            /// </summary>
            /// <value>
            /// The width left.
            /// </value>
            public IProperty WidthLeft
            {
                get { return state[E_PID.ePID_DPM_FrameBorderLeftWidth]; }
            }

            public IProperty WidthBottom
            {
                get { return state[E_PID.ePID_DPM_FrameBorderBottomWidth]; }
            }

            /// <summary>
            /// Gets the softness top.
            /// </summary>
            /// <value>
            /// The softness top.
            /// </value>
            public IProperty SoftnessTop
            {
                get { return state[E_PID.ePID_DPM_FrameBorderTopSoftness]; }
            }

            /// <summary>
            /// Gets the softness right.
            /// </summary>
            /// <value>
            /// The softness right.
            /// </value>
            public IProperty SoftnessRight
            {
                get { return state[E_PID.ePID_DPM_FrameBorderRightSoftness]; }
            }

            /// <summary>
            /// Gets the softness left.
            /// </summary>
            /// <value>
            /// The softness left.
            /// </value>
            public IProperty SoftnessLeft
            {
                get { return state[E_PID.ePID_DPM_FrameBorderLeftSoftness]; }
            }

            /// <summary>
            /// Gets the softness bottom.
            /// </summary>
            /// <value>
            /// The softness bottom.
            /// </value>
            public IProperty SoftnessBottom
            {
                get { return state[E_PID.ePID_DPM_FrameBorderBottomSoftness]; }
            }

            /// <summary>
            /// Gets the opacity.
            /// </summary>
            /// <value>
            /// The opacity.
            /// </value>
            public IProperty Opacity
            {
                get { return state[E_PID.ePID_DPM_FrameBorderOpacity]; }
            }

            /// <summary>
            /// The edge holder shares its state with the colour holder and the outer border.
            /// </summary>
            internal DPMBorderEdge(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }


    }
}
