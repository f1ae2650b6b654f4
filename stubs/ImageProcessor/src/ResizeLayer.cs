// Stand-in for ImageProcessor's resize settings (not served by NuGet): target size, mode and anchor.
using System.Drawing;

namespace ImageProcessor.Imaging
{
    public enum ResizeMode
    {
        Min
    }

    public enum AnchorPosition
    {
        Center
    }

    /// <summary>What a resize aims at.</summary>
    public class ResizeLayer
    {
        public ResizeLayer(Size size, ResizeMode resizeMode, AnchorPosition anchorPosition)
        {
            Size = size;
            ResizeMode = resizeMode;
            AnchorPosition = anchorPosition;
        }

        public Size Size { get; set; }

        public ResizeMode ResizeMode { get; set; }

        public AnchorPosition AnchorPosition { get; set; }
    }
}
