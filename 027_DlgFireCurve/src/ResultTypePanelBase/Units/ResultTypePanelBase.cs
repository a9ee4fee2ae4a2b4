/*
 * Registers three component classes with the VCL under the "Diamonds Components" palette page, so
 * the design environment can offer them.
 */
namespace ResultTypePanelBase.Units
{
    using Borland.Vcl;
    using Borland.Vcl.Units;

    public sealed class ResultTypePanelBase
    {
        /// <summary>
        /// Each class is passed through its metaclass singleton in its own call, with all three
        /// using the same page name.
        /// </summary>
        public static void Register()
        {
            Classes.RegisterComponents("Diamonds Components", new TComponentClass[] { TMarkedSpeedButton.MarkedSpeedButtonMetaClass.Instance });
            Classes.RegisterComponents("Diamonds Components", new TComponentClass[] { TResultTypeButton.ResultTypeButtonMetaClass.Instance });
            Classes.RegisterComponents("Diamonds Components", new TComponentClass[] { TResultTypePanelBase.ResultTypePanelBaseMetaClass.Instance });
        }
    }
}
