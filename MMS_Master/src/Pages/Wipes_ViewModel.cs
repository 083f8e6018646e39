/*
 * Holds the state of the wipes page in one shared instance, which Instance returns or creates. The
 * wipe point list is rebuilt from the frame when the model is built and whenever SelectedME
 * changes, and each rebuild resets the selection to entry 0. Each function list holds a single
 * model at index 0. The Update methods recompute enabled flags and generator names over the whole
 * list. Most of them end in UpdateFunctionsEnabled, which works on MasterWipePOU, so the selection
 * must be current before they run.
 */
using System;
using System.Collections.ObjectModel;

using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Pages.eDPM;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Shared view model of the wipes page: the wipe points of use (keyer wipes and partition
    /// transition wipes) of the selected ME, the one selected, and the wipe function (generator,
    /// pattern mix, modulation, modifiers, pattern selectors) shown for it. The Update methods are
    /// run by the page's UIUpdater messages when device values change.
    /// </summary>
    public class Wipes_ViewModel : PageModelBase
    {
        /// <summary>
        /// Every constructor run stores itself here, so an instance built with new replaces the one
        /// Instance returns.
        /// </summary>
        private static Wipes_ViewModel _instance;

        private int selectedME;
        private int selectedWipePOU;
        private int selectedWipeFunction = (int)E_WipeFunction.Generator;
        private int selectedWipePattern;
        private int selectedMixPattern;

        public Wipes_ViewModel()
        {
            _instance = this;
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            WipePOUListModel = new ObservableCollection<WipePOUModel>();
            // Each list holds exactly one model; UpdateSeparateSides and UpdateFunctionsEnabled
            // reach it as element [0].
            GeneratorListModel = new ObservableCollection<GeneratorModel> { new GeneratorModel((int)E_WipeFunction.Generator, this) };
            PatternMixListModel = new ObservableCollection<PatternMixModel> { new PatternMixModel((int)E_WipeFunction.PatternMix, this) };
            ModulationListModel = new ObservableCollection<ModulationModel> { new ModulationModel((int)E_WipeFunction.Modulation, this) };
            ModifiersListModel = new ObservableCollection<ModifiersModel> { new ModifiersModel((int)E_WipeFunction.Modifiers, this) };
            try
            {
                // Because BuildWipePOUList clears the list first, an exception it throws is logged
                // and leaves the list empty or partly filled, and MasterWipePOU may then be null.
                BuildWipePOUList();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static Wipes_ViewModel Instance
        {
            // The model is created only on the first read when nothing has built one yet; there is
            // no lock around the check.
            get { return _instance ?? (_instance = new Wipes_ViewModel()); }
        }

        #region Selection
        public int SelectedME
        {
            get { return selectedME; }
            set
            {
                // Unchanged or out-of-range values are ignored: with two MEs, 2 or -1 leaves the
                // selection as it is. A change rebuilds the list and resets SelectedWipePOU to 0.
                if (selectedME != value && value >= 0 && value < SystemResources.Frame.ME.Count)
                {
                    selectedME = value;
                    OnPropertyChanged("SelectedME");
                    BuildWipePOUList();
                }
            }
        }

        public int SelectedWipePOU
        {
            get { return selectedWipePOU; }
            set
            {
                // The setter does no range check and does not raise "MasterWipePOU";
                // UpdateSelectedWipePOU checks the range and raises it.
                if (selectedWipePOU != value)
                {
                    selectedWipePOU = value;
                    OnPropertyChanged("SelectedWipePOU");
                }
            }
        }

        public int SelectedWipeFunction
        {
            get { return selectedWipeFunction; }
            set
            {
                if (selectedWipeFunction != value)
                {
                    selectedWipeFunction = value;
                    OnPropertyChanged("SelectedWipeFunction");
                }
            }
        }

        public int SelectedWipePattern
        {
            get { return selectedWipePattern; }
            set
            {
                if (selectedWipePattern != value)
                {
                    selectedWipePattern = value;
                    OnPropertyChanged("SelectedWipePattern");
                }
            }
        }

        public int SelectedMixPattern
        {
            get { return selectedMixPattern; }
            set
            {
                if (selectedMixPattern != value)
                {
                    selectedMixPattern = value;
                    OnPropertyChanged("SelectedMixPattern");
                }
            }
        }

        /// <summary>
        /// The selected wipe point of use, or null while the list is empty.
        /// </summary>
        public WipePOUModel MasterWipePOU
        {
            // Worked out on each read, so callers raise "MasterWipePOU" themselves after changing
            // the selection or rebuilding the list.
            get { return selectedWipePOU < WipePOUListModel.Count ? WipePOUListModel[selectedWipePOU] : null; }
        }
        #endregion

        #region Lists
        public ObservableCollection<WipePOUModel> WipePOUListModel { get; private set; }

        public ObservableCollection<GeneratorModel> GeneratorListModel { get; private set; }

        public ObservableCollection<PatternMixModel> PatternMixListModel { get; private set; }

        public ObservableCollection<ModulationModel> ModulationListModel { get; private set; }

        public ObservableCollection<ModifiersModel> ModifiersListModel { get; private set; }

        /// <summary>
        /// One entry per keyer wipe, then one per partition transition wipe, of the selected ME.
        /// </summary>
        private void BuildWipePOUList()
        {
            WipePOUListModel.Clear();
            MixEffectBase me = SystemResources.Frame.ME[selectedME];
            int index = 0;
            // Only keyers with at least one keyer wipe get an entry, using the DID of their first
            // wipe. index counts entries, not keyers: if keyers 0 and 2 have wipes and keyer 1 has
            // none, they become entries 0 and 1.
            for (int keyer = 0; keyer < me.Keyers.Count; keyer++)
            {
                if (me.Keyers[keyer].KeyerWipe.Count > 0)
                {
                    WipePOUListModel.Add(new WipePOUModel(index++, selectedME, keyer, me.Keyers[keyer].KeyerWipe[0].DID, eDPM.E_WipePOUType.Keyer, this));
                }
            }
            for (int partition = 0; partition < me.Partitions.Count; partition++)
            {
                // Partition transition wipes continue the numbering after the keyers: with two
                // keyer entries and one partition holding two wipes, these become entries 2 and 3,
                // with ptw 0 and 1.
                for (int ptw = 0; ptw < me.Partitions[partition].PartitionTransitionWipes.Count; ptw++)
                {
                    WipePOUListModel.Add(new WipePOUModel(index++, selectedME, ptw, me.Partitions[partition].PartitionTransitionWipes[ptw].DID, eDPM.E_WipePOUType.Partition, this));
                }
            }
            // If the selection was already 0, the setter raises nothing, so "MasterWipePOU" is
            // raised explicitly on the next line in every case.
            SelectedWipePOU = 0;
            OnPropertyChanged("MasterWipePOU");
        }
        #endregion

        #region Updates
        /// <summary>
        /// A wipe point of use is enabled while its ME is enabled and, for a keyer wipe, its
        /// keyer is present (avatar other than -1).
        /// </summary>
        public void UpdateME(int index)
        {
            // Works on the selected ME.
            MixEffectBase me = SystemResources.Frame.ME[selectedME];
            // A null IsEnabled value counts as enabled.
            bool isMEEnabled = me.IsEnabled.Property == null || Convert.ToBoolean(me.IsEnabled.Property);
            foreach (WipePOUModel model in WipePOUListModel)
            {
                bool isEnabled = isMEEnabled;
                // A keyer wipe point also needs the keyer's avatar to be other than -1. With the
                // ME enabled and an avatar of -1, the entry is disabled. With a null avatar, the
                // entry keeps the ME's state.
                if (model.Type == eDPM.E_WipePOUType.Keyer && me.Keyers[model.KeyWipeIndex].KeyerAvatar.Property != null)
                {
                    isEnabled = isEnabled && Convert.ToInt16(me.Keyers[model.KeyWipeIndex].KeyerAvatar.Property) != -1;
                }
                model.IsEnabled = isEnabled;
            }
            // The function flags are recomputed after the entries, because they follow the
            // selected entry.
            UpdateFunctionsEnabled();
        }

        /// <summary>
        /// The generator of every wipe point of use, and its name.
        /// </summary>
        public void UpdateWipes(int index)
        {
            foreach (WipePOUModel model in WipePOUListModel)
            {
                // Every entry is refreshed, not only the selected one, so all generator names in
                // the list stay current.
                model.WipeGenID = eDPM.WipesHelper.GetWipeGeneratorSource(model);
                model.GeneratorName = eDPM.WipesHelper.GetGeneratorText(model.Type, model.WipeGenID, model.KeyWipeIndex + 1, model.KeyWipeIndex);
            }
            UpdateFunctionsEnabled();
        }

        public void UpdateSelectedWipePOU(int index)
        {
            // Clicks outside the list, such as index 5 in a list of 5 entries, are ignored.
            if (index >= 0 && index < WipePOUListModel.Count)
            {
                SelectedWipePOU = index;
                OnPropertyChanged("MasterWipePOU");
                // Refreshes the generator names, and through them the function flags, for the
                // newly selected entry.
                UpdateWipes(index);
            }
        }

        public void UpdateSelectedWipeFunction(int index)
        {
            // No range check here; the function flags are recomputed for the selected wipe point.
            SelectedWipeFunction = index;
            UpdateFunctionsEnabled();
        }

        public void UpdatePatternMix(int index)
        {
            UpdateFunctionsEnabled();
        }

        public void UpdateModulation(int index)
        {
            UpdateFunctionsEnabled();
        }

        public void UpdateModifiers(int index)
        {
            UpdateFunctionsEnabled();
        }

        public void UpdateGenerator(int index)
        {
            UpdateWipes(index);
        }

        /// <summary>
        /// Whether the generator's sides are set separately: any index other than 0 turns it on.
        /// </summary>
        public void UpdateSeparateSides(int index)
        {
            // 1 gives true and 0 gives false; the page only sends 1 or 0.
            GeneratorListModel[0].IsSeparateSides = index != 0;
        }

        /// <summary>
        /// Which wipe functions the selected wipe point of use offers.
        /// </summary>
        private void UpdateFunctionsEnabled()
        {
            WipePOUModel master = MasterWipePOU;
            // With no selected entry, the function flags keep their last values.
            if (master == null)
            {
                return;
            }
            // Only pattern mix, modulation and modifiers are switched here; the generator model is
            // not changed.
            PatternMixListModel[0].IsEnabled = eDPM.WipesHelper.GetWipeFunction(master, eDPM.E_WipeFunction.PatternMix);
            ModulationListModel[0].IsEnabled = eDPM.WipesHelper.GetWipeFunction(master, eDPM.E_WipeFunction.Modulation);
            ModifiersListModel[0].IsEnabled = eDPM.WipesHelper.GetWipeFunction(master, eDPM.E_WipeFunction.Modifiers);
        }
        #endregion
    }
}
