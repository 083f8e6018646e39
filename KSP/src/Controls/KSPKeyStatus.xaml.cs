/*
 * A user control that shows whether a key is on, and whether it is assigned as primary, secondary
 * or both, by showing or hiding rectangle-and-label pairs. Each property setter stores its value
 * and calls UpdateDisplay, which recomputes all three pairs. The constructor starts with the key
 * on and assigned as primary.
 */
using System.Windows;
using System.Windows.Controls;

namespace KSP.Controls
{
    /// <summary>
    /// Interaction logic for KSPKeyStatus.xaml
    /// </summary>
    public partial class KSPKeyStatus : UserControl
    {
        
        /// <summary>
        /// Both shows the primary and secondary indicators together.
        /// </summary>
        public enum KeyAssignment
        {
            Primary,
            Secondary,
            Both
        }

        #region Member Variables
        bool keyOn;
        KeyAssignment assignment;
        #endregion

        #region Member Properties
        public bool KeyOn
        {
            set
            {
                keyOn = value;
                UpdateDisplay();
            }
            get
            {
                return keyOn;
            }
        }

        public KeyAssignment Assignment
        {
            set
            {
                assignment = value;
                UpdateDisplay();
            }
            get
            {
                return assignment;
            }
        }
        #endregion

        #region Constructors
        public KSPKeyStatus()
        {
            InitializeComponent();

            // Insert code required on object creation below this point.
            keyOn = true;
            // Fields are set directly and UpdateDisplay runs once afterwards, rather than once per
            // property setter.
            assignment = KeyAssignment.Primary;
            UpdateDisplay();
        }
        #endregion

        #region Member Methods
        private void UpdateDisplay()
        {
            // Hidden, not Collapsed, is used, so hidden indicators still keep their layout space.
            rectKeyOn.Visibility = labelKeyOn.Visibility = keyOn == true ? Visibility.Visible : Visibility.Hidden;
            rectPrimary.Visibility = labelPrimary.Visibility = (assignment == KeyAssignment.Both || assignment == KeyAssignment.Primary) ? Visibility.Visible : Visibility.Hidden;
            rectSecondary.Visibility = labelSeconday.Visibility = (assignment == KeyAssignment.Both || assignment == KeyAssignment.Secondary) ? Visibility.Visible : Visibility.Hidden;
        }
        #endregion
    }
}
