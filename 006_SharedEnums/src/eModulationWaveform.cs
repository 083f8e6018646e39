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
		kWaveformAll
	};
}
