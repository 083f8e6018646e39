/*
 * Sends still-store commands for one device as event buffers through SendEvent and exposes
 * still-store values read from the inherited State table by PID. Each command packs its arguments
 * into a new byte array: unsigned integers as four bytes in reversed BitConverter order, then any
 * strings as ASCII bytes each followed by a NUL. The length passed to SendEvent equals the array
 * length and is held in an Int16, so a payload over 32767 bytes makes Convert.ToInt16 throw before
 * anything is sent. None of the methods catch exceptions; they reach the caller.
 */
using System;
using System.Text;
using Devices.CplParameters;
using Devices.CPLClientDotNet;
using CplClient;
using SharedEnums;

namespace Devices
{
    public class StillStore : DeviceBase
    {
        /// <summary>
        /// Name and DID pass to DeviceBase unchanged.
        /// </summary>
        public StillStore(string Name, SharedEnums.E_DID DID) : base(Name, DID) { }

        /// <summary>
        /// Each property returns whatever State holds for its PID; nothing in this class updates
        /// those values.
        /// </summary>
        public IProperty MaxCache
        {
            get { return State[E_PID.PID_IMSTILL_MAX_CACHE]; }
        }

        public IProperty MaxReserveCache
        {
            get { return State[E_PID.PID_IMSTILL_MAX_RSV_CACHE]; }
        }

        public IProperty CachedFields
        {
            get { return State[E_PID.PID_IMSTILL_CACHED_FIELDS]; }
        }

        public IProperty ReservedFields
        {
            get { return State[E_PID.PID_IMSTILL_RSVED_FIELDS]; }
        }

        public IProperty Period
        {
            get { return State[E_PID.PID_IMSTILL_PERIOD]; }
        }

        #region still store ID eventname constants
        public IProperty ImageStoreInputAudioGroup { get { return State[E_PID.PID_DINP_DEST_IMAGE_STORE_GROUP]; } }
        public IProperty ImageStoreInputAudioGroupStatus { get { return State[E_PID.PID_DINP_DEST_IMAGE_STORE_STATUS]; } }
        public IProperty NormalizeImageOnEdit { get { return State[E_PID.PID_IMSTILL_NORMALIZE_IMAGE_ON_EDIT]; } }

        #endregion

        /// <summary>
        /// Payload is 8 bytes, video then key. Copying indices 3 down to 0 reverses BitConverter's
        /// output, which on a little-endian host puts the most significant byte first; e.g. video
        /// 0x00000102 becomes 00 00 01 02.
        /// </summary>
        public void Marry(uint video, uint key)
        {
            Byte[] videoBytes = BitConverter.GetBytes(Convert.ToUInt32(video));
            Byte[] keyBytes = BitConverter.GetBytes(Convert.ToUInt32(key));

            Int16 eLen = 8;
            Byte[] buffer = new Byte[eLen];

            buffer[0] = videoBytes[3];
            buffer[1] = videoBytes[2];
            buffer[2] = videoBytes[1];
            buffer[3] = videoBytes[0];

            buffer[4] = keyBytes[3];
            buffer[5] = keyBytes[2];
            buffer[6] = keyBytes[1];
            buffer[7] = keyBytes[0];

            SendEvent(E_EID.EID_STILL_MARRY_TO, buffer, eLen);
        }

        /// <summary>
        /// Payload is sourceRange, NUL, targetRange, NUL with no length fields, so the two strings
        /// are separated only by their terminators.
        /// </summary>
        public void Move(string sourceRange, string targetRange)
        {
            // ASCIIEncoding writes one byte per character and turns non-ASCII characters into '?'
            // bytes, so each byte count is the string length plus one for the NUL.
            ASCIIEncoding utf8 = new ASCIIEncoding();

            // A null range concatenates to just "\0", giving a one-byte field.
            string sMarkString1 = sourceRange + '\0';
            Byte[] byteArray1 = utf8.GetBytes(sMarkString1);
            int Byte_count1 = utf8.GetByteCount(sMarkString1);

            string sMarkString2 = targetRange + '\0';
            Byte[] byteArray2 = utf8.GetBytes(sMarkString2);
            int Byte_count2 = utf8.GetByteCount(sMarkString2);

            // Example: "1-3" and "5" give 4 + 2 = 6 bytes.
            Int16 eLen = Convert.ToInt16(Byte_count1 + Byte_count2);

            Byte[] buf = new Byte[eLen];

            // z carries the write position from the first string into the second, so targetRange
            // starts right after the first NUL.
            int z = 0;
            foreach (Byte s in byteArray1)
            {
                buf[z] = s;
                z++;
            }
            foreach (Byte s in byteArray2)
            {
                buf[z] = s;
                z++;
            }

            SendEvent(E_EID.EID_STILL_MOVE, buf, eLen);

            //cleanup
            sMarkString1 = null;
            byteArray1 = null;
            sMarkString2 = null;
            byteArray2 = null;
            buf = null;
        }

