/*
 * Models the switcher's image store (I/S) as device objects and keeps two subscribed metadata
 * lists of stored images: the image list and the reserve list. The constructor subscribes both
 * lists and hooks change notifications for the system model, the suite and the configured output
 * count. It then pulls the system model once. A real model change clears the input, bus and output
 * collections and rebuilds them with counts chosen for that model. The lookup, edit and delete
 * methods check the image list first and fall back to the reserve list, holding a list's DataLock
 * while reading it.
 */
using System;
using System.Collections.Generic;
using SharedEnums;
using Devices.CplParameters;
using Devices.CPLClientDotNet;
using Devices.CplList;
using System.Linq;

namespace Devices.ImageStore
{
    /// <summary>
    /// This I/S channel hardware look like this:
    /// and I/S Output  ->   I/S  fence    -> I/S  shaper  -> I/S  output machine
    /// and I/S operation                                        I/S  output machine
    ///
    /// Therefore , for each I/S Output there is also a I/S operation.
    /// </summary>
    public class ImageStore
    {
        #region Enum
        /// <summary>
        /// Filter used by GetNextImageID and GetPreviousImageID: StillOnly keeps items
        /// IsSingleFrame accepts, ClipOnly keeps the rest, All keeps every item.
        /// </summary>
        public enum ImageSearch
        {
            StillOnly = 0,
            ClipOnly = 1,
            All = 2
        };
        #endregion


        #region Variable
        /// <summary>
        /// Bus counts chosen in OnSystemModelChanged. EliteCP2 and EliteCs2 get the SLAPSHOT pair
        /// (8 inputs, 8 outputs) and every other model gets the ELITE pair (10 and 10).
        /// </summary>
        const int ELITE_IS_INPUT_BUSES = 10;
        const int NONELITE_IS_INPUT_BUSES = 3;
        const int ELITE_IS_OUTPUT_BUSES = 10;
        const int SLAPSHOT_IS_OUTPUT_BUSES = 8;
        const int SLAPSHOT_IS_INPUT_BUSES = 8;
        const int NONELITE_IS_OUTPUT_BUSES = 6;

        /// <summary>
        /// Defaults of 10 and 10 hold until a model change sets them; they build nothing on their
        /// own.
        /// </summary>
        private int numberOfImageStoreInput = ELITE_IS_INPUT_BUSES;
        private int numberOfImageStoreOutput = ELITE_IS_OUTPUT_BUSES;

        /// <summary>
        /// Starts as Generic. Because the setter reacts only to a different value, a frame that
        /// reports Generic leaves the input, bus and output collections empty.
        /// </summary>
        private SharedEnums.E_SystemModel currentSystemModel = SharedEnums.E_SystemModel.Generic;
        private SharedEnums.SuiteIDType currentSuite;
        #endregion

        #region Property
        public SharedEnums.E_SystemModel CurrentSystemModel 
        {
            get
            {
                return this.currentSystemModel;
            }
            set
            {
                // Only an actual change clears and rebuilds the collections, so assigning the
                // current model again costs nothing.
                if (this.currentSystemModel != value)
                {
                    this.currentSystemModel = value;
                    OnSystemModelChanged();
                }
            }
        }

        public SharedEnums.SuiteIDType CurrentSuite
        {
            get
            {
                return this.currentSuite;
            }
            set
            {
                // A different suite makes both image lists unsubscribe and subscribe again.
                if (this.currentSuite != value)
                {
                    this.currentSuite = value;
                    OnCurrentSuiteChanged();
                }
            }
        }

        public int NumberOfImageStoreInput
        {
            get
            {
                return this.numberOfImageStoreInput;
            }
            // Plain store with no rebuild. A new count is used only by the next model change, and
            // OnSystemModelChanged then overwrites it with its own fixed value.
            set
            {
                if (this.numberOfImageStoreInput != value)
                    this.numberOfImageStoreInput = value;
            }
        }

        public int NumberOfImageStoreOutput
        {
            get
            {
                return this.numberOfImageStoreOutput;
            }
            set
            {
                if (this.numberOfImageStoreOutput != value)
                    this.numberOfImageStoreOutput = value;
            }
        }

        /// <summary>
        /// Gets the I/S audio group all channel.
        /// </summary>
        /// <value>
        /// The I/S audio group all channel.
        /// </value>
        public ImageStoreOutput.Audio AudioGroupAllChannel
        {
            // Assigned inside InitializeImageStoreOuput.
            get;
            private set;
        }

