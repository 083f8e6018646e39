namespace MMS_Master.Pages
{
    /// <summary>
    /// Direction a key is moved in the priority stack.
    /// </summary>
    public enum E_PriorityDirection
    {
        kUp,
        kDown
    }
}
