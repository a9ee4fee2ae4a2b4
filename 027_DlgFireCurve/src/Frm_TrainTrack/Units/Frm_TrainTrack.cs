/*
 * Hosts the train track frame unit. The static constructor calls Initialize, and that method's
 * body is empty, so first use of the class does nothing else.
 */
using System.Windows.Forms;
using ElnoLia;
using ElnoLia.DataObjects;
using GalreTia.Math;
using Borland.Vcl;
using static Galretia.Units.GeneralTools;
using static Diamonds.Units.CustomArrays;
using static Diamonds.Units.EnumeratedLists;
using static Diamonds.Units.MainInterface;
using static Language.Units.Language;

namespace Frm_TrainTrack.Units
{
    public sealed class Frm_TrainTrack
    {

        static Frm_TrainTrack()
        {
            Initialize();
        }

        public static void Initialize()
        {
        }

        static class TypeReferences
        {

            static TTrainTrackFrame TTrainTrackFrame;

        }

    }
}
