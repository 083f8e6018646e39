using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace CsLib
{
    /// <summary>
    /// Tells whether the code runs inside a visual designer rather than in the program, so that
    /// controls and models skip their connections to the frame there.
    /// </summary>
    public static class DesignerProperties
    {
        private static bool? s_isInDesignMode;

        /// <summary>
        /// Asked once of WPF (the default of its design-mode property). Where WPF's framework
        /// cannot be loaded, no designer is running either, and this is false.
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                if (s_isInDesignMode == null)
                {
                    try
                    {
                        s_isInDesignMode = AskWpfWhetherInDesignMode();
                    }
                    catch (Exception)
                    {
                        s_isInDesignMode = false;
                    }
                }
                return s_isInDesignMode.Value;
            }
        }

        /// <summary>Whether the given element is being shown by a designer.</summary>
        public static bool GetIsInDesignMode(DependencyObject element)
        {
            return System.ComponentModel.DesignerProperties.GetIsInDesignMode(element);
        }

        // Kept apart so that only this method needs WPF's framework when it is compiled.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool AskWpfWhetherInDesignMode()
        {
            return (bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty
                .GetMetadata(typeof(DependencyObject)).DefaultValue;
        }
    }
}
