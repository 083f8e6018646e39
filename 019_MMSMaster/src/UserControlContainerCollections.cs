using System.Collections.Generic;
using EMS.Interfaces.Pages;

namespace MMS_Master
{
    /// <summary>
    /// The pages of the menu: one UserControlContainerCollection per main level ("SWR:Eng_Setup"),
    /// each holding the containers of its pages by menu ID.
    /// </summary>
    public class UserControlContainerCollections : List<UserControlContainerCollection>
    {
        /// <summary>
        /// The container of the page with the menu ID in the main level; null when there is none.
        /// </summary>
        public IUserControlContainer Find(string mainLevelId, string menuId)
        {
            UserControlContainerCollection collection = this.Find(c => c.Name == mainLevelId);
            return (collection != null && menuId != null) ? collection.GetUserControlContainer(menuId) : null;
        }
    }

    /// <summary>
    /// The drop tab columns of each page, by menu ID.
    /// </summary>
    public class DropTabContainerCollections : Dictionary<string, DropTabContainerCollection>
    {
        private static readonly DropTabContainerCollections instance = new DropTabContainerCollections();

        public static DropTabContainerCollections Instance
        {
            get { return instance; }
        }
    }
}
