/*
 * Menu handlers for a page that selects eDPM levels, eDPM sub-levels and path groups, and applies
 * a path type to the selection. Each selection handler flips a device object's check state and
 * toggles its name in a list on the shared eDPMPathControlModel.Instance. It sets the matching
 * "first selected" name to the list's head and then refreshes check visuals. Level selection also
 * keeps a Hashtable counting selected items per E_LikeLevelInfo and reduces it to one summary
 * type: None, the single counted type, or MixedLike. Most handlers end with
 * SetTensionContinuityBias, and every handler logs and swallows any exception.
 */
namespace MMS_Master.Pages.EMEMTimeline
{
    using eDPM = Devices.eDPM;

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using CustomControls;
	using Devices;
	using LogNut;
	using SharedEnums;
	using Parameter_Group;
	
	/// <summary>
	/// Interaction logic for eDPMPathControl.xaml
	/// </summary>
	public partial class eDPMPathControl : PageBase
	{
		#region Menu Events

		/// <summary>
		/// Handles a click on a level entry: the sender's Tag holds the level name and Tag2 the
		/// device object whose check state is toggled. It then updates SelectedLevelName, the
		/// per-type counts and the summary type, and refreshes the master level and the checked
		/// visuals.
		/// </summary>
		private void OnExecuteLevelsSelect(object sender, RoutedEventArgs e)
		{
			try
			{
				MMS_Parameter_Group _parameterGroup = sender as MMS_Parameter_Group;
				string _levelName = _parameterGroup.Tag as string;
				bool _itemIsChecked = false;
				SharedEnums.E_LikeLevelInfo _levelType = SharedEnums.E_LikeLevelInfo.None;

				// Names containing "EDPM" use an eDPM in Tag2 and names containing "Bkgd" use an
				// eDPMBkgdGen. Any other name leaves _itemIsChecked false and _levelType None, so
				// it falls into the uncheck branch, which finds no counted type and changes
				// nothing there.
				if (_levelName.Contains("EDPM"))
				{
					eDPM _eDPM = _parameterGroup.Tag2 as eDPM;
					_itemIsChecked = _eDPM.ChangeIsChecked();
					_levelType = GetLevelGroup(_levelName);
				}
				else if (_levelName.Contains("Bkgd"))
				{
					eDPMBkgdGen _bkgdGen = _parameterGroup.Tag2 as eDPMBkgdGen;
					_itemIsChecked = _bkgdGen.ChangeIsChecked();
					_levelType = GetLevelGroup(_levelName);
				}

				// Name membership is toggled independently of the returned check state, so the
				// list stays in step with the check marks only if the two already agreed.
				if (eDPMPathControlModel.Instance.SelectedLevelName.Contains(_levelName))
					eDPMPathControlModel.Instance.SelectedLevelName.Remove(_levelName);
				else
					eDPMPathControlModel.Instance.SelectedLevelName.Add(_levelName);

				// Add appends, so the head of the list is the earliest selection still present.
				if (eDPMPathControlModel.Instance.SelectedLevelName.Count > 0)
					eDPMPathControlModel.Instance.FirstSelectedLevelName = eDPMPathControlModel.Instance.SelectedLevelName[0];
				else
					eDPMPathControlModel.Instance.FirstSelectedLevelName = string.Empty;

				// A newly checked item adds one to its type's count.
				if (_itemIsChecked)
				{
					// This path assumes the table holds no entry for the type while the summary is
					// None, since Hashtable.Add throws on a duplicate key.
					if (eDPMPathControlModel.Instance.SelectedLevelType == SharedEnums.E_LikeLevelInfo.None)
					{
						eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Add(_levelType, 1);
						eDPMPathControlModel.Instance.SelectedLevelType = _levelType;
					}
					else
					{
						// An empty table with a non-None summary is treated as a fresh start with
						// this type alone.
						if (eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Count == 0)
						{
							eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Add(_levelType, 1);
							eDPMPathControlModel.Instance.SelectedLevelType = _levelType;
						}
						else if (!eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Contains(_levelType) &&
								 eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Count != 0)
						{
							// A type not yet counted joins at least one other type, so the summary
							// becomes MixedLike, e.g. {EDPM:2} plus a Bkgd level gives {EDPM:2,
							// Background:1}.
							eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Add(_levelType, 1);
							eDPMPathControlModel.Instance.SelectedLevelType = SharedEnums.E_LikeLevelInfo.MixedLike;
						}
						else if (eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Contains(_levelType) &&
								 eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Count > 1)
						{
							// The type is already counted alongside others: its count is looked up
							// and raised by one, e.g. {EDPM:2, Background:1} checking another EDPM
							// gives {EDPM:3, Background:1}, still MixedLike.
							int _amount = 0;
							foreach (DictionaryEntry _element in eDPMPathControlModel.Instance.SelectedLevelTypeHashtable)
							{
								E_LikeLevelInfo _keyValue = (E_LikeLevelInfo)_element.Key;
								if (_keyValue == _levelType)
								{
									_amount = (int)_element.Value;
									break;
								}
							}

							_amount = _amount + 1;
							eDPMPathControlModel.Instance.SelectedLevelTypeHashtable[_levelType] = _amount;
							eDPMPathControlModel.Instance.SelectedLevelType = SharedEnums.E_LikeLevelInfo.MixedLike;
						}
						else if (eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Contains(_levelType) &&
								 eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Count == 1)
						{
							// With Contains true and Count 1 the only entry is this type, so the
							// first entry's value is its count, e.g. {EDPM:1} becomes {EDPM:2}
							// with summary EDPM.
							int _amount = 0;
							foreach (DictionaryEntry _element in eDPMPathControlModel.Instance.SelectedLevelTypeHashtable)
							{
								E_LikeLevelInfo _keyValue = (E_LikeLevelInfo)_element.Key;
								_amount = (int)_element.Value;
								break;
							}

							_amount = _amount + 1;
							eDPMPathControlModel.Instance.SelectedLevelTypeHashtable[_levelType] = _amount;
							eDPMPathControlModel.Instance.SelectedLevelType = _levelType;
						}
					}
				}
				else
				{
					// An unchecked item lowers its type's count. A type absent from the table
					// leaves the counts and summary untouched.
					if (eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Contains(_levelType) &&
						eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Count > 1)
					{
						int _amount = 0;
						foreach (DictionaryEntry _element in eDPMPathControlModel.Instance.SelectedLevelTypeHashtable)
						{
							E_LikeLevelInfo _keyValue = (E_LikeLevelInfo)_element.Key;
							if (_keyValue == _levelType)
							{
								_amount = (int)_element.Value;
								break;
							}
						}

						// At zero the type is removed. If two or more types remain the summary
						// stays MixedLike; otherwise the one remaining key becomes the summary,
						// e.g. {EDPM:1, Background:1} unchecking that EDPM leaves {Background:1}
						// with summary Background. A non-zero count only stores the new value and
						// leaves the summary as it was.
						_amount = _amount - 1;
						if (_amount == 0)
						{
							eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Remove(_levelType);
							if (eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Count > 1)
								eDPMPathControlModel.Instance.SelectedLevelType = SharedEnums.E_LikeLevelInfo.MixedLike;
							else
							{
								foreach (DictionaryEntry _element in eDPMPathControlModel.Instance.SelectedLevelTypeHashtable)
								{
									SharedEnums.E_LikeLevelInfo _type = (SharedEnums.E_LikeLevelInfo)_element.Key;
									eDPMPathControlModel.Instance.SelectedLevelType = _type;
									break;
								}
							}
						}
						else
							eDPMPathControlModel.Instance.SelectedLevelTypeHashtable[_levelType] = _amount;
					}
					else if (eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Contains(_levelType) &&
							 eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Count == 1)
					{
						// Sole counted type: e.g. {Background:1} drops to zero, the table empties
						// and the summary returns to None. {EDPM:3} becomes {EDPM:2} and keeps
						// summary EDPM.
						int _amount = 0;
						foreach (DictionaryEntry _element in eDPMPathControlModel.Instance.SelectedLevelTypeHashtable)
						{
							SharedEnums.E_LikeLevelInfo _keyValue = (SharedEnums.E_LikeLevelInfo)_element.Key;
							_amount = (int)_element.Value;
							break;
						}

						_amount = _amount - 1;
						if (_amount == 0)
						{
							eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Remove(_levelType);
							eDPMPathControlModel.Instance.SelectedLevelType = SharedEnums.E_LikeLevelInfo.None;
						}
						else
						{
							eDPMPathControlModel.Instance.SelectedLevelTypeHashtable[_levelType] = _amount;
							eDPMPathControlModel.Instance.SelectedLevelType = _levelType;
						}
					}
				}

				// Runs only after the model is fully updated, then redraws check state for the
				// group the clicked level belongs to.
				UpdateMasterLevel();

				if (_levelName.Contains("EDPM"))
					UpdateEDPMLevelIsChecked();
				else if (_levelName.Contains("Bkgd"))
					UpdateBkgdLevelIsChecked();
			}
			catch (Exception _ex)
			{
				// Nothing is rolled back, so a failure partway through can leave the check state,
				// name list and counts out of step.
				LogManager.LogException(_ex);
			}
		}

