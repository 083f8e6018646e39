using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Reflection.Emit;
using System.IO;
using System.IO.IsolatedStorage;
using System.Diagnostics.CodeAnalysis;
using LogNut;
using SharedEnums;

namespace KSP.Utility
{
   /// <summary>
   /// Tracks which raw-input devices are keyboards, keyed by device handle. A thread-pool thread
   /// polls until one keyboard is found, and again for a while after each USB arrival or removal.
   /// </summary>
   public class SystemResources : CsLib.SystemResourcesBase
   {
      /// <summary>
      /// MainApp
      /// </summary>
      public static KSP.App MainApp
      {
         // Null when there is no current WPF Application, or when it is not a KSP.App,
         // because "as" yields null on a type mismatch.
         get { return System.Windows.Application.Current as KSP.App; }
      }

      /// <summary>
      /// the IsInDesignMode.
      /// </summary>
      public static bool IsInDesignMode
      {
          get
          {
              // A new DependencyObject carries the default value of the design-mode property, so
              // this reports the designer-wide setting rather than that of a particular element.
              return System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject());
          }
      }

      /// <summary>
      /// Return the build date and time for the application.
      /// </summary>
      /// <param name="date"></param>
      /// <param name="time"></param>
      public static void GetKSPBuildInfo(out string date, out string time)
      {
        GetAssemblyBuildInfo(out date, out time);
      }


      #region PCI

      /// <summary>
      /// Gets the KSP's version # from the "Version" file in the EXE Path folder.
      /// </summary>
      /// <returns></returns>
      public static string GetKSPVersion()
      {
         // The extensionless file "Version" is looked for beside this assembly, not in the current
         // working directory.
         string version_file_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Version";

         try
         {
            return GetVersionFromFile(version_file_path);
         }
         catch (System.IO.DirectoryNotFoundException)
         {
            LogManager.LogError("Path of version file is not valid: '" + version_file_path + "'");
         }
         catch (System.IO.IOException)
         {
            LogManager.LogError("I/O error occured while opening file '" + version_file_path + "'");
         }
         catch (System.ArgumentException)
         {
            LogManager.LogError("version has fewer than two components or more than four components.");
         }
         catch (System.FormatException)
         {
            LogManager.LogError("At least one component of version does not parse to an integer.");
         }
         catch (System.OverflowException)
         {
            LogManager.LogError("At least one component of version caused an overflow.");
         }
         catch (System.Exception ex)
         {
            LogManager.LogException(ex);
         }

         // Every failure above is logged and ends here, so callers get "" rather than an exception
         // and must treat it as version unknown.
         return "";
      }

      /// <summary>
      /// Returns the fixed DID used for the CPU.
      /// </summary>
      /// <returns></returns>
      public static SharedEnums.E_DID GetCpuDID(SharedEnums.eCpuType cpuType)
      {
         return (E_DID)0x2F003001;
      }

      #endregion


   }
}
