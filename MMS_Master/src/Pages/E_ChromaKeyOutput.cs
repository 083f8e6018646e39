namespace MMS_Master.Pages
{
    /// <summary>
    /// Output of a chroma key: the normal key, foreground only or background only.
    /// </summary>
    public enum E_ChromaKeyOutput
    {
        Normal = 0,
        FGOnly = 1,
        BGOnly = 2
    }
}
