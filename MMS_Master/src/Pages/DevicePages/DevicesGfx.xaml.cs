/*
 * Code-behind for a graphics-device page that binds to the DevicesGfxVM singleton, subscribes it
 * when the page is built and again on skin change, and unsubscribes it on cleanup. Tab changes,
 * on-screen knob moves and hardware knob turns all go to the view model, keyed by tab index, knob
 * name, knob title or hardware index. A numeric keypad dialog, built once per page, lets the user
 * type a knob value, and the knob title shown as its header later tells the view model which knob
 * to set.
 */
using System;
using System.Threading;
using LogNut;
#region
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MMS_Master.CustomControls;
using MMS_Master.ViewModels.Device;
using EMS.Interfaces.Pages;
using SharedEnums;
using Panel_Control;
#endregion

namespace MMS_Master.Pages.DevicePages
{
	public partial class DevicesGfx : PageBase
	{
		/// <summary>
		/// Taken from DevicesGfxVM.Instance; OnLoaded later makes this object the DataContext in
		/// place of the one assigned in the constructor.
		/// </summary>
		private DevicesGfxVM _viewModel;
        private SWR_Num_Input _keypad;
		
		public DevicesGfx ( )
		{
            try
            {
                this.DataContext = new DevicesGfxVM();
                _viewModel = DevicesGfxVM.Instance;

                // Subscribing runs before InitializeComponent, so the view model is live before
                // the XAML bindings are created.
                Initialize();
                InitializeComponent();

                BuildKeypad();
            }
            catch (Exception ex)
            {
                // A failure is only logged, so any later step is skipped, for example the keypad
                // is never built.
                LogManager.LogException(ex);
            }
		}
		
		/// <summary>
		/// Subscribes the view model.
		/// </summary>
		private void Initialize ( )
		{
            Subscribe();
		}

		/// <summary>
		/// Gets the view model.
		/// </summary>
		/// <value>The view model.</value>
		public DevicesGfxVM ViewModel
		{
			get
			{
				return _viewModel;
			}
		}

        public override PageModelBase PageModel 
        {
            get { return _viewModel; }
            protected set { _viewModel = (DevicesGfxVM) value; }
        }

        /// <summary>
        /// The thread only posts work back to the UI dispatcher at Background priority, so the
        /// DataContext swap waits until higher-priority dispatcher work such as layout and
        /// rendering is done.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
			try
			{
				// From a background thread, assign the DataContext in the dispatcher.
				var td = new Thread(() =>
				{
					try
					{
						lock (this)
						{
							this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() =>
							{
								this.DataContext = this.ViewModel;
								// Unhooking inside the posted action makes the swap happen once,
								// even if the page is loaded again later.
								this.Loaded -= this.OnLoaded;
							}));
						}
					}
					catch (Exception ex)
					{
						LogManager.LogException(ex);
					}
				});
				td.Start();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
        }

        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                TabControl tbControl = sender as TabControl;
                // Passes the zero-based tab position; a sender that is not a TabControl throws
                // here and is only logged.
                ViewModel.ChangeGfxTab(tbControl.SelectedIndex);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        
        /// <summary>
        /// Creates object reference subscription
        /// </summary>
        private void Subscribe()
        {
            try
            {
                ViewModel.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Recreates subscription when changing skins
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                this.Subscribe();
                // The page's own view model is subscribed again before the base class does its
                // part.
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                ViewModel.Unsubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally 
            {
                // In finally, so base cleanup runs even when unsubscribing throws.
                base.CleanUpResources();
            }
        }

        private void BuildKeypad()
        {
            // Entry is limited to six characters; the header is filled per knob each time the
            // keypad is shown.
            _keypad = new SWR_Num_Input()
                          {
                              HeaderMsg = string.Empty,
                              CharLimit = 6,
                              IsSpecialCharAllow = true,
                              IsKnobValue = false
                          };
            // Enter is wired only on this keypad, which OnKeypadEnter also reads its value from.
            _keypad.Enter += OnKeypadEnter;
            _keypad.Owner = Application.Current.MainWindow;
        }

        protected void OnShowKeypad(object sender, MouseButtonEventArgs e)
        {
            var knob = sender as MMS_Knob_Control;            
            // Returns when the knob value prints as an empty string; otherwise the value becomes
            // an int, e.g. a double 12.5 gives 12 because Convert rounds to even.
            if (knob?.KnobValue?.ToString() == string.Empty) return;

            if (_keypad == null) _keypad = new SWR_Num_Input();
            _keypad.Input = Convert.ToInt32(knob.KnobValue);
            // The title is both the dialog header and the key OnKeypadEnter uses to pick the knob;
            // min and max bound what can be typed.
            _keypad.HeaderMsg = knob.Title;
            _keypad.KnobMax = knob.KnobValueMax;
            _keypad.KnobMin = knob.KnobValueMin;
            _keypad.ShowDialog();
        }

        private void OnKeypadEnter(object sender, object value)
        {
            try
            {
                var swr = sender as SWR_Num_Input;
                // A keypad with no header cannot be matched to a knob, so it is ignored.
                if (swr?.HeaderMsg == null) return;

                // Reads the field rather than the sender; both are the same object when the page's
                // own keypad raised Enter.
                int dValue = Convert.ToInt32(_keypad.Input);
                ViewModel.SetKnobValue(swr.HeaderMsg, dValue, E_Cpl2SetType.Set_Value);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                // Hidden in finally so the keypad closes even when the header is missing or
                // setting the value throws.
                _keypad.Visibility = Visibility.Collapsed;
            }
        }

        // Knob
        private void OnKnobValueChanged(object sender, object value)
        {
            var knob = sender as MMS_Knob_Control;
            if (knob == null) return;

            // The knob's Name is the key here, while its Title is the key for set and keypad
            // calls.
            ViewModel.OnKnobValueChanged(knob.Name, value);
        }

        protected void OnKnobValueSet(object sender, object value)
        {
            var knob = sender as MMS_Knob_Control;
            if (knob == null) return;
            // The value passes through decimal before float, e.g. 3.25 becomes 3.25f, and is sent
            // with the knob scale and whether a mouse drove it.
            var incorValue = (float)Convert.ToDecimal(value);

            ViewModel.OnKnobValueSet(knob.Title, incorValue, (float)knob.Scale, knob.IsMouse);
        }

        /// <summary>
        /// The hardware knob index picks which on-page knob to step; index 1 and any index above 4
        /// have no effect.
        /// </summary>
        public override void OnKnobHwTrigger(IKnobControl knob)
        {
            try
            {
                // GPI
                if (knob.Index == 0)
                    KnobGpi.IncKnobValueByHardware(knob);
                // Take ID
                else if (knob.Index == 2)
                    KnobTakeId.IncKnobValueByHardware(knob);
                // Buffer
                else if (knob.Index == 3)
                    KnobBufferNumber.IncKnobValueByHardware(knob);
                // Layer
                else if (knob.Index == 4)
                    KnobLayer.IncKnobValueByHardware(knob);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
    }
}