        /// <summary>
        /// This member holds the list of avaiable image stores.
        /// </summary>
        /// <value>
        /// The image store output list.
        /// </value>
        public List<ImageStoreOutput> ImageStoreOutputList
        {
            get;
            private set;
        }

        public List<ImageStoreInput> ImageStoreInputList
        {
            get;
            private set;
        }

        public ImageStoreInputBusList ImageStoreInputBusList
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the source list.
        /// </summary>
        /// <value>
        /// The image list.
        /// </value>
        public ImageStoreSourceList ImageList
        {
            get;
            private set;
        } 
        /// <summary>
        /// Gets the hot reserve list.
        /// </summary>
        /// <value>
        /// The reserve list.
        /// </value>
        public ImageStoreSourceList ReserveList
        {
            get;
            private set;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The order matters. The lists exist and are subscribed before any suite change can
        /// resubscribe them, and the handlers are attached before the initial reads, so later
        /// changes are not missed.
        /// </summary>
        public ImageStore()
        {

            this.ImageStoreInputList = new List<ImageStoreInput>();
            this.ImageStoreOutputList = new List<ImageStoreOutput>();
            this.ImageStoreInputBusList = new ImageStoreInputBusList();
            // Both lists use the same image store DID and are told apart only by list number: 1
            // for images and 2 for the hot reserve.
            this.ImageList = new ImageStoreSourceList(CPLHelper.EncodeDIDImageStore(), 1);
            this.ImageList.Subscribe();
            this.ReserveList = new ImageStoreSourceList(CPLHelper.EncodeDIDImageStore(), 2);
            this.ReserveList.Subscribe();
            
            (Frame.Instance.SystemSwitcher_Global.SystemModel as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += this.OnSystemModelPropertyChanged;
            (Frame.Instance.Surface_Global.WhatSuiteAmI as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += this.OnCurrentSuitePropertyChanged;
            CurrentSuite = (SharedEnums.SuiteIDType)Enum.ToObject(typeof(SharedEnums.SuiteIDType), Frame.Instance.Surface_Global.WhatSuiteAmI.Property);
            (Frame.Instance.SystemConfig.NumberOfImageStoreOuput as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += this.ImageStoreOutputPropertyChanged;

            // Pulls the current model once by calling the handler directly; the arguments are not
            // used, so null is passed.
            OnSystemModelPropertyChanged(null, null);

        }

        /// <summary>
        /// Updates only the stored count, and only when the configured value is non-null; the
        /// output list is not rebuilt here.
        /// </summary>
        private void ImageStoreOutputPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (Frame.Instance.SystemConfig.NumberOfImageStoreOuput.Property != null)
            {
                NumberOfImageStoreOutput = Convert.ToInt32(Frame.Instance.SystemConfig.NumberOfImageStoreOuput.Property);
            }
        }
        
        private void OnSystemModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A null property is ignored, so the model keeps its previous value.
            if (Frame.Instance.SystemSwitcher_Global.SystemModel.Property != null)
            {
                CurrentSystemModel =  (SharedEnums.E_SystemModel)Enum.ToObject(typeof(SharedEnums.E_SystemModel), Frame.Instance.SystemSwitcher_Global.SystemModel.Property);
            }
        }

        private void OnCurrentSuitePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (Frame.Instance.Surface_Global.WhatSuiteAmI.Property != null)
            {
                CurrentSuite = (SharedEnums.SuiteIDType)Enum.ToObject(typeof(SharedEnums.SuiteIDType), Frame.Instance.Surface_Global.WhatSuiteAmI.Property);
            }
        }

        /// <summary>
        /// IDs run from 1 to NumberOfImageStoreInput, while Index is 0-based. With 8 inputs,
        /// ImageStoreInput 1 gets index 0 and ImageStoreInput 8 gets index 7.
        /// </summary>
        private void InitializeImageStoreInput()
        {
            for (int i = 1; i <= this.NumberOfImageStoreInput; i++)
            {
                var tmpName = String.Format("ImageStoreInput {0}", i);

                var tmpDidAll = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode((SharedEnums.eImageStoreChannelType)(i), SharedEnums.eImageStoreInputType.ImageStoreInput, SharedEnums.eEMemLevel.Undefined, SharedEnums.eImageStoreType.Undefined);

                ImageStoreInput tmpItem;

                tmpItem = new ImageStoreInput(tmpName, i - 1, tmpDidAll);

                ImageStoreInputList.Add(tmpItem);
            }           
        }

        /// <summary>
        /// Inits this I/S channels output instance.
        /// </summary>
        private void InitializeImageStoreOuput()
        {

            // Output i uses channel i + 1, because the channel value is 1-based while the list
            // position is 0-based.
            for (int i = 0; i < this.NumberOfImageStoreOutput; i++)
            {
                var tmpDid = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode((SharedEnums.eImageStoreChannelType)(i + 1), SharedEnums.eImageStoreOutputType.Program, SharedEnums.eEMemLevel.Undefined);
                // Addition binds tighter than the shift, so this is (i + 33) << 4 OR-ed with the
                // logical machine ID. For i = 0 that is 528, and for i = 1 it is 544.
                var tmpOpDid = (SharedEnums.E_DID)(i + 33 << 4) | CPLHelper.EncodeDIDLogicalMachineID();
                var tmpDidlite = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode((SharedEnums.eImageStoreChannelType)(i + 1), SharedEnums.eImageStoreType.Undefined);
                var tmpName = String.Format("ImageOperation {0}", i);
                var imageOpe = new ImageStoreOperation(tmpName, tmpDidlite);
                var tmpOpName = String.Format("ImageStoreOuput {0}", i);
                // Each output owns one ImageStoreOperation built from the same channel, giving one
                // operation per output.
                var iout = new ImageStoreOutput(tmpOpName, i, imageOpe, tmpOpDid, tmpDid);
                ImageStoreOutputList.Add(iout);
                // Every pass builds AudioGroupAllChannel from the same DID and replaces the
                // previous instance. After the loop it holds the last one, and with zero outputs
                // it stays unset.
                var tmpDidpair = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode((SharedEnums.eSuitePref)1, (SharedEnums.eImageStoreChannelType)0);
                var tmpAudioName = "ISAudioGroupAllChannel";
                AudioGroupAllChannel = new ImageStoreOutput.Audio(tmpAudioName, tmpDidpair);
            }

        }

        /// <summary>
        /// Inits this I/S channels output instance.
        /// </summary>
        private void InitializeUnpairImageStoreOuput()
        {

            for (int i = 0; i < this.NumberOfImageStoreOutput; i++)
            {
                // Pairs outputs two per channel. i = 0 and 1 map to channel 1 with output types 1
                // and 2, i = 2 and 3 to channel 2, and so on.
                int tmpDn = (i / 2 + 1);
                int tmpOn = (i % 2 == 0) ? 1 : 2;
                var tmpDid = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode((SharedEnums.eImageStoreChannelType)(tmpDn), (SharedEnums.eImageStoreOutputType)(tmpOn), SharedEnums.eEMemLevel.Undefined);

                var tmpDidlite = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode((SharedEnums.eImageStoreChannelType)(tmpDn), SharedEnums.eImageStoreType.Undefined);
                // Same encoding as tmpDidlite; here it is passed to the operation, while
                // tmpDidlite becomes the output's second DID argument.
                var tmpDidOpStore = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode((SharedEnums.eImageStoreChannelType)(tmpDn), SharedEnums.eImageStoreType.Undefined);
                var tmpName = String.Format("ImageOperation {0}", i);
                var imageOpe = new ImageStoreOperation(tmpName, tmpDidOpStore);
                var tmpOpName = String.Format("ImageStoreOuput {0}", i);
                var iout = new ImageStoreOutput(tmpOpName, i, imageOpe, tmpDidlite, tmpDid);
                ImageStoreOutputList.Add(iout);
            }
        }

        private void InitializeImageStoreBus()
        {

            SharedEnums.AuxVideoVideoKeyBusIDType temptype = SharedEnums.AuxVideoVideoKeyBusIDType.AuxVideoBusID;

            // Fixed at one bus, so the loop below runs once and adds exactly one cut, one fill and
            // one second-video bus.
            ImageStoreInputBusList.NumberOfInputBus =  1;
                for (int j = 1; j <= ImageStoreInputBusList.NumberOfInputBus; j++)
                {       
                    // The three bus DIDs differ only in BusIDType: 0 for cut, 1 for fill and 2 for
                    // second video.
                    var tmpDidCut = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode
                                                                         (
                                                                             (SharedEnums.eImageStoreInputType)j,
                                                                             temptype,
                                                                             (SharedEnums.BusIDType)0,//Cut
                                                                             SharedEnums.eEMemLevel.Undefined
                                                                         );

                    ImageStoreInputBusList.AddCutItem
                    (
                            new ImageStoreInputBus
                                                (
                                                    String.Format("ImageStoreInputCutBus {0}", j),
                                                    tmpDidCut
                                                )
                        );


                    var tmpDidFill = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode
                                                                         (
                                                                             (SharedEnums.eImageStoreInputType)j,
                                                                             temptype,
                                                                             (SharedEnums.BusIDType)1,//Fill
                                                                             SharedEnums.eEMemLevel.Undefined
                                                                         );
                    ImageStoreInputBusList.AddFillItem
                 (
                         new ImageStoreInputBus
                                     (
                                         String.Format("ImageStoreInputFillBus {0}", j),
                                         tmpDidFill
                                     )
                 );

                    var tmpDidSecondVideo = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode
                                                                         (
                                                                             (SharedEnums.eImageStoreInputType)j,
                                                                             temptype,
                                                                             (SharedEnums.BusIDType)2,//Second Video
                                                                             SharedEnums.eEMemLevel.Undefined
                                                                         );
                    ImageStoreInputBusList.AddSecondVideoItem
                 (
                         new ImageStoreInputBus
                                     (
                                         String.Format("ImageStoreInputVideoBus {0}", j),
                                         tmpDidSecondVideo
                                     )
                 );
                }
        }
        #endregion

        #region Method


        // GetImageByImageID
        public ImageListItem GetImageItemByID(UInt32 imageID)
        {
            using (ImageList.DataLock.AcquireLock())
            {
                // Returns the first item with this ID, or null if none. The lock keeps incoming
                // list updates from changing ItemList during the scan.
                return (from a in ImageList.ItemList where a.ImageID == imageID select a).ToList().Find(a => a.ImageID == imageID);
            }
        }

        public ImageListItem GetCacheItemByID(UInt32 imageID)
        {
            // Image list first; the reserve list is consulted only when the image list has no
            // match.
            ImageListItem item = this.GetImageItemByID(imageID);

            if (item == null)
            {
                //check reserve list
                item = this.GetReserveImageItemByID(imageID);
            }

            return item;
        }

        public void DeleteCacheItemByID(UInt32 imageID)
        {
            // If the ID exists in both lists, only the image-list entry is deleted.
            if (this.GetImageItemByID(imageID) != null)
            {
                //search in image list
                this.DeleteImageItemByID(imageID);
            }
            else if (this.GetReserveImageItemByID(imageID) != null) 
            {
                //search in reserve list
                this.DeleteReserveImageItemByID(imageID);
            }
        }

        public ImageListItem GetReserveImageItemByID(UInt32 imageID)
        {
            using (ReserveList.DataLock.AcquireLock())
            {
                // Like the image-list lookup, this read holds the reserve list's DataLock.
                return (from a in ReserveList.ItemList where a.ImageID == imageID select a).ToList().Find(a => a.ImageID == imageID);
            }
        }

        /// <summary>
        /// Goes straight to the reserve list without taking its DataLock here.
        /// </summary>
        public void ModifyReserveImageItem(ImageListItem item)
        {
            ReserveList.ModifyImageItem(item);
        }
        public void DeleteImageItemByID(UInt32 imageID)
        {
            // RemoveImageItem does not change the local list; it sends a metadata update with
            // status 3 for the matching item, or nothing if the ID is absent.
            using (ImageList.DataLock.AcquireLock())
            {
                ImageList.RemoveImageItem(imageID);
            }
        }

        public void DeleteReserveImageItemByID(UInt32 imageID)
        {
            using (ReserveList.DataLock.AcquireLock())
            {
                ReserveList.RemoveImageItem(imageID);
            }
        }


        // operations
        public void ModifyImageName(UInt32 imageID, string name)
        {
            // Renames in the image list if the ID is there, otherwise in the reserve list; an ID
            // in neither list is ignored.
            if (this.GetImageItemByID(imageID) != null)
            {
                //search in image list
                ImageList.ModifyImageName(imageID, name);
            }
            else if (this.GetReserveImageItemByID(imageID) != null) 
            {
                //search in reserve list
                ReserveList.ModifyImageName(imageID, name);
            }
        }

        public UInt32 GetNextImageID(UInt32 imageID, ImageSearch selection)
        {
            // Upper bound and also the fallback result. Each matching item with an ID above
            // imageID and no greater than the bound lowers the bound to its ID, so the result is
            // the smallest matching ID above imageID regardless of list order. Example: IDs 5, 20
            // and 12 with imageID 10 and All give 20, then 12. With no match, or imageID of 8999
            // or more, the result is 8999.
            UInt32 maxCount = 8999;
            using 
                (
                    ImageList.DataLock.AcquireLock()
                )
            {
                foreach (var item in ImageList.ItemList)
                {
                    if (item.ImageID <= maxCount && item.ImageID > imageID)
                    {
                        var singleframe = IsSingleFrame(item.ClipLength, item.ImageLineRate);
                        if ((int)selection == (int)ImageSearch.StillOnly)
                        {
                            if (singleframe)
                            {
                                maxCount = item.ImageID;
                            }
                        }
                        else if (selection == ImageSearch.ClipOnly)
                        {
                            if (!singleframe)
                            {
                                maxCount = item.ImageID;
                            }
                        }
                        else
                        {
                            maxCount = item.ImageID;
                        }
                    }
                }
            }
            return maxCount;
        }

        public UInt32 GetPreviousImageID(UInt32 imageID, ImageSearch selection)
        {
            // Mirror of GetNextImageID: each match below imageID and at or above the bound raises
            // the bound. Example: IDs 5, 12 and 20 with imageID 15 give 12. With no match the
            // result is 0.
            UInt32 minCount = 0;
            using(ImageList.DataLock.AcquireLock())
            {
                foreach (var item in ImageList.ItemList)
                {
                    if (item.ImageID >= minCount && item.ImageID < imageID)
                    {
                        var singleframe = IsSingleFrame(item.ClipLength, item.ImageLineRate);
                        if((int)selection == (int)ImageSearch.StillOnly)
                        {
                            if (singleframe)
                            {
                                minCount = item.ImageID;
                            }
                        }
                        else if(selection == ImageSearch.ClipOnly)
                        {
                            if (!singleframe)
                            {
                                minCount = item.ImageID;
                            }
                        }
                        else
                        {
                            minCount = item.ImageID;
                        }
                    }
                }
            }
          
            return minCount;
        }
        
        /// <summary>
        /// For the three listed line rates a one-frame clip counts as a still; for every other rate
        /// the clip length must be exactly 2. Any other length is treated as a clip.
        /// </summary>
        public Boolean IsSingleFrame(int clipLength, SharedEnums.eRefType imageLineRate)
        {
            if (imageLineRate == SharedEnums.eRefType.REF_HD1080_A ||
                imageLineRate == SharedEnums.eRefType.REF_HD720 ||
                imageLineRate == SharedEnums.eRefType.REF_NTSC525)
                return clipLength == 1;
            return clipLength == 2;
        }

        public void ModifyFreezeMode(UInt32 imageID, SharedEnums.eFreezeMode freezeMode)
        {
            // Same precedence as ModifyImageName: image list first, then reserve, otherwise
            // nothing.
            if (this.GetImageItemByID(imageID) != null)
            {
                //search in image list
                ImageList.ModifyFreezeMode(imageID, freezeMode);
            }
            else if (this.GetReserveImageItemByID(imageID) != null)
            {
                //search in reserve list
                ReserveList.ModifyFreezeMode(imageID, freezeMode);
            }
        }
        #endregion

        #region Event
        private void OnSystemModelChanged()
        {
            // Clearing first stops the rebuild from appending to the old input, bus and output
            // objects.
            this.ClearList();

            if (currentSystemModel == E_SystemModel.EliteCP2 || currentSystemModel == E_SystemModel.EliteCs2)
            {
                this.NumberOfImageStoreInput = SLAPSHOT_IS_INPUT_BUSES;
                this.NumberOfImageStoreOutput = SLAPSHOT_IS_OUTPUT_BUSES;
            }
            else
            {
                this.NumberOfImageStoreInput = ELITE_IS_INPUT_BUSES;
                this.NumberOfImageStoreOutput = ELITE_IS_OUTPUT_BUSES;
            }
            
            // Buses, then outputs, then inputs, all sized by the counts just set.
            InitializeImageStoreBus();
            InitializeImageStoreOuput();
            InitializeImageStoreInput();
        }

        private void OnCurrentSuiteChanged()
        {
            // Both lists are unsubscribed and subscribed again so their contents follow the new
            // suite.
            ImageList.Unsubscribe();
            ImageList.Subscribe(); 
            ReserveList.Unsubscribe();
            ReserveList.Subscribe();
        }
        #endregion

        #region Method
        /// <summary>
        /// Empties the input, bus and output collections but leaves AudioGroupAllChannel and both
        /// image lists untouched.
        /// </summary>
        private void ClearList()
        {
            ImageStoreInputList.Clear();
            ImageStoreInputBusList.ClearList();
            ImageStoreOutputList.Clear();
        }
        #endregion
    }
}
