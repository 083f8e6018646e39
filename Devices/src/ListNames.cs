using System.Collections.Generic;
using System.Linq;
using SharedEnums;
using LogNut;
using CsLib;
using CplClient;

// This list is subscribed from CP-SE Devices

namespace Devices
{
    /// <summary>
    /// Input names list. All subscription and item handling comes from ListGeneralItem. This class
    /// only fixes the list ID to LID_ListGeneric_Input_Name_HD6.
    /// </summary>
    public class ListNames : ListGeneralItem
    {
        /// <summary>
        /// Used to get Connection names from CP-SE system.
        /// </summary>
        /// <param name="did">DID of device. Use DID_MediaServer_LastMS for sending updates to this CP-SE device.</param>
        /// <param name="flag"></param>
        /// <param name="listNumber">this index of List. Always use ListIndex.List0 = 0 for now.</param>
        public ListNames(E_DID did, E_SubscribeFlags flag, ushort listNumber) :
            base(E_LID.LID_ListGeneric_Input_Name_HD6, did, listNumber, flag)
        {
        }
    }
}