        /// <summary>
        /// Same layout as Move, two NUL-terminated strings back to back, sent under EID_STILL_SWAP.
        /// </summary>
        public void Swap(string sourceRange, string targetRange)
        {
            ASCIIEncoding utf8 = new ASCIIEncoding();

            string sMarkString1 = sourceRange + '\0';
            Byte[] byteArray1 = utf8.GetBytes(sMarkString1);
            int Byte_count1 = utf8.GetByteCount(sMarkString1);

            string sMarkString2 = targetRange + '\0';
            Byte[] byteArray2 = utf8.GetBytes(sMarkString2);
            int Byte_count2 = utf8.GetByteCount(sMarkString2);

            Int16 eLen = Convert.ToInt16(Byte_count1 + Byte_count2);

            Byte[] buf = new Byte[eLen];

            int z = 0;
            foreach (Byte s in byteArray1)
            {
                buf[z] = s;
                z++;
            }
            foreach (Byte s in byteArray2)
            {
                buf[z] = s;
                z++;
            }

            SendEvent(E_EID.EID_STILL_SWAP, buf, eLen);

            //cleanup
            sMarkString1 = null;
            byteArray1 = null;
            sMarkString2 = null;
            byteArray2 = null;
            buf = null;
        }

        /// <summary>
        /// Layout: imageID, fields and lineRate as reversed 4-byte values at offsets 0, 4 and 8,
        /// then imageName with its NUL from offset 12.
        /// </summary>
        public void Reserve(uint imageID, uint fields, uint lineRate, string imageName)
        {
            Byte[] imageIDBytes = BitConverter.GetBytes(Convert.ToUInt32(imageID));
            Byte[] fieldsBytes = BitConverter.GetBytes(Convert.ToUInt32(fields));
            Byte[] lineRateBytes = BitConverter.GetBytes(Convert.ToUInt32(lineRate));

            ASCIIEncoding utf8 = new ASCIIEncoding();

            string sMarkString1 = imageName + '\0';
            Byte[] byteArray1 = utf8.GetBytes(sMarkString1);
            int Byte_count1 = utf8.GetByteCount(sMarkString1);

            // Example: imageName "abc" gives 12 + 4 = 16 bytes.
            Int16 eLen = Convert.ToInt16(12 + Byte_count1);

            Byte[] buf = new Byte[eLen];

            buf[0] = imageIDBytes[3];
            buf[1] = imageIDBytes[2];
            buf[2] = imageIDBytes[1];
            buf[3] = imageIDBytes[0];

            buf[4] = fieldsBytes[3];
            buf[5] = fieldsBytes[2];
            buf[6] = fieldsBytes[1];
            buf[7] = fieldsBytes[0];

            buf[8] = lineRateBytes[3];
            buf[9] = lineRateBytes[2];
            buf[10] = lineRateBytes[1];
            buf[11] = lineRateBytes[0];

            // Starts at 12, right after the three fixed fields.
            int z = 12;
            foreach (Byte s in byteArray1)
            {
                buf[z] = s;
                z++;
            }

            SendEvent(E_EID.EID_STILL_RESERVE, buf, eLen);

            //cleanup
            sMarkString1 = null;
            imageIDBytes = null;
            fieldsBytes = null;
            lineRateBytes = null;
            byteArray1 = null;
            buf = null;
        }

        /// <summary>
        /// 8 bytes: imageID at offset 0 and track at offset 4, each reversed as in Marry.
        /// </summary>
        public void DeleteTrack(uint imageID, uint track)
        {
            Byte[] imageIDBytes = BitConverter.GetBytes(Convert.ToUInt32(imageID));
            Byte[] trackBytes = BitConverter.GetBytes(Convert.ToUInt32(track));

            Int16 eLen = Convert.ToInt16(8);
            Byte[] buf = new Byte[eLen];

            buf[0] = imageIDBytes[3];
            buf[1] = imageIDBytes[2];
            buf[2] = imageIDBytes[1];
            buf[3] = imageIDBytes[0];

            buf[4] = trackBytes[3];
            buf[5] = trackBytes[2];
            buf[6] = trackBytes[1];
            buf[7] = trackBytes[0];

            SendEvent(E_EID.EID_STILL_DELETE_TRACK, buf, eLen);
        }

