/*
 * Tests whether a point lies inside or on the edge of a polygon by casting a vertical line through
 * it. IsPointInTheRegion collects the y values where the outline meets x = PX, feeding each one
 * through InsertEcart, which keeps Ecart sorted ascending. Consecutive pairs of those values mark
 * the inside stretches of the line, and a separate pass catches points lying on vertical edges.
 */
namespace GalreTia.PowerConnect.Units
{
using System;
using System.Runtime.CompilerServices;

public sealed class TypeToDraw
{
    /// <summary>
    /// Grows Ecart by one slot, copying old values, then does one insertion-sort step; a null Ecart
    /// counts as empty. For [1, 3, 5] and 4, position starts at 2, 5 moves to slot 3, 3 stays, and
    /// 4 lands in slot 2, giving [1, 3, 4, 5]; an equal value goes after existing ones.
    /// </summary>
    internal static void InsertEcart(ref TLineToDraw Line, double Value)
    {
        double[] oldValues = Line.Ecart;
        int newLength = (oldValues != null ? oldValues.Length : 0) + 1;
        double[] newValues = new double[newLength];
        if ((oldValues != null) && (oldValues.Length > 0))
        {
            Array.Copy(oldValues, newValues, oldValues.Length);
        }
        Line.Ecart = newValues;

        int position = newLength - 2;
        while (position >= 0 && Value < Line.Ecart[position])
        {
            Line.Ecart[position + 1] = Line.Ecart[position];
            position--;
        }
        Line.Ecart[position + 1] = Value;
        return;
    }

    /// <summary>
    /// Uses only the first NumberOfPoint entries, closing the outline from the last back to the
    /// first; fewer than three points, a shorter table, or a point outside the bounding box give
    /// false.
    /// </summary>
    public static bool IsPointInTheRegion(Galretia.doublexy[] Table, int NumberOfPoint, double PX, double PY)
    {
        var x = new TLineToDraw();
        bool result;
        if (Table != null)
        {
            Table = (Galretia.doublexy[]) Table.Clone();
        }
        try
        {
            x.Ecart = new double[0];
            int tableLength = Table != null ? Table.Length : 0;
            if ((NumberOfPoint > 2) && (tableLength >= NumberOfPoint))
            {
                double minX = 1E+99;
                double minY = 1E+99;
                double maxX = -1E+99;
                double maxY = -1E+99;
                int index;
                for (index = 0; index < NumberOfPoint; index++)
                {
                    if (Table[index].x < minX)
                    {
                        minX = Table[index].x;
                    }
                    if (Table[index].y < minY)
                    {
                        minY = Table[index].y;
                    }
                    if (Table[index].x > maxX)
                    {
                        maxX = Table[index].x;
                    }
                    if (Table[index].y > maxY)
                    {
                        maxY = Table[index].y;
                    }
                }

                // The box test is inclusive with no tolerance, so a point just outside it is
                // rejected even if within 0.0001 of an edge.
                if ((minX <= PX) && (maxX >= PX) && (minY <= PY) && (maxY >= PY))
                {
                    int current;
                    int next;
                    int afterNext;
                    double crossing;
                    for (index = 0; index < NumberOfPoint; index++)
                    {
                        current = index % NumberOfPoint;
                        next = (index + 1) % NumberOfPoint;
                        afterNext = (index + 2) % NumberOfPoint;

                        // An edge is taken when PX lies within its x range widened by 0.0001 at
                        // each end, in either direction of travel.
                        if (((Table[current].x - 0.0001) <= PX) && ((Table[next].x + 0.0001) >= PX) || (((Table[current].x + 0.0001) >= PX) && ((Table[next].x - 0.0001) <= PX)))
                        {
                            // A vertical edge at PX adds both end y values, forming a span on its
                            // own.
                            if (Galretia.Units.GeneralTools.CompareReal(Table[current].x, Table[next].x, 0.0001))
                            {
                                TypeToDraw.InsertEcart(ref x, Table[current].y);
                                TypeToDraw.InsertEcart(ref x, Table[next].y);
                            }
                            else if (Galretia.Units.GeneralTools.CompareReal(Table[current].x, PX, 0.0001) || Galretia.Units.GeneralTools.CompareReal(Table[next].x, PX, 0.0001))
                            {
                                // Here one end sits at PX. Only the next vertex is recorded, and
                                // only when the following edge is not vertical; a vertex at
                                // current was handled as the previous edge's next, so it is not
                                // counted twice.
                                if (!Galretia.Units.GeneralTools.CompareReal(Table[next].x, Table[afterNext].x, 0.0001))
                                {
                                    if (Galretia.Units.GeneralTools.CompareReal(Table[next].x, PX, 0.0001))
                                    {
                                        TypeToDraw.InsertEcart(ref x, Table[next].y);
                                        // Where the outline turns back in x at next, the vertex ends one inside span and
                                        // starts another, so it counts twice.
                                        if ((Table[next].x - Table[current].x) * (Table[afterNext].x - Table[next].x) < 0.0)
                                        {
                                            TypeToDraw.InsertEcart(ref x, Table[next].y);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Linear interpolation along the edge; for (0,0) to (4,8) and PX =
                                // 1, crossing = 0 + 8 × 1/4 = 2.
                                crossing = Table[current].y + ((Table[next].y - Table[current].y) * ((PX - Table[current].x) / (Table[next].x - Table[current].x)));
                                TypeToDraw.InsertEcart(ref x, crossing);
                            }
                        }
                    }

                    // With Ecart sorted, entries 0–1, 2–3 and so on bound the inside stretches; an
                    // odd last entry is ignored. Square (0,0),(4,0),(4,4),(0,4) with P (2,1)
                    // yields crossings 0 and 4 from the bottom and top edges, and 1 lies between
                    // them.
                    bool insideSegment = false;
                    index = 0;
                    while ((index <= (x.Ecart.Length - 2)) && !insideSegment)
                    {
                        if ((PY >= x.Ecart[index]) && (PY <= x.Ecart[index + 1]))
                        {
                            insideSegment = true;
                        }
                        index += 2;
                    }

                    // Also counts P lying on a vertical edge at PX, within 0.0001, even when the
                    // spans above miss it.
                    bool onVerticalEdge = false;
                    index = 0;
                    while (!onVerticalEdge && (index < NumberOfPoint))
                    {
                        current = index % NumberOfPoint;
                        next = (index + 1) % NumberOfPoint;
                        if (Galretia.Units.GeneralTools.CompareReal(Table[current].x, Table[next].x, 0.0001) && Galretia.Units.GeneralTools.CompareReal(Table[current].x, PX, 0.0001) && ((((Table[current].y - 0.0001) <= PY) && ((Table[next].y + 0.0001) >= PY)) || (((Table[current].y + 0.0001) >= PY) && ((Table[next].y - 0.0001) <= PY))))
                        {
                            onVerticalEdge = true;
                        }

                        index++;
                    }
                    result = insideSegment || onVerticalEdge;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
        }
        catch (Exception)
        {
            // Any exception ends the test with false.
            result = false;
        }
        return result;
    }

    public static void Initialize()
    {
        return;
    }

    static TypeToDraw()
    {
        RuntimeHelpers.RunClassConstructor(typeof(TypeToDraw).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
        return;
    }

    private sealed class TypeReferences
    {
        private TLineToDraw TLineToDraw;

        private TTriangleToDraw TTriangleToDraw;
    }
}
}
