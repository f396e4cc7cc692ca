/*
 * Finds the tight pixel bounds of rendered text. The text is drawn in black on a white bitmap of
 * the measured size, and four scans find the first ink pixel from each edge. The result is
 * relative to the drawing origin. If no pixel is inked, the rectangle stays all zeros.
 */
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
            // Rounds up so partial pixels fit; a measured width of 20.3 gives 21 columns.
            Size bitmapSize = new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
            Bitmap bitmap = new Bitmap(bitmapSize.Width, bitmapSize.Height, graphics);
            Graphics graph = Graphics.FromImage(bitmap);
            if (graph != null)
            {
                // On a white background any pixel whose red channel is below 255 is ink,
                // anti-aliased gray included.
                graph.Clear(Color.White);
                graph.DrawString(text, font, Brushes.Black, new PointF(0, 0));

                Rectangle bounds = new Rectangle();
                bool bFound = false;

                // Scans column by column from the left; the first inked column gives X.
                for (int x = 0; x < bitmapSize.Width && !bFound; ++x)
                {
                    for (int y = 0; y < bitmapSize.Height && !bFound; ++y)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        if (c.R != 255)
                        {
                            bounds.X = x;
                            bFound = true;
                        }
                    }
                }

                bFound = false;
                // Scans row by row from the top; the first inked row gives Y.
                for (int y = 0; y < bitmapSize.Height && !bFound; ++y)
                {
                    for (int x = 0; x < bitmapSize.Width && !bFound; ++x)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        if (c.R != 255)
                        {
                            bounds.Y = y;
                            bFound = true;
                        }
                    }
                }

                bFound = false;
                // Scans columns from the right; if X is 3 and the last inked column is 17, Width
                // is 17 + 1 - 3 = 15.
                for (int x = bitmapSize.Width - 1; x >= 0 && !bFound; --x)
                {
                    for (int y = 0; y < bitmapSize.Height && !bFound; ++y)
                    {
                        if (bitmap.GetPixel(x, y).R != 255)
                        {
                            bounds.Width = x + 1 - bounds.X;
                            bFound = true;
                        }
                    }
                }

                bFound = false;
                // Scans rows from the bottom; Height runs from Y through the last inked row,
                // counted the same way as Width.
                for (int y = bitmapSize.Height - 1; y >= 0 && !bFound; --y)
                {
                    for (int x = 0; x < bitmapSize.Width && !bFound; ++x)
                    {
                        if (bitmap.GetPixel(x, y).R != 255)
                        {
                            bounds.Height = y + 1 - bounds.Y;
                            bFound = true;
                        }
                    }
                }

                graph.Dispose();
                bitmap.Dispose();
                return bounds;
            }
            // Reached only when no Graphics could be made for the bitmap; returns the whole
            // measured size.
            return new Rectangle(0, 0, bitmapSize.Width, bitmapSize.Height);
        }
    }
}
