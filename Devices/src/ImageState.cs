/*
 * Holds one ImageProperty per property ID and fills all of them from one image's display item in a
 * single pass.
 */
using System.Collections.Generic;
using SharedEnums;

namespace Devices
{
    public class ImageState
    {
        Dictionary<E_PID, ImageProperty> state = new Dictionary<E_PID, ImageProperty>();

        /// <summary>
        /// Reading goes through GetProperty, so a PID that was never set throws
        /// KeyNotFoundException; writing adds or replaces the entry.
        /// </summary>
        public ImageProperty this[E_PID pid]
        {
            get { return GetProperty(pid); }
            set { SetProperty(pid, value); }
        }

        public ImageProperty GetProperty(E_PID pid)
        {
            return state[pid];
        }

        public void SetProperty(E_PID pid, ImageProperty property)
        {
            state[pid] = property;
        }

        /// <summary>
        /// Returns false and leaves every property untouched when the image isn't in the list.
        /// Otherwise it stamps each stored property with imageID and its current value, changing
        /// the objects rather than the dictionary.
        /// </summary>
        public bool SetAllProperties(uint imageID)
        {
            var imageItem = Frame.Instance.ImageList.GetImageDispItem(imageID);

            if (imageItem != null)
            {
                foreach (var keyValuePair in state)
                {
                    var value = keyValuePair.Value;
                    value.ImageID = imageID;
                    var val = ImagePropertyHelper.GetPropertyValue(value.PID, imageItem);
                    value.SetProperty(val);
                }
                return true;
            }

            return false;
        }
    }
}