		/// <summary>
		/// Handles a click on an eDPM sub-level such as a keyer, wipe or transition path. The new
		/// check state comes from UpdateEDPMModelIsChecked. The per-type counting is delegated to
		/// UpdateEDPMSelectedNameHashtableAndFirstSelectedName, which is called after the name list
		/// is toggled.
		/// </summary>
		private void OnExecuteEDPMSubLevelsSelect(object sender, RoutedEventArgs e)
		{
			try
			{
				MMS_Parameter_Group _parameterGroup = sender as MMS_Parameter_Group;
				string _subLevelName = _parameterGroup.Tag as string;
				bool _itemIsChecked = false;

				SharedEnums.E_LikeSubLevelInfo _subLevelType = GetSubLevelGroup(_subLevelName);
				_itemIsChecked = UpdateEDPMModelIsChecked(eDPMPathControlModel.Instance.EDPMModel, _subLevelName);

				if (eDPMPathControlModel.Instance.SelectedEDPMSubLevelName.Contains(_subLevelName))
					eDPMPathControlModel.Instance.SelectedEDPMSubLevelName.Remove(_subLevelName);
				else
					eDPMPathControlModel.Instance.SelectedEDPMSubLevelName.Add(_subLevelName);

				if (eDPMPathControlModel.Instance.SelectedEDPMSubLevelName.Count > 0)
					eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName = eDPMPathControlModel.Instance.SelectedEDPMSubLevelName[0];
				else
					eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName = string.Empty;

				UpdateEDPMSelectedNameHashtableAndFirstSelectedName(_itemIsChecked, _subLevelType);
				UpdateMasterSubLevel();
				UpdateIndividualPathGroupNameList();

				// Total sub-levels: 22 with Display8Keyers (8 keyers + 4 MainTE + 2 GlobalTE + 8
				// wipes) or 18 without (6 + 4 + 2 + 6), matching the counts used by select-all.
				// The select-all button is checked once the selection reaches that total and
				// cleared below it.
				int _eDPMAmount = Devices.Frame.Instance.Display8Keyers ? 22 : 18;
				if (eDPMPathControlModel.Instance.SelectedEDPMSubLevelName.Count < _eDPMAmount)
					SelectAlleDPMSubLevels_Button.IsChecked = false;

				if (eDPMPathControlModel.Instance.SelectedEDPMSubLevelName.Count >= _eDPMAmount)
					SelectAlleDPMSubLevels_Button.IsChecked = true;

				UpdateEDPMSubLevelIsChecked(_subLevelName);

				eDPMPathControlModel.Instance.SetTensionContinuityBias();
			}
			catch (Exception _ex)
			{
				LogManager.LogException(_ex);
			}
		}

