/*
 * Holds the state shared by wipe pages: one WipePOUME per ME, each with keyer and transition-wipe
 * WipePOUs, plus the currently selected master WipePOU and its ME and type. The constructor
 * creates the empty collection and then calls the virtual CreateWipePOUs, so derived classes fill
 * it before their own constructor bodies run. Setting MasterWipePOU decodes its DID to update
 * MasterME and MasterWipePOUType.
 */
using System;
using System.Collections.ObjectModel;
using UIShared.ViewModel;
using Devices;
using System.Windows;
using SharedEnums;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages
{
    public class WipeModelBase : PageModelBase
    {
        /// <summary>
        /// Only Wipe and MixWipe are dependency properties, so only they can be binding targets.
        /// The other members are plain fields and raise no change notification.
        /// </summary>
        public class WipePOU : DependencyObject
        {
            public static DependencyProperty WipeProperty =
                DependencyProperty.Register("Wipe",
                                            typeof(Wipe),
                                            typeof(WipePOU));
            public static DependencyProperty MixWipeProperty =
                DependencyProperty.Register("MixWipe",
                                            typeof(Wipe),
                                            typeof(WipePOU));

            private PointOfUse pou;
            private KeyerBase.KeyerMask mask;
            private E_DID did;

            private IProperty wipeGenerator;
            private IProperty keyerSplitAssign;

            public E_DID DID
            {
                get { return did; }
                set { did = value; }
            }

            public Wipe Wipe
            {
                get { return (Wipe)GetValue(WipePOU.WipeProperty); }
                set { SetValue(WipePOU.WipeProperty, value); }
            }

            public PointOfUse POU
            {
                get { return pou; }
                set { pou = value; }
            }

            public IProperty E_WipeGenerator
            {
                get { return wipeGenerator; }
                set { wipeGenerator = value; }
            }

            public Wipe MixWipe
            {
                get { return (Wipe)GetValue(WipePOU.MixWipeProperty); }
                set { SetValue(WipePOU.MixWipeProperty, value); }
            }

            public KeyerBase.KeyerMask Mask
            {
                get { return mask; }
                set { mask = value; }
            }

            public IProperty KeyerSplitAssign
            {
                get { return keyerSplitAssign; }
                set { keyerSplitAssign = value; }
            }
        }

        /// <summary>
        /// Both collections are created once here and exposed read-only, so callers add to them
        /// rather than replace them.
        /// </summary>
        public class WipePOUME
        {
            private ObservableCollection<WipePOU> keyers;
            private ObservableCollection<WipePOU> ptws;

            public ObservableCollection<WipePOU> Keyers
            {
                get { return keyers; }
            }

            public ObservableCollection<WipePOU> PTWs
            {
                get { return ptws; }
            }

            public WipePOUME()
            {
                keyers = new ObservableCollection<WipePOU>();
                ptws = new ObservableCollection<WipePOU>();
            }
        }

        protected WipePOU masterWipePOU;
        protected string masterWipePOUType;
        protected string masterParameterGroup;
        protected MixEffectBase masterME;

        protected bool isSeparateSides;

        /// <summary>
        /// Indexed by ME number, in the order CreateWipePOUs adds them.
        /// </summary>
        protected ObservableCollection<WipePOUME> wipepouMEs;        

        public WipeModelBase()
        {
            try
            {
                // Must exist before CreateWipePOUs runs, because the override adds to it.
                wipepouMEs = new ObservableCollection<WipePOUME>();
                CreateWipePOUs();
            }
            catch(Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        public WipePOU MasterWipePOU
        {
            get { return masterWipePOU; }
            set
            {
                try
                {
                    masterWipePOU = value;
                    // The low 4 bits of the DID give the ME index. For example, DID 0x31000002
                    // selects ME 2, provided the frame has more than two MEs; otherwise MasterME
                    // is left unchanged.
                    if (masterME != null && masterWipePOU != null)
                    {
                        int wipePOU_DID = (int)masterWipePOU.DID;
                        int me = wipePOU_DID & 0x0F;
                        if (SystemResources.Frame.ME.Count > me)
                        MasterME = SystemResources.Frame.ME[me];
                    }

                    // A top byte of 0x31 marks a partition transition wipe, so 0x31000002 gives
                    // "PTW"; any other top byte gives "Keyer". Nothing is updated while the stored
                    // type is still null.
                    if (masterWipePOUType != null && masterWipePOU != null)
                    {
                        int wipepou_did = (int)masterWipePOU.DID;
                        if ((wipepou_did & 0xFF000000) == 0x31 << 24)
                            MasterWipePOUType = "PTW";
                        else
                            MasterWipePOUType = "Keyer";
                    }

                    OnPropertyChanged("MasterWipePOU");
                }
                catch(Exception e)
                {
                    LogNut.LogManager.LogException(e);
                }
            }
        }

        public MixEffectBase MasterME
        {
            get { return masterME; }
            set
            {
                try
                {
                    masterME = value;
                    OnPropertyChanged("MasterME");
                }
                catch( Exception e )
                {
                    LogNut.LogManager.LogException(e);
                }
            }
        }

        public ObservableCollection<WipePOUME> MEs
        {
            get { return wipepouMEs; }
        }

        public string MasterWipePOUType
        {
            get { return masterWipePOUType; }
            set
            {
                masterWipePOUType = value;
                OnPropertyChanged("MasterWipePOUType");
            }
        }

        public string MasterParameterGroup
        {
            get { return masterParameterGroup; }
            set
            {
                masterParameterGroup = value;
                OnPropertyChanged("MasterParameterGroup");
            }
        }

        public bool IsSeparateSides
        {
            get { return isSeparateSides; }
            set
            {
                isSeparateSides = value;
                OnPropertyChanged("IsSeparateSides");
            }
        }

        /// <summary>
        /// The base version adds nothing, so a plain WipeModelBase has an empty MEs collection.
        /// </summary>
        public virtual void CreateWipePOUs() { }
    }
}
