/*
 * A lever control whose handle image slides vertically on a canvas over a base image. Position
 * runs from 0 (top) to 100 (bottom). Changes, set in code or made by mouse dragging, are reported
 * through TransitionPositionChanged as a value that counts up from 0 to 100 during each stroke. In
 * Forward the reported value is 100 minus the position. Whenever it reaches 100 the direction
 * flips, so the return stroke again counts up from 0.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace KSP.Controls
{
    /// <summary>
    /// Interaction logic for KSPLeverArm.xaml
    /// </summary>
    public partial class KSPLeverArm : UserControl
    {
        public delegate void PositionChangedDelegate(Control sender, uint newPosition);
        public event PositionChangedDelegate TransitionPositionChanged;

        #region Member Variables
        private uint position;
        private LeverArmDirection direction;
        private bool isDragging;
        /// <summary>
        /// Vertical pointer offset within the lever image at mouse-down, truncated to a whole
        /// number. Subtracting it keeps the grabbed point under the pointer while dragging.
        /// </summary>
        private uint mouseY;
        #endregion

        #region Member Properties

        public uint Position
        {
            set
            {
                uint newPos = value;

                // Values above 100 are clamped to 100.
                if (newPos > 100)
                {
                    newPos = 100;
                }
                else if (newPos < 0)
                {
                    newPos = 0;
                }
                // The event fires only when the position actually changes.
                if (position != newPos) 
                {
                    position = newPos;
                    PositionHandle();

                    // Fire Event
                    uint newPosOut = position;
                    if (direction == LeverArmDirection.Forward)
                    {
                        newPosOut = 100 - position;
                    }
                    if (TransitionPositionChanged != null) 
                    {
                        TransitionPositionChanged(this, newPosOut);
                    }

                    // Example, starting Forward at 0: moving to 100 reports 0, and moving back to
                    // 0 reports 100, which flips to Reverse. In Reverse, moving to 100 reports 100
                    // and flips back to Forward.
                    if (newPosOut == 100)
                    {
                        direction = direction == LeverArmDirection.Reverse ? LeverArmDirection.Forward : LeverArmDirection.Reverse;
                    }
                }
            }
            get
            {
                return position;
            }
        }

        public LeverArmDirection Direction
        {
            set
            {
                direction = value;
                // Only repositions the handle, with no event and no change to position.
                PositionHandle();
            }
            get
            {
                return direction;
            }
        }
        #endregion

        #region Constructor
        public KSPLeverArm()
        {
            InitializeComponent();

            // Insert code required on object creation below this point.
            position = 0;
            direction = LeverArmDirection.Forward;

            isDragging = false;
            mouseY = 0;

            PositionHandle();
        }

       
        #endregion

        #region Helper Methods
        /// <summary>
        /// Starts a drag and records where inside the lever the press happened.
        /// </summary>
        private void imgLever_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isDragging = true;
            mouseY = (uint)e.GetPosition(imgLever).Y;
        }

        /// <summary>
        /// Releasing anywhere on the control, releasing over the lever, or leaving the control all
        /// end the drag.
        /// </summary>
        private void UserControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            isDragging = false;
            mouseY = 0;
        }

        private void imgLever_MouseUp(object sender, MouseButtonEventArgs e)
        {
            isDragging = false;
            mouseY = 0;
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            isDragging = false;
            mouseY = 0;
        }
        #endregion

        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                // Travel range in pixels: base height minus lever height, truncated. For example
                // 200 minus 50 gives 150.
                uint offset = (uint)(imgBase.Height - imgLever.Height);
                double newY = e.GetPosition(imgBase).Y - mouseY;

                // Clamped to 0..offset so the lever never leaves the base.
                if (newY < 0)
                {
                    newY = 0;
                }
                else if (newY > offset)
                {
                    newY = offset;
                }
                Canvas.SetTop(imgLever, newY);

                // Truncated percentage, for example newY 75 out of offset 150 gives 50. The field
                // is set directly, bypassing the Position setter, because the handle is already
                // positioned by the line above.
                uint newPos = (uint)((newY / offset) * 100);
                if (position != newPos)
                {
                    // Fire event
                    position = newPos;

                    uint newPosOut = position;
                    if(direction == LeverArmDirection.Forward)
                    {
                         newPosOut = 100 - position;
                    }
                    if (TransitionPositionChanged != null) 
                    {
                        TransitionPositionChanged(this, newPosOut);
                    }

                    // Same reporting and direction-flip rule as the Position setter.
                    if (newPosOut == 100)
                    {
                        direction = direction == LeverArmDirection.Reverse ? LeverArmDirection.Forward : LeverArmDirection.Reverse;
                    }
                }
            }
        }


        private void PositionHandle()
        {
            uint offset = (uint)(imgBase.Height - imgLever.Height);

            // Maps 0..100 onto 0..offset, for example offset 150 and position 40 gives a top of
            // 60.
            double newY = ((offset/100.0f) * position);

            Canvas.SetTop(imgLever, newY);
        }
        
    }
}