		/// <summary>
		/// Handles a click on a path group. Non-background names are routed by substring to the
		/// keyer, wipe, GlobalTE or TE model and their individual name list. Names containing
		/// "Bkgd" toggle the first background color or wash path and their own name list.
		/// </summary>
		private void OnExecutePathGroupSelect(object sender, RoutedEventArgs e)
		{
			try
			{
				MMS_Parameter_Group _parameterGroup = sender as MMS_Parameter_Group;
				string _pathGroupName = _parameterGroup.Tag as string;

				if (!_pathGroupName.Contains("Bkgd"))
				{
					if (_pathGroupName.Contains("Keyer"))
					{
						UpdateKeyerPathModelIsChecked(eDPMPathControlModel.Instance.KeyerPathModel, _pathGroupName);
						UpdateIndividualPathGroupNameList(selectedKeyerPathName, _pathGroupName);
					}
					else if (_pathGroupName.Contains("Wipe"))
					{
						UpdateWipePathModelIsChecked(eDPMPathControlModel.Instance.WipePathModel, _pathGroupName);
						UpdateIndividualPathGroupNameList(selectedWipePathName, _pathGroupName);
					}
					else if (_pathGroupName.Contains("GlobalTE"))
					{
						UpdateGlobalTEPathModelIsChecked(eDPMPathControlModel.Instance.GlobalTEPathModel, _pathGroupName);
						UpdateIndividualPathGroupNameList(selectedGlobalTEPathName, _pathGroupName);
					}
					else if (_pathGroupName.Contains("TE") && !_pathGroupName.Contains("GlobalTE"))
					{
						UpdateTEPathModelIsChecked(eDPMPathControlModel.Instance.TEPathModel, _pathGroupName);
						UpdateIndividualPathGroupNameList(selectedTEPathName, _pathGroupName);
					}

					UpdatePathGroupIsChecked();
				}
				else
				{
					// Only element 0 of BkgdColorPath or BkgdWashPath is toggled, and a Bkgd name
					// matching neither still has its name toggled below.
					if (_pathGroupName.Contains("BkgdColor"))
						eDPMPathControlModel.Instance.BkgdModel.BkgdColorPath[0].ChangeIsChecked();
					else if (_pathGroupName.Contains("BkgdWash"))
						eDPMPathControlModel.Instance.BkgdModel.BkgdWashPath[0].ChangeIsChecked();

					if (eDPMPathControlModel.Instance.SelectedBkgdPathGroupName.Contains(_pathGroupName))
						eDPMPathControlModel.Instance.SelectedBkgdPathGroupName.Remove(_pathGroupName);
					else
						eDPMPathControlModel.Instance.SelectedBkgdPathGroupName.Add(_pathGroupName);

					if (eDPMPathControlModel.Instance.SelectedBkgdPathGroupName.Count > 0)
						eDPMPathControlModel.Instance.FirstSelectedBkgdPathGroupName = eDPMPathControlModel.Instance.SelectedBkgdPathGroupName[0];
					else
						eDPMPathControlModel.Instance.FirstSelectedBkgdPathGroupName = string.Empty;

					// Two background groups exist (color and wash), so the select-all background
					// button is checked only when both names are selected.
					if (eDPMPathControlModel.Instance.SelectedBkgdPathGroupName.Count < 2)
						SelectAllBkgdColor_Button.IsChecked = false;

					if (eDPMPathControlModel.Instance.SelectedBkgdPathGroupName.Count == 2)
						SelectAllBkgdColor_Button.IsChecked = true;

					UpdateNonEDPMPathGroupIsChecked();
				}

				eDPMPathControlModel.Instance.SetTensionContinuityBias();
			}
			catch (Exception _ex)
			{
				LogManager.LogException(_ex);
			}
		}

