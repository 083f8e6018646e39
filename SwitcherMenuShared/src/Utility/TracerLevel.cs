/*
 * Category strings passed with each trace line so readers can tell Error, Warning, Info, Verbose
 * and Debug entries apart.
 */
namespace SwitcherMenuShared.Utility
{
  public static class TracerLevel
  {
    public static readonly string Off = "OFF";
    public static readonly string Warning = "WARNING";
    public static readonly string Error = "ERROR";
    public static readonly string Info = "INFO";
    public static readonly string Verbose = "VERBOSE";
    public static readonly string Debug = "DEBUG";
  }
}
