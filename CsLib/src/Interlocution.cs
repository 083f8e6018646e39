/*
 * Routes user-facing notices, mistake warnings and error reports to GvMessageBox, and fills in a
 * parent window and a titlebar caption before each call. When no window is given, most overloads
 * fall back to the application's MainWindow. Captions start with a prefix that is looked up once,
 * from the running IApp or else from the short name given to the constructor, and then reused.
 * Mistake and error titles that have no caption from the caller take the next phrase from a
 * rotating list, so repeated dialogs vary their wording.
 */
namespace CsLib {
    using System;

    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Holds a cached titlebar prefix and a rotating position in the list of dismay phrases, so one
    /// instance should be reused for the life of the application.
    /// </summary>
    public class Interlocution : IInterlocution {
        /// <summary>
        /// Fallback prefix, used only when Application.Current is not an IApp the first time the
        /// prefix is read.
        /// </summary>
        private string _sAppNameShort;
        /// <summary>
        /// Stays null until DialogTitlebarPrefix is first read, and is filled lazily there.
        /// </summary>
        private string _sTitlebarPrefix;

        /// <summary>
        /// Index of the next phrase that GetAnExpressionOfDismay returns, always kept within the
        /// bounds of the array below.
        /// </summary>
        private int _indexIntoExpressionsOfDismay = 0;

        private string[] _someExpressionsOfDismay = {
            "Oops!",
            "Oh man!",
            "Well isn't that special!",
            "Well, it's like this..",
            "Awh crap!",
            };

        /// <summary>
        /// The short name is only stored here and becomes the prefix only if no IApp is found on
        /// first use.
        /// </summary>
        public Interlocution(string sShortApplicationName) {
            _sAppNameShort = sShortApplicationName;
        }

        protected virtual string DialogTitlebarPrefix {
            get {
                // The prefix is resolved once and then cached, so a later change to the app's
                // prefix is not seen. If the app returns null, the lookup is repeated on the next
                // read.
                if (_sTitlebarPrefix == null) {
                    IApp app = Application.Current as IApp;
                    if (app != null) {
                        _sTitlebarPrefix = app.DialogTitlebarPrefix;
                    } else {
                        _sTitlebarPrefix = _sAppNameShort;
                    }
                }
                return _sTitlebarPrefix;
            }
        }
        public void NotifyUser(string ofWhat) {
            this.NotifyUser(ofWhat, null, null);
        }
        public void NotifyUser(string ofWhat, string caption) {
            this.NotifyUser(ofWhat, caption, null);
        }
        public void NotifyUser(string ofWhat, Window parent) {
            this.NotifyUser(ofWhat, null, parent);
        }
        /// <summary>
        /// All NotifyUser overloads without a timeout end here and pass 0 as the timeout. For
        /// example, prefix "App" with caption "Saved" gives the title "App:  Saved", while a blank
        /// caption leaves only "App".
        /// </summary>
        public void NotifyUser(string ofWhat, string caption, Window parent) {
            if (parent == null) {
                parent = Application.Current.MainWindow;
            }
            string sFullCaption = this.DialogTitlebarPrefix;
            if (!String.IsNullOrWhiteSpace(caption)) {
                sFullCaption += ":  " + caption;
            }
            GvMessageBox.NotifyUser("UserNotification:", ofWhat, sFullCaption, GvMessageBoxButtons.Ok, GvMessageBoxType.Information, parent, 0);
        }

        /// <summary>
        /// Same caption and parent rules as the three-argument overload, but the caller's timeout
        /// is handed on to GvMessageBox.
        /// </summary>
        public void NotifyUser(string ofWhat, string caption, Window parent, uint timeoutInSeconds) {
            if (parent == null) {
                parent = Application.Current.MainWindow;
            }
            string sFullCaption = this.DialogTitlebarPrefix;
            if (!String.IsNullOrWhiteSpace(caption)) {
                sFullCaption += ":  " + caption;
            }
            GvMessageBox.NotifyUser("UserNotification:", ofWhat, sFullCaption, GvMessageBoxButtons.Ok, GvMessageBoxType.Information, parent, timeoutInSeconds);
        }

