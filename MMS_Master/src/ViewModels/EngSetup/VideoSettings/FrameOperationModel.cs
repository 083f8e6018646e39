/*
 * Lets one frame video mode act as a selectable option under an OperatingModeVM parent, keeping
 * its checked and enabled state in step with the parent's choices. The constructor stores the mode
 * and the parent, then subscribes to the parent's property changes. From then on,
 * OnParentPropertyChanged recomputes IsChecked from the parent's SelectedFrameMode. When the
 * parent reports a Salsa or Mocha setup, it also recomputes IsEnabled from the frame type and the
 * parent's SelectedLinkMode. SetValue writes the mode into the frame's system configuration, and
 * DisplayWarningMessage passes a localized warning to the parent to show.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Devices;
using LogNut;
using MMS_Master.ViewModels;
using MMS_Master.Localization;
using SharedEnums;
using UIShared;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    /// <summary>
    /// One instance stands for one eFrameVideoMode value, and every instance listens to the same
    /// kind of parent for its state.
    /// </summary>
    public class FrameOperationModel : FeatureBaseModel
    {
        /// <summary>
        /// Shared owner of the current frame-mode and link-mode selections; each instance reads
        /// them only through this reference when an event arrives.
        /// </summary>
        private OperatingModeVM parent;

        /// <summary>
        /// Fixed at construction, since the private setter is only used in the constructor; it is
        /// the key compared against the parent's SelectedFrameMode and switched on for enablement.
        /// </summary>
        public SharedEnums.eFrameVideoMode Type { get; private set; }

        private bool isEnabled;

        public FrameOperationModel(SharedEnums.eFrameVideoMode type, OperatingModeVM parent)
        {
            Type = type;
            this.parent = parent;

            // State is only computed inside the handler, so IsChecked and IsEnabled keep their
            // inherited values until the parent first raises a matching property change.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public override bool DisplayWarningMessage()
        {
            // Looks up the warning text by its XPath in the localization document, so the message
            // follows the active language rather than being fixed in code.
            string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/VideoSettings/SyncTypeWarningMsg").InnerText;
            // The parent shows the message and decides the result, and this method returns that
            // bool unchanged.
            return parent.DisplayWarningMessage(message);
        }

        public override void SetValue()
        {
            // Stores the enum's numeric value narrowed to short in the frame's FrameVideoMode
            // property.
            SystemResources.Frame.SystemConfig.FrameVideoMode.Property = (short)Type;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedFrameMode"))
            {
                // Each instance compares its own Type with the parent's selection, so after one
                // change the instance whose Type matches becomes checked and every other instance
                // becomes unchecked.
                IsChecked = Type == parent.SelectedFrameMode;
            }

            //When using salsa as the main frame set the available frame sync for atom modes
            if (parent.IsSalsaOrMocha)
            {
                // Enablement depends on both selections, so a change to either one triggers a
                // recompute; other property names leave IsEnabled as it was.
                if (e.PropertyName.Equals("SelectedFrameMode") || e.PropertyName.Equals("SelectedLinkMode"))
                {
                    // Two different mode tables are used here. The first is for a Salsa or Mocha
                    // frame instance. The second is for when the parent reports a Salsa or Mocha
                    // setup but the frame instance is neither.
                    if (Frame.Instance.IsSalsa || Frame.Instance.IsMocha)
                    {
                        switch (Type)
                        {
                            case eFrameVideoMode.OFF:
                            case eFrameVideoMode.FRAME_F59:
                            case eFrameVideoMode.FRAME_F60:
                            case eFrameVideoMode.FRAME_F119:
                                // The plain frame modes follow the frame kind and not the link
                                // mode: enabled on Mocha, disabled on Salsa.
                                IsEnabled = Frame.Instance.IsMocha;
                                break;
                            case eFrameVideoMode.ATOM_ALONE_U2_2160:
                            case eFrameVideoMode.ATOM_ALONE_U2_1080:
                            case eFrameVideoMode.ISOATOM_ALONE_U4_1080:
                            case eFrameVideoMode.ISOATOM_ALONE_U4_2160:
                            case eFrameVideoMode.ISOATOM_2SI_U1_1080:
                            case eFrameVideoMode.ISOATOM_2SI_U4_2160:
                            case eFrameVideoMode.ISOATOM_2SI_U4_3G:
                            case eFrameVideoMode.ISOATOM_2SI_UHD4_3G:
                            case eFrameVideoMode.ISOATOM_2SI_U4_1080:
                            case eFrameVideoMode.ISOATOM_2SI_UHD4_1080:
                            case eFrameVideoMode.ISOATOM_2SI_2SIatoms_1080_SWP1:
                            case eFrameVideoMode.ISOATOM_2SI_UHD4_2_SI_atoms_1080_SWP2:
                            case eFrameVideoMode.ISOATOM_2SI_2SI_atoms_1080_SWP1:
                            case eFrameVideoMode.ISOATOM_2SI_2SI_atoms_2160_SWP2:
                            case eFrameVideoMode.ISOATOM_2SI_TWO_SI_2160:
                            case eFrameVideoMode.ATOM_ALONE:
                            case eFrameVideoMode.ISOATOM_ALONE:
                            case eFrameVideoMode.ISOATOM_2SI:
                            case eFrameVideoMode.IP_IN100GB_OUT3G:
                            case eFrameVideoMode.IP_IN100GA_OUT3G:
                            case eFrameVideoMode.IP_IN10GB_OUT3G:
                            case eFrameVideoMode.IP_IN10GA_OUT3G:
                            case eFrameVideoMode.IP_IN3GB_OUT3GLB:
                            case eFrameVideoMode.IP_IN3GA_OUT3GLB:
                            case eFrameVideoMode.IP_IN25GA_OUT3G:
                            case eFrameVideoMode.IP_IN25GB_OUT3G:
                            case eFrameVideoMode.IP_IN40GA_OUT3G:
                            case eFrameVideoMode.IP_IN40GB_OUT3G:
                            case eFrameVideoMode.ISOATOM_ALONE_U2_1080:
                            case eFrameVideoMode.ISOATOM_ALONE_U2_2160:
                                // For example, ATOM_ALONE with SelectedLinkMode Single gives true;
                                // with Quad2SI it gives false.
                                IsEnabled = parent.SelectedLinkMode == OperatingModeVM.LinkMode.Single;
                                break;
                            case eFrameVideoMode.ATOM_SI_4GB_QUAD_LINK_UHD1:
                            case eFrameVideoMode.ATOM_SI_4GB_QUAD_LINK_UHD2:
                            case eFrameVideoMode.ISOATOM_2SI_U1_2160:
                            case eFrameVideoMode.ATOM_2SI:
                            case eFrameVideoMode.ATOM_2SI_u2:
                            case eFrameVideoMode.ATOM_2SI_u3:
                            case eFrameVideoMode.ISOATOM_2SI_U4_1080_2SI_atoms:
                            case eFrameVideoMode.ISOATOM_2SI_UHD4_1080_2SI_atoms:
                                // For example, Type ATOM_2SI on a Salsa frame with
                                // SelectedLinkMode Quad2SI is enabled; switching the link to
                                // QuadSDQS disables it.
                                IsEnabled = parent.SelectedLinkMode == OperatingModeVM.LinkMode.Quad2SI;
                                break;
                            case eFrameVideoMode.ATOM_4SDI_QUAD_STREAM_SDQS_U2_1080:
                            case eFrameVideoMode.ATOM_4SDI_QUAD_STREAM_SDQS_U2_2160:
                            case eFrameVideoMode.ISOATOM_SDQS_U4_1080:
                            case eFrameVideoMode.ISOATOM_SDQS_U4_1080_2SI_atoms:
                            case eFrameVideoMode.ATOM_4SDI_QUAD_STREAM_SDQS:
                            case eFrameVideoMode.ATOM_8SDI_OCTAL_STREAM_SDQS_A1_U2_1080:
                            case eFrameVideoMode.ATOM_8SDI_OCTAL_STREAM_SDQS_A2_U2_1080:
                            case eFrameVideoMode.ATOM_8SDI_OCTAL_STREAM_SDQS_A1_B1_C1:
                                IsEnabled = parent.SelectedLinkMode == OperatingModeVM.LinkMode.QuadSDQS;
                                break;
                            default:
                                // In this table, any mode not listed, the XGEN modes among them,
                                // is disabled.
                                IsEnabled = false;
                                break;
                        }
                    }
                    else
                    {
                        switch (Type)
                        {
                            case eFrameVideoMode.OFF:
                            case eFrameVideoMode.FRAME_F59:
                            case eFrameVideoMode.FRAME_F60:
                            case eFrameVideoMode.FRAME_F119:
                            case eFrameVideoMode.ATOM_ALONE_U2_2160:
                            case eFrameVideoMode.ATOM_ALONE_U2_1080:
                            case eFrameVideoMode.ISOATOM_ALONE_U4_1080:
                            case eFrameVideoMode.ISOATOM_ALONE_U4_2160:
                            case eFrameVideoMode.ISOATOM_2SI_U1_1080:
                            case eFrameVideoMode.ISOATOM_2SI_U4_2160:
                            case eFrameVideoMode.ISOATOM_2SI_U4_3G:
                            case eFrameVideoMode.ISOATOM_2SI_UHD4_3G:
                            case eFrameVideoMode.ISOATOM_2SI_U4_1080:
                            case eFrameVideoMode.ISOATOM_2SI_UHD4_1080:
                            case eFrameVideoMode.ISOATOM_2SI_2SIatoms_1080_SWP1:
                            case eFrameVideoMode.ISOATOM_2SI_UHD4_2_SI_atoms_1080_SWP2:
                            case eFrameVideoMode.ISOATOM_2SI_2SI_atoms_1080_SWP1:
                            case eFrameVideoMode.ISOATOM_2SI_2SI_atoms_2160_SWP2:
                            case eFrameVideoMode.ISOATOM_2SI_TWO_SI_2160:
                            case eFrameVideoMode.ATOM_ALONE:
                            case eFrameVideoMode.ISOATOM_ALONE:
                            case eFrameVideoMode.ISOATOM_2SI:
                            case eFrameVideoMode.IP_IN100GB_OUT3G:
                            case eFrameVideoMode.IP_IN100GA_OUT3G:
                            case eFrameVideoMode.IP_IN10GB_OUT3G:
                            case eFrameVideoMode.IP_IN10GA_OUT3G:
                            case eFrameVideoMode.IP_IN3GB_OUT3GLB:
                            case eFrameVideoMode.IP_IN3GA_OUT3GLB:
                            case eFrameVideoMode.IP_IN25GA_OUT3G:
                            case eFrameVideoMode.IP_IN25GB_OUT3G:
                            case eFrameVideoMode.IP_IN40GA_OUT3G:
                            case eFrameVideoMode.IP_IN40GB_OUT3G:
                            case eFrameVideoMode.ISOATOM_ALONE_U2_1080:
                            case eFrameVideoMode.ISOATOM_ALONE_U2_2160:
                                // Unlike the first table, OFF and the FRAME_F modes are in the
                                // Single group here, so they are enabled only for a single link.
                                IsEnabled = parent.SelectedLinkMode == OperatingModeVM.LinkMode.Single;
                                break;
                            case eFrameVideoMode.XGEN_0B_MODE:
                            case eFrameVideoMode.XGEN_0A_MODE:
                            case eFrameVideoMode.XGEN_4A_MODE:
                            case eFrameVideoMode.XGEN_4B_MODE:
                            case eFrameVideoMode.XGEN_1A_MODE:
                            case eFrameVideoMode.XGEN_1B_MODE:
                            case eFrameVideoMode.XGEN_2A_MODE:
                            case eFrameVideoMode.XGEN_2B_MODE:
                            case eFrameVideoMode.XGEN_3A_MODE:
                            case eFrameVideoMode.XGEN_3B_MODE:
                            case eFrameVideoMode.XGEN_5A_MODE:
                            case eFrameVideoMode.XGEN_5B_MODE:
                            case eFrameVideoMode.XGEN_6A_MODE:
                                // The XGEN modes take the role that the ATOM 2SI and SDQS modes
                                // have in the first table, split across Quad2SI and QuadSDQS.
                                IsEnabled = parent.SelectedLinkMode == OperatingModeVM.LinkMode.Quad2SI;
                                break;
                            case eFrameVideoMode.XGEN_SDQS_A_MODE:
                            case eFrameVideoMode.XGEN_SDQS_B_MODE:
                            case eFrameVideoMode.XGEN_SDQS_C_MODE:
                                IsEnabled = parent.SelectedLinkMode == OperatingModeVM.LinkMode.QuadSDQS;
                                break;
                            default:
                                // The default is the reverse of the first table: unlisted modes
                                // stay enabled. For example, ATOM_2SI here is enabled whatever the
                                // link mode.
                                IsEnabled = true;
                                break;
                        }
                    }
                }
            }
        }
    }
}
