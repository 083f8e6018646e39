/*
 * Lists the wipe patterns by value and ties each one to an image through a DescriptionAttribute
 * string. The image name is kept separate from the member number. Code that needs a pattern's
 * image must therefore read the attribute from the member and cannot build the name from the
 * value.
 */
using System.ComponentModel;
namespace MMS_Master
{
    /// <summary>
    /// Master Enumeration of Wipe Patterns in FrameSuite.
    /// Used to refrence the image for the wipe pattern.
    /// </summary>
    public enum E_WipePatterns
    {
        /// <summary>
        /// Patt0 through Patt59 have values equal to their number, so casting an int in that range
        /// gives the matching member, with the single gap noted further down.
        /// </summary>
        [Description("Wipe01")]
        Patt0 = 0,
        [Description("Wipe02")]
        Patt1 = 1,
        /// <summary>
        /// Image names do not follow member order: Patt2 maps to Wipe05 and Patt3 to Wipe03. No
        /// arithmetic turns a value into its image name.
        /// </summary>
        [Description("Wipe05")]
        Patt2 = 2,
        [Description("Wipe03")]
        Patt3 = 3,
        [Description("Wipe04")]
        Patt4 = 4,
        [Description("Wipe08")]
        Patt5 = 5,
        [Description("Wipe07")]
        Patt6 = 6,
        [Description("Wipe33")]
        Patt7 = 7,
        [Description("Wipe24")]
        Patt8 = 8,
        [Description("Wipe55")]
        Patt9 = 9, //not working in DVP
        [Description("Wipe09")]
        Patt10 = 10,
        [Description("Wipe10")]
        Patt11 = 11,
        [Description("Wipe13")]
        Patt12 = 12,
        [Description("Wipe31")]
        Patt13 = 13,
        [Description("Wipe12")]
        Patt14 = 14, //not working in DVP
        [Description("Wipe16")]
        Patt15 = 15, //not working in DVP
        [Description("Wipe23")]
        Patt16 = 16, //not working in DVP
        [Description("Wipe20")]
        Patt17 = 17,
        [Description("Wipe32")]
        Patt18 = 18,
        [Description("Wipe46")]
        Patt19 = 19,
        [Description("Wipe17")]
        Patt20 = 20,
        [Description("Wipe18")]
        Patt21 = 21,
        [Description("Wipe21")]
        Patt22 = 22,
        [Description("Wipe11")]
        Patt23 = 23,
        [Description("Wipe15")]
        Patt24 = 24,
        [Description("Wipe06")]
        Patt25 = 25,
        [Description("Wipe14")]
        Patt26 = 26,
        [Description("Wipe36")]
        Patt27 = 27,
        [Description("Wipe40")]
        Patt28 = 28,
        [Description("Wipe44")]
        Patt29 = 29,
        [Description("Wipe25")]
        Patt30 = 30,
        [Description("Wipe26")]
        Patt31 = 31,
        [Description("Wipe29")]
        Patt32 = 32,
        [Description("Wipe19")]
        Patt33 = 33,
        [Description("Wipe28")]
        Patt34 = 34,
        [Description("Wipe30")]
        Patt35 = 35,
        [Description("Wipe22")]
        Patt36 = 36,
        [Description("Wipe27")]
        Patt37 = 37,
        [Description("Wipe59")]
        Patt38 = 38,
        [Description("Wipe60")]
        Patt39 = 39,
        [Description("Wipe34")]
        Patt40 = 40,
        [Description("Wipe35")]
        Patt41 = 41,
        [Description("Wipe37")]
        Patt42 = 42,
        [Description("Wipe38")]
        Patt43 = 43,
        [Description("Wipe39")]
        Patt44 = 44,
        /// <summary>
        /// No member has value 45, because Patt44 is followed by Patt46. Casting 45 therefore
        /// yields an unnamed value with no Description attribute, and Enum.IsDefined returns false
        /// for it.
        /// </summary>
        [Description("Wipe57")]
        Patt46 = 46,
        [Description("Wipe54")]
        Patt47 = 47,
        [Description("Wipe52")]
        Patt48 = 48,
        [Description("Wipe45")]
        Patt49 = 49,
        [Description("Wipe53")]
        Patt50 = 50,
        [Description("Wipe51")]
        Patt51 = 51,
        [Description("Wipe43")]
        Patt52 = 52,
        [Description("Wipe50")]
        Patt53 = 53,
        [Description("Wipe47")]
        Patt54 = 54,
        [Description("Wipe49")]
        Patt55 = 55,
        [Description("Wipe48")]
        Patt56 = 56,
        [Description("Wipe56")]
        Patt57 = 57,
        [Description("Wipe58")]
        Patt58 = 58,
        [Description("Wipe41")]
        Patt59 = 59,
        /// <summary>
        /// Patt999 sits outside the 0 to 59 run, and Wipe42 is used only by this member.
        /// </summary>
        [Description("Wipe42")]
        Patt999 = 999,
    }
}
