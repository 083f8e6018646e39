using System.Collections.Generic;
using EMS.Interfaces.Pages;

namespace MMS_Master
{
    /// <summary>
    /// The pages of the menu: one UserControlContainerCollection per main level ("SWR:Eng_Setup"),
    /// each holding the containers of its pages by menu ID.
    /// </summary>
    public class UserControlContainerCollections : List<IUserControlContainerCollection>
    {
        /// <summary>
        /// The container of the page with the menu ID in the main level; null when there is none.
        /// </summary>
        public IUserControlContainer Find(string mainLevelId, string menuId)
        {
            // A main level may stand in several collections (User_Setups has one per page).
            if (menuId == null)
            {
                return null;
            }
            foreach (IUserControlContainerCollection collection in this)
            {
                IUserControlContainer container = collection.Name == mainLevelId ? collection.GetUserControlContainer(menuId) : null;
                if (container != null)
                {
                    return container;
                }
            }
            return null;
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
