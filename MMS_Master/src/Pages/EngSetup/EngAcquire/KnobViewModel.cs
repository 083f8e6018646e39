/*
 * Holds a titled integer value for a knob, and each setter raises change notification only when it
 * receives a different value.
 */
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
        public class KnobViewModel : ModelBase
        {
            private string title;
            public string Title
            {
                get { return title; }
                set
                {
                    if (title != value)
                    {
                        title = value;
                        OnPropertyChanged("Title");
                    }
                }
            }

            /// <summary>
            /// Starts at 1, so setting 1 on a fresh knob raises no notification.
            /// </summary>
            private int knobValue = 1;
            public int Value
            {
                get { return knobValue; }
                set
                {
                    if (knobValue != value)
                    {
                        knobValue = value;
                        OnPropertyChanged("Value");
                    }
                }
            }
        }
}
