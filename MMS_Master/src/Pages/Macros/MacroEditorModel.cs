/*
 * Holds the macro editor's page state in one lazily created shared instance. MasterMacroLine is
 * the 1-based number of the current line, checked against MacroMgr's line count, and 0 means no
 * line. EditLineEnable is derived from it, so setting MasterMacroLine raises notifications for
 * both.
 */
using System;
using System.Windows.Controls;
using SharedEnums;
using LogNut;

namespace MMS_Master.Pages.Macros
{
	public class MacroEditorModel : PageModelBase
	{
		/// <summary>
		/// Protected, so callers reach the object through Instance. It allocates five empty knob
		/// slots.
		/// </summary>
		protected MacroEditorModel()
		{
			try
			{
				this.KnobControls = new CustomControls.MMS_Knob_Control[5];
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private int masterMacroLine = 0;
		public int MasterMacroLine
		{
			get
			{
				return this.masterMacroLine;
			}
			set
			{
				// Numbers above the line count fall back to 0. For example, with 4 lines, setting
				// 5 stores 0 while setting 4 is kept. Negative values are not checked.
				if (value > MacroMgr.Instance.MacroLines.Count)
					this.masterMacroLine = 0;
				else
					this.masterMacroLine = value;
				this.OnPropertyChanged("MasterMacroLine");
				// EditLineEnable reads MasterMacroLine, so its bindings must be told to re-read as
				// well.
				this.OnPropertyChanged("EditLineEnable");
			}
		}

		public bool EditLineEnable
		{
			get
			{
				// Line numbers are 1-based, so the list index below is MasterMacroLine - 1. Lines
				// holding a SetListElement token are not editable here.
				if (this.MasterMacroLine == 0)
					return false;

				else if (MacroMgr.Instance.MacroLines[this.MasterMacroLine - 1].MacroLineInfo.ECplToken == E_CplToken.SetListElement)
					return false;
				else
					return true;
			}
		}

		private static MacroEditorModel instance = null;
		public static MacroEditorModel Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new MacroEditorModel();
				}
				return instance;
			}
		}

		private ItemsControl macroLineItemControl;
		public ItemsControl MacroLineItemControl
		{
			get
			{ return this.macroLineItemControl; }
			set 
			{ 
				this.macroLineItemControl = value;
				this.OnPropertyChanged("MacroLineItemControl");
			}
		}

		private bool isInsertNewComment;
		public bool IsInsertNewComment
		{ 
			get 
			{ 
				return this.isInsertNewComment; 
			} 
			set
			{
				this.isInsertNewComment = value;
				this.OnPropertyChanged("IsInsertNewComment");
			}
		}

		/// <summary>
		/// Selects the first line when any exist; otherwise it clears the selection to 0.
		/// </summary>
		public void ResetMasterMacroLine()
		{
			if(MacroMgr.Instance.MacroLines.Count == 0)
				this.MasterMacroLine = 0;
			else
				this.MasterMacroLine= 1;
		}
	}
}
