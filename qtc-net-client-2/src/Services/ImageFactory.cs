/*
 * Builds a 139×138 profile picture on a transparent canvas. It draws the background, or the
 * built-in default, inset at (4,6) at 128×128, then any cosmetic frame stretched over the whole
 * canvas. Any presence badge goes last as a 35×35 square in the top-right corner, since 104 + 35 =
 * 139.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace qtc_net_client_2.Services
{
    public class ImageFactory
    {
        public Bitmap CreateProfileImage(Bitmap? precenseImage = null, Bitmap? background = null, Bitmap? cosmetic = null)
        {
            Bitmap image = new Bitmap(139, 138);
            using(Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.Transparent);
                graphics.CompositingMode = CompositingMode.SourceOver;
                if (background == null)
                {
                    background = Properties.Resources.DefaultPfp;
                }

                graphics.DrawImage(background, 4, 6, 128, 128);


                if (cosmetic != null)
                {
                    // Alters the caller's bitmap in place, not a copy.
                    cosmetic.MakeTransparent();
                    graphics.DrawImage(cosmetic, 0, 0, 139, 138);
                }

                if (precenseImage != null)
                {
                    precenseImage.MakeTransparent();
                    graphics.DrawImage(precenseImage, 104, 0, 35, 35);
                }

                // The Graphics object is disposed on return, while the bitmap passes to the caller
                // to dispose.
                return image;
            }
        }
    }
}
