using System.Drawing;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Holds one pixel's position and color. The constructor sets nothing, so X and Y start at 0
    /// and ARGB starts as Color.Empty.
    /// </summary>
    public class PixelLine
    {
        public PixelLine()
        { }

        /// <summary>
        /// Gets or sets the X number of the line
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// Gets or sets the Y number of the line
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// Gets or sets the ARGB color of the line
        /// </summary>
        public Color ARGB { get; set; }
    }
}
