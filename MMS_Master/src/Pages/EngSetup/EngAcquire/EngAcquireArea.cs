/*
 * Resource areas that can be acquired, from effects stores and viewers through to GPI output.
 */
namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public enum EngAcquireArea
    {
        EffectsStoresViewers,
        ImageStore,
        PBusControl,
        ExternalDevices,
        CameraControl,
        RouterDestinations,
        GPIOutput
    }
}
