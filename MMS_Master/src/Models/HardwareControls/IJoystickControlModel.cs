using EMS.Interfaces.Pages;
using MMS_Master.Pages;
using SharedEnums;


namespace MMS_Master.Models.HardwareControls
{
    public interface IJoystickControlModel
    {
        /// <summary>
        /// Assign default controls for each page on initialization.
        /// </summary>
        /// <param name="delegatedDID">DID the joystick is delegated to</param>
        /// <param name="selectedMenu">Currently selected Menu sent by SelectedMenuChanged</param>
        void InitializeControls(E_DID delegatedDID, string selectedMenu);

        /// <summary>
        /// When the selected menu changes on any page (as determined by /DID/ApplicationPageMode)
        /// </summary>
        /// <param name="selectedMenu">Currently selected menu</param>
        void NotifySelectedMenuChange(string selectedMenu);

        /// <summary>
        /// Reports whether the knob control is one assigned by default for the given page.
        /// </summary>
        bool IsDefaultControl(IKnobControl control, PageBase currentPage);

        E_DID DelegatedDID { get; set; }
        /// <summary>
        /// Kept apart from DelegatedDID so wipe control can be delegated to a different DID.
        /// </summary>
        E_DID DelegatedWipeDID { get; set; }
    }
}
