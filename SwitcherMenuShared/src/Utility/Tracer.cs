/*
 * Writes timestamped, app-tagged log lines at four levels through System.Diagnostics.Trace, each
 * gated by a configurable TraceSwitch, plus a separate debug log file written directly. The static
 * constructor builds the prefix and both switches, then reads the DebugLogFile app setting to open
 * the file listener. Close should be called at shutdown to flush both outputs.
 */
using System;
using System.Configuration;
using System.Diagnostics;

namespace SwitcherMenuShared.Utility
{
  public static class Tracer
  {
    /// <summary>
    /// Prefix of the AppDomain friendly name plus ": ", placed after the timestamp on every trace
    /// line.
    /// </summary>
    private static readonly string AppName;
    public static TraceSwitch MenuTraceSwitch;
    public static TraceSwitch MenuDebugSwitch;
    public static TextWriterTraceListener MenuDebugListener { get; set; }

    static Tracer()
    {
      AppName = AppDomain.CurrentDomain.FriendlyName + ": ";

      // Both switches are created before GetConfig runs, because a failed read calls Error, which
      // checks MenuTraceSwitch; the default "0" keeps a switch off until configuration sets a
      // level.
      MenuTraceSwitch = new TraceSwitch("MenuLogTraceSwitch", "Trace Level in app.config", "0");

      MenuDebugSwitch = new TraceSwitch("MenuLogDebugSwitch", "Debug Level in app.config", "0");

      string logFile = @"C:\K-FrameLog\MenuDebug.log";
      bool ok = Tracer.GetConfig("DebugLogFile", ref logFile);
      if (ok)
      {
        // GetConfig returns true with a null value when the key is absent, so the default path is
        // used in that case.
        MenuDebugListener = new TextWriterTraceListener(logFile ?? @"C:\K-FrameLog\MenuDebug.log", "MenuDebugListener");
        MenuDebugListener.WriteLine(DateTime.UtcNow.ToString("O") + " DebugListener now listening...");
        MenuDebugListener.Flush();
      }
    }

    /// <summary>
    /// Flushes and closes the shared Trace listeners, then the debug file listener if one was
    /// opened.
    /// </summary>
    public static void Close()
    {
      System.Diagnostics.Trace.Flush();
      System.Diagnostics.Trace.Close();
      if (MenuDebugListener != null)
      {
        MenuDebugListener.Flush();
        MenuDebugListener.Close();
      }
    }

    /// <summary>
    /// Returns false only when reading throws; a missing key still returns true and sets value to
    /// null.
    /// </summary>
    public static bool GetConfig(string key, ref string value)
    {
      bool result = true;
      try
      {
        ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        // Forces appSettings to be re-read from the config file on the next access.
        ConfigurationManager.RefreshSection("appSettings");

        value = ConfigurationManager.AppSettings[key];
      }
      catch (Exception e)
      {
        Tracer.Error("Failed to read configuration settings: " + e.Message);
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Each level method writes "timestamp AppName[method: ]message" under a TracerLevel category,
    /// only when MenuTraceSwitch allows that level; Warning, for example, needs the switch at
    /// Warning or higher.
    /// </summary>
    public static void Error(string message)
    {
      if (MenuTraceSwitch != null && MenuTraceSwitch.TraceError)
        System.Diagnostics.Trace.WriteLine(DateTime.UtcNow.ToString("O") + " " + AppName + message, TracerLevel.Error);
    }

    public static void Error(string method, string message)
    {
      if (MenuTraceSwitch != null && MenuTraceSwitch.TraceError)
        System.Diagnostics.Trace.WriteLine(DateTime.UtcNow.ToString("O") + " " + AppName + method + ": " + message, TracerLevel.Error);
    }

    public static void Info(string message)
    {
      if (MenuTraceSwitch != null && MenuTraceSwitch.TraceInfo)
        System.Diagnostics.Trace.WriteLine(DateTime.UtcNow.ToString("O") + " " + AppName + message, TracerLevel.Info);
    }

    public static void Info(string method, string message)
    {
      if (MenuTraceSwitch != null && MenuTraceSwitch.TraceInfo)
        System.Diagnostics.Trace.WriteLine(DateTime.UtcNow.ToString("O") + " " + AppName + method + ": " + message, TracerLevel.Info);
    }

    public static void Verbose(string message)
    {
      if (MenuTraceSwitch != null && MenuTraceSwitch.TraceVerbose)
        System.Diagnostics.Trace.WriteLine(DateTime.UtcNow.ToString("O") + " " + AppName + message, TracerLevel.Verbose);
    }

    public static void Verbose(string method, string message)
    {
      if (MenuTraceSwitch != null && MenuTraceSwitch.TraceVerbose)
        System.Diagnostics.Trace.WriteLine(DateTime.UtcNow.ToString("O") + " " + AppName + method + ": " + message, TracerLevel.Verbose);
    }

    public static void Warning(string message)
    {
      if (MenuTraceSwitch != null && MenuTraceSwitch.TraceWarning)
        System.Diagnostics.Trace.WriteLine(DateTime.UtcNow.ToString("O") + " " + AppName + message, TracerLevel.Warning);
    }

    public static void Warning(string method, string message)
    {
      if (MenuTraceSwitch != null && MenuTraceSwitch.TraceWarning)
        System.Diagnostics.Trace.WriteLine(DateTime.UtcNow.ToString("O") + " " + AppName + method + ": " + message, TracerLevel.Warning);
    }

    public static void DebugVerbose(string method, string message)
    {
      if (MenuDebugSwitch != null && MenuDebugSwitch.TraceVerbose)
      {
        // Bypasses the Trace listeners and writes to the debug file, flushing after each line so
        // the file is current after every call.
        MenuDebugListener.WriteLine(DateTime.UtcNow.ToString("O") + " " + AppName + method + ": " + message, TracerLevel.Debug);
        MenuDebugListener.Flush();
      }
    }
  }
}