		/// <summary>
		/// Maps the command parameter "Linear", "SLinear", "Curve" or "Hold" to the Path value
		/// passed to ExecuteLevelSetPathType. Any other or null parameter does nothing beyond
		/// clearing isKnobHardwareUsed.
		/// </summary>
		private void OnExecutePathTypeSelect(object sender, ExecutedRoutedEventArgs e)
		{
			try
			{
				string _pathType = e.Parameter as string;
				// Cleared before the switch, so ExecuteLevelSetPathType always runs with the flag
				// false from this handler.
				isKnobHardwareUsed = false;
				switch (_pathType)
				{
					case "Linear":
						ExecuteLevelSetPathType(Path.Linear, 0);
						break;
					case "SLinear":
						ExecuteLevelSetPathType(Path.SLinear, 0);
						break;
					case "Curve":
						ExecuteLevelSetPathType(Path.Curve, 0);
						break;
					case "Hold":
						ExecuteLevelSetPathType(Path.Hold, 0);
						break;
				}
			}
			catch (Exception _ex)
			{
				LogManager.LogException(_ex);
			}
		}

		/// <summary>
		/// Select-all for levels: checking marks every eDPM and the first background generator. It
		/// then rebuilds the counts as EDPM = number of eDPMs and Background = 1, so the summary is
		/// MixedLike. Unchecking clears the check marks, the counts, the name list and the first
		/// name.
		/// </summary>
		private void OnSelectAllLevelClicked(object sender, RoutedEventArgs e)
		{
			try
			{
				MMS_Check_Box_Simple _check_box = sender as MMS_Check_Box_Simple;
				if (_check_box.IsChecked == true)
				{
					foreach (eDPM _element in SystemResources.Frame.EDPM)
						_element.SetIsChecked(true);
					SystemResources.Frame.EdpmBckgdGen[0].SetIsChecked(true);

					eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Clear();
					eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Add(SharedEnums.E_LikeLevelInfo.EDPM, SystemResources.Frame.EDPM.Count);
					eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Add(SharedEnums.E_LikeLevelInfo.Background, 1);
					eDPMPathControlModel.Instance.SelectedLevelType = SharedEnums.E_LikeLevelInfo.MixedLike;

					// FirstSelectedLevelName is filled only if empty, so an existing first
					// selection survives select-all. Index 0 assumes SetAllLevelName leaves at
					// least one name.
					SetAllLevelName();

					if (string.IsNullOrEmpty(eDPMPathControlModel.Instance.FirstSelectedLevelName))
						eDPMPathControlModel.Instance.FirstSelectedLevelName = eDPMPathControlModel.Instance.SelectedLevelName[0];

					UpdateEDPMLevelIsChecked();
					UpdateBkgdLevelIsChecked();
				}
				else
				{
					foreach (eDPM _element in SystemResources.Frame.EDPM)
						_element.SetIsChecked(false);
					SystemResources.Frame.EdpmBckgdGen[0].SetIsChecked(false);

					eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Clear();
					eDPMPathControlModel.Instance.SelectedLevelType = SharedEnums.E_LikeLevelInfo.None;

					eDPMPathControlModel.Instance.SelectedLevelName.Clear();
					eDPMPathControlModel.Instance.FirstSelectedLevelName = string.Empty;
				}

				// Runs for both branches, after the model reflects the new all-or-nothing
				// selection.
				UpdateMasterLevel();
				eDPMPathControlModel.Instance.SetTensionContinuityBias();
			}
			catch (Exception _ex)
			{
				LogManager.LogException(_ex);
			}
		}

