namespace MMS_Master.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MMS_Master.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ACQUIRE_ALL_IN_GROUP {
            get {
                return ResourceManager.GetString("ACQUIRE_ALL_IN_GROUP", resourceCulture);
            }
        }

        public static string IPINPUTCONFIG_ {
            get {
                return ResourceManager.GetString("IPINPUTCONFIG_", resourceCulture);
            }
        }

        public static string ACQUIRE_RESOURCES {
            get {
                return ResourceManager.GetString("ACQUIRE_RESOURCES", resourceCulture);
            }
        }

        public static string AES_OUTPUT {
            get {
                return ResourceManager.GetString("AES_OUTPUT", resourceCulture);
            }
        }

        public static string AES_OUTPUT_IMAGE_STORE {
            get {
                return ResourceManager.GetString("AES_OUTPUT_IMAGE_STORE", resourceCulture);
            }
        }

        public static string ALL_AUX_OUTPUT_PASS_ANC_DATA_PROMPT {
            get {
                return ResourceManager.GetString("ALL_AUX_OUTPUT_PASS_ANC_DATA_PROMPT", resourceCulture);
            }
        }

        public static string ALL_AUX_OUTPUT_REG_BLANKING_PROMPT {
            get {
                return ResourceManager.GetString("ALL_AUX_OUTPUT_REG_BLANKING_PROMPT", resourceCulture);
            }
        }

        public static string ALL_FIX_OUTPUT_PASS_ANC_DATA_PROMPT {
            get {
                return ResourceManager.GetString("ALL_FIX_OUTPUT_PASS_ANC_DATA_PROMPT", resourceCulture);
            }
        }

        public static string ALL_FIX_OUTPUT_REG_BLANKING_PROMPT {
            get {
                return ResourceManager.GetString("ALL_FIX_OUTPUT_REG_BLANKING_PROMPT", resourceCulture);
            }
        }

        public static string ANY_FIELD {
            get {
                return ResourceManager.GetString("ANY_FIELD", resourceCulture);
            }
        }

        public static string AUDIO_ENABLE {
            get {
                return ResourceManager.GetString("AUDIO_ENABLE", resourceCulture);
            }
        }

        public static string AUX_LOG_MAP {
            get {
                return ResourceManager.GetString("AUX_LOG_MAP", resourceCulture);
            }
        }

        public static string AUX_MAPPING {
            get {
                return ResourceManager.GetString("AUX_MAPPING", resourceCulture);
            }
        }

        public static string AUX_PANEL_IP {
            get {
                return ResourceManager.GetString("AUX_PANEL_IP", resourceCulture);
            }
        }

        public static string AVAILABLE {
            get {
                return ResourceManager.GetString("AVAILABLE", resourceCulture);
            }
        }

        public static string BOARD_MOD_IO {
            get {
                return ResourceManager.GetString("BOARD_MOD_IO", resourceCulture);
            }
        }

        public static string BOARD_NOT_PRESENT {
            get {
                return ResourceManager.GetString("BOARD_NOT_PRESENT", resourceCulture);
            }
        }

        public static string BOARD_VIDEO_IO {
            get {
                return ResourceManager.GetString("BOARD_VIDEO_IO", resourceCulture);
            }
        }

        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }

        public static string CAUTION {
            get {
                return ResourceManager.GetString("CAUTION", resourceCulture);
            }
        }

        public static string CHANNELS {
            get {
                return ResourceManager.GetString("CHANNELS", resourceCulture);
            }
        }

        public static string CLIP_STORE {
            get {
                return ResourceManager.GetString("CLIP_STORE", resourceCulture);
            }
        }

        public static string CLIPPING_CLIP {
            get {
                return ResourceManager.GetString("CLIPPING_CLIP", resourceCulture);
            }
        }

        public static string CLIPPING_PASS {
            get {
                return ResourceManager.GetString("CLIPPING_PASS", resourceCulture);
            }
        }

        public static string CLOSEDOWN_MENU_COMPUTER {
            get {
                return ResourceManager.GetString("CLOSEDOWN_MENU_COMPUTER", resourceCulture);
            }
        }

        public static string CLOSEDOWN_PANEL_COMPUTER {
            get {
                return ResourceManager.GetString("CLOSEDOWN_PANEL_COMPUTER", resourceCulture);
            }
        }

        public static string COMMAND_PROCESSING {
            get {
                return ResourceManager.GetString("COMMAND_PROCESSING", resourceCulture);
            }
        }
        
        public static string COMMON_ABUS {
            get {
                return ResourceManager.GetString("COMMON_ABUS", resourceCulture);
            }
        }
        
        public static string COMMON_AMPETHERNET {
            get {
                return ResourceManager.GetString("COMMON_AMPETHERNET", resourceCulture);
            }
        }
        
        public static string COMMON_AMPSERIAL {
            get {
                return ResourceManager.GetString("COMMON_AMPSERIAL", resourceCulture);
            }
        }
        
        public static string COMMON_AUX {
            get {
                return ResourceManager.GetString("COMMON_AUX", resourceCulture);
            }
        }
        
        public static string COMMON_AUX1 {
            get {
                return ResourceManager.GetString("COMMON_AUX1", resourceCulture);
            }
        }
        
        public static string COMMON_AUX10 {
            get {
                return ResourceManager.GetString("COMMON_AUX10", resourceCulture);
            }
        }
        
        public static string COMMON_AUX11 {
            get {
                return ResourceManager.GetString("COMMON_AUX11", resourceCulture);
            }
        }
        
        public static string COMMON_AUX12 {
            get {
                return ResourceManager.GetString("COMMON_AUX12", resourceCulture);
            }
        }
        
        public static string COMMON_AUX13 {
            get {
                return ResourceManager.GetString("COMMON_AUX13", resourceCulture);
            }
        }
        
        public static string COMMON_AUX14 {
            get {
                return ResourceManager.GetString("COMMON_AUX14", resourceCulture);
            }
        }
        
        public static string COMMON_AUX15 {
            get {
                return ResourceManager.GetString("COMMON_AUX15", resourceCulture);
            }
        }
        
        public static string COMMON_AUX16 {
            get {
                return ResourceManager.GetString("COMMON_AUX16", resourceCulture);
            }
        }
        
        public static string COMMON_AUX17 {
            get {
                return ResourceManager.GetString("COMMON_AUX17", resourceCulture);
            }
        }
        
        public static string COMMON_AUX18 {
            get {
                return ResourceManager.GetString("COMMON_AUX18", resourceCulture);
            }
        }
        
        public static string COMMON_AUX19 {
            get {
                return ResourceManager.GetString("COMMON_AUX19", resourceCulture);
            }
        }
        
        public static string COMMON_AUX2 {
            get {
                return ResourceManager.GetString("COMMON_AUX2", resourceCulture);
            }
        }
        
        public static string COMMON_AUX20 {
            get {
                return ResourceManager.GetString("COMMON_AUX20", resourceCulture);
            }
        }
        
        public static string COMMON_AUX21 {
            get {
                return ResourceManager.GetString("COMMON_AUX21", resourceCulture);
            }
        }
        
        public static string COMMON_AUX22 {
            get {
                return ResourceManager.GetString("COMMON_AUX22", resourceCulture);
            }
        }
        
        public static string COMMON_AUX23 {
            get {
                return ResourceManager.GetString("COMMON_AUX23", resourceCulture);
            }
        }
        
        public static string COMMON_AUX24 {
            get {
                return ResourceManager.GetString("COMMON_AUX24", resourceCulture);
            }
        }
        
        public static string COMMON_AUX25 {
            get {
                return ResourceManager.GetString("COMMON_AUX25", resourceCulture);
            }
        }
        
        public static string COMMON_AUX26 {
            get {
                return ResourceManager.GetString("COMMON_AUX26", resourceCulture);
            }
        }
        
        public static string COMMON_AUX27 {
            get {
                return ResourceManager.GetString("COMMON_AUX27", resourceCulture);
            }
        }
        
        public static string COMMON_AUX28 {
            get {
                return ResourceManager.GetString("COMMON_AUX28", resourceCulture);
            }
        }
        
        public static string COMMON_AUX29 {
            get {
                return ResourceManager.GetString("COMMON_AUX29", resourceCulture);
            }
        }
        
        public static string COMMON_AUX3 {
            get {
                return ResourceManager.GetString("COMMON_AUX3", resourceCulture);
            }
        }
        
        public static string COMMON_AUX30 {
            get {
                return ResourceManager.GetString("COMMON_AUX30", resourceCulture);
            }
        }
        
        public static string COMMON_AUX31 {
            get {
                return ResourceManager.GetString("COMMON_AUX31", resourceCulture);
            }
        }
        
        public static string COMMON_AUX32 {
            get {
                return ResourceManager.GetString("COMMON_AUX32", resourceCulture);
            }
        }
        
        public static string COMMON_AUX33 {
            get {
                return ResourceManager.GetString("COMMON_AUX33", resourceCulture);
            }
        }
        
        public static string COMMON_AUX34 {
            get {
                return ResourceManager.GetString("COMMON_AUX34", resourceCulture);
            }
        }
        
        public static string COMMON_AUX35 {
            get {
                return ResourceManager.GetString("COMMON_AUX35", resourceCulture);
            }
        }
        
        public static string COMMON_AUX36 {
            get {
                return ResourceManager.GetString("COMMON_AUX36", resourceCulture);
            }
        }
        
        public static string COMMON_AUX37 {
            get {
                return ResourceManager.GetString("COMMON_AUX37", resourceCulture);
            }
        }
        
        public static string COMMON_AUX38 {
            get {
                return ResourceManager.GetString("COMMON_AUX38", resourceCulture);
            }
        }
        
        public static string COMMON_AUX39 {
            get {
                return ResourceManager.GetString("COMMON_AUX39", resourceCulture);
            }
        }
        
        public static string COMMON_AUX4 {
            get {
                return ResourceManager.GetString("COMMON_AUX4", resourceCulture);
            }
        }
        
        public static string COMMON_AUX40 {
            get {
                return ResourceManager.GetString("COMMON_AUX40", resourceCulture);
            }
        }
        
        public static string COMMON_AUX41 {
            get {
                return ResourceManager.GetString("COMMON_AUX41", resourceCulture);
            }
        }
        
        public static string COMMON_AUX42 {
            get {
                return ResourceManager.GetString("COMMON_AUX42", resourceCulture);
            }
        }
        
        public static string COMMON_AUX43 {
            get {
                return ResourceManager.GetString("COMMON_AUX43", resourceCulture);
            }
        }
        
        public static string COMMON_AUX44 {
            get {
                return ResourceManager.GetString("COMMON_AUX44", resourceCulture);
            }
        }
        
        public static string COMMON_AUX45 {
            get {
                return ResourceManager.GetString("COMMON_AUX45", resourceCulture);
            }
        }
        
        public static string COMMON_AUX46 {
            get {
                return ResourceManager.GetString("COMMON_AUX46", resourceCulture);
            }
        }
        
        public static string COMMON_AUX5 {
            get {
                return ResourceManager.GetString("COMMON_AUX5", resourceCulture);
            }
        }
        
        public static string COMMON_AUX6 {
            get {
                return ResourceManager.GetString("COMMON_AUX6", resourceCulture);
            }
        }
        
        public static string COMMON_AUX7 {
            get {
                return ResourceManager.GetString("COMMON_AUX7", resourceCulture);
            }
        }
        
        public static string COMMON_AUX8 {
            get {
                return ResourceManager.GetString("COMMON_AUX8", resourceCulture);
            }
        }
        
        public static string COMMON_AUX9 {
            get {
                return ResourceManager.GetString("COMMON_AUX9", resourceCulture);
            }
        }
        
        public static string COMMON_AUXBUSSES {
            get {
                return ResourceManager.GetString("COMMON_AUXBUSSES", resourceCulture);
            }
        }
        
        public static string COMMON_AUXDEL {
            get {
                return ResourceManager.GetString("COMMON_AUXDEL", resourceCulture);
            }
        }
        
        public static string COMMON_BBUS {
            get {
                return ResourceManager.GetString("COMMON_BBUS", resourceCulture);
            }
        }
        
        public static string COMMON_BKGD {
            get {
                return ResourceManager.GetString("COMMON_BKGD", resourceCulture);
            }
        }
        
        public static string COMMON_BKGD1 {
            get {
                return ResourceManager.GetString("COMMON_BKGD1", resourceCulture);
            }
        }
        
        public static string COMMON_BKGD2 {
            get {
                return ResourceManager.GetString("COMMON_BKGD2", resourceCulture);
            }
        }
        
        public static string COMMON_BKGD3 {
            get {
                return ResourceManager.GetString("COMMON_BKGD3", resourceCulture);
            }
        }
        
        public static string COMMON_BKGD4 {
            get {
                return ResourceManager.GetString("COMMON_BKGD4", resourceCulture);
            }
        }
        
        public static string COMMON_BKGDC {
            get {
                return ResourceManager.GetString("COMMON_BKGDC", resourceCulture);
            }
        }
        
        public static string COMMON_BKGDD {
            get {
                return ResourceManager.GetString("COMMON_BKGDD", resourceCulture);
            }
        }
        
        public static string COMMON_BOTHSUITE {
            get {
                return ResourceManager.GetString("COMMON_BOTHSUITE", resourceCulture);
            }
        }
        
        public static string COMMON_BVW {
            get {
                return ResourceManager.GetString("COMMON_BVW", resourceCulture);
            }
        }
        
        public static string COMMON_C1 {
            get {
                return ResourceManager.GetString("COMMON_C1", resourceCulture);
            }
        }
        
        public static string COMMON_C2 {
            get {
                return ResourceManager.GetString("COMMON_C2", resourceCulture);
            }
        }
        
        public static string COMMON_CANCEL {
            get {
                return ResourceManager.GetString("COMMON_CANCEL", resourceCulture);
            }
        }
        
        public static string COMMON_CBUS {
            get {
                return ResourceManager.GetString("COMMON_CBUS", resourceCulture);
            }
        }
        
        public static string COMMON_CH_1 {
            get {
                return ResourceManager.GetString("COMMON_CH_1", resourceCulture);
            }
        }
        
        public static string COMMON_CH_2 {
            get {
                return ResourceManager.GetString("COMMON_CH_2", resourceCulture);
            }
        }

        public static string COMMON_CH_3 {
            get {
                return ResourceManager.GetString("COMMON_CH_3", resourceCulture);
            }
        }
        
        public static string COMMON_CH_4 {
            get {
                return ResourceManager.GetString("COMMON_CH_4", resourceCulture);
            }
        }
        
        public static string COMMON_CH_5 {
            get {
                return ResourceManager.GetString("COMMON_CH_5", resourceCulture);
            }
        }
        
        public static string COMMON_CH_6 {
            get {
                return ResourceManager.GetString("COMMON_CH_6", resourceCulture);
            }
        }
        
        public static string COMMON_CH1 {
            get {
                return ResourceManager.GetString("COMMON_CH1", resourceCulture);
            }
        }

        public static string COMMON_CH1_DUPLICATE0 {
            get {
                return ResourceManager.GetString("COMMON_CH1_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string COMMON_CH2 {
            get {
                return ResourceManager.GetString("COMMON_CH2", resourceCulture);
            }
        }
        
        public static string COMMON_CH2_DUPLICATE0 {
            get {
                return ResourceManager.GetString("COMMON_CH2_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string COMMON_CH3 {
            get {
                return ResourceManager.GetString("COMMON_CH3", resourceCulture);
            }
        }
        
        public static string COMMON_CH3_DUPLICATE0 {
            get {
                return ResourceManager.GetString("COMMON_CH3_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string COMMON_CH4 {
            get {
                return ResourceManager.GetString("COMMON_CH4", resourceCulture);
            }
        }
        
        public static string COMMON_CH4_DUPLICATE0 {
            get {
                return ResourceManager.GetString("COMMON_CH4_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string COMMON_CH5 {
            get {
                return ResourceManager.GetString("COMMON_CH5", resourceCulture);
            }
        }
        
        public static string COMMON_CH5_DUPLICATE0 {
            get {
                return ResourceManager.GetString("COMMON_CH5_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string COMMON_CH6 {
            get {
                return ResourceManager.GetString("COMMON_CH6", resourceCulture);
            }
        }
        
        public static string COMMON_CH6_DUPLICATE0 {
            get {
                return ResourceManager.GetString("COMMON_CH6_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL1 {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL1", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL1KEY {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL1KEY", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL2 {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL2", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL2KEY {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL2KEY", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL3 {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL3", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL3KEY {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL3KEY", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL4 {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL4", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL4KEY {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL4KEY", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL5 {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL5", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL5KEY {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL5KEY", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL6 {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL6", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNEL6KEY {
            get {
                return ResourceManager.GetString("COMMON_CHANNEL6KEY", resourceCulture);
            }
        }
        
        public static string COMMON_CHANNELS {
            get {
                return ResourceManager.GetString("COMMON_CHANNELS", resourceCulture);
            }
        }
        
        public static string COMMON_CLIPSTORE {
            get {
                return ResourceManager.GetString("COMMON_CLIPSTORE", resourceCulture);
            }
        }
        
        public static string COMMON_CS {
            get {
                return ResourceManager.GetString("COMMON_CS", resourceCulture);
            }
        }
        
        public static string COMMON_CSA {
            get {
                return ResourceManager.GetString("COMMON_CSA", resourceCulture);
            }
        }
        
        public static string COMMON_CSB {
            get {
                return ResourceManager.GetString("COMMON_CSB", resourceCulture);
            }
        }
        
        public static string COMMON_CSDEL {
            get {
                return ResourceManager.GetString("COMMON_CSDEL", resourceCulture);
            }
        }
        
        public static string COMMON_CW1 {
            get {
                return ResourceManager.GetString("COMMON_CW1", resourceCulture);
            }
        }
        
        public static string COMMON_CW2 {
            get {
                return ResourceManager.GetString("COMMON_CW2", resourceCulture);
            }
        }
        
        public static string COMMON_DBUS {
            get {
                return ResourceManager.GetString("COMMON_DBUS", resourceCulture);
            }
        }
        
        public static string COMMON_DDR {
            get {
                return ResourceManager.GetString("COMMON_DDR", resourceCulture);
            }
        }
        
        public static string COMMON_EDPM {
            get {
                return ResourceManager.GetString("COMMON_EDPM", resourceCulture);
            }
        }
        
        public static string COMMON_EDPMBUSSES {
            get {
                return ResourceManager.GetString("COMMON_EDPMBUSSES", resourceCulture);
            }
        }
        
        public static string COMMON_EDPMDEL {
            get {
                return ResourceManager.GetString("COMMON_EDPMDEL", resourceCulture);
            }
        }
        
        public static string COMMON_EMEM {
            get {
                return ResourceManager.GetString("COMMON_EMEM", resourceCulture);
            }
        }
        
        public static string COMMON_ENGSOURCE {
            get {
                return ResourceManager.GetString("COMMON_ENGSOURCE", resourceCulture);
            }
        }
        
        public static string COMMON_FIVE {
            get {
                return ResourceManager.GetString("COMMON_FIVE", resourceCulture);
            }
        }
        
        public static string COMMON_FOUR {
            get {
                return ResourceManager.GetString("COMMON_FOUR", resourceCulture);
            }
        }
        
        public static string COMMON_FRAME {
            get {
                return ResourceManager.GetString("COMMON_FRAME", resourceCulture);
            }
        }
        
        public static string COMMON_INTERNAL {
            get {
                return ResourceManager.GetString("COMMON_INTERNAL", resourceCulture);
            }
        }
        
        public static string COMMON_ISDEL {
            get {
                return ResourceManager.GetString("COMMON_ISDEL", resourceCulture);
            }
        }
        
        public static string COMMON_K {
            get {
                return ResourceManager.GetString("COMMON_K", resourceCulture);
            }
        }
        
        public static string COMMON_K1 {
            get {
                return ResourceManager.GetString("COMMON_K1", resourceCulture);
            }
        }
        
        public static string COMMON_K2 {
            get {
                return ResourceManager.GetString("COMMON_K2", resourceCulture);
            }
        }
        
        public static string COMMON_K3 {
            get {
                return ResourceManager.GetString("COMMON_K3", resourceCulture);
            }
        }
        
        public static string COMMON_K4 {
            get {
                return ResourceManager.GetString("COMMON_K4", resourceCulture);
            }
        }
        
        public static string COMMON_K5 {
            get {
                return ResourceManager.GetString("COMMON_K5", resourceCulture);
            }
        }
        
        public static string COMMON_K6 {
            get {
                return ResourceManager.GetString("COMMON_K6", resourceCulture);
            }
        }
        
        public static string COMMON_KEY {
            get {
                return ResourceManager.GetString("COMMON_KEY", resourceCulture);
            }
        }
        
        public static string COMMON_KEY1 {
            get {
                return ResourceManager.GetString("COMMON_KEY1", resourceCulture);
            }
        }
        
        public static string COMMON_KEY2 {
            get {
                return ResourceManager.GetString("COMMON_KEY2", resourceCulture);
            }
        }
        
        public static string COMMON_KEY3 {
            get {
                return ResourceManager.GetString("COMMON_KEY3", resourceCulture);
            }
        }
        
        public static string COMMON_KEY4 {
            get {
                return ResourceManager.GetString("COMMON_KEY4", resourceCulture);
            }
        }
        
        public static string COMMON_KEY5 {
            get {
                return ResourceManager.GetString("COMMON_KEY5", resourceCulture);
            }
        }
        
        public static string COMMON_KEY6 {
            get {
                return ResourceManager.GetString("COMMON_KEY6", resourceCulture);
            }
        }
        
        public static string COMMON_KEYER {
            get {
                return ResourceManager.GetString("COMMON_KEYER", resourceCulture);
            }
        }
        
        public static string COMMON_KEYER1 {
            get {
                return ResourceManager.GetString("COMMON_KEYER1", resourceCulture);
            }
        }
        
        public static string COMMON_KEYER2 {
            get {
                return ResourceManager.GetString("COMMON_KEYER2", resourceCulture);
            }
        }
        
        public static string COMMON_KEYER3 {
            get {
                return ResourceManager.GetString("COMMON_KEYER3", resourceCulture);
            }
        }
        
        public static string COMMON_KEYER4 {
            get {
                return ResourceManager.GetString("COMMON_KEYER4", resourceCulture);
            }
        }
        
        public static string COMMON_KEYERS {
            get {
                return ResourceManager.GetString("COMMON_KEYERS", resourceCulture);
            }
        }
        
        public static string COMMON_KEYPAD {
            get {
                return ResourceManager.GetString("COMMON_KEYPAD", resourceCulture);
            }
        }
        
        public static string COMMON_LIMITTO10CHAR {
            get {
                return ResourceManager.GetString("COMMON_LIMITTO10CHAR", resourceCulture);
            }
        }
        
        public static string COMMON_LIMITTO12CHAR {
            get {
                return ResourceManager.GetString("COMMON_LIMITTO12CHAR", resourceCulture);
            }
        }
        
        public static string COMMON_LIMITTO15CHAR {
            get {
                return ResourceManager.GetString("COMMON_LIMITTO15CHAR", resourceCulture);
            }
        }
        
        public static string COMMON_LIMITTO20CHAR {
            get {
                return ResourceManager.GetString("COMMON_LIMITTO20CHAR", resourceCulture);
            }
        }
        
        public static string COMMON_LIMITTO30CHAR {
            get {
                return ResourceManager.GetString("COMMON_LIMITTO30CHAR", resourceCulture);
            }
        }
        
        public static string COMMON_LIMITTO4CHAR {
            get {
                return ResourceManager.GetString("COMMON_LIMITTO4CHAR", resourceCulture);
            }
        }
        
        public static string COMMON_LIMITTO5CHAR {
            get {
                return ResourceManager.GetString("COMMON_LIMITTO5CHAR", resourceCulture);
            }
        }
        
        public static string COMMON_LIMITTO6CHAR {
            get {
                return ResourceManager.GetString("COMMON_LIMITTO6CHAR", resourceCulture);
            }
        }
        
        public static string COMMON_LIMITTO7CHAR {
            get {
                return ResourceManager.GetString("COMMON_LIMITTO7CHAR", resourceCulture);
            }
        }
        
        public static string COMMON_LIMITTO8CHAR {
            get {
                return ResourceManager.GetString("COMMON_LIMITTO8CHAR", resourceCulture);
            }
        }
        
        public static string COMMON_LOADING {
            get {
                return ResourceManager.GetString("COMMON_LOADING", resourceCulture);
            }
        }
        
        public static string COMMON_LOCK {
            get {
                return ResourceManager.GetString("COMMON_LOCK", resourceCulture);
            }
        }
        
        public static string COMMON_LOGSOURCE {
            get {
                return ResourceManager.GetString("COMMON_LOGSOURCE", resourceCulture);
            }
        }
        
        public static string COMMON_LOUTH {
            get {
                return ResourceManager.GetString("COMMON_LOUTH", resourceCulture);
            }
        }
        
        public static string COMMON_MACRO {
            get {
                return ResourceManager.GetString("COMMON_MACRO", resourceCulture);
            }
        }
        
        public static string COMMON_ME {
            get {
                return ResourceManager.GetString("COMMON_ME", resourceCulture);
            }
        }
        
        public static string COMMON_ME_ {
            get {
                return ResourceManager.GetString("COMMON_ME_", resourceCulture);
            }
        }
        
        public static string COMMON_ME1 {
            get {
                return ResourceManager.GetString("COMMON_ME1", resourceCulture);
            }
        }
        
        public static string COMMON_ME2 {
            get {
                return ResourceManager.GetString("COMMON_ME2", resourceCulture);
            }
        }
        
        public static string COMMON_ME3 {
            get {
                return ResourceManager.GetString("COMMON_ME3", resourceCulture);
            }
        }
        
        public static string COMMON_ME4 {
            get {
                return ResourceManager.GetString("COMMON_ME4", resourceCulture);
            }
        }
        
        public static string COMMON_MEBUSSES {
            get {
                return ResourceManager.GetString("COMMON_MEBUSSES", resourceCulture);
            }
        }
        
        public static string COMMON_MIX {
            get {
                return ResourceManager.GetString("COMMON_MIX", resourceCulture);
            }
        }
        
        public static string COMMON_MULTISELECT {
            get {
                return ResourceManager.GetString("COMMON_MULTISELECT", resourceCulture);
            }
        }
        
        public static string COMMON_MULTIVIEWERLOGICAL {
            get {
                return ResourceManager.GetString("COMMON_MULTIVIEWERLOGICAL", resourceCulture);
            }
        }
        
        public static string COMMON_MULTIVIEWERPHYSICAL {
            get {
                return ResourceManager.GetString("COMMON_MULTIVIEWERPHYSICAL", resourceCulture);
            }
        }
        
        public static string COMMON_NONE {
            get {
                return ResourceManager.GetString("COMMON_NONE", resourceCulture);
            }
        }
        
        public static string COMMON_NOSUITE {
            get {
                return ResourceManager.GetString("COMMON_NOSUITE", resourceCulture);
            }
        }
        
        public static string COMMON_ODETICS {
            get {
                return ResourceManager.GetString("COMMON_ODETICS", resourceCulture);
            }
        }
        
        public static string COMMON_OFF {
            get {
                return ResourceManager.GetString("COMMON_OFF", resourceCulture);
            }
        }
        
        public static string COMMON_ON {
            get {
                return ResourceManager.GetString("COMMON_ON", resourceCulture);
            }
        }
        
        public static string COMMON_ONE {
            get {
                return ResourceManager.GetString("COMMON_ONE", resourceCulture);
            }
        }
        
        public static string COMMON_PATTERN {
            get {
                return ResourceManager.GetString("COMMON_PATTERN", resourceCulture);
            }
        }
        
        public static string COMMON_PGM {
            get {
                return ResourceManager.GetString("COMMON_PGM", resourceCulture);
            }
        }
        
        public static string COMMON_PGM_DUPLICATE0 {
            get {
                return ResourceManager.GetString("COMMON_PGM_DUPLICATE0", resourceCulture);
            }
        }
        
        public static string COMMON_PGM_PST {
            get {
                return ResourceManager.GetString("COMMON_PGM_PST", resourceCulture);
            }
        }
        
        public static string COMMON_PGMPST {
            get {
                return ResourceManager.GetString("COMMON_PGMPST", resourceCulture);
            }
        }
        
        public static string COMMON_PP {
            get {
                return ResourceManager.GetString("COMMON_PP", resourceCulture);
            }
        }
        
        public static string COMMON_PRI {
            get {
                return ResourceManager.GetString("COMMON_PRI", resourceCulture);
            }
        }
        
        public static string COMMON_PRIGLO {
            get {
                return ResourceManager.GetString("COMMON_PRIGLO", resourceCulture);
            }
        }
        
        public static string COMMON_PROFILENATIVE {
            get {
                return ResourceManager.GetString("COMMON_PROFILENATIVE", resourceCulture);
            }
        }
        
        public static string COMMON_PVWPRIDEL {
            get {
                return ResourceManager.GetString("COMMON_PVWPRIDEL", resourceCulture);
            }
        }
        
        public static string COMMON_ROUTER {
            get {
                return ResourceManager.GetString("COMMON_ROUTER", resourceCulture);
            }
        }
        
        public static string COMMON_ROUTERDEL {
            get {
                return ResourceManager.GetString("COMMON_ROUTERDEL", resourceCulture);
            }
        }
        
        public static string COMMON_SEC {
            get {
                return ResourceManager.GetString("COMMON_SEC", resourceCulture);
            }
        }
        
        public static string COMMON_SECGLO {
            get {
                return ResourceManager.GetString("COMMON_SECGLO", resourceCulture);
            }
        }
        
        public static string COMMON_SIX {
            get {
                return ResourceManager.GetString("COMMON_SIX", resourceCulture);
            }
        }
        
        public static string COMMON_THREE {
            get {
                return ResourceManager.GetString("COMMON_THREE", resourceCulture);
            }
        }
        
        public static string COMMON_TWO {
            get {
                return ResourceManager.GetString("COMMON_TWO", resourceCulture);
            }
        }
        
        public static string COMMON_VDCP {
            get {
                return ResourceManager.GetString("COMMON_VDCP", resourceCulture);
            }
        }
    }
}
