/*
 * Models the two local storage media kinds as shared static instances of a class, each pairing a
 * private enum value with a label.
 */
using System;

using MediaServerChannelControllerGlobals;

namespace Devices
{
    public class LocalStorageMediaType
    {
        private ELocalStorageMediaType _enum;
        private string _label;

        #region Life Cycle
        private LocalStorageMediaType(ELocalStorageMediaType e) : this(e, string.Empty) { }

        private LocalStorageMediaType(ELocalStorageMediaType e, string qualifier)
        {
            _enum = e;
            _label = qualifier;
        }
        #endregion

        #region Object Overrides
        public override string ToString()
        {
            return _label;
        }

        /// <summary>
        /// Combines the enum and label hashes so instances that are equal under Equals hash the
        /// same.
        /// </summary>
        public override int GetHashCode()
        {
            return _enum.GetHashCode() ^ _label.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is LocalStorageMediaType)
            {
                LocalStorageMediaType that = obj as LocalStorageMediaType;

                // Compares by enum value and label rather than by reference.
                return that._enum == this._enum && that._label == this._label;
            }

            return base.Equals(obj);
        }
        #endregion

        #region IComparable Implementation

        public int CompareTo(object obj)
        {
            if (obj is LocalStorageMediaType)
            {
                // Subtracts this value from the other's, so the order is reversed: General (0)
                // compared with SolidState (1) gives 1, placing General after it.
                return (int)(obj as LocalStorageMediaType)._enum - (int)_enum;
            }

            return 0;
        }
        #endregion

        private enum ELocalStorageMediaType { ELSM_General, ELSM_SolidState };

        public static LocalStorageMediaType SolidState = new LocalStorageMediaType(ELocalStorageMediaType.ELSM_SolidState, "SolidState");
        /// <summary>
        /// General uses the one-argument constructor, so its label and ToString result are empty.
        /// </summary>
        public static LocalStorageMediaType General = new LocalStorageMediaType(ELocalStorageMediaType.ELSM_General);
    }
}
