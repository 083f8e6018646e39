using Devices;

namespace MMS_Master.Pages
{
    /// <summary>
    /// The objects the menu is delegated to: the pages write the ME, keyer, background bus,
    /// partition or eDPM channel they work on, and the other pages read them from here.
    /// One shared instance is served by GetInstance.
    /// </summary>
    public class Delegation_Model
    {
        private static Delegation_Model instance;

        protected Delegation_Model()
        {
            PTWIndex = -1;
        }

        public static Delegation_Model GetInstance()
        {
            if (instance == null)
            {
                instance = new Delegation_Model();
            }
            return instance;
        }

        public MixEffectBase MasterME { get; set; }

        public IKeyer MasterKeyer { get; set; }

        public IBkgd MasterBus { get; set; }

        public Partition MasterPartition { get; set; }

        public eDPMChannel MasterChannel { get; set; }

        public Partition MasterEDPMPartition { get; set; }

        /// <summary>
        /// Index of the delegated pattern/wipe generator; -1 when none is delegated.
        /// </summary>
        public int PTWIndex { get; set; }
    }
}
