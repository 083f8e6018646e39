/*
 * Keeps a map from chain ID to per-ME keyer chain states and rebuilds it each time the key chain
 * list raises ListReady, then raises StateChanged with KeyChain. The query methods scan every
 * chain in that map.
 */
namespace Devices.ksp
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System;

    public class KeyerChainStateManager
    {
        #region Types
        public delegate void StateChangeEvent(object sender, CPLStateEventType type);
        #endregion

        #region Properties and Attributes
        /// <summary>
        /// The key is the chain ID, and the list position is the ME index in the order given by
        /// MEKeyerState.
        /// </summary>
        private Dictionary<int, List<KeyerChainState>> chainToMeKeyerChainStateList = new Dictionary<int, List<KeyerChainState>>();
        /// <summary>
        /// The delegate is kept so the same instance can be removed in Unsubscribe.
        /// </summary>
        private EventHandler listReadyHandler;
        #endregion

        #region Events
        public event StateChangeEvent StateChanged;
        #endregion

        #region Methods

        public KeyerChainStateManager()
        {
            Subscribe();
        }

        public void Subscribe()
        {
            Frame.Instance.ListCollection.KeyChainList.Subscribe();
            this.listReadyHandler = new EventHandler(ListReady);
            Frame.Instance.ListCollection.KeyChainList.ListReady += this.listReadyHandler;
        }

        public void Unsubscribe()
        {
            Frame.Instance.ListCollection.KeyChainList.Unsubscribe();
            Frame.Instance.ListCollection.KeyChainList.ListReady -= this.listReadyHandler;
        }

        /// <summary>
        /// The map is cleared and rebuilt from the whole list. A repeated chain ID makes
        /// Dictionary.Add throw, leaving a partial map and raising no event.
        /// </summary>
        public void ListReady(object sender, EventArgs e)
        {

            var items = Frame.Instance.ListCollection.KeyChainList.ItemList as ObservableCollection<ListKeyChain.KeyChainDispElement>;
            List<KeyerChainState> meKeyerList = new List<KeyerChainState>();
            chainToMeKeyerChainStateList.Clear();
            foreach (ListKeyChain.KeyChainDispElement chain in items)
            {
                meKeyerList = new List<KeyerChainState>();
                foreach (ushort value in chain.MEKeyerState)
                {
                    meKeyerList.Add(KeyerChainStateFactory.CreateKeyerState(value));
                }

                chainToMeKeyerChainStateList.Add( (int) chain.ChainID, meKeyerList);
            }

            if (StateChanged != null)
                StateChanged(this, CPLStateEventType.KeyChain);
        }


        /// <summary>
        /// True if any chain has a chained keyer on this ME. An empty map returns false. meIndex
        /// must be valid for every chain's list.
        /// </summary>
        public bool MeHasChainedKeys(int meIndex)
        {
            foreach (int chainID in this.chainToMeKeyerChainStateList.Keys )
            {
                if (this.chainToMeKeyerChainStateList[chainID][meIndex].StateContainChainedKeys())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first matching state in dictionary enumeration order. If none matches it
        /// returns a new all-false state, never null.
        /// </summary>
        public KeyerChainState GetKeyChainedStateForMeKey(int meIndex, int keyIndex)
        {
            foreach (int chainID in this.chainToMeKeyerChainStateList.Keys)
            {
                List<KeyerChainState> meStateList = this.chainToMeKeyerChainStateList[chainID];
                if (meStateList[meIndex].StateContainChainedKeys() && meStateList[meIndex].KeyIndexChained(keyIndex))
                    return meStateList[meIndex];
            }
            return new KeyerChainState();
        }

        /// <summary>
        /// True only when both keyers are chained within the same chain. For example, ME 0 keyer 1
        /// and ME 1 keyer 2 set in one chain return true.
        /// </summary>
        public bool IsMeKeyChainedToMeKey(int firstMeIndex, int firstMeKeyerIndex, int secondMeIndex, int secondMeKeyerIndex)
        {
            foreach (int chainID in this.chainToMeKeyerChainStateList.Keys)
            {
                List<KeyerChainState> meStateList = this.chainToMeKeyerChainStateList[chainID];
                KeyerChainState firstMeState = meStateList[firstMeIndex];
                KeyerChainState secondMeState = meStateList[secondMeIndex];
                if (firstMeState.KeyIndexChained(firstMeKeyerIndex) && secondMeState.KeyIndexChained(secondMeKeyerIndex))
                    return true;
            }

            return false;
        }

        #endregion
    }
}
