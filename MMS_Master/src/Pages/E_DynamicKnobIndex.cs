namespace MMS_Master.Pages
{
    /// <summary>
    /// Slots of a page model's knob array that the page fills as its controls change.
    /// </summary>
    public enum E_DynamicKnobIndex
    {
        k1_0 = 0,
        k1_1 = 1,
        k1_2 = 2,
        k1_3 = 3,
        k1_4 = 4
    }
}
