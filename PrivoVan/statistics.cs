using System;
using System.Collections.Generic;

namespace PrivoVan
{
    /// <summary>
    /// Mean, spread and extremes of a set of samples, given at once or added one by one.
    /// </summary>
    public class statistics
    {
        private List<double> values = new List<double>();

        public statistics()
        {
        }

        public statistics(double[] data)
        {
            values.AddRange(data);
        }

        public void newValue(double value)
        {
            values.Add(value);
        }

        public double mean()
        {
            double sum = 0;
            foreach (double v in values)
                sum += v;
            return sum / values.Count;
        }

        /// <summary>Root mean square of the samples themselves (about zero).</summary>
        public double rms()
        {
            double sum = 0;
            foreach (double v in values)
                sum += v * v;
            return Math.Sqrt(sum / values.Count);
        }

        /// <summary>Sample standard deviation (about the mean, n - 1).</summary>
        public double stdDeviation()
        {
            double m = mean();
            double sum = 0;
            foreach (double v in values)
                sum += (v - m) * (v - m);
            return Math.Sqrt(sum / (values.Count - 1));
        }

        public double standardDeviation()
        {
            return stdDeviation();
        }

        public double stddev()
        {
            return stdDeviation();
        }

        public double max()
        {
            double result = double.MinValue;
            foreach (double v in values)
                result = Math.Max(result, v);
            return result;
        }

        public double min()
        {
            double result = double.MaxValue;
            foreach (double v in values)
                result = Math.Min(result, v);
            return result;
        }
    }
}
