/*
 * Names the numeric device class ids and carries one as a class id message. EClassId lists the
 * known ids, and a second set of names reuses the same values. ClassId keeps the id in Value and
 * writes it as a two-byte payload when it is below 0xffff, or as a four-byte payload otherwise.
 * The same rule applies whether the id came from a number or was assembled from received bytes.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public enum EClassId: uint
    {
        kUnknownID = 0,
        KayennePanel = 85554810,
        KayennePanel_Rev2 = 85554811,
        KarreraPanel = 711055200,
        KarreraPanel_rev2 = 711055201,
        KFrameKarreraLarge = 771052750,
        KFrameKarreraSmall = 771052250,
        KFrameKayenneLarge = 771052700,
        KFrameKayenneSmall = 771052200,
        KFrameSKarrera = 771062550,
        KFrameSFull = 771062500,
        KFrameV = 771072550,
        GV_KFrame_X = 771082550,
        GV_KFrame_XP_Compact = 771092550,
        GV_KFrame_XP_Standard = 771102550,
        Image_Store = 771052500,

        // The names the update procedures use for the same classes.
        Imagestore_1RU_8 = Image_Store,
        K_Frame_Tornado_1RU_full = KFrameKayenneSmall,
        K_Frame_Tornado_2RU_full = KFrameKayenneLarge,
        K_Frame_Tornado_1RU_compact = KFrameKarreraSmall,
        K_Frame_Tornado_2RU_compact = KFrameKarreraLarge,
        K_Frame_S_TheRock = KFrameSFull,
        K_Frame_S_TheRiddler = KFrameSKarrera,
        K_Frame_V_TheFlash = KFrameV,
        GV_Frame_K_X = GV_KFrame_X,
        GV_K_Frame_XP_Compact = GV_KFrame_XP_Compact,
        GV_K_Frame_XP_Standard = GV_KFrame_XP_Standard,
        TakoPanel = KarreraPanel,
        TakoPanelRev2 = KarreraPanel_rev2,
        KayennePanelRev2 = KayennePanel_Rev2,
        /// <summary>
        /// Unlike the names just above it, this entry has its own value instead of reusing an
        /// earlier member.
        /// </summary>
        KayennePanelRev3 = 85554812
    }

    public class ClassId : Message
    {
        public const EKey Key = EKey.kClassId;

        public ClassId(uint value) : base(EKey.kClassId)
        {
            Value = value;
            // 0xffff itself and anything larger take the four-byte form. For example, 1000 is
            // written as two bytes, while 85554810 (KayennePanel) is written as four.
            if (value < 0xffff)
            {
                Add((ushort)value);
            }
            else
            {
                Add(value);
            }
        }

        public ClassId(IEnumerable<byte> data) : base(EKey.kClassId)
        {
            Value = 0;

            // Folds the bytes most-significant first, so 05 1A gives 0x051A = 1306, which then
            // goes out in the two-byte form. With more than four bytes, the earliest ones are
            // shifted out of the 32-bit value, and empty data leaves Value at 0.
            foreach (byte b in data)
            {
                Value <<= 8;
                Value |= b;
            }

            if (Value < 0xffff)
            {
                Add((ushort)Value);
            }
            else
            {
                Add(Value);
            }
        }

        public uint GetValue()
        {
            return Value;
        }

        public uint Value { get; private set; }
    }
}
