/*
 * Adapts the integer progress tool to an enum, using each member's numeric value as the position
 * and the last member in value order as the maximum.
 */
using System;
using System.Linq;

namespace GalreTia.Instrumentation
{
    public class ProgressTool<TEnum> : ProgressTool, IProgressTool<TEnum> where TEnum : Enum
    {
        public static int CalculateMaximum()
        {
            // The casts require the enum's underlying type to be int.
            return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Select(x => (int)(object)x).Last();
        }

        public ProgressTool(ILogger logger)
            : base(CalculateMaximum(), logger)
        {
           
        }

        public void Update(TEnum newValue) => base.Update((int)(object)newValue);
        public void Update(TEnum newValue, ResourceInfo newLabel) => base.Update((int)(object)newValue, newLabel);
    }
}
