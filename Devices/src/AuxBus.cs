namespace Devices
{
    using System;
    using System.Collections.ObjectModel;
    using CplParameters;
    using LogNut;
    using SharedEnums;

    /// <summary>
    /// Aux Bus class holding the aux sources and aux VVKs
    /// </summary>
    public class AuxBus
    {
        /// <summary>
        /// Last created aux source
        /// </summary>
        private AuxSource auxSource;

        /// <summary>
        /// Last created aux vvk
        /// </summary>
        private AuxVVK auxBusVVK;

        /// <summary>
        /// Sources of all aux busses
        /// </summary>
        private ObservableCollection<AuxSource> sources;

        /// <summary>
        /// VVKs of all aux busses
        /// </summary>
        private ObservableCollection<AuxVVK> auxBusesVVK;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuxBus" /> class.
        /// </summary>
        public AuxBus()
        {
            // Failures are logged, not thrown, so a constructed AuxBus may hold partly filled or
            // null collections.
            try
            {
                this.InitializeAuxBus();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Gets or sets the sources of the aux busses
        /// </summary>
        public ObservableCollection<AuxSource> Sources
        {
            get
            {
                return this.sources;
            }

            set
            {
                this.sources = value;
            }
        }

        /// <summary>
        /// Gets or sets the VVKs of the aux busses
        /// </summary>
        public ObservableCollection<AuxVVK> AuxBusesVVK
        {
            get
            {
                return this.auxBusesVVK;
            }

            set
            {
                this.auxBusesVVK = value;
            }
        }

        /// <summary>
        /// Creates the VVK and the A, B key and B video sources of every aux bus
        /// </summary>
        private void InitializeAuxBus()
        {
            try
            {
                string name = string.Empty;
                // The collections are replaced rather than cleared, so anything bound to the old
                // instances keeps the old contents; callers must re-read Sources and AuxBusesVVK
                // after construction.
                this.sources = new ObservableCollection<AuxSource>();
                this.auxBusesVVK = new ObservableCollection<AuxVVK>();

                // Each bus yields one VVK and three sources, so for N busses Sources holds 3N
                // entries in A, BKey, BVideo order per bus, e.g. 4 busses give 12 sources.
                for (int i = 0; i < Frame.Instance.ResourceModel.NumberOfAuxBusses; i++)
                {
                    // Bus ids are 1-based while the DID offsets below use the 0-based loop index
                    // i.
                    int busID = i + 1;

                    // The VVK is created with the name left over from the previous bus, so bus 1
                    // gets an empty name and bus 2 gets "1B"; the name is never updated
                    // afterwards.
                    this.auxBusVVK = new AuxVVK(name, (E_DID)(0x18000000 + i));
                    this.auxBusesVVK.Add(this.auxBusVVK);
                    this.auxBusVVK.AuxBusID = busID;

                    // A source
                    name = string.Format("{0}", busID);
                    this.auxSource = new AuxSource(name, (E_DID)(0x19000100 + i));
                    this.sources.Add(this.auxSource);
                    this.auxSource.AuxBusID = busID;
                    this.auxSource.AuxBusType = "A";
                    // All three sources of a bus share the same VVK state object, so the per-bus
                    // properties read through AuxSource reflect the VVK and not the source's own
                    // state.
                    this.auxSource.VVKState = this.auxBusVVK.State;

                    // B key source
                    name = string.Format("{0}B", busID);
                    // The B key source uses offset 0x000, the A source 0x100 and the B video
                    // source 0x200 from the same base, each plus the 0-based bus index.
                    this.auxSource = new AuxSource(name, (E_DID)(0x19000000 + i));
                    this.sources.Add(this.auxSource);
                    this.auxSource.AuxBusID = busID;
                    this.auxSource.AuxBusType = "BKey";
                    this.auxSource.VVKState = this.auxBusVVK.State;

                    // B video source
                    name = string.Format("{0}B", busID);
                    this.auxSource = new AuxSource(name, (E_DID)(0x19000200 + i));
                    this.sources.Add(this.auxSource);
                    this.auxSource.AuxBusID = busID;
                    this.auxSource.AuxBusType = "BVideo";
                    this.auxSource.VVKState = this.auxBusVVK.State;
                }

                // An exception partway through the loop is only logged, leaving the collections
                // holding the busses built so far.
                name = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Aux Source Class of Aux Bus
        /// </summary>
        public class AuxSource : DeviceBase
        {
            private int auxBusID;
            private string auxBusType;
            private DeviceState vvkState;
            /// <summary>
            /// Initializes a new instance of the <see cref="AuxSource" /> class.
            /// </summary>
            /// <param name="Name">Name of aux source</param>
            /// <param name="DID">DID of aux source</param>
            internal AuxSource(string Name, E_DID DID)
                : base(Name, DID)
            {

            }

            /// <summary>
            /// Gets time of the near
            /// </summary>

             public IProperty Near
             {
                 get
                 {
                     return this.State[E_PID.Near];
                 }
             }

            /// <summary>
            /// Gets time of the far
            /// </summary>
            public IProperty Far
            {
                get
                {
                    return this.State[E_PID.Far];
                }
            }

            /// <summary>
            /// Gets or sets aux bus id of the source
            /// </summary>
            public int AuxBusID
            {
                get
                {
                    return this.auxBusID;
                }

                set
                {
                    this.auxBusID = value;
                }
            }


            /// <summary>
            /// Gets or sets aux bus type of the source
            /// </summary>
            public string AuxBusType
            {
                get
                {
                    return this.auxBusType;
                }

                set
                {
                    this.auxBusType = value;
                }
            }


            /// <summary>
            /// Gets aux name of the state
            /// </summary>
            public IProperty AuxName
            {
                // Reads from the shared VVK state, so this throws if VVKState has not yet been
                // set.
                get
                {
                    return this.vvkState[E_PID.AuxName];
                }
            }


            /// <summary>
            /// Gets aux yuv correction of a auxbus
            /// </summary>
            public IProperty AuxYUVOnState
            {
                get
                {
                    return this.vvkState[E_PID.AuxYUVOnState];
                }
            }


            /// <summary>
            /// Gets Aux Red OnState of the state
            /// </summary>
            public IProperty AuxRedOnState
            {
                get
                {
                    return this.vvkState[E_PID.AuxRedOnState];
                }
            }

            /// <summary>
            /// Gets Aux Green OnState of the state
            /// </summary>
            public IProperty AuxGreenOnState
            {
                get
                {
                    return this.vvkState[E_PID.AuxGreenOnState];
                }
            }

            /// <summary>
            /// Gets Aux Blue OnState of the state
            /// </summary>
            public IProperty AuxBlueOnState
            {
                get
                {
                    return this.vvkState[E_PID.AuxBlueOnState];
                }
            }


            /// <summary>
            /// Gets aux Bus is pair of the state
            /// </summary>
            public IProperty AuxBusIsPair
            {
                get
                {
                    return this.vvkState[E_PID.AuxBusIsPair];
                }
            }

            /// <summary>
            /// Gets aux Bus is video key of the state
            /// </summary>
            public IProperty AuxBusIsVideoKey
            {
                get
                {
                    return this.vvkState[E_PID.AuxBusIsVideoKey];
                }
            }


            /// <summary>
            /// Gets or sets vvk state of the aux source
            /// </summary>
            public DeviceState VVKState
            {
                get
                {
                    return this.vvkState;
                }
                set
                {
                    this.vvkState = value;
                }
            }
        }


        /// <summary>
        /// Aux Bus VVK class of Aux Bus 
        /// </summary>
        public class AuxVVK : DeviceBase, IStatefulDevice
        {
            private int auxBusID;

            private AuxBusName busName;

            private IColorCorrector rgbCorrrection;

            private VideoProcessor.VPProcAmp yuvCorrection;
            /// <summary>
            /// Initializes a new instance of the <see cref="AuxVVK" /> class.
            /// </summary>
            /// <param name="Name">Name of the auxvvk</param>
            /// <param name="DID">DID of aux vvk</param>
            internal AuxVVK(string Name, E_DID DID)
                : base(Name, DID)
            {
                try
                {
                    // The name bus, RGB corrector and proc amp all get the same DID and the same
                    // state object as this VVK, so they read and write the same property set.
                    E_DID D_ID = DID;
                    this.busName = new AuxBusName(D_ID, this.State);
                    this.rgbCorrrection = new ColorCorrector(D_ID, this.State);
                    this.yuvCorrection = new VideoProcessor.VPProcAmp(D_ID, this.State);


                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }



            /// <summary>
            /// Gets aux effects of corrector
            /// </summary>
            public IColorCorrector RGBCorrection
            {
                get
                {
                    return this.rgbCorrrection;
                }
                set
                {
                    this.rgbCorrrection = value;
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether bus class name
            /// </summary>
            public AuxBusName BusName
            {
                get
                {
                    return this.busName;
                }
                set
                {
                    this.busName = value;
                }
            }




            /// <summary>
            /// Gets aux YUV correction of proc amp
            /// </summary>
            public VideoProcessor.VPProcAmp YUVCorrection
            {
                get
                {
                    return this.yuvCorrection;
                }
                set
                {
                    this.yuvCorrection = value;
                }
            }


            /// <summary>
            /// Gets or sets Aux BusID of the vvk
            /// </summary>
            public int AuxBusID
            {
                get
                {
                    return this.auxBusID;
                }

                set
                {
                    this.auxBusID = value;
                }
            }



            /// <summary>
            /// Log aux bus class
            /// </summary>
            public class AuxBusName
            {
                /// <summary>
                /// State of the aux bus
                /// </summary>
                private DeviceState state;
                /// <summary>
                /// DID of aux bus
                /// </summary>
                private E_DID did;
                /// <summary>
                /// Initializes a new instance of the <see cref="AuxBusName" /> class.
                /// </summary>
                /// <param name="DID">DID of aux bus</param>
                /// <param name="State">State of aux bus</param>
                internal AuxBusName(E_DID DID, DeviceState State)
                {
                    this.state = State;
                    this.did = DID;
                }





                /// <summary>
                /// Gets log aux bus name of the state
                /// </summary>
                public IProperty LogAuxBusName
                {
                    get
                    {
                        return this.state[E_PID.AuxName];
                    }
                }

                /// <summary>
                /// Gets aux Bus is pair of the state
                /// </summary>
                public IProperty AuxBusIsPair
                {
                    get
                    {
                        return this.state[E_PID.AuxBusIsPair];
                    }
                }

                /// <summary>
                /// Gets aux Bus is video key of the state
                /// </summary>
                public IProperty AuxBusIsVideoKey
                {
                    get
                    {
                        return this.state[E_PID.AuxBusIsVideoKey];
                    }
                }



            }


        }
    }
}
