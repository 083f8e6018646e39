using MMS_Master.Localization;

namespace MMS_Master.Pages
{
    /// <summary>
    /// The localized labels of the keyers (K1..K8) and of the eDPM channels (CH1..CH4), as the
    /// priority converters show them and compare them.
    /// </summary>
    public static class KeyerLabel
    {
        public static string K1 { get { return Text("K1"); } }
        public static string K2 { get { return Text("K2"); } }
        public static string K3 { get { return Text("K3"); } }
        public static string K4 { get { return Text("K4"); } }
        public static string K5 { get { return Text("K5"); } }
        public static string K6 { get { return Text("K6"); } }
        public static string K7 { get { return Text("K7"); } }
        public static string K8 { get { return Text("K8"); } }

        public static string CH1 { get { return Text("CH1"); } }
        public static string CH2 { get { return Text("CH2"); } }
        public static string CH3 { get { return Text("CH3"); } }
        public static string CH4 { get { return Text("CH4"); } }

        private static string Text(string name)
        {
            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/" + name).InnerText;
        }
    }
}
