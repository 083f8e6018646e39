/*
 * Base state for the wipe page models: a collection of per-ME wipe entries, a master entry with
 * its ME and type, a parameter group name and a separate-sides flag, each raising change
 * notifications. The constructor creates the empty collection and then calls the virtual
 * CreateWipePOUs, which does nothing here. Subclass overrides therefore fill the collection before
 * the subclass constructor bodies run. Setting MasterWipePOU derives MasterME and
 * MasterWipePOUType from the entry's DID. The nested WipePOU and WipePOUME types describe one wipe
 * entry and the keyer and PTW lists of one ME.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Devices;
using LogNut;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM
{
    public class WipeModelBase : PageModelBase
    {
        /// <summary>
        /// Writing these fields directly, as WipeModel's constructor does, bypasses the property
        /// setters, so no notification is raised and nothing is derived from the DID.
        /// </summary>
        protected WipePOU masterWipePOU;
        protected string masterWipePOUType;
        protected string masterParameterGroup;
        protected MixEffectBase masterME;
        protected bool isSeparateSides;

        protected ObservableCollection<WipePOUME> wipepouMEs;

        public WipeModelBase()
        {
            try
            {
                // The collection must exist before CreateWipePOUs runs, because overrides add to
                // it.
                wipepouMEs = new ObservableCollection<WipePOUME>();
                CreateWipePOUs();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public WipePOU MasterWipePOU
        {
            get
            {
                return masterWipePOU;
            }
            set
            {
                try
                {
                    masterWipePOU = value;
                    // MasterME is reassigned only when one is already set and the low four bits of
                    // the DID are a valid EDPM index. The value assigned is the EDPM entry at that index.
                    // For example, DID 0x31000002 gives me 2, which needs at least 3 EDPM entries.
                    if (MasterME != null && MasterWipePOU != null)
                    {
                        int did = (int)MasterWipePOU.DID;
                        int me = did & 15;
                        if (SystemResources.Frame.EDPM.Count > me)
                            MasterME = SystemResources.Frame.EDPM[me];
                    }

                    // The type is reassigned only when one is already set. A top byte of 0x31
                    // gives "PTW" and anything else gives "Keyer"; for example, DID 0x21000004
                    // gives "Keyer".
                    if (MasterWipePOUType != null && MasterWipePOU != null)
                    {
                        int did = (int)MasterWipePOU.DID;
                        if ((did & 0xFF000000L) == 0x31000000L)
                            MasterWipePOUType = "PTW";
                        else
                            MasterWipePOUType = "Keyer";
                    }

                    // This notification is raised after the derived setters have raised theirs, so
                    // MasterWipePOU listeners see MasterME and the type already updated.
                    OnPropertyChanged();
                }
                catch (Exception ex)
                {
                    // If an exception occurs after the store, the new entry stays in place but no
                    // notification for MasterWipePOU is raised.
                    LogManager.LogException(ex);
                }
            }
        }

        public MixEffectBase MasterME
        {
            get
            {
                return masterME;
            }
            set
            {
                try
                {
                    masterME = value;
                    OnPropertyChanged();
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Returns the same collection for the object's whole lifetime; there is no setter.
        /// </summary>
        public ObservableCollection<WipePOUME> MEs
        {
            get
            {
                return wipepouMEs;
            }
        }

        /// <summary>
        /// Unlike GeneratorModel, these setters notify on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public string MasterWipePOUType
        {
            get
            {
                return masterWipePOUType;
            }
            set
            {
                masterWipePOUType = value;
                OnPropertyChanged();
            }
        }

        public string MasterParameterGroup
        {
            get
            {
                return masterParameterGroup;
            }
            set
            {
                masterParameterGroup = value;
                OnPropertyChanged();
            }
        }

        public bool IsSeparateSides
        {
            get
            {
                return isSeparateSides;
            }
            set
            {
                isSeparateSides = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The base does nothing. The base constructor calls it before any subclass constructor
        /// body runs.
        /// </summary>
        public virtual void CreateWipePOUs()
        {
        }

        /// <summary>
        /// A DependencyObject so that Wipe and MixWipe can be targets of the bindings set in
        /// CreateWipePOUs. The other members are plain fields with no change notification.
        /// </summary>
        public class WipePOU : DependencyObject
        {
            private PointOfUse pou;
            private Devices.KeyerBase.KeyerMask mask;
            private E_DID did;
            private IProperty wipeGenerator;
            private IProperty keyerSplitAssign;

            public E_DID DID
            {
                get
                {
                    return did;
                }
                set
                {
                    did = value;
                }
            }

            public Wipe Wipe
            {
                get { return (Wipe)GetValue(WipeProperty); }
                set { SetValue(WipeProperty, value); }
            }

            /// <summary>
            /// Registered without metadata, so the value is null until the binding supplies one.
            /// </summary>
            public static readonly DependencyProperty WipeProperty =
                DependencyProperty.Register("Wipe", typeof(Wipe), typeof(WipePOU));

            public PointOfUse POU
            {
                get
                {
                    return pou;
                }
                set
                {
                    pou = value;
                }
            }

            public IProperty E_WipeGenerator
            {
                get
                {
                    return wipeGenerator;
                }
                set
                {
                    wipeGenerator = value;
                }
            }

            public Wipe MixWipe
            {
                get { return (Wipe)GetValue(MixWipeProperty); }
                set { SetValue(MixWipeProperty, value); }
            }

            public static readonly DependencyProperty MixWipeProperty =
                DependencyProperty.Register("MixWipe", typeof(Wipe), typeof(WipePOU));

            public KeyerBase.KeyerMask Mask
            {
                get
                {
                    return mask;
                }
                set
                {
                    mask = value;
                }
            }

            public IProperty KeyerSplitAssign
            {
                get
                {
                    return keyerSplitAssign;
                }
                set
                {
                    keyerSplitAssign = value;
                }
            }
        }

        /// <summary>
        /// Both lists are created once in the constructor and exposed without setters, so callers
        /// can add to them but cannot replace them.
        /// </summary>
        public class WipePOUME
        {
            private ObservableCollection<WipePOU> keyers;
            private ObservableCollection<WipePOU> ptws;

            public ObservableCollection<WipePOU> Keyers
            {
                get
                {
                    return keyers;
                }
            }

            public ObservableCollection<WipePOU> PTWs
            {
                get
                {
                    return ptws;
                }
            }

            public WipePOUME()
            {
                keyers = new ObservableCollection<WipePOU>();
                ptws = new ObservableCollection<WipePOU>();
            }
        }

    }
}
