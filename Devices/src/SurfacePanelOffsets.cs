/*
 * Builds the table of panel offset devices: five items, one per stripe, each holding a 4 by 4
 * array of SurfacePanelOffset devices indexed [shift, row]. Each entry's device ID is GetOffsetDID
 * added to FC_PNL_BASE, and each entry exposes macro and EMEM offsets from its State.
 */
using System;
using System.Collections.ObjectModel;

using Devices.CplParameters;

namespace Devices
{
    public class SurfacePanelOffsets
    {
        public class SurfacePanelOffsetItem
        {
            public SurfacePanelOffset[,] ArrayItem { get; set; }
        }

        private ObservableCollection<SurfacePanelOffsetItem> surfacePanelOffsetItems;
        /// <summary>
        /// The setter swaps in a whole new collection, while the constructor has already filled the
        /// original one.
        /// </summary>
        public ObservableCollection<SurfacePanelOffsetItem> SurfacePanelOffsetItems
        {
            get
            {
                return surfacePanelOffsetItems;
            }

            set
            {
                surfacePanelOffsetItems = value;
            }
        }

        public SurfacePanelOffsets()
        {
            surfacePanelOffsetItems = new ObservableCollection<SurfacePanelOffsetItem>();
            CreateSurfacePanelOffsetItems();
        }
        private void CreateSurfacePanelOffsetItems()
        {
            try
            {
                // Covers stripes 0 to 4. An exception stops the loop, keeps the items already
                // added, drops the one being built and is logged.
                for (int me = 0; me <= 4; me++)
                {
                    SurfacePanelOffsetItem newSurfacePanelOffsetItem = new SurfacePanelOffsetItem();
                    newSurfacePanelOffsetItem.ArrayItem = new SurfacePanelOffset[4, 4];

                    for (int row = 0; row <= 3; row++)
                    {
                        for (int shift = 0; shift <= 3; shift++)
                        {
                            // Names repeat across stripes, since only shift and row go into them.
                            SurfacePanelOffset newSurfacePanelOffset =
                                new SurfacePanelOffset("OffsetShift" + shift + "Row" + row, GetOffsetDID(me, row, shift));

                            newSurfacePanelOffsetItem.ArrayItem[shift, row] = newSurfacePanelOffset;
                        }
                    }
                    surfacePanelOffsetItems.Add(newSurfacePanelOffsetItem);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        public int GetOffsetDID(int stripe, int row, int shift)
        {
            // Stripe, row and shift each take their own hex digit: stripe 2, row 1, shift 3 gives
            // 32 + 256 + 12288 = 12576.
            return stripe*16 + row*256 + shift*4096;
        }
    }


    public class SurfacePanelOffset :
        Devices.CplParameters.DeviceBase
    {
        internal SurfacePanelOffset(string Name, int offset)
            : base(Name, SharedEnums.E_DID.FC_PNL_BASE + offset)
        {
        }

        public IProperty MacroOffset
        {
            get { return State[SharedEnums.E_PID.SP_OFFSET]; }
        }

        public IProperty EMEMOffset
        {
            get { return State[SharedEnums.E_PID.SP_EMEM_OFFSET]; }
        }

    }
}
