using Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using UIShared.ViewModel;
using SharedEnums;
using System.Windows.Media;
using UIShared.UIUpdate;
using System.ComponentModel;
using System.Windows.Input;
using CsLib;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Model corresponding to the individual colors user can select from
    /// </summary>
    public class SourceColorModel : ModelBase
    {
        private UserSetups_PPSourceColors_ViewModel parent;
        private bool isChecked;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="colorId">E_SystemUserColors representation of an internal color ID</param>
        /// <param name="name">String name of the color for UI display</param>
        public SourceColorModel(E_SystemUserColors colorId, string name, UserSetups_PPSourceColors_ViewModel parent)
        {
            Name = name;
            ColorId = colorId;

            IsChecked = false;

            this.parent = parent;
            // The constructor dereferences parent, so parent must not be null; after this line the
            // model follows every SelectedColor change of that view model.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Get the string name of the color
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Get the enumerated value for user colors
        /// </summary>
        public E_SystemUserColors ColorId { get; private set; }

        /// <summary>
        /// Get and set whether the string name of the color is selected
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        /// <summary>
        /// Get whether the color can be chosen: only while a source is selected to take it
        /// </summary>
        public bool CanSelect
        {
            get { return parent.SelectedIndexList.Count > 0; }
        }


        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectionChanged", StringComparison.Ordinal))
            {
                OnPropertyChanged("CanSelect");
            }
            if (e.PropertyName.Equals("SelectedColor", StringComparison.Ordinal))
            {
                // The check state is derived, never stored independently: it is true only when the
                // parent's SelectedColor string equals this enum member's name, so a color string
                // that differs in case or spelling from the enum name leaves every color
                // unchecked.
                IsChecked = (parent.SelectedColor == ColorId.ToString());
            }
        }
    }

    /// <summary>
    /// Model corresponding to knob colors
    /// </summary>
    public class UserColorModel : ModelBase
    {
        private UserSetups_PPSourceColors_ViewModel parent;
        private string redColorAgrb;
        private string blueColorAgrb;
        private string greenColorAgrb;
        private SolidColorBrush swatchColor;
        private bool isChecked;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="colorId">E_SystemUserColors representation of an internal color ID</param>
        /// <param name="name">String name of the color for UI display</param>
        public UserColorModel(E_SystemUserColors colorId, string name, UserSetups_PPSourceColors_ViewModel parent)
        {
            Name = name;
            ColorId = colorId;

            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Get the string name of the color
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Get the enumerated value for user colors
        /// </summary>
        public E_SystemUserColors ColorId { get; private set; }

        /// <summary>
        /// Get and set the agrb value for the red component
        /// </summary>
        public string RedColorAgrb 
        {
            get { return redColorAgrb; }
            set
            {
                if (redColorAgrb != value)
                {
                    redColorAgrb = value;
                    OnPropertyChanged("RedColorAgrb");
                }
            }
        }

        /// <summary>
        /// Get and set the agrb value for the blue component
        /// </summary>
        public string BlueColorAgrb 
        { 
            get { return blueColorAgrb; }
            set
            {
                if (blueColorAgrb != value)
                {
                    blueColorAgrb = value;
                    OnPropertyChanged("BlueColorAgrb");
                }
            }
        }

        /// <summary>
        /// Get and set the agrb value for the green component
        /// </summary>
        public string GreenColorAgrb 
        {
            get { return greenColorAgrb; }
            set
            {
                if (greenColorAgrb != value)
                {
                    greenColorAgrb = value;
                    OnPropertyChanged("GreenColorAgrb");
                }
            }
        }

        /// <summary>
        /// Get and set the SolidColorBrush corresponding to the specific user color
        /// </summary>
        public SolidColorBrush SwatchColor
        {
            get { return swatchColor; }
            set
            {
                if (swatchColor != value)
                {
                    swatchColor = value;
                    OnPropertyChanged("SwatchColor");
                }
            }
        }

        /// <summary>
        /// Get and set whether or not the user colors string name is selected
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");

                    // SetMasterColor runs only when the value actually changes, so reassigning the
                    // same state does not touch the parent again.
                    SetMasterColor();
                }
            }
        }


        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedColor", StringComparison.Ordinal))
            {
                // Assigning here runs the IsChecked setter, so a match also pushes this color into
                // the parent as the master color.
                IsChecked = (parent.SelectedColor == ColorId.ToString());
            }
        }


        /// <summary>
        /// Set the MasterColor and MasterUserColor properties of the parent
        /// </summary>
        private void SetMasterColor()
        {
            // Unchecking leaves MasterColor and MasterUserColor as they were; only the newly
            // checked color overwrites them.
            if (isChecked)
            {
                parent.MasterColor = this; 
                // The enum value is used directly as the index into the panel's UserColors, so
                // every ColorId must map to a valid position in that list.
                parent.MasterUserColor = Panel.Instance.UserColors[(int)ColorId];
            }
        }
    }


    /// <summary>
    /// Model corresponding to a logical source
    /// </summary>
    public class LogicalIDModel : ModelBase
    {
        private UserSetups_PPSourceColors_ViewModel parent;
        private bool isChecked;
        private string sourceAliasColor;
        private string sourceName;
        private string sourceDisplayName;
        private string sourcePanelName;
        private string sourceOLEDName;
        private string sourceMenuName;
        private bool isInverted;
        private SolidColorBrush swatchColor;

        public LogicalIDModel(int index, UserSetups_PPSourceColors_ViewModel parent)
        {
            LogicalSrcID = index;
            this.parent = parent;

            this.parent.PropertyChanged += OnParentPropertyChanged; 

        }

        /// <summary>
        /// Get the logical source ID
        /// </summary>
        public int LogicalSrcID { get; private set; }

        /// <summary>
        /// Get and set whether or not the model is selected/highlighted
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");

                    // Raising IsChecked first and then SetSelectedColor means listeners see the
                    // new check state before the parent's SelectedColor changes.
                    SetSelectedColor();
                }
            }
        }

        /// <summary>
        /// Get and set the source alias color
        /// </summary>
        public string SourceAliasColor
        {
            get { return sourceAliasColor; }
            set
            {
                if (sourceAliasColor != value)
                {
                    // No change notification is raised for this property; the only effect of a new
                    // alias color is passing it to the parent when this row is the single checked
                    // source.
                    sourceAliasColor = value;
                    
                    SetSelectedColor();
                }
            }
        }

        /// <summary>
        /// Get and set the source name for the specific result
        /// </summary>
        public string SourceName
        {
            get { return sourceName; }
            set
            {
                if (sourceName != value)
                {
                    sourceName = value;
                    OnPropertyChanged("SourceName");
                    OnPropertyChanged("SourceAlias");
                }
            }
        }

        /// <summary>
        /// Get the source alias name the source button shows (SourceName)
        /// </summary>
        public string SourceAlias
        {
            get { return SourceName; }
        }

        /// <summary>
        /// Get the page's command that selects this source (its parameter is LogicalSrcID)
        /// </summary>
        public ICommand SelectSourceCmd
        {
            get { return UserSetups_PPSourceColors.SelectSourceCmd; }
        }

        /// <summary>
        /// Get and set the source display name for the specific result
        /// </summary>
        public string SourceDisplayName
        {
            get { return sourceDisplayName; }
            set
            {
                if (sourceDisplayName != value)
                {
                    sourceDisplayName = value;
                    OnPropertyChanged("SourceDisplayName");
                }
            }
        }

        /// <summary>
        /// Get and set the display source panel name for the specific result
        /// </summary>
        public string SourcePanelName
        {
            get { return sourcePanelName; }
            set
            {
                if (sourcePanelName != value)
                {
                    sourcePanelName = value;
                    OnPropertyChanged("SourcePanelName");
                }
            }
        }

        /// <summary>
        /// Get and set the display source oled name for the specific result
        /// </summary>
        public string SourceOLEDName
        {
            get { return sourceOLEDName; }
            set
            {
                if (sourceOLEDName != value)
                {
                    sourceOLEDName = value;
                    OnPropertyChanged("SourceOLEDName");
                }
            }
        }

        /// <summary>
        /// Get and set the display source menu name for the specific result
        /// </summary>
        public string SourceMenuName
        {
            get { return sourceMenuName; }
            set
            {
                if (sourceMenuName != value)
                {
                    sourceMenuName = value;
                    OnPropertyChanged("SourceMenuName");
                }
            }
        }

        /// <summary>
        /// Get and set whether or not the logical is inverted by the SDN
        /// </summary>
        public bool IsInverted
        {
            get { return isInverted; }
            set
            {
                if (isInverted != value)
                {
                    isInverted = value;
                    OnPropertyChanged("IsInverted");
                }
            }
        }

        /// <summary>
        /// Get and set the SolidColorBrush corresponding to the specific result
        /// </summary>
        public SolidColorBrush SwatchColor
        {
            get { return swatchColor; }
            set
            {
                if (swatchColor != value)
                {
                    swatchColor = value;
                    OnPropertyChanged("SwatchColor");
                }
            }
        }


        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only "SelectionChanged" is acted on; the name is compared ordinally, so other casing
            // is ignored.
            if (e.PropertyName.Equals("SelectionChanged", StringComparison.Ordinal))
            {
                // Check state mirrors whether this ID is in the parent's selected list, and
                // setting it can in turn update SelectedColor and MasterLogical.
                IsChecked = parent.SelectedIndexList.Contains(LogicalSrcID);
            }
        }

        /// <summary>
        /// Set the SelectedColor and MasterLogical properties of the parent
        /// </summary>
        private void SetSelectedColor()
        {
            // With multi-select on, several rows can be checked at once, so none of them drives
            // the palette selection or the master logical.
            if (isChecked && !parent.IsMultiSelectChecked)
            {
                // Setting SelectedColor causes the color models, which listen for that property
                // name, to recheck themselves against this alias color.
                parent.SelectedColor = SourceAliasColor;
                // The ID is narrowed to a short, so IDs above 32767 wrap; for example 32768
                // becomes -32768.
                parent.MasterLogical.Property = (short)LogicalSrcID;
            }
        }
    }

    /// <summary>
    /// Creates PanelPrefSourceColorUpdateUIMessage
    ///  based on the component that caused the message to be created
    /// </summary>
    public class PanelPrefSourceColorUpdateUIMessageFactory
    {
        /// <summary>
        /// Creates a UIUpdateMessage based on the UserSetups_PPSourceColors' ListBox properties
        /// </summary>
        public UIUpdateMessage CreateUpdateLogicalSourceMessage(UserSetups_PPSourceColors control, int index)
        {
            // The index is carried only as data; UpdateUI refreshes the whole logical source list
            // regardless of its value.
            var msg = new UpdatePanelPrefSourceColorLogicalSourceMessage()
                {
                    TargetControl = control,
                    LogicalSrcID = index
                };

            return msg;
        }

        /// <summary>
        /// Creates a UIUpdateMessage based on the UserSetups_PPSourceColors' SDN Invert Checkbox
        /// </summary>
        public UIUpdateMessage CreateUpdateSDNPropertiesMessage(UserSetups_PPSourceColors control, int index)
        {
            var msg = new UpdatePanelPrefSourceColorSDNInvertMessage()
            {
                TargetControl = control,
                SDNInvertID = index
            };

            return msg;
        }

        /// <summary>
        /// Creates a UIUpdateMessage based on the UserSetups_PPSourceColors' 
        /// Alias Colors List Box or the RGB Value Swatch 
        /// </summary>
        public UIUpdateMessage CreateUpdateColorListMessage(UserSetups_PPSourceColors control, int index)
        {
            var msg = new UpdatePanelPrefSourceColorListMessage()
                {
                    TargetControl = control,
                    ColorID = index
                };

            return msg;
        }

        /// <summary>
        /// Creates a UIUpdateMessage based on the UserSetups_PPSourceColors' 
        /// User Color Knob Color List Box
        /// </summary>
        public UIUpdateMessage CreateUpdateUserColorListMessage(UserSetups_PPSourceColors control, int index)
        {
            var msg = new UpdatePanelPrefUserColorListMessage()
            {
                TargetControl = control,
                ColorID = index
            };

            return msg;
        }
    }


    /// <summary>
    /// UIUpdateMessage for the UserSetups_PPSourceColors Control
    /// </summary>
    public class UpdatePanelPrefSourceColorLogicalSourceMessage : UIUpdateMessage<UserSetups_PPSourceColors>
    {
        /// <summary>
        /// Get and set the logical index to update
        /// </summary>
        public int LogicalSrcID { get; set; }


        /// <summary>
        /// Updates the target of this message with the logical ID
        /// </summary>
        public override void UpdateUI()
        {
            // LogicalSrcID is not used here; the full list is rebuilt.
            TargetControl.ViewModel.UpdateLogicalSourceList();
        }


        /// <summary>
        /// Gets the hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // The integer's hash is its own value, so ID 0 leaves the base hash unchanged and ID 5
            // flips bits 0 and 2 of it; messages for the same target with different IDs usually
            // hash differently.
            return (base.GetHashCode() ^ LogicalSrcID.GetHashCode());
        }
    }

    /// <summary>
    /// UIUpdateMessage for the UserSetups_PPSourceColors Control
    /// </summary>
    public class UpdatePanelPrefSourceColorSDNInvertMessage : UIUpdateMessage<UserSetups_PPSourceColors>
    {
        /// <summary>
        /// Get and set the logical index to update
        /// </summary>
        public int SDNInvertID { get; set; }


        /// <summary>
        /// Updates the target of this message with the SDN Invert
        /// </summary>
        public override void UpdateUI()
        {
            // SDNInvertID does not narrow the refresh; all SDN properties are reloaded.
            TargetControl.ViewModel.UpdateSDNProperties();
        }


        /// <summary>
        /// Gets the hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // Same combination as the logical source message: the base hash XOR the ID, so ID 0
            // adds nothing.
            return (base.GetHashCode() ^ SDNInvertID.GetHashCode());
        }
    }

    /// <summary>
    /// UIUpdateMessage for the UserSetups_PPSourceColors Control
    /// </summary>
    public class UpdatePanelPrefSourceColorListMessage : UIUpdateMessage<UserSetups_PPSourceColors>
    {
        /// <summary>
        /// Get and set the Color ID
        /// </summary>
        public int ColorID { get; set; }


        /// <summary>
        /// Updates the target of this message with the user color ID
        /// </summary>
        public override void UpdateUI()
        {
            // This message refreshes the user color list, while
            // UpdatePanelPrefUserColorListMessage refreshes the knob user color list; the two are
            // kept as separate types so each list can be refreshed alone.
            TargetControl.ViewModel.UpdateUserColorList();
        }


        /// <summary>
        /// Gets the hashcode
        /// </summary>
        public override int GetHashCode()
        {
            return (base.GetHashCode() ^ ColorID.GetHashCode());
        }
    }

    /// <summary>
    /// UIUpdateMessage for the UserSetups_PPSourceColors Control
    /// </summary>
    public class UpdatePanelPrefUserColorListMessage : UIUpdateMessage<UserSetups_PPSourceColors>
    {
        /// <summary>
        /// Get and set the Color ID
        /// </summary>
        public int ColorID { get; set; }


        /// <summary>
        /// Updates the target of this message with the user color ID
        /// </summary>
        public override void UpdateUI()
        {
            // ColorID is ignored; the whole knob user color list is refreshed with false passed
            // through.
            TargetControl.ViewModel.UpdateKnobUserColorList(false);
        }


        /// <summary>
        /// Gets the hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // XOR with ColorID, so two messages of this type for the same target and the same ID
            // produce equal hashes.
            return (base.GetHashCode() ^ ColorID.GetHashCode());
        }
    }

}
