using System;

namespace SilverXControls.Easing
{
    /// <summary>
    /// Starts fast and slows down exponentially towards the end; a larger Exponent makes the start
    /// steeper.
    /// </summary>
    public class ExponentialEase : IEasingFunction
    {
        public double Exponent { get; set; }

        public double Ease(double normalizedTime)
        {
            if (Exponent == 0)
            {
                return normalizedTime;
            }
            return 1 - (Math.Exp(Exponent * (1 - normalizedTime)) - 1) / (Math.Exp(Exponent) - 1);
        }
    }

    /// <summary>
    /// Falls onto the end value like a ball and bounces back Bounces times; each bounce is lower
    /// than the last by the factor 1 / (1 + Reduction).
    /// </summary>
    public class BounceEase : IEasingFunction
    {
        public int Bounces { get; set; }

        public double Reduction { get; set; }

        public double Ease(double normalizedTime)
        {
            // Time is counted in units of the first fall; a bounce of height h lasts 2 * sqrt(h).
            double factor = 1 / (1 + Reduction);
            double totalUnits = 1;
            for (int i = 1; i <= Bounces; i++)
            {
                totalUnits += 2 * Math.Sqrt(Math.Pow(factor, i));
            }
            double units = normalizedTime * totalUnits;
            if (units <= 1)
            {
                return units * units;
            }
            double bounceStart = 1;
            for (int i = 1; i <= Bounces; i++)
            {
                double height = Math.Pow(factor, i);
                double halfLength = Math.Sqrt(height);
                if (units <= bounceStart + 2 * halfLength || i == Bounces)
                {
                    double fromPeak = units - bounceStart - halfLength;
                    return 1 - Math.Max(0, height - fromPeak * fromPeak);
                }
                bounceStart += 2 * halfLength;
            }
            return 1;
        }
    }
}
