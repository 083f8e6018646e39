namespace MMS_Master.Pages
{
    /// <summary>
    /// Unit type of a property value shown as text.
    /// </summary>
    public enum E_PropertyType
    {
        kDegree,
        kPercent
    }
}
