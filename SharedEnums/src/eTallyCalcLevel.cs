/*
 * Levels run 0 to 5, with -1 for none. The default is kTallyOutputLevelMEPgmPst at 3, inside the
 * range, and kTallyOutputLevelAll follows Max at 6.
 */
namespace SharedEnums {
    public enum eTallyCalcLevel : int {
        kTallyOutputLevelNone   = -1,
        kTallyOutputLevelME1    = 0,
        kTallyOutputLevelME2    = 1,
        kTallyOutputLevelME3    = 2,
        kTallyOutputLevelMEPgmPst  = 3,
        kTallyOutputLevelME5    = 4,
        kTallyOutputLevelAux    = 5,
        
        kTallyOutputLevelDefault = kTallyOutputLevelMEPgmPst,
        kTallyOutputLevelMin =  kTallyOutputLevelME1,
        kTallyOutputLevelMax = kTallyOutputLevelAux,
        kTallyOutputLevelAll
    }
}
