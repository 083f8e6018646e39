/*
 * Keeps the History and Favourite lists of menu ids in one XML file under a SideTabs root. It
 * builds on XmlMgr's document, node helpers and Save. History is newest-first and capped at
 * MaxHistory. Favourites live in numbered Page elements with fixed Item slots.
 * PopulateHistoryFavouriteXmlContentIntoUI loads the file into the UI and, when a load fails,
 * rebuilds the file and tries again.
 */
using System;
using System.Linq;
using System.Xml;
using LogNut;

namespace MMS_Master
{
    // This class will handle all Favourite and History related XML operations.
    public class SideTabMgr : XmlMgr
    {
        /// <summary>
        /// Root element name, passed to the base constructor and used as the start of every
        /// absolute XPath below.
        /// </summary>
        private static string root = "SideTabs";

        public int MaxHistory
        {
            get
            {
                return maxHistory;
            }
            set
            {
                maxHistory = value;
            }
        }
        private int maxHistory;

        public int MaxFavouritePerPage
        {
            get { return maxFavouritePerPage; }
            set { maxFavouritePerPage = value; }
        }
        /// <summary>
        /// Page capacity used by RemoveExceedFavourite, which drops the first Item once a page
        /// holds more than this.
        /// </summary>
        private int maxFavouritePerPage = 12;

        private static SideTabMgr instance = null;
        public static SideTabMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SideTabMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// The base opens the file under the SideTabs root; a History or Favourite container is
        /// appended only if missing, so an existing file keeps its content.
        /// </summary>
        private SideTabMgr()
            : base(root, "History_Favourite.xml")
        {
            XmlElement newEle = null;

            if (_doc.DocumentElement.SelectSingleNode("History") == null)
            {
                newEle = _doc.CreateElement("History");
                _doc.DocumentElement.AppendChild(newEle);
            }
            if (_doc.DocumentElement.SelectSingleNode("Favourite") == null)
            {
                newEle = _doc.CreateElement("Favourite");
                _doc.DocumentElement.AppendChild(newEle);
            }
        }

        public void AddHistory(string selectedMenuId)
        {
            // Inserting at the front keeps the newest id first, so trimming from the end removes
            // the oldest one.
            InsertAsFirst("History",selectedMenuId);
            RemoveExceedHistory();
        }
        private void RemoveExceedHistory()
        {
            XmlNode HistoryTab = SelectSingleNode("//"+root+"/History");
            // Only one Item is removed per call, which is enough when each AddHistory adds a
            // single entry; a list already far over the limit shrinks by one per add.
            if (HistoryTab.ChildNodes.Count > maxHistory)
                Remove(HistoryTab, HistoryTab.LastChild);
        }

        private void RemoveExceedFavourite(XmlNode targetNode)
        {
            if (targetNode.ChildNodes.Count > maxFavouritePerPage)
                Remove(targetNode, targetNode.FirstChild);
        }

        public void RemoveHistory(string selectedMenuId)
        {
            Remove("History",selectedMenuId);
        }
        public void ClearHistory()
        {
            XmlNode HistoryTab = SelectSingleNode("//" + root + "/History");
            HistoryTab.RemoveAll();
            Save();
        }
        public void ClearFavouritePage(int page)
        {
            // The page is located by its Num attribute, for example page 2 matches Page[@Num='2'].
            XmlNode targetPage = SelectSingleNode("//" + root + "/Favourite/Page[@Num='" + page.ToString() + "']");
            // Items are replaced, not removed, so the page keeps its slot count and slot positions
            // stay valid for AddFavourite.
            for (int i = 0; i < targetPage.ChildNodes.Count; i++)
                Replace(targetPage, CreateNode(null, null), targetPage.ChildNodes[i]);
        }

        public void AddFavourite(int page, int number, string selectedMenuId)
        {
            XmlNode targetPage = SelectSingleNode("//" + root + "/Favourite/Page[@Num='" + page.ToString() + "']");
            XmlNode newitem, olditem;

            // If the id is already on this page, its old slot is emptied first so the id shows up
            // in only one slot.
            if (GetItemInNode(targetPage, selectedMenuId) != null)
            {
                XmlNode emptyItem = CreateNode(null, null);
                XmlNode foundItem = GetItemInNode(targetPage, selectedMenuId);
                Replace(targetPage, emptyItem, foundItem);
            }

            newitem = CreateNode(null, selectedMenuId);
            // number is 1-based: number 3 replaces ChildNodes[2], the third Item on the page.
            olditem = targetPage.ChildNodes[number - 1];
            Replace(targetPage, newitem, olditem);
        }

        /// <summary>
        /// Matches an Item child of targetNode whose text equals the id, and returns the first
        /// match or null.
        /// </summary>
        private XmlNode GetItemInNode(XmlNode targetNode, string selectedMenuId)
        {
            string xpath = "Item[.='" + selectedMenuId + "']";
            return targetNode.SelectSingleNode(xpath);
        }

