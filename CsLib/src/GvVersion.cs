using System;
using System.IO;
using System.Text.RegularExpressions;

namespace CsLib
{
    /// <summary>
    /// A program version as shown to the user, e.g. "V2.1.4" or, with a letter and number after
    /// the build, "V2.1.4B03".
    /// </summary>
    public class GvVersion
    {
        /// <summary>The internal version file beside the program: "buildnumber=version".</summary>
        public const string InternalVersionFileName = "Version";

        private static readonly Regex s_versionPattern = new Regex(@"^[Vv]?(\d+)\.(\d+)(?:\.(\d+))?([A-Za-y]\d*)?");

        public int Major { get; private set; }
        public int Minor { get; private set; }
        public int Build { get; private set; }

        /// <summary>The letter and number after the build, or an empty string.</summary>
        public string Suffix { get; private set; }

        /// <summary>
        /// Reads the internal version file beside the program, whose text is
        /// "buildnumber=version" as SystemResourcesBase.GetVersionFromFile reads it. Returns null
        /// when the file is missing or empty, when its build number differs from the given one,
        /// or when its version cannot be read.
        /// </summary>
        public static GvVersion ReadInternalVersionFile(string buildNumber)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InternalVersionFileName);
            if (!File.Exists(file))
            {
                return null;
            }
            Match match = Regex.Match(File.ReadAllText(file), @"([0-9]*)[=](\S*)");
            if (!match.Success || match.Groups[1].Value != buildNumber)
            {
                return null;
            }
            return ParseVersionString(match.Groups[2].Value);
        }

        /// <summary>
        /// Reads "V1.2.3", "1.2.3", "1.2" or "1.2.3A07"; text after a 'z' is ignored, as in the
        /// version file. Returns null for anything else.
        /// </summary>
        public static GvVersion ParseVersionString(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            Match match = s_versionPattern.Match(text.Trim().Split('z')[0]);
            if (!match.Success)
            {
                return null;
            }
            return new GvVersion
            {
                Major = int.Parse(match.Groups[1].Value),
                Minor = int.Parse(match.Groups[2].Value),
                Build = match.Groups[3].Success ? int.Parse(match.Groups[3].Value) : 0,
                Suffix = match.Groups[4].Value
            };
        }

        public override string ToString()
        {
            return string.Format("V{0}.{1}.{2}{3}", Major, Minor, Build, Suffix);
        }
    }
}
