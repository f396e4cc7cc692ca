using System;
using System.Drawing;

namespace MiraViaCommon
{
    public class GDIUtil
    {
        /// <summary>
        /// This is a better implementation of the MeasureDisplayStringWidth call
        /// that compensates for oversize strings due to whitespace at the edges
        /// of the size rectangle returned by the Graphics method.
        /// </summary>
        static public Rectangle MeasureDisplayStringWidthExact(Graphics graphics,
            string text, Font font)
        {
            //
            // Measure the string and move it over so only black pixels are in view.
            //
            SizeF size = graphics.MeasureString(text, font);
            // Rounded up so the bitmap holds every partly covered pixel.
            Size size2 = new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
            // The bitmap takes the resolution of the source graphics, so the text renders at the
            // same pixel size it was measured at.
            Bitmap bitmap = new Bitmap(size2.Width, size2.Height, graphics);
            Graphics graph = Graphics.FromImage(bitmap);
            if (graph != null)
            {
                // White background. Any pixel whose red channel is below 255 counts as ink,
                // anti-aliased edges included.
                graph.Clear(Color.White);
                graph.DrawString(text, font, Brushes.Black, new PointF(0, 0));

                // If the text draws no pixels, such as whitespace only, all four bounds stay zero.
                Rectangle bounds = new Rectangle();
                bool bunDone = false;

                // Four scans find the first inked column from the left, then the first row from
                // the top, the right column and the bottom row. Width and Height are measured from
                // the left and top edges, so those scans must run first.
                for (int x = 0; x < size2.Width && !bunDone; ++x)
                {
                    for (int y = 0; y < size2.Height && !bunDone; ++y)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        if (c.R != 255)
                        {
                            bounds.X = x;
                            bunDone = true;
                        }
                    }
                }

                bunDone = false;
                for (int y = 0; y < size2.Height && !bunDone; ++y)
                {
                    for (int x = 0; x < size2.Width && !bunDone; ++x)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        if (c.R != 255)
                        {
                            bounds.Y = y;
                            bunDone = true;
                        }
                    }
                }

                bunDone = false;
                for (int x = size2.Width - 1; x >= 0 && !bunDone; --x)
                {
                    for (int y = 0; y < size2.Height && !bunDone; ++y)
                    {
                        if (bitmap.GetPixel(x, y).R != 255)
                        {
                            bounds.Width = x + 1 - bounds.X;
                            bunDone = true;
                        }
                    }
                }

                bunDone = false;
                for (int y = (int)size2.Height - 1; y >= 0 && !bunDone; --y)
                {
                    for (int x = 0; x < size2.Width && !bunDone; ++x)
                    {
                        if (bitmap.GetPixel(x, y).R != 255)
                        {
                            bounds.Height = y + 1 - bounds.Y;
                            bunDone = true;
                        }
                    }
                }

                graph.Dispose();
                bitmap.Dispose();
                return bounds;
            }
            return new Rectangle(0, 0, size2.Width, size2.Height);
        }
    }
}
