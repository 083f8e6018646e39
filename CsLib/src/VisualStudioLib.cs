/*
 * Clears the Visual Studio Output window through COM automation, only when a debugger is attached.
 */
using CsLib;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using EnvDTE;
using Debugger = System.Diagnostics.Debugger;
using Thread = System.Threading.Thread;

namespace CsLib
{
    public class VisualStudioLib
    {
        public static void VstClearOutputWindow()
        {
            if (!((Debugger.IsAttached)))
            {
                return;
            }   
            
             Thread.Sleep(1000); // Allow Visual Studio to finish putting the message in the window.
      
             // Gets the running instance registered as the 10.0 DTE ProgID; the call throws if
             // none is registered.
             DTE vsInstance = (DTE)Marshal.GetActiveObject("VisualStudio.DTE.10.0");
             vsInstance.ExecuteCommand("Edit.ClearOutputWindow", ""); 
             Marshal.ReleaseComObject(vsInstance);
        }
    }
}
