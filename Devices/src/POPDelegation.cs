/*
 * Holds one delegation record: an identifier and a POP type fixed at construction, plus a menu ID,
 * a subscription identifier and a SubDelegation that can only be filled in afterwards through
 * their setters.
 */
namespace Devices
{
    public class POPDelegation
    {
        private string tid;
        private string tidSubscription;
        private string menuID;
        private POPType popType;
        private SubDelegation subDelegation;

        public string MenuID
        {
            get { return menuID; }
            set { menuID = value; }
        }


        public string TID
        {
            get { return tid; }
            set { tid = value; }
        }

        public string TIDSubscription
        {
            get { return tidSubscription; }
            set { tidSubscription = value; }
        }

        public POPType POPType
        {
            get { return popType; }
            set { popType = value; }
        }

        public SubDelegation SubDelegation
        {
            get { return subDelegation; }
            set { subDelegation = value; }
        }

        /// <summary>
        /// Only tid and popType are taken here, so MenuID, TIDSubscription and SubDelegation stay
        /// null until a caller assigns them.
        /// </summary>
        public POPDelegation(string tid, POPType popType)
        {
            this.tid = tid;
            this.popType = popType;
        }
    }
}
