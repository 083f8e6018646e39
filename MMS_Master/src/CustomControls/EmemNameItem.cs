namespace MMS_Master.CustomControls
{
    /// <summary>
    /// One register of the EMEM names list (EMEMNames): its number (page*100 + bank*10 + slot),
    /// name and comment.
    /// </summary>
    public class EmemNameItem
    {
        public int RegisterID { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
    }
}