        /// <summary>
        /// The title is the prefix plus the next dismay phrase, and the parent is always
        /// MainWindow.
        /// </summary>
        public void NotifyUserOfMistake(string what) {
            string title = this.DialogTitlebarPrefix + ":  " + this.GetAnExpressionOfDismay();
            Window parent = Application.Current.MainWindow;
            GvMessageBox.NotifyUserOfMistake(what, title, parent);
        }
        /// <summary>
        /// The caption is passed on exactly as given, with no prefix added, so callers that want a
        /// product name must build it into the caption themselves, as ResultOfParse.Complain does.
        /// </summary>
        public void NotifyUserOfMistake(string what, string captionWithoutPrefix) {
            Window parent = Application.Current.MainWindow;
            GvMessageBox.NotifyUserOfMistake(what, captionWithoutPrefix, parent);
        }
        /// <summary>
        /// Unlike the other overloads, a null parent is passed through unchanged here rather than
        /// replaced by MainWindow.
        /// </summary>
        public void NotifyUserOfMistake(string what, Window parent) {
            string title = this.DialogTitlebarPrefix + ":  " + this.GetAnExpressionOfDismay();
            GvMessageBox.NotifyUserOfMistake(what, title, parent);
        }
        public void NotifyUserOfMistake(string what, string captionWithoutPrefix, Window parent) {
            if (parent == null) {
                parent = Application.Current.MainWindow;
            }
            string title = this.DialogTitlebarPrefix + ":  " + captionWithoutPrefix;
            GvMessageBox.NotifyUserOfMistake(what, title, parent);
        }

        /// <summary>
        /// Shows a Warning-type box through the general NotifyUser path, so that it can take an
        /// instruction line and a timeout, which the mistake call above does not accept.
        /// </summary>
        public void NotifyUserOfMistake(string instruction, string text, string captionWithoutPrefix, Window parent, uint timeoutInSeconds) {
            if (parent == null) {
                parent = Application.Current.MainWindow;
            }
            string title = this.DialogTitlebarPrefix + ":  " + captionWithoutPrefix;
            GvMessageBox.NotifyUser(instruction, text, title, GvMessageBoxButtons.Ok, GvMessageBoxType.Warning, parent, timeoutInSeconds);
        }

        public void NotifyUserOfError(string toUser, string toDeveloper, Exception exception) {
            this.NotifyUserOfError(toUser, toDeveloper, exception, null);
        }
        public void NotifyUserOfError(string toUser, string toDeveloper, Window parent) {
            this.NotifyUserOfError(toUser, toDeveloper, null, parent);
        }
        /// <summary>
        /// MainWindow is read only when CheckAccess reports that this is the application's own
        /// thread. On any other thread the parent stays null, so an error raised off the UI thread
        /// can still be reported.
        /// </summary>
        public void NotifyUserOfError(string toUser, string toDeveloper, Exception exception, Window parent) {
            if (parent == null) {
                if (Application.Current.CheckAccess()) {
                    parent = Application.Current.MainWindow;
                }
            }
            string sFullCaption = this.DialogTitlebarPrefix + ":  " + this.GetAnExpressionOfDismay();
            GvMessageBox.NotifyUserOfError(toUser, toDeveloper, sFullCaption, exception, parent, 0);
        }
        public void NotifyUserOfError(Exception exception) {
            this.NotifyUserOfError(exception, null);
        }
        /// <summary>
        /// The exception must not be null, because its ToString text is put into the developer
        /// details.
        /// </summary>
        public void NotifyUserOfError(Exception exception, Window parent) {
            if (parent == null) {
                if (Application.Current.CheckAccess()) {
                    parent = Application.Current.MainWindow;
                }
            }
            string sFullCaption = this.DialogTitlebarPrefix + ":  Error";
            string toUser = "Now this is embarrassing!  The program experienced a problem.";
            string toDeveloper = "Details for the developer:  " + exception.ToString();
            GvMessageBox.NotifyUserOfError(toUser, toDeveloper, sFullCaption, exception, parent, 0);
        }
        /// <summary>
        /// Goes only to standard output, not to any dialog.
        /// </summary>
        public void Log(string sWhat) {
            Console.WriteLine(sWhat);
        }
        // Override in your Interlocution subclass if you want to.  This is
        // the simplest way to show some fun and longer-lasting interactive messages.
        public virtual string GetAnExpressionOfDismay() {
            // Returns the current phrase, then advances the index and wraps it. With five phrases,
            // calls one to five return entries 0 to 4, and the sixth call returns entry 0 again.
            string sNext = this._someExpressionsOfDismay[this._indexIntoExpressionsOfDismay];
            this._indexIntoExpressionsOfDismay++;
            if (this._indexIntoExpressionsOfDismay >= this._someExpressionsOfDismay.Length) {
                this._indexIntoExpressionsOfDismay = 0;
            } // if(this._indexIntoExpressionsOfDismay...
            return sNext;
        } // method
    } // class
} // namespace
