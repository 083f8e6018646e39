/*
 * Hands out a new keyboard input facade bound to a window handle; the facade's constructor is
 * internal.
 */
using System;

namespace KSP.Utility.KeyboardInput
{
    public sealed class KeyboardInputFactory
    {
        public static IKeyboardInput GetKeyboardInputInstance(nint handle)
        {
            return new KeyboardInputFascade(handle);
        }
    }
}
