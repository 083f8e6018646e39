/*
 * Builds the crossbar mapping buttons for four crossbar types, each held in a CrossBarButtonItem
 * with six bus lists. The constructor creates the four items and then calls Subscribe once for
 * each type. Subscribe replaces the chosen item's six lists with new empty collections and fills
 * them button by button: for each button number from 1 to the frame's
 * NumberOfSurfacePanelButtonMap it creates six buttons, one for each bus. Each button's device
 * offset comes from GetMappingButtonID, which packs the button number, the crossbar enum value and
 * the bus index into one integer. SurfacePanelMappingButton then adds that offset to its base ID.
 */
using System;
using System.Collections.ObjectModel;

using SharedEnums;
using CplClient;

namespace Devices
{
    /// <summary>
    /// Represents the surface panel control surface buttons that 
    /// are associated with a crossbar.
    /// </summary>
    public class SurfacePanelMappingButtons
    {
        #region Private Members
        /// <summary>
        /// Filled by the constructor and by Subscribe(eXbar_3_35_Type). The other three fields play
        /// the same role for their crossbar types.
        /// </summary>
        private CrossBarButtonItem crossBar35Button;
        private CrossBarButtonItem crossBar25Button;
        private CrossBarButtonItem crossBar20Button;
        private CrossBarButtonItem crossBar15Button;
        #endregion Private Members

        #region Public Properties
        /// <summary>
        /// Setting a new item does not fill it. Its lists stay null until Subscribe runs for that
        /// crossbar type, and Subscribe writes into whichever item the field holds at that moment.
        /// </summary>
        public CrossBarButtonItem CrossBar35Button
        {
            get { return crossBar35Button; }
            set { crossBar35Button = value; }
        }
        public CrossBarButtonItem CrossBar25Button
        {
            get { return crossBar25Button; }
            set { crossBar25Button = value; }
        }
        public CrossBarButtonItem CrossBar20Button
        {
            get { return crossBar20Button; }
            set { crossBar20Button = value; }
        }
        public CrossBarButtonItem CrossBar15Button
        {
            get { return crossBar15Button; }
            set { crossBar15Button = value; }
        }
        /// <summary>
        /// ME mapping Button nested class to hold button, source, and assignment together.
        /// </summary>
        public class CrossBarButtonItem
        {
            #region Private Members
            /// <summary>
            /// Null until a setter or Subscribe assigns them. Subscribe fills each list with one
            /// button per button number, in ascending order.
            /// </summary>
            private ObservableCollection<SurfacePanelMappingButton> listME1;
            private ObservableCollection<SurfacePanelMappingButton> listME2;
            private ObservableCollection<SurfacePanelMappingButton> listME3;
            private ObservableCollection<SurfacePanelMappingButton> listMEPgmPst;
            private ObservableCollection<SurfacePanelMappingButton> listME50;
            private ObservableCollection<SurfacePanelMappingButton> listAux;
            #endregion Private Members

            #region Public Properties
            /// <summary>
            /// Holds the buttons created with bus index 0. Position i has Number i + 1.
            /// </summary>
            public ObservableCollection<SurfacePanelMappingButton> ListME1
            {
                get { return listME1; }
                set { listME1 = value; }
            }

            public ObservableCollection<SurfacePanelMappingButton> ListME2
            {
                get { return listME2; }
                set { listME2 = value; }
            }

            public ObservableCollection<SurfacePanelMappingButton> ListME3
            {
                get { return listME3; }
                set { listME3 = value; }
            }
            /// <summary>
            /// Holds the buttons created with bus index 3.
            /// </summary>
            public ObservableCollection<SurfacePanelMappingButton> ListMEPgmPst
            {
                get { return listMEPgmPst; }
                set { listMEPgmPst = value; }
            }
            /// <summary>
            /// Holds the buttons created with bus index 4.
            /// </summary>
            public ObservableCollection<SurfacePanelMappingButton> ListME50
            {
                get { return listME50; }
                set { listME50 = value; }
            }
            /// <summary>
            /// Holds the buttons created with bus index 5, the last of the six.
            /// </summary>
            public ObservableCollection<SurfacePanelMappingButton> ListAux
            {
                get { return listAux; }
                set { listAux = value; }
            }
            #endregion Public Properties
        }
        #endregion Public Properties

