/*
 * Mutable holder for one partition's transition state: a next-transition bit mask, the transition
 * type, an in-progress flag, progress and the auto-transition rate. The constructor sets the mask,
 * progress and rate to zero and the type to Unknown. The setters store values without any checks.
 * NextTransitionElements and NextTransContainsElement read the stored mask to report which
 * background and key elements it selects.
 */
using System.Collections.Generic;

namespace Devices.ksp
{
    public class PartitionState
    {
        private Partition partition;
        private short nextTransition;
        private TransitionType transitionType;
        private bool transInProgress;
        private CplClient.Percent transProgress;
        private float transRate;

        public PartitionState( Partition partition )
        {
            this.partition = partition;
            nextTransition = 0;
            transitionType = TransitionType.Unknown;
            transInProgress = false;
            transProgress = new CplClient.Percent( 0 );
            transRate = 0;
        }

        public Partition Partition
        {
            get
            {
                return partition;
            }
        }

        /// <summary>
        /// Raw bit mask in which each TransitionElement value is matched by
        /// NextTransContainsElement; writing here changes what NextTransitionElements reports.
        /// </summary>
        public short NextTransitionBits
        {
            get
            {
                return nextTransition;
            }
            set
            {
                nextTransition = value;
            }
        }

        /// <summary>
        /// A fresh list is built on each read, so callers may change it freely. The order is always
        /// Background, then Key1 through Key8.
        /// </summary>
        public List<TransitionElement> NextTransitionElements
        {
            get
            {
                List<TransitionElement> ret = new List<TransitionElement>();

                if( NextTransContainsElement( TransitionElement.Background ) )
                {
                    ret.Add( TransitionElement.Background );
                }

                if( NextTransContainsElement( TransitionElement.Key1 ) )
                {
                    ret.Add( TransitionElement.Key1 );
                }

                if( NextTransContainsElement( TransitionElement.Key2 ) )
                {
                    ret.Add( TransitionElement.Key2 );
                }

                if( NextTransContainsElement( TransitionElement.Key3 ) )
                {
                    ret.Add( TransitionElement.Key3 );
                }

                if( NextTransContainsElement( TransitionElement.Key4 ) )
                {
                    ret.Add( TransitionElement.Key4 );
                }

                if( NextTransContainsElement( TransitionElement.Key5 ) )
                {
                    ret.Add( TransitionElement.Key5 );
                }

                if( NextTransContainsElement( TransitionElement.Key6 ) )
                {
                    ret.Add( TransitionElement.Key6 );
                }

                if( NextTransContainsElement( TransitionElement.Key7 ) )
                {
                    ret.Add( TransitionElement.Key7 );
                }

                if( NextTransContainsElement( TransitionElement.Key8 ) )
                {
                    ret.Add( TransitionElement.Key8 );
                }

                return ret;
            }
        }

        public TransitionType NextTransitionType
        {
            get
            {
                return transitionType;
            }
            set
            {
                transitionType = value;
            }
        }

        public bool TransitionInProgress
        {
            get
            {
                return transInProgress;
            }
            set
            {
                transInProgress = value;
            }
        }

        public CplClient.Percent TransitionProgress
        {
            get
            {
                return transProgress;
            }
            set
            {
                transProgress = value;
            }
        }

        public float AutoTransRate
        {
            get
            {
                return transRate;
            }
            set
            {
                transRate = value;
            }
        }

        /// <summary>
        /// True only if every bit of the element is set in the mask. Example: with a mask of 0x05,
        /// an element of 0x04 gives 0x04 and matches, while an element of 0x02 gives 0 and does
        /// not.
        /// </summary>
        public bool NextTransContainsElement( TransitionElement element )
        {
            return ( ( nextTransition & (short)element ) == ( (short)element ) );
        }

    } // End of class.

} // End of namespace.
