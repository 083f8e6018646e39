/*
 * Pst and Prog pairs for outputs 1 to 6, numbered from zero. OutputNPst is 2N-2 and OutputNProg is
 * 2N-1, so Output3Pst is 4.
 */
namespace MMS_Master.Pages.ImageStore
{
    public enum ChannelOutput
    {
        Output1Pst = 0,
        Output1Prog,
        Output2Pst,
        Output2Prog,
        Output3Pst,
        Output3Prog,
        Output4Pst,
        Output4Prog,
        Output5Pst,
        Output5Prog,
        Output6Pst,
        Output6Prog
    };
}
