/*
 * Edits the frame's engineering sources through EngSourceDefModel. Each row command carries its
 * EngSrcItem, opens the shared keyboard or keypad dialog, and passes the accepted value to a model
 * setter. Each dialog reports its outcome through Tag: the command sets it to false before
 * ShowDialog and the Enter handler sets it to true, so closing any other way discards the input.
 * The model's subscription follows the page's life: it starts in the constructor and in
 * Resubscribe, and stops in CleanUpResources.
 */
using System;
using System.Windows;
using System.Windows.Input;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Models.EngSetup;
using EngSrcItem = Devices.ListEngSource.EngSrcItem;

namespace MMS_Master.Pages.EngSetup
{
	/// <summary>
	/// Engineering source definition page: the frame's engineering sources, one row each, on the
	/// source definition model; names come from the keyboard, inputs from the keypad.
	/// </summary>
	public partial class Eng_SourceDef : PageBase
	{
		private EngSourceDefModel model;
		private SWR_Keyboard_Input keyboard;
		private SWR_Num_Input keypad;

		public Eng_SourceDef()
		{
			try
			{
				InitializeComponent();
				model = new EngSourceDefModel(SystemResources.Frame);
				DataContext = model;
				model.Subscribe();

				// One keyboard and one keypad are created here and reused by every row.
				keyboard = new SWR_Keyboard_Input();
				keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
				keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
				keyboard.Owner = Application.Current.MainWindow;

				// The keypad serves both the video input and the key input commands; its 0 to
				// 65535 range matches the ushort that ShowKeypad parses.
				keypad = new SWR_Num_Input();
				keypad.Enter += new SWR_Num_Input.EnterEventHandler(Keypad_Enter);
				keypad.Cancel += new SWR_Num_Input.CancelEventHandler(Keypad_Cancel);
				keypad.KnobMin = 0;
				keypad.KnobMax = ushort.MaxValue;
				keypad.Owner = Application.Current.MainWindow;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnNameCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			EngSrcItem source = e.Parameter as EngSrcItem;
			if (source != null)
			{
				keyboard.HeaderMsg = Properties.Resources.ENGSETUP_SOURCEDEF_ENGINEERINGNAME;
				keyboard.Input = source.EngSourceName;
				// Leaving the keyboard without Enter counts as a cancel.
				keyboard.Tag = false;
				keyboard.ShowDialog();
				if ((bool)keyboard.Tag)
				{
					model.SetName(source, keyboard.Input.ToString());
				}
			}
		}

		private void OnVideoInputCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			EngSrcItem source = e.Parameter as EngSrcItem;
			ushort input;
			if (source != null && ShowKeypad(Properties.Resources.ENGSETUP_SOURCEDEF_VIDEOIN, source.VideoInput, out input))
			{
				model.SetVideoInput(source, input);
			}
		}

		private void OnKeyInputCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			EngSrcItem source = e.Parameter as EngSrcItem;
			ushort input;
			if (source != null && ShowKeypad(Properties.Resources.ENGSETUP_SOURCEDEF_KEYIN, source.SourceKeyInput, out input))
			{
				model.SetKeyInput(source, input);
			}
		}

		private void OnKeyModeCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			EngSrcItem source = e.Parameter as EngSrcItem;
			if (source == null)
				return;
			// Commands are told apart by comparing them with the instances in the page resources;
			// any command that is neither NoKeyCommand nor ChromaKeyCommand sets LinearKey.
			if (e.Command == Resources["NoKeyCommand"])
				model.SetKeyMode(source, E_KeyMode.NoKey);
			else if (e.Command == Resources["ChromaKeyCommand"])
				model.SetKeyMode(source, E_KeyMode.ChromaKey);
			else
				model.SetKeyMode(source, E_KeyMode.LinearKey);
		}

		private void OnShapedCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			EngSrcItem source = e.Parameter as EngSrcItem;
			if (source != null)
			{
				// The new value is the inverse of the item's current Shaped value.
				model.SetShaped(source, !source.Shaped);
			}
		}

		/// <summary>
		/// Shows the keypad with the current value; true with the typed number when Enter was pressed.
		/// </summary>
		private bool ShowKeypad(string header, ushort current, out ushort value)
		{
			keypad.HeaderMsg = header;
			keypad.Input = current;
			keypad.Tag = false;
			keypad.ShowDialog();
			// The out value must be set before returning; it stays 0 when Enter was not pressed,
			// because the && skips TryParse.
			value = 0;
			// Input is turned into text whatever type it holds. Text that is not a whole number
			// from 0 to 65535, such as 70000, makes TryParse fail and the call return false; "12"
			// returns true with 12.
			return (bool)keypad.Tag && ushort.TryParse(Convert.ToString(keypad.Input), out value);
		}

		private void Keyboard_Enter(object sender, object value)
		{
			keyboard.Tag = true;
			// Collapsing the window ends the modal ShowDialog, so control returns to the command
			// with Tag already true.
			keyboard.Visibility = Visibility.Collapsed;
		}

		private void Keyboard_Cancel(object sender)
		{
			keyboard.Tag = false;
		}

		private void Keypad_Enter(object sender, object value)
		{
			// The typed value is stored in Input because that is what ShowKeypad reads after
			// ShowDialog returns.
			keypad.Input = value;
			keypad.Tag = true;
			keypad.Visibility = Visibility.Collapsed;
		}

		private void Keypad_Cancel(object sender)
		{
			keypad.Tag = false;
			keypad.Visibility = Visibility.Collapsed;
		}

		public override void CleanUpResources()
		{
			// Pairs with Resubscribe: the model stops listening while the page is put away and
			// starts again when the page returns.
			model.Unsubscribe();
			base.CleanUpResources();
		}

		public override void Resubscribe()
		{
			model.Subscribe();
			base.Resubscribe();
		}
	}
}
