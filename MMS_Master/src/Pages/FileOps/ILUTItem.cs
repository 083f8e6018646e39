/*
 * Base item carrying a numeric LUTID, a Description and a Name as virtual auto-properties; the
 * base setters raise no notification, so subclasses call OnPropertyChanged themselves.
 */
using System.ComponentModel;

namespace MMS_Master.Pages.FileOps
{
    public class ILUTItem : INotifyPropertyChanged
    {
        public virtual uint LUTID 
        { 
            get; 
            set; 
        }

        public virtual string Description 
        { 
            get; 
            set; 
        }

        public virtual string Name 
        { 
            get; 
            set; 
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
