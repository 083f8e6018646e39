/*
 * Builds and holds one SurfacePanelGlobalButton for each panel button that is not tied to a
 * crossbar, and gives each button a named accessor. The constructor calls Subscribe, which creates
 * one button for each offset from 0 to PanelGlobalButtonLast and appends them in that order. Each
 * button's list position therefore equals its ePanelGlobalButtons value, and every named property
 * reads the list at that position. The SurfacePanelGlobalButton constructor turns each offset into
 * a device ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SharedEnums;
using CplClient;

namespace Devices
{
    /// <summary>
    /// Represents the surface panel control surface buttons that 
    /// aren't associated with a crossbar.
    /// </summary>
    public class SurfacePanelGlobalButtons
    {
        #region enum eSurfacePanelButtons

        /// <summary>
        /// Key1 through Key8 take 0 to 18 in declaration order. PanelGlobalButtonFirst and
        /// PanelGlobalButtonLast share values with Key1 and Key8, so a new button added after Key8
        /// gets 19 but is left out of Subscribe's loop until PanelGlobalButtonLast and
        /// PanelGlobalButtonCount are raised too.
        /// </summary>
        public enum ePanelGlobalButtons
        {
            Key1,
            Key2,
            Key3,
            Key4,
            Key5,
            Key6,
            Aux,
            AuxDel,
            EMEM,
            Keypad,
            Macro,
            Router,
            RouterDel,
            ImageStoreDel,
            ClipStoreDel,
            EdpmDel,
            PvwPri,
            Key7,
            Key8,
            PanelGlobalButtonFirst = 0,
            PanelGlobalButtonLast = 18,
            PanelGlobalButtonCount = 19,

        }
        #endregion enum eSurfacePanelButtons

        #region Private Members
        /// <summary>
        /// Positions must stay aligned with ePanelGlobalButtons, because each accessor reads the
        /// list by enum value rather than by searching.
        /// </summary>
        private ObservableCollection<SurfacePanelGlobalButton> list = new ObservableCollection<SurfacePanelGlobalButton>();
        #endregion Private Members

        #region Construction
        /// <summary>
        /// Filling the list here means the accessors can be read as soon as the object exists, with
        /// no separate setup call.
        /// </summary>
        public SurfacePanelGlobalButtons()
        {
            Subscribe();
        }
        #endregion Construction

        #region Public Properties
        /// <summary>
        /// Returns the live collection, so a caller that inserts or removes items shifts the
        /// positions the named accessors read.
        /// </summary>
        public ObservableCollection<SurfacePanelGlobalButton> List
        {
            get { return list; }
        }

        /// <summary>
        /// Key1 is 0, so this returns the button Subscribe created with offset 0.
        /// </summary>
        public SurfacePanelGlobalButton Key1
        {
            get 
            {
                return list[(int)ePanelGlobalButtons.Key1];
            }
        }

        public SurfacePanelGlobalButton Key2
        {
            get 
            {
                return list[(int)ePanelGlobalButtons.Key2];
            }
        }

        public SurfacePanelGlobalButton Key3
        {
            get 
            {
                return list[(int)ePanelGlobalButtons.Key3];
            }
        }

        public SurfacePanelGlobalButton Key4
        {
            get
            {
                return list[(int)ePanelGlobalButtons.Key4];
            }
        }
        
        public SurfacePanelGlobalButton Key5
        {
            get
            {
                return list[(int)ePanelGlobalButtons.Key5];
            }
        }

        public SurfacePanelGlobalButton Key6
        {
            get
            {
                return list[(int)ePanelGlobalButtons.Key6];
            }
        }
        /// <summary>
        /// Key7 is declared after PvwPri, so its value is 17, not 6, and this reads the eighteenth
        /// button.
        /// </summary>
        public SurfacePanelGlobalButton Key7
        {
            get
            {
                return list[(int)ePanelGlobalButtons.Key7];
            }
        }
        public SurfacePanelGlobalButton Key8
        {
            get
            {
                return list[(int)ePanelGlobalButtons.Key8];
            }
        }

        public SurfacePanelGlobalButton Aux
        {
            get
            {
                return list[(int)ePanelGlobalButtons.Aux];
            }
        }

        public SurfacePanelGlobalButton AuxDel
        {
            get
            {
                return list[(int)ePanelGlobalButtons.AuxDel];
            }
        }

        public SurfacePanelGlobalButton EMEM
        {
            get
            {
                return list[(int)ePanelGlobalButtons.EMEM];
            }
        }

        public SurfacePanelGlobalButton Keypad
        {
            get
            {
                return list[(int)ePanelGlobalButtons.Keypad];
            }
        }

        public SurfacePanelGlobalButton Macro
        {
            get
            {
                return list[(int)ePanelGlobalButtons.Macro];
            }
        }

        public SurfacePanelGlobalButton Router
        {
            get
            {
                return list[(int)ePanelGlobalButtons.Router];
            }
        }
      
        public SurfacePanelGlobalButton RouterDel
        {
            get
            {
                return list[(int)ePanelGlobalButtons.RouterDel];
            }
        }

        public SurfacePanelGlobalButton ImageStoreDel
        {
            get
            {
                return list[(int)ePanelGlobalButtons.ImageStoreDel];
            }
        }
        
        public SurfacePanelGlobalButton ClipStoreDel
        {
            get
            {
                return list[(int)ePanelGlobalButtons.ClipStoreDel];
            }
        }

        public SurfacePanelGlobalButton EdpmDel
        {
            get
            {
                return list[(int)ePanelGlobalButtons.EdpmDel];
            }
        }

        public SurfacePanelGlobalButton PvwPri
        {
            get
            {
                return list[(int)ePanelGlobalButtons.PvwPri];
            }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Create all surface panel global buttons.
        /// CPL sends the color property only for those buttons that are on the 
        /// panel. No need to assume all buttons are present on the panel.
        /// 
        /// This assumes that control surface IDs are here:
        /// (SharedEnums.E_DID)(-2046820352 + offset * 16)
        /// 
        /// </summary>
        public void Subscribe()
        {
            // The bound is inclusive, so offsets 0 through 18 give 19 buttons, which matches
            // PanelGlobalButtonCount.
            for ( int offset = 0;
                  offset <= (int)ePanelGlobalButtons.PanelGlobalButtonLast;
                  offset++ )
            {
                // For offset 2 (Key3) the name is "SurfacePanelButtonMap2" and the device ID is
                // the constructor's base plus 32.
                SurfacePanelGlobalButton b = new SurfacePanelGlobalButton(String.Format("SurfacePanelButtonMap{0}", offset), offset);
                // Adding in offset order keeps each list position equal to its offset and to its
                // enum value.
                list.Add(b);
            }
        }
        #endregion Public Methods
    }
}
