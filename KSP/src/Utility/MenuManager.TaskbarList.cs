using System.Runtime.InteropServices;

namespace KSP.Utility
{
   public partial class MenuManager
   {
      /// <summary>
      /// The shell's taskbar list object; cast to ITaskbarList to add or remove a window's tab.
      /// </summary>
      [ComImport]
      [Guid("56FDF344-FD6D-11d0-958A-006097C9A090")]
      [ClassInterface(ClassInterfaceType.None)]
      public class CoTaskbarList
      {
      }
   }
}
