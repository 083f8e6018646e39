/*
 * Builds, entirely in code, a two-level menu of radio-button entries for a WPF UserControl, and
 * keeps a field reference to every element it creates. InitializeComponent sets a root Grid as
 * Content and nests a Main_Nav Grid with two auto-width columns inside it. Into Main_Nav it adds,
 * in this order, a main column of fifteen entries, fifteen sub-columns and fifteen bracket Grids.
 * AddNavButton builds each entry as a Grid holding one RadioButton and two read-only TextBoxes,
 * and hands the inner elements back through out parameters, so the fields and the visual tree
 * share the same instances. Every radio button's PreviewMouseDown goes to OnPreviewMouseDown, and
 * each field stays null until InitializeComponent assigns it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace MMS_Main_Nav_Temp
{
	/// <summary>
	/// Interaction logic for MMS_Main_Nav.xaml
	/// </summary>
	public partial class MMS_Main_Nav : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Points at this control itself and is set at the start of InitializeComponent, so it is
		/// only non-null once construction has run.
		/// </summary>
		internal MMS_Main_Nav UserControl;
		/// <summary>
		/// Root Grid set as the control's Content. Its only child is MMS_Main_Nav_Locator.
		/// </summary>
		internal Grid LayoutRoot;
		/// <summary>
		/// Sits inside LayoutRoot and has Main_Nav as its only child.
		/// </summary>
		internal Grid MMS_Main_Nav_Locator;
		/// <summary>
		/// Direct parent of the main column, the fifteen sub-columns and the fifteen brackets, in
		/// that child order. It defines two auto-width columns, and only the sub-columns are moved
		/// into the second one.
		/// </summary>
		internal Grid Main_Nav;
		/// <summary>
		/// The main column. Its fifteen entries stack top to bottom in call order, with Button_01
		/// (User_Setups) first.
		/// </summary>
		internal StackPanel Main_Level_Nav;

		/// <summary>
		/// The fifteen main-level buttons. Each Grid holds the radio button and the two text boxes
		/// declared on the next lines, at the same position.
		/// </summary>
		internal Grid Button_01, Button_02, Button_03, Button_04, Button_05, Button_06, Button_07, Button_08,
			Button_09, Button_10, Button_11, Button_12, Button_13, Button_14, Button_15;
		/// <summary>
		/// Main-level radio buttons, one per category. They are paired by position with
		/// Button_01..Button_15 and Second_Level_01..Second_Level_15.
		/// </summary>
		internal RadioButton User_Setups, File_Ops, Style_Center, E_MEM_Timeline, Macros, Source_Ops, ME, Keyer,
			iDPM, Wipes, Copy_Swap, Devices, Image_Store, Router, Eng_Setup;
		/// <summary>
		/// Each main button owns a label and a "_Copy" label. AddNavButton puts the button's name in
		/// the first and leaves the copy empty.
		/// </summary>
		internal TextBox textBox, textBox_Copy, textBox1, textBox1_Copy, textBox2, textBox2_Copy, textBox3, textBox3_Copy,
			textBox4, textBox4_Copy, textBox5, textBox5_Copy, textBox6, textBox6_Copy, textBox7, textBox7_Copy,
			textBox8, textBox8_Copy, textBox9, textBox9_Copy, textBox10, textBox10_Copy, textBox11, textBox11_Copy,
			textBox12, textBox12_Copy, textBox13, textBox13_Copy, textBox14, textBox14_Copy;

		/// <summary>
		/// One column of sub-page buttons per category. Every column is added to Main_Nav, not
		/// nested under its main button.
		/// </summary>
		internal StackPanel Second_Level_01, Second_Level_02, Second_Level_03, Second_Level_04, Second_Level_05,
			Second_Level_06, Second_Level_07, Second_Level_08, Second_Level_09, Second_Level_10,
			Second_Level_11, Second_Level_12, Second_Level_13, Second_Level_14, Second_Level_15;

		/// <summary>
		/// Entry Grids of Second_Level_01. Every sub-level block below repeats this Grid,
		/// RadioButton and TextBox triple, and the NN in Button_NN_xx matches the column
		/// Second_Level_NN it is added to.
		/// </summary>
		internal Grid Button_01_01, Button_01_02, Button_01_03, Button_01_04, Button_01_05, Button_01_06, Button_01_07, Button_01_08,
			Button_01_09, Button_01_10, Button_01_11, Button_01_12, Button_01_13, Button_01_14, Button_01_15;
		/// <summary>
		/// Only the first two have descriptive names. The generic radioButtonNN entries get an
		/// empty label from AddNavButton.
		/// </summary>
		internal RadioButton User_Setups_Panel_Prefs, User_Setups_Suite_Prefs, radioButton17, radioButton18, radioButton19,
			radioButton20, radioButton21, radioButton22, radioButton23, radioButton24, radioButton25, radioButton26,
			radioButton27, radioButton28, radioButton29;
		/// <summary>
		/// Label pairs for this column, in the same order as its radio buttons: textBox15 belongs
		/// to User_Setups_Panel_Prefs, textBox16 to User_Setups_Suite_Prefs, and so on.
		/// </summary>
		internal TextBox textBox15, textBox15_Copy, textBox16, textBox16_Copy, textBox17, textBox17_Copy, textBox18, textBox18_Copy,
			textBox19, textBox19_Copy, textBox20, textBox20_Copy, textBox21, textBox21_Copy, textBox22, textBox22_Copy,
			textBox23, textBox23_Copy, textBox24, textBox24_Copy, textBox25, textBox25_Copy, textBox26, textBox26_Copy,
			textBox27, textBox27_Copy, textBox28, textBox28_Copy, textBox29, textBox29_Copy;

		/// <summary>
		/// There is no Button_02_12, so the numbers jump from _11 to _13. Place in the column
		/// follows call order, which makes Button_02_13 the twelfth entry and Button_02_16 the
		/// fifteenth.
		/// </summary>
		internal Grid Button_02_01, Button_02_02, Button_02_03, Button_02_04, Button_02_05, Button_02_06, Button_02_07, Button_02_08,
			Button_02_09, Button_02_10, Button_02_11, Button_02_13, Button_02_14, Button_02_15, Button_02_16;
		/// <summary>
		/// Thirteen named entries followed by two generic ones, radioButton43 and radioButton44,
		/// whose labels stay empty.
		/// </summary>
		internal RadioButton File_Ops_Show_Files, File_Ops_All_Files, File_Ops_User_Setups, File_Ops_Panel_MEM,
			File_Ops_Source_Table, File_Ops_EMEM, File_Ops_Macros, File_Ops_Source_Rules, File_Ops_Cues, File_Ops_eDPM,
			File_Ops_Router_MEM, File_Ops_Cube, File_Ops_Eng_Setup, radioButton43, radioButton44;
		/// <summary>
		/// textBoxCube and textBoxCube_Copy break the textBoxNN sequence between textBox40 and
		/// textBox42. They are the label pair of File_Ops_Cube.
		/// </summary>
		internal TextBox textBox30, textBox30_Copy, textBox31, textBox31_Copy, textBox32, textBox32_Copy, textBox33, textBox33_Copy,
			textBox34, textBox34_Copy, textBox35, textBox35_Copy, textBox36, textBox36_Copy, textBox37, textBox37_Copy,
			textBox38, textBox38_Copy, textBox39, textBox39_Copy, textBox40, textBox40_Copy, textBoxCube, textBoxCube_Copy,
			textBox42, textBox42_Copy, textBox43, textBox43_Copy, textBox44, textBox44_Copy;

		internal Grid Button_03_01, Button_03_02, Button_03_03, Button_03_04, Button_03_05, Button_03_06, Button_03_07, Button_03_08,
			Button_03_09, Button_03_10, Button_03_11, Button_03_12, Button_03_13, Button_03_14, Button_03_15;
		/// <summary>
		/// Every radio button in Style_Center's column has a generic radioButtonNN name, so all
		/// fifteen of its labels start empty.
		/// </summary>
		internal RadioButton radioButton45, radioButton46, radioButton47, radioButton48, radioButton49, radioButton50,
			radioButton51, radioButton52, radioButton53, radioButton54, radioButton55, radioButton56, radioButton57,
			radioButton58, radioButton59;
		internal TextBox textBox45, textBox45_Copy, textBox46, textBox46_Copy, textBox47, textBox47_Copy, textBox48, textBox48_Copy,
			textBox49, textBox49_Copy, textBox50, textBox50_Copy, textBox51, textBox51_Copy, textBox52, textBox52_Copy,
			textBox53, textBox53_Copy, textBox54, textBox54_Copy, textBox55, textBox55_Copy, textBox56, textBox56_Copy,
			textBox57, textBox57_Copy, textBox58, textBox58_Copy, textBox59, textBox59_Copy;

		internal Grid Button_04_01, Button_04_02, Button_04_03, Button_04_04, Button_04_05, Button_04_06, Button_04_07, Button_04_08,
			Button_04_09, Button_04_10, Button_04_11, Button_04_12, Button_04_13, Button_04_14, Button_04_15;
		/// <summary>
		/// Only the first six are named. radioButton66 to radioButton74 show empty labels.
		/// </summary>
		internal RadioButton E_MEM_Timeline_Source_Holds, E_MEM_Timeline_Recall_Run, E_MEM_Timeline_Timeline_Edit,
			E_MEM_Timeline_Timeline_View, E_MEM_Timeline_Path, E_MEM_Timeline_Register_Ops, radioButton66, radioButton67,
			radioButton68, radioButton69, radioButton70, radioButton71, radioButton72, radioButton73, radioButton74;
		internal TextBox textBox60, textBox60_Copy, textBox61, textBox61_Copy, textBox62, textBox62_Copy, textBox63, textBox63_Copy,
			textBox64, textBox64_Copy, textBox65, textBox65_Copy, textBox66, textBox66_Copy, textBox67, textBox67_Copy,
			textBox68, textBox68_Copy, textBox69, textBox69_Copy, textBox70, textBox70_Copy, textBox71, textBox71_Copy,
			textBox72, textBox72_Copy, textBox73, textBox73_Copy, textBox74, textBox74_Copy;

		internal Grid Button_05_01, Button_05_02, Button_05_03, Button_05_04, Button_05_05, Button_05_06, Button_05_07, Button_05_08,
			Button_05_09, Button_05_10, Button_05_11, Button_05_12, Button_05_13, Button_05_14, Button_05_15;
		/// <summary>
		/// Five named entries, then ten generic ones with empty labels.
		/// </summary>
		internal RadioButton Macros_Catalog, Macros_Copy_Swap, Macros_Attach, Macros_Run, Macros_Editor, radioButton80,
			radioButton81, radioButton82, radioButton83, radioButton84, radioButton85, radioButton86, radioButton87,
			radioButton88, radioButton89;
		internal TextBox textBox75, textBox75_Copy, textBox76, textBox76_Copy, textBox77, textBox77_Copy, textBox78, textBox78_Copy,
			textBox79, textBox79_Copy, textBox80, textBox80_Copy, textBox81, textBox81_Copy, textBox82, textBox82_Copy,
			textBox83, textBox83_Copy, textBox84, textBox84_Copy, textBox85, textBox85_Copy, textBox86, textBox86_Copy,
			textBox87, textBox87_Copy, textBox88, textBox88_Copy, textBox89, textBox89_Copy;

		internal Grid Button_06_01, Button_06_02, Button_06_03, Button_06_04, Button_06_05, Button_06_06, Button_06_07, Button_06_08,
			Button_06_09, Button_06_10, Button_06_11, Button_06_12, Button_06_13, Button_06_14, Button_06_15;
		/// <summary>
		/// Ten named entries, then five generic ones.
		/// </summary>
		internal RadioButton Source_Ops_MEs, Source_Ops_Aux_Buses, Source_Ops_Image_Store, Source_Ops_eDPM, Source_Ops_Bus_Links,
			Source_Ops_Set_Match_Def, Source_Ops_Source_Rules, Source_Ops_Camera, Source_Ops_Menu_2_Video,
			Source_Ops_In_Panel_Video, radioButton100, radioButton101, radioButton102, radioButton103, radioButton104;
		internal TextBox textBox90, textBox90_Copy, textBox91, textBox91_Copy, textBox92, textBox92_Copy, textBox93, textBox93_Copy,
			textBox94, textBox94_Copy, textBox95, textBox95_Copy, textBox96, textBox96_Copy, textBox97, textBox97_Copy,
			textBox98, textBox98_Copy, textBox99, textBox99_Copy, textBox100, textBox100_Copy, textBox101, textBox101_Copy,
			textBox102, textBox102_Copy, textBox103, textBox103_Copy, textBox104, textBox104_Copy;

		internal Grid Button_07_01, Button_07_02, Button_07_03, Button_07_04, Button_07_05, Button_07_06, Button_07_07, Button_07_08,
			Button_07_09, Button_07_10, Button_07_11, Button_07_12, Button_07_13, Button_07_14, Button_07_15;
		/// <summary>
		/// Eight named entries, then seven generic ones.
		/// </summary>
		internal RadioButton ME_Mode, ME_Video_Proc, ME_RGB_Color_Correct, ME_Transition, ME_User_Trans, ME_Offset_Trans,
			ME_Effects_Send, ME_Mattes, radioButton113, radioButton114, radioButton115, radioButton116, radioButton117,
			radioButton118, radioButton119;
		internal TextBox textBox105, textBox105_Copy, textBox106, textBox106_Copy, textBox107, textBox107_Copy, textBox108, textBox108_Copy,
			textBox109, textBox109_Copy, textBox110, textBox110_Copy, textBox111, textBox111_Copy, textBox112, textBox112_Copy,
			textBox113, textBox113_Copy, textBox114, textBox114_Copy, textBox115, textBox115_Copy, textBox116, textBox116_Copy,
			textBox117, textBox117_Copy, textBox118, textBox118_Copy, textBox119, textBox119_Copy;

		internal Grid Button_08_01, Button_08_02, Button_08_03, Button_08_04, Button_08_05, Button_08_06, Button_08_07, Button_08_08,
			Button_08_09, Button_08_10, Button_08_11, Button_08_12, Button_08_13, Button_08_14, Button_08_15;
		/// <summary>
		/// Six named entries, then nine generic ones.
		/// </summary>
		internal RadioButton Keyer_Mode, Keyer_Borderline, Keyer_Key_Store, Keyer_Priority, Keyer_Mask, Keyer_Mattes,
			radioButton126, radioButton127, radioButton128, radioButton129, radioButton130, radioButton131,
			radioButton132, radioButton133, radioButton134;
		internal TextBox textBox120, textBox120_Copy, textBox121, textBox121_Copy, textBox122, textBox122_Copy, textBox123, textBox123_Copy,
			textBox124, textBox124_Copy, textBox125, textBox125_Copy, textBox126, textBox126_Copy, textBox127, textBox127_Copy,
			textBox128, textBox128_Copy, textBox129, textBox129_Copy, textBox130, textBox130_Copy, textBox131, textBox131_Copy,
			textBox132, textBox132_Copy, textBox133, textBox133_Copy, textBox134, textBox134_Copy;

		internal Grid Button_09_01, Button_09_02, Button_09_03, Button_09_04, Button_09_05, Button_09_06, Button_09_07, Button_09_08,
			Button_09_09, Button_09_10, Button_09_11, Button_09_12, Button_09_13, Button_09_14, Button_09_15;
		/// <summary>
		/// Ten named entries, then five generic ones.
		/// </summary>
		internal RadioButton iDPM_Transform, iDPM_CornerPinning, iDPM_Border, iDPM_Borderline, iDPM_File_Look, iDPM_Kurl,
			iDPM_Splits_Mirrors, iDPM_Defocus, iDPM_Lighting, iDPM_Output_Recursive, radioButton145, radioButton146,
			radioButton147, radioButton148, radioButton149;
		internal TextBox textBox135, textBox135_Copy, textBox136, textBox136_Copy, textBox137, textBox137_Copy, textBox138, textBox138_Copy,
			textBox139, textBox139_Copy, textBox140, textBox140_Copy, textBox141, textBox141_Copy, textBox142, textBox142_Copy,
			textBox143, textBox143_Copy, textBox144, textBox144_Copy, textBox145, textBox145_Copy, textBox146, textBox146_Copy,
			textBox147, textBox147_Copy, textBox148, textBox148_Copy, textBox149, textBox149_Copy;

		internal Grid Button_10_01, Button_10_02, Button_10_03, Button_10_04, Button_10_05, Button_10_06, Button_10_07, Button_10_08,
			Button_10_09, Button_10_10, Button_10_11, Button_10_12, Button_10_13, Button_10_14, Button_10_15;
		/// <summary>
		/// Only Wipes_Patterns and Wipes_Mattes get label text. The other thirteen are generic and
		/// start blank.
		/// </summary>
		internal RadioButton Wipes_Patterns, Wipes_Mattes, radioButton152, radioButton153, radioButton154, radioButton155,
			radioButton156, radioButton157, radioButton158, radioButton159, radioButton160, radioButton161,
			radioButton162, radioButton163, radioButton164;
		internal TextBox textBox150, textBox150_Copy, textBox151, textBox151_Copy, textBox152, textBox152_Copy, textBox153, textBox153_Copy,
			textBox154, textBox154_Copy, textBox155, textBox155_Copy, textBox156, textBox156_Copy, textBox157, textBox157_Copy,
			textBox158, textBox158_Copy, textBox159, textBox159_Copy, textBox160, textBox160_Copy, textBox161, textBox161_Copy,
			textBox162, textBox162_Copy, textBox163, textBox163_Copy, textBox164, textBox164_Copy;

		internal Grid Button_11_01, Button_11_02, Button_11_03, Button_11_04, Button_11_05, Button_11_06, Button_11_07, Button_11_08,
			Button_11_09, Button_11_10, Button_11_11, Button_11_12, Button_11_13, Button_11_14, Button_11_15;
		/// <summary>
		/// Eight named entries, then seven generic ones.
		/// </summary>
		internal RadioButton Copy_Swap_ME, Copy_Swap_Wipes, Copy_Swap_Mattes, Copy_Swap_Keyer, Copy_Swap_Buses, Copy_Swap_Macro,
			Copy_Swap_Timeline, Copy_Swap_eDPM, radioButton173, radioButton174, radioButton175, radioButton176,
			radioButton177, radioButton178, radioButton179;
		internal TextBox textBox165, textBox165_Copy, textBox166, textBox166_Copy, textBox167, textBox167_Copy, textBox168, textBox168_Copy,
			textBox169, textBox169_Copy, textBox170, textBox170_Copy, textBox171, textBox171_Copy, textBox172, textBox172_Copy,
			textBox173, textBox173_Copy, textBox174, textBox174_Copy, textBox175, textBox175_Copy, textBox176, textBox176_Copy,
			textBox177, textBox177_Copy, textBox178, textBox178_Copy, textBox179, textBox179_Copy;

		/// <summary>
		/// Sixteen Grids, one more than any other column, because Second_Level_12 gets sixteen
		/// AddNavButton calls.
		/// </summary>
		internal Grid Button_12_01, Button_12_02, Button_12_03, Button_12_04, Button_12_05, Button_12_06, Button_12_07, Button_12_08,
			Button_12_09, Button_12_10, Button_12_11, Button_12_12, Button_12_13, Button_12_14, Button_12_15, Button_12_16;
		/// <summary>
		/// Twelve named entries, then four generic ones. DevicesGFX and DevicesUserProtocol contain
		/// no underscore, so their labels show the names unchanged.
		/// </summary>
		internal RadioButton Devices_Enables, Devices_Timeline_Events, Devices_Control, Devices_Event_List, Devices_Gangs,
			DevicesGFX, DevicesUserProtocol, Devices_PBUS, Devices_GPI_Outputs, Devices_PBusGPIEnablesTab,
			Devices_PBUS_Enables, Devices_Command_Triggers, radioButton191, radioButton192, radioButton193, radioButton194;
		/// <summary>
		/// tbButton_12_06 and tbButton_12_06_2 break the textBoxNN pattern. They are the label pair
		/// of Button_12_06 (DevicesGFX), so textBox185 belongs to the seventh entry.
		/// </summary>
		internal TextBox textBox180, textBox180_Copy, textBox181, textBox181_Copy, textBox182, textBox182_Copy, textBox183, textBox183_Copy,
			textBox184, textBox184_Copy, tbButton_12_06, tbButton_12_06_2, textBox185, textBox185_Copy, textBox186, textBox186_Copy,
			textBox187, textBox187_Copy, textBox188, textBox188_Copy, textBox189, textBox189_Copy, textBox190, textBox190_Copy,
			textBox191, textBox191_Copy, textBox192, textBox192_Copy, textBox193, textBox193_Copy, textBox194, textBox194_Copy;

		internal Grid Button_13_01, Button_13_02, Button_13_03, Button_13_04, Button_13_05, Button_13_06, Button_13_07, Button_13_08,
			Button_13_09, Button_13_10, Button_13_11, Button_13_12, Button_13_13, Button_13_14, Button_13_15;
		/// <summary>
		/// Four named entries, then eleven generic ones.
		/// </summary>
		internal RadioButton Image_Store_Images, Image_Store_Playback, Image_Store_Library, Image_Store_Backup, radioButton199,
			radioButton200, radioButton201, radioButton202, radioButton203, radioButton204, radioButton205,
			radioButton206, radioButton207, radioButton208, radioButton209;
		internal TextBox textBox195, textBox195_Copy, textBox196, textBox196_Copy, textBox197, textBox197_Copy, textBox198, textBox198_Copy,
			textBox199, textBox199_Copy, textBox200, textBox200_Copy, textBox201, textBox201_Copy, textBox202, textBox202_Copy,
			textBox203, textBox203_Copy, textBox204, textBox204_Copy, textBox205, textBox205_Copy, textBox206, textBox206_Copy,
			textBox207, textBox207_Copy, textBox208, textBox208_Copy, textBox209, textBox209_Copy;

		internal Grid Button_14_01, Button_14_02, Button_14_03, Button_14_04, Button_14_05, Button_14_06, Button_14_07, Button_14_08,
			Button_14_09, Button_14_10, Button_14_11, Button_14_12, Button_14_13, Button_14_14, Button_14_15;
		/// <summary>
		/// Four named entries, then eleven generic ones.
		/// </summary>
		internal RadioButton Router_Control, Router_R_MEM, Router_Jupiter_BasicXY, Router_Jupiter_MultiLevelXY, radioButton214,
			radioButton215, radioButton216, radioButton217, radioButton218, radioButton219, radioButton220,
			radioButton221, radioButton222, radioButton223, radioButton224;
		internal TextBox textBox210, textBox210_Copy, textBox211, textBox211_Copy, textBox212, textBox212_Copy, textBox213, textBox213_Copy,
			textBox214, textBox214_Copy, textBox215, textBox215_Copy, textBox216, textBox216_Copy, textBox217, textBox217_Copy,
			textBox218, textBox218_Copy, textBox219, textBox219_Copy, textBox220, textBox220_Copy, textBox221, textBox221_Copy,
			textBox222, textBox222_Copy, textBox223, textBox223_Copy, textBox224, textBox224_Copy;

		/// <summary>
		/// Button_15_15 is declared eighth and also created eighth. It therefore sits between
		/// Button_15_07 and Button_15_08 in the column, and Button_15_14 ends up last.
		/// </summary>
		internal Grid Button_15_01, Button_15_02, Button_15_03, Button_15_04, Button_15_05, Button_15_06, Button_15_07, Button_15_15,
			Button_15_08, Button_15_09, Button_15_10, Button_15_11, Button_15_12, Button_15_13, Button_15_14;
		/// <summary>
		/// Every Eng_Setup entry has a descriptive name, so all fifteen labels get text.
		/// </summary>
		internal RadioButton Eng_Setup_Eng_Logon, Eng_Setup_VideoIOConfig, Eng_Setup_Source_Definition, Eng_Setup_Outputs,
			Eng_Setup_Ports_Devices, Eng_Setup_Tally, Eng_Setup_Router, Eng_Setup_ClipStore_Config, Eng_Setup_Video_Settings,
			Eng_Setup_Node_Settings, Eng_Setup_Install_Options, Eng_Setup_Test_Patterns, Eng_Setup_Status,
			Eng_Setup_Save_Load, Eng_Setup_Acquire_Resources;
		/// <summary>
		/// textBox239 and textBox239_Copy are the label pair of Eng_Setup_ClipStore_Config
		/// (Button_15_15). Like that Grid, they follow call order rather than numeric order.
		/// </summary>
		internal TextBox textBox225, textBox225_Copy, textBox226, textBox226_Copy, textBox227, textBox227_Copy, textBox228, textBox228_Copy,
			textBox229, textBox229_Copy, textBox230, textBox230_Copy, textBox231, textBox231_Copy, textBox239, textBox239_Copy,
			textBox232, textBox232_Copy, textBox233, textBox233_Copy, textBox234, textBox234_Copy, textBox235, textBox235_Copy,
			textBox236, textBox236_Copy, textBox237, textBox237_Copy, textBox238, textBox238_Copy;

		/// <summary>
		/// One bracket marker per category. These Grids are added to Main_Nav after all the
		/// columns, so they come last among Main_Nav's children.
		/// </summary>
		internal Grid Bracket_01, Bracket_02, Bracket_03, Bracket_04, Bracket_05, Bracket_06, Bracket_07, Bracket_08,
			Bracket_09, Bracket_10, Bracket_11, Bracket_12, Bracket_13, Bracket_14, Bracket_15;
		/// <summary>
		/// The Border inside each bracket Grid. Its names do not follow one pattern, so refer to
		/// these fields directly rather than building a name from the index.
		/// </summary>
		internal Border bracket_01, bracket_2, bracket_3, bracket_4, bracket_5, bracket_6, bracket_7, bracket_8,
			bracket_9, bracket_10, bracket_11, bracket_12, bracket_13, bracket_14, bracket_15;

		/// <summary>
		/// Builds the whole tree in code. Children are added in call order, and each StackPanel
		/// lays them out in that order. So a button's place in its column comes from the position
		/// of its call, not from the number in its name; moving a call moves the button. Main_Nav
		/// is a Grid with no rows or columns defined, so all of its children (the main column, the
		/// fifteen sub-columns and the brackets) share one cell. Later-added children draw on top
		/// of earlier ones. Because this method is public and writes every field, calling it again
		/// replaces Content and all field references with a fresh tree.
		/// </summary>
		public void InitializeComponent()
		{
			this.UserControl = this;
			this.Name = "UserControl";

			LayoutRoot = new Grid();
			LayoutRoot.Name = "LayoutRoot";
			this.Content = LayoutRoot;

			MMS_Main_Nav_Locator = AddGrid(LayoutRoot, "MMS_Main_Nav_Locator");
			Main_Nav = AddGrid(MMS_Main_Nav_Locator, "Main_Nav");
			// The main buttons stand in the first column, the sub-page column shown beside them.
			Main_Nav.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			Main_Nav.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			// Main level
			Main_Level_Nav = AddStackPanel(Main_Nav, "Main_Level_Nav");
			Button_01 = AddNavButton(Main_Level_Nav, "Button_01", out User_Setups, "User_Setups", out textBox, "textBox", out textBox_Copy, "textBox_Copy");
			Button_02 = AddNavButton(Main_Level_Nav, "Button_02", out File_Ops, "File_Ops", out textBox1, "textBox1", out textBox1_Copy, "textBox1_Copy");
			Button_03 = AddNavButton(Main_Level_Nav, "Button_03", out Style_Center, "Style_Center", out textBox2, "textBox2", out textBox2_Copy, "textBox2_Copy");
			Button_04 = AddNavButton(Main_Level_Nav, "Button_04", out E_MEM_Timeline, "E_MEM_Timeline", out textBox3, "textBox3", out textBox3_Copy, "textBox3_Copy");
			Button_05 = AddNavButton(Main_Level_Nav, "Button_05", out Macros, "Macros", out textBox4, "textBox4", out textBox4_Copy, "textBox4_Copy");
			Button_06 = AddNavButton(Main_Level_Nav, "Button_06", out Source_Ops, "Source_Ops", out textBox5, "textBox5", out textBox5_Copy, "textBox5_Copy");
			Button_07 = AddNavButton(Main_Level_Nav, "Button_07", out ME, "ME", out textBox6, "textBox6", out textBox6_Copy, "textBox6_Copy");
			Button_08 = AddNavButton(Main_Level_Nav, "Button_08", out Keyer, "Keyer", out textBox7, "textBox7", out textBox7_Copy, "textBox7_Copy");
			Button_09 = AddNavButton(Main_Level_Nav, "Button_09", out iDPM, "iDPM", out textBox8, "textBox8", out textBox8_Copy, "textBox8_Copy");
			Button_10 = AddNavButton(Main_Level_Nav, "Button_10", out Wipes, "Wipes", out textBox9, "textBox9", out textBox9_Copy, "textBox9_Copy");
			Button_11 = AddNavButton(Main_Level_Nav, "Button_11", out Copy_Swap, "Copy_Swap", out textBox10, "textBox10", out textBox10_Copy, "textBox10_Copy");
			Button_12 = AddNavButton(Main_Level_Nav, "Button_12", out this.Devices, "Devices", out textBox11, "textBox11", out textBox11_Copy, "textBox11_Copy");
			Button_13 = AddNavButton(Main_Level_Nav, "Button_13", out Image_Store, "Image_Store", out textBox12, "textBox12", out textBox12_Copy, "textBox12_Copy");
			Button_14 = AddNavButton(Main_Level_Nav, "Button_14", out Router, "Router", out textBox13, "textBox13", out textBox13_Copy, "textBox13_Copy");
			Button_15 = AddNavButton(Main_Level_Nav, "Button_15", out Eng_Setup, "Eng_Setup", out textBox14, "textBox14", out textBox14_Copy, "textBox14_Copy");

			// User Setups
			Second_Level_01 = AddStackPanel(Main_Nav, "Second_Level_01");
			Button_01_01 = AddNavButton(Second_Level_01, "Button_01_01", out User_Setups_Panel_Prefs, "User_Setups_Panel_Prefs", out textBox15, "textBox15", out textBox15_Copy, "textBox15_Copy");
			Button_01_02 = AddNavButton(Second_Level_01, "Button_01_02", out User_Setups_Suite_Prefs, "User_Setups_Suite_Prefs", out textBox16, "textBox16", out textBox16_Copy, "textBox16_Copy");
			Button_01_03 = AddNavButton(Second_Level_01, "Button_01_03", out radioButton17, "radioButton17", out textBox17, "textBox17", out textBox17_Copy, "textBox17_Copy");
			Button_01_04 = AddNavButton(Second_Level_01, "Button_01_04", out radioButton18, "radioButton18", out textBox18, "textBox18", out textBox18_Copy, "textBox18_Copy");
			Button_01_05 = AddNavButton(Second_Level_01, "Button_01_05", out radioButton19, "radioButton19", out textBox19, "textBox19", out textBox19_Copy, "textBox19_Copy");
			Button_01_06 = AddNavButton(Second_Level_01, "Button_01_06", out radioButton20, "radioButton20", out textBox20, "textBox20", out textBox20_Copy, "textBox20_Copy");
			Button_01_07 = AddNavButton(Second_Level_01, "Button_01_07", out radioButton21, "radioButton21", out textBox21, "textBox21", out textBox21_Copy, "textBox21_Copy");
			Button_01_08 = AddNavButton(Second_Level_01, "Button_01_08", out radioButton22, "radioButton22", out textBox22, "textBox22", out textBox22_Copy, "textBox22_Copy");
			Button_01_09 = AddNavButton(Second_Level_01, "Button_01_09", out radioButton23, "radioButton23", out textBox23, "textBox23", out textBox23_Copy, "textBox23_Copy");
			Button_01_10 = AddNavButton(Second_Level_01, "Button_01_10", out radioButton24, "radioButton24", out textBox24, "textBox24", out textBox24_Copy, "textBox24_Copy");
			Button_01_11 = AddNavButton(Second_Level_01, "Button_01_11", out radioButton25, "radioButton25", out textBox25, "textBox25", out textBox25_Copy, "textBox25_Copy");
			Button_01_12 = AddNavButton(Second_Level_01, "Button_01_12", out radioButton26, "radioButton26", out textBox26, "textBox26", out textBox26_Copy, "textBox26_Copy");
			Button_01_13 = AddNavButton(Second_Level_01, "Button_01_13", out radioButton27, "radioButton27", out textBox27, "textBox27", out textBox27_Copy, "textBox27_Copy");
			Button_01_14 = AddNavButton(Second_Level_01, "Button_01_14", out radioButton28, "radioButton28", out textBox28, "textBox28", out textBox28_Copy, "textBox28_Copy");
			Button_01_15 = AddNavButton(Second_Level_01, "Button_01_15", out radioButton29, "radioButton29", out textBox29, "textBox29", out textBox29_Copy, "textBox29_Copy");

			// File Ops
			Second_Level_02 = AddStackPanel(Main_Nav, "Second_Level_02");
			Button_02_01 = AddNavButton(Second_Level_02, "Button_02_01", out File_Ops_Show_Files, "File_Ops_Show_Files", out textBox30, "textBox30", out textBox30_Copy, "textBox30_Copy");
			Button_02_02 = AddNavButton(Second_Level_02, "Button_02_02", out File_Ops_All_Files, "File_Ops_All_Files", out textBox31, "textBox31", out textBox31_Copy, "textBox31_Copy");
			Button_02_03 = AddNavButton(Second_Level_02, "Button_02_03", out File_Ops_User_Setups, "File_Ops_User_Setups", out textBox32, "textBox32", out textBox32_Copy, "textBox32_Copy");
			Button_02_04 = AddNavButton(Second_Level_02, "Button_02_04", out File_Ops_Panel_MEM, "File_Ops_Panel_MEM", out textBox33, "textBox33", out textBox33_Copy, "textBox33_Copy");
			Button_02_05 = AddNavButton(Second_Level_02, "Button_02_05", out File_Ops_Source_Table, "File_Ops_Source_Table", out textBox34, "textBox34", out textBox34_Copy, "textBox34_Copy");
			Button_02_06 = AddNavButton(Second_Level_02, "Button_02_06", out File_Ops_EMEM, "File_Ops_EMEM", out textBox35, "textBox35", out textBox35_Copy, "textBox35_Copy");
			Button_02_07 = AddNavButton(Second_Level_02, "Button_02_07", out File_Ops_Macros, "File_Ops_Macros", out textBox36, "textBox36", out textBox36_Copy, "textBox36_Copy");
			Button_02_08 = AddNavButton(Second_Level_02, "Button_02_08", out File_Ops_Source_Rules, "File_Ops_Source_Rules", out textBox37, "textBox37", out textBox37_Copy, "textBox37_Copy");
			Button_02_09 = AddNavButton(Second_Level_02, "Button_02_09", out File_Ops_Cues, "File_Ops_Cues", out textBox38, "textBox38", out textBox38_Copy, "textBox38_Copy");
			Button_02_10 = AddNavButton(Second_Level_02, "Button_02_10", out File_Ops_eDPM, "File_Ops_eDPM", out textBox39, "textBox39", out textBox39_Copy, "textBox39_Copy");
			Button_02_11 = AddNavButton(Second_Level_02, "Button_02_11", out File_Ops_Router_MEM, "File_Ops_Router_MEM", out textBox40, "textBox40", out textBox40_Copy, "textBox40_Copy");
			Button_02_13 = AddNavButton(Second_Level_02, "Button_02_13", out File_Ops_Cube, "File_Ops_Cube", out textBoxCube, "textBoxCube", out textBoxCube_Copy, "textBoxCube_Copy");
			Button_02_14 = AddNavButton(Second_Level_02, "Button_02_14", out File_Ops_Eng_Setup, "File_Ops_Eng_Setup", out textBox42, "textBox42", out textBox42_Copy, "textBox42_Copy");
			Button_02_15 = AddNavButton(Second_Level_02, "Button_02_15", out radioButton43, "radioButton43", out textBox43, "textBox43", out textBox43_Copy, "textBox43_Copy");
			Button_02_16 = AddNavButton(Second_Level_02, "Button_02_16", out radioButton44, "radioButton44", out textBox44, "textBox44", out textBox44_Copy, "textBox44_Copy");

			// Style Center
			Second_Level_03 = AddStackPanel(Main_Nav, "Second_Level_03");
			Button_03_01 = AddNavButton(Second_Level_03, "Button_03_01", out radioButton45, "radioButton45", out textBox45, "textBox45", out textBox45_Copy, "textBox45_Copy");
			Button_03_02 = AddNavButton(Second_Level_03, "Button_03_02", out radioButton46, "radioButton46", out textBox46, "textBox46", out textBox46_Copy, "textBox46_Copy");
			Button_03_03 = AddNavButton(Second_Level_03, "Button_03_03", out radioButton47, "radioButton47", out textBox47, "textBox47", out textBox47_Copy, "textBox47_Copy");
			Button_03_04 = AddNavButton(Second_Level_03, "Button_03_04", out radioButton48, "radioButton48", out textBox48, "textBox48", out textBox48_Copy, "textBox48_Copy");
			Button_03_05 = AddNavButton(Second_Level_03, "Button_03_05", out radioButton49, "radioButton49", out textBox49, "textBox49", out textBox49_Copy, "textBox49_Copy");
			Button_03_06 = AddNavButton(Second_Level_03, "Button_03_06", out radioButton50, "radioButton50", out textBox50, "textBox50", out textBox50_Copy, "textBox50_Copy");
			Button_03_07 = AddNavButton(Second_Level_03, "Button_03_07", out radioButton51, "radioButton51", out textBox51, "textBox51", out textBox51_Copy, "textBox51_Copy");
			Button_03_08 = AddNavButton(Second_Level_03, "Button_03_08", out radioButton52, "radioButton52", out textBox52, "textBox52", out textBox52_Copy, "textBox52_Copy");
			Button_03_09 = AddNavButton(Second_Level_03, "Button_03_09", out radioButton53, "radioButton53", out textBox53, "textBox53", out textBox53_Copy, "textBox53_Copy");
			Button_03_10 = AddNavButton(Second_Level_03, "Button_03_10", out radioButton54, "radioButton54", out textBox54, "textBox54", out textBox54_Copy, "textBox54_Copy");
			Button_03_11 = AddNavButton(Second_Level_03, "Button_03_11", out radioButton55, "radioButton55", out textBox55, "textBox55", out textBox55_Copy, "textBox55_Copy");
			Button_03_12 = AddNavButton(Second_Level_03, "Button_03_12", out radioButton56, "radioButton56", out textBox56, "textBox56", out textBox56_Copy, "textBox56_Copy");
			Button_03_13 = AddNavButton(Second_Level_03, "Button_03_13", out radioButton57, "radioButton57", out textBox57, "textBox57", out textBox57_Copy, "textBox57_Copy");
			Button_03_14 = AddNavButton(Second_Level_03, "Button_03_14", out radioButton58, "radioButton58", out textBox58, "textBox58", out textBox58_Copy, "textBox58_Copy");
			Button_03_15 = AddNavButton(Second_Level_03, "Button_03_15", out radioButton59, "radioButton59", out textBox59, "textBox59", out textBox59_Copy, "textBox59_Copy");

			// E-MEM / Timeline
			Second_Level_04 = AddStackPanel(Main_Nav, "Second_Level_04");
			Button_04_01 = AddNavButton(Second_Level_04, "Button_04_01", out E_MEM_Timeline_Source_Holds, "E_MEM_Timeline_Source_Holds", out textBox60, "textBox60", out textBox60_Copy, "textBox60_Copy");
			Button_04_02 = AddNavButton(Second_Level_04, "Button_04_02", out E_MEM_Timeline_Recall_Run, "E_MEM_Timeline_Recall_Run", out textBox61, "textBox61", out textBox61_Copy, "textBox61_Copy");
			Button_04_03 = AddNavButton(Second_Level_04, "Button_04_03", out E_MEM_Timeline_Timeline_Edit, "E_MEM_Timeline_Timeline_Edit", out textBox62, "textBox62", out textBox62_Copy, "textBox62_Copy");
			Button_04_04 = AddNavButton(Second_Level_04, "Button_04_04", out E_MEM_Timeline_Timeline_View, "E_MEM_Timeline_Timeline_View", out textBox63, "textBox63", out textBox63_Copy, "textBox63_Copy");
			Button_04_05 = AddNavButton(Second_Level_04, "Button_04_05", out E_MEM_Timeline_Path, "E_MEM_Timeline_Path", out textBox64, "textBox64", out textBox64_Copy, "textBox64_Copy");
			Button_04_06 = AddNavButton(Second_Level_04, "Button_04_06", out E_MEM_Timeline_Register_Ops, "E_MEM_Timeline_Register_Ops", out textBox65, "textBox65", out textBox65_Copy, "textBox65_Copy");
			Button_04_07 = AddNavButton(Second_Level_04, "Button_04_07", out radioButton66, "radioButton66", out textBox66, "textBox66", out textBox66_Copy, "textBox66_Copy");
			Button_04_08 = AddNavButton(Second_Level_04, "Button_04_08", out radioButton67, "radioButton67", out textBox67, "textBox67", out textBox67_Copy, "textBox67_Copy");
			Button_04_09 = AddNavButton(Second_Level_04, "Button_04_09", out radioButton68, "radioButton68", out textBox68, "textBox68", out textBox68_Copy, "textBox68_Copy");
			Button_04_10 = AddNavButton(Second_Level_04, "Button_04_10", out radioButton69, "radioButton69", out textBox69, "textBox69", out textBox69_Copy, "textBox69_Copy");
			Button_04_11 = AddNavButton(Second_Level_04, "Button_04_11", out radioButton70, "radioButton70", out textBox70, "textBox70", out textBox70_Copy, "textBox70_Copy");
			Button_04_12 = AddNavButton(Second_Level_04, "Button_04_12", out radioButton71, "radioButton71", out textBox71, "textBox71", out textBox71_Copy, "textBox71_Copy");
			Button_04_13 = AddNavButton(Second_Level_04, "Button_04_13", out radioButton72, "radioButton72", out textBox72, "textBox72", out textBox72_Copy, "textBox72_Copy");
			Button_04_14 = AddNavButton(Second_Level_04, "Button_04_14", out radioButton73, "radioButton73", out textBox73, "textBox73", out textBox73_Copy, "textBox73_Copy");
			Button_04_15 = AddNavButton(Second_Level_04, "Button_04_15", out radioButton74, "radioButton74", out textBox74, "textBox74", out textBox74_Copy, "textBox74_Copy");

			// Macros
			Second_Level_05 = AddStackPanel(Main_Nav, "Second_Level_05");
			Button_05_01 = AddNavButton(Second_Level_05, "Button_05_01", out Macros_Catalog, "Macros_Catalog", out textBox75, "textBox75", out textBox75_Copy, "textBox75_Copy");
			Button_05_02 = AddNavButton(Second_Level_05, "Button_05_02", out Macros_Copy_Swap, "Macros_Copy_Swap", out textBox76, "textBox76", out textBox76_Copy, "textBox76_Copy");
			Button_05_03 = AddNavButton(Second_Level_05, "Button_05_03", out Macros_Attach, "Macros_Attach", out textBox77, "textBox77", out textBox77_Copy, "textBox77_Copy");
			Button_05_04 = AddNavButton(Second_Level_05, "Button_05_04", out Macros_Run, "Macros_Run", out textBox78, "textBox78", out textBox78_Copy, "textBox78_Copy");
			Button_05_05 = AddNavButton(Second_Level_05, "Button_05_05", out Macros_Editor, "Macros_Editor", out textBox79, "textBox79", out textBox79_Copy, "textBox79_Copy");
			Button_05_06 = AddNavButton(Second_Level_05, "Button_05_06", out radioButton80, "radioButton80", out textBox80, "textBox80", out textBox80_Copy, "textBox80_Copy");
			Button_05_07 = AddNavButton(Second_Level_05, "Button_05_07", out radioButton81, "radioButton81", out textBox81, "textBox81", out textBox81_Copy, "textBox81_Copy");
			Button_05_08 = AddNavButton(Second_Level_05, "Button_05_08", out radioButton82, "radioButton82", out textBox82, "textBox82", out textBox82_Copy, "textBox82_Copy");
			Button_05_09 = AddNavButton(Second_Level_05, "Button_05_09", out radioButton83, "radioButton83", out textBox83, "textBox83", out textBox83_Copy, "textBox83_Copy");
			Button_05_10 = AddNavButton(Second_Level_05, "Button_05_10", out radioButton84, "radioButton84", out textBox84, "textBox84", out textBox84_Copy, "textBox84_Copy");
			Button_05_11 = AddNavButton(Second_Level_05, "Button_05_11", out radioButton85, "radioButton85", out textBox85, "textBox85", out textBox85_Copy, "textBox85_Copy");
			Button_05_12 = AddNavButton(Second_Level_05, "Button_05_12", out radioButton86, "radioButton86", out textBox86, "textBox86", out textBox86_Copy, "textBox86_Copy");
			Button_05_13 = AddNavButton(Second_Level_05, "Button_05_13", out radioButton87, "radioButton87", out textBox87, "textBox87", out textBox87_Copy, "textBox87_Copy");
			Button_05_14 = AddNavButton(Second_Level_05, "Button_05_14", out radioButton88, "radioButton88", out textBox88, "textBox88", out textBox88_Copy, "textBox88_Copy");
			Button_05_15 = AddNavButton(Second_Level_05, "Button_05_15", out radioButton89, "radioButton89", out textBox89, "textBox89", out textBox89_Copy, "textBox89_Copy");

			// Source Ops
			Second_Level_06 = AddStackPanel(Main_Nav, "Second_Level_06");
			Button_06_01 = AddNavButton(Second_Level_06, "Button_06_01", out Source_Ops_MEs, "Source_Ops_MEs", out textBox90, "textBox90", out textBox90_Copy, "textBox90_Copy");
			Button_06_02 = AddNavButton(Second_Level_06, "Button_06_02", out Source_Ops_Aux_Buses, "Source_Ops_Aux_Buses", out textBox91, "textBox91", out textBox91_Copy, "textBox91_Copy");
			Button_06_03 = AddNavButton(Second_Level_06, "Button_06_03", out Source_Ops_Image_Store, "Source_Ops_Image_Store", out textBox92, "textBox92", out textBox92_Copy, "textBox92_Copy");
			Button_06_04 = AddNavButton(Second_Level_06, "Button_06_04", out Source_Ops_eDPM, "Source_Ops_eDPM", out textBox93, "textBox93", out textBox93_Copy, "textBox93_Copy");
			Button_06_05 = AddNavButton(Second_Level_06, "Button_06_05", out Source_Ops_Bus_Links, "Source_Ops_Bus_Links", out textBox94, "textBox94", out textBox94_Copy, "textBox94_Copy");
			Button_06_06 = AddNavButton(Second_Level_06, "Button_06_06", out Source_Ops_Set_Match_Def, "Source_Ops_Set_Match_Def", out textBox95, "textBox95", out textBox95_Copy, "textBox95_Copy");
			Button_06_07 = AddNavButton(Second_Level_06, "Button_06_07", out Source_Ops_Source_Rules, "Source_Ops_Source_Rules", out textBox96, "textBox96", out textBox96_Copy, "textBox96_Copy");
			Button_06_08 = AddNavButton(Second_Level_06, "Button_06_08", out Source_Ops_Camera, "Source_Ops_Camera", out textBox97, "textBox97", out textBox97_Copy, "textBox97_Copy");
			Button_06_09 = AddNavButton(Second_Level_06, "Button_06_09", out Source_Ops_Menu_2_Video, "Source_Ops_Menu_2_Video", out textBox98, "textBox98", out textBox98_Copy, "textBox98_Copy");
			Button_06_10 = AddNavButton(Second_Level_06, "Button_06_10", out Source_Ops_In_Panel_Video, "Source_Ops_In_Panel_Video", out textBox99, "textBox99", out textBox99_Copy, "textBox99_Copy");
			Button_06_11 = AddNavButton(Second_Level_06, "Button_06_11", out radioButton100, "radioButton100", out textBox100, "textBox100", out textBox100_Copy, "textBox100_Copy");
			Button_06_12 = AddNavButton(Second_Level_06, "Button_06_12", out radioButton101, "radioButton101", out textBox101, "textBox101", out textBox101_Copy, "textBox101_Copy");
			Button_06_13 = AddNavButton(Second_Level_06, "Button_06_13", out radioButton102, "radioButton102", out textBox102, "textBox102", out textBox102_Copy, "textBox102_Copy");
			Button_06_14 = AddNavButton(Second_Level_06, "Button_06_14", out radioButton103, "radioButton103", out textBox103, "textBox103", out textBox103_Copy, "textBox103_Copy");
			Button_06_15 = AddNavButton(Second_Level_06, "Button_06_15", out radioButton104, "radioButton104", out textBox104, "textBox104", out textBox104_Copy, "textBox104_Copy");

			// ME
			Second_Level_07 = AddStackPanel(Main_Nav, "Second_Level_07");
			Button_07_01 = AddNavButton(Second_Level_07, "Button_07_01", out ME_Mode, "ME_Mode", out textBox105, "textBox105", out textBox105_Copy, "textBox105_Copy");
			Button_07_02 = AddNavButton(Second_Level_07, "Button_07_02", out ME_Video_Proc, "ME_Video_Proc", out textBox106, "textBox106", out textBox106_Copy, "textBox106_Copy");
			Button_07_03 = AddNavButton(Second_Level_07, "Button_07_03", out ME_RGB_Color_Correct, "ME_RGB_Color_Correct", out textBox107, "textBox107", out textBox107_Copy, "textBox107_Copy");
			Button_07_04 = AddNavButton(Second_Level_07, "Button_07_04", out ME_Transition, "ME_Transition", out textBox108, "textBox108", out textBox108_Copy, "textBox108_Copy");
			Button_07_05 = AddNavButton(Second_Level_07, "Button_07_05", out ME_User_Trans, "ME_User_Trans", out textBox109, "textBox109", out textBox109_Copy, "textBox109_Copy");
			Button_07_06 = AddNavButton(Second_Level_07, "Button_07_06", out ME_Offset_Trans, "ME_Offset_Trans", out textBox110, "textBox110", out textBox110_Copy, "textBox110_Copy");
			Button_07_07 = AddNavButton(Second_Level_07, "Button_07_07", out ME_Effects_Send, "ME_Effects_Send", out textBox111, "textBox111", out textBox111_Copy, "textBox111_Copy");
			Button_07_08 = AddNavButton(Second_Level_07, "Button_07_08", out ME_Mattes, "ME_Mattes", out textBox112, "textBox112", out textBox112_Copy, "textBox112_Copy");
			Button_07_09 = AddNavButton(Second_Level_07, "Button_07_09", out radioButton113, "radioButton113", out textBox113, "textBox113", out textBox113_Copy, "textBox113_Copy");
			Button_07_10 = AddNavButton(Second_Level_07, "Button_07_10", out radioButton114, "radioButton114", out textBox114, "textBox114", out textBox114_Copy, "textBox114_Copy");
			Button_07_11 = AddNavButton(Second_Level_07, "Button_07_11", out radioButton115, "radioButton115", out textBox115, "textBox115", out textBox115_Copy, "textBox115_Copy");
			Button_07_12 = AddNavButton(Second_Level_07, "Button_07_12", out radioButton116, "radioButton116", out textBox116, "textBox116", out textBox116_Copy, "textBox116_Copy");
			Button_07_13 = AddNavButton(Second_Level_07, "Button_07_13", out radioButton117, "radioButton117", out textBox117, "textBox117", out textBox117_Copy, "textBox117_Copy");
			Button_07_14 = AddNavButton(Second_Level_07, "Button_07_14", out radioButton118, "radioButton118", out textBox118, "textBox118", out textBox118_Copy, "textBox118_Copy");
			Button_07_15 = AddNavButton(Second_Level_07, "Button_07_15", out radioButton119, "radioButton119", out textBox119, "textBox119", out textBox119_Copy, "textBox119_Copy");

			// Keyer
			Second_Level_08 = AddStackPanel(Main_Nav, "Second_Level_08");
			Button_08_01 = AddNavButton(Second_Level_08, "Button_08_01", out Keyer_Mode, "Keyer_Mode", out textBox120, "textBox120", out textBox120_Copy, "textBox120_Copy");
			Button_08_02 = AddNavButton(Second_Level_08, "Button_08_02", out Keyer_Borderline, "Keyer_Borderline", out textBox121, "textBox121", out textBox121_Copy, "textBox121_Copy");
			Button_08_03 = AddNavButton(Second_Level_08, "Button_08_03", out Keyer_Key_Store, "Keyer_Key_Store", out textBox122, "textBox122", out textBox122_Copy, "textBox122_Copy");
			Button_08_04 = AddNavButton(Second_Level_08, "Button_08_04", out Keyer_Priority, "Keyer_Priority", out textBox123, "textBox123", out textBox123_Copy, "textBox123_Copy");
			Button_08_05 = AddNavButton(Second_Level_08, "Button_08_05", out Keyer_Mask, "Keyer_Mask", out textBox124, "textBox124", out textBox124_Copy, "textBox124_Copy");
			Button_08_06 = AddNavButton(Second_Level_08, "Button_08_06", out Keyer_Mattes, "Keyer_Mattes", out textBox125, "textBox125", out textBox125_Copy, "textBox125_Copy");
			Button_08_07 = AddNavButton(Second_Level_08, "Button_08_07", out radioButton126, "radioButton126", out textBox126, "textBox126", out textBox126_Copy, "textBox126_Copy");
			Button_08_08 = AddNavButton(Second_Level_08, "Button_08_08", out radioButton127, "radioButton127", out textBox127, "textBox127", out textBox127_Copy, "textBox127_Copy");
			Button_08_09 = AddNavButton(Second_Level_08, "Button_08_09", out radioButton128, "radioButton128", out textBox128, "textBox128", out textBox128_Copy, "textBox128_Copy");
			Button_08_10 = AddNavButton(Second_Level_08, "Button_08_10", out radioButton129, "radioButton129", out textBox129, "textBox129", out textBox129_Copy, "textBox129_Copy");
			Button_08_11 = AddNavButton(Second_Level_08, "Button_08_11", out radioButton130, "radioButton130", out textBox130, "textBox130", out textBox130_Copy, "textBox130_Copy");
			Button_08_12 = AddNavButton(Second_Level_08, "Button_08_12", out radioButton131, "radioButton131", out textBox131, "textBox131", out textBox131_Copy, "textBox131_Copy");
			Button_08_13 = AddNavButton(Second_Level_08, "Button_08_13", out radioButton132, "radioButton132", out textBox132, "textBox132", out textBox132_Copy, "textBox132_Copy");
			Button_08_14 = AddNavButton(Second_Level_08, "Button_08_14", out radioButton133, "radioButton133", out textBox133, "textBox133", out textBox133_Copy, "textBox133_Copy");
			Button_08_15 = AddNavButton(Second_Level_08, "Button_08_15", out radioButton134, "radioButton134", out textBox134, "textBox134", out textBox134_Copy, "textBox134_Copy");

			// iDPM
			Second_Level_09 = AddStackPanel(Main_Nav, "Second_Level_09");
			Button_09_01 = AddNavButton(Second_Level_09, "Button_09_01", out iDPM_Transform, "iDPM_Transform", out textBox135, "textBox135", out textBox135_Copy, "textBox135_Copy");
			Button_09_02 = AddNavButton(Second_Level_09, "Button_09_02", out iDPM_CornerPinning, "iDPM_CornerPinning", out textBox136, "textBox136", out textBox136_Copy, "textBox136_Copy");
			Button_09_03 = AddNavButton(Second_Level_09, "Button_09_03", out iDPM_Border, "iDPM_Border", out textBox137, "textBox137", out textBox137_Copy, "textBox137_Copy");
			Button_09_04 = AddNavButton(Second_Level_09, "Button_09_04", out iDPM_Borderline, "iDPM_Borderline", out textBox138, "textBox138", out textBox138_Copy, "textBox138_Copy");
			Button_09_05 = AddNavButton(Second_Level_09, "Button_09_05", out iDPM_File_Look, "iDPM_File_Look", out textBox139, "textBox139", out textBox139_Copy, "textBox139_Copy");
			Button_09_06 = AddNavButton(Second_Level_09, "Button_09_06", out iDPM_Kurl, "iDPM_Kurl", out textBox140, "textBox140", out textBox140_Copy, "textBox140_Copy");
			Button_09_07 = AddNavButton(Second_Level_09, "Button_09_07", out iDPM_Splits_Mirrors, "iDPM_Splits_Mirrors", out textBox141, "textBox141", out textBox141_Copy, "textBox141_Copy");
			Button_09_08 = AddNavButton(Second_Level_09, "Button_09_08", out iDPM_Defocus, "iDPM_Defocus", out textBox142, "textBox142", out textBox142_Copy, "textBox142_Copy");
			Button_09_09 = AddNavButton(Second_Level_09, "Button_09_09", out iDPM_Lighting, "iDPM_Lighting", out textBox143, "textBox143", out textBox143_Copy, "textBox143_Copy");
			Button_09_10 = AddNavButton(Second_Level_09, "Button_09_10", out iDPM_Output_Recursive, "iDPM_Output_Recursive", out textBox144, "textBox144", out textBox144_Copy, "textBox144_Copy");
			Button_09_11 = AddNavButton(Second_Level_09, "Button_09_11", out radioButton145, "radioButton145", out textBox145, "textBox145", out textBox145_Copy, "textBox145_Copy");
			Button_09_12 = AddNavButton(Second_Level_09, "Button_09_12", out radioButton146, "radioButton146", out textBox146, "textBox146", out textBox146_Copy, "textBox146_Copy");
			Button_09_13 = AddNavButton(Second_Level_09, "Button_09_13", out radioButton147, "radioButton147", out textBox147, "textBox147", out textBox147_Copy, "textBox147_Copy");
			Button_09_14 = AddNavButton(Second_Level_09, "Button_09_14", out radioButton148, "radioButton148", out textBox148, "textBox148", out textBox148_Copy, "textBox148_Copy");
			Button_09_15 = AddNavButton(Second_Level_09, "Button_09_15", out radioButton149, "radioButton149", out textBox149, "textBox149", out textBox149_Copy, "textBox149_Copy");

			// Wipes
			Second_Level_10 = AddStackPanel(Main_Nav, "Second_Level_10");
			Button_10_01 = AddNavButton(Second_Level_10, "Button_10_01", out Wipes_Patterns, "Wipes_Patterns", out textBox150, "textBox150", out textBox150_Copy, "textBox150_Copy");
			Button_10_02 = AddNavButton(Second_Level_10, "Button_10_02", out Wipes_Mattes, "Wipes_Mattes", out textBox151, "textBox151", out textBox151_Copy, "textBox151_Copy");
			Button_10_03 = AddNavButton(Second_Level_10, "Button_10_03", out radioButton152, "radioButton152", out textBox152, "textBox152", out textBox152_Copy, "textBox152_Copy");
			Button_10_04 = AddNavButton(Second_Level_10, "Button_10_04", out radioButton153, "radioButton153", out textBox153, "textBox153", out textBox153_Copy, "textBox153_Copy");
			Button_10_05 = AddNavButton(Second_Level_10, "Button_10_05", out radioButton154, "radioButton154", out textBox154, "textBox154", out textBox154_Copy, "textBox154_Copy");
			Button_10_06 = AddNavButton(Second_Level_10, "Button_10_06", out radioButton155, "radioButton155", out textBox155, "textBox155", out textBox155_Copy, "textBox155_Copy");
			Button_10_07 = AddNavButton(Second_Level_10, "Button_10_07", out radioButton156, "radioButton156", out textBox156, "textBox156", out textBox156_Copy, "textBox156_Copy");
			Button_10_08 = AddNavButton(Second_Level_10, "Button_10_08", out radioButton157, "radioButton157", out textBox157, "textBox157", out textBox157_Copy, "textBox157_Copy");
			Button_10_09 = AddNavButton(Second_Level_10, "Button_10_09", out radioButton158, "radioButton158", out textBox158, "textBox158", out textBox158_Copy, "textBox158_Copy");
			Button_10_10 = AddNavButton(Second_Level_10, "Button_10_10", out radioButton159, "radioButton159", out textBox159, "textBox159", out textBox159_Copy, "textBox159_Copy");
			Button_10_11 = AddNavButton(Second_Level_10, "Button_10_11", out radioButton160, "radioButton160", out textBox160, "textBox160", out textBox160_Copy, "textBox160_Copy");
			Button_10_12 = AddNavButton(Second_Level_10, "Button_10_12", out radioButton161, "radioButton161", out textBox161, "textBox161", out textBox161_Copy, "textBox161_Copy");
			Button_10_13 = AddNavButton(Second_Level_10, "Button_10_13", out radioButton162, "radioButton162", out textBox162, "textBox162", out textBox162_Copy, "textBox162_Copy");
			Button_10_14 = AddNavButton(Second_Level_10, "Button_10_14", out radioButton163, "radioButton163", out textBox163, "textBox163", out textBox163_Copy, "textBox163_Copy");
			Button_10_15 = AddNavButton(Second_Level_10, "Button_10_15", out radioButton164, "radioButton164", out textBox164, "textBox164", out textBox164_Copy, "textBox164_Copy");

			// Copy / Swap
			Second_Level_11 = AddStackPanel(Main_Nav, "Second_Level_11");
			Button_11_01 = AddNavButton(Second_Level_11, "Button_11_01", out Copy_Swap_ME, "Copy_Swap_ME", out textBox165, "textBox165", out textBox165_Copy, "textBox165_Copy");
			Button_11_02 = AddNavButton(Second_Level_11, "Button_11_02", out Copy_Swap_Wipes, "Copy_Swap_Wipes", out textBox166, "textBox166", out textBox166_Copy, "textBox166_Copy");
			Button_11_03 = AddNavButton(Second_Level_11, "Button_11_03", out Copy_Swap_Mattes, "Copy_Swap_Mattes", out textBox167, "textBox167", out textBox167_Copy, "textBox167_Copy");
			Button_11_04 = AddNavButton(Second_Level_11, "Button_11_04", out Copy_Swap_Keyer, "Copy_Swap_Keyer", out textBox168, "textBox168", out textBox168_Copy, "textBox168_Copy");
			Button_11_05 = AddNavButton(Second_Level_11, "Button_11_05", out Copy_Swap_Buses, "Copy_Swap_Buses", out textBox169, "textBox169", out textBox169_Copy, "textBox169_Copy");
			Button_11_06 = AddNavButton(Second_Level_11, "Button_11_06", out Copy_Swap_Macro, "Copy_Swap_Macro", out textBox170, "textBox170", out textBox170_Copy, "textBox170_Copy");
			Button_11_07 = AddNavButton(Second_Level_11, "Button_11_07", out Copy_Swap_Timeline, "Copy_Swap_Timeline", out textBox171, "textBox171", out textBox171_Copy, "textBox171_Copy");
			Button_11_08 = AddNavButton(Second_Level_11, "Button_11_08", out Copy_Swap_eDPM, "Copy_Swap_eDPM", out textBox172, "textBox172", out textBox172_Copy, "textBox172_Copy");
			Button_11_09 = AddNavButton(Second_Level_11, "Button_11_09", out radioButton173, "radioButton173", out textBox173, "textBox173", out textBox173_Copy, "textBox173_Copy");
			Button_11_10 = AddNavButton(Second_Level_11, "Button_11_10", out radioButton174, "radioButton174", out textBox174, "textBox174", out textBox174_Copy, "textBox174_Copy");
			Button_11_11 = AddNavButton(Second_Level_11, "Button_11_11", out radioButton175, "radioButton175", out textBox175, "textBox175", out textBox175_Copy, "textBox175_Copy");
			Button_11_12 = AddNavButton(Second_Level_11, "Button_11_12", out radioButton176, "radioButton176", out textBox176, "textBox176", out textBox176_Copy, "textBox176_Copy");
			Button_11_13 = AddNavButton(Second_Level_11, "Button_11_13", out radioButton177, "radioButton177", out textBox177, "textBox177", out textBox177_Copy, "textBox177_Copy");
			Button_11_14 = AddNavButton(Second_Level_11, "Button_11_14", out radioButton178, "radioButton178", out textBox178, "textBox178", out textBox178_Copy, "textBox178_Copy");
			Button_11_15 = AddNavButton(Second_Level_11, "Button_11_15", out radioButton179, "radioButton179", out textBox179, "textBox179", out textBox179_Copy, "textBox179_Copy");

			// Devices
			Second_Level_12 = AddStackPanel(Main_Nav, "Second_Level_12");
			Button_12_01 = AddNavButton(Second_Level_12, "Button_12_01", out Devices_Enables, "Devices_Enables", out textBox180, "textBox180", out textBox180_Copy, "textBox180_Copy");
			Button_12_02 = AddNavButton(Second_Level_12, "Button_12_02", out Devices_Timeline_Events, "Devices_Timeline_Events", out textBox181, "textBox181", out textBox181_Copy, "textBox181_Copy");
			Button_12_03 = AddNavButton(Second_Level_12, "Button_12_03", out Devices_Control, "Devices_Control", out textBox182, "textBox182", out textBox182_Copy, "textBox182_Copy");
			Button_12_04 = AddNavButton(Second_Level_12, "Button_12_04", out Devices_Event_List, "Devices_Event_List", out textBox183, "textBox183", out textBox183_Copy, "textBox183_Copy");
			Button_12_05 = AddNavButton(Second_Level_12, "Button_12_05", out Devices_Gangs, "Devices_Gangs", out textBox184, "textBox184", out textBox184_Copy, "textBox184_Copy");
			Button_12_06 = AddNavButton(Second_Level_12, "Button_12_06", out DevicesGFX, "DevicesGFX", out tbButton_12_06, "tbButton_12_06", out tbButton_12_06_2, "tbButton_12_06_2");
			Button_12_07 = AddNavButton(Second_Level_12, "Button_12_07", out DevicesUserProtocol, "DevicesUserProtocol", out textBox185, "textBox185", out textBox185_Copy, "textBox185_Copy");
			Button_12_08 = AddNavButton(Second_Level_12, "Button_12_08", out Devices_PBUS, "Devices_PBUS", out textBox186, "textBox186", out textBox186_Copy, "textBox186_Copy");
			Button_12_09 = AddNavButton(Second_Level_12, "Button_12_09", out Devices_GPI_Outputs, "Devices_GPI_Outputs", out textBox187, "textBox187", out textBox187_Copy, "textBox187_Copy");
			Button_12_10 = AddNavButton(Second_Level_12, "Button_12_10", out Devices_PBusGPIEnablesTab, "Devices_PBusGPIEnablesTab", out textBox188, "textBox188", out textBox188_Copy, "textBox188_Copy");
			Button_12_11 = AddNavButton(Second_Level_12, "Button_12_11", out Devices_PBUS_Enables, "Devices_PBUS_Enables", out textBox189, "textBox189", out textBox189_Copy, "textBox189_Copy");
			Button_12_12 = AddNavButton(Second_Level_12, "Button_12_12", out Devices_Command_Triggers, "Devices_Command_Triggers", out textBox190, "textBox190", out textBox190_Copy, "textBox190_Copy");
			Button_12_13 = AddNavButton(Second_Level_12, "Button_12_13", out radioButton191, "radioButton191", out textBox191, "textBox191", out textBox191_Copy, "textBox191_Copy");
			Button_12_14 = AddNavButton(Second_Level_12, "Button_12_14", out radioButton192, "radioButton192", out textBox192, "textBox192", out textBox192_Copy, "textBox192_Copy");
			Button_12_15 = AddNavButton(Second_Level_12, "Button_12_15", out radioButton193, "radioButton193", out textBox193, "textBox193", out textBox193_Copy, "textBox193_Copy");
			Button_12_16 = AddNavButton(Second_Level_12, "Button_12_16", out radioButton194, "radioButton194", out textBox194, "textBox194", out textBox194_Copy, "textBox194_Copy");

			// Image Store
			Second_Level_13 = AddStackPanel(Main_Nav, "Second_Level_13");
			Button_13_01 = AddNavButton(Second_Level_13, "Button_13_01", out Image_Store_Images, "Image_Store_Images", out textBox195, "textBox195", out textBox195_Copy, "textBox195_Copy");
			Button_13_02 = AddNavButton(Second_Level_13, "Button_13_02", out Image_Store_Playback, "Image_Store_Playback", out textBox196, "textBox196", out textBox196_Copy, "textBox196_Copy");
			Button_13_03 = AddNavButton(Second_Level_13, "Button_13_03", out Image_Store_Library, "Image_Store_Library", out textBox197, "textBox197", out textBox197_Copy, "textBox197_Copy");
			Button_13_04 = AddNavButton(Second_Level_13, "Button_13_04", out Image_Store_Backup, "Image_Store_Backup", out textBox198, "textBox198", out textBox198_Copy, "textBox198_Copy");
			Button_13_05 = AddNavButton(Second_Level_13, "Button_13_05", out radioButton199, "radioButton199", out textBox199, "textBox199", out textBox199_Copy, "textBox199_Copy");
			Button_13_06 = AddNavButton(Second_Level_13, "Button_13_06", out radioButton200, "radioButton200", out textBox200, "textBox200", out textBox200_Copy, "textBox200_Copy");
			Button_13_07 = AddNavButton(Second_Level_13, "Button_13_07", out radioButton201, "radioButton201", out textBox201, "textBox201", out textBox201_Copy, "textBox201_Copy");
			Button_13_08 = AddNavButton(Second_Level_13, "Button_13_08", out radioButton202, "radioButton202", out textBox202, "textBox202", out textBox202_Copy, "textBox202_Copy");
			Button_13_09 = AddNavButton(Second_Level_13, "Button_13_09", out radioButton203, "radioButton203", out textBox203, "textBox203", out textBox203_Copy, "textBox203_Copy");
			Button_13_10 = AddNavButton(Second_Level_13, "Button_13_10", out radioButton204, "radioButton204", out textBox204, "textBox204", out textBox204_Copy, "textBox204_Copy");
			Button_13_11 = AddNavButton(Second_Level_13, "Button_13_11", out radioButton205, "radioButton205", out textBox205, "textBox205", out textBox205_Copy, "textBox205_Copy");
			Button_13_12 = AddNavButton(Second_Level_13, "Button_13_12", out radioButton206, "radioButton206", out textBox206, "textBox206", out textBox206_Copy, "textBox206_Copy");
			Button_13_13 = AddNavButton(Second_Level_13, "Button_13_13", out radioButton207, "radioButton207", out textBox207, "textBox207", out textBox207_Copy, "textBox207_Copy");
			Button_13_14 = AddNavButton(Second_Level_13, "Button_13_14", out radioButton208, "radioButton208", out textBox208, "textBox208", out textBox208_Copy, "textBox208_Copy");
			Button_13_15 = AddNavButton(Second_Level_13, "Button_13_15", out radioButton209, "radioButton209", out textBox209, "textBox209", out textBox209_Copy, "textBox209_Copy");

			// Router
			Second_Level_14 = AddStackPanel(Main_Nav, "Second_Level_14");
			Button_14_01 = AddNavButton(Second_Level_14, "Button_14_01", out Router_Control, "Router_Control", out textBox210, "textBox210", out textBox210_Copy, "textBox210_Copy");
			Button_14_02 = AddNavButton(Second_Level_14, "Button_14_02", out Router_R_MEM, "Router_R_MEM", out textBox211, "textBox211", out textBox211_Copy, "textBox211_Copy");
			Button_14_03 = AddNavButton(Second_Level_14, "Button_14_03", out Router_Jupiter_BasicXY, "Router_Jupiter_BasicXY", out textBox212, "textBox212", out textBox212_Copy, "textBox212_Copy");
			Button_14_04 = AddNavButton(Second_Level_14, "Button_14_04", out Router_Jupiter_MultiLevelXY, "Router_Jupiter_MultiLevelXY", out textBox213, "textBox213", out textBox213_Copy, "textBox213_Copy");
			Button_14_05 = AddNavButton(Second_Level_14, "Button_14_05", out radioButton214, "radioButton214", out textBox214, "textBox214", out textBox214_Copy, "textBox214_Copy");
			Button_14_06 = AddNavButton(Second_Level_14, "Button_14_06", out radioButton215, "radioButton215", out textBox215, "textBox215", out textBox215_Copy, "textBox215_Copy");
			Button_14_07 = AddNavButton(Second_Level_14, "Button_14_07", out radioButton216, "radioButton216", out textBox216, "textBox216", out textBox216_Copy, "textBox216_Copy");
			Button_14_08 = AddNavButton(Second_Level_14, "Button_14_08", out radioButton217, "radioButton217", out textBox217, "textBox217", out textBox217_Copy, "textBox217_Copy");
			Button_14_09 = AddNavButton(Second_Level_14, "Button_14_09", out radioButton218, "radioButton218", out textBox218, "textBox218", out textBox218_Copy, "textBox218_Copy");
			Button_14_10 = AddNavButton(Second_Level_14, "Button_14_10", out radioButton219, "radioButton219", out textBox219, "textBox219", out textBox219_Copy, "textBox219_Copy");
			Button_14_11 = AddNavButton(Second_Level_14, "Button_14_11", out radioButton220, "radioButton220", out textBox220, "textBox220", out textBox220_Copy, "textBox220_Copy");
			Button_14_12 = AddNavButton(Second_Level_14, "Button_14_12", out radioButton221, "radioButton221", out textBox221, "textBox221", out textBox221_Copy, "textBox221_Copy");
			Button_14_13 = AddNavButton(Second_Level_14, "Button_14_13", out radioButton222, "radioButton222", out textBox222, "textBox222", out textBox222_Copy, "textBox222_Copy");
			Button_14_14 = AddNavButton(Second_Level_14, "Button_14_14", out radioButton223, "radioButton223", out textBox223, "textBox223", out textBox223_Copy, "textBox223_Copy");
			Button_14_15 = AddNavButton(Second_Level_14, "Button_14_15", out radioButton224, "radioButton224", out textBox224, "textBox224", out textBox224_Copy, "textBox224_Copy");

			// Eng Setup
			Second_Level_15 = AddStackPanel(Main_Nav, "Second_Level_15");
			Button_15_01 = AddNavButton(Second_Level_15, "Button_15_01", out Eng_Setup_Eng_Logon, "Eng_Setup_Eng_Logon", out textBox225, "textBox225", out textBox225_Copy, "textBox225_Copy");
			Button_15_02 = AddNavButton(Second_Level_15, "Button_15_02", out Eng_Setup_VideoIOConfig, "Eng_Setup_VideoIOConfig", out textBox226, "textBox226", out textBox226_Copy, "textBox226_Copy");
			Button_15_03 = AddNavButton(Second_Level_15, "Button_15_03", out Eng_Setup_Source_Definition, "Eng_Setup_Source_Definition", out textBox227, "textBox227", out textBox227_Copy, "textBox227_Copy");
			Button_15_04 = AddNavButton(Second_Level_15, "Button_15_04", out Eng_Setup_Outputs, "Eng_Setup_Outputs", out textBox228, "textBox228", out textBox228_Copy, "textBox228_Copy");
			Button_15_05 = AddNavButton(Second_Level_15, "Button_15_05", out Eng_Setup_Ports_Devices, "Eng_Setup_Ports_Devices", out textBox229, "textBox229", out textBox229_Copy, "textBox229_Copy");
			Button_15_06 = AddNavButton(Second_Level_15, "Button_15_06", out Eng_Setup_Tally, "Eng_Setup_Tally", out textBox230, "textBox230", out textBox230_Copy, "textBox230_Copy");
			Button_15_07 = AddNavButton(Second_Level_15, "Button_15_07", out Eng_Setup_Router, "Eng_Setup_Router", out textBox231, "textBox231", out textBox231_Copy, "textBox231_Copy");
			Button_15_15 = AddNavButton(Second_Level_15, "Button_15_15", out Eng_Setup_ClipStore_Config, "Eng_Setup_ClipStore_Config", out textBox239, "textBox239", out textBox239_Copy, "textBox239_Copy");
			Button_15_08 = AddNavButton(Second_Level_15, "Button_15_08", out Eng_Setup_Video_Settings, "Eng_Setup_Video_Settings", out textBox232, "textBox232", out textBox232_Copy, "textBox232_Copy");
			Button_15_09 = AddNavButton(Second_Level_15, "Button_15_09", out Eng_Setup_Node_Settings, "Eng_Setup_Node_Settings", out textBox233, "textBox233", out textBox233_Copy, "textBox233_Copy");
			Button_15_10 = AddNavButton(Second_Level_15, "Button_15_10", out Eng_Setup_Install_Options, "Eng_Setup_Install_Options", out textBox234, "textBox234", out textBox234_Copy, "textBox234_Copy");
			Button_15_11 = AddNavButton(Second_Level_15, "Button_15_11", out Eng_Setup_Test_Patterns, "Eng_Setup_Test_Patterns", out textBox235, "textBox235", out textBox235_Copy, "textBox235_Copy");
			Button_15_12 = AddNavButton(Second_Level_15, "Button_15_12", out Eng_Setup_Status, "Eng_Setup_Status", out textBox236, "textBox236", out textBox236_Copy, "textBox236_Copy");
			Button_15_13 = AddNavButton(Second_Level_15, "Button_15_13", out Eng_Setup_Save_Load, "Eng_Setup_Save_Load", out textBox237, "textBox237", out textBox237_Copy, "textBox237_Copy");
			Button_15_14 = AddNavButton(Second_Level_15, "Button_15_14", out Eng_Setup_Acquire_Resources, "Eng_Setup_Acquire_Resources", out textBox238, "textBox238", out textBox238_Copy, "textBox238_Copy");

			foreach (UIElement column in Main_Nav.Children)
			{
				if (column is StackPanel && column != Main_Level_Nav)
				{
					Grid.SetColumn(column, 1);
				}
			}

			// Brackets
			Bracket_01 = AddBracket(Main_Nav, "Bracket_01", out bracket_01, "bracket_01");
			Bracket_02 = AddBracket(Main_Nav, "Bracket_02", out bracket_2, "bracket_2");
			Bracket_03 = AddBracket(Main_Nav, "Bracket_03", out bracket_3, "bracket_3");
			Bracket_04 = AddBracket(Main_Nav, "Bracket_04", out bracket_4, "bracket_4");
			Bracket_05 = AddBracket(Main_Nav, "Bracket_05", out bracket_5, "bracket_5");
			Bracket_06 = AddBracket(Main_Nav, "Bracket_06", out bracket_6, "bracket_6");
			Bracket_07 = AddBracket(Main_Nav, "Bracket_07", out bracket_7, "bracket_7");
			Bracket_08 = AddBracket(Main_Nav, "Bracket_08", out bracket_8, "bracket_8");
			Bracket_09 = AddBracket(Main_Nav, "Bracket_09", out bracket_9, "bracket_9");
			Bracket_10 = AddBracket(Main_Nav, "Bracket_10", out bracket_10, "bracket_10");
			Bracket_11 = AddBracket(Main_Nav, "Bracket_11", out bracket_11, "bracket_11");
			Bracket_12 = AddBracket(Main_Nav, "Bracket_12", out bracket_12, "bracket_12");
			Bracket_13 = AddBracket(Main_Nav, "Bracket_13", out bracket_13, "bracket_13");
			Bracket_14 = AddBracket(Main_Nav, "Bracket_14", out bracket_14, "bracket_14");
			Bracket_15 = AddBracket(Main_Nav, "Bracket_15", out bracket_15, "bracket_15");
		}

		/// <summary>
		/// Creates a named Grid and appends it as the last child of parent. The name is set on the
		/// element only; nothing here registers it for FindName lookup.
		/// </summary>
		private static Grid AddGrid(System.Windows.Controls.Panel parent, string name)
		{
			// A new Grid has no row or column definitions, so all of its children share one cell,
			// and each later child draws over the earlier ones.
			Grid grid = new Grid();
			grid.Name = name;
			// Appending makes the new Grid the last child. In a StackPanel parent that places it
			// at the end of the stack, and in a Grid parent it draws on top.
			parent.Children.Add(grid);
			return grid;
		}

		/// <summary>
		/// Same as AddGrid, for a StackPanel. Children of the returned panel stack in the order
		/// they are added.
		/// </summary>
		private static StackPanel AddStackPanel(System.Windows.Controls.Panel parent, string name)
		{
			StackPanel stackPanel = new StackPanel();
			stackPanel.Name = name;
			// For the Second_Level panels the parent is Main_Nav, so each panel starts in column 0
			// until the loop after the last column moves it to column 1.
			parent.Children.Add(stackPanel);
			return stackPanel;
		}

		/// <summary>
		/// Builds one menu entry: a Grid holding a RadioButton and two TextBoxes, appended to
		/// parent. The out parameters hand back the inner elements so the caller's fields point at
		/// the same instances that sit in the tree.
		/// </summary>
		private Grid AddNavButton(System.Windows.Controls.Panel parent, string buttonName,
			out RadioButton radioButton, string radioButtonName,
			out TextBox label, string labelName,
			out TextBox labelCopy, string labelCopyName)
		{
			// The entry Grid is attached to parent before it is filled, so it shows up in the
			// column even though its children are added afterwards.
			Grid button = AddGrid(parent, buttonName);

			// The radio buttons are given no GroupName. Their grouping therefore follows WPF's
			// default of one group per parent panel, which here is each entry's own Grid.
			radioButton = new RadioButton();
			radioButton.Name = radioButtonName;
			// Every menu radio button, main or sub, uses this same handler. It uses the preview
			// (tunnelling) mouse-down event, so the handler runs before the RadioButton handles
			// the press itself. The handler has to tell buttons apart from the sender.
			radioButton.PreviewMouseDown += new MouseButtonEventHandler(OnPreviewMouseDown);
			// Added first, so the radio button lies underneath both text boxes in drawing order.
			button.Children.Add(radioButton);

			// First text element, added after the radio button. The Grid has no rows or columns,
			// so it draws over the radio button in the same cell.
			// The labels only show the entry's name (spaces for underscores, none on the spare
			// radioButtonNN entries); they let the presses through to the radio button.
			label = new TextBox();
			label.Name = labelName;
			// Read-only keeps the label text as set here, or left empty, instead of taking typed
			// input.
			label.IsReadOnly = true;
			// The label covers the radio button in the shared cell. Without this, a mouse press on
			// the entry would land on the label, and the radio button's PreviewMouseDown would not
			// see it.
			label.IsHitTestVisible = false;
			// This is a case-sensitive prefix test. User_Setups_Panel_Prefs passes and gets text,
			// while radioButton17 fails and keeps an empty label.
			if (!radioButtonName.StartsWith("radioButton"))
			{
				// Example: E_MEM_Timeline_Source_Holds becomes "E MEM Timeline Source Holds". A
				// name with no underscore, such as DevicesGFX, is shown as written.
				label.Text = radioButtonName.Replace('_', ' ');
			}
			button.Children.Add(label);

			// Added last, so it draws on top of both the radio button and the first label.
			labelCopy = new TextBox();
			// The copy gets no text here, whatever radioButtonName is.
			labelCopy.Name = labelCopyName;
			labelCopy.IsReadOnly = true;
			// The copy is the topmost child, so if it accepted hit testing it would block presses
			// on both the label and the radio button.
			labelCopy.IsHitTestVisible = false;
			button.Children.Add(labelCopy);

			// The caller keeps this Grid as the Button_xx field that matches the out elements.
			return button;
		}

		/// <summary>
		/// Creates a named Grid containing one named Border, appended to parent. The Border comes
		/// back through border so it can be reached without searching the tree.
		/// </summary>
		private static Grid AddBracket(System.Windows.Controls.Panel parent, string gridName, out Border border, string borderName)
		{
			// The parent is Main_Nav, and these Grids are added after the column loop has run.
			// Their Grid.Column therefore stays at the default 0, the column of the main buttons,
			// and they draw above every column added earlier.
			Grid bracket = AddGrid(parent, gridName);
			// The Border gets no size, brush or thickness here, so as built it draws nothing.
			border = new Border();
			border.Name = borderName;
			// The bracket Grid is already in parent when the Border is added, the same
			// attach-then-fill order AddNavButton uses.
			bracket.Children.Add(border);
			return bracket;
		}
	}
}
