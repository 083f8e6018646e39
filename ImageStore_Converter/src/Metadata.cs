/*
 * Holds per-clip settings for the conversion: clear colour, key and audio flags, line rate, frame
 * count, frame rate in several forms and a description. Every property is a plain get/set over its
 * own private field, with no validation or derived values. The one exception is that FrameRate and
 * FrameRateTruncated read and write the same field. Nothing keeps the integer rate, FrameRateReal
 * and the numerator/denominator pair in agreement, so callers must set each form they rely on.
 */
using System;
using System.Drawing;
using System.Linq;
using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    /// <summary>
    /// ImageStore metadata for each file as well as carries parameters
    /// from the conversion routine to include those in the file header.
    /// </summary>
    public class Metadata
    {
        private Color clearColor;
        private bool hasKey;
        private bool hasAudio;
        private VideoLineRate linerate;
        private String description;
        private int totalFrames;
        /// <summary>
        /// Shared backing field of FrameRate and FrameRateTruncated, so a write through either is
        /// seen by both.
        /// </summary>
        private int frameRate;
        /// <summary>
        /// The constructor does not set this or the numerator and denominator fields, so they read
        /// 0 until assigned.
        /// </summary>
        private float frameRateReal;
        private int frameRateNumerator;
        private int frameRateDenominator;

        /// <summary>
        /// Defaults are a black clear colour, no key, no audio, 1080i line rate and an empty
        /// description. Frame count and frame rate both start at 1, so a new instance describes a
        /// one-frame clip at 1 fps.
        /// </summary>
        public Metadata()
        {
            this.clearColor = Color.Black;
            this.hasKey = false;
            this.HasAudio = false;
            this.hasAudio = false;
            this.linerate = VideoLineRate.HD_1080i;
            this.description = "";
            this.totalFrames = 1;
            this.frameRate = 1;
        }

        public Color ClearColor
        {
            get 
            {
                return this.clearColor;
            }
            set
            {
                this.clearColor = value;                
            }
        }

        public bool HasAudio
        {
            get {
                return this.hasAudio;
            }
            set
            {
                this.hasAudio = value;
            }
        }

        public bool HasKey
        {
            get
            {
                return this.hasKey;
            }
            set
            {
                this.hasKey = value;
            }
        }
        /// <summary>
        /// The number of frames in the clip.  Normally equal to <i>Last frame #</i>-<i>first frame #</i>+1.
        /// </summary>
        public int TotalFrames
        {
            get { return this.totalFrames; }
            // Stored as given, with no check against zero, negatives or a first/last frame range.
            set { this.totalFrames = value; }
        }
        /// <summary>
        /// The video refresh rate in fps
        /// </summary>
        public int FrameRate
        {
            get
            {
                return frameRate;
            }
            set
            {
                frameRate = value;
            }
        }
        public float FrameRateReal
        {
            get
            {
                return frameRateReal;
            }
            set
            {
                frameRateReal = value;
            }
        }
        /// <summary>
        /// A second name for FrameRate over the same field that does no truncation itself; for
        /// example, setting it to 25 makes FrameRate return 25 too.
        /// </summary>
        public int FrameRateTruncated
        {
            get
            {
                return frameRate;
            }
            set
            {
                frameRate = value;
            }
        }
        /// <summary>
        /// Stored as given, with no check for a zero denominator or for agreement with
        /// FrameRateReal.
        /// </summary>
        public int FrameRateNumerator
        {
            get
            {
                return frameRateNumerator;
            }
            set
            {
                frameRateNumerator = value;
            }
        }
        public int FrameRateDenominator
        {
            get
            {
                return frameRateDenominator;
            }
            set
            {
                frameRateDenominator = value;
            }
        }

        public VideoLineRate LineRate
        {
            get
            {
                return this.linerate;
            }
            set
            {
                this.linerate = value;                
            }
        }
        /// <summary>
        /// Free form description of the clip, will be embedded in outgoing image store files.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                // Any value, including null, replaces the empty-string default unchanged.
                this.description = value;
            }
        }

    }
}
