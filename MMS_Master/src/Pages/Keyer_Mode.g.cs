#pragma warning disable 1591

namespace MMS_Master.Pages {
    
    
    /// <summary>
    /// Keyer_Mode
    /// </summary>
    public partial class Keyer_Mode : MMS_Master.Pages.PageBase, System.Windows.Markup.IComponentConnector {
        
        
        #line 184 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.Pages.Keyer_Mode UserControl;
        
        #line default
        #line hidden
        
        
        #line 331 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Grid LayoutRoot;
        
        #line default
        #line hidden
        
        
        #line 424 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _Keyer_SelectStatusMode_Canvas;
        
        #line default
        #line hidden
        
        
        #line 453 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.TabItem ME_TabItem;
        
        #line default
        #line hidden
        
        
        #line 500 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.Pages.Keyers_Status_Panel_UserControl _Keyers_Status_Canvas;
        
        #line default
        #line hidden
        
        
        #line 519 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control Keyer_Mode_Panel;
        
        #line default
        #line hidden
        
        
        #line 536 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _Keyer_Mode_Canvas;
        
        #line default
        #line hidden
        
        
        #line 552 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Toggle_Button _FixLinear_Mode_Button;
        
        #line default
        #line hidden
        
        
        #line 568 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Toggle_Button _AdjLinear_Mode_Button;
        
        #line default
        #line hidden
        
        
        #line 584 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Toggle_Button _LumaKey_Mode_Button;
        
        #line default
        #line hidden
        
        
        #line 600 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Toggle_Button _ChromaKey_Mode_Button;
        
        #line default
        #line hidden
        
        
        #line 616 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Toggle_Button _PresetPattern_Mode_Button;
        
        #line default
        #line hidden
        
        
        #line 625 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _SourceMemory_Panel;
        
        #line default
        #line hidden
        
        
        #line 641 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _SourceMemory_Canvas;
        
        #line default
        #line hidden
        
        
        #line 657 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _SourceMemory_Enable_Button;
        
        #line default
        #line hidden
        
        
        #line 667 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _Keyer_Multi_Panel;
        
        #line default
        #line hidden
        
        
        #line 682 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _Keyer_Multi_Panel1;
        
        #line default
        #line hidden
        
        
        #line 698 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box_Simple _KeyerMultiCheck_Button;
        
        #line default
        #line hidden
        
        
        #line 713 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ShowKey_Button;
        
        #line default
        #line hidden
        
        
        #line 738 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _PushToPreview_Button;
        
        #line default
        #line hidden
        
        
        #line 751 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _FixLinear_Canvas;
        
        #line default
        #line hidden
        
        
        #line 763 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _FixLinear_MatteFill_Panel;
        
        #line default
        #line hidden
        
        
        #line 778 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _FixLinear_MatteFill_Canvas;
        
        #line default
        #line hidden
        
        
        #line 801 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _FixLinear_MatteFill_Button;
        
        #line default
        #line hidden
        
        
        #line 818 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _FixLinear_SuperAdditive;
        
        #line default
        #line hidden
        
        
        #line 835 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _FixLinear_ShapeSetup_Panel;
        
        #line default
        #line hidden
        
        
        #line 847 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _FixLinear_ShapeSetup_Canvas;
        
        #line default
        #line hidden
        
        
        #line 873 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _FixLinear_VideoKey_Button;
        
        #line default
        #line hidden
        
        
        #line 889 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _FixLinear_Shaping_Button;
        
        #line default
        #line hidden
        
        
        #line 905 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _FixLinear_InvertKey_Button;
        
        #line default
        #line hidden
        
        
        #line 917 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Button _FixLinear_AutoSetup_Button;
        
        #line default
        #line hidden
        
        
        #line 932 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _FixLinear_Controls_Canvas;
        
        #line default
        #line hidden
        
        
        #line 947 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _FixLinear_Opacity_Knob;
        
        #line default
        #line hidden
        
        
        #line 962 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _FixLinear_Size_Knob;
        
        #line default
        #line hidden
        
        
        #line 977 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _FixLinear_Position_Knob;
        
        #line default
        #line hidden
        
        
        #line 992 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _AdjLinear_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1004 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _AdjLinear_MatteFill_Panel;
        
