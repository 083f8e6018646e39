using System;
using Devices;
using LogNut;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// ListReady handlers of the 8x4 IP lists, the preview slot names of the bulk configuration
    /// and the frame resource counts.
    /// </summary>
    public partial class ModIP8x4ControlVM
    {
        /// <summary>
        /// BulkConfigPreview slots of the SFP addresses.
        /// </summary>
        enum SFPAutoIP
        {
            SFPIPAddressStart = BulkConfigLists.LocalIPA,
            SFPIPAddressMask = BulkConfigLists.SubnetMaskA,
            SFPIPAddressGateway = BulkConfigLists.GatewayA,
            SFPIPAddress2Start = BulkConfigLists.LocalIPB,
            SFPIPAddressMask2 = BulkConfigLists.SubnetMaskB,
            SFPIPAddressGateway2 = BulkConfigLists.GatewayB
        };

        /// <summary>
        /// BulkConfigPreview slots of the stream addresses.
        /// </summary>
        enum VideoSSMDataIndex
        {
            ReceiveTransmitPrimaryStart = BulkConfigLists.ReceiveTransmitA,
            IGMPv3SSMPrimaryStart = BulkConfigLists.iGMPv3SSMA,
            ReceiveTransmitSecondaryStart = BulkConfigLists.ReceiveTransmitB,
            IGMPv3SSMSecondaryStart = BulkConfigLists.iGMPv3SSMB
        };

        /// <summary>
        /// Set false when the configuration export could not write its files.
        /// </summary>
        private bool success = true;

        private static ResourceModel ResourceModel
        {
            get { return SystemResources.Frame.ResourceModel; }
        }

        /// <summary>
        /// Same as OnSFP8x4ListReady for a stream list: buffered edits are laid over a full list
        /// once per visit, and a single changed item refreshes its row.
        /// </summary>
        private void OnIPListReady(EventArgs e, IItemList itemList, int listNum)
        {
            RefreshFrameLists(listNum);

            if (e == System.EventArgs.Empty)
            {
                if (firstTimeInMenu == false && buffersLoaded[listNum] == false)
                {
                    this.LoadBuffer(listNum);
                    this.buffersLoaded[listNum] = true;
                }
            }
            else
            {
                CplClient.IPIOConfigItemEventArgs args = e as CplClient.IPIOConfigItemEventArgs;
                this.RefreshItem(itemList, this._frameIPLists[listNum], listNum, args.Item.IpIndexID);
            }
        }

        private void OnVideoIPInput8x4ListReady(object sender, EventArgs e)
        {
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, 0);
        }

        private void OnVideoIPOutput8x4ListReady(object sender, EventArgs e)
        {
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, 1);
        }

        private void OnAudioIPInput8x4ListReady(object sender, EventArgs e)
        {
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, 2);
        }

        private void OnAudioIPOutput8x4ListReady(object sender, EventArgs e)
        {
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, 3);
        }

        private void OnAncIPInput8x4ListReady(object sender, EventArgs e)
        {
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, 4);
        }

        private void OnAncIPOutput8x4ListReady(object sender, EventArgs e)
        {
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, 5);
        }

        private void OnSFPBoardConfig8x4ListReady(object sender, EventArgs e)
        {
            try
            {
                RefreshSFPBoardConfigList(SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4 as ListIPSFPBoardConfig);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static DocumentFormat.OpenXml.Spreadsheet.Stylesheet CreateStyleSheet()
        {
            return IPConfigSheetStyle.Create();
        }
    }
}
