namespace MMS_Master.Pages.EngSetup
{
    //Output keyer numbers corresponding to the group start (starts at 10)
    public enum SetDefOutput
    {
        /// <summary>
        /// Each value is the output number minus one, e.g. Output11 is 10; the pairs are the last
        /// two outputs of each block of twelve.
        /// </summary>
        Output11 = 10,
        Output12 = 11,

        Output23 = 22,
        Output24 = 23,

        Output35 = 34,
        Output36 = 35,

        Output47 = 46,
        Output48 = 47
    }
}