        /// <summary>
        /// A single 4-byte field holding imageID.
        /// </summary>
        public void NormalizeImageOffsets(uint imageID)
        {
            Byte[] imageIDBytes = BitConverter.GetBytes(Convert.ToUInt32(imageID));

            Int16 eLen = Convert.ToInt16(4);
            Byte[] buf = new Byte[eLen];

            buf[0] = imageIDBytes[3];
            buf[1] = imageIDBytes[2];
            buf[2] = imageIDBytes[1];
            buf[3] = imageIDBytes[0];

            SendEvent(E_EID.EID_STILL_RENORMALIZE_IMAGES, buf, eLen);
        }

        /// <summary>
        /// 8 bytes: imageID, then timeCode, both as reversed 4-byte values.
        /// </summary>
        public void MarkThumbnail(uint imageID, uint timeCode)
        {
            Byte[] imageIDBytes = BitConverter.GetBytes(Convert.ToUInt32(imageID));
            Byte[] timeCodeBytes = BitConverter.GetBytes(Convert.ToUInt32(timeCode));

            Int16 eLen = Convert.ToInt16(8);
            Byte[] buf = new Byte[eLen];

            buf[0] = imageIDBytes[3];
            buf[1] = imageIDBytes[2];
            buf[2] = imageIDBytes[1];
            buf[3] = imageIDBytes[0];

            buf[4] = timeCodeBytes[3];
            buf[5] = timeCodeBytes[2];
            buf[6] = timeCodeBytes[1];
            buf[7] = timeCodeBytes[0];

            SendEvent(E_EID.EID_STILL_MARK_THUMBNAIL, buf, eLen);
        }

        /// <summary>
        /// 12 bytes: imageID, markIn and markOut at offsets 0, 4 and 8.
        /// </summary>
        public void TrimClip(uint imageID, uint markIn, uint markOut)
        {
            Byte[] imageIDBytes = BitConverter.GetBytes(Convert.ToUInt32(imageID));
            Byte[] markInBytes = BitConverter.GetBytes(Convert.ToUInt32(markIn));
            Byte[] markOutBytes = BitConverter.GetBytes(Convert.ToUInt32(markOut));

            Int16 eLen = Convert.ToInt16(12);
            Byte[] buf = new Byte[eLen];

            buf[0] = imageIDBytes[3];
            buf[1] = imageIDBytes[2];
            buf[2] = imageIDBytes[1];
            buf[3] = imageIDBytes[0];

            buf[4] = markInBytes[3];
            buf[5] = markInBytes[2];
            buf[6] = markInBytes[1];
            buf[7] = markInBytes[0];

            buf[8] = markOutBytes[3];
            buf[9] = markOutBytes[2];
            buf[10] = markOutBytes[1];
            buf[11] = markOutBytes[0];

            SendEvent(E_EID.EID_STILL_TRIM_IMAGE, buf, eLen);
        }