        #line default
        #line hidden
        
        
        #line 1019 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _AdjLinear_MatteFill_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1042 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _AdjLinear_MatteFill_Button;
        
        #line default
        #line hidden
        
        
        #line 1059 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _AdjLinear_SuperAdditive;
        
        #line default
        #line hidden
        
        
        #line 1076 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _AdjLinear_ShapeSetup_Panel;
        
        #line default
        #line hidden
        
        
        #line 1088 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _AdjLinear_ShapeSetup_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1114 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _AdjLinear_VideoKey_Button;
        
        #line default
        #line hidden
        
        
        #line 1130 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _AdjLinear_Shaping_Button;
        
        #line default
        #line hidden
        
        
        #line 1146 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _AdjLinear_InvertKey_Button;
        
        #line default
        #line hidden
        
        
        #line 1158 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Button _AdjLinear_AutoSetup_Button;
        
        #line default
        #line hidden
        
        
        #line 1174 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _AdjLinear_Controls_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1189 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _AdjLinear_Clip_Hi_Knob;
        
        #line default
        #line hidden
        
        
        #line 1204 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _AdjLinear_Clip_Lo_Knob;
        
        #line default
        #line hidden
        
        
        #line 1218 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _AdjLinear_Opacity_Knob;
        
        #line default
        #line hidden
        
        
        #line 1233 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _AdjLinear_Size_Knob;
        
        #line default
        #line hidden
        
        
        #line 1248 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _AdjLinear_Position_Knob;
        
        #line default
        #line hidden
        
        
        #line 1261 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _LumaKey_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1273 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _LumaKey_MatteFill_Panel;
        
        #line default
        #line hidden
        
        
        #line 1288 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _LumaKey_MatteFill_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1311 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _LumaKey_MatteFill_Button;
        
        #line default
        #line hidden
        
        
        #line 1328 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _LumaKey_SuperAdditive;
        
        #line default
        #line hidden
        
        
        #line 1342 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _LumaKey_ShapeSetup_Panel;
        
        #line default
        #line hidden
        
        
        #line 1354 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _LumaKey_ShapeSetup_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1380 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _LumaKey_VideoKey_Button;
        
        #line default
        #line hidden
        
        
        #line 1396 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _LumaKey_Shaping_Button;
        
        #line default
        #line hidden
        
        
        #line 1412 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _LumaKey_InvertKey_Button;
        
        #line default
        #line hidden
        
        
        #line 1424 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Button _LumaKey_AutoSetup_Button;
        
        #line default
        #line hidden
        
        
        #line 1439 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _LumaKey_Controls_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1454 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _LumaKey_Clip_Knob;
        
        #line default
        #line hidden
        
        
        #line 1469 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _LumaKey_Gain_Knob;
        
        #line default
        #line hidden
        
        
        #line 1484 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _LumaKey_Opacity_Knob;
        
        #line default
        #line hidden
        
        
        #line 1499 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _LumaKey_Size_Knob;
        
        #line default
        #line hidden
        
        
        #line 1514 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _LumaKey_Position_Knob;
        
        #line default
        #line hidden
        
        
        #line 1527 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1539 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _ChromaKeyOps_Panel;
        
        #line default
        #line hidden
        
        
        #line 1553 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKeyOps_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1596 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.TextBlock textBlock;
        
        #line default
        #line hidden
        
        
        #line 1600 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Parameter_Group.Parameter_Group _ChromaKey_Primary_Suppress_Params;
        
        #line default
        #line hidden
        
        
        #line 1607 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Parameter_Group.Parameter_Group _ChromaKey_Key_Controls_Params;
        
        #line default
        #line hidden
        
        
        #line 1615 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Parameter_Group.Parameter_Group _ChromaKey_Secondary_Suppress_Params;
        
        #line default
        #line hidden
        
        
        #line 1623 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Parameter_Group.Parameter_Group _ChromaKey_Extra_Controls_Params;
        
        #line default
        #line hidden
        
        
        #line 1630 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _ChromaKey_Output_Panel;
        
        #line default
        #line hidden
        
        
        #line 1644 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_Output_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1683 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_FGOnly_Button;
        
        #line default
        #line hidden
        
        
        #line 1697 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_BGOnly_Button;
        
        #line default
        #line hidden
        
        
        #line 1710 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _ChromaKey_MatteFill_Panel;
        
