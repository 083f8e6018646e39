using K_FrameInstaller.Models;
using K_FrameInstaller.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;


namespace K_FrameInstaller
{
    /// <summary>
    /// Interaction logic for BaseDialogWindowView.xaml
    /// </summary>
    public partial class BaseDialogWindowView : Window
    {
        //Storing view model in here for testing purpose
        private BaseDialogWindowVM viewModel;

        /// <summary>
        /// Struct to fill up the argument for dialog creation
        /// </summary>
        public struct BaseDialogArgs
        {
            public string DialogTitle;
            public string DialogText;

            public string LeftBtnText;
            public System.Action<object> LeftBtnAction;

            public string RightBtnText;
            public System.Action<object> RightBtnAction;
        }

        /// <summary>
        /// setResult is passed to the view model together with the button texts and actions; this
        /// view never calls it.
        /// </summary>
        public BaseDialogWindowView(BaseDialogArgs args, Action setResult)
        {
            // The view model is built before InitializeComponent, so the bindings in the markup
            // already find their DataContext when they are created.
            DataContext = new BaseDialogWindowVM(setResult, args.DialogTitle, args.DialogText,
                                                    args.LeftBtnText, args.LeftBtnAction,
                                                    args.RightBtnText, args.RightBtnAction);
            viewModel = DataContext as BaseDialogWindowVM;
            InitializeComponent();
        }

    }
}
