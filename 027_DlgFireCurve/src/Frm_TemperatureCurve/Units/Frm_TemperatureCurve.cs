/*
 * Provides helpers for the temperature curve frame: a fixed resolution constant and NodeIndex,
 * which finds a vertex in a list by its Index value.
 */
using System;
using System.Windows.Forms;
using static Galretia.Units.DefinitionType;
using ElnoLia;
using ElnoLia.DataObjects;
using GalreTia.Math;
using GalreTia.Math.Mesh.Entities;
using Borland.Vcl;
using static Diamonds.Units.BSpline;
using static Diamonds.Units.CustomArrays;
using static Diamonds.Units.FireResults;
using static Diamonds.Units.GraphicTools;
using static Diamonds.Units.MainInterface;
using static GalreTia.Units.BasicUnits;

namespace Frm_TemperatureCurve.Units
{
    public sealed class Frm_TemperatureCurve
    {

        internal static readonly int
            CRESOLUTION = 180;

        static Frm_TemperatureCurve()
        {
            Initialize();
        }

        /// <summary>
        /// Returns the position of the first entry whose Index equals value.Index, or -1 when
        /// nothing matches. For example, entries with indices {4, 7, 7} and value.Index 7 give 1.
        /// </summary>
        internal static int NodeIndex(Vertex value, params Vertex[] list)
        {
            int R = 0;
            int result = -1;
            R = 0;
            // The loop stops at the first match because result is no longer -1. A null params
            // array counts as having length 0, so it returns -1 without reading value.
            while ((R) < ((list != null ? list.Length : 0)) && (result == -1))
            {
                if ((value.Index) == (list[R].Index))
                    result = R;
                ++R;
            }
            return result;
        }

        public static void Initialize()
        {
        }

        static class TypeReferences
        {

            static TTimeChange TTimeChange;
            static TTemperatureCurveFrame TTemperatureCurveFrame;

        }

    }
}
