/*
 * Shows the frame's four test pattern signals (top and bottom of two generators) as groups of
 * checkable choices. Each TestPatternSignalModel wraps one system config IProperty and builds one
 * TestPatternChoiceModel per pattern value. Whenever the property raises PropertyChanged, it
 * recomputes every choice's IsChecked from the property's value. A choice's Select writes its
 * pattern into the property through its parent, and the checks follow only through Update. The
 * page model's Subscribe and Unsubscribe pass on to all four signals, and each signal refreshes as
 * soon as it subscribes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Devices;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Models.EngSetup
{
    /// <summary>
    /// Model of the engineering test patterns page: the top and bottom signals of the frame's two
    /// test pattern generators, as its system config holds them.
    /// </summary>
    public class EngTestPatternsModel : ModelBase
    {
        public EngTestPatternsModel(Frame frame)
        {
            Generator1Top = new TestPatternSignalModel(frame.SystemConfig.TestPatternTopSignal);
            Generator1Bottom = new TestPatternSignalModel(frame.SystemConfig.TestPatternBottomSignal);
            Generator2Top = new TestPatternSignalModel(frame.SystemConfig.TestPattern2TopSignal);
            Generator2Bottom = new TestPatternSignalModel(frame.SystemConfig.TestPattern2BottomSignal);
        }

        public TestPatternSignalModel Generator1Top { get; private set; }
        public TestPatternSignalModel Generator1Bottom { get; private set; }
        public TestPatternSignalModel Generator2Top { get; private set; }
        public TestPatternSignalModel Generator2Bottom { get; private set; }

        private IEnumerable<TestPatternSignalModel> Signals
        {
            // A new array is built on each access, always in the order generator 1 top, 1 bottom,
            // 2 top, 2 bottom.
            get { return new[] { Generator1Top, Generator1Bottom, Generator2Top, Generator2Bottom }; }
        }

        public void Subscribe()
        {
            foreach (TestPatternSignalModel signal in Signals)
                signal.Subscribe();
        }

        public void Unsubscribe()
        {
            foreach (TestPatternSignalModel signal in Signals)
                signal.Unsubscribe();
        }
    }

    /// <summary>
    /// One generator signal with one choice per test pattern (eTestPatternTestSignal, first to
    /// last); a choice is checked while the frame's signal is its pattern.
    /// </summary>
    public class TestPatternSignalModel : ModelBase
    {
        private readonly IProperty signal;

        public TestPatternSignalModel(IProperty signal)
        {
            this.signal = signal;
            Choices = new List<TestPatternChoiceModel>();
            // Both ends of the range are included, so a range of 0 to 5 would give six choices, in
            // enum order.
            for (int pattern = (int)eTestPatternTestSignal.kTestPatternFirst; pattern <= (int)eTestPatternTestSignal.kTestPatternLast; pattern++)
            {
                Choices.Add(new TestPatternChoiceModel(this, (eTestPatternTestSignal)pattern));
            }
        }

        public List<TestPatternChoiceModel> Choices { get; private set; }

        public void Subscribe()
        {
            (signal as INotifyPropertyChanged).PropertyChanged += OnSignalPropertyChanged;
            // This aligns the checks with the current value before any change event arrives.
            Update();
        }

        public void Unsubscribe()
        {
            (signal as INotifyPropertyChanged).PropertyChanged -= OnSignalPropertyChanged;
        }

        /// <summary>
        /// Sends the pattern to the frame; the choices follow when the frame reports it.
        /// </summary>
        public void Select(eTestPatternTestSignal pattern)
        {
            // The pattern is stored as an int, which Update reads back through Convert.ToInt32.
            signal.Property = (int)pattern;
        }

        public void Update()
        {
            // The value is read once, so every choice is compared against the same value. A null
            // value unchecks them all. A boxed 3 of any numeric type checks only the choice whose
            // pattern is 3.
            object value = signal.Property;
            foreach (TestPatternChoiceModel choice in Choices)
            {
                choice.IsChecked = value != null && Convert.ToInt32(value) == (int)choice.Pattern;
            }
        }

        private void OnSignalPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // No filter is applied on the property name: any change refreshes every choice.
            Update();
        }
    }

    public class TestPatternChoiceModel : ModelBase
    {
        private readonly TestPatternSignalModel parent;
        private bool isChecked;

        public TestPatternChoiceModel(TestPatternSignalModel parent, eTestPatternTestSignal pattern)
        {
            this.parent = parent;
            Pattern = pattern;
        }

        public eTestPatternTestSignal Pattern { get; private set; }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // Update assigns IsChecked on every choice each time, so this guard keeps
                // unchanged choices from raising events.
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public void Select()
        {
            // IsChecked is not set here; it changes when the frame reports the new signal value.
            parent.Select(Pattern);
        }
    }
}
