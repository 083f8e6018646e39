namespace MMS_Master.Properties {
    public partial class Resources {
        
        public static string MESSAGE_KMCRESULTRECENABLEFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTRECENABLEFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_KMCRESULTRECENABLERECVD {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTRECENABLERECVD", resourceCulture);
            }
        }
        
        public static string MESSAGE_KMCRESULTRECENABLETIMEOUT {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTRECENABLETIMEOUT", resourceCulture);
            }
        }
        
        public static string MESSAGE_KMCRESUTLCOMMANDTIMEOUT {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESUTLCOMMANDTIMEOUT", resourceCulture);
            }
        }
        
        public static string MESSAGE_KNOBAMBIENTTEMPHIGH {
            get {
                return ResourceManager.GetString("MESSAGE_KNOBAMBIENTTEMPHIGH", resourceCulture);
            }
        }
        
        public static string MESSAGE_KNOBFPGATEMPHIGH {
            get {
                return ResourceManager.GetString("MESSAGE_KNOBFPGATEMPHIGH", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOAD {
            get {
                return ResourceManager.GetString("MESSAGE_LOAD", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADATTACHCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_LOADATTACHCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADATTACHFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_LOADATTACHFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADHISTORYFAVOURITESCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_LOADHISTORYFAVOURITESCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADHISTORYFAVOURITESFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_LOADHISTORYFAVOURITESFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADING {
            get {
                return ResourceManager.GetString("MESSAGE_LOADING", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADING_XML {
            get {
                return ResourceManager.GetString("MESSAGE_LOADING_XML", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADINGATTACH {
            get {
                return ResourceManager.GetString("MESSAGE_LOADINGATTACH", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADINGHISTORYFAVOURITES {
            get {
                return ResourceManager.GetString("MESSAGE_LOADINGHISTORYFAVOURITES", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADINGIMAGELIST {
            get {
                return ResourceManager.GetString("MESSAGE_LOADINGIMAGELIST", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADINGLOADSHOWHISTORY {
            get {
                return ResourceManager.GetString("MESSAGE_LOADINGLOADSHOWHISTORY", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADINGTHUMBNAILS {
            get {
                return ResourceManager.GetString("MESSAGE_LOADINGTHUMBNAILS", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADINGUSERCOLORS {
            get {
                return ResourceManager.GetString("MESSAGE_LOADINGUSERCOLORS", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADLOADSHOWHISTORYCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_LOADLOADSHOWHISTORYCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADLOADSHOWHISTORYFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_LOADLOADSHOWHISTORYFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADPMEMFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_LOADPMEMFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADSHOWCONFIRMMSG {
            get {
                return ResourceManager.GetString("MESSAGE_LOADSHOWCONFIRMMSG", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADUSERCOLORSCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_LOADUSERCOLORSCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_LOADUSERCOLORSFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_LOADUSERCOLORSFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_MACRORUNNINGWAIT {
            get {
                return ResourceManager.GetString("MESSAGE_MACRORUNNINGWAIT", resourceCulture);
            }
        }
        
        public static string MESSAGE_MARKSOUTOFRANGE {
            get {
                return ResourceManager.GetString("MESSAGE_MARKSOUTOFRANGE", resourceCulture);
            }
        }
        
        public static string MESSAGE_MEMORYCHECKOPERATIONLOADNOTPERMITTED {
            get {
                return ResourceManager.GetString("MESSAGE_MEMORYCHECKOPERATIONLOADNOTPERMITTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_MEMORYCHECKOPERATIONSAVENOTPERMITTED {
            get {
                return ResourceManager.GetString("MESSAGE_MEMORYCHECKOPERATIONSAVENOTPERMITTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_MENUNOTINNODELIST {
            get {
                return ResourceManager.GetString("MESSAGE_MENUNOTINNODELIST", resourceCulture);
            }
        }
        
        public static string MESSAGE_MOVEOPERATIONCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_MOVEOPERATIONCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_MOVEOPERATIONCOMPLETEDWITHERRORS {
            get {
                return ResourceManager.GetString("MESSAGE_MOVEOPERATIONCOMPLETEDWITHERRORS", resourceCulture);
            }
        }
        
        public static string MESSAGE_MOVEOPERATIONFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_MOVEOPERATIONFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_MOVEOPERATIONSTARTED {
            get {
                return ResourceManager.GetString("MESSAGE_MOVEOPERATIONSTARTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_MOVING {
            get {
                return ResourceManager.GetString("MESSAGE_MOVING", resourceCulture);
            }
        }
        
        public static string MESSAGE_NETWORKDRIVEOFFLINE {
            get {
                return ResourceManager.GetString("MESSAGE_NETWORKDRIVEOFFLINE", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOAVAILABLEIMAGESFOUND {
            get {
                return ResourceManager.GetString("MESSAGE_NOAVAILABLEIMAGESFOUND", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOCHANGEUNTILRESTART {
            get {
                return ResourceManager.GetString("MESSAGE_NOCHANGEUNTILRESTART", resourceCulture);
            }
        }
        
        public static string MESSAGE_NODENEEDSRESTARTING {
            get {
                return ResourceManager.GetString("MESSAGE_NODENEEDSRESTARTING", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOFILETYPEORREGLOADED {
            get {
                return ResourceManager.GetString("MESSAGE_NOFILETYPEORREGLOADED", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOFILETYPEORREGSAVED {
            get {
                return ResourceManager.GetString("MESSAGE_NOFILETYPEORREGSAVED", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOFRAMECOM {
            get {
                return ResourceManager.GetString("MESSAGE_NOFRAMECOM", resourceCulture);
            }
        }
        
        public static string MESSAGE_NONE {
            get {
                return ResourceManager.GetString("MESSAGE_NONE", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOPANELCOM {
            get {
                return ResourceManager.GetString("MESSAGE_NOPANELCOM", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOTENOUGHDISKSPACE {
            get {
                return ResourceManager.GetString("MESSAGE_NOTENOUGHDISKSPACE", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOTENOUGHFREESPACE {
            get {
                return ResourceManager.GetString("MESSAGE_NOTENOUGHFREESPACE", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOTENOUGHFREESPACEINUSBTRYAGAIN {
            get {
                return ResourceManager.GetString("MESSAGE_NOTENOUGHFREESPACEINUSBTRYAGAIN", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOTENOUGHSPACEAVAILABLEINFRAMETOPROCEED {
            get {
                return ResourceManager.GetString("MESSAGE_NOTENOUGHSPACEAVAILABLEINFRAMETOPROCEED", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOTENOUGHSPACEAVAILABLEINIMAGESTORETOPROCEED {
            get {
                return ResourceManager.GetString("MESSAGE_NOTENOUGHSPACEAVAILABLEINIMAGESTORETOPROCEED", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOTENOUGHSPACEAVAILABLEINREMOTESTORAGETOPROCEED {
            get {
                return ResourceManager.GetString("MESSAGE_NOTENOUGHSPACEAVAILABLEINREMOTESTORAGETOPROCEED", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOTFOUND {
            get {
                return ResourceManager.GetString("MESSAGE_NOTFOUND", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOTIMPLEMENTED {
            get {
                return ResourceManager.GetString("MESSAGE_NOTIMPLEMENTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_OFFSETOUTOFRANGE {
            get {
                return ResourceManager.GetString("MESSAGE_OFFSETOUTOFRANGE", resourceCulture);
            }
        }
        
        public static string MESSAGE_OPERATION {
            get {
                return ResourceManager.GetString("MESSAGE_OPERATION", resourceCulture);
            }
        }
        
        public static string MESSAGE_OPERATIONABORTEDNOFRAMECOM {
            get {
                return ResourceManager.GetString("MESSAGE_OPERATIONABORTEDNOFRAMECOM", resourceCulture);
            }
        }
        
        public static string MESSAGE_OPERATIONCANCELLED {
            get {
                return ResourceManager.GetString("MESSAGE_OPERATIONCANCELLED", resourceCulture);
            }
        }
        
        public static string MESSAGE_OUTAFFECTEDMSG1 {
            get {
                return ResourceManager.GetString("MESSAGE_OUTAFFECTEDMSG1", resourceCulture);
            }
        }
        
        public static string MESSAGE_OUTAFFECTEDMSG2 {
            get {
                return ResourceManager.GetString("MESSAGE_OUTAFFECTEDMSG2", resourceCulture);
            }
        }
        
        public static string MESSAGE_OUTAFFECTEDMSG3 {
            get {
                return ResourceManager.GetString("MESSAGE_OUTAFFECTEDMSG3", resourceCulture);
            }
        }
        
        public static string MESSAGE_OUTOFMACRORANGE {
            get {
                return ResourceManager.GetString("MESSAGE_OUTOFMACRORANGE", resourceCulture);
            }
        }
        
        public static string MESSAGE_OVERLAPPINGMACROS {
            get {
                return ResourceManager.GetString("MESSAGE_OVERLAPPINGMACROS", resourceCulture);
            }
        }
        
        public static string MESSAGE_OVERLOADED {
            get {
                return ResourceManager.GetString("MESSAGE_OVERLOADED", resourceCulture);
            }
        }
        
        public static string MESSAGE_OVERWRITE {
            get {
                return ResourceManager.GetString("MESSAGE_OVERWRITE", resourceCulture);
            }
        }
        
        public static string MESSAGE_OVERWRITEREG {
            get {
                return ResourceManager.GetString("MESSAGE_OVERWRITEREG", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELCANNOTBEREACHED {
            get {
                return ResourceManager.GetString("MESSAGE_PANELCANNOTBEREACHED", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELCONNECT {
            get {
                return ResourceManager.GetString("MESSAGE_PANELCONNECT", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELNEEDSTORESETFORTHECHANGESTOTAKEEFFECT {
            get {
                return ResourceManager.GetString("MESSAGE_PANELNEEDSTORESETFORTHECHANGESTOTAKEEFFECT", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN1FAULT {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN1FAULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN1FAULTCLEAR {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN1FAULTCLEAR", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN1OK {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN1OK", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN1SLOW {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN1SLOW", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN2FAULT {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN2FAULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN2FAULTCLEAR {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN2FAULTCLEAR", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN2OK {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN2OK", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN2SLOW {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN2SLOW", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN3FAULT {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN3FAULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN3FAULTCLEAR {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN3FAULTCLEAR", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN3OK {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN3OK", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUFAN3SLOW {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUFAN3SLOW", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUTEMPHIGH {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUTEMPHIGH", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPCUTEMPOK {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPCUTEMPOK", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS1FANNOTWORK {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS1FANNOTWORK", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS1FANWORKING {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS1FANWORKING", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS1NOTPRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS1NOTPRESENT", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS1OFF {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS1OFF", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS1ON {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS1ON", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS1PRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS1PRESENT", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS2FANNOTWORK {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS2FANNOTWORK", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS2FANWORKING {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS2FANWORKING", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS2NOTPRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS2NOTPRESENT", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS2OFF {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS2OFF", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS2ON {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS2ON", resourceCulture);
            }
        }
        
        public static string MESSAGE_PANELPS2PRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_PANELPS2PRESENT", resourceCulture);
            }
        }
        
        public static string MESSAGE_PLEASEENTERAFILENAME {
            get {
                return ResourceManager.GetString("MESSAGE_PLEASEENTERAFILENAME", resourceCulture);
            }
        }
        
        public static string MESSAGE_PLSCHANGEALTIP {
            get {
                return ResourceManager.GetString("MESSAGE_PLSCHANGEALTIP", resourceCulture);
            }
        }
        
        public static string MESSAGE_PLSENTERALTIPAGAIN {
            get {
                return ResourceManager.GetString("MESSAGE_PLSENTERALTIPAGAIN", resourceCulture);
            }
        }
        
        public static string MESSAGE_PMEMEMPTY {
            get {
                return ResourceManager.GetString("MESSAGE_PMEMEMPTY", resourceCulture);
            }
        }
        
        public static string MESSAGE_PREPARINGTOLOAD {
            get {
                return ResourceManager.GetString("MESSAGE_PREPARINGTOLOAD", resourceCulture);
            }
        }
        
        public static string MESSAGE_PREPARINGTOSAVE {
            get {
                return ResourceManager.GetString("MESSAGE_PREPARINGTOSAVE", resourceCulture);
            }
        }
        
        public static string MESSAGE_PROGRESSOFCONSOLIDATION {
            get {
                return ResourceManager.GetString("MESSAGE_PROGRESSOFCONSOLIDATION", resourceCulture);
            }
        }
        
        public static string MESSAGE_RECDISABLETIMEOUTAFTER5SECS {
            get {
                return ResourceManager.GetString("MESSAGE_RECDISABLETIMEOUTAFTER5SECS", resourceCulture);
            }
        }
        
        public static string MESSAGE_RECENABLETIMEOUTAFTER200MSECS {
            get {
                return ResourceManager.GetString("MESSAGE_RECENABLETIMEOUTAFTER200MSECS", resourceCulture);
            }
        }
        
        public static string MESSAGE_REGISTER_WINDOW_MESSAGES {
            get {
                return ResourceManager.GetString("MESSAGE_REGISTER_WINDOW_MESSAGES", resourceCulture);
            }
        }
        
        public static string MESSAGE_RELEASING {
            get {
                return ResourceManager.GetString("MESSAGE_RELEASING", resourceCulture);
            }
        }
        
        public static string MESSAGE_RENAMEOPERATIONCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_RENAMEOPERATIONCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_RENAMEOPERATIONFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_RENAMEOPERATIONFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_RENAMEOPERATIONSTARTED {
            get {
                return ResourceManager.GetString("MESSAGE_RENAMEOPERATIONSTARTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESERVEDNAMESNOTALLOWED {
            get {
                return ResourceManager.GetString("MESSAGE_RESERVEDNAMESNOTALLOWED", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESETCLIPSTORE {
            get {
                return ResourceManager.GetString("MESSAGE_RESETCLIPSTORE", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESETPANEL {
            get {
                return ResourceManager.GetString("MESSAGE_RESETPANEL", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESTARTMENU {
            get {
                return ResourceManager.GetString("MESSAGE_RESTARTMENU", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESTARTTHISMENU {
            get {
                return ResourceManager.GetString("MESSAGE_RESTARTTHISMENU", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESTORECACHECOMPLETEDERROR {
            get {
                return ResourceManager.GetString("MESSAGE_RESTORECACHECOMPLETEDERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESTORECACHECOMPLETEDSUCCESSFULLY {
            get {
                return ResourceManager.GetString("MESSAGE_RESTORECACHECOMPLETEDSUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESTORECACHEFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_RESTORECACHEFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESTORECACHEWASCANCELLED {
            get {
                return ResourceManager.GetString("MESSAGE_RESTORECACHEWASCANCELLED", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESTORINGIMAGES {
            get {
                return ResourceManager.GetString("MESSAGE_RESTORINGIMAGES", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVE {
            get {
                return ResourceManager.GetString("MESSAGE_SAVE", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVEATTACHCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_SAVEATTACHCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVEHISTORYFAVOURITESCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_SAVEHISTORYFAVOURITESCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVEHISTORYFAVOURITESFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_SAVEHISTORYFAVOURITESFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVELIST {
            get {
                return ResourceManager.GetString("MESSAGE_SAVELIST", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVELOADSHOWHISTORYCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_SAVELOADSHOWHISTORYCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVELOADSHOWHISTORYFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_SAVELOADSHOWHISTORYFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVELOGSTOLOCALDRIVE {
            get {
                return ResourceManager.GetString("MESSAGE_SAVELOGSTOLOCALDRIVE", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVEPMEMFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_SAVEPMEMFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVEUSERCOLORSATTACHFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_SAVEUSERCOLORSATTACHFAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVEUSERCOLORSCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_SAVEUSERCOLORSCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVING {
            get {
                return ResourceManager.GetString("MESSAGE_SAVING", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVINGATTACH {
            get {
                return ResourceManager.GetString("MESSAGE_SAVINGATTACH", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVINGDIAGMSG {
            get {
                return ResourceManager.GetString("MESSAGE_SAVINGDIAGMSG", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVINGHISTORYFAVOURITES {
            get {
                return ResourceManager.GetString("MESSAGE_SAVINGHISTORYFAVOURITES", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVINGIMAGES {
            get {
                return ResourceManager.GetString("MESSAGE_SAVINGIMAGES", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVINGIMAGESFROMIS {
            get {
                return ResourceManager.GetString("MESSAGE_SAVINGIMAGESFROMIS", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVINGLOADSHOWHISTORY {
            get {
                return ResourceManager.GetString("MESSAGE_SAVINGLOADSHOWHISTORY", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVINGUSERCOLORS {
            get {
                return ResourceManager.GetString("MESSAGE_SAVINGUSERCOLORS", resourceCulture);
            }
        }
        
        public static string MESSAGE_SCHEDULEDBACKUPOVERWRITE {
            get {
                return ResourceManager.GetString("MESSAGE_SCHEDULEDBACKUPOVERWRITE", resourceCulture);
            }
        }
        
        public static string MESSAGE_SELECTREG {
            get {
                return ResourceManager.GetString("MESSAGE_SELECTREG", resourceCulture);
            }
        }
        
        public static string MESSAGE_SERVERNEEDSTORESTARTFORTHECHANGESTOTAKEEFFECT {
            get {
                return ResourceManager.GetString("MESSAGE_SERVERNEEDSTORESTARTFORTHECHANGESTOTAKEEFFECT", resourceCulture);
            }
        }
        
        public static string MESSAGE_SETTINGFRAMEDEFAULTS {
            get {
                return ResourceManager.GetString("MESSAGE_SETTINGFRAMEDEFAULTS", resourceCulture);
            }
        }
        
        public static string MESSAGE_SETTINGMENUDEFAULTS {
            get {
                return ResourceManager.GetString("MESSAGE_SETTINGMENUDEFAULTS", resourceCulture);
            }
        }
        
        public static string MESSAGE_SIZEEXCEEDED {
            get {
                return ResourceManager.GetString("MESSAGE_SIZEEXCEEDED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SKIPRESTART {
            get {
                return ResourceManager.GetString("MESSAGE_SKIPRESTART", resourceCulture);
            }
        }
        
        public static string MESSAGE_SOURCENOKNOB {
            get {
                return ResourceManager.GetString("MESSAGE_SOURCENOKNOB", resourceCulture);
            }
        }
        
        public static string MESSAGE_STARTED {
            get {
                return ResourceManager.GetString("MESSAGE_STARTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_STARTMACROIDNO {
            get {
                return ResourceManager.GetString("MESSAGE_STARTMACROIDNO", resourceCulture);
            }
        }
        
        public static string MESSAGE_STOPPINGBACKUP {
            get {
                return ResourceManager.GetString("MESSAGE_STOPPINGBACKUP", resourceCulture);
            }
        }
        
        public static string MESSAGE_STOPPINGRESTORE {
            get {
                return ResourceManager.GetString("MESSAGE_STOPPINGRESTORE", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("MESSAGE_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string MESSAGE_SWAPOPERATIONCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_SWAPOPERATIONCOMPLETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SWAPOPERATIONSTARTED {
            get {
                return ResourceManager.GetString("MESSAGE_SWAPOPERATIONSTARTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SWAPPING {
            get {
                return ResourceManager.GetString("MESSAGE_SWAPPING", resourceCulture);
            }
        }
        
        public static string MESSAGE_SWDIAGSHOWABORTED {
            get {
                return ResourceManager.GetString("MESSAGE_SWDIAGSHOWABORTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_TIMEOUT {
            get {
                return ResourceManager.GetString("MESSAGE_TIMEOUT", resourceCulture);
            }
        }
        
        public static string MESSAGE_TO {
            get {
                return ResourceManager.GetString("MESSAGE_TO", resourceCulture);
            }
        }
        
        public static string MESSAGE_TOFRAME {
            get {
                return ResourceManager.GetString("MESSAGE_TOFRAME", resourceCulture);
            }
        }
        
        public static string MESSAGE_TRANSFERFILE {
            get {
                return ResourceManager.GetString("MESSAGE_TRANSFERFILE", resourceCulture);
            }
        }
        
        public static string MESSAGE_TRANSFERRED {
            get {
                return ResourceManager.GetString("MESSAGE_TRANSFERRED", resourceCulture);
            }
        }
        
        public static string MESSAGE_TRANSFERRING {
            get {
                return ResourceManager.GetString("MESSAGE_TRANSFERRING", resourceCulture);
            }
        }
        
        public static string MESSAGE_TRANSFERRING_DUPLICATE0 {
            get {
                return ResourceManager.GetString("MESSAGE_TRANSFERRING_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string MESSAGE_TRANSFERRINGPMEMTO {
            get {
                return ResourceManager.GetString("MESSAGE_TRANSFERRINGPMEMTO", resourceCulture);
            }
        }
        
        public static string MESSAGE_UNAUTHORIZED {
            get {
                return ResourceManager.GetString("MESSAGE_UNAUTHORIZED", resourceCulture);
            }
        }
        
        public static string MESSAGE_UNLOADLIST {
            get {
                return ResourceManager.GetString("MESSAGE_UNLOADLIST", resourceCulture);
            }
        }
        
        public static string MESSAGE_UNSUCCESSFUL {
            get {
                return ResourceManager.GetString("MESSAGE_UNSUCCESSFUL", resourceCulture);
            }
        }
    }
}
