using Devices.CplParameters;
namespace Devices.ImageStore
{
    using System;
    using System.ComponentModel;
    using System.Linq;
 
    using ResourceAcquisition;
    using SharedEnums;
    using CPLClientDotNet;
 
 
    /// <summary>
    /// This class represents an ImageStore.
    /// </summary>
    public class ImageStoreOutput : DeviceBase
    {
        /// <summary>
        /// The operation
        /// </summary>
        private ImageStoreOperation operation;       
 
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageStoreOutput"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="index">The index.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="logicalDID">The logical did.</param>
        /// <param name="DID">The did.</param>
        public ImageStoreOutput(string Name, int index, ImageStoreOperation operation, E_DID logicalDID, E_DID DID)
            : base(Name, DID, true)
        {
            this.Index = index;
            this.operation = operation;
            this.ImageStoreLogicalDID = logicalDID;

            // The audio device ID is built for suite 1 only; (index + 1) assumes the channel type
            // enum is one-based, so index 0 maps to the first channel.
            E_DID encoded = (E_DID)CPLDeviceIdEncoder.Encode(eSuitePref.eImageStore_suite1pref, (eImageStoreChannelType)index + 1);
            // The name is one-based to match the encoded channel, for example index 2 gives
            // "ISAudioGroupChannel3".
            string name = "ISAudioGroupChannel" + (index + 1).ToString();
            this.AudioGroup = new Audio(name, encoded);

            (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged 
                += new PropertyChangedEventHandler(OnWhatSuiteAmIPropertyChanged);

            // Subscribing during construction means OnImageStoreAcquiredListResourcesReady can run
            // for this output once it is built; the suite handler is attached before it.
            this.SubscribeToImageStoreAcquireList();
        }
 
        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public int Index { get; private set; }
        
        /// <summary>
        /// Gets the operation.
        /// </summary>
        /// <value>
        /// The operation.
        /// </value>
        public ImageStoreOperation Operation
        {
            get
            {
                return this.operation;
            }
        }
 
        /// <summary>
        /// Gets the audio group.
        /// </summary>
        /// <value>
        /// The audio group.
        /// </value>
        public ImageStoreOutput.Audio AudioGroup
        {
            get;
            private set;
        }
 
        /// <summary>
        /// Gets the image store logical did.
        /// </summary>
        /// <value>
        /// The image store logical did.
        /// </value>
        public E_DID ImageStoreLogicalDID
        {
            get;
            private set;
        }
 
        /// <summary>
        /// Gets the is enabled.
        /// </summary>
        /// <value>
        /// The is enabled.
        /// </value>
        public IProperty IsEnabled
        {
            get { return this.isEnabledProperty; }
 
        }
 
        /// <summary>
        /// Gets the display image id.
        /// </summary>
        /// <value>The display image id.</value>
        public IProperty DisplayImageID
        {
            get { return this.State[E_PID.epidDisplayImageID]; }
        }
 
        /// <summary>
        /// Gets the source on air.
        /// </summary>
        /// <value>The source on air.</value>
        public IProperty SourceOnAir
        {
            get { return this.State[E_PID.epidSourceOnAir]; }
        }
 
        /// <summary>
        /// Gets the video key mode.
        /// </summary>
        /// <value>The video key mode.</value>
        public IProperty VideoKeyMode
        {
            get { return this.State[E_PID.epidVideoKeyMode]; }
        }
 
        /// <summary>
        /// Gets the speed.
        /// </summary>
        /// <value>The speed.</value>
        public IProperty Speed
        {
            get { return this.State[E_PID.epidSpeed]; }
        }
      
      /// <summary>
      /// Gets the marks disabled.
      /// </summary>
      /// <value>The marks disabled.</value>
        public IProperty MarksDisabled
        {
            get { return this.State[E_PID.epidMarksDisabled]; }
        }
 
        /// <summary>
        /// Gets the preset image ID.
        /// </summary>
        /// <value>The preset image ID.</value>
        public IProperty PresetImageID
        {
            get { return this.State[E_PID.epidPresetImageID]; }
        }
 
        /// <summary>
        /// Gets the cued.
        /// </summary>
        /// <value>The cued.</value>
        public IProperty Cued
        {
            get { return this.State[E_PID.epidCued]; }
        }
 
        /// <summary>
        /// Gets the transport mode.
        /// </summary>
        /// <value>The transport mode.</value>
        public IProperty TransportMode
        {
            get { return this.State[E_PID.epidDeviceTransportMode]; }
        }
 
        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <value>The position.</value>
        public IProperty Position
        {
            get { return this.State[E_PID.epidPosition]; }
        }
 
        /// <summary>
        /// Gets the crop top.
        /// </summary>
        /// <value>The crop top.</value>
        public IProperty CropTop
        {
            get { return this.State[E_PID.epidCropTop]; }
        }
 
        /// <summary>
        /// Gets the crop left.
        /// </summary>
        /// <value>The crop left.</value>
        public IProperty CropLeft
        {
            get { return this.State[E_PID.epidCropLeft]; }
        }
 
        /// <summary>
        /// Gets the crop bottom.
        /// </summary>
        /// <value>The crop bottom.</value>
        public IProperty CropBottom
        {
            get { return this.State[E_PID.epidCropBottom]; }
        }
 
        /// <summary>
        /// Gets the crop right.
        /// </summary>
        /// <value>The crop right.</value>
        public IProperty CropRight
        {
            get { return this.State[E_PID.epidCropRight]; }
        }
 
        /// <summary>
        /// Gets the position horiz.
        /// </summary>
        /// <value>The position horiz.</value>
        public IProperty PositionHoriz
        {
            get { return this.State[E_PID.epidPositionHoriz]; }
        }
 
        /// <summary>
        /// Gets the position vert.
        /// </summary>
        /// <value>The position vert.</value>
        public IProperty PositionVert
        {
            get { return this.State[E_PID.epidPositionVert]; }
        }
 
        /// <summary>
        /// Gets the output status.
        /// </summary>
        /// <value>The output status.</value>
        public IProperty OutputStatus
        {
            get { return this.State[E_PID.epidOutputStatus]; }
        }
 
        /// <summary>
        /// Gets the mute.
        /// </summary>
        /// <value>The mute.</value>
        public IProperty Mute
        {
            get { return this.State[E_PID.epidImageStoreAudioMute]; }
        }
 
        /// <summary>
        /// Gets the audio mute enable.
        /// </summary>
        /// <value>The audio mute enable.</value>
        public IProperty AudioMuteEnable
        {
            get { return this.State[E_PID.epidAudioMuteEnable]; }
        }
 
        /// <summary>
        /// Gets the active cycle count.
        /// </summary>
        /// <value>The active cycle count.</value>
        public IProperty ActiveCycleCount
        {
            get { return this.State[E_PID.epidActiveCycleCount]; }
        }
 
        /// <summary>
        /// Gets the current time code.
        /// </summary>
        /// <value>The current time code.</value>
        public IProperty CurrentTimeCode
        {
            get { return this.State[E_PID.epidImageStoreCurrentTimecode]; }
        }

        /// <summary>
        /// Gets the current time code field value.
        /// </summary>
        /// <value>The current time code field value.</value>
        public IProperty CurrTimeCodeField
        {
            get { return this.State[E_PID.epidCurrTimeCodeField]; }
        }
 
        /// <summary>
        /// Gets the auto start status.
        /// </summary>
        /// <value>The auto start status.</value>
        public IProperty AutoStartStatus
        {
            get { return this.State[E_PID.epidAutoStartStatus]; }
        }
 
        /// <summary>
        /// Gets the var play speed.
        /// </summary>
        /// <value>The var play speed.</value>
        public IProperty VarPlaySpeed
        {
            get { return this.State[E_PID.epidVarPlaySpeed]; }
        }
 
        /// <summary>
        /// Gets the var play speed status.
        /// </summary>
        /// <value>The var play speed status.</value>
        public IProperty VarPlaySpeedStatus
        {
            get { return this.State[E_PID.epidVarPlaySpeedStatus]; }
        }
 
        /// <summary>
        /// Gets the mark in point.
        /// </summary>
        /// <value>The mark in point.</value>
        public IProperty MarkInPoint
        {
            get { return this.State[E_PID.epidImageStoreMarkIn]; }
        }

        /// <summary>
        /// Gets the mark in point field value.
        /// </summary>
        /// <value>The mark in point field value.</value>
        public IProperty MarkInPointField
        {
            get { return this.State[E_PID.epidImageStoreMarkInField]; }
        }

        /// <summary>
        /// Gets the mark out point.
        /// </summary>
        public IProperty MarkOutPoint
        {
            get { return this.State[E_PID.epidImageStoreMarkOut]; }
        }

        /// <summary>
        /// Gets the mark out point field value.
        /// </summary>
        /// <value>The mark out point field value.</value>
        public IProperty MarkOutPointField
        {
            get { return this.State[E_PID.epidImageStoreMarkOutField]; }
        }
 
        /// <summary>
        /// Gets the mark in status.
        /// </summary>
        /// <value>The mark in status.</value>
        public IProperty MarkInStatus
        {
            get { return this.State[E_PID.epidSetMarkInStatus]; }
        }
 
        /// <summary>
        /// Gets the loop.
        /// </summary>
        /// <value>The loop.</value>
        public IProperty Loop
        {
            get { return this.State[E_PID.epidLoop]; }
        }
 
        /// <summary>
        /// Gets the image store audio offset.
        /// </summary>
        /// <value>The image store audio offset.</value>
        public IProperty ImageStoreAudioOffset
        {
            get { return this.State[E_PID.epidImageStoreAudioOffset]; }
        }
 
        /// <summary>
        /// Gets the image store key offset.
        /// </summary>
        /// <value>The image store key offset.</value>
        public IProperty ImageStoreKeyOffset
        {
            get { return this.State[E_PID.epidImageStoreKeyOffset]; }
        }

        /// <summary>
        /// Gets the is edit output.
        /// </summary>
        /// <value>The is edit output.</value>
        public IProperty IsEditOutput
        {
            get { return this.State[E_PID.epidEditOutput]; }
        }
 
        /// <summary>
        /// Gets the load.
        /// </summary>
        /// <value>The load.</value>
        public IProperty Load
        {
            get { return this.State[E_PID.epidEMemLoad]; }
        }
      
        /// <summary>
        /// Gets the loop disable.
        /// </summary>
        /// <value>The loop disable.</value>
        public IProperty LoopDisable
        {
            get { return this.State[E_PID.epidLoopDisable]; }
        }
 
        /// <summary>
        /// Gets the loop enable.
        /// </summary>
        /// <value>The loop enable.</value>
        public IProperty LoopEnable
        {
            get { return this.State[E_PID.epidLoopEnable]; }
        }
 
        /// <summary>
        /// Gets the emem play.
        /// </summary>
        /// <value>The emem play.</value>
        public IProperty EmemPlay
        {
            get { return this.State[E_PID.epidEMemPlay]; }
        }
 
        /// <summary>
        /// Gets the emem stop.
        /// </summary>
        /// <value>The emem stop.</value>
        public IProperty EmemStop
        {
            get { return this.State[E_PID.epidEMemStop]; }
        }
 
        /// <summary>
        /// Gets the emem shuttle rate.
        /// </summary>
        /// <value>The emem shuttle rate.</value>
        public IProperty EmemShuttleRate
        {
            get { return this.State[E_PID.epidEMemShuttleRate]; }
        }
 
        /// <summary>
        /// Gets the emem go to begin.
        /// </summary>
        /// <value>The emem go to begin.</value>
        public IProperty EmemGoToBegin
        {
            get { return this.State[E_PID.epidEMemGoToBegin]; }
        }
 
        /// <summary>
        /// Gets the emem go to end.
        /// </summary>
        /// <value>The emem go to end.</value>
        public IProperty EmemGoToEnd
        {
            get { return this.State[E_PID.epidEMemGoToEnd]; }
        }
 
        /// <summary>
        /// Gets the emem cue.
        /// </summary>
        /// <value>The emem cue.</value>
        public IProperty EmemCue
        {
            get { return this.State[E_PID.epidEMemCue]; }
        }
 
        /// <summary>
        /// Gets the bounce mode.
        /// </summary>
        /// <value>The bounce mode.</value>
        public IProperty BounceMode
        {
            get { return this.State[E_PID.epidBounceMode]; }
        }
 
        /// <summary>
        /// Gets the emem bounce mode.
        /// </summary>
        /// <value>The emem bounce mode.</value>
        public IProperty EmemBounceMode
        {
            get { return this.State[E_PID.epidEMemBounceMode]; }
        }
 
        /// <summary>
        /// Gets the dev time code.
        /// </summary>
        /// <value>The dev time code.</value>
        public IProperty DevTimeCode
        {
            get { return this.State[E_PID.epidDevTimecode]; }
        }

        /// <summary>
        /// Gets the ext dev e mem cue point.
        /// </summary>
        /// <value>The ext dev e mem cue point.</value>
        public IProperty ExtDevEMemCuePoint
        {
            get { return this.State[E_PID.epidExtDevEMemCuePoint]; }
        }

        /// <summary>
        /// Gets the mute enable.
        /// </summary>
        /// <value>The mute enable.</value>
        public IProperty MuteEnable
        {
            get { return this.State[E_PID.epidMuteEnable]; }
        }

        /// <summary>
        /// Gets the mute disable.
        /// </summary>
        /// <value>The mute disable.</value>
        public IProperty MuteDisable
        {
            get { return this.State[E_PID.epidMuteDisable]; }
        }
       
        /// <summary>
        /// Plays this instance.
        /// </summary>
        public void Play()
        {
            this.SendEvent(E_EID.eventPlay);
        }
 
        /// <summary>
        /// Gos to begin.
        /// </summary>
        public void GoToBegin()
        {
            this.SendEvent(E_EID.eventGoToBegin);
        }

        /// <summary>
        /// Reverses the play.
        /// </summary>
        public void ReversePlay()
        {
            this.SendEvent(E_EID.eventReversePlay);
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            this.SendEvent(E_EID.eventStop);
        }

        /// <summary>
        /// Gos to end.
        /// </summary>
        public void GoToEnd()
        {
            this.SendEvent(E_EID.eventGoToEnd);
        }

        /// <summary>
        /// Advances this instance.
        /// </summary>
        public void Advance()
        {
            // Like the other transport calls, Advance sends one event and does not wait for or
            // check a reply.
            this.SendEvent(E_EID.eventAdvance);
        }

        /// <summary>
        /// Cleans the aperture.
        /// </summary>
        public void CleanAperture()
        {
            this.SendEvent(E_EID.eventCleanAperture);
        }

        /// <summary>
        /// Sets the production aperture.
        /// </summary>
        public void ProductionAperture()
        {
            this.SendEvent(E_EID.eventProductionApertureAperture);
        }

        /// <summary>
        /// Resets the position.
        /// </summary>
        public void ResetPosition()
        {
            this.SendEvent(E_EID.eventResetPosition);
        }

        /// <summary>
        /// Forwards the jog.
        /// </summary>
        public void ForwardJog()
        {
            this.SendEvent(E_EID.eventForwardJog);
        }

        /// <summary>
        /// Reverses the jog.
        /// </summary>
        public void ReverseJog()
        {
            this.SendEvent(E_EID.eventReverseJog);
        }

        /// <summary>
        /// Sets the mark in.
        /// </summary>
        public void SetMarkIn()
        {
            this.SendEvent(E_EID.eventSetMarkIn);
        }

        /// <summary>
        /// Sets the mark out.
        /// </summary>
        public void SetMarkOut()
        {
            this.SendEvent(E_EID.eventSetMarkOut);
        }

        /// <summary>
        /// Cue's to in point.
        /// </summary>
        public void CueToIn()
        {
            this.SendEvent(E_EID.eventCueToIn);
        }

        /// <summary>
        /// Get Called when we get the resources
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnImageStoreAcquiredListResourcesReady(object sender, EventArgs e)
        {
            // This runs when the acquisition list reports ready, so IsEnabled is refreshed from
            // the current resource assignments each time.
            MachineControlAssignmentList items = Frame.Instance.ResourceAcquisition.ImageStoreChannels;

            // The list is read under its data lock so it cannot change while it is searched.
            using (items.DataLock.AcquireLock())
            {
                // An output counts as enabled only if a channel is assigned to its logical device
                // ID within the current suite; an assignment in another suite does not count.
                PhysicalResourceAssignmentListItem foundItem = items.ItemList.ToList().Find(a => a.LogicalDeviceID == this.ImageStoreLogicalDID && this.CurrentSuite == a.Suite);
                // IsEnabled becomes false whenever no match is found, including when the list is
                // empty.
                this.isEnabledProperty.ModifyProperty(foundItem != null);
            }
        }

        #region Other Classes
        /// <summary>
        /// This class represents an audio group
        /// </summary>
        public class Audio : DeviceBase
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="Audio" /> class.
            /// </summary>
            /// <param name="Name">The name.</param>
            /// <param name="DID">The did.</param>
            internal Audio(string Name, E_DID DID)
                : base(Name, DID, true)
            {
            }
 
            /// <summary>
            /// Gets the audio enable.
            /// </summary>
            /// <value>The audio enable.</value>
            public IProperty AudioEnable
            {
                // The Audio group reads its properties from its own encoded device ID, not from
                // the parent output's State.
                get { return this.State[E_PID.epidAudioEnable]; }
            }
 
            /// <summary>
            /// Gets the output audio group.
            /// </summary>
            /// <value>The output audio group.</value>
            public IProperty OutputAudioGroup
            {
                get { return this.State[E_PID.epidOutputAudioGroup]; }
            }
 
            /// <summary>
            /// Gets the AES output enable.
            /// </summary>
            /// <value>The AES output enable.</value>
            public IProperty AESOutputEnable
            {
                get { return this.State[E_PID.epidAESOutputEnable]; }
            }
        }
        #endregion Other Classes
    }
}
