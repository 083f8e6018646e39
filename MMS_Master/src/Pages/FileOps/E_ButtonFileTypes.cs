namespace MMS_Master.Pages.FileOps
{
    public enum E_ButtonFileTypes
    {
        /// <summary>
        /// Buttons run 0 to 10, PanelMemory_Button to SourceMemory_Button.
        /// </summary>
        PanelMemory_Button= 0,
        Emem_Button,
        Macros_Button,
        Cues_Button,
        eDPM_Button,
        RouterRmem_Button,
        SourceRules_Button,
        PanelPrefs_Button,
        SuitePrefs_Button,
        SourceTable_Button,
        SourceMemory_Button,
          
        //These are only used for looping through the button array to enable and disable
        First_Button = PanelMemory_Button,
        Last_Button = SourceMemory_Button,			                  
        /// <summary>
        /// None takes Last_Button + 1, which is 11, so it lies outside the loop range.
        /// </summary>
        None
    }
}
