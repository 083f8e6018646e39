namespace Parameter_Group
{
  /// <summary>
  /// A parameter button that tells when its field or value changes, for the keypad that edits it.
  /// </summary>
  public class MMS_Parameter_Group_Event : MMS_Parameter_Group
  {
    public delegate void KnobValueEventHandler(object sender, object Value);

    public event KnobValueEventHandler Field1Changed;

    public event KnobValueEventHandler Value1Changed;

    protected override void OnField1Changed(string oldValue, string newValue)
    {
      KnobValueEventHandler handler = this.Field1Changed;
      if (handler != null)
      {
        handler(this, newValue);
      }
    }

    protected override void OnValue1Changed(string oldValue, string newValue)
    {
      KnobValueEventHandler handler = this.Value1Changed;
      if (handler != null)
      {
        handler(this, newValue);
      }
    }
  }
}
