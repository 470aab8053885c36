/*
 * Keeps a fraction reduced by its greatest common divisor and renders it as text or as a double
 * rounded to two places.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace PhotoMatch.EXIF
{
    class Rational
    {
        private int n;  //numerator
        private int d;  //denominat

        public Rational(int n, int d)
        {
            this.n = n;
            this.d = d;
            simplify(ref this.n, ref this.d);
        }
        public Rational(uint n, uint d)
        {
            // Convert.ToInt32 throws OverflowException for values above int.MaxValue.
            this.n = Convert.ToInt32(n);
            this.d = Convert.ToInt32(d);
            simplify(ref this.n, ref this.d);
        }
        public Rational()
        {
            this.n = this.d = 0;
        }

        public string ToString(string sp)
        {
            //plus number sign
            if (null == sp) sp = "/";
            return this.n.ToString() + sp + this.d.ToString();
        }

        public Double ToDouble()
        {
            // A zero denominator, as from the parameterless constructor, returns 0 instead of
            // dividing.
            if (0 == this.d) return 0;
            return Math.Round(Convert.ToDouble(this.n) / Convert.ToDouble(this.d), 2);
        }


        /// <summary>
        /// Divides both parts by their greatest common divisor, so 6/8 becomes 3/4; a zero part
        /// leaves both unchanged.
        /// </summary>
        private void simplify(ref int a, ref int b)
        {
            if (0 == a || 0 == b) return;
            int c = euclid(a, b);
            a = a / c;
            b = b / c;
        }
        /// <summary>
        /// Euclid by recursion: euclid(6,8) steps through (8,6), (6,2), (2,0) and returns 2.
        /// </summary>
        private int euclid(int a, int b)
        {
            if (0 == b) return a;
            return euclid(b, a % b);
        }
    }
}
