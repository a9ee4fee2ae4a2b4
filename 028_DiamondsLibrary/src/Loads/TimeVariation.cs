/*
 * Gives the time multiplier of a load case. Value(t) picks a shape by Function and scales it by
 * Amplitude, using Duration as the time scale and, when periodic, as the period. Assign copies
 * every setting into an existing object and gives it its own Points list, and Clone builds a fresh
 * object through Assign.
 */
using System;
using System.Collections.Generic;

namespace DiamondsLibrary.Loads
{
    /// <summary>
    /// The course in time of a load case: the load at time t is the static load times Value(t).
    /// </summary>
    [Serializable]
    public class TimeVariation : ICloneable
    {
        public FunctionType Function = FunctionType.None;
        public PeriodicityType Periodicity = PeriodicityType.Aperiodic;
        public double Amplitude = 1;
        /// <summary>Frequency of the sine [Hz].</summary>
        public double Frequency;
        /// <summary>Duration [s] of pulse, ramp, hill and decay; the period of a periodic function.</summary>
        public double Duration = 1;
        /// <summary>Time-amplitude points of a general function.</summary>
        public List<taParameter> Points = new List<taParameter>();

        public void Assign(TimeVariation tv)
        {
            Function = tv.Function;
            Periodicity = tv.Periodicity;
            Amplitude = tv.Amplitude;
            Frequency = tv.Frequency;
            Duration = tv.Duration;
            // A new list, so adding or removing points on one object leaves the other's list
            // unchanged.
            Points = new List<taParameter>(tv.Points);
        }

        public double Value(double t)
        {
            // Sine is left out because it already repeats through Frequency; Duration > 0 keeps t
            // % 0 from turning t into NaN. For example, Duration 2 and t 5 give t 1.
            if (Periodicity == PeriodicityType.Periodic && Function != FunctionType.Sinus && Duration > 0)
                t = t % Duration;
            switch (Function)
            {
                case FunctionType.Sinus:
                    return Amplitude * System.Math.Sin(2 * System.Math.PI * Frequency * t);
                case FunctionType.Pulse:
                    return t <= Duration ? Amplitude : 0;
                // For example, with Amplitude 2 and Duration 4, t 1 gives 0.5 and t 6 is capped at
                // 2.
                case FunctionType.Ramp:
                    return Amplitude * System.Math.Min(t / Duration, 1);
                case FunctionType.Hill:
                    return t <= Duration ? Amplitude * System.Math.Sin(System.Math.PI * t / Duration) : 0;
                case FunctionType.Exponential:
                    return Amplitude * System.Math.Exp(-t / Duration);
                case FunctionType.General:
                    // Interpolates linearly on the first pair of points whose later time reaches
                    // t: points (0,0),(2,4) with t 1 give 2. After the last point the value is 0;
                    // before the first, the first segment's line is extended.
                    if (Points.Count == 0 || t > Points[Points.Count - 1].t) return 0;
                    for (int i = 1; i < Points.Count; i++)
                        if (t <= Points[i].t)
                            return Points[i - 1].a + (Points[i].a - Points[i - 1].a) * (t - Points[i - 1].t) / (Points[i].t - Points[i - 1].t);
                    // Reached only with a single point and t at or before its time.
                    return Points[0].a;
                default:
                    return Amplitude;
            }
        }

        public object Clone()
        {
            TimeVariation tv = new TimeVariation();
            tv.Assign(this);
            return tv;
        }
    }
}
