#pragma warning disable 1591

namespace MMS_Master.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string USERSETUPS_SUITEPREFS_PREVIEW_PREFS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PREVIEW_PREFS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PREVIEWONAIR {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PREVIEWONAIR", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PREVIEWPREFS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PREVIEWPREFS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PREVIEWS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PREVIEWS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PRI {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PRI", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PRIMARYPREVIEWPA {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PRIMARYPREVIEWPA", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PRIMARYPVWSPGMSKEYS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PRIMARYPVWSPGMSKEYS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PRIMARYSECONDARYKEYS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PRIMARYSECONDARYKEYS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PRITRANS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PRITRANS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PROGRAMS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PROGRAMS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_PVWSPGMS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_PVWSPGMS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_RECALLEMEM {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_RECALLEMEM", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_RECALLMACRO {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_RECALLMACRO", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_REENTRY {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_REENTRY", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_REENTRY_DUPLICATE0 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_REENTRY_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_REENTRYTEXT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_REENTRYTEXT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_RGBCOLORCORRECTION {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_RGBCOLORCORRECTION", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_RIGHT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_RIGHT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_RMEM {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_RMEM", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ROUTER {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ROUTER", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ROUTERRMEM {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ROUTERRMEM", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_ROUTERRMEMSUBLEVEL {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_ROUTERRMEMSUBLEVEL", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SAFE_AREA {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SAFE_AREA", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SAFE_AREAS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SAFE_AREAS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SAFEACTION {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SAFEACTION", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SAFEAREABOT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SAFEAREABOT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SAFEAREALEFT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SAFEAREALEFT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SAFEAREARIGHT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SAFEAREARIGHT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SAFEAREAS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SAFEAREAS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SAFEAREATOP {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SAFEAREATOP", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SEC {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SEC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SECONDARYPREVIEWPB {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SECONDARYPREVIEWPB", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SECTRANS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SECTRANS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SELECTALL {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SELECTALL", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SELECTSOURCE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SELECTSOURCE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SETDEF {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SETDEF", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SETDEFDOT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SETDEFDOT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SETDEFSUBLEVELS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SETDEFSUBLEVELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SETSAFEAREA {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SETSAFEAREA", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SETTODEFAULT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SETTODEFAULT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SMPTETITLE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SMPTETITLE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SOURCECORRECTION {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SOURCECORRECTION", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SOURCEMEMORY {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SOURCEMEMORY", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SOURCEPATCH {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SOURCEPATCH", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SOURCEPATCH_DUPLICATE0 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SOURCEPATCH_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_STORE {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_STORE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_SWITCHPREVIEW {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_SWITCHPREVIEW", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_TALLY {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_TALLY", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_TOP {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_TOP", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_TRIGGERTRANS {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_TRIGGERTRANS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_U1 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_U1", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_U2 {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_U2", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_UNASSIGN {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_UNASSIGN", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_VERT {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_VERT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_SUITEPREFS_VIDEOPROCESSING {
            get {
                return ResourceManager.GetString("USERSETUPS_SUITEPREFS_VIDEOPROCESSING", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_AUTOTRAN {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_AUTOTRAN", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_AUX {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_AUX", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_CUT {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_CUT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_EFFRUN {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_EFFRUN", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_EMEM {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_EMEM", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_ENTERNAME {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_ENTERNAME", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_GPI {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_GPI", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_LOGICALAUXBUS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_LOGICALAUXBUS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_RECALLEMEMREGISTER {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_RECALLEMEMREGISTER", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_REMEM {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_REMEM", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_RMACRO {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_RMACRO", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_SELECTSRC {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_SELECTSRC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_SOURCES {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_SOURCES", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_TRIGTRAN {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_GPIINPUTS_TRIGTRAN", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_BACKGROUNDCHAINING {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_BACKGROUNDCHAINING", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_BKGDCHAINS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_BKGDCHAINS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN1 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN1", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN10 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN10", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN11 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN11", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN12 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN12", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN13 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN13", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN14 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN14", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN15 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN15", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN2 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN2", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN3 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN3", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN4 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN4", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN5 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN5", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN6 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN6", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN7 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN7", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN8 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN8", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN9 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_CHAIN9", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_HEADERKEYCHAINING {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_HEADERKEYCHAINING", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_KEYCHAINING {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_KEYCHAINING", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_KEYCHAINS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_KEYCHAINS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_RELEASEALLBKGDS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_RELEASEALLBKGDS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_RELEASEALLKEYS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_RELEASEALLKEYS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_RELEASEMEKEYS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_RELEASEMEKEYS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_SYNCPRISEC {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_SYNCPRISEC", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_TRANSITIONCHAINING {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_KEYCHAINING_TRANSITIONCHAINING", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_APPLICATION {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_APPLICATION", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_ASPECT {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_ASPECT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_AUXTRAN {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_AUXTRAN", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_AUXTRANS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_AUXTRANS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_AUXTRANSITIONRATE {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_AUXTRANSITIONRATE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_BRIGHT {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_BRIGHT", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_CURRENTRESOURCE {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_CURRENTRESOURCE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUS_DUPLICATE0 {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUS_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUSNAMMINUS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUSNAMMINUS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUSNAMPLUS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUSNAMPLUS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUSONLY {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUSONLY", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUSRESIZE {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFOCUSRESIZE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFSIZE {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_DEFSIZE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_ENTERRATE {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_ENTERRATE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_HORIZONTALPOSITION {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_HORIZONTALPOSITION", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_HPOS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_HPOS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_HUE {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_HUE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_NAMMATTE {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_NAMMATTE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_NAMMATTEON {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_NAMMATTEON", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_NAMRATIO {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_NAMRATIO", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_NOTALLOCATED {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_NOTALLOCATED", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_NUMBEROFCONVERSIONCHANNELS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_NUMBEROFCONVERSIONCHANNELS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_PILLARS {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_PILLARS", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_RATE {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_RATE", resourceCulture);
            }
        }
        
        public static string USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_RESIZE {
            get {
                return ResourceManager.GetString("USERSETUPS_USERSETUPS_SUITEPREFS_RESOURCEALLOC_RESIZE", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
