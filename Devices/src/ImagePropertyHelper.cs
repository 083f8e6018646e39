/*
 * Maps property IDs onto the numeric fields of an image display item in three ways: writing one
 * field back to the image list, reading one field out, and listing which fields differ between an
 * image and a display item. SetPropertyValue edits a clone of the item held by
 * Frame.Instance.ImageList and hands it back through ModfiyImageItem. GetPropertyValue and
 * GetChangedPropertyPIDs only read. The switches list Filename and Position, but these two are
 * never read, written or compared.
 */
using System;
using System.Collections.Generic;
using SharedEnums;

namespace Devices
{
    public class ImagePropertyHelper
    {
        /// <summary>
        /// Any failure is logged and swallowed, and then no modification is sent. Failures include
        /// an imageID not in the list (the clone is taken from a null item), a value that can't be
        /// converted, and a value out of range for its field, such as 40000 for an Int16 field.
        /// </summary>
        public static void SetPropertyValue(E_PID pid, uint imageID, object value)
        {
            try
            {
                var itemToModify = CreateItemToModify(imageID);
 
                switch (pid)
                {
                    case E_PID.FreezeMode:
                        itemToModify.FreezeMode = Convert.ToByte(value);
                        break;
                    case E_PID.MarkIn:
                        itemToModify.MarkIn = Convert.ToInt16(value);
                        break;
                    case E_PID.MarkOut:
                        itemToModify.MarkOut = Convert.ToInt16(value);
                        break;
                    case E_PID.LoopFrom:
                        itemToModify.LoopFrom = Convert.ToInt16(value);
                        break;
                    case E_PID.LoopTo:
                        itemToModify.LoopTo = Convert.ToInt16(value);
                        break;
                    case E_PID.LoopCount:
                        itemToModify.LoopCount = Convert.ToInt16(value);
                        break;
                    case E_PID.KeyOffset:
                        itemToModify.KeyOffset = Convert.ToInt16(value);
                        break;
                    case E_PID.AudioOffset:
                        itemToModify.AudioOffset = Convert.ToInt16(value);
                        break;
                    case E_PID.MarkThumb:
                        itemToModify.MarkThumb = Convert.ToInt16(value);
                        break;
                    // Filename, Position and any PID without a case change no field, yet the
                    // unchanged clone is still passed to ModfiyImageItem below.
                    case E_PID.Filename:
                        break;
                    case E_PID.Position:
                        break;
                }
                // Only reached when the conversion above succeeded, so a bad value never reaches
                // the list.
                Frame.Instance.ImageList.ModfiyImageItem(itemToModify);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// SetPropertyValue works on a clone, so it never edits the item held by the list directly.
        /// A null result from GetImageDispItem makes the Clone call throw, and SetPropertyValue
        /// catches that.
        /// </summary>
        private static ListImageMetaData.ImageDispItem CreateItemToModify(uint imageID)
        {
            return (ListImageMetaData.ImageDispItem)Frame.Instance.ImageList.GetImageDispItem(imageID).Clone();
        }

        /// <summary>
        /// Returns the field boxed as object. Filename, Position and any other PID give null, and
        /// ImageState.SetAllProperties passes that null on to the property unchanged.
        /// </summary>
        public static object GetPropertyValue(E_PID pid, ListImageMetaData.ImageDispItem item)
        {
            object val = null;
            switch (pid)
            {
                case E_PID.FreezeMode:
                    val = item.FreezeMode;
                    break;
                case E_PID.MarkIn:
                    val = item.MarkIn;
                    break;
                case E_PID.MarkOut:
                    val = item.MarkOut;
                    break;
                case E_PID.LoopFrom:
                    val = item.LoopFrom;
                    break;
                case E_PID.LoopTo:
                    val = item.LoopTo;
                    break;
                case E_PID.LoopCount:
                    val = item.LoopCount;
                    break;
                case E_PID.KeyOffset:
                    val = item.KeyOffset;
                    break;
                case E_PID.AudioOffset:
                    val = item.AudioOffset;
                    break;
                case E_PID.MarkThumb:
                    val = item.MarkThumb;
                    break;
                case E_PID.Filename:
                    break;
                case E_PID.Position:
                    break;
            }
            return val;
        }

        /// <summary>
        /// Converts each of the old Image's nine numeric Property values to its field's type and
        /// compares it with the new display item. The PIDs that differ come back in a fixed order
        /// starting with AudioOffset, and an empty list means nothing changed. For example, old
        /// MarkIn 5 and new MarkIn 7 yield a list holding only MarkIn. A null Property converts to
        /// 0. A value the conversion can't handle throws to the caller, since this method has no
        /// catch.
        /// </summary>
        public static List<E_PID> GetChangedPropertyPIDs(Image oldItem, ListImageMetaData.ImageDispItem newItem)
        {
            var pids = new List<E_PID>();

            if (Convert.ToInt16(oldItem.AudioOffset.Property) != newItem.AudioOffset)
            {
                pids.Add(E_PID.AudioOffset);
            }

            if (Convert.ToInt16(oldItem.KeyOffset.Property) != newItem.KeyOffset)
            {
                pids.Add(E_PID.KeyOffset);
            }

            if (Convert.ToByte(oldItem.FreezeMode.Property) != newItem.FreezeMode)
            {
                pids.Add(E_PID.FreezeMode);
            }

            if (Convert.ToInt16(oldItem.LoopCount.Property) != newItem.LoopCount)
            {
                pids.Add(E_PID.LoopCount);
            }

            if (Convert.ToInt16(oldItem.LoopFrom.Property) != newItem.LoopFrom)
            {
                pids.Add(E_PID.LoopFrom);
            }

            if (Convert.ToInt16(oldItem.LoopTo.Property) != newItem.LoopTo)
            {
                pids.Add(E_PID.LoopTo);
            }

            if (Convert.ToInt16(oldItem.MarkIn.Property) != newItem.MarkIn)
            {
                pids.Add(E_PID.MarkIn);
            }

            if (Convert.ToInt16(oldItem.MarkOut.Property) != newItem.MarkOut)
            {
                pids.Add(E_PID.MarkOut);
            }

            if (Convert.ToInt16(oldItem.MarkThumb.Property) != newItem.MarkThumb)
            {
                pids.Add(E_PID.MarkThumb);
            }

            return pids;
        }
    }
}
