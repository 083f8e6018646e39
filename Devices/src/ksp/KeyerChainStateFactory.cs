/*
 * Decodes a 16-bit keyer chain word into a KeyerChainState, where bit n-1 marks keyer n as
 * chained.
 */
namespace Devices.ksp
{
    public class KeyerChainStateFactory
    {
        public const int KEYER_1_BIT_MASK = 0x1;    // (0 0000 0001)
        public const int KEYER_2_BIT_MASK = 0x2;    // (0 0000 0010)
        public const int KEYER_3_BIT_MASK = 0x4;    // (0 0000 0100)
        public const int KEYER_4_BIT_MASK = 0x8;    // (0 0000 1000)
        public const int KEYER_5_BIT_MASK = 0x10;   // (0 0001 0000)
        public const int KEYER_6_BIT_MASK = 0x20;   // (0 0010 0000)
        public const int KEYER_7_BIT_MASK = 0x40;   // (0 0100 0000)
        public const int KEYER_8_BIT_MASK = 0x80;   // (0 1000 0000)


        /// <summary>
        /// Only the low eight bits are read. For example, 0x0105 sets keys 1 and 3, and the 0x100
        /// bit is ignored.
        /// </summary>
        public static KeyerChainState CreateKeyerState(ushort state)
        {
            KeyerChainState rtn = new KeyerChainState();

            if (bitSet(KEYER_1_BIT_MASK, state)) rtn.Key1Chained = true;
            if (bitSet(KEYER_2_BIT_MASK, state)) rtn.Key2Chained = true;
            if (bitSet(KEYER_3_BIT_MASK, state)) rtn.Key3Chained = true;
            if (bitSet(KEYER_4_BIT_MASK, state)) rtn.Key4Chained = true;
            if (bitSet(KEYER_5_BIT_MASK, state)) rtn.Key5Chained = true;
            if (bitSet(KEYER_6_BIT_MASK, state)) rtn.Key6Chained = true;
            if (bitSet(KEYER_7_BIT_MASK, state)) rtn.Key7Chained = true;
            if (bitSet(KEYER_8_BIT_MASK, state)) rtn.Key8Chained = true;

            return rtn;
        }



        /// <summary>
        /// True only when every bit of the mask is set in the value. For the single-bit masks used
        /// here, that means the one bit is set.
        /// </summary>
        private static bool bitSet(int mask, ushort value)
        {
            return ((value & mask) == mask);
        }


    }
}
