/*
 * Collects the nodal, line and triangle loads of one sub load case in three lists, with nulls as
 * gaps, and turns them into global vectors of six entries per node. LoadVector, the thermal
 * deformation lists and the two thermal load vectors are each built once, cached and marked by a
 * matching Made flag. Later calls return the cache without looking at the mesh. Add merges another
 * case scaled by a coefficient, and clears a flag when two caches cannot be combined, so the next
 * call with a mesh rebuilds that result. Clone copies the loads and settings but none of the
 * caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalreTia.Math.LinAlg;

using DiamondsLibrary.Results;
using DiamondsLibrary.FEM;
using DiamondsLibrary.FEM.Elements;

namespace DiamondsLibrary.Loads.LoadCases
{
  [Serializable]
  public class SubLoadCase : ICloneable
  {
    public String Name;
    /// <summary>
    /// In LoadVector slot i holds the load for m.Nodes[i]; a null slot or a slot past the end means
    /// that node has no load.
    /// </summary>
    private List<NodeLoad> _nds;
    /// <summary>
    /// Slot i belongs to the i-th line of the mesh; lines past the end of the list or with a null
    /// slot get no load and a null thermal deformation.
    /// </summary>
    private List<LineLoad> _lns;
    /// <summary>
    /// Slot i belongs to the i-th triangle of the mesh, with the same null and length rules as the
    /// line loads.
    /// </summary>
    private List<TriangleLoad> _trs;

    /// <summary>
    /// Returns the list itself, not a copy, so entries changed through it leave LoadVectorMade and
    /// the cached vector as they were.
    /// </summary>
    public List<NodeLoad> NodalLoads
    {
      get { return _nds; }
    }

    public List<LineLoad> LineLoads
    {
      get { return _lns; }
    }

    public List<TriangleLoad> TriangleLoads
    {
      get { return _trs; }
    }

    /// <summary>
    /// Set once _lv is built; Add may clear it so that LoadVector rebuilds from the merged loads.
    /// </summary>
    public bool LoadVectorMade;
    private Vector _lv;

    public bool ThermalLineDeformationsMade;
    /// <summary>
    /// One local thermal deformation per mesh line, in mesh order, null where the line has no load.
    /// </summary>
    private List<Vector> _thline;
    public bool ThermalLineLoadVectorMade;
    private Vector _thllv;

    public bool ThermalTriangleDeformationsMade;
    private List<Vector> _thtriangle;
    public bool ThermalTriangleLoadVectorMade;
    private Vector _thtlv;
    public bool ContainsThermalCalculated;

    public double Phi;
    public bool IsShimmy;
    public Vector3 ShimmyDirection = new Vector3(1, 0, 0);
    public double ShimmyPeakAcceleration = 1;

    private TimeVariation _TimeVariation;

    public TimeVariation TimeVariation { get { return _TimeVariation; } set { _TimeVariation = value; } }


    /// <summary>
    /// Constructor of a SubLoadCase
    /// </summary>
    /// <param name="name">Name for the SubLoadCase</param>
    public SubLoadCase( String name )
    {
      Name = name;
      Phi = 0;
      _nds = new List<NodeLoad>();
      _lns = new List<LineLoad>();
      _trs = new List<TriangleLoad>();
      _TimeVariation = new TimeVariation();
    }

    /// <summary>
    /// Method to determine the load vector, using the loads from this SubLoadCase and the current mesh
    /// </summary>
    /// <param name="m">The current mesh</param>
    /// <returns>A vector with 6 times the number of nodes of the mesh, containing the rewritten loads</returns>
    public Vector LoadVector( MeshModel m )
    {
      // The vector is built only on the first call with a mesh, and later calls return the cached
      // vector even for another mesh. A null mesh before any build returns null.
      if (!LoadVectorMade && m != null)
      {
        // Node IDs are treated as 1-based, so node ID n owns entries 6(n-1) through 6(n-1)+5.
        _lv = new Vector( m.Nodes.Count * 6 );
        for (int i = 0; i < m.Nodes.Count; i++)
        {
          if (i < _nds.Count && _nds[i] != null)
          {
            // Example: a node with ID 3 gives j = 12. Its six entries hold Py, Mx, Mz, Px, Pz, My
            // in that order, which is not the field order of NodeLoad.
            int j = 6 * (m.Nodes[i].ID - 1);
            _lv[j] += _nds[i].Py;
            _lv[j + 1] += _nds[i].Mx;
            _lv[j + 2] += _nds[i].Mz;
            _lv[j + 3] += _nds[i].Px;
            _lv[j + 4] += _nds[i].Pz;
            _lv[j + 5] += _nds[i].My;
          }
        }
        for (int i = 0; i < m.Lines.Count; i++)
        {
          if (i < _lns.Count && _lns[i] != null)
          {
            int k1 = 6 * (m.Lines[i].Node1.ID - 1);
            int k2 = 6 * (m.Lines[i].Node2.ID - 1);
            // The line's vector has 12 entries: the first six go to Node1's block and the next six
            // to Node2's. Loads from lines that share a node therefore sum at that node.
            Vector ll = m.Lines[i].DetermineLoadVector( _lns[i] );
            for (int j = 0; j < 6; j++)
            {
              _lv[ k1 + j ] += ll[ j ];
              _lv[ k2 + j ] += ll[ 6 + j ];
            }
          }
        }
        for (int i = 0; i < m.Triangles.Count; i++)
        {
          if (i < _trs.Count && _trs[i] != null)
          {
            int k1 = 6 * (m.Triangles[i].Node1.ID - 1);
            int k2 = 6 * (m.Triangles[i].Node2.ID - 1);
            int k3 = 6 * (m.Triangles[i].Node3.ID - 1);
            // Triangle vectors have 18 entries, six per corner node in the order Node1, Node2,
            // Node3.
            Vector ll = m.Triangles[i].DetermineLoadVector( _trs[i] );
            for ( int j=0 ; j<6 ; j++ )
            {
              _lv[ k1 + j ] += ll[ j ];
              _lv[ k2 + j ] += ll[ 6 + j ];
              _lv[ k3 + j ] += ll[ 12 + j ];
            }
          }
        }

        // Rounding to six decimals removes floating point residue; for example, 1.0000000004
        // becomes 1.
        for (int i = 0; i < _lv.Rows; i++)
        {
          _lv[i] = Math.Round(_lv[i], 6);
        }
        LoadVectorMade = true;
      }
      return _lv;
    }


    /// <summary>
    /// Builds the list once and caches it, so the mesh must not be null on the first call.
    /// </summary>
    public List<Vector> ThermalLineDeformations( MeshModel m )
    {
        if ( !ThermalLineDeformationsMade )
        {
            _thline = new List<Vector>();

            for (int i = 0; i < m.Lines.Count; i++ )
            {
                if ( i<_lns.Count )
                {
                    if (_lns[i] != null)
                    {
                        _thline.Add(m.Lines[i].DetermineLocalThermalDeformation(_lns[i]));
                    }
                    else
                        _thline.Add(null);
                }
                else
                    _thline.Add(null);
            }

            ThermalLineDeformationsMade = true;
        }
        return _thline;
    }
    /// <summary>
    /// Triangle counterpart of ThermalLineDeformations: one entry per mesh triangle, built once and
    /// cached.
    /// </summary>
    public List<Vector> ThermalTriangleDeformations(MeshModel m)
    {
        if (!ThermalTriangleDeformationsMade)
        {
            _thtriangle = new List<Vector>();

            for (int i = 0; i < m.Triangles.Count; i++)
            {
                if (i < _trs.Count)
                {
                    if (_trs[i] != null)
                    {
                        _thtriangle.Add(m.Triangles[i].DetermineLocalThermalDeformation(_trs[i]));
                    }
                    else
                        _thtriangle.Add(null);
                }
                else
                    _thtriangle.Add(null);
            }
        }
        ThermalTriangleDeformationsMade = true;
        return _thtriangle;
    }

    /// <summary>
    /// Turns each line's local thermal deformation into equivalent nodal loads and sums them per
    /// node, then caches the result. Because it calls ThermalLineDeformations, the first call fills
    /// both caches.
    /// </summary>
    public Vector ThermalLineLoadVector( MeshModel m )
    {
        if ( !ThermalLineLoadVectorMade )
        {
            List<Vector> tlds = ThermalLineDeformations(m);
            _thllv = new Vector(m.Nodes.Count * 6);
            Vector v;

            for (int i = 0; i < m.Lines.Count; i++)
            {
                if (tlds[i] != null)
                {
                    Line ln = m.Lines[i];
                    int p1 = 6 * (ln.Node1.ID - 1);
                    int p2 = 6 * (ln.Node2.ID - 1);
                    
                    // The local stiffness times the local deformation gives 12 element end values.
                    // These are turned by the transposed transformation matrix and split into six
                    // for Node1 and six for Node2.
                    v = ln.TransformationMatrix.Transpose() * ln.LocalStiffness() * tlds[i];

                    for (int j = 0; j < 6; j++)
                    {
                        _thllv[p1 + j] += v[j];
                        _thllv[p2 + j] += v[6 + j];
                    }
                }
            }
            ThermalLineLoadVectorMade = true;
        }
        return _thllv;
    }
    public Vector ThermalTriangleLoadVector(MeshModel m)
    {
        if (!ThermalTriangleLoadVectorMade)
        {
            List<Vector> ttds = ThermalTriangleDeformations(m);
            _thtlv = new Vector(m.Nodes.Count * 6);
            Vector v;

            for (int i = 0; i < m.Triangles.Count; i++)
            {
                if (ttds[i] != null)
                {
                    Triangle tr = m.Triangles[i];
                    int p1 = 6 * (tr.Node1.ID - 1);
                    int p2 = 6 * (tr.Node2.ID - 1);
                    int p3 = 6 * (tr.Node3.ID - 1);

                    // Here the triangle's own ThermalLoad supplies the local end values. They are
                    // turned by the transposed transformation matrix, and the 18 results go six to
                    // each corner node.
                    v = tr.TransformationMatrix.Transpose() * tr.ThermalLoad(ttds[i]);

                    for (int j = 0; j < 6; j++)
                    {
                        _thtlv[p1 + j] += v[j];
                        _thtlv[p2 + j] += v[6 + j];
                        _thtlv[p3 + j] += v[12 + j];
                    }
                }
            }
            ThermalTriangleLoadVectorMade = true;
        }
        return _thtlv;
    }

    /// <summary>
    /// Pads the list with nulls until index exists, then stores a clone there, replacing any load
    /// in that slot. Example: with 2 entries and index 4, nulls are added at slots 2, 3 and 4, and
    /// slot 4 then gets the clone.
    /// </summary>
    public void InsertNodeLoad( int index, NodeLoad nl )
    {
      while (index > _nds.Count - 1)
        _nds.Add( null );
      _nds[index] = (NodeLoad)nl.Clone();
    }
    /// <summary>
    /// Accumulates instead of replacing. Past the end it inserts nl scaled by f; in a null slot it
    /// stores a scaled clone; otherwise it adds f times nl to the existing load. The caller's nl
    /// object is never stored.
    /// </summary>
    public void AddNodeLoad( int index, NodeLoad nl, double f = 1 )
    {
      if (index > _nds.Count - 1)
        InsertNodeLoad( index, nl * f );
      else if (_nds[index] == null)
        _nds[index] = (NodeLoad)nl.Clone() * f;
      else
        _nds[index].Add( nl, f );
    }

    public void InsertLineLoad( int index, LineLoad ll )
    {
      while (index > _lns.Count - 1)
        _lns.Add( null );
      _lns[index] = (LineLoad)ll.Clone();
    }
    /// <summary>
    /// Follows the same accumulate rules as AddNodeLoad, always with factor 1.
    /// </summary>
    public void AddLineLoad( int index, LineLoad ll )
    {
      if (index > _lns.Count - 1)
        InsertLineLoad( index, ll );
      else if (_lns[index] == null)
        _lns[index] = (LineLoad)ll.Clone();
      else
        _lns[index].Add( ll, 1 );
    }

    public void InsertTriangleLoad( int index, TriangleLoad tl )
    {
      while (index > _trs.Count - 1)
        _trs.Add( null );
      _trs[index] = (TriangleLoad)tl.Clone();
    }
    public void AddTriangleLoad( int index, TriangleLoad tl )
    {
      if (index > _trs.Count - 1)
        InsertTriangleLoad( index, tl );
      else if (_trs[index] == null)
        _trs[index] = (TriangleLoad)tl.Clone();
      else
        _trs[index].Add( tl, 1 );
    }

    /// <summary>
    /// Replaces a point load at fraction alpha of the line length, measured from Node1, with loads
    /// on the two end nodes. Forces are split linearly, and transverse forces also produce end
    /// moments. Applied moments My and Mz produce end force pairs and end moments, while Mx is
    /// split linearly.
    /// </summary>
    public void AddPointLoadOnLine( NodeLoad nl, Line ln, double alpha )
    {
      NodeLoad nl1 = new NodeLoad();
      NodeLoad nl2 = new NodeLoad();
      double l = ln.Length;

      nl1.Px = nl.Px*(1-alpha);
      nl2.Px = nl.Px * (alpha);
      nl1.Py = nl.Py * (1 - alpha);
      nl2.Py = nl.Py * (alpha);

      // Point-load end moments: +Py·l·α(1−α)² at Node1 and −Py·l·α²(1−α) at Node2. Example: Py =
      // 10, l = 4, α = 0.5 gives Py = 5 at each end and Mz = +5 and −5.
      nl1.Mz = +nl.Py * l * alpha * (1 - alpha) * (1 - alpha);
      nl2.Mz = -nl.Py * l * alpha * alpha * (1 - alpha);

      nl1.Pz = nl.Pz * (1 - alpha);
      nl2.Pz = nl.Pz * (alpha);

      // Pz uses the same formulas with the signs of My reversed.
      nl1.My = -nl.Pz * l * alpha * (1 - alpha) * (1 - alpha);
      nl2.My = +nl.Pz * l * alpha * alpha * (1 - alpha);

      nl1.Mx = nl.Mx * (1 - alpha);
      nl2.Mx = nl.Mx * (alpha);

      // An applied My produces an opposite force pair ±6·My·α(1−α)/l, which is largest at
      // mid-span, where it equals 1.5·My/l.
      nl1.Pz += 6 * nl.My / l * alpha * (1 - alpha);
      nl2.Pz -= 6 * nl.My / l * alpha * (1 - alpha);

      // End shares of the applied moment: at α = 0 Node1 takes all of My, at α = 1 Node2 takes all
      // of it, and at α = 0.5 each end gets −0.25·My.
      nl1.My += nl.My * (1 - 4 * alpha + 3 * alpha * alpha);
      nl2.My -= nl.My * (alpha) * (2 - 3 * alpha);

      // Mz follows the same pattern as My, with the signs of the force pair reversed.
      nl1.Py -= 6 * nl.Mz / l * alpha * (1 - alpha);
      nl2.Py += 6 * nl.Mz / l * alpha * (1 - alpha);

      nl1.Mz += nl.Mz * (1 - 4 * alpha + 3 * alpha * alpha);
      nl2.Mz -= nl.Mz * (alpha) * (2 - 3 * alpha);

      // Both end loads are rotated by the transposed coordinate system matrix of the line;
      // Transform turns only their forces and moments.
      DenseMatrix T = (DenseMatrix)ln.CoordinateSystemMatrix().Transpose();

      nl1.Transform( T );
      nl2.Transform( T );

      // The end loads are added, not inserted, at slot ID−1, so loads already on the end nodes are
      // kept and summed.
      AddNodeLoad( ln.Node1.ID - 1, nl1 );
      AddNodeLoad( ln.Node2.ID - 1, nl2 );
    }

    /// <summary>
    /// Copies each load list entry by entry, keeping nulls in place so slots still match the mesh.
    /// The time variation is copied through Assign into the clone's own instance. Caches and Made
    /// flags are not copied, so the clone builds them anew on first use.
    /// </summary>
    public object Clone()
    {
      SubLoadCase clone = new SubLoadCase( Name );
      for (int i = 0; i < _nds.Count; i++)
        clone._nds.Add( _nds[i] != null ? (NodeLoad)_nds[i].Clone() : null );
      for (int i = 0; i < _lns.Count; i++)
        clone._lns.Add( _lns[i] != null ? (LineLoad)_lns[i].Clone() : null );
      for (int i = 0; i < _trs.Count; i++)
        clone._trs.Add( _trs[i] != null ? (TriangleLoad)_trs[i].Clone() : null );
      if (_TimeVariation != null)
        clone._TimeVariation.Assign( _TimeVariation );
      clone.Phi = Phi;
      clone.IsShimmy = IsShimmy;
      clone.ShimmyDirection = ShimmyDirection != null ? (Vector3)ShimmyDirection.Clone() : null;
      clone.ShimmyPeakAcceleration = ShimmyPeakAcceleration;
      return clone;
    }


    /// <summary>
    /// Adds coeff times slc to this case. Load lists are merged slot by slot; cached results are
    /// then combined when both sides have them, and otherwise marked for rebuilding.
    /// </summary>
    public void Add( SubLoadCase slc, double coeff )
    {
      // Taken before the lists are padded below, because padding with nulls would make an empty
      // case look non-empty.
      bool isempty = NodalLoads.Count==0 && LineLoads.Count==0 && TriangleLoads.Count==0;

      //Add Loads
      while ( slc.NodalLoads.Count > NodalLoads.Count )
        NodalLoads.Add( null );
      // After padding to slc's length, every slot of slc has a partner here. An empty partner gets
      // a scaled clone, and a filled one accumulates coeff times slc's load.
      for ( int i=0 ; i<slc.NodalLoads.Count ; i++ )
        if ( slc.NodalLoads[i] != null )
        {
          if ( NodalLoads[i]!=null )
            NodalLoads[i].Add( slc.NodalLoads[i], coeff );
          else
            NodalLoads[i] = (NodeLoad)slc.NodalLoads[i].Clone()*coeff;
        }
      while ( slc.LineLoads.Count > LineLoads.Count )
        LineLoads.Add( null );
      for ( int i=0 ; i<slc.LineLoads.Count ; i++ )
        if ( slc.LineLoads[i] != null )
        {
          if ( LineLoads[i]!=null )
            LineLoads[i].Add( slc.LineLoads[i], coeff );
          else
            LineLoads[i] = (LineLoad)slc.LineLoads[i].Clone()*coeff;
        }
      while ( slc.TriangleLoads.Count > TriangleLoads.Count )
        TriangleLoads.Add( null );
      for ( int i=0 ; i<slc.TriangleLoads.Count ; i++ )
        if ( slc.TriangleLoads[i] != null )
        {
          if ( TriangleLoads[i]!=null )
            TriangleLoads[i].Add( slc.TriangleLoads[i], coeff );
          else
            TriangleLoads[i] = (TriangleLoad)slc.TriangleLoads[i].Clone()*coeff;
        }

      //Add LoadVectors
      if ( isempty && slc.LoadVectorMade )
      {
        // An empty case takes slc's cached vector scaled by coeff; with coeff 1.5, an entry of 2
        // becomes 3.
        _lv = (Vector)slc._lv.Clone()*coeff;
        LoadVectorMade = true;
      }
      else if ( LoadVectorMade && slc.LoadVectorMade )
      {
        // With LoadVectorMade set, LoadVector ignores the null mesh and returns _lv itself, so
        // adding into lv1 updates this case's cache in place. If the lengths differ or either
        // cache is missing, the flag is cleared and the next LoadVector(m) rebuilds from the
        // merged loads.
        Vector lv1 = LoadVector(null);
        Vector lv2 = slc.LoadVector(null);
        if ( lv1.Rows==lv2.Rows )
        {
          for ( int i=0 ; i<lv1.Rows ; i++ )
            lv1[i] += lv2[i]*coeff;
          LoadVectorMade = true;
        }
        else
          LoadVectorMade = false;
      }
      else
        LoadVectorMade = false;

      //Add ThermalLineDeformations
      if ( isempty && slc.ThermalLineDeformationsMade )
      {
        // Nulls are kept so that entries still line up with mesh lines.
        _thline = new List<Vector>();
        for ( int i=0 ; i<slc._thline.Count ; i++ )
          if ( slc._thline[i]!=null )
            _thline.Add( slc._thline[i]*coeff );
          else
            _thline.Add( null );
        ThermalLineDeformationsMade = true;
      }
      else if ( ThermalLineDeformationsMade && slc.ThermalLineDeformationsMade )
      {
          // Walks this list's length and reads slc's entry at the same position, so slc's list
          // must be at least as long. A null entry here with a value in slc gets a scaled clone.
          for (int i = 0; i < _thline.Count; i++)
          {
              if (_thline[i] != null)
              {
                  if (slc._thline[i] != null)
                      _thline[i] += slc._thline[i] * coeff;
              }
              else
                  if (slc._thline[i] != null)
                      _thline[i] = (Vector)slc._thline[i].Clone() * coeff;
          }
          ThermalLineDeformationsMade = true;
      }

        else
            ThermalLineDeformationsMade = false;

      //Add ThermalLineLoadVectors
      if ( isempty && slc.ThermalLineLoadVectorMade )
      {
        // As the load vector above, the copy is scaled by coeff.
        _thllv = (Vector)slc._thllv.Clone()*coeff;
        ThermalLineLoadVectorMade = true;
      }
      else if ( ThermalLineLoadVectorMade && slc.ThermalLineLoadVectorMade )
      {
        // As with the load vector, the cached reference is returned and added into in place;
        // differing lengths clear the flag instead.
        Vector lv1 = ThermalLineLoadVector(null);
        Vector lv2 = slc.ThermalLineLoadVector(null);
        if ( lv1.Rows==lv2.Rows )
        {
          for ( int i=0 ; i<lv1.Rows ; i++ )
            lv1[i] += lv2[i]*coeff;
          ThermalLineLoadVectorMade = true;
        }
        else
          ThermalLineLoadVectorMade = false;
      }
      else
        ThermalLineLoadVectorMade = false;
    }

    /// <summary>
    /// Scans node, then line, then triangle loads, skipping null slots, and stops at the first one
    /// that reports loads. An empty case returns false.
    /// </summary>
    public bool ContainsLoads()
    {
      bool f = false; int i = 0;
      while (!f && i < NodalLoads.Count)
      { if (NodalLoads[i] != null) f = NodalLoads[i].ContainsLoads(); i++; }
      i = 0;
      while (!f && i < LineLoads.Count)
      { if (LineLoads[i] != null) f = LineLoads[i].ContainsLoads(); i++; }
      i = 0;
      while (!f && i < TriangleLoads.Count)
      { if (TriangleLoads[i] != null) f = TriangleLoads[i].ContainsLoads(); i++; }
      return f;
    }

    /// <summary>
    /// Same scan for thermal loads. NodeLoad always answers false, so only line and triangle loads
    /// can make this true.
    /// </summary>
    public bool ContainsThermalLoads()
    {
      bool f = false; int i = 0;
      while (!f && i < NodalLoads.Count)
      { if (NodalLoads[i] != null) f = NodalLoads[i].ContainsThermalLoads(); i++; }
      i = 0;
      while (!f && i < LineLoads.Count)
      { if (LineLoads[i] != null) f = LineLoads[i].ContainsThermalLoads(); i++; }
      i = 0;
      while (!f && i < TriangleLoads.Count)
      { if (TriangleLoads[i] != null) f = TriangleLoads[i].ContainsThermalLoads(); i++; }
      return f;
    }
  }
}
