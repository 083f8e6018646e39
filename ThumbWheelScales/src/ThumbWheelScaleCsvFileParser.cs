/*
 * Loads thumbwheel scales from a comma-separated file into a pid-keyed dictionary as soon as the
 * parser is constructed. The constructor picks the path, ParseFileForScales reads every line, and
 * ParseAndStoreLine turns each line into a scale through the object factory. Only well-formed rows
 * with non-zero fine and course values are kept. Failures are logged through LogManager and
 * swallowed, so a missing file leaves the dictionary empty rather than throwing.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using LogNut;

namespace ThumbWheelScales
{
    public class ThumbWheelScaleCsvFileParser : IThumbWheelScaleFileParser 
    {
        public const int NUMBER_OF_COLUMNS_EXPECTED = 3;
        public const int PID_COLUMN_INDEX = 0;
        public const int FINE_COLUMN_INDEX = 1;
        public const int COURSE_COLUMN_INDEX = 2;
        public const string DEFAULT_CSV_FILE_PATH = "ThumbWheelScales.csv";
        public const double DEFAULT_SCALE_ENTRY = 0.0;
        private string filePath;

        public Dictionary<string, IThumbWheelScale> Scales 
        {
            get { return scales;  }
            private set { }
        }
        private Dictionary<string, IThumbWheelScale> scales = new Dictionary<string, IThumbWheelScale>();


        public ThumbWheelScaleCsvFileParser(string filePath)
        {
            if (filePath == null)
            {
                filePath = DEFAULT_CSV_FILE_PATH;
            }
            
            this.filePath = filePath;
            // Parsing runs here, so constructing the parser reads the file. A null path falls back
            // to the default file name, which resolves against the current working directory.
            ParseFileForScales();
            LogManager.LogDebug(string.Format("There are {0} Thumbwheel scales", Scales.Count));
        }

        public void ParseFileForScales()
        {
            try
            {
                if (filePath == null)
                {
                    return;
                }

                // If the file cannot be read, the exception lands in the catch below and Scales
                // keeps whatever it held before.
                var lines = File.ReadAllLines(filePath);
                if (lines == null)
                {
                    LogError("The CSV file could not be parsed.");
                    return;
                }

                for (var i = 0; i < lines.Length; i++)
                {
                    ParseAndStoreLine(lines[i]);
                }
            }
            catch (Exception ex)
            {
                LogError("Exception thrown when attempting to parse ThumbWheelScales");
                LogManager.LogException(ex);
            }
        }

        public void ParseAndStoreLine(string line)
        {
            if (line == null)
            {  
                return;
            }
            
            try
            {
                // The line is split at every comma with no quoting, so a row must have exactly
                // three fields. "A1,0.5,2" gives pid A1, fine 0.5 and course 2, while "A1,0.5,2,x"
                // is dropped without logging.
                var splits = line.Split(',');
                if (splits.Length != NUMBER_OF_COLUMNS_EXPECTED)
                {
                    return;
                }

                var pid = splits[PID_COLUMN_INDEX];
                var fineScale = ValidateAndExtractScaleEntry(splits, FINE_COLUMN_INDEX);
                var courseScale = ValidateAndExtractScaleEntry(splits, COURSE_COLUMN_INDEX);
                // A zero or blank value rejects the row, so a stored scale is never 0.0. A
                // non-numeric field, such as a header row, makes Double.Parse throw, and the catch
                // below logs it.
                if (pid == null || fineScale == DEFAULT_SCALE_ENTRY
                    || courseScale == DEFAULT_SCALE_ENTRY)
                {
                    return;
                }
                
                var scale = ThumbWheelScaleObjectFactory.CreateThumbWheelScale(fineScale, courseScale);
                // The first occurrence wins, and a later row with the same pid is logged and
                // ignored. Pids are not trimmed, so " A1" and "A1" are separate keys.
                if (!scales.ContainsKey(pid))
                {
                    scales.Add(pid, scale);    
                }
                else
                {
                    LogError(string.Format("Error when attempting to add {0} to scales, duplicate found", pid));
                }
                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Blank fields map to zero, which the caller treats as missing; parsing uses the
        /// invariant culture.
        /// </summary>
        protected virtual double ValidateAndExtractScaleEntry(String[] splits, int index)
        {
            if (splits.Length < index)
            {
                return DEFAULT_SCALE_ENTRY;
            }
            if (splits[index] == "")
            {
                return DEFAULT_SCALE_ENTRY;
            }
            // With the invariant culture a dot is the decimal separator whatever the machine
            // locale. The method is virtual, so subclasses can change how fields are extracted.
            return Double.Parse(splits[index], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Prefixes each message with the parser's tag before passing it to LogManager.
        /// </summary>
        private void LogError(string error)
        {
            LogManager.LogError(string.Format("[ThumbWheelScaleFileParser] - {0}", error));
        }

    }
}
