namespace CplClient
{
    /// <summary>
    /// Server machines use 501 and 502, above every E_SrcMachine value except kSrcMachineAll.
    /// </summary>
    public enum E_SrcMachineServer
    {
        kSrcMachineServerNone = 0,              // no machine for use in data subscriptions, not used otherwise
    	kSrcMachineServerAll = 501,				// not a physical machine, used for file transfer updates				
    	kSrcMachineServerClipStore = 502,				// also not a physical machine, but the client treats it as one 
    }
}