		/// <summary>
		/// Select-all for eDPM sub-levels: checking marks every keyer, wipe, GlobalTE and TE path
		/// in EDPMModel. It sets the counts Key and Wipe to 8 or 6, MainTE to 4 and GlobalTE to 2,
		/// with a MixedLike summary, and fills the name list through SetAllSubLevelName.
		/// </summary>
		private void OnSelectAllSubLevelClicked(object sender, RoutedEventArgs e)
		{
			try
			{
				MMS_Check_Box_Simple _check_box = sender as MMS_Check_Box_Simple;
				if (_check_box.IsChecked == true)
				{
					foreach (eDPMKeyerPath _keyerPath in eDPMPathControlModel.Instance.EDPMModel.eDPMKeyerPath)
						_keyerPath.SetIsChecked(true);

					foreach (MEWipePath _wipePath in eDPMPathControlModel.Instance.EDPMModel.WipePath)
						_wipePath.SetIsChecked(true);

					foreach (MEGlobalTEPath _globalTEPath in eDPMPathControlModel.Instance.EDPMModel.GlobalTEPath)
						_globalTEPath.SetIsChecked(true);

					foreach (METEPath _mainTEPath in eDPMPathControlModel.Instance.EDPMModel.TEPath)
						_mainTEPath.SetIsChecked(true);

					eDPMPathControlModel.Instance.SelectedEDPMSubLevelTypeHashtable.Clear();
					eDPMPathControlModel.Instance.SelectedEDPMSubLevelTypeHashtable.Add(SharedEnums.E_LikeSubLevelInfo.Key,
						Devices.Frame.Instance.Display8Keyers ? 8 : 6);
					eDPMPathControlModel.Instance.SelectedEDPMSubLevelTypeHashtable.Add(SharedEnums.E_LikeSubLevelInfo.MainTE, 4);
					eDPMPathControlModel.Instance.SelectedEDPMSubLevelTypeHashtable.Add(SharedEnums.E_LikeSubLevelInfo.GlobalTE, 2);
					eDPMPathControlModel.Instance.SelectedEDPMSubLevelTypeHashtable.Add(SharedEnums.E_LikeSubLevelInfo.Wipe,
						Devices.Frame.Instance.Display8Keyers ? 8 : 6);
					eDPMPathControlModel.Instance.SelectedEDPMSubLevelType = SharedEnums.E_LikeSubLevelInfo.MixedLike;

					SetAllSubLevelName(eDPMPathControlModel.Instance.SelectedEDPMSubLevelName);

					if (string.IsNullOrEmpty(eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName))
						eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName =
							eDPMPathControlModel.Instance.SelectedEDPMSubLevelName[0];

					// The individual path lists are rebuilt before each selected sub-level's
					// visual is refreshed and before the master sub-level update.
					UpdateIndividualPathGroupNameList();

					foreach (string _element in eDPMPathControlModel.Instance.SelectedEDPMSubLevelName)
						UpdateEDPMSubLevelIsChecked(_element);

					UpdateMasterSubLevel();
				}
				else
				{
					foreach (eDPMKeyerPath _keyerPath in eDPMPathControlModel.Instance.EDPMModel.eDPMKeyerPath)
						_keyerPath.SetIsChecked(false);

					foreach (MEWipePath _wipePath in eDPMPathControlModel.Instance.EDPMModel.WipePath)
						_wipePath.SetIsChecked(false);

					foreach (MEGlobalTEPath _globalTEPath in eDPMPathControlModel.Instance.EDPMModel.GlobalTEPath)
						_globalTEPath.SetIsChecked(false);

					foreach (METEPath _mainTEPath in eDPMPathControlModel.Instance.EDPMModel.TEPath)
						_mainTEPath.SetIsChecked(false);

					// A temporary list receives every sub-level name so that each visual is
					// refreshed, not just the ones currently selected. This happens before the
					// shared name list and counts are cleared.
					List<string> _subLevelName = new List<string>();
					SetAllSubLevelName(_subLevelName);

					foreach (string _element in _subLevelName)
						UpdateEDPMSubLevelIsChecked(_element);

					eDPMPathControlModel.Instance.SelectedEDPMSubLevelTypeHashtable.Clear();
					eDPMPathControlModel.Instance.SelectedEDPMSubLevelType = SharedEnums.E_LikeSubLevelInfo.None;

					eDPMPathControlModel.Instance.SelectedEDPMSubLevelName.Clear();
					eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName = string.Empty;
				}

				// Called after either branch so the model's final selection is what it works from.
				eDPMPathControlModel.Instance.SetTensionContinuityBias();
			}
			catch (Exception _ex)
			{
				LogManager.LogException(_ex);
			}
		}

		#endregion
	}
}
