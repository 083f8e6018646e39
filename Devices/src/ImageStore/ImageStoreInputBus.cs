/*
 * Holds an image store's input buses in three parallel lists, cut, fill and second video, and
 * defines the device object for one bus. ImageStore fills the lists with one entry per bus index
 * and empties them through ClearList on a model change. Each bus reads its crosspoint and status
 * values from the inherited State by PID.
 */
using Devices.CplParameters;
using SharedEnums;
using System;
using System.Collections.Generic;

namespace Devices.ImageStore
{
    public class ImageStoreInputBusList
    {
        #region Property
        /// <summary>
        /// Plain count with no side effects. ImageStore sets it and then loops up to it, so
        /// changing it alone adds or removes no buses.
        /// </summary>
        public int NumberOfInputBus
        {
            get;
            set;
        }

        /// <summary>
        /// Lists the cut item.
        /// </summary>
        /// <value>
        /// The cut bus list.
        /// </value>
        public List<ImageStoreInputBus> CutBusList
        {
            get;
            private set;
        }

        /// <summary>
        /// Lists the fill item.
        /// </summary>
        /// <value>
        /// The fill bus list.
        /// </value>
        public List<ImageStoreInputBus> FillBusList
        {
            get;
            private set;
        }

            /// <summary>
        /// Lists the second video item.
        /// </summary>
        /// <value>
        /// The second video bus list.
        /// </value>
            public List<ImageStoreInputBus> SecondVideoBusList
            {
                get;
                private set;
            }
        #endregion

        #region Constructor
        public ImageStoreInputBusList()
        {
            // All three lists start empty and are filled only through the Add methods.
            this.CutBusList = new List<ImageStoreInputBus>();
            this.FillBusList = new List<ImageStoreInputBus>();
            this.SecondVideoBusList = new List<ImageStoreInputBus>();
        } 
        #endregion

        #region Method
        /// <summary>
        /// Adds the cut item.
        /// </summary>
        /// <param name="item">The bus item.</param>
        public void AddCutItem(ImageStoreInputBus item)
        {
            this.CutBusList.Add(item);
        }

        /// <summary>
        /// Adds the fill item.
        /// </summary>
        /// <param name="item">The bus item.</param>
        public void AddFillItem(ImageStoreInputBus item)
        {
            this.FillBusList.Add(item);
        }

        public void AddSecondVideoItem(ImageStoreInputBus item)
        {
            this.SecondVideoBusList.Add(item);
        }

        /// <summary>
        /// Empties all three lists but leaves NumberOfInputBus as it was.
        /// </summary>
        public void ClearList()
        {
            this.CutBusList.Clear();
            this.FillBusList.Clear();
            this.SecondVideoBusList.Clear();
        } 
        #endregion
    }
    
    public class ImageStoreInputBus : DeviceBase
    {
        #region Constructor

        /// <summary>
        /// Passes only name and DID to the base class, unlike ImageStoreInput, which also passes
        /// true.
        /// </summary>
        public ImageStoreInputBus(String Name, E_DID DID)
            : base(Name, DID)
        { 
            
        }
        #endregion

        #region Property
        public IProperty BusSourceFront
        {
            get { return this.State[E_PID.E_PID_ISBusFrontSrc]; }
        }

        public IProperty BusSourceBack
        {
            get { return this.State[E_PID.E_PID_ISBusBackSrc]; }
        }

        public IProperty IsBusHeld
        {
            get { return this.State[E_PID.E_PID_BusHold]; }
        }

        public IProperty BackSourceSelected
        {
            get { return this.State[E_PID.E_PID_BusBackFillSel]; }
        }

        public IProperty IsXptOverride
        {
            get { return this.State[E_PID.E_PID_CrosspointOverride]; }
        }

        public IProperty IsBusUncalibrated
        {
            get { return this.State[E_PID.E_PID_BusUncalibrated]; }
        }

        public IProperty IsBusAsynchronized
        {
            get { return this.State[E_PID.E_PID_BusAsynchronized]; }
        }
        #endregion
    }
}
