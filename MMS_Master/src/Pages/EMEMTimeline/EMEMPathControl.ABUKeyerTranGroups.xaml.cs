/*
 * Applies one curve setting to every selected animation path of the selected mix-effect units,
 * spreading a single Path choice and value across ABU, keyer and transition paths. Each of the
 * three methods walks SystemResources.Frame.ME and keeps only the entries whose IsChecked.Property
 * reads true at every level. For each checked sub-path it picks the Hold, Tension, Continuity or
 * Bias member, or Type for any other Path value, and hands that member to SetPathProperty with the
 * original path and value. No state is kept between calls; the selection flags alone decide what
 * is touched. Each method catches and logs any exception, so a failure partway through keeps the
 * earlier writes and skips the rest.
 */
#region Using Directives
using System;
using System.Windows;
using Devices;
#endregion

namespace MMS_Master.Pages.EMEMTimeline
{
	public partial class EMEMPathControl : PageBase
	{
		/// <summary>
		/// Pushes the given setting into the nine sub-paths of each checked ABU path on each
		/// checked ME. The sub-paths are visited in a fixed order: video processing, matte fill,
		/// aspect, post transform, rotate, perspective, crop, border and edge pin. Each one is
		/// tested on its own, so any mix of checked sub-paths is updated in one pass. value is
		/// passed on untouched, so any conversion or range check happens inside SetPathProperty.
		/// </summary>
		private void SetABUGroup(Path path, object value)
		{
			// The whole walk sits in one try, so an exception at any level stops all remaining
			// MEs, ABU paths and sub-paths for this call, not just the current one.
			try
			{
				// The frame's ME collection is read at call time with no snapshot, so the
				// selection state at the moment of the call is what counts.
				foreach(MixEffectBase me in SystemResources.Frame.ME)
				{
					// Convert.ToBoolean accepts a bool, a number (nonzero is true) or the strings
					// "True"/"False" regardless of case. A null Property reads as false and the ME
					// is skipped. Any other string, or a value that cannot be converted, throws
					// and ends the method through the catch.
					if(Convert.ToBoolean(me.IsChecked.Property))
					{
						// This is the second filter level: only ABU paths that are themselves
						// checked are updated, even inside a checked ME. For example, if ME 1 is
						// checked and holds ABU paths A (checked) and B (unchecked), only A is
						// touched.
						foreach(MEABUPath abu in me.ABUPath)
						{
							if(Convert.ToBoolean(abu.IsChecked.Property))
							{
								// Each sub-path's own IsChecked is the final gate. An unchecked
								// sub-path keeps its Hold, Tension, Continuity, Bias and Type as
								// they were.
								if(Convert.ToBoolean(abu.VideoProcPath.IsChecked.Property))
								{
									// Maps the Path choice to the matching member of this
									// sub-path. The same path value is still passed along, so
									// SetPathProperty receives both the target member and which
									// setting it stands for.
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(abu.VideoProcPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(abu.VideoProcPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(abu.VideoProcPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(abu.VideoProcPath.Bias, path, value);
										break;
										// Any Path value other than Hold, Tension, Continuity or
										// Bias lands here and targets Type. A Path member added
										// later would therefore write Type in every block of all
										// three methods unless each switch gains a case for it.
										default:
										SetPathProperty(abu.VideoProcPath.Type, path, value);
										break;
									}
								}
								// These are separate ifs, not else-ifs, so several sub-paths of
								// one ABU can be checked together and all receive the same value,
								// in source order.
								if(Convert.ToBoolean(abu.MatteFillPath2DPM.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(abu.MatteFillPath2DPM.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(abu.MatteFillPath2DPM.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(abu.MatteFillPath2DPM.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(abu.MatteFillPath2DPM.Bias, path, value);
										break;
										default:
										SetPathProperty(abu.MatteFillPath2DPM.Type, path, value);
										break;
									}
								}
								
								// The aspect sub-path is gated independently of matte fill above
								// it; checking one never implies the other.
								if(Convert.ToBoolean(abu.AspectPath2DPM.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(abu.AspectPath2DPM.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(abu.AspectPath2DPM.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(abu.AspectPath2DPM.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(abu.AspectPath2DPM.Bias, path, value);
										break;
										default:
										SetPathProperty(abu.AspectPath2DPM.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(abu.PostXformPath2DPM.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(abu.PostXformPath2DPM.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(abu.PostXformPath2DPM.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(abu.PostXformPath2DPM.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(abu.PostXformPath2DPM.Bias, path, value);
										break;
										default:
										SetPathProperty(abu.PostXformPath2DPM.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(abu.RotatePath2DPM.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(abu.RotatePath2DPM.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(abu.RotatePath2DPM.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(abu.RotatePath2DPM.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(abu.RotatePath2DPM.Bias, path, value);
										break;
										default:
										SetPathProperty(abu.RotatePath2DPM.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(abu.PerspPath2DPM.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(abu.PerspPath2DPM.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(abu.PerspPath2DPM.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(abu.PerspPath2DPM.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(abu.PerspPath2DPM.Bias, path, value);
										break;
										default:
										SetPathProperty(abu.PerspPath2DPM.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(abu.CropPath2DPM.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(abu.CropPath2DPM.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(abu.CropPath2DPM.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(abu.CropPath2DPM.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(abu.CropPath2DPM.Bias, path, value);
										break;
										default:
										SetPathProperty(abu.CropPath2DPM.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(abu.BorderPath2DPM.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(abu.BorderPath2DPM.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(abu.BorderPath2DPM.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(abu.BorderPath2DPM.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(abu.BorderPath2DPM.Bias, path, value);
										break;
										default:
										SetPathProperty(abu.BorderPath2DPM.Type, path, value);
										break;
									}
								}
								// This is the last ABU sub-path. After it the loop moves to the
								// next ABU path of the same ME, then to the next checked ME.
								if(Convert.ToBoolean(abu.EdgePinPath2DPM.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(abu.EdgePinPath2DPM.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(abu.EdgePinPath2DPM.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(abu.EdgePinPath2DPM.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(abu.EdgePinPath2DPM.Bias, path, value);
										break;
										default:
										SetPathProperty(abu.EdgePinPath2DPM.Type, path, value);
										break;
									}
								}
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				// The exception is logged and swallowed, so the caller gets no signal. Sub-paths
				// written before the failure keep their new values.
				LogNut.LogManager.LogException(exc);
			}
		}
		/// <summary>
		/// Walks the same selection as SetABUGroup, but over each checked ME's keyer paths and
		/// their many sub-paths. Most sub-paths are single objects gated by their own IsChecked.
		/// MaskSetupPath, ChromaPath, PstPtnColorPath, BLineColorPath and MatFillColorPath are
		/// collections, and only the first element's flag decides whether every element of that
		/// collection is written.
		/// </summary>
		private void SetKeyerGroup(Path path, object value)
		{
			try
			{
				foreach(MixEffectBase me in SystemResources.Frame.ME)
				{
					if(Convert.ToBoolean(me.IsChecked.Property))
					{
						// Keyer paths are reached only through a checked ME; a checked keyer on an
						// unchecked ME is never visited.
						foreach(MEKeyerPath key in me.KeyerPath)
						{
							if(Convert.ToBoolean(key.IsChecked.Property))
							{
								if(Convert.ToBoolean(key.VideoProcPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.VideoProcPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.VideoProcPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.VideoProcPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.VideoProcPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.VideoProcPath.Type, path, value);
										break;
									}
								}
								// KeyerWipePath and KeyerWipe2Path below carry separate flags;
								// checking one does not update the other.
								if(Convert.ToBoolean(key.KeyerWipePath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.KeyerWipePath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.KeyerWipePath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.KeyerWipePath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.KeyerWipePath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.KeyerWipePath.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(key.KeyerWipe2Path.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.KeyerWipe2Path.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.KeyerWipe2Path.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.KeyerWipe2Path.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.KeyerWipe2Path.Bias, path, value);
										break;
										default:
										SetPathProperty(key.KeyerWipe2Path.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(key.BoxGenPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.BoxGenPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.BoxGenPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.BoxGenPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.BoxGenPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.BoxGenPath.Type, path, value);
										break;
									}
								}
								// Only MaskSetupPath[0].IsChecked is read. When it is true, every
								// mask setup in the collection is written; when it is false, none
								// are, whatever the other elements' flags say. An empty
								// MaskSetupPath makes [0] throw, which the catch logs, ending the
								// walk for this call.
								if(Convert.ToBoolean(key.MaskSetupPath[0].IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										// The loop sits inside each case, so the member choice is
										// made once per collection. For example, three mask setups
										// with Path.Tension give three SetPathProperty calls, one
										// per element's Tension.
										foreach(Devices.MEKeyerPath.MaskSetup maskSetup in key.MaskSetupPath)
										{
											SetPathProperty(maskSetup.Hold, path, value);
										}
										break;
										case Path.Tension:
										foreach(Devices.MEKeyerPath.MaskSetup maskSetup in key.MaskSetupPath)
										{
											SetPathProperty(maskSetup.Tension, path, value);
										}
										break;
										case Path.Continuity:
										foreach(Devices.MEKeyerPath.MaskSetup maskSetup in key.MaskSetupPath)
										{
											SetPathProperty(maskSetup.Continuity, path, value);
										}
										break;
										case Path.Bias:
										foreach(Devices.MEKeyerPath.MaskSetup maskSetup in key.MaskSetupPath)
										{
											SetPathProperty(maskSetup.Bias, path, value);
										}
										break;
										default:
										foreach(Devices.MEKeyerPath.MaskSetup maskSetup in key.MaskSetupPath)
										{
											SetPathProperty(maskSetup.Type, path, value);
										}
										break;
									}
								}
								// OpacityPath is back to a single object with its own flag, so no
								// element indexing applies here.
								if(Convert.ToBoolean(key.OpacityPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.OpacityPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.OpacityPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.OpacityPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.OpacityPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.OpacityPath.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(key.SetupPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.SetupPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.SetupPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.SetupPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.SetupPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.SetupPath.Type, path, value);
										break;
									}
								}
								// Uses the same first-element rule as the mask setups:
								// ChromaPath[0] stands for the whole chroma collection.
								if(Convert.ToBoolean(key.ChromaPath[0].IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										foreach(Devices.MEKeyerPath.Chroma chroma in key.ChromaPath)
										{
											SetPathProperty(chroma.Hold, path, value);
										}
										break;
										case Path.Tension:
										foreach(Devices.MEKeyerPath.Chroma chroma in key.ChromaPath)
										{
											SetPathProperty(chroma.Tension, path, value);
										}
										break;
										case Path.Continuity:
										foreach(Devices.MEKeyerPath.Chroma chroma in key.ChromaPath)
										{
											SetPathProperty(chroma.Continuity, path, value);
										}
										break;
										case Path.Bias:
										foreach(Devices.MEKeyerPath.Chroma chroma in key.ChromaPath)
										{
											SetPathProperty(chroma.Bias, path, value);
										}
										break;
										default:
										foreach(Devices.MEKeyerPath.Chroma chroma in key.ChromaPath)
										{
											SetPathProperty(chroma.Type, path, value);
										}
										break;
									}
								}
								if(Convert.ToBoolean(key.PstPtnSizePath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.PstPtnSizePath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.PstPtnSizePath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.PstPtnSizePath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.PstPtnSizePath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.PstPtnSizePath.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(key.PstPtnBorderPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.PstPtnBorderPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.PstPtnBorderPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.PstPtnBorderPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.PstPtnBorderPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.PstPtnBorderPath.Type, path, value);
										break;
									}
								}
								// PstPtnColorPath follows the first-element rule, while the
								// neighbouring PstPtnSizePath, PstPtnBorderPath and PstPtnWashPath
								// are single objects with their own flags.
								if(Convert.ToBoolean(key.PstPtnColorPath[0].IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										foreach(Devices.MEKeyerPath.PstPtnColor pstPtnColor in key.PstPtnColorPath)
										{
											SetPathProperty(pstPtnColor.Hold, path, value);
										}
										break;
										case Path.Tension:
										foreach(Devices.MEKeyerPath.PstPtnColor pstPtnColor in key.PstPtnColorPath)
										{
											SetPathProperty(pstPtnColor.Tension, path, value);
										}
										break;
										case Path.Continuity:
										foreach(Devices.MEKeyerPath.PstPtnColor pstPtnColor in key.PstPtnColorPath)
										{
											SetPathProperty(pstPtnColor.Continuity, path, value);
										}
										break;
										case Path.Bias:
										foreach(Devices.MEKeyerPath.PstPtnColor pstPtnColor in key.PstPtnColorPath)
										{
											SetPathProperty(pstPtnColor.Bias, path, value);
										}
										break;
										default:
										foreach(Devices.MEKeyerPath.PstPtnColor pstPtnColor in key.PstPtnColorPath)
										{
											SetPathProperty(pstPtnColor.Type, path, value);
										}
										break;
									}
								}
								if(Convert.ToBoolean(key.PstPtnWashPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.PstPtnWashPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.PstPtnWashPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.PstPtnWashPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.PstPtnWashPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.PstPtnWashPath.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(key.BLineWashPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.BLineWashPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.BLineWashPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.BLineWashPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.BLineWashPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.BLineWashPath.Type, path, value);
										break;
									}
								}
								if(Convert.ToBoolean(key.BLineSetupPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.BLineSetupPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.BLineSetupPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.BLineSetupPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.BLineSetupPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.BLineSetupPath.Type, path, value);
										break;
									}
								}
								// BLineColorPath is gated by its first element, unlike
								// BLineWashPath and BLineSetupPath above, which each read their
								// own flag.
								if(Convert.ToBoolean(key.BLineColorPath[0].IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										foreach(Devices.MEKeyerPath.BLineColor bLineColor in key.BLineColorPath)
										{
											SetPathProperty(bLineColor.Hold, path, value);
										}
										break;
										case Path.Tension:
										foreach(Devices.MEKeyerPath.BLineColor bLineColor in key.BLineColorPath)
										{
											SetPathProperty(bLineColor.Tension, path, value);
										}
										break;
										case Path.Continuity:
										foreach(Devices.MEKeyerPath.BLineColor bLineColor in key.BLineColorPath)
										{
											SetPathProperty(bLineColor.Continuity, path, value);
										}
										break;
										case Path.Bias:
										foreach(Devices.MEKeyerPath.BLineColor bLineColor in key.BLineColorPath)
										{
											SetPathProperty(bLineColor.Bias, path, value);
										}
										break;
										default:
										foreach(Devices.MEKeyerPath.BLineColor bLineColor in key.BLineColorPath)
										{
											SetPathProperty(bLineColor.Type, path, value);
										}
										break;
									}
								}
								// MatFillColorPath uses the first-element gate; MatFillWashPath
								// just after it is gated separately.
								if(Convert.ToBoolean(key.MatFillColorPath[0].IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										foreach(Devices.MEKeyerPath.MatFillColor matFillColor in key.MatFillColorPath)
										{
											SetPathProperty(matFillColor.Hold, path, value);
										}
										break;
										case Path.Tension:
										foreach(Devices.MEKeyerPath.MatFillColor matFillColor in key.MatFillColorPath)
										{
											SetPathProperty(matFillColor.Tension, path, value);
										}
										break;
										case Path.Continuity:
										foreach(Devices.MEKeyerPath.MatFillColor matFillColor in key.MatFillColorPath)
										{
											SetPathProperty(matFillColor.Continuity, path, value);
										}
										break;
										case Path.Bias:
										foreach(Devices.MEKeyerPath.MatFillColor matFillColor in key.MatFillColorPath)
										{
											SetPathProperty(matFillColor.Bias, path, value);
										}
										break;
										default:
										foreach(Devices.MEKeyerPath.MatFillColor matFillColor in key.MatFillColorPath)
										{
											SetPathProperty(matFillColor.Type, path, value);
										}
										break;
									}
								}
								if(Convert.ToBoolean(key.MatFillWashPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.MatFillWashPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.MatFillWashPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.MatFillWashPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.MatFillWashPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.MatFillWashPath.Type, path, value);
										break;
									}
								}
								// ShadowPath and GlowPath are single objects tested independently,
								// so a keyer may have either, both or neither updated.
								if(Convert.ToBoolean(key.ShadowPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.ShadowPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.ShadowPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.ShadowPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.ShadowPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.ShadowPath.Type, path, value);
										break;
									}
								}
								// This is the last keyer sub-path. Because every block is
								// independent, a keyer with only GlowPath checked still passes
								// through all earlier flag tests before reaching this one.
								if(Convert.ToBoolean(key.GlowPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(key.GlowPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(key.GlowPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(key.GlowPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(key.GlowPath.Bias, path, value);
										break;
										default:
										SetPathProperty(key.GlowPath.Type, path, value);
										break;
									}
								}
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				// As in SetABUGroup, the exception is only logged. Keyers and sub-paths handled
				// before the failure stay changed, and later ones are left as they were.
				LogNut.LogManager.LogException(exc);
			}
		}
		/// <summary>
		/// Applies the setting to the transition paths of each checked ME. BorderPath,
		/// MatteColorPath and MatteWashPath are collections gated by their first element's flag.
		/// TransRampPath is a single object with its own flag, handled like the ABU sub-paths.
		/// </summary>
		private void SetTranGroup(Path path, object value)
		{
			try
			{
				foreach(MixEffectBase me in SystemResources.Frame.ME)
				{
					if(Convert.ToBoolean(me.IsChecked.Property))
					{
						// Each METranPath in the ME is tested on its own, so an ME with several
						// transition paths can have only some of them updated.
						foreach(METranPath tran in me.TranPath)
						{
							if(Convert.ToBoolean(tran.IsChecked.Property))
							{
								// BorderPath[0].IsChecked decides for all borders. An empty
								// BorderPath throws here, and through the catch it also skips the
								// matte, wash and ramp sub-paths and all later transitions.
								if(Convert.ToBoolean(tran.BorderPath[0].IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										// For example, two borders with Path.Hold give two
										// SetPathProperty calls, each passing that border's Hold
										// member and the same value.
										foreach(Devices.METranPath.Border border in tran.BorderPath)
										{
											SetPathProperty(border.Hold, path, value);
										}
										break;
										case Path.Tension:
										foreach(Devices.METranPath.Border border in tran.BorderPath)
										{
											SetPathProperty(border.Tension, path, value);
										}
										break;
										case Path.Continuity:
										foreach(Devices.METranPath.Border border in tran.BorderPath)
										{
											SetPathProperty(border.Continuity, path, value);
										}
										break;
										case Path.Bias:
										foreach(Devices.METranPath.Border border in tran.BorderPath)
										{
											SetPathProperty(border.Bias, path, value);
										}
										break;
										default:
										foreach(Devices.METranPath.Border border in tran.BorderPath)
										{
											SetPathProperty(border.Type, path, value);
										}
										break;
									}
								}
								// MatteColorPath is gated by its own first element, independent of
								// the border decision above.
								if(Convert.ToBoolean(tran.MatteColorPath[0].IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										foreach(Devices.METranPath.MatteColor matteColor in tran.MatteColorPath)
										{
											SetPathProperty(matteColor.Hold, path, value);
										}
										break;
										case Path.Tension:
										foreach(Devices.METranPath.MatteColor matteColor in tran.MatteColorPath)
										{
											SetPathProperty(matteColor.Tension, path, value);
										}
										break;
										case Path.Continuity:
										foreach(Devices.METranPath.MatteColor matteColor in tran.MatteColorPath)
										{
											SetPathProperty(matteColor.Continuity, path, value);
										}
										break;
										case Path.Bias:
										foreach(Devices.METranPath.MatteColor matteColor in tran.MatteColorPath)
										{
											SetPathProperty(matteColor.Bias, path, value);
										}
										break;
										default:
										foreach(Devices.METranPath.MatteColor matteColor in tran.MatteColorPath)
										{
											SetPathProperty(matteColor.Type, path, value);
										}
										break;
									}
								}
								// MatteWashPath is tested separately from MatteColorPath, so
								// selecting only colour leaves the wash settings unchanged.
								if(Convert.ToBoolean(tran.MatteWashPath[0].IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										foreach(Devices.METranPath.MatteWash matteWash in tran.MatteWashPath)
										{
											SetPathProperty(matteWash.Hold, path, value);
										}
										break;
										case Path.Tension:
										foreach(Devices.METranPath.MatteWash matteWash in tran.MatteWashPath)
										{
											SetPathProperty(matteWash.Tension, path, value);
										}
										break;
										case Path.Continuity:
										foreach(Devices.METranPath.MatteWash matteWash in tran.MatteWashPath)
										{
											SetPathProperty(matteWash.Continuity, path, value);
										}
										break;
										case Path.Bias:
										foreach(Devices.METranPath.MatteWash matteWash in tran.MatteWashPath)
										{
											SetPathProperty(matteWash.Bias, path, value);
										}
										break;
										default:
										foreach(Devices.METranPath.MatteWash matteWash in tran.MatteWashPath)
										{
											SetPathProperty(matteWash.Type, path, value);
										}
										break;
									}
								}
								// TransRampPath is a single object read through its own flag, so
								// no first-element lookup on a collection happens for it.
								if(Convert.ToBoolean(tran.TransRampPath.IsChecked.Property))
								{
									switch(path)
									{
										case Path.Hold:
										SetPathProperty(tran.TransRampPath.Hold, path, value);
										break;
										case Path.Tension:
										SetPathProperty(tran.TransRampPath.Tension, path, value);
										break;
										case Path.Continuity:
										SetPathProperty(tran.TransRampPath.Continuity, path, value);
										break;
										case Path.Bias:
										SetPathProperty(tran.TransRampPath.Bias, path, value);
										break;
										default:
										SetPathProperty(tran.TransRampPath.Type, path, value);
										break;
									}
								}
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				// Logging ends the call quietly; there is no return value or rethrow through which
				// a caller could learn that some selected paths were not updated.
				LogNut.LogManager.LogException(exc);
			}
		}
	}
}
