/*
 * Maps each mix-effect bank and bus to the colour set used to show that bus. A single table is
 * filled once by the static constructor and only read afterwards. The per-bank tables differ only
 * in a few buses: AEP and EVA follow the bank's own colour, and ME2 also sets AC3 to LightYellow.
 * TMC, MDM and the DT buses have the same colour in every bank.
 */
using System.Collections.Generic;
using Devices.ksp;
using KSP.Controls;

namespace KSP.Utility
{
    public static class MEBusColors
    {
        /// <summary>
        /// Outer key is the bank and inner key is the bus. Only ME1 to ME5 are filled, and each has
        /// the same 14 buses.
        /// </summary>
        private static Dictionary<MEBank, Dictionary<MEBus, ColorSet>> meColors;
        
        /// <summary>
        /// Runs once before the first use of the class. A duplicate key here would make
        /// Dictionary.Add throw, and the class would then be unusable for the rest of the run.
        /// </summary>
        static MEBusColors()
        {
            meColors = new Dictionary<MEBank, Dictionary<MEBus, ColorSet>>();

            Dictionary<MEBus, ColorSet> ME1 = new Dictionary<MEBus, ColorSet>();

            ME1.Add(MEBus.AEP, ColorSet.Green);
            ME1.Add(MEBus.AC1, ColorSet.White);
            ME1.Add(MEBus.EVA, ColorSet.LightGreen);
            ME1.Add(MEBus.AC2, ColorSet.White);
            ME1.Add(MEBus.AC3, ColorSet.White);
            ME1.Add(MEBus.AC4, ColorSet.White);
            ME1.Add(MEBus.AC5, ColorSet.White);
            ME1.Add(MEBus.TMC, ColorSet.Green);
            ME1.Add(MEBus.MDM, ColorSet.Cyan);
            ME1.Add(MEBus.DTA, ColorSet.Purple);
            ME1.Add(MEBus.DTB, ColorSet.LightOrange);
            ME1.Add(MEBus.DTC, ColorSet.LightRed);
            ME1.Add(MEBus.DTD, ColorSet.LightMagenta);
            ME1.Add(MEBus.DTE, ColorSet.LightBlue);

            meColors.Add(MEBank.ME1, ME1);

            Dictionary<MEBus, ColorSet> ME2 = new Dictionary<MEBus, ColorSet>();

            ME2.Add(MEBus.AEP, ColorSet.Yellow);
            // In ME2, EVA stays White rather than taking a lighter shade of the bank colour as in
            // the other banks, and AC3 is LightYellow instead.
            ME2.Add(MEBus.AC1, ColorSet.White);
            ME2.Add(MEBus.EVA, ColorSet.White);
            ME2.Add(MEBus.AC2, ColorSet.White);
            ME2.Add(MEBus.AC3, ColorSet.LightYellow);
            ME2.Add(MEBus.AC4, ColorSet.White);
            ME2.Add(MEBus.AC5, ColorSet.White);
            ME2.Add(MEBus.TMC, ColorSet.Green);
            ME2.Add(MEBus.MDM, ColorSet.Cyan);
            ME2.Add(MEBus.DTA, ColorSet.Purple);
            ME2.Add(MEBus.DTB, ColorSet.LightOrange);
            ME2.Add(MEBus.DTC, ColorSet.LightRed);
            ME2.Add(MEBus.DTD, ColorSet.LightMagenta);
            ME2.Add(MEBus.DTE, ColorSet.LightBlue);

            meColors.Add(MEBank.ME2, ME2);

            Dictionary<MEBus, ColorSet> ME3 = new Dictionary<MEBus, ColorSet>();

            ME3.Add(MEBus.AEP, ColorSet.Orange);
            ME3.Add(MEBus.AC1, ColorSet.White);
            ME3.Add(MEBus.EVA, ColorSet.LightOrange);
            ME3.Add(MEBus.AC2, ColorSet.White);
            ME3.Add(MEBus.AC3, ColorSet.White);
            ME3.Add(MEBus.AC4, ColorSet.White);
            ME3.Add(MEBus.AC5, ColorSet.White);
            ME3.Add(MEBus.TMC, ColorSet.Green);
            ME3.Add(MEBus.MDM, ColorSet.Cyan);
            ME3.Add(MEBus.DTA, ColorSet.Purple);
            ME3.Add(MEBus.DTB, ColorSet.LightOrange);
            ME3.Add(MEBus.DTC, ColorSet.LightRed);
            ME3.Add(MEBus.DTD, ColorSet.LightMagenta);
            ME3.Add(MEBus.DTE, ColorSet.LightBlue);

            meColors.Add(MEBank.ME3, ME3);

            Dictionary<MEBus, ColorSet> ME5 = new Dictionary<MEBus, ColorSet>();

            ME5.Add(MEBus.AEP, ColorSet.Magenta);
            ME5.Add(MEBus.AC1, ColorSet.White);
            ME5.Add(MEBus.EVA, ColorSet.LightMagenta);
            ME5.Add(MEBus.AC2, ColorSet.White);
            ME5.Add(MEBus.AC3, ColorSet.White);
            ME5.Add(MEBus.AC4, ColorSet.White);
            ME5.Add(MEBus.AC5, ColorSet.White);
            ME5.Add(MEBus.TMC, ColorSet.Green);
            ME5.Add(MEBus.MDM, ColorSet.Cyan);
            ME5.Add(MEBus.DTA, ColorSet.Purple);
            ME5.Add(MEBus.DTB, ColorSet.LightOrange);
            ME5.Add(MEBus.DTC, ColorSet.LightRed);
            ME5.Add(MEBus.DTD, ColorSet.LightMagenta);
            ME5.Add(MEBus.DTE, ColorSet.LightBlue);

            meColors.Add(MEBank.ME5, ME5);


            // ME4 is added after ME5; insertion order has no effect on lookups.
            Dictionary<MEBus, ColorSet> ME4 = new Dictionary<MEBus, ColorSet>();

            ME4.Add(MEBus.AEP, ColorSet.Red);
            ME4.Add(MEBus.AC1, ColorSet.White);
            ME4.Add(MEBus.EVA, ColorSet.LightRed);
            ME4.Add(MEBus.AC2, ColorSet.White);
            ME4.Add(MEBus.AC3, ColorSet.White);
            ME4.Add(MEBus.AC4, ColorSet.White);
            ME4.Add(MEBus.AC5, ColorSet.White);
            ME4.Add(MEBus.TMC, ColorSet.Green);
            ME4.Add(MEBus.MDM, ColorSet.Cyan);
            ME4.Add(MEBus.DTA, ColorSet.Purple);
            ME4.Add(MEBus.DTB, ColorSet.LightOrange);
            ME4.Add(MEBus.DTC, ColorSet.LightRed);
            ME4.Add(MEBus.DTD, ColorSet.LightMagenta);
            ME4.Add(MEBus.DTE, ColorSet.LightBlue);

            meColors.Add(MEBank.ME4, ME4);
        }

        /// <summary>
        /// Looks up the colour for a bus on a bank and falls back to White when either the bank or
        /// the bus has no entry. For example, (ME2, AC3) gives LightYellow and (ME4, EVA) gives
        /// LightRed, while any bank other than ME1 to ME5 gives White.
        /// </summary>
        public static ColorSet BusColor(MEBank me, MEBus bus)
        {
            if (meColors != null)
            {
                if (meColors.ContainsKey(me))
                {
                    if (meColors[me].ContainsKey(bus))
                    {
                        return meColors[me][bus];
                    }
                }
            }

            return ColorSet.White;
        }
    }
}
