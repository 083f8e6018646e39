/*
 * Holds one node of the level tree built from the macro XML. Display name, type and name are fixed
 * at construction. A parent link and two collections, child levels and groups, are filled by the
 * loader afterwards.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace MMS_Master.Pages.Macros
{
    public class Level 
    {
        private string displayName;
        private string type;
        private string name;
        /// <summary>
        /// Each instance gets its own empty collections, so sibling levels never share children.
        /// </summary>
        private ObservableCollection<Level> levels = new ObservableCollection<Level>();
        private ObservableCollection<Group> groups = new ObservableCollection<Group>();
        /// <summary>
        /// Set to the enclosing level, or null for a top-level level.
        /// </summary>
        private Level parentLevel;

        public string DisplayName
        {
            get { return displayName; }
        }

        public string Type
        {
            get { return type; }
        }

        public string Name
        {
            get { return name; }
        }

        public Level ParentLevel
        {
            get { return parentLevel; }
        }

        public ObservableCollection<Level> Levels
        {
            get { return levels; }
        }

        public ObservableCollection<Group> Groups
        {
            get { return groups; }
        }

        public Level(string displayName, string type, string name, Level parentLevel)
        {
            this.displayName = displayName;
            this.type = type;
            this.name = name;
            this.parentLevel = parentLevel;
        }
    }
}
