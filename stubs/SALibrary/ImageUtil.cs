// Stand-in for the maker's SALibrary (not to be had here): screen capture and image search.
using System;
using System.Drawing;
using System.IO;

namespace SALibrary
{
    public static class ImageUtil
    {
        public static Bitmap ScreenCaptureToBmp(int width, int height)
        {
            var bmp = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bmp))
                g.CopyFromScreen(0, 0, 0, 0, new Size(width, height));
            return bmp;
        }

        /// <summary>
        /// Centre of the first place where at least `threshold` of the template's pixels match the
        /// screen's; (-1, -1) when there is none or the template file is missing.
        /// </summary>
        public static Tuple<int, int> FindPositionFromBitmap3(Bitmap screen, string templatePath, double threshold)
        {
            if (!File.Exists(templatePath))
                return Tuple.Create(-1, -1);
            using (var template = new Bitmap(templatePath))
            {
                int total = template.Width * template.Height;
                int allowed = (int)(total * (1 - threshold));
                for (int y = 0; y + template.Height <= screen.Height; y++)
                    for (int x = 0; x + template.Width <= screen.Width; x++)
                    {
                        int misses = 0;
                        for (int ty = 0; ty < template.Height && misses <= allowed; ty++)
                            for (int tx = 0; tx < template.Width && misses <= allowed; tx++)
                                if (screen.GetPixel(x + tx, y + ty).ToArgb() != template.GetPixel(tx, ty).ToArgb())
                                    misses++;
                        if (misses <= allowed)
                            return Tuple.Create(x + template.Width / 2, y + template.Height / 2);
                    }
            }
            return Tuple.Create(-1, -1);
        }
    }
}
