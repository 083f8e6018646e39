/*
 * Describes a panel widget by its IDs, level and RC number, and owns three macro attachments, pre,
 * replace and post, each bound to it.
 */
using EMS.Interfaces;

namespace Devices
{
	public class Widget : PanelDevice, IWidget
	{
		private int widgetID;
		private string level;
		private MacroAttachment pre;
		private MacroAttachment replace;
		private MacroAttachment post;
		private int rcNumber;

		public int WidgetID
		{
			get { return widgetID; }
			set { widgetID = value; }
		}

		public string Level
		{
			get { return level; }
			set { level = value; }
		}

		public MacroAttachment Pre
		{
			get { return pre; }
		}

		public MacroAttachment Replace
		{
			get { return replace; }
		}

		public MacroAttachment Post
		{
			get { return post; }
		}

		public int RCNumber
		{
			get { return rcNumber; }
			set { rcNumber = value; }
		}

		/// <summary>
		/// rcNumber comes before widgetID and both are ints, so positional calls can swap them. The
		/// IDs are set first, so each attachment gets a widget whose IDs are already in place.
		/// </summary>
		public Widget(int workplaceID, int groupID, int moduleID, int rcNumber, int widgetID, string level)
			: base(workplaceID, groupID, moduleID)
		{
			this.widgetID = widgetID;
			this.level = level;
			this.rcNumber = rcNumber;
			pre = new MacroAttachment(this, AttachmentType.PRE);
			replace = new MacroAttachment(this, AttachmentType.REPLACE);
			post = new MacroAttachment(this, AttachmentType.POST);
		}

		/// <summary>
		/// For workplace 1, group 2, module 3 and widget 4 this gives wp:1 gp:2 md:3 wg:4; level
		/// and RC number are left out.
		/// </summary>
		public override string ToString()
		{
			return "wp:" + WorkplaceID.ToString() + " gp:" + GroupID.ToString() + " md:" + ModuleID.ToString() + " wg:" + WidgetID.ToString();
		}
	}
}