        #region Construction
        /// <summary>
        /// The items must exist before the Subscribe calls below, because Subscribe assigns lists
        /// through these fields and would dereference null otherwise. This also reads
        /// Frame.Instance.ResourceModel, so that must be reachable when this object is built.
        /// </summary>
        public SurfacePanelMappingButtons()
        {
            // instantiate our private crossbar button lists
            crossBar35Button = new CrossBarButtonItem();
            crossBar25Button = new CrossBarButtonItem();
            crossBar20Button = new CrossBarButtonItem();
            crossBar15Button = new CrossBarButtonItem();
            // Each call fills one crossbar item. Each of the four gets the same button count,
            // taken from the frame's NumberOfSurfacePanelButtonMap.
            Subscribe(E_CrossbarTypes.eXbar_3_35_Type);
            Subscribe(E_CrossbarTypes.eXbar_3_25_Type);
            Subscribe(E_CrossbarTypes.eXbar_3_20_Type);
            Subscribe(E_CrossbarTypes.eXbar_3_15_Type);
        }
        #endregion Construction

        #region Public Methods
        /// <summary>
        /// Create SurfacePanelMappingButton objects for the various XBar Types lists.
        /// I have no need to recreate these objects.  XBarType will not change
        /// during runtime.  Device IDs don't change eiter.
        /// </summary>
        public void Subscribe(E_CrossbarTypes xbar)
        {
            // A crossbar value with no case below leaves every item unchanged.
            switch (xbar)
            {
                case E_CrossbarTypes.eXbar_3_35_Type:
                    // Fresh collections replace any earlier ones, so calling Subscribe again
                    // rebuilds the lists. Code bound to the old collections does not see the new
                    // buttons.
                    crossBar35Button.ListME1 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar35Button.ListME2 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar35Button.ListME3 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar35Button.ListMEPgmPst = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar35Button.ListME50 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar35Button.ListAux = new ObservableCollection<SurfacePanelMappingButton>();

                    // The bound is read on each pass and is inclusive. A count of 0 or less leaves
                    // all six lists empty.
                    for (int buttonNumber = 1;
                            buttonNumber <= Frame.Instance.ResourceModel.NumberOfSurfacePanelButtonMap;
                            buttonNumber++ )
                    {
                        // The bus index 0 to 5 decides both the ID offset and which of the six
                        // lists gets the button.
                        for (int meNumber = 0; meNumber < 6; meNumber++)
                        {
                            // For button 7 on bus 2, the name ends in "-2-007", because the number
                            // is zero-padded to three digits. The crossbar part of the name is the
                            // enum value formatted as text.
                            SurfacePanelMappingButton b = new SurfacePanelMappingButton(
                                                        String.Format ("SurfacePanelButtonMap {0}-{1}-{2}", 
                                                        xbar, 
                                                        meNumber,
                                                        buttonNumber.ToString("000")),
                                                        GetMappingButtonID(buttonNumber, (int)xbar, meNumber) );
                            // Number keeps the 1-based button number. The device ID alone does not
                            // expose it.
                            b.Number = buttonNumber;
                            // The cases map bus index to list: 0 to ME1, 1 to ME2, 2 to ME3, 3 to
                            // PgmPst, 4 to ME50 and 5 to Aux.
                            switch (meNumber)
                            {
                                case 0:
                                    crossBar35Button.ListME1.Add(b);
                                    break;
                                case 1:
                                    crossBar35Button.ListME2.Add(b);
                                    break;
                                case 2:
                                    crossBar35Button.ListME3.Add(b);
                                    break;
                                case 3:
                                    crossBar35Button.ListMEPgmPst.Add(b);
                                    break;
                                case 4:
                                    crossBar35Button.ListME50.Add(b);
                                    break;
                                case 5:
                                    crossBar35Button.ListAux.Add(b);
                                    break;
                            }
                        }
                    }
                    
                    break;

                // Same steps as the case above, writing into crossBar25Button.
                case E_CrossbarTypes.eXbar_3_25_Type:
                    crossBar25Button.ListME1 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar25Button.ListME2 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar25Button.ListME3 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar25Button.ListMEPgmPst = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar25Button.ListME50 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar25Button.ListAux = new ObservableCollection<SurfacePanelMappingButton>();

                    for (int buttonNumber = 1;
                            buttonNumber <= Frame.Instance.ResourceModel.NumberOfSurfacePanelButtonMap;
                            buttonNumber++)
                    {
                        for (int meNumber = 0; meNumber < 6; meNumber++)
                        {
                            SurfacePanelMappingButton b = new SurfacePanelMappingButton(
                                                        String.Format("SurfacePanelButtonMap {0}-{1}-{2}",
                                                        xbar,
                                                        meNumber,
                                                        buttonNumber.ToString("000")),
                                                        GetMappingButtonID(buttonNumber, (int)xbar, meNumber));
                            b.Number = buttonNumber;
                            switch (meNumber)
                            {
                                case 0:
                                    crossBar25Button.ListME1.Add(b);
                                    break;
                                case 1:
                                    crossBar25Button.ListME2.Add(b);
                                    break;
                                case 2:
                                    crossBar25Button.ListME3.Add(b);
                                    break;
                                case 3:
                                    crossBar25Button.ListMEPgmPst.Add(b);
                                    break;
                                case 4:
                                    crossBar25Button.ListME50.Add(b);
                                    break;
                                case 5:
                                    crossBar25Button.ListAux.Add(b);
                                    break;
                            }
                        }
                    }
                    break;

                // Same steps, writing into crossBar20Button.
                case E_CrossbarTypes.eXbar_3_20_Type:
                    crossBar20Button.ListME1 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar20Button.ListME2 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar20Button.ListME3 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar20Button.ListMEPgmPst = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar20Button.ListME50 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar20Button.ListAux = new ObservableCollection<SurfacePanelMappingButton>();

                    for (int buttonNumber = 1;
                            buttonNumber <= Frame.Instance.ResourceModel.NumberOfSurfacePanelButtonMap;
                            buttonNumber++ )
                    {
                        for (int meNumber = 0; meNumber < 6; meNumber++)
                        {
                            SurfacePanelMappingButton b = new SurfacePanelMappingButton(
                                                        String.Format("SurfacePanelButtonMap {0}-{1}-{2}",
                                                        xbar,
                                                        meNumber,
                                                        buttonNumber.ToString("000")),
                                                        GetMappingButtonID(buttonNumber, (int)xbar, meNumber) );
                            b.Number = buttonNumber;
                            switch (meNumber)
                            {
                                case 0:
                                    crossBar20Button.ListME1.Add(b);
                                    break;
                                case 1:
                                    crossBar20Button.ListME2.Add(b);
                                    break;
                                case 2:
                                    crossBar20Button.ListME3.Add(b);
                                    break;
                                case 3:
                                    crossBar20Button.ListMEPgmPst.Add(b);
                                    break;
                                case 4:
                                    crossBar20Button.ListME50.Add(b);
                                    break;
                                case 5:
                                    crossBar20Button.ListAux.Add(b);
                                    break;
                            }
                        }
                    }
                    break;

                // Same steps, writing into crossBar15Button.
                case E_CrossbarTypes.eXbar_3_15_Type:
                    crossBar15Button.ListME1 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar15Button.ListME2 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar15Button.ListME3 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar15Button.ListMEPgmPst = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar15Button.ListME50 = new ObservableCollection<SurfacePanelMappingButton>();
                    crossBar15Button.ListAux = new ObservableCollection<SurfacePanelMappingButton>();

                    for (int buttonNumber = 1;
                            buttonNumber <= Frame.Instance.ResourceModel.NumberOfSurfacePanelButtonMap;
                            buttonNumber++ )
                    {
                        for (int meNumber = 0; meNumber < 6; meNumber++)
                        {
                            SurfacePanelMappingButton b = new SurfacePanelMappingButton(
                                                        String.Format("SurfacePanelButtonMap {0}-{1}-{2}", 
                                                        xbar, 
                                                        meNumber,
                                                        buttonNumber.ToString("000")),
                                                        GetMappingButtonID(buttonNumber, (int)xbar, meNumber));
                            b.Number = buttonNumber;
                            switch (meNumber)
                            {
                                case 0:
                                    crossBar15Button.ListME1.Add(b);
                                    break;
                                case 1:
                                    crossBar15Button.ListME2.Add(b);
                                    break;
                                case 2:
                                    crossBar15Button.ListME3.Add(b);
                                    break;
                                case 3:
                                    crossBar15Button.ListMEPgmPst.Add(b);
                                    break;
                                case 4:
                                    crossBar15Button.ListME50.Add(b);
                                    break;
                                case 5:
                                    crossBar15Button.ListAux.Add(b);
                                    break;
                            }
                        }
                    }

                    break;
            }
        }


        //==============================
        // Mapping Button DID arithmetic
        //==============================
        // offset = buttonNumber * 4096 +
        //          crossBar * 256 +
        //          meNumber * 16

        // buttonNumber     = {1, .., NumberOfSurfacePanelButtonMap}
        // crossBar         = {0         = 35 Panel
        //                     1         = 25 Panel
        //                     2         = 15 Panel
        //                     3         = 20 Panel}

        // meNumber         = {0         = ME 1
        //                     1         = ME 2
        //                     2         = ME 3
        //                     3         = PGM/PST
        //                     4         = ME50
        //                     5         = Aux}

        // the resultant value is added to the control panel dest button base DID.

        public int GetMappingButtonID(int buttonNumber, int crossBar, int meNumber)
        {
            // For buttonNumber 3, crossBar 1 and meNumber 2, this gives 12288 + 256 + 32 = 12576.
            // The fields stay separate while meNumber is below 16 and crossBar is below 16, and
            // the low four bits are always zero.
            return buttonNumber * 4096 +
                   crossBar * 256 +
                   (meNumber * 16);
        }

        #endregion Public Methods
    }
}
