/*
 * Declares a node that creates child progress tools, sized by an integer or by enum steps, and
 * nested containers; every overload with a scale parameter defaults it to ProgressScales.One, and
 * Finish closes the node.
 */
namespace GalreTia.Instrumentation
{
    public interface IProgressToolContainer
    {
        void Finish();
        IProgressTool AddProgressTool(int size, double scale = ProgressScales.One);

        IProgressTool<TEnum> AddProgressTool<TEnum>(double scale = ProgressScales.One, params TEnum[] selectedSteps) where TEnum : System.Enum;
        IProgressTool<TEnum> AddProgressTool<TEnum>(double scale = ProgressScales.One) where TEnum : System.Enum;
        IProgressTool<TEnum> AddProgressTool<TEnum>(params TEnum[] selectedSteps) where TEnum : System.Enum;

        IProgressToolContainer AddProgressToolContainer(int size, double scale = ProgressScales.One);
    }
}
