/*
 * Holds settings handed to an output stream factory when ImageIO creates a writer: clear colour,
 * key flag, line rate, description, frame count and frame rate. The constructor sets defaults for
 * a single black HD_1080i frame at rate 1 with no key and an empty description.
 */
using System;
using System.Drawing;

using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    public class Metadata
    {

        private Color clearColor;

        private bool hasKey;

        private VideoLineRate linerate;

        private String description;

        private int totalFrames;

        private int frameRate;

        public Metadata()
        {
            clearColor = Color.Black;
            hasKey = false;
            linerate = VideoLineRate.HD_1080i;
            description = "";
            totalFrames = 1;
            frameRate = 1;
        }

        /// <summary>
        /// None of the setters check their input, so zero or negative counts and rates, or a null
        /// description, are stored as given and reach the writer unchanged.
        /// </summary>
        public Color ClearColor
        {
            get
            {
                return clearColor;
            }
            set
            {
                clearColor = value;
            }
        }

        public bool HasKey
        {
            get
            {
                return hasKey;
            }
            set
            {
                hasKey = value;
            }
        }

        public int TotalFrames
        {
            get
            {
                return totalFrames;
            }
            set
            {
                totalFrames = value;
            }
        }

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

        /// <summary>
        /// Defaults to HD_1080i, which FrameDefinitions maps to 1920x1080.
        /// </summary>
        public VideoLineRate LineRate
        {
            get
            {
                return linerate;
            }
            set
            {
                linerate = value;
            }
        }

        public String Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
    }
}