        /// <summary>
        /// Layout: imageID, image1ID, image2ID, markSplit and channel as five reversed 4-byte
        /// fields (20 bytes), then image1Desc, NUL, image2Desc, NUL.
        /// </summary>
        public void SplitClip(uint imageID, uint image1ID, uint image2ID, uint markSplit, uint channel, string image1Desc, string image2Desc)
        {
            Byte[] imageIDBytes = BitConverter.GetBytes(Convert.ToUInt32(imageID));
            Byte[] image1IDBytes = BitConverter.GetBytes(Convert.ToUInt32(image1ID));
            Byte[] image2IDBytes = BitConverter.GetBytes(Convert.ToUInt32(image2ID));
            Byte[] markSplitBytes = BitConverter.GetBytes(Convert.ToUInt32(markSplit));
            Byte[] channelBytes = BitConverter.GetBytes(Convert.ToUInt32(channel));

            // Encoding.ASCII.GetBytes throws ArgumentNullException for a null description, unlike
            // the string concatenation used in Move.
            Byte[] image1DescBytes = System.Text.Encoding.ASCII.GetBytes(image1Desc);
            Byte[] image2DescBytes = System.Text.Encoding.ASCII.GetBytes(image2Desc);

            // One-byte array holding the NUL written after each description.
            Byte[] strTerm = System.Text.Encoding.ASCII.GetBytes('\0'.ToString());

            Int16 eLen = Convert.ToInt16(20);
            // Adds each description length plus its terminator; e.g. "ab" and "" give 20 + 3 + 1 =
            // 24.
            eLen = Convert.ToInt16(eLen + Convert.ToInt16(image1DescBytes.Length + 1) + Convert.ToInt16(image2DescBytes.Length + 1));

            int i = 0;

            Byte[] buf = new Byte[eLen];

            buf[0] = imageIDBytes[3];
            buf[1] = imageIDBytes[2];
            buf[2] = imageIDBytes[1];
            buf[3] = imageIDBytes[0];

            buf[4] = image1IDBytes[3];
            buf[5] = image1IDBytes[2];
            buf[6] = image1IDBytes[1];
            buf[7] = image1IDBytes[0];

            buf[8] = image2IDBytes[3];
            buf[9] = image2IDBytes[2];
            buf[10] = image2IDBytes[1];
            buf[11] = image2IDBytes[0];

            buf[12] = markSplitBytes[3];
            buf[13] = markSplitBytes[2];
            buf[14] = markSplitBytes[1];
            buf[15] = markSplitBytes[0];

            buf[16] = channelBytes[3];
            buf[17] = channelBytes[2];
            buf[18] = channelBytes[1];
            buf[19] = channelBytes[0];

            // Descriptions start right after the fixed fields.
            i = 20;

            //fill in the description, if the description is not present skip the fill in
            if (image1Desc != String.Empty || image1Desc != "")
            {
                // An empty description copies nothing and leaves only its NUL, so the second
                // description still follows at the next index.
                for (int z = 0; z < image1DescBytes.Length; z++)
                {
                    buf[i++] = image1DescBytes[z];
                }
            }

            buf[i++] = strTerm[0];

            if (image2Desc != String.Empty || image2Desc != "")
            {
                for (int z = 0; z < image2DescBytes.Length; z++)
                {
                    buf[i++] = image2DescBytes[z];
                }
            }

            // After this i equals eLen, so every byte of buf has been written.
            buf[i++] = strTerm[0];

            SendEvent(E_EID.EID_STILL_SPLIT, buf, eLen);
        }

        /// <summary>
        /// Layout: image1ID, image2ID and imageID as reversed 4-byte fields, then imageDesc and a
        /// NUL.
        /// </summary>
        public void JoinClip(uint image1ID, uint image2ID, uint imageID, string imageDesc)
        {
            Byte[] image1IDBytes = BitConverter.GetBytes(Convert.ToUInt32(image1ID));
            Byte[] image2IDBytes = BitConverter.GetBytes(Convert.ToUInt32(image2ID));
            Byte[] imageIDBytes = BitConverter.GetBytes(Convert.ToUInt32(imageID));

            Byte[] imageDescBytes = System.Text.Encoding.ASCII.GetBytes(imageDesc);

            Byte[] strTerm = System.Text.Encoding.ASCII.GetBytes('\0'.ToString());

            Int16 eLen = Convert.ToInt16(12);
            // Example: imageDesc "clip" gives 12 + 5 = 17 bytes.
            eLen = Convert.ToInt16(eLen + Convert.ToInt16(imageDescBytes.Length + 1));

            int i = 0;

            Byte[] buf = new Byte[eLen];

            buf[0] = image1IDBytes[3];
            buf[1] = image1IDBytes[2];
            buf[2] = image1IDBytes[1];
            buf[3] = image1IDBytes[0];

            buf[4] = image2IDBytes[3];
            buf[5] = image2IDBytes[2];
            buf[6] = image2IDBytes[1];
            buf[7] = image2IDBytes[0];

            buf[8] = imageIDBytes[3];
            buf[9] = imageIDBytes[2];
            buf[10] = imageIDBytes[1];
            buf[11] = imageIDBytes[0];

            i = 12;

            //fill in the description, if the description is not present skip the fill in
            if (imageDesc != String.Empty || imageDesc != "")
            {
                for (int z = 0; z < imageDescBytes.Length; z++)
                {
                    buf[i++] = imageDescBytes[z];
                }
            }

            // Final byte; i now equals eLen.
            buf[i++] = strTerm[0];

            SendEvent(E_EID.EID_STILL_JOIN, buf, eLen);
        }
    }
}
