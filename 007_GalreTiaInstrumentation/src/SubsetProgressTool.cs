/*
 * Tracks progress through a chosen ordered subset of enum members. Each member maps to its
 * one-based position, so the maximum equals the subset length.
 */
using System;

namespace GalreTia.Instrumentation
{
    public class SubsetProgressTool<TEnum> : ProgressTool, IProgressTool<TEnum> where TEnum : Enum
    {
        private readonly TEnum[] _subset;

        public SubsetProgressTool(TEnum[] subset, ILogger logger)
            : base(subset.Length, logger)
        {
            _subset = subset;
        }

        public void Update(TEnum newValue)
        {
            int? intValue = ConvertEnum(newValue);
            if (intValue != null)
            {
                base.Update(intValue.Value);
                return;
            }

            Logger?.Warn(newValue + " is not part of the valid subset");
        }

        public void Update(TEnum newValue, ResourceInfo newLabel)
        {
            int? intValue = ConvertEnum(newValue);
            if (intValue != null)
            {
                base.Update(intValue.Value, newLabel);
                return;
            }
            else
            {
                Logger?.Warn(newValue + " is not part of the valid subset");
            }

            // Reached only when the value is not in the subset, so only the label overload of the
            // base tool is called.
            base.Update(newLabel);
        }

        private int? ConvertEnum(TEnum newValue)
        {
            for (int x = 0; x < _subset.Length; x++)
            {
                if (_subset[x].Equals(newValue))
                {
                    // Positions are one-based, so the first subset member counts as one step done;
                    // with a subset of three members, the last one maps to 3, the maximum.
                    return x + 1;
                }
            }

            return null;
        }
    }
}
