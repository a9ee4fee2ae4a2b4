/*
 * Read-only pair of a percentage and a ResourceInfo label, set once in the constructor and exposed
 * through get-only properties.
 */
namespace GalreTia.Instrumentation
{
    public class ProgressState
    {
        public ProgressState(double percentage, ResourceInfo label)
        {
            this.Percentage = percentage;
            this.Label = label;
        }

        public double Percentage { get; }

        public ResourceInfo Label { get; }
    }
}