        #line default
        #line hidden
        
        
        #line 1725 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_MatteFill_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1748 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_MatteFill_Button;
        
        #line default
        #line hidden
        
        
        #line 1765 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _ChromaKey_ShapeSetup_Panel;
        
        #line default
        #line hidden
        
        
        #line 1777 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_ShapeSetup_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1803 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_VideoKey_Button;
        
        #line default
        #line hidden
        
        
        #line 1819 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_Shaping_Button;
        
        #line default
        #line hidden
        
        
        #line 1835 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_InvertKey_Button;
        
        #line default
        #line hidden
        
        
        #line 1847 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Button _ChromaKey_AutoSetup_Button;
        
        #line default
        #line hidden
        
        
        #line 1862 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_PrimarySuppressControls_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1876 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _ChromaKey_FlareEnable_Panel;
        
        #line default
        #line hidden
        
        
        #line 1888 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_FlareEnable_Canvas;
        
        #line default
        #line hidden
        
        
        #line 1901 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_FlareEnable_Button;
        
        #line default
        #line hidden
        
        
        #line 1917 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_PrimarySuppressControls_CanvasKnob;
        
        #line default
        #line hidden
        
        
        #line 1932 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Primary_Hue_Knob;
        
        #line default
        #line hidden
        
        
        #line 1947 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Primary_Selectivity_Knob;
        
        #line default
        #line hidden
        
        
        #line 1962 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Primary_LumaSuppress_Knob;
        
        #line default
        #line hidden
        
        
        #line 1977 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Primary_ChromaSuppress_Knob;
        
        #line default
        #line hidden
        
        
        #line 1992 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_FlareSuppress_Knob;
        
        #line default
        #line hidden
        
        
        #line 2005 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_KeyControls_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2015 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control CK_Enables_NotNeeded;
        
        #line default
        #line hidden
        
        
        #line 2027 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box Not_Needed;
        
        #line default
        #line hidden
        
        
        #line 2042 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_KeyControls_CanvasKnob;
        
        #line default
        #line hidden
        
        
        #line 2057 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Clip_Hi_Knob;
        
        #line default
        #line hidden
        
        
        #line 2072 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Clip_Lo_Knob;
        
        #line default
        #line hidden
        
        
        #line 2087 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Opacity_Knob;
        
        #line default
        #line hidden
        
        
        #line 2102 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Size_Knob;
        
        #line default
        #line hidden
        
        
        #line 2117 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Position_Knob;
        
        #line default
        #line hidden
        
        
        #line 2132 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_SecondarySuppressControls_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2145 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _ChromaKey_SecondarySuppress_Enable_Panel;
        
        #line default
        #line hidden
        
        
        #line 2160 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_SecondarySuppress_Enable_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2175 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_SecondarySuppress_Enable_Button;
        
        #line default
        #line hidden
        
        
        #line 2189 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_SecondarySuppressControls_CanvasKnob;
        
        #line default
        #line hidden
        
        
        #line 2204 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_SecondarySuppress_Hue_Knob;
        
        #line default
        #line hidden
        
        
        #line 2219 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_SecondarySuppress_Selectivity_Knob;
        
        #line default
        #line hidden
        
        
        #line 2234 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_SecondarySuppress_LumaSuppress_Knob;
        
        #line default
        #line hidden
        
        
        #line 2249 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_SecondarySuppress_ChromaSuppress_Knob;
        
        #line default
        #line hidden
        
        
        #line 2264 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_SecondarySuppress_SuppressAngle_Knob;
        
        #line default
        #line hidden
        
        
        #line 2277 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_ExtraControls_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2293 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _ChromaKey_Coring_Enable_Panel;
        
        #line default
        #line hidden
        
        
        #line 2305 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_Coring_Enable_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2321 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_Coring_Enable_Button;
        
        #line default
        #line hidden
        
        
        #line 2334 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _ChromaKey_Fringe_Enable_Panel;
        
        #line default
        #line hidden
        
        
        #line 2346 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_Fringe_Enable_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2360 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_Fringe_Enable_Button;
        
        #line default
        #line hidden
        
        
        #line 2372 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _ChromaKey_Shadow_Enable_Panel;
        
        #line default
        #line hidden
        
        
        #line 2384 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_Shadow_Enable_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2397 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _ChromaKey_Shadow_Enable_Button;
        
