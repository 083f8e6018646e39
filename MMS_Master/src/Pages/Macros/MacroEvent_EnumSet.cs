/*
 * Holds two string-to-integer lookup tables, a general one and one for payloads. Both start empty,
 * callers fill them, and their keys compare case-sensitively.
 */
using System;
using System.Collections.Generic;

namespace MMS_Master.Pages.Macros
{
    public class MacroEvent_EnumSet
    {
        Dictionary<String, int> enumMap = new Dictionary<string, int>();
        Dictionary<String, int> enumPayloadMap = new Dictionary<string, int>();

        public Dictionary<String, int> EnumMap { get { return enumMap; } }
        public Dictionary<String, int> EnumPayloadMap { get { return enumPayloadMap; } }

        public MacroEvent_EnumSet()
        { 
        }
    }
}
