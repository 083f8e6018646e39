/*
 * Maps module kinds to fixed integer numbers, so a number can be cast to this enum and compared by
 * name. A number that is not listed still casts without error, but it becomes an unnamed value.
 * The members are not in numeric order, so code must not rely on their order.
 */
namespace Devices
{
    public enum ModuleNumber
    {
        BusSourceSelect15x = 4310,
        BusSourceSelect25x = 4316,
        BusSourceSelect35x = 4323,
        AuxBus25x = 4320,
        AuxBus35x = 4326,
        Transition = 4330,
        LocalEMEM = 4335,
        MultiFunction = 4340,
        MasterEMEM = 4350,
        MachineControl = 4355,
        SystemBar = 4379,
        TakoBusSourceSelect10x = 4731,
        /// <summary>
        /// Suffixed members append one digit to their base value: 4731 followed by 1 gives 47311,
        /// and 4741 gives 47411 and 47412.
        /// </summary>
        TakoBusSourceSelect10x_1 = 47311,
        TakoBusSourceSelect10xDevWin = 4734,
        TakoBusSourceSelect10xDevWin_1 = 47341,
        TakoBusSourceSelect15x = 4741,
        TakoBusSourceSelect15x_1 = 47411,
        TakoBusSourceSelect15x_2 = 47412,
        TakoBusSourceSelect15xSysBar = 4728,
        TakoBusSourceSelect15xSysBar_1 = 47281,
        TakoBusSourceSelect15xSysBar_2 = 47282,
        TakoAuxBus10x = 4737,
        TakoAuxBus15x = 4739,
        TakoLocalEMEMTransition = 4720,
        TakoTransitionLocalEMEM = 4723,
        TakoTransitionHorzKeyer = 4717,
        TakoMultiFunction = 4726,
        TakoMasterEMEM = 4725,

    }
}
