/*
 * Describes one processor node's status row for the engineering status page: software version and
 * date, version colour, node name and type, IP address, and the control surface it belongs to. The
 * constructor derives two fixed sort keys from the CPU type and the surface string. One key ranks
 * the processor kind and the other ranks the node's place among the surfaces, so lists can order
 * rows without reading the other fields. The sort keys are plain properties without change
 * notification, while each display property notifies only when its value actually changes.
 */
using SharedEnums;
using System.Windows.Media;
using UIShared.ViewModel;

namespace MMS_Master.Models.EngSetup
{
    public class EngStatusModel:ModelBase
    {
        private int statusOrder;
        /// <summary>
        /// Set once in the constructor and raises no notification, so a later assignment won't
        /// refresh a bound view.
        /// </summary>
        public int StatusOrder { get { return statusOrder; } set { statusOrder = value; } }
        private int ctrlOrder;
        public int CtrlOrder { get { return ctrlOrder; } set { ctrlOrder = value; } }
        /// <summary>
        /// Both sort keys are computed from the parameters, not the properties, so the order of
        /// these three assignments doesn't change their results.
        /// </summary>
        public EngStatusModel(eCpuType type, string ctrlSurface)
        {
            CtrlSurface = ctrlSurface;
            StatusOrder = GetECPUOrder(type);
            CtrlOrder = GetCtrlOrder(type, ctrlSurface);
        }

        /// <summary>
        /// Lower numbers sort first. MCS and UDP2000 share rank 2, and any type not listed gets 8,
        /// which places it after KEYER at 7.
        /// </summary>
        private int GetECPUOrder(eCpuType type)
        {
            switch (type)
            {
                case eCpuType.BSIO:
                    return 0;
                case eCpuType.UDP_DSK:
                    return 1;
                case eCpuType.MCS:
                    return 2;
                case eCpuType.UDP2000:
                    return 2;
                case eCpuType.UFP_MAIN:
                    return 4;
                case eCpuType.UFP_SWR:
                    return 5;
                case eCpuType.OS:
                    return 6;
                case eCpuType.KEYER:
                    return 7;
                default:
                    return 8;
            }
        }

        /// <summary>
        /// Surfaces "1 A" to "4 B" take pairs of slots in order, with the MCS of a surface first:
        /// rank = (n − 1) × 4, plus 2 for side B, plus 1 for a non-MCS type. For example, "2 B"
        /// with a BSIO type gives 4 + 2 + 1 = 7.
        /// </summary>
        private int GetCtrlOrder(eCpuType type, string ctrlSurface)
        {
            switch (ctrlSurface)
            {
                case "1 A":
                    if (type == eCpuType.MCS)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                case "1 B":
                    if (type == eCpuType.MCS)
                    {
                        return 2;
                    }
                    else
                    {
                        return 3;
                    }
                case "2 A":
                    if (type == eCpuType.MCS)
                    {
                        return 4;
                    }
                    else
                    {
                        return 5;
                    }
                case "2 B":
                    if (type == eCpuType.MCS)
                    {
                        return 6;
                    }
                    else
                    {
                        return 7;
                    }
                case "3 A":
                    if (type == eCpuType.MCS)
                    {
                        return 8;
                    }
                    else
                    {
                        return 9;
                    }
                case "3 B":
                    if (type == eCpuType.MCS)
                    {
                        return 10;
                    }
                    else
                    {
                        return 11;
                    }
                case "4 A":
                    if (type == eCpuType.MCS)
                    {
                        return 12;
                    }
                    else
                    {
                        return 13;
                    }
                case "4 B":
                    if (type == eCpuType.MCS)
                    {
                        return 14;
                    }
                    else
                    {
                        return 15;
                    }
                // Matching is exact and case-sensitive, so "1a", any other text or a null surface
                // lands here and gets 8.
                default:
                    return 8;
            }

        }

        private string swVersion;
        public string SwVersion { get
        {
            return swVersion;
        }
        set
        {
            if (swVersion != value)
            {
                swVersion = value;
                OnPropertyChanged("SwVersion");
            }
        } }
        private Brush verColor;
        /// <summary>
        /// Brushes are compared by reference, so assigning an equal but distinct brush object still
        /// raises the notification.
        /// </summary>
        public Brush VerColor
        {
            get
            {
                return verColor;
            }
            set
            {
                if (verColor != value)
                {
                    verColor = value;
                    OnPropertyChanged("VerColor");

                }
            }
        }
        private string swDate;
        public string SwDate { get { return swDate; } set { if (swDate != value) { swDate = value; OnPropertyChanged("SwDate"); } } }

        private string nodeName;
        public string NodeName { get { return nodeName; } set { if (nodeName != value) { nodeName = value; OnPropertyChanged("NodeName"); } } }

        private string nodeType;
        public string NodeType { get { return nodeType; } set { if (nodeType != value) { nodeType = value; OnPropertyChanged("NodeType"); } } }

        private string ipAddress;
        public string IPAddress { get { return ipAddress; } set { if (ipAddress != value) { ipAddress = value; OnPropertyChanged("IPAddress"); } } }


        /// <summary>
        /// Starts empty rather than null; the constructor then replaces it with the given surface.
        /// </summary>
        private string ctrlSurface = string.Empty;
        public string CtrlSurface { get { return ctrlSurface; } set { if (ctrlSurface != value) { ctrlSurface = value; OnPropertyChanged("CtrlSurface"); } } }
    }
}
