using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using LogNut;

#pragma warning disable 0169
#pragma warning disable 0649

namespace KSP.Utility
{
   public partial class MenuManager
   {
      /**************************************************************************
       * IMPORTED WINDOW API FUNCTION DECLARATIONS
       * (and related function flags)
       *************************************************************************/
      static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
      static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

      //These control the SetWindowPos function call (See MSDN)
      const short SWP_NOSIZE = 0x0001;
      const short SWP_NOMOVE = 0x0002;
      const short SWP_NOZORDER = 0x0004;
      const short SWP_NOACTIVATE = 0x0010;
      const short SWP_NOOWNERZORDER = 0x0200;
      const short SWP_ASYNCWINDOWPOS = 0x4000;
      const int SWP_SHOWWINDOW = 0x0040;
      const int SWP_HIDEWINDOW = 0x0080;

      //These control the GetWindowLong/SetWindowLong functions call (See MSDN)
      const int GWL_STYLE = (-16);
      const int GWL_EXSTYLE = (-20);
      const int WS_CAPTION = 0x00C00000;
      const int WS_DLGFRAME = 0x00400000;
      const int WS_BORDER = 0x00800000;
      const int WS_MINIMIZEBOX = 0x00020000;
      const int WS_MAXIMIZEBOX = 0x10000;
      const int WS_THICKFRAME = 0x00040000;
      const int WS_EX_APPWINDOW = 0x00040000;
      const int WS_EX_TOOLWINDOW = 0x00000080;
      
