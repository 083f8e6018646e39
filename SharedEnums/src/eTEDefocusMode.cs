/*
 * Four defocus modes run 0 to 3, with kTEDefocusMAX set to the last one.
 */
namespace SharedEnums {
    public enum eTEDefocusMode : int {
        kTEDefocusOff = 0,
        kTEDefocusOn,
        kTEDefocusNamPlus,
        kTEDefocusNamMinus,

        kTEDefocusMAX = kTEDefocusNamMinus
    }
}
