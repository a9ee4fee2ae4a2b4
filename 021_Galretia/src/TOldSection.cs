using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Borland.Delphi;
using TClass = Borland.Delphi.__na21253d601aa31a4612b438b;
using Borland.Delphi.System;
using Borland.Vcl;
using GalreTia;
using GalreTia.Math;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using static Galretia.Units.SectionTools;
#if MSWINDOWS
using Borland.Vcl.Db;
using Borland.Vcl.Graphics;
using Borland.Vcl.Printers;
using GalreTia.ADOx;
using GalreTia.UBSM.Units;
using GalreTia.UBSM.Utils.Sections;
using Borland.Delphi.Classes;
using Galretia.Delphi.Xml;
#endif
namespace GalreTia {
[TUnitName("GalreTia.SectionIO")]
public partial class TOldSection : object {
static TOldSection() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionIO).TypeHandle);
}
public TOldSection(
) {
}
internal bool FReadOnly;
internal bool FDefined;
internal string FSectionName;
internal string FGroupName;
internal double[] afm;
internal int FSectionType;
internal bool FPropertyCalculated;
internal TSectionProperty[] ListSectionProperty;
internal double FUpperCover;
internal double FLowerCover;
internal double FLeftCover;
internal double FRightCover;
internal bool FRolled;
internal bool FCool;
internal bool FHotFinished;
internal string FSteelGradeName;
internal Galretia.TPolygoonInfo[] FSectionUtilityPolygonen;
internal const string OLDSECTIONNODE = "Section";
public static DNameToID NameToId;
[TMethod(4u)]
internal static void ConvertMeasurements(TOldSection.MetaClass Self, double[] measurements, Galretia.ESectionType sectionType, bool extended, ref ArrayList measurementsBegin, ref ArrayList measurementsEnd) {
measurementsBegin = new ArrayList();
measurementsEnd = new ArrayList();
ArrayList tempMeasurements = new ArrayList();
switch (sectionType) {
case Galretia.ESectionType.SolidRectangular:
measurementsBegin.Add(new KeyValuePair<string, double>("B", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("B", measurements[(int) ( 3 ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 4 ) ] )) ;
break;
case Galretia.ESectionType.T:
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("B", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tf", measurements[(int) ( 4 ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 5 ) ] )) ;
break;
case Galretia.ESectionType.SymmetricI:
tempMeasurements.Add(new KeyValuePair<string, double>("B", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tf", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) ( 5 ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 6 ) ] )) ;
break;
case Galretia.ESectionType.UnequalI:
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("atl", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("atr", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("abl", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("abr", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("btl", measurements[(int) (7  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("btr", measurements[(int) (8  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("bbl", measurements[(int) (9  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("bbr", measurements[(int) (10  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 11 ) ] )) ;
break;
case Galretia.ESectionType.L:
tempMeasurements.Add(new KeyValuePair<string, double>("B", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r1", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r2", measurements[(int) (5  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 6 ) ] )) ;
break;
case Galretia.ESectionType.SolidZ:
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("at", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("bt", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("ab", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("bb", measurements[(int) (6  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 7 ) ] )) ;
break;
case Galretia.ESectionType.Channel:
tempMeasurements.Add(new KeyValuePair<string, double>("B", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tf", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (5  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 6 ) ] )) ;
break;
case Galretia.ESectionType.RectangularHollow:
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tf", measurements[(int) (4  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 6 ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("B", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("B", measurements[(int) ( 5 ) ] )) ;
break;
case Galretia.ESectionType.SolidCircular:
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 2 ) ] )) ;
break;
case Galretia.ESectionType.CircularHollow:
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (2  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 3 ) ] )) ;
break;
case Galretia.ESectionType.TriangularHollow:
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (3  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 4 ) ] )) ;
break;
case Galretia.ESectionType.RoundedRectangularHollow:
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 7 ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("B", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("B", measurements[(int) ( 8 ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tf", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("ir", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("or", measurements[(int) ( 6 ) ] )) ;
break;
case Galretia.ESectionType.S:
tempMeasurements.Add(new KeyValuePair<string, double>("B", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Hb", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Ht", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("c", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("rw", measurements[(int) (7  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 8 ) ] )) ;
break;
case Galretia.ESectionType.Sigma:
if (extended) {
tempMeasurements.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bb", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bt", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("cb", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("ct", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("rw", measurements[(int) (7  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (7  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("scb", measurements[(int) (8  ) ] - System.Math.PI / 2));
tempMeasurements.Add(new KeyValuePair<string, double>("sct", measurements[(int) (9  ) ] - System.Math.PI / 2));
tempMeasurements.Add(new KeyValuePair<string, double>("sft", measurements[(int) (10  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sfb", 0 )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sfw", measurements[(int) (11  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Ht", measurements[(int) (12  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Hb", measurements[(int) (12  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("wd", measurements[(int) (14  ) ] - measurements[(int) (8  ) ]));
} else {
tempMeasurements.Add(new KeyValuePair<string, double>("Bt", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bb", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Ht", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sfw", System.Math.Atan(measurements[(int) (7  ) ] / measurements[(int) ( 5 ) ] )));
tempMeasurements.Add(new KeyValuePair<string, double>("ct", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("cb", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("wd", measurements[(int) (7  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (8  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("rw", measurements[(int) (9  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 11 ) ] )) ;
}
break;
case Galretia.ESectionType.AsymmetricI:
tempMeasurements.Add(new KeyValuePair<string, double>("Bb", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bt", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tfb", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tft", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("rb", measurements[(int) (7  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("rt", measurements[(int) (8  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (3  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 9 ) ] )) ;
break;
case Galretia.ESectionType.LippedZ:
if (extended) {
tempMeasurements.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bb", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bt", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("cb", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("ct", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (7  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("scb", measurements[(int) (8  ) ] - System.Math.PI / 2));
tempMeasurements.Add(new KeyValuePair<string, double>("sct", measurements[(int) (9  ) ] - System.Math.PI / 2));
tempMeasurements.Add(new KeyValuePair<string, double>("sft", measurements[(int) (10  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sfb", 0 )) ;
} else {
tempMeasurements.Add(new KeyValuePair<string, double>("Bb", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bt", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("cb", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("ct", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (7  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sct", 0 )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("scb", 0 )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sft", 0 )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sfb", 0 )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 2 ) ] )) ;
}
break;
case Galretia.ESectionType.C:
tempMeasurements.Add(new KeyValuePair<string, double>("B", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("c", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (6  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (2  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 3 ) ] )) ;
break;
case Galretia.ESectionType.SolidSymmetricQuadrilateral:
tempMeasurements.Add(new KeyValuePair<string, double>("Bb", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bt", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 3 ) ] )) ;
break;
case Galretia.ESectionType.SlopedT:
tempMeasurements.Add(new KeyValuePair<string, double>("twb", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("twt", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("B", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("H", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("tf", measurements[(int) ( 5 ) ] )) ;
break;
case Galretia.ESectionType.OctagonalHollow:
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (2  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 3 ) ] )) ;
break;
case Galretia.ESectionType.CSL1:case Galretia.ESectionType.OSL1:
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("s", measurements[(int) (3  ) ] * 2 ));
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 5 ) ] )) ;
break;
case Galretia.ESectionType.CSL2:case Galretia.ESectionType.CSL3:case Galretia.ESectionType.CSL4:case Galretia.ESectionType.CSL5:case Galretia.ESectionType.OSL2:case Galretia.ESectionType.OSL3:case Galretia.ESectionType.OSL4:case Galretia.ESectionType.OSL5:
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("s", measurements[(int) (3  ) ] * 2 ));
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("d", measurements[(int) (5  ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 7 ) ] )) ;
break;
case Galretia.ESectionType.CSL6:case Galretia.ESectionType.OSL6:
tempMeasurements.Add(new KeyValuePair<string, double>("tw", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("s", measurements[(int) (3  ) ] * 2 ));
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) ( 4 ) ] )) ;
measurementsBegin.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
measurementsEnd.Add(new KeyValuePair<string, double>("H", measurements[(int) ( 6 ) ] )) ;
break;
case Galretia.ESectionType.LippedC:
tempMeasurements.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bb", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bt", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("cb", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("ct", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (7  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("scb", measurements[(int) (8  ) ] - System.Math.PI / 2));
tempMeasurements.Add(new KeyValuePair<string, double>("sct", measurements[(int) (9  ) ] - System.Math.PI / 2));
tempMeasurements.Add(new KeyValuePair<string, double>("sft", measurements[(int) (10  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sfb", 0 )) ;
break;
case Galretia.ESectionType.DoubleLippedC:
tempMeasurements.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bb", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bt", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("cb", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("ct", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("ccb", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("cct", measurements[(int) (7  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (8  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (9  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sft", measurements[(int) (10  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sfb", 0 )) ;
break;
case Galretia.ESectionType.U:
tempMeasurements.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bb", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bt", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) ( 5 ) ] )) ;
break;
case Galretia.ESectionType.LippedSigma:
tempMeasurements.Add(new KeyValuePair<string, double>("H", measurements[(int) (1  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bb", measurements[(int) (2  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Bt", measurements[(int) (3  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("cb", measurements[(int) (4  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("ct", measurements[(int) (5  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("ccb", measurements[(int) (6  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("cct", measurements[(int) (7  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("t", measurements[(int) (8  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("rw", measurements[(int) (9  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("r", measurements[(int) (9  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sft", measurements[(int) (10  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("sfw", measurements[(int) (11  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Ht", measurements[(int) (12  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("Hb", measurements[(int) (12  ) ] )) ;
tempMeasurements.Add(new KeyValuePair<string, double>("wd", measurements[(int) (14  ) ] - measurements[(int) (8  ) ]));
tempMeasurements.Add(new KeyValuePair<string, double>("sfb", 0 )) ;
break;
}
for (int i = 0; i <= tempMeasurements.Count-1; i++) {
measurementsBegin.Add(tempMeasurements[(int) (i  ) ] ) ;
measurementsEnd.Add(tempMeasurements[(int) ( i ) ] ) ;
}
}
[TMethod(4u)]
internal static double[] GetMeasurements(TOldSection.MetaClass Self, ArrayList m, Galretia.ESectionType sectionType, bool extended) {
double[] am;
am = new double[GetOldMeasurements(Self, sectionType, extended).Count + 1];
if (sectionType == Galretia.ESectionType.Sigma && extended) {
am[(int) (1  ) ] = (double) m[(int) 0 ] ;
am[(int) (2  ) ] = (double) m[(int) 1 ] ;
am[(int) (3  ) ] = (double) m[(int) 2 ] ;
am[(int) (4  ) ] = (double) m[(int) 3 ] ;
am[(int) (5  ) ] = (double) m[(int) 4 ] ;
am[(int) (6  ) ] = (double) m[(int) 10 ] ;
am[(int) (7  ) ] = (double) m[(int) 12 ] ;
am[(int) (8  ) ] = (double) m[(int) 13 ] ;
am[(int) (9  ) ] = (double) m[(int) 14 ] ;
am[(int) (10  ) ] = (double) m[(int) 16 ] ;
am[(int) (11  ) ] = (double) m[(int) 15 ] ;
am[(int) (12  ) ] = (double) m[(int) 7 ] ;
am[(int) (13  ) ] = (double) m[(int) 8 ] ;
am[(int) (14  ) ] = (double) m[(int) 9 ] ;
} else if (sectionType == Galretia.ESectionType.LippedSigma && extended) {
am[(int) (1  ) ] = (double) m[(int) 0 ] ;
am[(int) (2  ) ] = (double) m[(int) 1 ] ;
am[(int) (3  ) ] = (double) m[(int) 2 ] ;
am[(int) (4  ) ] = (double) m[(int) 3 ] ;
am[(int) (5  ) ] = (double) m[(int) 4 ] ;
am[(int) (6  ) ] = (double) m[(int) 5 ] ;
am[(int) (7  ) ] = (double) m[(int) 6 ] ;
am[(int) (8  ) ] = (double) m[(int) 10 ] ;
am[(int) (9  ) ] = (double) m[(int) 12 ] ;
am[(int) (10  ) ] = (double) m[(int) 16 ] ;
am[(int) (11  ) ] = (double) m[(int) 15 ] ;
am[(int) (12  ) ] = (double) m[(int) 7 ] ;
am[(int) (13  ) ] = (double) m[(int) 8 ] ;
am[(int) (14  ) ] = (double) m[(int) 9 ] ;
} else if (sectionType == Galretia.ESectionType.LippedC) {
am[(int) (1  ) ] = (double) m[(int) 0 ] ;
am[(int) (2  ) ] = (double) m[(int) 1 ] ;
am[(int) (3  ) ] = (double) m[(int) 2 ] ;
am[(int) (4  ) ] = (double) m[(int) 3 ] ;
am[(int) (5  ) ] = (double) m[(int) 4 ] ;
am[(int) (6  ) ] = (double) m[(int) 10 ] ;
am[(int) (7  ) ] = (double) m[(int) 12 ] ;
am[(int) (8  ) ] = (double) m[(int) 13 ] ;
am[(int) (9  ) ] = (double) m[(int) 14 ] ;
am[(int) (10  ) ] = (double) m[(int) 16 ] ;
} else if (sectionType == Galretia.ESectionType.DoubleLippedC) {
am[(int) (1  ) ] = (double) m[(int) 0 ] ;
am[(int) (2  ) ] = (double) m[(int) 1 ] ;
am[(int) (3  ) ] = (double) m[(int) 2 ] ;
am[(int) (4  ) ] = (double) m[(int) 3 ] ;
am[(int) (5  ) ] = (double) m[(int) 4 ] ;
am[(int) (6  ) ] = (double) m[(int) 5 ] ;
am[(int) (7  ) ] = (double) m[(int) 6 ] ;
am[(int) (8  ) ] = (double) m[(int) 10 ] ;
am[(int) (9  ) ] = (double) m[(int) 12 ] ;
am[(int) (10  ) ] = (double) m[(int) 16 ] ;
} else if (sectionType == Galretia.ESectionType.LippedZ && extended) {
am[(int) (1  ) ] = (double) m[(int) 0 ] ;
am[(int) (2  ) ] = (double) m[(int) 1 ] ;
am[(int) (3  ) ] = (double) m[(int) 2 ] ;
am[(int) (4  ) ] = (double) m[(int) 3 ] ;
am[(int) (5  ) ] = (double) m[(int) 4 ] ;
am[(int) (6  ) ] = System.Math.Max((double) m[(int) 10 ] , (double) m[(int) 11 ] );
am[(int) (7  ) ] = (double) m[(int) 12 ] ;
am[(int) (8  ) ] = (double) m[(int) 13 ] ;
am[(int) (9  ) ] = (double) m[(int) 14 ] ;
am[(int) (10  ) ] = (double) m[(int) 16 ] ;
} else if (sectionType == Galretia.ESectionType.U) {
am[(int) (1  ) ] = (double) m[(int) 0 ] ;
am[(int) (2  ) ] = (double) m[(int) 1 ] ;
am[(int) (3  ) ] = (double) m[(int) 2 ] ;
am[(int) (4  ) ] = System.Math.Max((double) m[(int) 10 ] , (double) m[(int) 11 ] );
am[(int) (5  ) ] = (double) m[(int) 12 ] ;
} else {
for (int i = 0; i <= System.Math.Min(am.Length - 1, m.Count) - 1; i++) {
am[(int) (i + 1  ) ] = (double) m[(int) i ] ;
}
if (sectionType == Galretia.ESectionType.RectangularHollow && m.Count == 5) {
am[(int) 6 ] = (double) m[(int) 0 ] ;
}
if (sectionType == Galretia.ESectionType.SolidCircular && m.Count == 1) {
am[(int) 2 ] = (double) m[(int) 0 ] ;
}
}
return am;
}
[TMethod(4u)]
internal static double[] SetVariableMeasurements(TOldSection.MetaClass Self, double[] c, ArrayList v, Galretia.ESectionType sectionType, bool extended) {
int i;
ArrayList l;
int j;
bool level;
double[] __result = default(double[]);
__result = c;;
l = GetOldMeasurements(Self, sectionType, extended);
j= 0;
i= 0;
level= ( j < v.Count && i < l.Count );
while ( level ) {
ROldMeasurement ML = default(ROldMeasurement);
ML = (ROldMeasurement) l[(int) i ];
if (ML.pos == ELinePosition.eEnd) {
c[((ROldMeasurement) l[(int) i ] ).afm] = (double) v[(int) j ] ;
j++;
}
i++;
level= ( j < v.Count && i < l.Count );
}
return __result;
}
[TMethod(4u)]
internal static ArrayList GetOldMeasurements(TOldSection.MetaClass Self, Galretia.ESectionType sectionType, bool extended) {
ArrayList __result = default(ArrayList);
__result = new ArrayList();
switch (sectionType) {
case Galretia.ESectionType.SolidRectangular:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eEnd)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.T:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.SymmetricI:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.UnequalI:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(8, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(9, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(10, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(11, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.L:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.SolidZ:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.Channel:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.RectangularHollow:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eEnd)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.SolidCircular:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.CircularHollow:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.TriangularHollow:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.RoundedRectangularHollow:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eEnd)) ;
__result.Add(new ROldMeasurement(8, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.S:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(8, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.Sigma:
if (extended) {
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(8, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(9, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(10, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(11, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(12, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(13, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(14, ELinePosition.eBegin)) ;
} else {
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(8, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(9, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(10, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(11, ELinePosition.eEnd)) ;
}
break;
case Galretia.ESectionType.AsymmetricI:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(8, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(9, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.LippedZ:
if (extended) {
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(8, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(9, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(10, ELinePosition.eBegin)) ;
} else {
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eEnd)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eBegin)) ;
}
break;
case Galretia.ESectionType.C:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eEnd)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
break;
case Galretia.ESectionType.SolidSymmetricQuadrilateral:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
break;
case Galretia.ESectionType.SlopedT:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
break;
case Galretia.ESectionType.OctagonalHollow:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.CSL1:case Galretia.ESectionType.OSL1:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.CSL2:case Galretia.ESectionType.CSL3:case Galretia.ESectionType.CSL4:case Galretia.ESectionType.CSL5:case Galretia.ESectionType.OSL2:case Galretia.ESectionType.OSL3:case Galretia.ESectionType.OSL4:case Galretia.ESectionType.OSL5:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.CSL6:case Galretia.ESectionType.OSL6:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eEnd)) ;
break;
case Galretia.ESectionType.LippedC:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eEnd)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(8, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(9, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(10, ELinePosition.eBegin)) ;
break;
case Galretia.ESectionType.DoubleLippedC:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(8, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(9, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(10, ELinePosition.eBegin)) ;
break;
case Galretia.ESectionType.U:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
break;
case Galretia.ESectionType.LippedSigma:
__result.Add(new ROldMeasurement(1, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(2, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(3, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(4, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(5, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(6, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(7, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(8, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(9, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(10, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(11, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(12, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(13, ELinePosition.eBegin)) ;
__result.Add(new ROldMeasurement(14, ELinePosition.eBegin)) ;
break;}
return __result;
}
[TMethod(4u)]
internal static bool IsVariable(TOldSection.MetaClass Self, ArrayList measurementsBegin, ArrayList measurementsEnd) {
bool __result = default(bool);
__result = false;
for (int i = 0; i <= measurementsBegin.Count - 1 && !__result; i++) {
KeyValuePair<string, double> v1 = default(KeyValuePair<string, double>);
v1 = (KeyValuePair<string, double>) measurementsBegin[(int) i ] ;
for (int j= 0; j <= measurementsEnd.Count - 1 && !__result; j = j + 1) {
KeyValuePair<string, double> v2 = default(KeyValuePair<string, double>);
v2 = (KeyValuePair<string, double>) measurementsEnd[(int) i ] ;
if (System.Convert.ToString(v1.Key) == System.Convert.ToString(v2.Key)) {
__result = ! Galretia.Units.GeneralTools.CompareReal(v1.Value, v2.Value, 1e-6 );
}
}
}
return __result;
}
[TMethod(4u)]
internal static System.Guid GetSteelGrade(TOldSection.MetaClass Self, System.Guid ID, int index) {
System.Guid __result = default(System.Guid);
if (ESectionGUIDS.IsBRAUSA(ESectionGUIDS.MetaClass.Instance, ID)) {
if (index == 1) {
__result = new System.Guid("43158f30-ef2a-4fa9-a9a2-e2b976370885");
} else {
__result = new System.Guid("e8eabb67-d6f7-4a3a-bde5-a69f9bea2698");
}
} else if (ESectionGUIDS.IsMRP(ESectionGUIDS.MetaClass.Instance, ID)) {
switch (index) {
case 1:
__result = new System.Guid("520e4386-8392-45bc-a61c-6e0042d673be");
break;
case 2:
__result = new System.Guid("dbd11576-d4c2-45a4-87ee-5370f49b1261");
break;
default:
__result = new System.Guid("5eb8478f-c4b2-46b4-b17f-beda508f990c");
break;
}
} else {
__result = System.Guid.Empty;
}
return __result;
}
[TMethod(4u)]
internal static void AddToSection(TOldSection.MetaClass Self, Galretia.TPolygoonInfo[] polygonInfo, TCustomSection c) {
if (polygonInfo != null) {
polygonInfo = (Galretia.TPolygoonInfo[])polygonInfo.Clone();;
}
List<Polygon2D> polygons = new List<Polygon2D>();
for (int i = 0; i <= (polygonInfo != null ? polygonInfo.Length : 0) - 1; i++) {
Polygon2D polygon;
List<Vector2> list;
list = new List<Vector2> ();
for (int j = 0; j <= (polygonInfo[(int) i ].Polygoon != null ? polygonInfo[(int) i ].Polygoon.Length : 0) - 1; j++) {
list.Add(new Vector2(polygonInfo[(int) i ].Polygoon[(int) j ].x / 1000, polygonInfo[(int) i ].Polygoon[(int) j ].y / 1000) ) ;
}
polygon = new Polygon2D(list);
polygons.Add(polygon) ;
for (int j = 0; j <= (polygonInfo[(int) i ].Openingen != null ? polygonInfo[(int) i ].Openingen.Length : 0) - 1; j++) {
list = new List<Vector2> ();
for (int k = 0; k <= (polygonInfo[(int) i ].Openingen[(int) j ] != null ? polygonInfo[(int) i ].Openingen[(int) j ].Length : 0) - 1; k++) {
list.Add(new Vector2(polygonInfo[(int) i ].Openingen[(int) j ][(int) k ].x / 1000, polygonInfo[(int) i ].Openingen[(int) j ][(int) k ].y / 1000) ) ;
}
polygon = new Polygon2D(list);
c.AddPolygon(polygon, true);
}
}
polygons = Path2DTools.Union(polygons);
for (int i= 0; i <= polygons.Count - 1; i = i + 1) {
c.AddPolygon(polygons[(int) i ] , false);
}
}
[TMethod(4u)]
internal static System.Guid GetDefaultMaterialFromName(TOldSection.MetaClass Self, string value) {
System.Guid __result = default(System.Guid);
int i;
string code;
bool ok;
__result = System.Guid.Empty;
i= 1;
code= "";
ok= false;
while ( i <= value.Length && __result == System.Guid.Empty ) {
if (value[(int) i - 1] == '[') {
ok= true;
} else if (ok && value[(int) i - 1] == ']') {
__result = EMaterialGUIDS.GetGUID(EMaterialGUIDS.MetaClass.Instance, code);
if (__result == System.Guid.Empty && NameToId != null) {
__result = NameToId(code);
}
} else if (ok) {
code += System.Convert.ToString(value[(int) i - 1]);
}
i++;
}
return __result;
}
public string DefaultName(
) {
string __result = default(string);
string s, f;
f= Borland.Vcl.Units.StrUtils.IfThen(FGroupName == "", "", FGroupName + " ");
s= f + FSectionName;
__result= s;
return __result;
}
public IDatabaseItem ToUBSM(
) {
IDatabaseItem __result = default(IDatabaseItem);
TOldSection.MetaClass meta;
System.Guid ID;
bool extended = false;
Galretia.ESectionType sectionType = default(Galretia.ESectionType);
bool isVariableSection;
ArrayList measurementsBegin = null, measurementsEnd = null;
VariableSection variableSectionData;
TVariableSection variableSection;
Galretia.TSection section;
TSectionProperty prop;
double stress1 = 0, stress2 = 0;
KeyValuePair<string, double> MV;
TConcreteCover concreteCover;
Galretia.TSection section1, section2;
TCustomSection returnValue;
__result = null;
section1= null;
section2= null;
meta = (object) ClassType() as TOldSection.MetaClass;
ID= ESectionGUIDS.GetGUID(ESectionGUIDS.MetaClass.Instance, FSectionName, FGroupName);
if (ID == System.Guid.Empty) {
ID = System.Guid.NewGuid();
}
ConvertSectionType(meta, FSectionType, FGroupName, ref sectionType, ref extended);
if (sectionType == Galretia.ESectionType.Custom) {
section = new TCustomSection(true);
isVariableSection = false;
} else {
ConvertMeasurements(meta, afm, sectionType, extended, ref measurementsBegin, ref measurementsEnd);
System.Diagnostics.Debug.WriteLine(FSectionName);
for (int j = 0; j <= measurementsBegin.Count - 1; j++) {
System.Diagnostics.Debug.WriteLine(((KeyValuePair<string, double>) measurementsBegin[(int) j ] ).Key + ": " + Borland.Vcl.Units.SysUtils.FloatToStr(((KeyValuePair<string, double>) measurementsBegin[(int) j ] ).Value));
}
isVariableSection = IsVariable(meta, measurementsBegin, measurementsEnd);
section = new TParametricSection(true);
}
section.SectionType = sectionType;
section.DefaultMaterial= GetDefaultMaterialFromName(meta, FSectionName);
if (FRolled) {
section.ProductionMethod = ProductionMethodType.HotFinished;
} else if (FCool) {
section.ProductionMethod = ProductionMethodType.ColdFormed;
} else if (FHotFinished) {
section.ProductionMethod = ProductionMethodType.CustomHotFinished;
} else {
section.ProductionMethod = ProductionMethodType.HotRolled;
}
if (isVariableSection) {
section1 = (Galretia.TSection)(section.Clone());
section2 = (Galretia.TSection)(section.Clone());
section1.ID= System.Guid.NewGuid();
section2.ID= System.Guid.NewGuid();
section1.Visible = false;
section2.Visible = false;
if (section1 is TParametricSection) {
for (int j = 0; j <= measurementsBegin.Count - 1; j++) {
MV = (KeyValuePair<string, double>) measurementsBegin[(int) j ] ;
((TParametricSection) section1 )[(string) MV.Key] = MV.Value;
}
}
if (section2 is TParametricSection) {
for (int j = 0; j <= measurementsEnd.Count - 1; j++) {
MV = (KeyValuePair<string, double>) measurementsEnd[(int) j ] ;
((TParametricSection) section2 )[(string) MV.Key] = MV.Value;
}
}
variableSectionData = new VariableSection();
variableSectionData.BeginSectionID = section1.ID ;
variableSectionData.EndSectionID = section2.ID ;
variableSectionData.BeginSectionVersion = section1.Version ;
variableSectionData.EndSectionVersion = section2.Version ;
variableSectionData.ID = ID ;
variableSectionData.Name.Default = DefaultName();
variableSection = new TVariableSection(new GalreTia.MVVM.UBSM.Physical.VariableSection { Data = variableSectionData }, section1, section2);
__result = variableSection;
} else {
section.ID = ID ;
section.DefaultName = DefaultName();
if (section is TParametricSection) {
for (int j = 0; j <= measurementsBegin.Count - 1; j++) {
MV = (KeyValuePair<string, double>) measurementsBegin[(int) j ] ;
((TParametricSection) section )[(string) MV.Key] = MV.Value;
}
}
__result = section;
}
if (isVariableSection) {
section1.CalculateSectionProperty(true);
section2.CalculateSectionProperty(true);
} else {
for (int j= 0; j <= (ListSectionProperty != null ? ListSectionProperty.Length : 0) - 1; j = j + 1) {
prop = ListSectionProperty[(int) j ] ;
prop.Copy();
prop.AddTo(Standards.Eurocode, GetSteelGrade(meta, ID, j), ref section);
if (Galretia.Units.GeneralTools.CompareReal(prop.Avz, 0, 0.0001) && Galretia.Units.GeneralTools.CompareReal(prop.Avy, 0, 0.0001)) {
section.CalculateAvzAvy(ref stress1, ref stress2, Standards.Eurocode, GetSteelGrade(meta, ID, j));
section.SetAvz(stress1, Standards.Eurocode, GetSteelGrade(meta, ID, j));
section.SetAvy(stress2, Standards.Eurocode, GetSteelGrade(meta, ID, j));
}
section.SetUserDefined(!FPropertyCalculated, Standards.Eurocode, GetSteelGrade(meta, ID, j));
if (prop.Fy_Thickness <= 0) {
if (section.GetFy_Thickness(Standards.Eurocode, GetSteelGrade(meta, ID, j)) == 0 || section.GetFy_Thickness(Standards.Eurocode, GetSteelGrade(meta, ID, j)) == -1) {
section.SetFy_Thickness(section.GetMaxThickness(), Standards.Eurocode, GetSteelGrade(meta, ID, j));
}
}
}
section.CalculateSectionProperty(true);
}
concreteCover = new TConcreteCover();
concreteCover.top = FUpperCover ;
concreteCover.bottom = FLowerCover ;
concreteCover.left = FLeftCover ;
concreteCover.right = FRightCover ;
if (Galretia.TLegacyReader.FOnLegacyItemFound != null) {
Galretia.TLegacyReader.FOnLegacyItemFound(new TSectionConcreteCover(ID, concreteCover));
}
if ((FSectionUtilityPolygonen != null ? FSectionUtilityPolygonen.Length : 0) > 0 && (__result is TCustomSection)) {
returnValue = (TCustomSection) __result ;
AddToSection(meta, FSectionUtilityPolygonen, returnValue );
__result= returnValue;
}
__result.Visible= true;
__result.IsReadOnly= false;
return __result;
}
[TMethod(4u)]
public static Galretia.ESectionType ConvertSectionType(TOldSection.MetaClass Self, int value) {
Galretia.ESectionType __result = default(Galretia.ESectionType);
switch (value) {
case 1:
__result = Galretia.ESectionType.SolidRectangular;
break;
case 2:case 3:
__result = Galretia.ESectionType.T;
break;
case 4:
__result = Galretia.ESectionType.SymmetricI;
break;
case 5:
__result = Galretia.ESectionType.UnequalI;
break;
case 6:
__result = Galretia.ESectionType.L;
break;
case 7:
__result = Galretia.ESectionType.SolidZ;
break;
case 8:
__result = Galretia.ESectionType.Channel;
break;
case 9:
__result = Galretia.ESectionType.RectangularHollow;
break;
case 10:
__result = Galretia.ESectionType.SolidCircular;
break;
case 11:
__result = Galretia.ESectionType.CircularHollow;
break;
case 12:
__result = Galretia.ESectionType.TriangularHollow;
break;
case 13:
__result = Galretia.ESectionType.RoundedRectangularHollow;
break;
case 14:
__result = Galretia.ESectionType.S;
break;
case 15:
__result = Galretia.ESectionType.Sigma;
break;
case 16:
__result = Galretia.ESectionType.AsymmetricI;
break;
case 21:
__result = Galretia.ESectionType.LippedZ;
break;
case 24:
__result = Galretia.ESectionType.C;
break;
case 25:
__result = Galretia.ESectionType.SolidSymmetricQuadrilateral;
break;
case 26:
__result = Galretia.ESectionType.SlopedT;
break;
case 27:
__result = Galretia.ESectionType.OctagonalHollow;
break;
case 30:
__result = Galretia.ESectionType.CSL1;
break;
case 31:
__result = Galretia.ESectionType.CSL2;
break;
case 32:
__result = Galretia.ESectionType.CSL3;
break;
case 33:
__result = Galretia.ESectionType.CSL4;
break;
case 34:
__result = Galretia.ESectionType.CSL5;
break;
case 35:
__result = Galretia.ESectionType.CSL6;
break;
case 40:
__result = Galretia.ESectionType.OSL1;
break;
case 41:
__result = Galretia.ESectionType.OSL2;
break;
case 42:
__result = Galretia.ESectionType.OSL3;
break;
case 43:
__result = Galretia.ESectionType.OSL4;
break;
case 44:
__result = Galretia.ESectionType.OSL5;
break;
case 45:
__result = Galretia.ESectionType.OSL6;
break;
case 36:
__result = Galretia.ESectionType.Delta;
break;
case 52:
__result = Galretia.ESectionType.LippedSigma;
break;
case 53:
__result = Galretia.ESectionType.LippedC;
break;
case 54:
__result = Galretia.ESectionType.DoubleLippedC;
break;
case 55:
__result = Galretia.ESectionType.U;
break;
case 0:default:
__result = Galretia.ESectionType.Custom;
break;
}
return __result;
}
[TMethod(4u)]
public static void ConvertSectionType(TOldSection.MetaClass Self, int value, string groupName, ref Galretia.ESectionType sectionType, ref bool extended) {
extended = true;
if (groupName == "Sigma (SADEF)" || groupName == "SIGMA (MRP)" || groupName.StartsWith("SIGMABRAU")) {
sectionType = Galretia.ESectionType.Sigma;
} else if (groupName == "Sigma-plus (SADEF)" || groupName == "SIGMA+ (MRP)") {
sectionType = Galretia.ESectionType.LippedSigma;
} else if (groupName == "ZED (SADEF)" || groupName == "ZED (MRP)" || groupName.StartsWith("ZETAVOR") || groupName.StartsWith("ZETABRAU")) {
sectionType = Galretia.ESectionType.LippedZ;
} else if (groupName == "C (MRP)" || groupName.StartsWith("CEBRAU") || groupName.ToUpper() == "CEE (SADEF)".ToUpper()) {
sectionType = Galretia.ESectionType.LippedC;
} else if (groupName == "C+ (MRP)" || groupName.ToUpper() == "CEE-plus (SADEF)".ToUpper()) {
sectionType = Galretia.ESectionType.DoubleLippedC;
} else if (groupName == "U (SADEF)") {
sectionType = Galretia.ESectionType.U;
} else {
extended = false;
sectionType= ConvertSectionType(Self, value);
}
}
[TMethod(4u)]
public static int ConvertSectionType(TOldSection.MetaClass Self, Galretia.ESectionType value) {
int __result = default(int);
switch (value) {
case Galretia.ESectionType.SolidRectangular:
__result = 1;
break;
case Galretia.ESectionType.T:
__result = 2;
break;
case Galretia.ESectionType.SymmetricI:
__result = 4;
break;
case Galretia.ESectionType.UnequalI:
__result = 5;
break;
case Galretia.ESectionType.L:
__result = 6;
break;
case Galretia.ESectionType.SolidZ:
__result = 7;
break;
case Galretia.ESectionType.Channel:
__result = 8;
break;
case Galretia.ESectionType.RectangularHollow:
__result = 9;
break;
case Galretia.ESectionType.SolidCircular:
__result = 10;
break;
case Galretia.ESectionType.CircularHollow:
__result = 11;
break;
case Galretia.ESectionType.TriangularHollow:
__result = 12;
break;
case Galretia.ESectionType.RoundedRectangularHollow:
__result = 13;
break;
case Galretia.ESectionType.S:
__result = 14;
break;
case Galretia.ESectionType.Sigma:
__result = 15;
break;
case Galretia.ESectionType.AsymmetricI:
__result = 16;
break;
case Galretia.ESectionType.LippedZ:
__result = 21;
break;
case Galretia.ESectionType.C:
__result = 24;
break;
case Galretia.ESectionType.SolidSymmetricQuadrilateral:
__result = 25;
break;
case Galretia.ESectionType.SlopedT:
__result = 26;
break;
case Galretia.ESectionType.OctagonalHollow:
__result = 27;
break;
case Galretia.ESectionType.CSL1:
__result = 30;
break;
case Galretia.ESectionType.CSL2:
__result = 31;
break;
case Galretia.ESectionType.CSL3:
__result = 32;
break;
case Galretia.ESectionType.CSL4:
__result = 33;
break;
case Galretia.ESectionType.CSL5:
__result = 34;
break;
case Galretia.ESectionType.CSL6:
__result = 35;
break;
case Galretia.ESectionType.OSL1:
__result = 40;
break;
case Galretia.ESectionType.OSL2:
__result = 41;
break;
case Galretia.ESectionType.OSL3:
__result = 42;
break;
case Galretia.ESectionType.OSL4:
__result = 43;
break;
case Galretia.ESectionType.OSL5:
__result = 44;
break;
case Galretia.ESectionType.OSL6:
__result = 45;
break;
case Galretia.ESectionType.LippedC:
__result = 53;
break;
case Galretia.ESectionType.DoubleLippedC:
__result = 54;
break;
case Galretia.ESectionType.U:
__result = 55;
break;
case Galretia.ESectionType.Delta:
__result = 36;
break;
case Galretia.ESectionType.LippedSigma:
__result = 52;
break;
default:
__result = 98;
break;}return __result;
}
[TMethod(4u)]
public static System.Guid GetSteelGrade(TOldSection.MetaClass Self, Galretia.TSection section, int index) {
System.Guid __result = default(System.Guid);
SectionProperties props;
props= section.Properties;
if (index >= props.PropertyGroups.Count) {
__result = System.Guid.Empty;
} else if (props.PropertyGroups[(int) index ] .MaterialOverrides.Count == 0) {
__result= System.Guid.Empty;
} else {
__result= props.PropertyGroups[(int) index ] .MaterialOverrides[(int) 0 ] .ReplacedWith;
}
return __result;
}
[TMethod(4u)]
public static bool IsOldSectionNode(TOldSection.MetaClass Self, IXMLNode Objet) {
bool __result = default(bool);
__result = System.Convert.ToString(Objet.GetNodeName().ToLower()) == System.Convert.ToString(OLDSECTIONNODE.ToLower());
return __result;
}
[TMethod(4u)]
public static bool IsOldSectionNode(TOldSection.MetaClass Self, TXmlNode Objet) {
bool __result = default(bool);
__result = System.Convert.ToString(Objet.Name.ToLower()) == System.Convert.ToString(OLDSECTIONNODE.ToLower());
return __result;
}
public void Free() => TObjectHelper.Free(this);
public TClass ClassType() => TObjectHelper.ClassType(this);
[TMethod(4u)]
public static string ClassName(TOldSection.MetaClass Self) => TObjectHelper.ClassName(Self);
[TMethod(4u)]
public static bool ClassNameIs(TOldSection.MetaClass Self, string Name
) => TObjectHelper.ClassNameIs(Self, Name
);
[TMethod(4u)]
public static TClass ClassParent(TOldSection.MetaClass Self) => TObjectHelper.ClassParent(Self);
[TMethod(4u)]
public static System.Type ClassInfo(TOldSection.MetaClass Self) => TObjectHelper.ClassInfo(Self);
[TMethod(4u)]
public static bool InheritsFrom(TOldSection.MetaClass Self, TClass AClass
) => TObjectHelper.InheritsFrom(Self, AClass
);
[TMethod(4u)]
public static System.Reflection.MemberInfo MethodAddress(TOldSection.MetaClass Self, string AName
) => TObjectHelper.MethodAddress(Self, AName
);
[TMethod(4u)]
public static string MethodName(TOldSection.MetaClass Self, System.Reflection.MemberInfo ACode
) => TObjectHelper.MethodName(Self, ACode
);
public object FieldAddress(string AName
) => TObjectHelper.FieldAddress(this, AName
);
public void Dispatch(ref object Message
) => TObjectHelper.Dispatch(this, ref Message
);
}
}