      /// <summary>
      /// hWndInsertAfter is an int, so HWND_TOPMOST and HWND_NOTOPMOST are passed through
      /// ToInt32(); a literal 0 is HWND_TOP.
      /// </summary>
      [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
      private static extern IntPtr SetWindowPos( IntPtr hWnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);   
      
      [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
      private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

      [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
      private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

      [DllImport("user32.dll", EntryPoint = "SetFocus")]
      internal static extern IntPtr SetFocus(IntPtr hwnd);

      /// <summary>
      /// With InterfaceIsIUnknown the methods bind by vtable slot, so their order here must match
      /// the native ITaskbarList and must not be rearranged.
      /// </summary>
      [ComImportAttribute()]
      [GuidAttribute("56FDF342-FD6D-11d0-958A-006097C9A090")]
      [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
      public interface ITaskbarList
      {
          void HrInit();
          void AddTab([In] IntPtr hWnd);
          void DeleteTab([In] IntPtr hWnd);
          void ActivateTab([In] IntPtr hWnd);
          void SetActiveAlt([In] IntPtr hWnd);
      }

      private bool  menuInitialized;
      private IntPtr menuHandle;
      private Process menuProcess;
      private string menuProcessFullPath;


      /// <summary>
      /// The handle stays zero until IsMenuRunning finds a titled main window, and every window
      /// call below does nothing while it is zero.
      /// </summary>
      public MenuManager()
      {
         this.menuInitialized = false;
         this.menuProcess = null;
         this.menuHandle = IntPtr.Zero;
      }


      public bool MenuInitialized
      {
         get { return menuInitialized; }
         set { menuInitialized = value; }
      }

      public IntPtr MenuHandle
      {
         get { return menuHandle; }
         set { menuHandle = value; }
      }

      public Process MenuProcess
      {
         get { return menuProcess; }
         set { menuProcess = value; }
      }

      /// <summary>
      /// Start the SDK Menu given the menu path and name. This will find the process
      /// and save a pointer to its main window handle.
      /// </summary>
      /// <param name="menuPath"></param>
      /// <param name="menuName"></param>
      public void StartMenu(string menuPath, string menuName)
      {
         // Save full path of the process being started.
         menuProcessFullPath = Path.Combine(menuPath, menuName);

         //See if there is an existing SDK running
         if (WaitForMenu(menuPath, menuName))
         {
            // WaitForMenu can only return true after IsMenuRunning has set the handle, but a zero
            // handle still leaves menuInitialized false, so CloseMenu later does nothing.
            if (menuHandle != IntPtr.Zero)
            {
               // Position menu in desired location. Now the title bar of the menu
               // does not appear at the top of the screen and the topmost lines of the menu
               // do not appear on top of the main KSP.exe window.
               SetMenuPos(0, 0);
               
               SetMenuTopMost(true);

               // Get the style or'd with (current).
               int styles = GetWindowLong(menuHandle, GWL_STYLE);

               // Remove these styles
               styles &= ~(WS_CAPTION);
               // These six bits are the same six that CloseMenu turns back on, so any change must
               // be made in both places.
               styles &= ~(WS_BORDER);
               styles &= ~(WS_DLGFRAME);
               styles &= ~(WS_THICKFRAME);
               styles &= ~(WS_MINIMIZEBOX);
               styles &= ~(WS_MAXIMIZEBOX);

               // Set the new styles on the window
               SetWindowLong(menuHandle, GWL_STYLE, styles);

               // Get the EXstyles
               int exStyles = GetWindowLong(menuHandle, GWL_EXSTYLE);

               // Make the window a tool window so it will not appear in the task bar.
               exStyles |= WS_EX_TOOLWINDOW;

               // Turn off the app bit so it doesn't appear in the task bar anyway
               // Some .Net apps are appearing there.
               exStyles &= ~WS_EX_APPWINDOW;

               // Set the new EX styles on the window
               SetWindowLong(menuHandle, GWL_EXSTYLE, exStyles);

               // Now, notify the shell that the window has been updated.
               // First, we have to get the ITaskbarList COM interface.
               ITaskbarList list = (ITaskbarList)new CoTaskbarList();

               // COM objects must be initialized prior to use
               list.HrInit();

               // Remove the window from the taskbar
               list.DeleteTab(menuHandle);

               // The SDK's menu is started and ready.
               menuInitialized = true;
            }
         }
      }


      public void CloseMenu(bool killMenu)
      {
         try
         {
            // Only a menu fully set up by StartMenu is restored or killed; otherwise the call does
            // nothing.
            if (menuInitialized && (menuHandle != IntPtr.Zero))
            {
               // This branch gives the window back its frame and taskbar button and leaves the
               // menu process running.
               if (!killMenu)
               {
                  // Get the style or'd with (current).
                  int styles = GetWindowLong(menuHandle, GWL_STYLE);
                  styles |= WS_CAPTION;
                  styles |= WS_BORDER;
                  styles |= WS_DLGFRAME;
                  styles |= WS_THICKFRAME;
                  styles |= WS_MINIMIZEBOX;
                  styles |= WS_MAXIMIZEBOX;


                  SetWindowLong(menuHandle, GWL_STYLE, styles);

                  // Get the EXstyles
                  int exStyles = GetWindowLong(menuHandle, GWL_EXSTYLE);

                  // Remove the tool window style so the window appears in the task bar.
                  exStyles &= ~WS_EX_TOOLWINDOW;
                  exStyles |= WS_EX_APPWINDOW;

                  // Set the new EX styles on the window
                  SetWindowLong(menuHandle, GWL_EXSTYLE, exStyles);

                  // Possibly for re-using MENu window so it shows up in taskbar
                  ITaskbarList list = (ITaskbarList)new CoTaskbarList();
                  list.HrInit();
                  list.AddTab(menuHandle);

                  // Remove caption height offset -- we want to see the tittle bar in the taskbar.
                  int sysCaptionHeight = (int)( SystemParameters.WindowCaptionHeight );

                  // SWP_NOMOVE keeps the current position, so only the 1275 x 795 size is applied
                  // and the window leaves the topmost band.
                  SetWindowPos(menuHandle, HWND_NOTOPMOST.ToInt32(),
                           0,0, 1275, 795, 
                           (SWP_NOACTIVATE | SWP_SHOWWINDOW | SWP_ASYNCWINDOWPOS | SWP_NOMOVE));
               }
               else
               {
                  // Kill SDK Menu process.
                  if (menuProcess != null)
                  {
                     // Kill on a process that has already exited throws, and the HasExited check
                     // avoids that in the common case.
                     if ( !menuProcess.HasExited )
                        menuProcess.Kill();
                  }
               }
            }
         }
         catch (Exception ex)
         {
            // Failures are only logged, never rethrown to the caller.
            LogManager.LogException(ex);
         }
      }

      public void SetMenuTopMost(bool bFlag)
      {
         if (true == bFlag)
         {
            if (menuHandle != IntPtr.Zero)
            {
               // NOMOVE and NOSIZE make the zero coordinates ignored, so only the Z order changes.
               // ASYNCWINDOWPOS posts the request to the menu's thread, so this thread does not
               // wait on the other process's message loop.
               int flags = (SWP_NOACTIVATE) | (SWP_SHOWWINDOW) | (SWP_NOMOVE | SWP_NOSIZE) | (SWP_ASYNCWINDOWPOS);

               SetWindowPos(menuHandle, HWND_TOPMOST.ToInt32(), 0, 0, 0, 0, flags);
            }
         }
         else
         {
            if (menuHandle != IntPtr.Zero)
            {
               int flags = (SWP_NOACTIVATE) | (SWP_SHOWWINDOW) | (SWP_NOMOVE | SWP_NOSIZE) | (SWP_ASYNCWINDOWPOS);

               SetWindowPos(menuHandle, HWND_NOTOPMOST.ToInt32(), 0, 0, 0, 0, flags);
            }
         }
      }


      public void SetMenuPos(int offsetX, int offsetY)
      {
         if (menuHandle != IntPtr.Zero)
         {
            // WindowCaptionHeight is the height of a single-line window caption
            int sysCaptionHeight = (int)(SystemParameters.WindowCaptionHeight + 5);

            SetWindowPos(menuHandle, 0, offsetX + 640, offsetY + sysCaptionHeight, 1275, 
                     795 - sysCaptionHeight, 
                     (SWP_NOACTIVATE) | (SWP_ASYNCWINDOWPOS));
         }
      }

      ////////////////////////////////////////
      
      public void HideMenu()
      {
         if (menuHandle != IntPtr.Zero)
         {
            SetWindowPos(menuHandle, 0, 0, 0, 0, 0, 
                     SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE | SWP_HIDEWINDOW | SWP_ASYNCWINDOWPOS);
         }
      }

      public void ShowMenu()
      {
         if (menuHandle != IntPtr.Zero)
         {
            // SWP_NOZORDER keeps the current stacking, so a topmost menu stays topmost when shown
            // again.
            SetWindowPos(menuHandle, 0, 0, 0, 0, 0,
                     SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE | SWP_NOZORDER | SWP_SHOWWINDOW | SWP_NOOWNERZORDER | SWP_ASYNCWINDOWPOS);
         }
      }

      public string getMenuVersion()
      {
         string res = null;

         if (menuHandle != IntPtr.Zero)
         {
            // Get version of SDK menu and report to KSP.exe, then KSP.exe will compare it 
            // to the current SDK menu version from the DevSWServer. Then KSP.exe will present
            // a message saying the SDK or PCI is too old if they don't match.
            FileVersionInfo fileVers = FileVersionInfo.GetVersionInfo(string.Format("{0}{1}", menuProcessFullPath, ".exe"));
            try
            {
               string[] verComponents = fileVers.FileVersion.Split('.');
               if (verComponents.Length == 5 || verComponents.Length == 4)
               {
                  // The fourth component packs a letter and a two-digit revision. Example: 203
                  // gives betaRev 3 and letter index 2, so 'C' and the result "x.y.zC03". Values
                  // 2500-2599 ('Z') and 5700-5799 ('z') give a plain three-part version. Any fifth
                  // component is ignored.
                  int beta = Convert.ToInt32(verComponents[3]);
                  int betaRev = beta % 100;
                  beta = (beta - betaRev) / 100;

                  beta += (int)'A';
                  if (beta == 'z' || beta=='Z')
                  {
                     res = string.Format("{0}.{1}.{2}", verComponents[0], verComponents[1], verComponents[2]);
                  }
                  else
                  {
                     string betaChar = Convert.ToChar(beta).ToString();
                     string betaRevStr = betaRev.ToString();
                     if (betaRev < 10) betaRevStr = "0" + betaRevStr;
                     res = string.Format("{0}.{1}.{2}{3}{4}", verComponents[0], verComponents[1], verComponents[2], betaChar, betaRevStr);
                  }
               }
               else if (verComponents.Length == 3)
               {
                  // Any component count other than 3, 4 or 5 leaves res null.
                  res = string.Format("{0}.{1}.{2}", verComponents[0], verComponents[1], verComponents[2]);
               }
            }
            catch (System.ArgumentException)
            {
               System.Diagnostics.Trace.WriteLine("version has fewer than two components or more than four components.", "ERROR");
            }
            catch (System.FormatException)
            {
               System.Diagnostics.Trace.WriteLine("At least one component of version does not parse to an integer.", "ERROR");
            }
            catch (System.OverflowException)
            {
               System.Diagnostics.Trace.WriteLine("At least one component of version caused an overflow.", "ERROR");
            }
            catch (Exception ex)
            {
               LogManager.LogException(ex);
            }
         }

         // Null when there is no menu handle, the version has an unexpected shape, or parsing
         // failed.
         return res;
      }

      /*********************************************************************
       * This function will find an existing process and show it or start a 
       * new process if it does not exist.
       *********************************************************************/
      private bool WaitForMenu(string menuPath, string menuName)
      {
         bool retVal = false;

         if ( false == IsMenuRunning(menuName) )
         {
            LaunchMenu(menuPath, menuName);

            // 300 tries x 200 ms gives about 60 seconds, during which the calling thread is
            // blocked. If no window appears, false is returned and the launched process keeps
            // running.
            for (int i = 0; i < 300; i++)   // try for up to 60 seconds
            {
               if (IsMenuRunning(menuName))
               {
                  retVal = true;
                  break;
               }

               //  try every 200 milliseconds until we have the menu
               Thread.Sleep(200);
            }
         }
         else
         {
            // menu is running, we will just use it
            retVal = true;
         }

         return retVal;
      }

      /*********************************************************************
       * This function will launch the a new process.
       *********************************************************************/
      private void LaunchMenu(string menuPath, string menuName)
      {
         // The working directory is set to the menu's own folder, not inherited from this process.
         Process.Start
            (
                new ProcessStartInfo(Path.Combine(menuPath, menuName))
                { WindowStyle = ProcessWindowStyle.Normal, WorkingDirectory = menuPath }
            );
      }


      /*********************************************************************
       * This function works through the process list to determine if there
       * is an existing process name that matches the given name with a main
       * window.  If so, its window handle and process are saved and true is
       * returned.  If not, false is returned.
       *********************************************************************/
      public bool IsMenuRunning(string menuName)
      {
         Process[] processRunning;
         // "." means the local machine.
         processRunning = Process.GetProcesses(".");

         foreach (Process processCheck in processRunning)
         {

            // Need to dig deeper, because PCI.exe or PRU.exe seems to be
            // triggering too early.

            if ((processCheck.ProcessName.ToLower()) == (menuName.ToLower()))
            {
               // A process with the right name counts only once it has a main window with a
               // non-empty title. If several match, the first one found is used.
               if ((processCheck.MainWindowHandle != IntPtr.Zero)
                  && (processCheck.MainWindowTitle != string.Empty))
               {
                  // setup the member variables for the caller's use
                  menuHandle = processCheck.MainWindowHandle; // should be safe since we have IsRunning
                  menuProcess = processCheck; // the process is running, so safe as well

                  return true;
               }
            }
         }

         // returns FALSE only if no match was found
         return false;
      }

   }
}