        #line default
        #line hidden
        
        
        #line 2413 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_ExtraControls_CanvasKnob;
        
        #line default
        #line hidden
        
        
        #line 2428 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Coring_Knob;
        
        #line default
        #line hidden
        
        
        #line 2443 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_Fringe_Knob;
        
        #line default
        #line hidden
        
        
        #line 2458 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_ShadowClip_Knob;
        
        #line default
        #line hidden
        
        
        #line 2473 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_ShadowGain_Knob;
        
        #line default
        #line hidden
        
        
        #line 2488 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_ShadowDensity_Knob;
        
        #line default
        #line hidden
        
        
        #line 2501 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_AutoSetup_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2516 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_AutoSetup_HPos_Knob;
        
        #line default
        #line hidden
        
        
        #line 2531 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_AutoSetup_VPos_Knob;
        
        #line default
        #line hidden
        
        
        #line 2546 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_AutoSetup_ZSize_Knob;
        
        #line default
        #line hidden
        
        
        #line 2559 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_AutoSetup_Knob4;
        
        #line default
        #line hidden
        
        
        #line 2572 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _ChromaKey_AutoSetup_Knob5;
        
        #line default
        #line hidden
        
        
        #line 2583 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _ChromaKey_AutoSetup_Panel;
        
        #line default
        #line hidden
        
        
        #line 2598 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _ChromaKey_AutoSetup_Panel1;
        
        #line default
        #line hidden
        
        
        #line 2614 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Button _ChromaKey_AutoSetupTake_Button;
        
        #line default
        #line hidden
        
        
        #line 2628 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Button _ChromaKey_AutoSetupCancel_Button;
        
        #line default
        #line hidden
        
        
        #line 2647 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.TextBlock AutoSetup_Instructions;
        
        #line default
        #line hidden
        
        
        #line 2660 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _PresetPattern_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2672 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control _PresetPattern_MatteFill_Panel;
        
        #line default
        #line hidden
        
        
        #line 2687 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _PresetPattern_MatteFill_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2710 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box _PresetPattern_MatteFill_Button;
        
        #line default
        #line hidden
        
        
        #line 2725 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas _PresetPattern_Controls;
        
        #line default
        #line hidden
        
        
        #line 2740 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control HPosition_Knob;
        
        #line default
        #line hidden
        
        
        #line 2755 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control VPosition_Knob;
        
        #line default
        #line hidden
        
        
        #line 2770 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _PresetPattern_Opacity;
        
        #line default
        #line hidden
        
        
        #line 2785 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _PresetPattern_Size;
        
        #line default
        #line hidden
        
        
        #line 2800 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Knob_Control _PresetPattern_Softness;
        
        #line default
        #line hidden
        
        
        #line 2830 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control Positioner_Panel;
        
        #line default
        #line hidden
        
        
        #line 2848 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas Positioner_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2876 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Toggle_Button PositionerOff_Button;
        
        #line default
        #line hidden
        
        
        #line 2892 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Toggle_Button PositionerNormal_Button;
        
        #line default
        #line hidden
        
        
        #line 2908 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Toggle_Button PositionerAuto_Button;
        
        #line default
        #line hidden
        
        
        #line 2922 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control Softness_Panel;
        
        #line default
        #line hidden
        
        
        #line 2935 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Canvas Softness_Canvas;
        
        #line default
        #line hidden
        
        
        #line 2951 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal MMS_Master.CustomControls.MMS_Check_Box SoftnessEnable_Button;
        
