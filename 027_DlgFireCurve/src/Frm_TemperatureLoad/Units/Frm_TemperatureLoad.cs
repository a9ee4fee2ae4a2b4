/*
 * Hosts the temperature load frame unit. The static constructor calls Initialize, whose body is
 * empty, so loading the class sets up no state.
 */
using System;
using System.Windows.Forms;
using static Galretia.Units.DefinitionType;
using static GalreTia.Units.PlateSection;
using ElnoLia.DataObjects;
using Borland.Vcl;
using prec = System.Double;
using static Galretia.Units.Section;
using static Galretia.Units.SectionTools;
using static GalreTia.Units.ArithmeticString;
using static Diamonds.Units.BSpline;
using static Diamonds.Units.CustomArrays;
using static Diamonds.Units.FireResults;
using static Diamonds.Units.GraphicTools;
using static Diamonds.Units.MainInterface;
using static Diamonds.Units.TypeDefinition;
using static GalreTia.Units.BasicUnits;

namespace Frm_TemperatureLoad.Units
{
    public sealed class Frm_TemperatureLoad
    {

        static Frm_TemperatureLoad()
        {
            // Because the call sits in the static constructor, it runs once before the class is
            // first used.
            Initialize();
        }

        public static void Initialize()
        {
        }

        static class TypeReferences
        {

            static ETextPosition ETextPosition;
            static TCopyTemperatureLoadClick TCopyTemperatureLoadClick;
            static TTemperatureLoadFrame TTemperatureLoadFrame;

        }

    }
}
