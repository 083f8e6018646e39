using System;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// One line of a message window's list: its text, the time it came, and whether it is an
    /// active (alarm) message or a warning.
    /// </summary>
    public class MsgListItem
    {
        public MsgListItem(string message)
            : this(message, false, false)
        {
        }

        public MsgListItem(string message, bool isMsgActive, bool isWarning)
        {
            Message = message;
            IsMsgActive = isMsgActive;
            IsWarning = isWarning;
            Time = DateTime.Now;
        }

        public string Message { get; private set; }
        public bool IsMsgActive { get; private set; }
        public bool IsWarning { get; private set; }
        public DateTime Time { get; private set; }
    }
}
