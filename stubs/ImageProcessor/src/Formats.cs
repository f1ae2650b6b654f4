// Stand-in for ImageProcessor's image formats (not served by NuGet): JPEG with a quality, written by System.Drawing.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace ImageProcessor.Imaging.Formats
{
    /// <summary>A format an ImageFactory can save in.</summary>
    public interface ISupportedImageFormat
    {
        int Quality { get; set; }

        void Save(Stream stream, Image image);
    }

    /// <summary>JPEG, encoded at Quality (1-100).</summary>
    public class JpegFormat : ISupportedImageFormat
    {
        public int Quality { get; set; } = 90;

        public void Save(Stream stream, Image image)
        {
            ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, Quality);
                image.Save(stream, codec, parameters);
            }
        }
    }
}
