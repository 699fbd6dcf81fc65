using System;

namespace PrivoVan
{
    /// <summary>
    /// Curve fitting for spectra and calibrations: least-squares polynomials, and a simplex search
    /// that minimises a caller's error function.
    /// </summary>
    public static class Fit
    {
        /// <summary>Returns the error of coeff against the points (x, y); lower is better.</summary>
        public delegate float FitError(float[] x, float[] y, float[] coeff);

        /// <summary>Quadratic a + b x + c x².</summary>
        public static float FunctionQuadratic(float x, float a, float b, float c)
        {
            return a + b * x + c * x * x;
        }

        /// <summary>Gaussian peak of the given amplitude and centre; width is the half width at half height.</summary>
        public static float FunctionGaussian(float x, float amplitude, float center, float width)
        {
            float d = (x - center) / width;
            return amplitude * (float)Math.Exp(-Math.Log(2) * d * d);
        }

        /// <summary>
        /// Least-squares fit of a polynomial with nCoeffs coefficients (constant term first) to
        /// the first count points. Returns false when the points cannot fix the coefficients.
        /// </summary>
        public static bool ComputePolynomialCoeff(float[] x, float[] y, int count, float[] coeffs, int nCoeffs)
        {
            if (count < nCoeffs)
                return false;
            // Normal equations: sum(x^(i+j)) c_j = sum(x^i y).
            double[,] a = new double[nCoeffs, nCoeffs + 1];
            for (int n = 0; n < count; n++)
            {
                for (int i = 0; i < nCoeffs; i++)
                {
                    for (int j = 0; j < nCoeffs; j++)
                        a[i, j] += Math.Pow(x[n], i + j);
                    a[i, nCoeffs] += Math.Pow(x[n], i) * y[n];
                }
            }
            for (int col = 0; col < nCoeffs; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < nCoeffs; row++)
                    if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col]))
                        pivot = row;
                if (Math.Abs(a[pivot, col]) < 1e-12)
                    return false;
                for (int k = 0; k <= nCoeffs; k++)
                {
                    double t = a[col, k]; a[col, k] = a[pivot, k]; a[pivot, k] = t;
                }
                for (int row = 0; row < nCoeffs; row++)
                {
                    if (row == col)
                        continue;
                    double f = a[row, col] / a[col, col];
                    for (int k = col; k <= nCoeffs; k++)
                        a[row, k] -= f * a[col, k];
                }
            }
            for (int i = 0; i < nCoeffs; i++)
                coeffs[i] = (float)(a[i, nCoeffs] / a[i, i]);
            return true;
        }

        /// <summary>
        /// Adjusts coeff, starting from the values it holds, to minimise fn over (x, y) with a
        /// Nelder-Mead simplex; passes sets how long it searches.
        /// </summary>
        public static void ComputeFit(int passes, float[] x, float[] y, float[] coeff, FitError fn)
        {
            int n = coeff.Length;
            float[][] simplex = new float[n + 1][];
            float[] error = new float[n + 1];
            for (int i = 0; i <= n; i++)
            {
                simplex[i] = (float[])coeff.Clone();
                if (i > 0)
                    simplex[i][i - 1] += simplex[i][i - 1] != 0 ? 0.1f * simplex[i][i - 1] : 0.01f;
                error[i] = fn(x, y, simplex[i]);
            }
            for (int iteration = 0; iteration < passes * 100 * n; iteration++)
            {
                Array.Sort(error, simplex);
                float[] centroid = new float[n];
                for (int i = 0; i < n; i++)
                    for (int k = 0; k < n; k++)
                        centroid[k] += simplex[i][k] / n;
                float[] reflected = Step(centroid, simplex[n], -1f);
                float reflectedError = fn(x, y, reflected);
                if (reflectedError < error[0])
                {
                    float[] expanded = Step(centroid, simplex[n], -2f);
                    float expandedError = fn(x, y, expanded);
                    if (expandedError < reflectedError) { simplex[n] = expanded; error[n] = expandedError; }
                    else { simplex[n] = reflected; error[n] = reflectedError; }
                }
                else if (reflectedError < error[n - 1])
                {
                    simplex[n] = reflected; error[n] = reflectedError;
                }
                else
                {
                    float[] contracted = Step(centroid, simplex[n], 0.5f);
                    float contractedError = fn(x, y, contracted);
                    if (contractedError < error[n])
                    {
                        simplex[n] = contracted; error[n] = contractedError;
                    }
                    else
                    {
                        for (int i = 1; i <= n; i++)
                        {
                            simplex[i] = Step(simplex[0], simplex[i], 0.5f);
                            error[i] = fn(x, y, simplex[i]);
                        }
                    }
                }
            }
            Array.Sort(error, simplex);
            Array.Copy(simplex[0], coeff, n);
        }

        // centroid + t * (point - centroid)
        private static float[] Step(float[] centroid, float[] point, float t)
        {
            float[] result = new float[centroid.Length];
            for (int k = 0; k < result.Length; k++)
                result[k] = centroid[k] + t * (point[k] - centroid[k]);
            return result;
        }
    }
}
