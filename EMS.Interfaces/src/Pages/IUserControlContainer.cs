/*
 * Declares page containers and a named collection of them. A container reports its menu page ID
 * and dispatcher and returns its content through a bool-plus-out call. The collection looks
 * containers up by name and lists their names.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;

namespace EMS.Interfaces.Pages
{
    public interface IUserControlContainer
    {
        string MenuPageId { get; set; }
        bool IsModern { get; set; }
        string Name { get; }
        DispatcherObject DispatcherObject { get; }
        bool GetContentControl(out ContentControl page);
        bool ContainsPage(System.Type page);
    }
    public interface IUserControlContainerCollection
    {
        string Name { get; set; }
        void AddUserControlContainer(IUserControlContainer container);
        IUserControlContainer GetUserControlContainer(string name);
        System.Collections.Generic.IEnumerable<string> UserControlContainerNames { get; }
    }
}
