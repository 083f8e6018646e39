namespace Devices
{
    using CplParameters;
    using System;
    using System.Collections.ObjectModel;
    using LogNut;
    using SharedEnums;



    /// <summary>
    /// Remote auxillary map button class of device base to operate remote auxillary panel
    /// </summary>
    public class RemAuxMapButton : DeviceBase, IStatefulDevice
    {

        /// <summary>
        /// Aux bus panel maps of the aux bus panel
        /// </summary>
        private ObservableCollection<AuxBusPanelMap> auxBusPanelMaps;

        /// <summary>
        /// Gets aux bus panel maps enum
        /// </summary>
        public ObservableCollection<AuxBusPanelMap> AuxBusPanelMaps
        {
            get
            {
                return this.auxBusPanelMaps;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemAuxMapButton" /> class.
        /// </summary>
        /// <param name="Name">name of the remote aux map button class</param>
        /// <param name="DID">device id of remote aux map button class</param>
        public RemAuxMapButton(string Name, E_DID DID)
            : base(Name, DID)
        {
            try
            {
                this.auxBusPanelMaps = new ObservableCollection<AuxBusPanelMap>();

                // One panel map per remote aux panel, spaced 16 apart in DID from this button's
                // DID.
                for (int i = 0; i < Frame.Instance.ResourceModel.NumberOfRemoteAuxPanel; i++)
                {
                    AuxBusPanelMap newAuxBusPanelMap = new AuxBusPanelMap(string.Format("AuxBusPanelMap{0}", i),
                        (E_DID)(Convert.ToInt32(DID) + (i * 16)));

                    this.auxBusPanelMaps.Add(newAuxBusPanelMap);
                }



            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// aux bus panel map class of remote aux map button class
        /// </summary>
        public class AuxBusPanelMap : DeviceBase, IStatefulDevice
        {

            /// <summary>
            /// Button Maps of the aux bus panel map
            /// </summary>
            private ObservableCollection<ButtonMap> buttonMaps;

            /// <summary>
            /// Gets button maps of the aux bus panel map
            /// </summary>
            public ObservableCollection<ButtonMap> ButtonMaps
            {
                get
                {
                    return this.buttonMaps;
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="AuxBusPanelMap" /> class.
            /// </summary>
            /// <param name="Name">name of the auxbuspanelmap</param>
            /// <param name="DID">device id of the auxbuspanelmap</param>
            public AuxBusPanelMap(string Name, E_DID DID)
                : base(Name, DID)
            {
                try
                {
                    this.buttonMaps = new ObservableCollection<ButtonMap>();

                    // Button numbers run 1 to 46, each spaced 65536 in DID, so button 1 is already
                    // offset from the map's own DID.
                    for (int i = 1; i <= 46; i++)
                    {
                        ButtonMap newButtonMap = new ButtonMap(string.Format("ButtonMap{0}", i),
                        (E_DID)(Convert.ToInt32(DID) + (i * 65536)));

                        this.buttonMaps.Add(newButtonMap);
                    }



                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }

            /// <summary>
            /// button maps of remote aux bus panel maps
            /// </summary>
            public class ButtonMap : DeviceBase, IStatefulDevice
            {

                /// <summary>
                /// shift leves of the button map
                /// </summary>
                private ObservableCollection<ShiftLevel> shiftLevels;

                /// <summary>
                /// Gets shift levels of the button map
                /// </summary>
                public ObservableCollection<ShiftLevel> ShiftLevels
                {
                    get
                    {
                        return this.shiftLevels;
                    }
                }

                /// <summary>
                /// Initializes a new instance of the <see cref="ButtonMap" /> class.
                /// </summary>
                /// <param name="Name">name of button map</param>
                /// <param name="DID">device id of button map</param>
                public ButtonMap(string Name, E_DID DID)
                    : base(Name, DID)
                {
                    try
                    {
                        this.shiftLevels = new ObservableCollection<ShiftLevel>();

                        // 32 Buttons
                        if (Convert.ToInt32(Name.Replace("ButtonMap", "")) <= 32)
                        {
                            // Only i = 0 and i = 2 run, giving shift levels "ShiftLevel0" at DID+0
                            // and "ShiftLevel2" at DID+2097152.
                            for (int i = 0; i <= 2; i += 2)
                            {
                                ShiftLevel newShiftLevel = new ShiftLevel(string.Format("ShiftLevel{0}", i),
                                    (E_DID)(Convert.ToInt32(DID) + (i * 1048576)));

                                this.shiftLevels.Add(newShiftLevel);
                            }
                        }

                        // Jog shuttle only buttons
                        else
                        {
                            // Buttons 33 to 46 are numbered 1 to 14 here.
                            int NumJogShuttleBtns = (Convert.ToInt32(Name.Replace("ButtonMap", "")) - 32);

                            ShiftLevel newShiftLevel = new ShiftLevel("JSO" + NumJogShuttleBtns,
                            (E_DID)(Convert.ToInt32(DID) - 2097152 + 4096));

                            this.shiftLevels.Add(newShiftLevel);
                            // A blank second entry with DID 0 keeps every button at exactly two
                            // shift levels, so index 1 is always present.
                            this.shiftLevels.Add(new ShiftLevel("", (E_DID)0x0));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex);
                    }
                }

                /// <summary>
                /// shift levels for the remote aux bus panel
                /// </summary>
                public class ShiftLevel : DeviceBase, IStatefulDevice
                {

                    /// <summary>
                    /// Gets button source id of remote aux bus panel
                    /// </summary>
                    public IProperty ButtonSourceID
                    {
                        get
                        {
                            return this.State[E_PID.ButtonSourceID];
                        }
                    }


                    /// <summary>
                    /// Initializes a new instance of the <see cref="ShiftLevel" /> class.
                    /// </summary>
                    /// <param name="Name">name of shift level</param>
                    /// <param name="DID">device id of shift level</param>
                    public ShiftLevel(string Name, E_DID DID)
                        : base(Name, DID)
                    {

                    }
                }


            }
        }

    }
}
