/*
 * Creates the assignment, desired-devices and board-state lists for each resource kind and groups
 * their subscriptions into three calls. SubscribeAcquireResource subscribes the desired-devices
 * lists and both board-state lists, and UnsubscribeAcquireResource releases them.
 * SubscribeToPhysicalResource subscribes the assignment lists. Subscribe is called only from these
 * methods, never from the constructor. The AES lists are included only while
 * Frame.Instance.ResourceModel.IsSlapshot is true, and the flag is read anew at each call.
 */
using System;
using LogNut;
using SharedEnums;

namespace Devices.ResourceAcquisition
{
    public class ResourceAcquisition
    {
        public MachineControlAssignmentList ExternalDevices { get; private set; }
        public MachineControlAssignmentList ClipStoreChannels { get; private set; }
        public MachineControlAssignmentList ImageStoreChannels { get; private set; }
        public GraphicControlAssignmentList GraphicChannels { get; private set; }
        public PBusAssignmentList PBuses { get; private set; }
        /// <summary>
        /// Publicly settable, like the other properties with a public setter; the subscribe methods
        /// use whatever object is stored when they run.
        /// </summary>
        public BackgroundGeneratorAssignmentList BackgroundGenerators { get; set; }
        public MachineControlLogicalDeviceList MachineControlLogicalDevices { get; private set; }
        public AESOutputLogicalDeviceList AESOutputLogicalDevices { get; private set; }
        public ImageStoreInputLogicalDeviceList ImageStoreInputLogicalDevices { get; private set; }
        public GraphicControlLogicalDeviceList GraphicControlLogicalDevices { get; private set; }
        public PBusLogicalDeviceList PBusLogicalDevices { get; private set; }
        public BackgroundGeneratorLogicalDeviceList BackgroundGeneratorLogicalDevices { get; private set; }
        public RouterAssignmentList Routers { get; private set; }
        public MixEffectAssignmentList MixEffects { get; set; } 
        public MixEffectAssignmentList MultiViewerResource { get; set; } 
        public KeyerPairAssignmentList KeyerPairResource { get; set; } 
        public PhysicalResourceState MixEffectsBoardState { get; set; } 
        public PhysicalResourceState ImageStoreBoardState { get; set; } 
        public AESOutputAssignmentList AESOutputResources { get; set; }
        public ImageStoreInputAssignmentList ImageStoreInputResources { get; set; }
        public MixEffectLogicalDeviceList MixEffectLogicalDevices { get; private set; }
        public GPIOuputAssignmentList GPIOutputList { get; private set; }
        public GPIOuputLogicalList GPIOutputLogicalList { get; private set; }
        public ResourceAcquisition()
        {
            // The three share one device id and differ only in list number; groups 1, 2 and 3 of
            // MachineControlLogicalDeviceList carry the same three names.
            ExternalDevices = new MachineControlAssignmentList(1);
            ClipStoreChannels = new MachineControlAssignmentList(2);
            ImageStoreChannels = new MachineControlAssignmentList(3);
            ImageStoreInputResources = new ImageStoreInputAssignmentList();
            AESOutputResources = new AESOutputAssignmentList();
            GraphicChannels = new GraphicControlAssignmentList();
            PBuses = new PBusAssignmentList();
            Routers = new RouterAssignmentList();
            BackgroundGenerators = new BackgroundGeneratorAssignmentList();
            // Both use the same mix-effect device id; list 1 backs MixEffects and list 2 backs
            // MultiViewerResource.
            MixEffects = new MixEffectAssignmentList(1);
            MultiViewerResource = new MixEffectAssignmentList(2);
            KeyerPairResource = new KeyerPairAssignmentList();
            GPIOutputList = new GPIOuputAssignmentList();

            MachineControlLogicalDevices = new MachineControlLogicalDeviceList();
            AESOutputLogicalDevices = new AESOutputLogicalDeviceList();
            ImageStoreInputLogicalDevices = new ImageStoreInputLogicalDeviceList();
            GraphicControlLogicalDevices = new GraphicControlLogicalDeviceList();
            PBusLogicalDevices = new PBusLogicalDeviceList();
            BackgroundGeneratorLogicalDevices = new BackgroundGeneratorLogicalDeviceList();
            MixEffectLogicalDevices = new MixEffectLogicalDeviceList();
            // Both use the same device id and differ only in list number.
            MixEffectsBoardState = new PhysicalResourceState(1);
            ImageStoreBoardState = new PhysicalResourceState(8);
            GPIOutputLogicalList = new GPIOuputLogicalList();
        }

        #region Acquisitoin subscriptions
        public void SubscribeAcquireResource()
        {
            // Each Subscribe logs and rethrows, so a failure stops the remaining calls while the
            // lists already subscribed stay subscribed.
            MachineControlLogicalDevices.Subscribe();
            if (Frame.Instance.ResourceModel.IsSlapshot)
            {
                AESOutputLogicalDevices.Subscribe();
                AESOutputResources.Subscribe();
            }
            ImageStoreInputLogicalDevices.Subscribe();
            PBusLogicalDevices.Subscribe();
            BackgroundGeneratorLogicalDevices.Subscribe();
            MixEffectLogicalDevices.Subscribe();
            MixEffectsBoardState.Subscribe();
            ImageStoreBoardState.Subscribe();
            GPIOutputLogicalList.Subscribe();
        }
        public void UnsubscribeAcquireResource()
        {
            // Each Unsubscribe also clears that list's local items. A failure surfaces as an
            // Exception wrapping the cause and skips the lists after it.
            MachineControlLogicalDevices.Unsubscribe();
            // Only the AES logical list is released under this check.
            if (Frame.Instance.ResourceModel.IsSlapshot)
            {
                AESOutputLogicalDevices.Unsubscribe();
            }
            ImageStoreInputLogicalDevices.Unsubscribe();
            PBusLogicalDevices.Unsubscribe();
            BackgroundGeneratorLogicalDevices.Unsubscribe();
            MixEffectLogicalDevices.Unsubscribe();
            ImageStoreBoardState.Unsubscribe();
            MixEffectsBoardState.Unsubscribe();
            GPIOutputLogicalList.Unsubscribe();
        }
        #endregion
        #region Physical Resource Subscription
        public void SubscribeToPhysicalResource()
        {
            // Subscribes the assignment lists, with GPIOutputLogicalList as the one
            // desired-devices list included; a failure stops the sequence as in
            // SubscribeAcquireResource.
            this.ClipStoreChannels.Subscribe();
            this.ExternalDevices.Subscribe();
            this.ImageStoreChannels.Subscribe();
            ImageStoreInputResources.Subscribe();
            if (Frame.Instance.ResourceModel.IsSlapshot)
            {
                AESOutputResources.Subscribe();
            }
            this.GraphicChannels.Subscribe();
            this.PBuses.Subscribe();
            this.Routers.Subscribe();
            this.BackgroundGenerators.Subscribe();
            this.MixEffects.Subscribe();
            this.MultiViewerResource.Subscribe();
             this.GPIOutputList.Subscribe();
            this.GPIOutputLogicalList.Subscribe();
            this.KeyerPairResource.Subscribe();
        }
        #endregion

    }
}
