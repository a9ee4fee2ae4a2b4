/*
 * Lists five locations: inside, close to edge AB, BC or CA, or outside.
 */
using System;

namespace GalreTia.Math.Mesh.Entities
{
    public enum VertexLoc
    {
        Inside,
        CloseToAB,
        CloseToBC,
        CloseToCA,
        Outside
    }
}
