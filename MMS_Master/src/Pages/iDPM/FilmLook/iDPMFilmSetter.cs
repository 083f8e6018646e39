/*
 * Gives the film-look page's property setter the blur path's path controls for a keyer or a
 * background, and routes path-control writes to those controls through the base SetPathControl.
 */
using Devices;
using System;
using System.Windows;
namespace MMS_Master.Pages.iDPM.FilmLook
{
    public class iDPMFilmSetter: MMS_Master.Pages.iDPM.Common.iDPMPropertySetter
    {
        iDPMFilmLook_ViewModel _parent;

        public iDPMFilmSetter(iDPMFilmLook_ViewModel parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// The feature type argument is not consulted; the blur path controls are returned for any
        /// value.
        /// </summary>
        public override PathControl GetKeyerPathControl(Devices.IKeyer key, MMS_Master.Pages.Shared.iDPMFrFeature type)
        {
            return key.DPM.BlurPath.Path.PathControls;
        }

        public override PathControl GetBkgdPathControl(Devices.Bkgd bkgd, MMS_Master.Pages.Shared.iDPMFrFeature type)
        {
            return bkgd.DPM.BlurPath.Path.PathControls;
        }

        /// <summary>
        /// Looks up the blur path controls, then passes the data type, property id and value to the
        /// base SetPathControl.
        /// </summary>
        public override void SetKeyerPathControl(Devices.IKeyer key, SharedEnums.E_PID pid, object value, Type dataType)
        {
            PathControl path = GetKeyerPathControl(key, MMS_Master.Pages.Shared.iDPMFrFeature.FilmBlurPath);
            SetPathControl(dataType, pid, value, path);
        }

        public override void SetBkgdPathControl(Devices.Bkgd bkgd, SharedEnums.E_PID pid, object value, Type dataType)
        {
            PathControl path = GetBkgdPathControl(bkgd, MMS_Master.Pages.Shared.iDPMFrFeature.FilmBlurPath);
            SetPathControl(dataType, pid, value, path);
        }
    }
}
