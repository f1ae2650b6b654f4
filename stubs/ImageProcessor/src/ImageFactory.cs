// Stand-in for ImageProcessor's ImageFactory (not served by NuGet): load, EXIF auto-rotate, resize, format and save over System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ImageProcessor.Imaging;
using ImageProcessor.Imaging.Formats;

namespace ImageProcessor
{
    /// <summary>
    /// Holds one image and applies the calls made on it in order; each call returns the factory.
    /// </summary>
    public class ImageFactory : IDisposable
    {
        private const int OrientationPropertyId = 0x0112;
        private readonly bool preserveExifData;
        private Image image;
        private ISupportedImageFormat format;

        public ImageFactory(bool preserveExifData = false)
        {
            this.preserveExifData = preserveExifData;
        }

        /// <summary>Loads the image from its encoded bytes.</summary>
        public ImageFactory Load(byte[] bytes)
        {
            DisposeImage();
            // GDI+ needs the stream open for the image's lifetime, so the image is copied off it.
            using (MemoryStream stream = new MemoryStream(bytes))
            using (Image loaded = Image.FromStream(stream))
            {
                Bitmap copy = new Bitmap(loaded);
                foreach (PropertyItem item in loaded.PropertyItems)
                {
                    // libgdiplus keeps only the tags its bitmaps can hold (EXIF ones such as the
                    // orientation); others, e.g. a PNG's gamma, are dropped.
                    try
                    {
                        copy.SetPropertyItem(item);
                    }
                    catch (System.NotSupportedException)
                    {
                    }
                }
                image = copy;
            }
            return this;
        }

        /// <summary>Turns the image upright as its EXIF orientation says and drops that tag.</summary>
        public ImageFactory AutoRotate()
        {
            if (image == null || !image.PropertyIdList.Contains(OrientationPropertyId))
            {
                return this;
            }
            PropertyItem orientation = image.GetPropertyItem(OrientationPropertyId);
            int value = orientation.Value != null && orientation.Value.Length > 0 ? orientation.Value[0] : 1;
            RotateFlipType flip;
            switch (value)
            {
                case 2: flip = RotateFlipType.RotateNoneFlipX; break;
                case 3: flip = RotateFlipType.Rotate180FlipNone; break;
                case 4: flip = RotateFlipType.Rotate180FlipX; break;
                case 5: flip = RotateFlipType.Rotate90FlipX; break;
                case 6: flip = RotateFlipType.Rotate90FlipNone; break;
                case 7: flip = RotateFlipType.Rotate270FlipX; break;
                case 8: flip = RotateFlipType.Rotate270FlipNone; break;
                default: flip = RotateFlipType.RotateNoneFlipNone; break;
            }
            if (flip != RotateFlipType.RotateNoneFlipNone)
            {
                image.RotateFlip(flip);
            }
            image.RemovePropertyItem(OrientationPropertyId);
            return this;
        }

        /// <summary>
        /// Resizes as the layer says. ResizeMode.Min scales, keeping the aspect ratio, until the
        /// shorter side reaches its target; it never enlarges (the image is kept as it is then).
        /// </summary>
        public ImageFactory Resize(ResizeLayer layer)
        {
            if (image == null)
            {
                return this;
            }
            int width = image.Width;
            int height = image.Height;
            int targetWidth = layer.Size.Width;
            int targetHeight = layer.Size.Height;
            if (layer.ResizeMode == ResizeMode.Min)
            {
                if (targetWidth >= width && targetHeight >= height)
                {
                    return this;
                }
                double ratio = Math.Max((double)targetWidth / width, (double)targetHeight / height);
                targetWidth = Math.Max(1, (int)Math.Round(width * ratio));
                targetHeight = Math.Max(1, (int)Math.Round(height * ratio));
            }
            if (targetWidth == width && targetHeight == height)
            {
                return this;
            }
            Bitmap resized = new Bitmap(targetWidth, targetHeight);
            if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
            {
                resized.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            }
            using (Graphics graphics = Graphics.FromImage(resized))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.DrawImage(image, 0, 0, targetWidth, targetHeight);
            }
            if (preserveExifData)
            {
                foreach (PropertyItem item in image.PropertyItems)
                {
                    resized.SetPropertyItem(item);
                }
            }
            DisposeImage();
            image = resized;
            return this;
        }

        /// <summary>Sets the format the image is saved in.</summary>
        public ImageFactory Format(ISupportedImageFormat format)
        {
            this.format = format;
            return this;
        }

        /// <summary>Writes the image to the stream in the chosen format (JPEG when none was set).</summary>
        public ImageFactory Save(Stream stream)
        {
            if (image == null)
            {
                return this;
            }
            ISupportedImageFormat target = format ?? new JpegFormat();
            if (!preserveExifData)
            {
                foreach (int id in image.PropertyIdList)
                {
                    image.RemovePropertyItem(id);
                }
            }
            target.Save(stream, image);
            return this;
        }

        public void Dispose()
        {
            DisposeImage();
        }

        private void DisposeImage()
        {
            if (image != null)
            {
                image.Dispose();
                image = null;
            }
        }
    }
}
