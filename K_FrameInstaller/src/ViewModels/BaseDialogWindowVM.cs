/*
 * A view model for a two-button dialog that exposes its title, text and button captions as
 * bindable properties raising change notifications. Each button's action, supplied by the caller,
 * is wrapped in a RelayCommand. Pressing either button runs that button's action, skipped if null,
 * then the setResult callback, then closes the dialog. Both commands call setResult without a null
 * check.
 */
using System;
using System.Windows;
using System.Windows.Input;
using CsLib;

namespace K_FrameInstaller.ViewModels
{
    class BaseDialogWindowVM : BaseViewModel
    {
        //Datamembers//

        // UI
        private Action _setResult;
        private string _diaglogWindowTitle;
        public string DialogWindowTitle
        {
            get { return _diaglogWindowTitle; }
            set
            {
                // Notify fires only on a real change, so assigning the same string again raises no
                // notification.
                if (_diaglogWindowTitle != value)
                {
                    _diaglogWindowTitle = value;
                    Notify("DialogWindowTitle");
                }
            }
        }

        // Dialog text
        private string _dialogText;
        public string DialogText
        {
            get { return _dialogText; }
            set
            {
                if (_dialogText != value)
                {
                    _dialogText = value;
                    Notify("DialogText");
                }
            }
        }

        // Left button
        private string _leftBtnText;
        public string LeftBtnText
        {
            get { return _leftBtnText; }
            set
            {
                if (_leftBtnText != value)
                {
                    _leftBtnText = value;
                    Notify("LeftBtnText");
                }
            }
        }
        /// <summary>
        /// May be null: the button then only sets the result and closes the dialog.
        /// </summary>
        private Action<object> LeftBtnAction;
        public ICommand LeftBtnCmd { get; private set; }

        // Right button
        private string _rightBtnText;
        public string RightBtnText
        {
            get { return _rightBtnText; }
            set
            {
                if (_rightBtnText != value)
                {
                    _rightBtnText = value;
                    Notify("RightBtnText");
                }
            }
        }
        private Action<object> RightBtnAction;
        public ICommand RightBtnCmd { get; private set; }

        // Constructors//
        public BaseDialogWindowVM(
            Action setResult,
            string dialogWindowTitle, string dialogText,
            string leftBtnText, Action<object> leftBtnAction,
            string rightBtnText, Action<object> rightBtnAction)
        {
            // Shared by both button commands and invoked after the pressed button's own action.
            _setResult = setResult;

            DialogWindowTitle = dialogWindowTitle;

            DialogText = dialogText;

            LeftBtnText = leftBtnText;
            LeftBtnAction = leftBtnAction;

            RightBtnText = rightBtnText;
            RightBtnAction = rightBtnAction;

            // Runs last in the constructor; the command properties have private setters, so these
            // two instances stay bound for the dialog's lifetime.
            InitializeCommands();
        }

        // Logic //
        private void InitializeCommands()
        {
            LeftBtnCmd = new RelayCommand(ExecLeftBtnCmd);
            RightBtnCmd = new RelayCommand(ExecRightBtnCmd);
        }
        private void ExecLeftBtnCmd(Object obj)
        {
            // The action runs before _setResult, so the result callback sees any state the action
            // changed.
            LeftBtnAction?.Invoke(obj);
            _setResult();
            CloseDialog();
        }

        private void ExecRightBtnCmd(Object obj)
        {
            RightBtnAction?.Invoke(obj);
            _setResult();
            CloseDialog();
        }

        private void CloseDialog()
        {
            // Only the first BaseDialogWindowView owned by the main window is closed; if none is
            // owned, nothing closes.
            foreach (Window w in Application.Current.MainWindow.OwnedWindows)
            {
                if (w is BaseDialogWindowView)
                {
                    w.Close();
                    return;
                }
            }
        }
    }
}
