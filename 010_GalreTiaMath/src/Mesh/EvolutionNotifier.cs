/*
 * A callback that receives a completed count and a text description.
 */
using System;

namespace GalreTia.Math.Mesh
{
    public delegate void EvolutionNotifier(int completed,string description);
}
