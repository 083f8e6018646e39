/*
 * Keeps a list of previously loaded shows, each with its name, its load and modification times
 * held as strings, a history path with a checked flag, an index, its file types and whether the
 * load completed; Items stays null until something assigns it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using SharedEnums;
namespace MMS_Master.DataProvider
{
    public class LoadHistoryData : XmlMgr
    {
        public LoadHistoryData()
        {
            
        }

        public List<LoadItem> Items { get; set; }


    }

    public class LoadItem
    {
        public string ShowName { get; set; }
        public string LastLoadedDateTime { get; set; }
        public string LoadShowHistoryPath { get; set; }
        public bool IsLoadHistoryPathChecked { get; set; }
        public int LoadShowHistoryIndex { get; set; }
        public string LastModifiedDateTime { get; set; }
        public List<SharedEnums.eFileTypes> FileTypes { get; set; }
        public bool IsCompleteLoad { get; set; }

    }

}
