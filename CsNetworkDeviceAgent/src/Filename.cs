/*
 * Carries a file name as a string message under kFilenameData, created empty or from text.
 */
namespace CsNetworkDeviceAgent
{
    public class Filename : StringMessage
    {
        public const EKey Key = EKey.kFilenameData;

        public Filename() : base(EKey.kFilenameData)
        { }

        public Filename(string filename) :
            base(EKey.kFilenameData, filename)
        { }
    }
}