        #line default
        #line hidden
        
        
        #line 2962 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Panel_Control.Panel_Control Pattern_Patch;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/K-Frame_Menu;component/pages/keyer/keyer_mode.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.UserControl = ((MMS_Master.Pages.Keyer_Mode)(target));
            return;
            case 2:
            this.LayoutRoot = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this._Keyer_SelectStatusMode_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 4:
            this.ME_TabItem = ((System.Windows.Controls.TabItem)(target));
            return;
            case 5:
            this._Keyers_Status_Canvas = ((MMS_Master.Pages.Keyers_Status_Panel_UserControl)(target));
            return;
            case 6:
            this.Keyer_Mode_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 7:
            this._Keyer_Mode_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 8:
            this._FixLinear_Mode_Button = ((MMS_Master.CustomControls.MMS_Toggle_Button)(target));
            return;
            case 9:
            this._AdjLinear_Mode_Button = ((MMS_Master.CustomControls.MMS_Toggle_Button)(target));
            return;
            case 10:
            this._LumaKey_Mode_Button = ((MMS_Master.CustomControls.MMS_Toggle_Button)(target));
            return;
            case 11:
            this._ChromaKey_Mode_Button = ((MMS_Master.CustomControls.MMS_Toggle_Button)(target));
            return;
            case 12:
            this._PresetPattern_Mode_Button = ((MMS_Master.CustomControls.MMS_Toggle_Button)(target));
            return;
            case 13:
            this._SourceMemory_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 14:
            this._SourceMemory_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 15:
            this._SourceMemory_Enable_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 16:
            this._Keyer_Multi_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 17:
            this._Keyer_Multi_Panel1 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 18:
            this._KeyerMultiCheck_Button = ((MMS_Master.CustomControls.MMS_Check_Box_Simple)(target));
            return;
            case 19:
            this._ShowKey_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 20:
            this._PushToPreview_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 21:
            this._FixLinear_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 22:
            this._FixLinear_MatteFill_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 23:
            this._FixLinear_MatteFill_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 24:
            this._FixLinear_MatteFill_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 25:
            this._FixLinear_SuperAdditive = ((Panel_Control.Panel_Control)(target));
            return;
            case 26:
            this._FixLinear_ShapeSetup_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 27:
            this._FixLinear_ShapeSetup_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 28:
            this._FixLinear_VideoKey_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 29:
            this._FixLinear_Shaping_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 30:
            this._FixLinear_InvertKey_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 31:
            this._FixLinear_AutoSetup_Button = ((MMS_Master.CustomControls.MMS_Button)(target));
            return;
            case 32:
            this._FixLinear_Controls_Canvas = ((System.Windows.Controls.Canvas)(target));
            
            #line 939 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            this._FixLinear_Controls_Canvas.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnCanvasVisibleChanged);
            
            #line default
            #line hidden
            return;
            case 33:
            this._FixLinear_Opacity_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 34:
            this._FixLinear_Size_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 35:
            this._FixLinear_Position_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 36:
            this._AdjLinear_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 37:
            this._AdjLinear_MatteFill_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 38:
            this._AdjLinear_MatteFill_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 39:
            this._AdjLinear_MatteFill_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 40:
            this._AdjLinear_SuperAdditive = ((Panel_Control.Panel_Control)(target));
            return;
            case 41:
            this._AdjLinear_ShapeSetup_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 42:
            this._AdjLinear_ShapeSetup_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 43:
            this._AdjLinear_VideoKey_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 44:
            this._AdjLinear_Shaping_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 45:
            this._AdjLinear_InvertKey_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 46:
            this._AdjLinear_AutoSetup_Button = ((MMS_Master.CustomControls.MMS_Button)(target));
            return;
            case 47:
            this._AdjLinear_Controls_Canvas = ((System.Windows.Controls.Canvas)(target));
            
            #line 1187 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            this._AdjLinear_Controls_Canvas.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnCanvasVisibleChanged);
            
            #line default
            #line hidden
            return;
            case 48:
            this._AdjLinear_Clip_Hi_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 49:
            this._AdjLinear_Clip_Lo_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 50:
            this._AdjLinear_Opacity_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 51:
            this._AdjLinear_Size_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 52:
            this._AdjLinear_Position_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 53:
            this._LumaKey_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 54:
            this._LumaKey_MatteFill_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 55:
            this._LumaKey_MatteFill_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 56:
            this._LumaKey_MatteFill_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 57:
            this._LumaKey_SuperAdditive = ((Panel_Control.Panel_Control)(target));
            return;
            case 58:
            this._LumaKey_ShapeSetup_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 59:
            this._LumaKey_ShapeSetup_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 60:
            this._LumaKey_VideoKey_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 61:
            this._LumaKey_Shaping_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 62:
            this._LumaKey_InvertKey_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 63:
            this._LumaKey_AutoSetup_Button = ((MMS_Master.CustomControls.MMS_Button)(target));
            return;
            case 64:
            this._LumaKey_Controls_Canvas = ((System.Windows.Controls.Canvas)(target));
            
