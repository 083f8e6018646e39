/*
 * Checks that ModelBase's OnPropertyChanged raises PropertyChanged once per setter call, with the
 * right property name and the model as sender.
 */
using System.Collections.Generic;
using UIShared.ViewModel;
using Xunit;

namespace UIShared.Tests
{
    public class ModelBaseTests
    {
        private class Model : ModelBase
        {
            private int count;
            private string name;

            public int Count
            {
                get { return count; }
                // Passes the name explicitly, while Name below uses the parameterless call, so
                // both forms are covered.
                set { count = value; OnPropertyChanged("Count"); }
            }

            public string Name
            {
                get { return name; }
                set { name = value; OnPropertyChanged(); }
            }
        }

        [Fact]
        public void APropertyChangeRaisesPropertyChangedOnceWithItsName()
        {
            var model = new Model();
            // Collecting names in order also catches a duplicated or missing event.
            var raised = new List<string>();
            model.PropertyChanged += (sender, e) =>
            {
                Assert.Same(model, sender);
                raised.Add(e.PropertyName);
            };

            model.Count = 3;
            model.Name = "ME1";

            // A setter that names no property is reported under its own name.
            Assert.Equal(new[] { "Count", "Name" }, raised);
        }
    }
}
