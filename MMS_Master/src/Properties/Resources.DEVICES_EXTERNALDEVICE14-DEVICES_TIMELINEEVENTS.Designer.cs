namespace MMS_Master.Properties {
    public partial class Resources {

        public static string DEVICES_EXTERNALDEVICE14 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE14", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE15 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE15", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE16 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE16", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE17 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE17", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE18 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE18", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE19 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE19", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE2 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE2", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE20 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE20", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE21 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE21", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE22 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE22", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE23 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE23", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE24 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE24", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE25 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE25", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE26 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE26", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE27 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE27", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE28 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE28", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE29 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE29", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE3 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE3", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE30 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE30", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE31 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE31", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE32 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE32", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE4 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE4", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE5 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE5", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE6 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE6", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE7 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE7", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE8 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE8", resourceCulture);
            }
        }
        
        public static string DEVICES_EXTERNALDEVICE9 {
            get {
                return ResourceManager.GetString("DEVICES_EXTERNALDEVICE9", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_DISABLEALL {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_DISABLEALL", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_EMEMLEVEL {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_EMEMLEVEL", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_ENABLEALL {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_ENABLEALL", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI1 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI1", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI10 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI10", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI11 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI11", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI12 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI12", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI13 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI13", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI14 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI14", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI15 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI15", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI16 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI16", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI17 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI17", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI18 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI18", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI19 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI19", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI2 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI2", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI20 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI20", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI21 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI21", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI22 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI22", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI23 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI23", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI24 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI24", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI25 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI25", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI26 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI26", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI27 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI27", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI28 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI28", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI29 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI29", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI3 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI3", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI30 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI30", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI31 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI31", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI32 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI32", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI4 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI4", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI5 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI5", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI6 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI6", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI7 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI7", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI8 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI8", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_GPI9 {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_GPI9", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_LINEGPINAME {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_LINEGPINAME", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_LINEPBUSNAME {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_LINEPBUSNAME", resourceCulture);
            }
        }
        
        public static string DEVICES_GPIOUTPUTS_TEST {
            get {
                return ResourceManager.GetString("DEVICES_GPIOUTPUTS_TEST", resourceCulture);
            }
        }
        
        public static string DEVICES_IMAGESTORE {
            get {
                return ResourceManager.GetString("DEVICES_IMAGESTORE", resourceCulture);
            }
        }
        
        public static string DEVICES_LINKS_GANGBUTTON {
            get {
                return ResourceManager.GetString("DEVICES_LINKS_GANGBUTTON", resourceCulture);
            }
        }
        
        public static string DEVICES_LINKS_GANGDEVICEHEADER {
            get {
                return ResourceManager.GetString("DEVICES_LINKS_GANGDEVICEHEADER", resourceCulture);
            }
        }
        
        public static string DEVICES_LINKS_GANGENABLEDTEXT {
            get {
                return ResourceManager.GetString("DEVICES_LINKS_GANGENABLEDTEXT", resourceCulture);
            }
        }
        
        public static string DEVICES_LINKS_LINKDEVICEHEADER {
            get {
                return ResourceManager.GetString("DEVICES_LINKS_LINKDEVICEHEADER", resourceCulture);
            }
        }
        
        public static string DEVICES_LINKS_LINKENABLEDTEXT {
            get {
                return ResourceManager.GetString("DEVICES_LINKS_LINKENABLEDTEXT", resourceCulture);
            }
        }
        
        public static string DEVICES_LINKS_LINKSBUTTON {
            get {
                return ResourceManager.GetString("DEVICES_LINKS_LINKSBUTTON", resourceCulture);
            }
        }
        
        public static string DEVICES_LINKS_PRIMARYDEVICEHEADER {
            get {
                return ResourceManager.GetString("DEVICES_LINKS_PRIMARYDEVICEHEADER", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_ACCELERATEKNOBS {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_ACCELERATEKNOBS", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_CHANNEL {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_CHANNEL", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_DELEGATIONPVWBUS {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_DELEGATIONPVWBUS", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_DESCRIPTION {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_ENTERAVALUEFOR {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_ENTERAVALUEFOR", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_INPUTSELECTION {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_INPUTSELECTION", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_IPADDRESS {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_IPADDRESS", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_ISINPUT {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_ISINPUT", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_KEY {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_KEY", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_MODULEFRAMENAME {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_MODULEFRAMENAME", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_MODULENAME {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_MODULENAME", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_SETUP1 {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_SETUP1", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_SETUP2 {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_SETUP2", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_SETUP3 {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_SETUP3", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_SETUP4 {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_SETUP4", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_SETUP5 {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_SETUP5", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_SETUPNAME {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_SETUPNAME", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_SLOT {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_SLOT", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_STATUS {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_STATUS", resourceCulture);
            }
        }
        
        public static string DEVICES_NEWTON_VIDEO {
            get {
                return ResourceManager.GetString("DEVICES_NEWTON_VIDEO", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_ENABLEE_MEMLEARNRECALLFORINITIALPBUSREGISTERS {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_ENABLEE-MEMLEARNRECALLFORINITIALPBUSREGISTERS", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_ENABLEKEYFRAMELEARNRECALLFORTIMELINEPBUSREGISTERS {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_ENABLEKEYFRAMELEARNRECALLFORTIMELINEPBUSREGISTERS", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_KFLEARN {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_KFLEARN", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_KFRECALL {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_KFRECALL", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_LEARN {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_LEARN", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_LEARNRECALLTYPE {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_LEARNRECALLTYPE", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUS {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUS", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUS1 {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUS1", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUS2 {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUS2", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUS3 {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUS3", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUS4 {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUS4", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUS5 {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUS5", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUS6 {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUS6", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUS7 {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUS7", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUS8 {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUS8", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUSDEVICES {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUSDEVICES", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUSDEVICESTATUS {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUSDEVICESTATUS", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUSREGISTER {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUSREGISTER", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_PBUSTRIGGERS {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_PBUSTRIGGERS", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_RECALL {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_RECALL", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_REGISTERCONTROLPBUS {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_REGISTERCONTROLPBUS", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_REGISTERLEARN {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_REGISTERLEARN", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_REGISTERRECALL {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_REGISTERRECALL", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_TESTPBUSRECALL {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_TESTPBUSRECALL", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_TESTRECALLOFPBUSDEVICEREGISTER {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_TESTRECALLOFPBUSDEVICEREGISTER", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_TESTTRIGGERS {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_TESTTRIGGERS", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_TESTTRIGGERS_DUPLICATE0 {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_TESTTRIGGERS_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_TRIG {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_TRIG", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_TRIGGERSANDUPDATES {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_TRIGGERSANDUPDATES", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_TRIGOFF {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_TRIGOFF", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_UPDATEDEVICEPBUSREGISTERNUMBER {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_UPDATEDEVICEPBUSREGISTERNUMBER", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUS_UPDATEPBUSDEVICE {
            get {
                return ResourceManager.GetString("DEVICES_PBUS_UPDATEPBUSDEVICE", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUSGPIENABLES_GPIOUTPUTSENABLES {
            get {
                return ResourceManager.GetString("DEVICES_PBUSGPIENABLES_GPIOUTPUTSENABLES", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUSGPIENABLES_PBUS1 {
            get {
                return ResourceManager.GetString("DEVICES_PBUSGPIENABLES_PBUS1", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUSGPIENABLES_PBUS2 {
            get {
                return ResourceManager.GetString("DEVICES_PBUSGPIENABLES_PBUS2", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUSGPIENABLES_PBUS3 {
            get {
                return ResourceManager.GetString("DEVICES_PBUSGPIENABLES_PBUS3", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUSGPIENABLES_PBUS4 {
            get {
                return ResourceManager.GetString("DEVICES_PBUSGPIENABLES_PBUS4", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUSGPIENABLES_PBUS5 {
            get {
                return ResourceManager.GetString("DEVICES_PBUSGPIENABLES_PBUS5", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUSGPIENABLES_PBUS6 {
            get {
                return ResourceManager.GetString("DEVICES_PBUSGPIENABLES_PBUS6", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUSGPIENABLES_PBUS7 {
            get {
                return ResourceManager.GetString("DEVICES_PBUSGPIENABLES_PBUS7", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUSGPIENABLES_PBUS8 {
            get {
                return ResourceManager.GetString("DEVICES_PBUSGPIENABLES_PBUS8", resourceCulture);
            }
        }
        
        public static string DEVICES_PBUSGPIENABLES_PBUSENABLES {
            get {
                return ResourceManager.GetString("DEVICES_PBUSGPIENABLES_PBUSENABLES", resourceCulture);
            }
        }
        
        public static string DEVICES_PREVIEW {
            get {
                return ResourceManager.GetString("DEVICES_PREVIEW", resourceCulture);
            }
        }
        
        public static string DEVICES_PROGRAM_SCENE {
            get {
                return ResourceManager.GetString("DEVICES_PROGRAM_SCENE", resourceCulture);
            }
        }
        
        public static string DEVICES_SCENE_LIST {
            get {
                return ResourceManager.GetString("DEVICES_SCENE_LIST", resourceCulture);
            }
        }
        
        public static string DEVICES_SCENES {
            get {
                return ResourceManager.GetString("DEVICES_SCENES", resourceCulture);
            }
        }
        
        public static string DEVICES_SEARCH_SCENE {
            get {
                return ResourceManager.GetString("DEVICES_SEARCH_SCENE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CANCELBUTTON {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CANCELBUTTON", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CANCELBUTTON_DUPLICATE0 {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CANCELBUTTON_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CASESENSETOGGLE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CASESENSETOGGLE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CLEARALLEVNTSBTN {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CLEARALLEVNTSBTN", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CLIPHEADER {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CLIPHEADER", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CLIPPICKERTITLE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CLIPPICKERTITLE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CREATE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CREATE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CREATECLIP {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CREATECLIP", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CREATECLIPDIALOGHEADER {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CREATECLIPDIALOGHEADER", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CREATEFOLDERDIALOGHEADER {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CREATEFOLDERDIALOGHEADER", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CUEREG {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CUEREG", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CUEREGSEMICOLON {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CUEREGSEMICOLON", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CUETIME {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CUETIME", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CURRENTCLIPTXT {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CURRENTCLIPTXT", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_CURRENTFOLDERTXT {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_CURRENTFOLDERTXT", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_DELETE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_DELETE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_DEVICEKNOBTITLE {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_DEVICEKNOBTITLE", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_DEVITEMFIELD4 {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_DEVITEMFIELD4", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_DEVITEMFIELD5 {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_DEVITEMFIELD5", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_DEVITEMFIELD6 {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_DEVITEMFIELD6", resourceCulture);
            }
        }
        
        public static string DEVICES_TIMELINEEVENTS_DEVITEMFIELD7 {
            get {
                return ResourceManager.GetString("DEVICES_TIMELINEEVENTS_DEVITEMFIELD7", resourceCulture);
            }
        }
    }
}
