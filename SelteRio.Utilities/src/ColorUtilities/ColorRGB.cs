/*
 * Holds a mutable 8-bit RGBA colour that converts to and from System.Drawing.Color and can be
 * built from hue, saturation and lightness; the H, S and L properties read those values back
 * through Color.
 */
using System;
using System.Drawing;

namespace SelteRio.Utilities.ColorUtilities
{
    public class ColorRGB
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        /// <summary>
        /// The parameterless constructor produces opaque white.
        /// </summary>
        public ColorRGB()
        {
            R = 255;
            G = 255;
            B = 255;
            A = 255;
        }

        public ColorRGB(Color value)
        {
            this.R = value.R;
            this.G = value.G;
            this.B = value.B;
            this.A = value.A;
        }

        /// <summary>
        /// The conversion is implicit in this direction, so a ColorRGB can be passed wherever a
        /// Color is expected; the reverse direction needs a cast.
        /// </summary>
        public static implicit operator Color(ColorRGB rgb)
        {
            return Color.FromArgb(rgb.A, rgb.R, rgb.G, rgb.B);
        }

        public static explicit operator ColorRGB(Color c)
        {
            return new ColorRGB(c);
        }

        public static ColorRGB FromHSL(double H, double S, double L)
        {
            return FromHSLA(H, S, L, 1.0);
        }

        /// <summary>
        /// Expects H, S, L and A between 0 and 1. A above 1 is clamped, but Convert.ToByte throws
        /// OverflowException for any scaled channel outside 0 to 255, such as a negative A.
        /// Example: H 0, S 1, L 0.5 give q 1 and max 0, sextant 0 and fract 0, so r is 1 and g and
        /// b are 0, which is 255,0,0.
        /// </summary>
        public static ColorRGB FromHSLA(double H, double S, double L, double A)
        {
            if (A > 1.0f) A = 1.0f;
            double q;
            double r = L;
            double g = L;
            double b = L;
            if (L <= 0.5d)
                q = L * (1.0d + S);
            else
                q = L + S - (L * S);

            // With inputs in range, q is 0 only when L is 0; every channel then stays at L, giving
            // black.
            if (q > 0)
            {
                double max = L + L - q;
                // With S of 0, q and max both equal L, so sv is 0 and all three channels equal L,
                // giving a grey.
                double sv = (q - max) / q;
                // Scaling the hue by six picks one of six 60-degree sextants; H of 1.0 is the
                // same hue as 0.
                H = H % 1.0 * 6.0;
                int sextant = (int)H;
                double fract = H - sextant;
                // fract is the position within the sextant. mid1 rises from max to q across the
                // sextant and mid2 falls from q to max, and these supply the channel that ramps.
                double vSLf = q * sv * fract;
                double mid1 = max + vSLf;
                double mid2 = q - vSLf;
                switch (sextant)
                {
                    case 0:
                        r = q;
                        g = mid1;
                        b = max;
                        break;
                    case 1:
                        r = mid2;
                        g = q;
                        b = max;
                        break;
                    case 2:
                        r = max;
                        g = q;
                        b = mid1;
                        break;
                    case 3:
                        r = max;
                        g = mid2;
                        b = q;
                        break;
                    case 4:
                        r = mid1;
                        g = max;
                        b = q;
                        break;
                    case 5:
                        r = q;
                        g = max;
                        b = mid2;
                        break;
                }
            }
            // Convert.ToByte rounds to the nearest integer, with ties going to even.
            return new ColorRGB
            {
                R = Convert.ToByte(r * 255.0f),
                G = Convert.ToByte(g * 255.0f),
                B = Convert.ToByte(b * 255.0f),
                A = Convert.ToByte(A * 255.0f)
            };
        }

        public float H
        {
            // GetHue returns degrees from 0 to 360, so dividing by 360 gives the 0 to 1 scale that
            // FromHSL takes; S and L read saturation and brightness from Color the same way.
            get { return ((Color)this).GetHue() / 360.0F; }
        }

        public float S
        {
            get { return ((Color)this).GetSaturation(); }
        }

        public float L
        {
            get { return ((Color)this).GetBrightness(); }
        }
    }
}
