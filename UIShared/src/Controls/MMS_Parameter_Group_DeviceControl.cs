namespace Parameter_Group
{
  /// <summary>
  /// The parameter button of a device page that names the controlled device.
  /// </summary>
  public class MMS_Parameter_Group_DeviceControl : MMS_Parameter_Group
  {
  }
}
