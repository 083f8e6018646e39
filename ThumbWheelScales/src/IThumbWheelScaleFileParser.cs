/*
 * Contract for loading per-pid scales into a dictionary, either from a whole file or one line at a
 * time.
 */
using System;
using System.Collections.Generic;

namespace ThumbWheelScales
{
    public interface IThumbWheelScaleFileParser
    {
        Dictionary<String, IThumbWheelScale> Scales { get; }

        void ParseAndStoreLine(string line);

        void ParseFileForScales();

    }
}
