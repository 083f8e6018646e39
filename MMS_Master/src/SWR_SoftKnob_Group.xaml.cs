/*
 * Keeps five knob controls in a group so that at most one is selected. Each of the five click
 * handlers runs the same logic for its own knob. Checking a knob leaves it active and makes the
 * other four inactive and unchecked. Unchecking it makes all five active again and clears the
 * other four. Every handler and the constructor log any exception through LogManager instead of
 * letting it escape.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LogNut;

namespace MMS_Master
{
	public partial class SWR_SoftKnob_Group : UserControl
	{
		#region CONSTRUCTOR
		/// <summary>
		/// A failure in InitializeComponent is logged and swallowed, so creating the control
		/// doesn't throw from here, though the named child controls may then be left unset.
		/// </summary>
		public SWR_SoftKnob_Group()
		{
			try
			{
				//INIT
				this.InitializeComponent();
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}
		#endregion
		private void control1_click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Comparing with true sends a null checked state, if the property allows one, down
				// the else branch as if unchecked.
				if (control1.IsChecked == true)
				{
					// The clicked knob keeps IsActive true in both branches, so it stays usable
					// for unchecking.
					control1.IsActive = true;
					control2.IsActive = false;
					control2.IsChecked = false;
					control3.IsActive = false;
					control3.IsChecked = false;
					control4.IsActive = false;
					control4.IsChecked = false;
					control5.IsActive = false;
					control5.IsChecked = false;
				}
				else
				{
					// Example: with control1 checked, clicking it again clears its check, so this
					// branch reactivates knobs 2 to 5 and leaves every knob unchecked.
					control1.IsActive = true;
					control2.IsActive = true;
					control2.IsChecked = false;
					control3.IsActive = true;
					control3.IsChecked = false;
					control4.IsActive = true;
					control4.IsChecked = false;
					control5.IsActive = true;
					control5.IsChecked = false;
				}
			}
			catch (Exception exc)
			{
				// Properties set before the exception keep their new values, so the group can end
				// in a mixed state.
				LogManager.LogException(exc);
			}
		}
		private void control2_click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Same rule as control1_click, with control2 as the selected knob.
				if (control2.IsChecked == true)
				{
					control2.IsActive = true;
					control1.IsActive = false;
					control1.IsChecked = false;
					control3.IsActive = false;
					control3.IsChecked = false;
					control4.IsActive = false;
					control4.IsChecked = false;
					control5.IsActive = false;
					control5.IsChecked = false;
				}
				else
				{
					control2.IsActive = true;
					control1.IsActive = true;
					control1.IsChecked = false;
					control3.IsActive = true;
					control3.IsChecked = false;
					control4.IsActive = true;
					control4.IsChecked = false;
					control5.IsActive = true;
					control5.IsChecked = false;
				}
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}
		private void control3_click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Same rule with control3 selected; the other four are deactivated and unchecked.
				if (control3.IsChecked == true)
				{
					control3.IsActive = true;
					control1.IsActive = false;
					control1.IsChecked = false;
					control2.IsActive = false;
					control2.IsChecked = false;
					control4.IsActive = false;
					control4.IsChecked = false;
					control5.IsActive = false;
					control5.IsChecked = false;
				}
				else
				{
					control3.IsActive = true;
					control1.IsActive = true;
					control1.IsChecked = false;
					control2.IsActive = true;
					control2.IsChecked = false;
					control4.IsActive = true;
					control4.IsChecked = false;
					control5.IsActive = true;
					control5.IsChecked = false;
				}
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}
		private void control4_click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Same rule with control4 selected.
				if (control4.IsChecked == true)
				{
					control4.IsActive = true;
					control1.IsActive = false;
					control1.IsChecked = false;
					control2.IsActive = false;
					control2.IsChecked = false;
					control3.IsActive = false;
					control3.IsChecked = false;
					control5.IsActive = false;
					control5.IsChecked = false;
				}
				else
				{
					control4.IsActive = true;
					control1.IsActive = true;
					control1.IsChecked = false;
					control2.IsActive = true;
					control2.IsChecked = false;
					control3.IsActive = true;
					control3.IsChecked = false;
					control5.IsActive = true;
					control5.IsChecked = false;
				}
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}

		private void control5_click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Same rule with control5 selected. Each handler sets only the other knobs'
				// IsChecked, because the clicked knob's own state already comes from the click.
				if (control5.IsChecked == true)
				{
					control5.IsActive = true;
					control1.IsActive = false;
					control1.IsChecked = false;
					control2.IsActive = false;
					control2.IsChecked = false;
					control3.IsActive = false;
					control3.IsChecked = false;
					control4.IsActive = false;
					control4.IsChecked = false;
				}
				else
				{
					control5.IsActive = true;
					control1.IsActive = true;
					control1.IsChecked = false;
					control2.IsActive = true;
					control2.IsChecked = false;
					control3.IsActive = true;
					control3.IsChecked = false;
					control4.IsActive = true;
					control4.IsChecked = false;
				}
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}
	}
}
