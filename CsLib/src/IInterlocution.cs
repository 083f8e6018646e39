/*
 * Declares the notices the library shows through IApp.TheInterlocution: plain notices,
 * input-mistake warnings and error reports, each in overloads that add a caption, a parent window
 * or a timeout, and a Log method for text.
 */
namespace CsLib {
    using System;
    using System.Windows;

    /// <summary>
    /// User notices, input-mistake warnings and error dialogs (see Interlocution).
    /// </summary>
    public interface IInterlocution {
        void NotifyUser(string ofWhat);
        void NotifyUser(string ofWhat, string caption);
        void NotifyUser(string ofWhat, Window parent);
        void NotifyUser(string ofWhat, string caption, Window parent);
        /// <summary>
        /// The only plain-notice overload that takes a timeout.
        /// </summary>
        void NotifyUser(string ofWhat, string caption, Window parent, uint timeoutInSeconds);
        void NotifyUserOfMistake(string what);
        void NotifyUserOfMistake(string what, string captionWithoutPrefix);
        void NotifyUserOfMistake(string what, Window parent);
        void NotifyUserOfMistake(string what, string captionWithoutPrefix, Window parent);
        /// <summary>
        /// Unlike the other mistake overloads, this one takes an instruction apart from the text,
        /// and a timeout.
        /// </summary>
        void NotifyUserOfMistake(string instruction, string text, string captionWithoutPrefix, Window parent, uint timeoutInSeconds);
        void NotifyUserOfError(string toUser, string toDeveloper, Exception exception);
        void NotifyUserOfError(string toUser, string toDeveloper, Window parent);
        void NotifyUserOfError(string toUser, string toDeveloper, Exception exception, Window parent);
        /// <summary>
        /// These overloads take only an exception, without the user or developer text.
        /// </summary>
        void NotifyUserOfError(Exception exception);
        void NotifyUserOfError(Exception exception, Window parent);
        void Log(string sWhat);
    }
} // namespace
