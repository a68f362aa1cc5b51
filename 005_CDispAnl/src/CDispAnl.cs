/*
 * Performs an analysis of variance on factor data. Callers set the significance level, factor
 * count, level counts, replicate counts and observations through the properties, call Run, and
 * then read sums of squares, degrees of freedom, F ratios and test flags back as copies. Run
 * delegates to mvaran, which computes cell means, cell variances and the grand mean. F tests are
 * produced only for one or two factors, by calling eva1, eva2, sumosh, sum1 and sum2 in an order
 * where each step reads arrays filled by earlier ones. Critical values come from fdist, which
 * bisects on the cumulative F probability from PROB, and every array is used from index 1, never
 * index 0.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace CDispAnl
{
    public class CDispAnl
    {
        /// <summary>
        /// Passed to fdist as the upper-tail probability for every critical value.
        /// </summary>
        private double alf;                 // significance level
        private int mm;                     // number of classifiers
        /// <summary>
        /// Indexed by factor from 1 to NFactors, so it must hold at least NFactors + 1 entries.
        /// </summary>
        private int[] p;                    // number of levels in each factor
        /// <summary>
        /// Indexed [factor, level]. Cell means divide by this count, so a zero count makes 0.0/0
        /// and leaves NaN in that cell.
        /// </summary>
        private int[,] nn;                  // number of observations in cell
        /// <summary>
        /// Indexed [factor, level of that factor, combination number among the other factors'
        /// levels, replicate]. The same observations are laid out once per factor view, and the
        /// grand mean and error sum read only the factor-1 view.
        /// </summary>
        private double[,,,] y;              // data array
        /// <summary>
        /// Holds 1 when the F ratio is below its critical value, meaning the effect is not
        /// significant at Alpha, and 0 otherwise.
        /// </summary>
        private int[] h1;                   // main effect factors significance test results
        /// <summary>
        /// Only element 1 is set, for the interaction of factors 1 and 2 when cells have
        /// replicates.
        /// </summary>
        private int[] h2;                   // two-factor interactions significance test results
        private double[] ss;                // total sum of squares of the main effects
        private int[] df;                   // free degrees of total sum of squares
        private double ssosh;               // sum of squares
        private int dfosh;                  // sum of squares free degree
        private double[] f1;                // Fisher's criterion for the main effects
        private double[] ft1;               // critical value of Fisher's criterion for the main effects
        /// <summary>
        /// Entries are written only where the first index exceeds the second, and only when
        /// NFactors is 2.
        /// </summary>
        private double[,] ss2;              // total sum of squares of interaction effects
        private double[] f2;                // Fisher's criterion for two-factor interactions
        private double[] ft2;               // critical value of Fisher's criterion for the two-factor interactions
        /// <summary>
        /// The third index counts combinations of the other factors' levels, up to the product of
        /// their level counts.
        /// </summary>
        private double[,,] xx;              // array of cell averages
        private double[,,] xxd;             // array of cell variances
        private int[,] df2;                 // free degrees of total sum of squares
        private double[,] x1;               // cell averages by level values

        // Public properties
        public double Alpha
        {
            get { return alf; }
            set { alf = value; }
        }

        public int NFactors
        {
            get { return mm; }
            set { mm = value; }
        }

        public int[] NLevelsArr
        {
            get { return p; }
            set { p = value; }
        }

        public int[,] NRepLevArr
        {
            get { return nn; }
            set { nn = value; }
        }

        /// <summary>
        /// The setter keeps the caller's array reference, so changes made to that array before the
        /// next Run are used by it.
        /// </summary>
        public double[,,,] DataArr
        {
            get { return y; }
            set { y = value; }
        }

        // Read-only pass-through properties
        public int[] F_main
        {
            // Returns a copy so callers cannot alter stored results; before the first Run the
            // field is null and the getter throws NullReferenceException.
            get { return (int[])h1.Clone(); }
        }

        public int[] F_Lev2
        {
            get { return (int[])h2.Clone(); }
        }

        public double[] Sum2Main
        {
            get { return (double[])ss.Clone(); }
        }

        public int[] FreeDegreeMain
        {
            get { return (int[])df.Clone(); }
        }

        public double Sum2Err
        {
            get { return ssosh; }
        }

        public int FreeDegreeErr
        {
            get { return dfosh; }
        }

        public double[] FValsMainArr
        {
            get { return (double[])f1.Clone(); }
        }

        public double[] FValsMainCritArr
        {
            get { return (double[])ft1.Clone(); }
        }

        public double[] FValsTwoFactArr
        {
            get { return (double[])f2.Clone(); }
        }

        public double[] FValsTwoFactCritArr
        {
            get { return (double[])ft2.Clone(); }
        }

        public double[,] Sum2TwoFactArr
        {
            get { return (double[,])ss2.Clone(); }
        }

        public double[,,] AvgCellsArr
        {
            get { return (double[,,])xx.Clone(); }
        }

        public double[,,] DispCellsArr
        {
            get { return (double[,,])xxd.Clone(); }
        }

        public int[,] FreeDegreeTwoFactArr
        {
            get { return (int[,])df2.Clone(); }
        }

        public double[,] AvgByLevFactArr
        {
            get { return (double[,])x1.Clone(); }
        }

        // Public analysis entry point
        public void Run()
        {
            // Each call reallocates the result arrays from the current inputs, so the array
            // properties reflect only the latest call.
            mvaran();
        }

        // Main analysis routine
        private void mvaran()
        {
            int i, q, c, f, s;
            double k, m;
            // n becomes the largest level count and sizes the level dimension of every per-level
            // array; level counts 3 and 4 give n = 4.
            int n = -1;
            for (i = 1; i <= mm; i = checked(i + 1))
            {
                if (p[i] > n)
                {
                    n = p[i];
                }
            }

            object[,] g = new object[checked(mm + 1), checked(n + 1)];
            int r = -1;
            for (i = 1; i <= mm; i = checked(i + 1))
            {
                q = p[i];
                for (c = 1; c <= q; c = checked(c + 1))
                {
                    if (nn[i, c] > r)
                    {
                        r = nn[i, c];
                    }
                }
            }

            // n^(NFactors−1) covers every a[i], because each a[i] is a product of NFactors−1 level
            // counts, none above n. With levels 3 and 4 the dimension is 5, while a[1] = 4 and
            // a[2] = 3.
            xx = new double[checked(mm + 1), checked(n + 1), checked((int)Math.Round(Math.Pow(n, mm - 1)) + 1)];
            x1 = new double[checked(mm + 1), checked(n + 1)];
            xxd = new double[checked(mm + 1), checked(n + 1), checked((int)Math.Round(Math.Pow(n, mm - 1)) + 1)];
            ss = new double[checked(mm + 1)];
            ss2 = new double[checked(mm + 1), checked(mm + 1)];
            f1 = new double[checked(mm + 1)];
            h2 = new int[checked(mm + 1)];
            ft1 = new double[checked(mm + 1)];
            h1 = new int[checked(mm + 1)];
            f2 = new double[checked(mm + 1)];
            df = new int[checked(mm + 1)];
            df2 = new int[checked(mm + 1), checked(mm + 1)];
            ft2 = new double[checked(mm + 1)];

            // Receives two-factor cell means from eva2, indexed [factor i, factor j, level of i,
            // level of j].
            double[,,,] l = new double[checked(mm + 1), checked(mm + 1), checked(n + 1), checked(n + 1)];
            int[] a = new int[checked(mm + 1)];
            // a[i] is the number of cells that share one level of factor i, which is the product
            // of the other factors' level counts. With levels 3 and 4, a[1] = 4 and a[2] = 3.
            for (i = 1; i <= mm; i = checked(i + 1))
            {
                a[i] = 1;
                for (s = 1; s <= mm; s = checked(s + 1))
                {
                    if (s != i)
                    {
                        a[i] = checked(a[i] * p[s]);
                    }
                }
            }

            for (i = 1; i <= mm; i = checked(i + 1))
            {
                q = p[i];
                for (c = 1; c <= q; c = checked(c + 1))
                {
                    for (f = 1; f <= a[i]; f = checked(f + 1))
                    {
                        xx[i, c, f] = 0.0;
                        for (s = 1; s <= nn[i, c]; s = checked(s + 1))
                        {
                            xx[i, c, f] = xx[i, c, f] + y[i, c, f, s];
                        }
                        xx[i, c, f] = xx[i, c, f] / nn[i, c];
                    }
                }
            }

            // Only nn[1,1] is tested; when it is 1 or less, xxd keeps the zeros it was allocated
            // with.
            if (nn[1, 1] > 1)
            {
                for (i = 1; i <= mm; i = checked(i + 1))
                {
                    q = p[i];
                    for (c = 1; c <= q; c = checked(c + 1))
                    {
                        for (f = 1; f <= a[i]; f = checked(f + 1))
                        {
                            xxd[i, c, f] = 0.0;
                            for (s = 1; s <= nn[i, c]; s = checked(s + 1))
                            {
                                xxd[i, c, f] = xxd[i, c, f] + (y[i, c, f, s] - xx[i, c, f]) * (y[i, c, f, s] - xx[i, c, f]);
                            }
                            // Sample variance, dividing by the replicate count minus one.
                            xxd[i, c, f] = xxd[i, c, f] / checked(nn[i, c] - 1);
                        }
                    }
                }
            }

            // k ends as the total observation count: replicates summed over factor 1's levels,
            // times the combinations of the other factors. With levels 3 and 4 and 2 replicates
            // per cell, j = 6 and k = 6 × 4 = 24.
            k = 1.0;
            double j = 0.0;
            for (c = 1; c <= p[1]; c = checked(c + 1))
            {
                j += nn[1, c];
            }

            for (i = 2; i <= mm; i = checked(i + 1))
            {
                k *= p[i];
            }
            k *= j;

            // m is the grand mean, taken from the factor-1 view of the data.
            m = 0.0;
            for (c = 1; c <= p[1]; c = checked(c + 1))
            {
                for (f = 1; f <= a[1]; f = checked(f + 1))
                {
                    for (s = 1; s <= nn[1, c]; s = checked(s + 1))
                    {
                        m += y[1, c, f, s];
                    }
                }
            }
            m /= k;

            // No case runs for any other factor count, so the freshly allocated F, critical-value
            // and flag arrays stay zero.
            switch (mm)
            {
                case 1:
                    eva1(ref mm, ref p, ref a, ref x1, ref xx, ref df);
                    sumosh(ref mm, ref p, ref a, ref nn, ref y, ref xx, ref ssosh, ref dfosh);
                    sum1(ref mm, ref p, ref nn, ref x1, ref m, ref ss);
                    // Ratio of mean squares, (ss/df)/(ssosh/dfosh), rearranged into a single
                    // division.
                    f1[1] = dfosh * ss[1] / (df[1] * ssosh);
                    // fdist returns the F value whose upper-tail probability is Alpha.
                    ft1[1] = fdist(ref alf, ref df[1], ref dfosh);
                    if (f1[1] < ft1[1])
                    {
                        h1[1] = 1;
                    }
                    else
                    {
                        h1[1] = 0;
                    }
                    break;
                case 2:
                    eva1(ref mm, ref p, ref a, ref x1, ref xx, ref df);
                    eva2(ref mm, ref p, ref a, ref xx, ref l, ref df2);
                    sumosh(ref mm, ref p, ref a, ref nn, ref y, ref xx, ref ssosh, ref dfosh);
                    sum1(ref mm, ref p, ref nn, ref x1, ref m, ref ss);
                    sum2(ref mm, ref nn, ref p, ref l, ref x1, ref m, ref ss2);
                    // With more than one observation per cell, the within-cell error is the
                    // denominator and the interaction is tested as well.
                    if (nn[1, 1] != 1)
                    {
                        for (i = 1; i <= mm; i = checked(i + 1))
                        {
                            f1[i] = dfosh * ss[i] / (df[i] * ssosh);
                            ft1[i] = fdist(ref alf, ref df[i], ref dfosh);
                            if (f1[i] < ft1[i])
                            {
                                h1[i] = 1;
                            }
                            else
                            {
                                h1[i] = 0;
                            }
                        }
                        f2[1] = dfosh * ss2[2, 1] / (df2[2, 1] * ssosh);
                        ft2[1] = fdist(ref alf, ref df2[2, 1], ref dfosh);
                        if (f2[1] < ft2[1])
                        {
                            h2[1] = 1;
                        }
                        else
                        {
                            h2[1] = 0;
                        }
                    }
                    else
                    {
                        // When every cell has one observation, sumosh gives zero error degrees of
                        // freedom (levels 3 and 4: 12 − 12 = 0). The interaction sum of squares
                        // and its degrees of freedom then take the error term's place, and no
                        // interaction test is made.
                        for (i = 1; i <= mm; i = checked(i + 1))
                        {
                            f1[i] = df2[2, 1] * ss[i] / (df[i] * ss2[2, 1]);
                            ft1[i] = fdist(ref alf, ref df[i], ref df2[2, 1]);
                            if (f1[i] < ft1[i])
                            {
                                h1[i] = 1;
                            }
                            else
                            {
                                h1[i] = 0;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets each main-effect degrees of freedom to its level count minus 1. It fills x1 with
        /// each level's mean by averaging the g[i] cell means at that level, where g is the a array
        /// from mvaran.
        /// </summary>
        private void eva1(ref int mm, ref int[] p, ref int[] g, ref double[,] x1, ref double[,,] xx, ref int[] df)
        {
            for (int i = 1; i <= mm; i = checked(i + 1))
            {
                df[i] = checked(p[i] - 1);
                for (int j = 1; j <= p[i]; j = checked(j + 1))
                {
                    x1[i, j] = 0.0;
                    for (int k = 1; k <= g[i]; k = checked(k + 1))
                    {
                        x1[i, j] = x1[i, j] + xx[i, j, k];
                    }
                    x1[i, j] = x1[i, j] / g[i];
                }
            }
        }

        /// <summary>
        /// For each pair with j &lt; i, copies xx[i,k,l] into x2[i,j,k,l], reading the other-factor
        /// index l as a level of factor j. That matches when there are two factors, since a[i] then
        /// equals p[j]. Degrees of freedom are (p[i]−1)(p[j]−1), so levels 3 and 4 give 2 × 3 = 6.
        /// </summary>
        private void eva2(ref int mm, ref int[] p, ref int[] g, ref double[,,] xx, ref double[,,,] x2, ref int[,] df2)
        {
            for (int i = 1; i <= mm; i = checked(i + 1))
            {
                for (int j = 1; j <= i; j = checked(j + 1))
                {
                    if (i != j)
                    {
                        for (int k = 1; k <= p[i]; k = checked(k + 1))
                        {
                            for (int l = 1; l <= p[j]; l = checked(l + 1))
                            {
                                x2[i, j, k, l] = xx[i, k, l];
                            }
                        }
                        df2[i, j] = checked((p[i] - 1) * (p[j] - 1));
                    }
                }
            }
        }

        /// <summary>
        /// Error sum of squares: squared deviation of every observation from its cell mean, taken
        /// over the factor-1 view.
        /// </summary>
        private void sumosh(ref int mm, ref int[] p, ref int[] g, ref int[,] nn, ref double[,,,] y, ref double[,,] xx, ref double ssosh, ref int dfosh)
        {
            ssosh = 0.0;
            for (int i = 1; i <= p[1]; i = checked(i + 1))
            {
                for (int j = 1; j <= g[1]; j = checked(j + 1))
                {
                    for (int k = 1; k <= nn[1, i]; k = checked(k + 1))
                    {
                        ssosh = ssosh + (y[1, i, j, k] - xx[1, i, j]) * (y[1, i, j, k] - xx[1, i, j]);
                    }
                }
            }

            // Degrees of freedom are total observations minus the number of cells; levels 3 and 4
            // with 2 replicates give 24 − 12 = 12.
            int l = 1;
            for (int i = 1; i <= mm; i = checked(i + 1))
            {
                l = checked(l * p[i]);
            }

            int a = 0;
            int n = 1;
            for (int i = 1; i <= p[1]; i = checked(i + 1))
            {
                a = checked(a + nn[1, i]);
            }
            for (int i = 2; i <= mm; i = checked(i + 1))
            {
                n = checked(n * p[i]);
            }
            a = checked(a * n);
            dfosh = checked(a - l);
        }

        /// <summary>
        /// For each factor, sums each level mean's squared deviation from the grand mean. Each term
        /// is weighted by that level's replicate count times k, the number of combinations of the
        /// other factors, which together give the observations per level. Levels 3 and 4 with 2
        /// replicates weigh factor 1's levels by 2 × 4 = 8.
        /// </summary>
        private void sum1(ref int mm, ref int[] p, ref int[,] nn, ref double[,] x1, ref double xsr, ref double[] s)
        {
            for (int i = 1; i <= mm; i = checked(i + 1))
            {
                int k = 1;
                for (int j = 1; j <= mm; j = checked(j + 1))
                {
                    if (j != i)
                    {
                        k = checked(k * p[j]);
                    }
                }
                s[i] = 0.0;
                for (int j = 1; j <= p[i]; j = checked(j + 1))
                {
                    s[i] = s[i] + nn[i, j] * (x1[i, j] - xsr) * (x1[i, j] - xsr);
                }
                s[i] = s[i] * k;
            }
        }

        /// <summary>
        /// Interaction sum of squares: the squared residual of each two-factor cell mean after
        /// removing both level effects, x2 − x1[i] − x1[j] + grand mean. It is multiplied by
        /// nn[1,1] as the per-cell replicate count and by k, which is 1 when there are two factors.
        /// </summary>
        private void sum2(ref int mm, ref int[,] nn, ref int[] p, ref double[,,,] x2, ref double[,] x1, ref double xsr, ref double[,] s2)
        {
            for (int i = 1; i <= mm; i = checked(i + 1))
            {
                for (int j = 1; j <= i; j = checked(j + 1))
                {
                    if (i != j)
                    {
                        int k = 1;
                        for (int l = 1; l <= mm; l = checked(l + 1))
                        {
                            if (l != i && l != j)
                            {
                                k = checked(k * p[l]);
                            }
                        }
                        s2[i, j] = 0.0;
                        for (int l = 1; l <= p[i]; l = checked(l + 1))
                        {
                            for (int m = 1; m <= p[j]; m = checked(m + 1))
                            {
                                s2[i, j] = s2[i, j] + (x2[i, j, l, m] - x1[i, l] - x1[j, m] + xsr) * (x2[i, j, l, m] - x1[i, l] - x1[j, m] + xsr);
                            }
                        }
                        s2[i, j] = s2[i, j] * nn[1, 1] * k;
                    }
                }
            }
        }

        // Cumulative probability of the F distribution
        public double PROB(ref int LM, ref int LN, ref double X)
        {
            // Caps the degrees of freedom at 300 and 5000 through mn and returns −1 when either is
            // below 1. Otherwise it sums a finite series whose starting terms depend on whether
            // each degree is odd or even, then clamps the result into [0,1].
            int a, b, i, j, k, l;
            double c, d, e, f, m, n, o;
            int p = 300;
            int q = 5000;
            k = mn(ref LM, ref p);
            l = mn(ref LN, ref q);
            if (mn(ref k, ref l) < 1)
            {
                n = -1.0;
            }
            else
            {
                // a and b are 1 for an odd degree and 2 for an even one: k = 5 gives 2·2 − 5 + 2 =
                // 1, while k = 4 gives 2·2 − 4 + 2 = 2.
                a = checked(2 * (k / 2) - k + 2);
                b = checked(2 * (l / 2) - l + 2);
                // e scales X by the ratio of the degrees, and f = 1/(1+e) lies in (0,1] for
                // nonnegative X.
                e = (X * k) / l;
                f = 1.0 / (1.0 + e);
                if (a == 1)
                {
                    if (b == 1)
                    {
                        d = Math.Sqrt(e);
                        m = 0.3183098862;
                        c = m * f / d;
                        d = 2.0 * m * Math.Atan(d);
                    }
                    else
                    {
                        d = Math.Sqrt(e * f);
                        c = d * f / (2.0 * e);
                    }
                }
                else if (b == 1)
                {
                    d = Math.Sqrt(f);
                    c = f * d / 2.0;
                    d = 1.0 - d;
                }
                else
                {
                    c = f * f;
                    d = e * f;
                }

                m = 2.0 * e / f;
                if (a == 1)
                {
                    // Adds one term per pass for the second degree, stepping j by 2 up to l and
                    // building each c from the previous one.
                    for (j = checked(b + 2); j <= l; j = checked(j + 2))
                    {
                        c = (1.0 + (double)a / checked(j - 2)) * c * f;
                        d = d + c * m / checked(j - 1);
                    }
                }
                else
                {
                    o = Math.Pow(f, checked(l - 1) / 2);
                    c = c * o * l / b;
                    d = d * o + e * f * (o - 1.0) / (f - 1.0);
                }

                m = e * f;
                f = 2.0 / f;
                b = checked(l - 2);
                // Adds the terms for the first degree, also in steps of 2, subtracting each from
                // d.
                for (j = checked(a + 2); j <= k; j = checked(j + 2))
                {
                    i = checked(j + b);
                    c = m * c * i / checked(j - 2);
                    d = d - f * c / i;
                }
                // mns caps d at 1 and mxs then lifts it to at least 0, so rounding cannot push the
                // result outside a probability.
                double lower = 0.0;
                double upper = 1.0;
                double bounded = mns(ref upper, ref d);
                n = mxs(ref lower, ref bounded);
            }

            return n;
        }

        /// <summary>
        /// Returns the smaller of two ints; the ref arguments are only read.
        /// </summary>
        private int mn(ref int x1, ref int x2)
        {
            int n;
            if (x1 >= x2)
            {
                n = x2;
            }
            else
            {
                n = x1;
            }
            return n;
        }

        /// <summary>
        /// Double version of mn: returns the smaller value without changing either argument.
        /// </summary>
        private double mns(ref double x1, ref double x2)
        {
            double n;
            if (x1 >= x2)
            {
                n = x2;
            }
            else
            {
                n = x1;
            }
            return n;
        }

        /// <summary>
        /// Returns the larger of two ints; the ref arguments are only read.
        /// </summary>
        private int mx(ref int x1, ref int x2)
        {
            int n;
            if (x1 >= x2)
            {
                n = x1;
            }
            else
            {
                n = x2;
            }
            return n;
        }

        /// <summary>
        /// Double version of mx: returns the larger value without changing either argument.
        /// </summary>
        private double mxs(ref double x1, ref double x2)
        {
            double n;
            if (x1 >= x2)
            {
                n = x1;
            }
            else
            {
                n = x2;
            }
            return n;
        }

        /// <summary>
        /// Bisects on [0.1, 25000] for the point where the upper tail 1 − PROB equals alf. It stops
        /// when that tail is within 0.00001 of alf, not when the interval becomes narrow.
        /// </summary>
        private double fdisnc(ref double alf, ref int nf1, ref int nf2)
        {
            double a, d, c, f = 0.0;
            double x = 0.1;
            c = 25000.0;
            a = 0.00001;
            // A root is bracketed only if tail minus alf changes sign between the two endpoints;
            // otherwise a message box is shown and 0 is returned.
            if ((1.0 - PROB(ref nf1, ref nf2, ref x) - alf) * (1.0 - PROB(ref nf1, ref nf2, ref c) - alf) < 0.0)
            {
                // d starts at 0, so the loop runs at least once unless alf is itself within
                // 0.00001 of 0, in which case f stays 0.
                d = 0.0;
                while (Math.Abs(d - alf) >= a)
                {
                    f = (c + x) / 2.0;
                    d = 1.0 - PROB(ref nf1, ref nf2, ref f);
                    // A sign change between the midpoint and the left end keeps the left half;
                    // otherwise the left end moves up to the midpoint.
                    if ((d - alf) * (1.0 - PROB(ref nf1, ref nf2, ref x) - alf) < 0.0)
                    {
                        c = f;
                    }
                    else
                    {
                        x = f;
                    }
                }
            }
            else
            {
                Interaction.MsgBox("не тот интервал", MsgBoxStyle.OkOnly, null);
            }
            return f;
        }

        /// <summary>
        /// For an even first degree above 2, averages the critical values at nf1 − 1 and nf1 + 1;
        /// nf1 = 4 gives the mean of the results for 3 and 5. Any other nf1 goes straight to
        /// fdisnc.
        /// </summary>
        public double fdist(ref double alf, ref int nf1, ref int nf2)
        {
            double a, c, d;
            if (nf1 > 2 && checked(2 * (nf1 / 2) - nf1) == 0)
            {
                int n = checked(nf1 - 1);
                a = fdisnc(ref alf, ref n, ref nf2);
                n = checked(nf1 + 1);
                c = fdisnc(ref alf, ref n, ref nf2);
                d = (a + c) / 2.0;
            }
            else
            {
                d = fdisnc(ref alf, ref nf1, ref nf2);
            }
            return d;
        }
    }
}
