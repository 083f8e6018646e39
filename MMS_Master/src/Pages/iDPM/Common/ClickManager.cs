using System;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Tells a double click from single clicks on touch items that only report single clicks: a
    /// second click on the same item within the system double-click time is a double click.
    /// </summary>
    public class ClickManager<T> where T : class
    {
        private T lastItem;
        private DateTime lastClick = DateTime.MinValue;

        /// <summary>
        /// Runs onDoubleClick when this click completes a double click on the item; otherwise
        /// remembers the click and runs onSingleClick, if given.
        /// </summary>
        public void DoubleClickIfValid(T item, Action<T> onDoubleClick, Action<T> onSingleClick = null)
        {
            DateTime now = DateTime.Now;
            if (item != null && item == lastItem
                && (now - lastClick).TotalMilliseconds <= System.Windows.Forms.SystemInformation.DoubleClickTime)
            {
                Reset();
                onDoubleClick(item);
            }
            else
            {
                lastItem = item;
                lastClick = now;
                if (onSingleClick != null)
                {
                    onSingleClick(item);
                }
            }
        }

        /// <summary>
        /// Forgets the last click.
        /// </summary>
        public void Reset()
        {
            lastItem = null;
            lastClick = DateTime.MinValue;
        }
    }
}
