using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace MMS_Master
{
	/// <summary>
	/// Summary description for SplashScreen.
	/// </summary>
	public sealed class SplashScreen : Control
	{
		#region Member variables
		// This is a singleton object
		private static SplashScreen m_Instance = null;
		/// <summary>
		/// Guards creation in Instance so two threads cannot each build a splash.
		/// </summary>
		private static object m_LockObject = new System.Object();

		// Text 
		private string m_strTitleString, m_strCommentaryString;		
		private string[] m_strCopyrightString;
        private string m_strVersionString;
		private StringFormat m_stringFormat;

		// Text offset
		private int m_nTextOffsetY, m_nTextOffsetX, m_nLeading, m_nCopyrightX, m_nCopyrightY, m_nVersionX, m_nVersionY;
		private Font m_CopyrightFont;
		
		#endregion

		#region Dll references
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetDesktopWindow();

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SetParent(IntPtr hChild, IntPtr hParent);

		[DllImport("user32.dll", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern int SetWindowPos(
			IntPtr hWnd,
			IntPtr hWndInsertAfter,
			int X,
			int Y,
			int cx,
			int cy,
			uint uFlags);
		#endregion

		private const int WS_EX_TOPMOST = 0x00000008;
		private const int WS_EX_TOOLWINDOW = 0x00000080;
		private const uint SWP_NOSIZE = 0x1;
		private const uint SWP_NOMOVE = 0x2;
		private const int HWND_NONTOPMOST = -2;
		private const int HWND_TOPMOST = -1;

		private SplashScreen()
		{
			TitleString = string.Empty;
			CommentaryString = string.Empty;
			CopyrightString = null;
			VersionString = string.Empty;

			// Double buffering with all painting in WM_PAINT stops flicker on the Refresh each
			// setter triggers.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			// Initialize StringFormat
			m_stringFormat = new StringFormat();
			m_stringFormat.FormatFlags |= StringFormatFlags.NoWrap; // Single line only
			m_stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces; // Takes into acount trailing spaces

			m_nTextOffsetY = 0;
			m_nTextOffsetX = 20;
			m_nLeading = 6;

			m_nCopyrightX = 0; // Signifies no user setting
			m_nCopyrightY = 0;

			m_nVersionX = 0; // Signifies no user setting
			m_nVersionY = 0;

			m_CopyrightFont = new Font(Font.FontFamily, 8);

			Visible = false;
			Width = 420;
			Height = 320;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		///		Since we are trying to be a splash screen attempt to prevent
		///		having our window activated.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			// Reparenting happens before base.OnHandleCreated, so the handle is already a desktop
			// child when creation handlers run.
			if (Handle != (IntPtr)0)
			{
				//show the window w/o activating it
				IntPtr wndParent = GetDesktopWindow();

				SetParent(Handle, wndParent);
			}

			base.OnHandleCreated(e);
		}

		/// <summary>
		/// Paint backgound
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Nothing is painted while the control is hidden or zero-sized, which covers the time
			// before BeginDisplay.
			if ((Bounds.Width > 0) && (Bounds.Height > 0) && Visible)
			{
				try	
				{
					Rectangle rectBackground = new Rectangle(0, 0, Bounds.Width, Bounds.Height);
					Graphics g = e.Graphics;

					g.SetClip(e.ClipRectangle);

					if (null == BackgroundImage)
					{
						using (SolidBrush brushBackground = new SolidBrush(BackColor))
						{
							g.FillRectangle(brushBackground, rectBackground);
						}
					}
					else
					{
						// With an image the area is cleared first, then the image is stretched to
						// the full bounds. Because OnBackgroundImageChanged sizes the control to
						// the image, the scale is normally 1:1.
						using (SolidBrush brushTransparent = new SolidBrush(Color.Transparent))
						{
							g.FillRectangle(brushTransparent, rectBackground);
						}
						g.DrawImage(BackgroundImage, rectBackground, 0, 0, BackgroundImage.Width, BackgroundImage.Height, GraphicsUnit.Pixel);
					}
				}
				catch (Exception exc)
				{
					// Paint errors are only written to the console and swallowed, so a bad image
					// or font leaves a partly drawn frame.
					StackFrame stackFrame = new StackFrame(true);
					Console.WriteLine("\nException: {0}, \n\t{1}, \n\t{2}, \n\t{3}\n", GetType(), stackFrame.GetMethod(), stackFrame.GetFileLineNumber(), exc.Message);
				}
			}
		}

		//---------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			if ((Bounds.Width > 0) && (Bounds.Height > 0) && Visible)
			{
				try	
				{
					//
					// Draw the Title, Commentary, Copyright and Version.
					//
					Graphics g = e.Graphics;

					g.SetClip(e.ClipRectangle);

					g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

					// Calculate area left below background image
					float fClientRectY = ClientRectangle.Height;

					// Text starts in the bottom sixth of the client area. Example: height 320
					// gives 266.67, rounded up to 267, plus leading 6 sets the running offset to
					// 273. The title height is added before the title is drawn, so the title's top
					// sits one line below that.
					float fAreaBelowBackgroundImage = fClientRectY / 6 * 5;

					// Recomputed on every paint, so offsets never build up across repaints.
					m_nTextOffsetY = Convert.ToInt32(Math.Ceiling(fAreaBelowBackgroundImage)) + m_nLeading;

					// Draw title
					if (TitleString != string.Empty)
					{
						using (Font boldFont = new Font(Font, FontStyle.Bold))
						{
							SizeF szTitleSize = g.MeasureString(TitleString, boldFont, ClientRectangle.Width, m_stringFormat);			
							// Next available position to draw
							m_nTextOffsetY += Convert.ToInt32(Math.Ceiling(szTitleSize.Height)) ;

							// Get a rectangle inside of the client rectangle that is left
							// bottom for our title and doesn't overwrite the box.
							RectangleF rectTitle = new RectangleF(ClientRectangle.Left + m_nTextOffsetX,
								ClientRectangle.Top + m_nTextOffsetY,
								szTitleSize.Width,
								szTitleSize.Height);

							using (SolidBrush fontBrush = new SolidBrush(ForeColor))
							{
								g.DrawString(TitleString, boldFont, fontBrush, rectTitle, m_stringFormat);
							}
						}

						// Add a leading space
						m_nTextOffsetY += m_nLeading;
					}

					// Draw commentary
					if (CommentaryString != string.Empty)
					{						
						SizeF szCommentarySize = g.MeasureString(CommentaryString, Font, ClientRectangle.Width, m_stringFormat);

						// Next available position to draw
						m_nTextOffsetY += Convert.ToInt32(Math.Ceiling(szCommentarySize.Height)) ;

						// Get a rectangle inside of the client rectangle that is left
						// bottom for our title and doesn't overwrite the box.
						RectangleF rectNote = new RectangleF(ClientRectangle.Left + m_nTextOffsetX,
							ClientRectangle.Top + m_nTextOffsetY,
							szCommentarySize.Width,
							szCommentarySize.Height);

						using (SolidBrush fontBrush = new SolidBrush(ForeColor))
						{
							g.DrawString(CommentaryString, Font, fontBrush, rectNote, m_stringFormat);
						}
					}

					// Draw version
					if (VersionString != string.Empty)
					{						
						// The version position ignores the running offset. It sits at VersionX,
						// one line height plus VersionY below the top.
						SizeF szVersionSize = g.MeasureString(VersionString, Font, ClientRectangle.Width, m_stringFormat);

						// Next available position to draw
						m_nTextOffsetY += Convert.ToInt32(Math.Ceiling(szVersionSize.Height)) ;

						// Draw Lower Right
						RectangleF rectVersion = new RectangleF(ClientRectangle.Left + m_nVersionX, 
							ClientRectangle.Top + szVersionSize.Height + m_nVersionY, 
							szVersionSize.Width, 
							szVersionSize.Height);

						using (SolidBrush fontBrush = new SolidBrush(ForeColor))
						{
							g.DrawString(VersionString, Font, fontBrush, rectVersion, m_stringFormat);
						}
					}

					// Draw copyright
					if (CopyrightString != null && CopyrightString.Length > 0)
					{						
						SizeF szCopyrightSize = g.MeasureString(CopyrightString[0], CopyrightFont, ClientRectangle.Width, m_stringFormat);

						// Next available position to draw
						m_nTextOffsetY += Convert.ToInt32(Math.Ceiling(szCopyrightSize.Height)) ;

						// Draw Lower Right
						using (SolidBrush fontBrush = new SolidBrush(ForeColor))
						{
							for (int i = 0; i < CopyrightString.Length; ++i)
							{
								RectangleF rectCopyright = new RectangleF(ClientRectangle.Left + m_nCopyrightX, 
									ClientRectangle.Top + szCopyrightSize.Height * (i + 1) + m_nCopyrightY, 
									szCopyrightSize.Width, 
									szCopyrightSize.Height);

								g.DrawString(CopyrightString[i], CopyrightFont, fontBrush, rectCopyright, m_stringFormat);
							}
						}
					}
				}
				catch (Exception exc)
				{
					StackFrame stackFrame = new StackFrame(true);
					Console.WriteLine("\nException: {0}, \n\t{1}, \n\t{2}, \n\t{3}\n", GetType(), stackFrame.GetMethod(), stackFrame.GetFileLineNumber(), exc.Message);
				}
			}
		}

		/// <summary>
		/// Update size of this control to be consistent with its background image size.
		/// </summary>
		protected override void OnBackgroundImageChanged(EventArgs e)
		{
			base.OnBackgroundImageChanged(e);

			if (BackgroundImage != null)
			{
				// The control takes the image's exact size and is re-centred, so setting a
				// background image both sizes and places the splash.
				Width = BackgroundImage.Width;
				Height = BackgroundImage.Height;
				Reorient();
			}

			Refresh();
		}

		/// <summary>
		///		Ensure that we are always a topmost window and don't
		///		appear on the TaskBar.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Topmost keeps the splash above ordinary windows, and the tool-window style keeps
				// it off the taskbar. No parent is set here because OnHandleCreated attaches it to
				// the desktop.
				cp.ExStyle |= WS_EX_TOPMOST | WS_EX_TOOLWINDOW;
				cp.Parent = IntPtr.Zero;
				
				return cp;
			}
		}

		#region Private functions

		/// <summary>
		/// Center the splash screen in the working area of the primary screen.
		/// </summary>
		private void Reorient()
		{
			Rectangle workingArea = SystemInformation.WorkingArea;
			// Centres within the working-area size. Example: a 1920 by 1040 working area and a 420
			// by 320 splash give (750, 360).
			int x = (workingArea.Width - Width) / 2;
			int y = (workingArea.Height - Height) / 2;
			Location = new Point(x, y);
		}

		public static SplashScreen Instance
		{
			get
			{
				lock (m_LockObject)
				{
					// A disposed instance is replaced. A static setter called after disposal
					// therefore builds a fresh hidden splash with default text.
					if (m_Instance == null || m_Instance.IsDisposed)
					{
						m_Instance = new SplashScreen();
					}
					return m_Instance;
				}
			}
		}

		/// <summary>
		/// Get/Set commentary text to show in splash screen.
		/// </summary>
		private string CommentaryString
		{
			get
			{
				return m_strCommentaryString;
			}
			set
			{
				m_strCommentaryString = value;
				// Every property setter repaints at once, so each Set call costs a full redraw.
				Refresh();
			}
		}

		private string[] CopyrightString
		{
			get
			{
				return m_strCopyrightString;
			}
			set
			{
				m_strCopyrightString = value;
				Refresh();
			}
		}

		private int CopyrightX
		{
			get
			{
				return m_nCopyrightX;
			}
			set
			{
				m_nCopyrightX = value;
				Refresh();
			}
		}

		private int CopyrightY
		{
			get
			{
				return m_nCopyrightY;
			}
			set
			{
				m_nCopyrightY = value;
				Refresh();
			}
		}

		private Font CopyrightFont
		{
			get
			{
				return m_CopyrightFont;
			}
			set
			{
				m_CopyrightFont = value;
				Refresh();
			}
		}

		private string VersionString
		{
			get
			{
				return m_strVersionString;
			}
			set
			{
				m_strVersionString = value;
				Refresh();
			}
		}

		private int VersionX
		{
			get
			{
				return m_nVersionX;
			}
			set
			{
				m_nVersionX = value;
				Refresh();
			}
		}

		private int VersionY
		{
			get
			{
				return m_nVersionY;
			}
			set
			{
				m_nVersionY = value;
				Refresh();
			}
		}

		/// <summary>
		/// Set/Get title text to show in splash screen.
		/// </summary>
		private string TitleString
		{
			get
			{
				return m_strTitleString;
			}
			set
			{
				m_strTitleString = value;
				Refresh();
			}
		}

		private int Leading
		{
			get
			{
				return m_nLeading;
			}
			set
			{
				m_nLeading = value;
				Refresh();
			}
		}
		#endregion
		
		#region Public functions
		/// <summary>
		/// Centers the <see cref="SplashScreen.Instance"/> to the primary screen.
		/// </summary>
		public static void BeginDisplay()
		{
			Instance.Reorient();
			Instance.Visible = true;
			// SetWindowPos below needs a window handle, so the control is created first if it has
			// not been.
			if (!Instance.Created)
			{
				Instance.CreateControl();
			}
			// Moves the window out of the topmost band that CreateParams requested, without
			// changing its size or position. Other topmost windows can then cover it.
			SetWindowPos(Instance.Handle, (IntPtr)HWND_NONTOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
			Instance.Refresh();
		}

		/// <summary>
		/// Close SplashScreen
		/// </summary>
		public static void EndDisplay()
		{
			// Only hides the window. The instance stays alive and the next BeginDisplay shows it
			// again.
			Instance.Visible = false;
		}
				
		/// <summary>
		/// Set the text to be displayed as title
		/// </summary>
		/// <param name="title">Text of title</param>
		public static void SetTitleString(string title)
		{
			Instance.TitleString = title;
		}

		/// <summary>
		/// Set the text to be displayed as introduction/commentary
		/// </summary>		
		/// <param name="commentary">Text of commentary/introduction</param>
		public static void SetCommentaryString(string commentary)
		{
			Instance.CommentaryString = commentary;
		}

		/// <summary>
		/// Set the text to be displayed as copyright
		/// </summary>		
		/// <param name="copyright">Text of copyright</param>
		public static void SetCopyrightString(string[] copyright)
		{
			Instance.CopyrightString = copyright;
		}

		/// <summary>
		/// Set the position to display copyright	
		/// </summary>		
		/// <param name="x">X coordinate of copyright</param>
		/// <param name="y">Y coordinate of copyright</param>
		public static void SetCopyrightPosition(int x, int y)
		{
			Instance.CopyrightX = x;
			Instance.CopyrightY = y;
		}

		/// <summary>
		/// Set the text to be displayed as version
		/// </summary>		
		/// <param name="version">Text of version</param>
		public static void SetVersionString(string version)
		{
			Instance.VersionString = version;
		}

		/// <summary>
		/// Set the position to display version	
		/// </summary>		
		/// <param name="x">X coordinate of version text</param>
		/// <param name="y">Y coordinate of version text</param>
		public static void SetVersionPosition(int x, int y)
		{
			Instance.VersionX = x;
			Instance.VersionY = y;
		}

		/// <summary>
		/// Set the background image to display.
		/// </summary>
		/// <param name="image">Image to set.</param>
		public static void SetBackgroundImage(Image image)
		{
			Instance.BackgroundImage = image;
		}

		/// <summary>
		/// Leading space for texts
		/// </summary>
		/// <param name="leading">Leading</param>
		public static void SetLeading(int leading)
		{
			Instance.Leading = leading;
		}

		/// <summary>
		/// Set font to show copyright
		/// </summary>
		/// <param name="copyrightFont">Copyright font</param>
		public static void SetCopyrightFont(Font copyrightFont)
		{
			Instance.CopyrightFont = copyrightFont;
		}
		#endregion
	}
}
