/*
 * Gives each modulation waveform one number shared by several spellings, so values compare equal
 * whichever naming style a caller uses.
 */
namespace SharedEnums
{
	/// <summary>
	/// All follows the four real waveforms and equals their count.
	/// </summary>
	public enum eModulationWaveform
	{
		kWaveformSawtooth,
		kWaveformTriangle,
		kWaveformSquare,
		kWaveformSine,
		kWaveformAll,
		/// <summary>
		/// MODWF_NONE is 5, one past All, so it lies outside the 0 to 3 waveform range; a
		/// default-initialised value is 0 and reads as Sawtooth, not none.
		/// </summary>
		MODWF_NONE,
		kModWaveSaw = kWaveformSawtooth,
		kModWaveSine = kWaveformSine,
		kModWaveSquare = kWaveformSquare,
		kModWaveTri = kWaveformTriangle,
		MODWF_SINE = kWaveformSine,
		MODWF_SQUARE = kWaveformSquare,
		MODWF_TRIANGLE = kWaveformTriangle,
		SAWTOOTH = kWaveformSawtooth,
		SawTooth = kWaveformSawtooth,
		Sawtooth = kWaveformSawtooth,
		SINE = kWaveformSine,
		Sine = kWaveformSine,
		SQUARE = kWaveformSquare,
		Square = kWaveformSquare,
		TRIANGLE = kWaveformTriangle,
		Triangle = kWaveformTriangle,
	};
}