            #line 1447 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            this._LumaKey_Controls_Canvas.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnCanvasVisibleChanged);
            
            #line default
            #line hidden
            return;
            case 65:
            this._LumaKey_Clip_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 66:
            this._LumaKey_Gain_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 67:
            this._LumaKey_Opacity_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 68:
            this._LumaKey_Size_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 69:
            this._LumaKey_Position_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 70:
            this._ChromaKey_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 71:
            this._ChromaKeyOps_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 72:
            this._ChromaKeyOps_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 73:
            this.textBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 74:
            this._ChromaKey_Primary_Suppress_Params = ((Parameter_Group.Parameter_Group)(target));
            return;
            case 75:
            this._ChromaKey_Key_Controls_Params = ((Parameter_Group.Parameter_Group)(target));
            return;
            case 76:
            this._ChromaKey_Secondary_Suppress_Params = ((Parameter_Group.Parameter_Group)(target));
            return;
            case 77:
            this._ChromaKey_Extra_Controls_Params = ((Parameter_Group.Parameter_Group)(target));
            return;
            case 78:
            this._ChromaKey_Output_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 79:
            this._ChromaKey_Output_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 80:
            this._ChromaKey_FGOnly_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 81:
            this._ChromaKey_BGOnly_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 82:
            this._ChromaKey_MatteFill_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 83:
            this._ChromaKey_MatteFill_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 84:
            this._ChromaKey_MatteFill_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 85:
            this._ChromaKey_ShapeSetup_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 86:
            this._ChromaKey_ShapeSetup_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 87:
            this._ChromaKey_VideoKey_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 88:
            this._ChromaKey_Shaping_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 89:
            this._ChromaKey_InvertKey_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 90:
            this._ChromaKey_AutoSetup_Button = ((MMS_Master.CustomControls.MMS_Button)(target));
            return;
            case 91:
            this._ChromaKey_PrimarySuppressControls_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 92:
            this._ChromaKey_FlareEnable_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 93:
            this._ChromaKey_FlareEnable_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 94:
            this._ChromaKey_FlareEnable_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 95:
            this._ChromaKey_PrimarySuppressControls_CanvasKnob = ((System.Windows.Controls.Canvas)(target));
            
            #line 1950 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            this._ChromaKey_PrimarySuppressControls_CanvasKnob.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnCanvasVisibleChanged);
            
            #line default
            #line hidden
            return;
            case 96:
            this._ChromaKey_Primary_Hue_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 97:
            this._ChromaKey_Primary_Selectivity_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 98:
            this._ChromaKey_Primary_LumaSuppress_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 99:
            this._ChromaKey_Primary_ChromaSuppress_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 100:
            this._ChromaKey_FlareSuppress_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 101:
            this._ChromaKey_KeyControls_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 102:
            this.CK_Enables_NotNeeded = ((Panel_Control.Panel_Control)(target));
            return;
            case 103:
            this.Not_Needed = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 104:
            this._ChromaKey_KeyControls_CanvasKnob = ((System.Windows.Controls.Canvas)(target));
            
            #line 2070 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            this._ChromaKey_KeyControls_CanvasKnob.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnCanvasVisibleChanged);
            
            #line default
            #line hidden
            return;
            case 105:
            this._ChromaKey_Clip_Hi_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 106:
            this._ChromaKey_Clip_Lo_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 107:
            this._ChromaKey_Opacity_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 108:
            this._ChromaKey_Size_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 109:
            this._ChromaKey_Position_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 110:
            this._ChromaKey_SecondarySuppressControls_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 111:
            this._ChromaKey_SecondarySuppress_Enable_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 112:
            this._ChromaKey_SecondarySuppress_Enable_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 113:
            this._ChromaKey_SecondarySuppress_Enable_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 114:
            this._ChromaKey_SecondarySuppressControls_CanvasKnob = ((System.Windows.Controls.Canvas)(target));
            
            #line 2248 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            this._ChromaKey_SecondarySuppressControls_CanvasKnob.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnCanvasVisibleChanged);
            