        private bool ContainItem(string tab, string selectedMenuId)
        {
            string xpath = "Item[.='" + selectedMenuId + "']";

            XmlNode foundNode = SelectSingleNode("//" + root + "/" + tab + "/" + xpath);
            if (foundNode != null)
                return true;
            else
                return false;
        }



        public void RemoveFavourite(string selectedMenuId)
        {
            Remove("Favourite",selectedMenuId);
        }

        private void Add(string tab, string selectedMenuId)
        {
            XmlNode xn = SelectSingleNode("//" + root + "/" + tab);
            XmlNode newitem = CreateNode(tab, selectedMenuId);
            Add(xn, newitem);
        }

        private void InsertAsFirst(string tab, string selectedMenuId)
        {
            XmlNode xn = SelectSingleNode("//" + root + "/" + tab);
            XmlNode newitem = CreateNode(tab,selectedMenuId);
            InsertAsFirst(xn,newitem);
        }

        private void Remove(string tab, string selectedMenuId)
        {
            XmlNode xn = SelectSingleNode("//" + root + "/" + tab);
            // A fresh Item with the same text is built and passed to the base Remove.
            XmlNode newitem = CreateNode(tab, selectedMenuId);
            Remove(xn, newitem);
        }

        /// <summary>
        /// Builds an Item whose text is the id and whose XPath attribute holds a matching selector;
        /// with a null id the attribute is added with no value, giving an empty placeholder slot.
        /// </summary>
        private XmlNode CreateNode(string tab, string selectedMenuId)
        {
            XmlNode newitem = _doc.CreateElement("Item");
            newitem.InnerText = selectedMenuId;
            XmlAttribute attrib = _doc.CreateAttribute("XPath");
            if (selectedMenuId != null)
                attrib.Value = "Item[.='" + selectedMenuId + "']";
            newitem.Attributes.Append(attrib);
            return newitem;
        }

        private XmlNode CreatePageNode(int pageNum)
        {
            XmlNode newPage = _doc.CreateElement("Page");
            XmlAttribute attrib = _doc.CreateAttribute("Num");
            attrib.Value = pageNum.ToString();
            newPage.Attributes.Append(attrib);
            return newPage;
        }
        /// <summary>
        /// Writes the file again holding only the empty History and Favourite.
        /// </summary>
        public void RecreateHistoryFavouritexml()
        {
            // Recreate resets the base document, so both containers must be appended again before
            // saving.
            Recreate();
            _doc.DocumentElement.AppendChild(_doc.CreateElement("History"));
            _doc.DocumentElement.AppendChild(_doc.CreateElement("Favourite"));
            Save();
        }

        public void PopulateHistoryFavouriteXmlContentIntoUI()
        {
            // Allows up to three load attempts with a 500 ms pause after each failure.
            int remainingRetryAttempt = 3;
            int delayIntervalMilisec = 500;
            // Locks the singleton so that concurrent callers cannot interleave reloads and file
            // rebuilds.
            lock (this)
            {
                int retryAttempt = remainingRetryAttempt;
                while (remainingRetryAttempt > 0)
                {

                    if (ReloadHistoryFavouriteXmlFromApplicationStartupPath())
                    {
                        break;
                    }
                    remainingRetryAttempt--;
                    string logMessage = string.Empty;
              
                    // The message counts failures so far: after the first failure remaining is 2
                    // and it reads 1x; after the third it is 0, reads 3x and reports the final
                    // failure.
                    if (remainingRetryAttempt != 0)
                    {
                        logMessage = string.Format("{0}x attempt retry Clear Application History_Favourites.Xml Content. ", (retryAttempt - remainingRetryAttempt).ToString());
                    }
                    else
                    {
                        logMessage = string.Format("{0}x attempt failed and it has reached a maximum retry, attempt retry Clear Application History_Favourites.Xml Content failed. ", (retryAttempt - remainingRetryAttempt).ToString());
                    }

                    LogManager.LogDebug(logMessage);
                    MMS_Window_Model.GetInstance().StaticMessage = logMessage;
                    logMessage = null;

                    // After every failure, including the last one, it waits and then rewrites the
                    // file with empty History and Favourite, so the next attempt loads a clean
                    // file.
                    System.Threading.Thread.Sleep(delayIntervalMilisec);
                    Instance.RecreateHistoryFavouritexml();
                }
            }
            
        }

        /// <summary>
        /// Turns any exception from the UI load into a logged false result, which the retry loop
        /// above uses to decide whether to try again.
        /// </summary>
        public bool ReloadHistoryFavouriteXmlFromApplicationStartupPath()
        {
            try
            {
                History_Favourite_Control.LoadHistoryFavouriteXmlFromApplicationStartupPathAndUpdateUI();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }

            return true;
        }



    }
 
}
