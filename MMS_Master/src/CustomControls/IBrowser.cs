/*
 * Browser contract with a settable current path, an observable collection of selected paths,
 * commands to clear or select all and to change path, plus a status event delegate that carries a
 * path.
 */
using System.Collections.ObjectModel;
namespace MMS_Master.CustomControls
{
    public delegate void BrowserStatusEventHandler(object sender, string path);

    public interface IBrowser
    {
        string CurrentPath { get; set; }
        ObservableCollection<string> SelectedPaths { get; }
        void ClearSelection();
        void SelectAllClips(string currentPath);
        void ChangePath(string path);
    }
}
