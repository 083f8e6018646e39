/*
 * Builds a fixed list of 30 stripe bus objects, in five groups of six, and exposes each one
 * through a property that returns a fixed list index. The constructor fills the list by calling
 * Subscribe. Every named property depends on the order in which that loop adds items.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Devices
{
    public sealed class SurfacePanelStripeMEBusses
    {
        private ObservableCollection<SurfacePanelStripeMEBus> list = new ObservableCollection<SurfacePanelStripeMEBus>(); 

        /// <summary>
        /// There is only a getter, so the list object can't be replaced, but callers can still add
        /// or remove items through it.
        /// </summary>
        public ObservableCollection<SurfacePanelStripeMEBus> List
        {
            get
            {
                return list;
            }
        }

        public SurfacePanelStripeMEBusses()
        {
            Subscribe();
        }

        #region index enum
        /// <summary>
        /// Names the six bus positions within a group; PanelStripeMEBusCount follows Last = 5 and
        /// so equals 6, matching the inner loop.
        /// </summary>
        public enum ePanelStripeMEBusses
        {
            kPgmA = 0,
            kPgmB = 1,
            kPgmC = 2,
            kPgmD = 3,
            kUtil1 = 4,
            kUtil2 = 5,
            PanelStripeMEBusFirst = 0,
            PanelStripeMEBusLast = 5,
            PanelStripeMEBusCount,
        };
        #endregion

        public void Subscribe()
        {
            // Add named references for panel stripe MEBus MBusses
            // The order here is important.
            for (int i = 0; i <= 4; i++)
            {
                // Group i and position j land at list index i * 6 + j, which is what the
                // properties below hard-code.
                for (int j = 0; j <= 5;j++ )
                {
                    var Item = new SurfacePanelStripeMEBus(string.Format("SurfacePanelStripeMEBus{0}_{1}", i, (ePanelStripeMEBusses)j), i, j);
                    // Subscribe is public, so calling it again appends another 30 items, while the
                    // properties below keep returning the first 30.
                    list.Add(Item);
                }
            }
        }

        /// <summary>
        /// Group 0 is ME1, and each later group starts six slots further on, so ME3C is 2 * 6 + 2 =
        /// 14.
        /// </summary>
        public SurfacePanelStripeMEBus ME1A { get { return list[0]; } }
        public SurfacePanelStripeMEBus ME1B { get { return list[1]; } }
        public SurfacePanelStripeMEBus ME1C { get { return list[2]; } }
        public SurfacePanelStripeMEBus ME1D { get { return list[3]; } }
        public SurfacePanelStripeMEBus ME1U1 { get { return list[4]; } }
        public SurfacePanelStripeMEBus ME1U2 { get { return list[5]; } } 

        public SurfacePanelStripeMEBus ME2A { get { return list[6]; } }
        public SurfacePanelStripeMEBus ME2B { get { return list[7]; } }
        public SurfacePanelStripeMEBus ME2C { get { return list[8]; } }
        public SurfacePanelStripeMEBus ME2D { get { return list[9]; } }
        public SurfacePanelStripeMEBus ME2U1 { get { return list[10]; } }
        public SurfacePanelStripeMEBus ME2U2 { get { return list[11]; } }

        public SurfacePanelStripeMEBus ME3A { get { return list[12]; } }
        public SurfacePanelStripeMEBus ME3B { get { return list[13]; } }
        public SurfacePanelStripeMEBus ME3C { get { return list[14]; } }
        public SurfacePanelStripeMEBus ME3D { get { return list[15]; } }
        public SurfacePanelStripeMEBus ME3U1 { get { return list[16]; } }
        public SurfacePanelStripeMEBus ME3U2 { get { return list[17]; } }

        public SurfacePanelStripeMEBus ME4A { get { return list[18]; } }
        public SurfacePanelStripeMEBus ME4B { get { return list[19]; } }
        public SurfacePanelStripeMEBus ME4C { get { return list[20]; } }
        public SurfacePanelStripeMEBus ME4D { get { return list[21]; } }
        public SurfacePanelStripeMEBus ME4U1 { get { return list[22]; } }
        public SurfacePanelStripeMEBus ME4U2 { get { return list[23]; } }
        
        /// <summary>
        /// Group 4 maps to the PGM properties at indexes 24 to 29; PGMU1, for example, is 4 * 6 + 4
        /// = 28.
        /// </summary>
        public SurfacePanelStripeMEBus PGMA { get { return list[24]; } }
        public SurfacePanelStripeMEBus PGMB { get { return list[25]; } }
        public SurfacePanelStripeMEBus PGMC { get { return list[26]; } }
        public SurfacePanelStripeMEBus PGMD { get { return list[27]; } }
        public SurfacePanelStripeMEBus PGMU1 { get { return list[28]; } }
        public SurfacePanelStripeMEBus PGMU2 { get { return list[29]; } }
    }
}
