namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Slot indexes of an ME's path collections (ABUPath, KeyerPath, TranPath, WipePath,
    /// GlobalTEPath, TEPath), in the order the path buttons' tags map to them.
    /// </summary>
    public class enumPST
    {
        public enum ABUPathItem
        {
            A = 0,
            B = 1,
            U1 = 2,
            U2 = 3,
            C = 4,
            D = 5
        }

        public enum KeyerPathItem
        {
            K1 = 0,
            K2,
            K3,
            K4,
            K5,
            K6,
            K7,
            K8
        }

        public enum TranPathItem
        {
            PriTran = 0,
            SecTran = 1
        }

        public enum WipePathItem
        {
            PriWipe1 = 0,
            PriWipe2 = 1,
            SecWipe1 = 2,
            SecWipe2 = 3
        }

        public enum GlobalTEPathItem
        {
            Pri = 0,
            Sec = 1
        }

        public enum TEPathItem
        {
            Path_K1 = 0,
            Path_K2,
            Path_K3,
            Path_K4,
            Path_K5,
            Path_K6,
            Path_K7,
            Path_K8
        }
    }
}
