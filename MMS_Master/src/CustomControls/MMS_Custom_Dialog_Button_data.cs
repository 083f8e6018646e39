namespace MMS_Master.CustomControls
{
    /// <summary>
    /// One button of an <see cref="MMS_Custom_Dialog"/>: its text, and whether Enter (IsDefault)
    /// or Escape (IsCancel) presses it.
    /// </summary>
    public class MMS_Custom_Dialog_Button_data
    {
        public string Display { get; set; }
        public bool IsDefault { get; set; }
        public bool IsCancel { get; set; }
    }
}