            #line default
            #line hidden
            return;
            case 115:
            this._ChromaKey_SecondarySuppress_Hue_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 116:
            this._ChromaKey_SecondarySuppress_Selectivity_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 117:
            this._ChromaKey_SecondarySuppress_LumaSuppress_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 118:
            this._ChromaKey_SecondarySuppress_ChromaSuppress_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 119:
            this._ChromaKey_SecondarySuppress_SuppressAngle_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 120:
            this._ChromaKey_ExtraControls_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 121:
            this._ChromaKey_Coring_Enable_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 122:
            this._ChromaKey_Coring_Enable_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 123:
            this._ChromaKey_Coring_Enable_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 124:
            this._ChromaKey_Fringe_Enable_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 125:
            this._ChromaKey_Fringe_Enable_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 126:
            this._ChromaKey_Fringe_Enable_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 127:
            this._ChromaKey_Shadow_Enable_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 128:
            this._ChromaKey_Shadow_Enable_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 129:
            this._ChromaKey_Shadow_Enable_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 130:
            this._ChromaKey_ExtraControls_CanvasKnob = ((System.Windows.Controls.Canvas)(target));
            
            #line 2533 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            this._ChromaKey_ExtraControls_CanvasKnob.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnCanvasVisibleChanged);
            
            #line default
            #line hidden
            return;
            case 131:
            this._ChromaKey_Coring_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 132:
            this._ChromaKey_Fringe_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 133:
            this._ChromaKey_ShadowClip_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 134:
            this._ChromaKey_ShadowGain_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 135:
            this._ChromaKey_ShadowDensity_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 136:
            this._ChromaKey_AutoSetup_Canvas = ((System.Windows.Controls.Canvas)(target));
            
            #line 2553 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            this._ChromaKey_AutoSetup_Canvas.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnCanvasVisibleChanged);
            
            #line default
            #line hidden
            return;
            case 137:
            this._ChromaKey_AutoSetup_HPos_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 138:
            this._ChromaKey_AutoSetup_VPos_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 139:
            this._ChromaKey_AutoSetup_ZSize_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 140:
            this._ChromaKey_AutoSetup_Knob4 = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 141:
            this._ChromaKey_AutoSetup_Knob5 = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 142:
            this._ChromaKey_AutoSetup_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 143:
            this._ChromaKey_AutoSetup_Panel1 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 144:
            this._ChromaKey_AutoSetupTake_Button = ((MMS_Master.CustomControls.MMS_Button)(target));
            return;
            case 145:
            this._ChromaKey_AutoSetupCancel_Button = ((MMS_Master.CustomControls.MMS_Button)(target));
            return;
            case 146:
            this.AutoSetup_Instructions = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 147:
            this._PresetPattern_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 148:
            this._PresetPattern_MatteFill_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 149:
            this._PresetPattern_MatteFill_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 150:
            this._PresetPattern_MatteFill_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 151:
            this._PresetPattern_Controls = ((System.Windows.Controls.Canvas)(target));
            
            #line 2732 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            this._PresetPattern_Controls.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnCanvasVisibleChanged);
            
            #line default
            #line hidden
            return;
            case 152:
            this.HPosition_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 153:
            this.VPosition_Knob = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 154:
            this._PresetPattern_Opacity = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 155:
            this._PresetPattern_Size = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 156:
            this._PresetPattern_Softness = ((MMS_Master.CustomControls.MMS_Knob_Control)(target));
            return;
            case 157:
            this.Positioner_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 158:
            this.Positioner_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 159:
            this.PositionerOff_Button = ((MMS_Master.CustomControls.MMS_Toggle_Button)(target));
            return;
            case 160:
            this.PositionerNormal_Button = ((MMS_Master.CustomControls.MMS_Toggle_Button)(target));
            return;
            case 161:
            this.PositionerAuto_Button = ((MMS_Master.CustomControls.MMS_Toggle_Button)(target));
            return;
            case 162:
            this.Softness_Panel = ((Panel_Control.Panel_Control)(target));
            return;
            case 163:
            this.Softness_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 164:
            this.SoftnessEnable_Button = ((MMS_Master.CustomControls.MMS_Check_Box)(target));
            return;
            case 165:
            this.Pattern_Patch = ((Panel_Control.Panel_Control)(target));
            return;
            case 166:
            
            #line 2881 "..\..\..\Pages\Keyer\Keyer_Mode.xaml"
            ((System.Windows.Shapes.Rectangle)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnWipeRedirectClick);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
