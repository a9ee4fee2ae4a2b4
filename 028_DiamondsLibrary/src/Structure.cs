/*
 * Holds one analysis model as a mesh, geometry, ground model, results, load cases and combination
 * tree, and passes it whole through cloning and binary file storage. A new instance starts with
 * all six parts empty but non-null. Purify walks mesh entities and then the mesh info of geometry
 * entities. Saving serializes the whole object graph with BinaryFormatter, either on the caller's
 * thread or on a background call. Loading reads it back through the database's saved-types binder.
 * ResultObjectCount maps a result group to how many objects carry results of that kind.
 */
using System;
using System.Collections.Generic;
using ObvaNia;
using DiamondsLibrary.FEM;
using DiamondsLibrary.FEM.Elements;
using DiamondsLibrary.Geometry;
using DiamondsLibrary.FEM.Soil;
using DiamondsLibrary.Results;
using System.IO;
using DiamondsLibrary.Loads.Combinations;
using DiamondsLibrary.Loads.LoadCases;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GalreTia.Math.LinAlg;
using Database = ObvaNia.Database;

namespace DiamondsLibrary
{
    /// <summary>
    /// BinaryFormatter in WriteToFile only accepts this type because of this attribute, and every
    /// object reachable from the fields must be serializable too, or Serialize throws.
    /// </summary>
    [Serializable()]
    public class Structure : ICloneable
    {
        #region Attributes
        /// <summary>
        /// The Mesh of the current structure
        /// </summary>
        private MeshModel _mesh;
        /// <summary>
        /// The Geometry Model of the current structure
        /// </summary>
        private GeometryModel _geom;
        /// <summary>
        /// The Ground Model of the current structure
        /// </summary>
        private GroundModel _ground;
        /// <summary>
        /// The Result Model of the current structure
        /// </summary>
        private ResultModel _results;
        /// <summary>
        /// List of the load cases
        /// </summary>
        private List<LoadCase> _lc;
        /// <summary>
        /// The combination tree
        /// </summary>
        private CombinationTree _ct;
        #endregion

        #region Accessorial methods
        public MeshModel Mesh
        {
            get
            {
                return this._mesh;
            }
            set
            {
                this._mesh = value;
            }
        }
        public GeometryModel Geometry
        {
            get
            {
                return this._geom;
            }
            set
            {
                this._geom = value;
            }
        }
        public GroundModel Ground
        {
            get
            {
                return this._ground;
            }
            set
            {
                this._ground = value;
            }
        }
        public ResultModel Results
        {
            get
            {
                return this._results;
            }
            set
            {
                this._results = value;
            }
        }
        public List<LoadCase> LoadCases
        {
            get
            {
                return this._lc;
            }
            set
            {
                this._lc = value;
            }
        }
        public CombinationTree CombinationTree
        {
            get
            {
                return this._ct;
            }
            set
            {
                this._ct = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Every part starts as a new empty object, so callers can add nodes, load cases and so on
        /// without null checks unless a setter later assigns null.
        /// </summary>
        public Structure()
		{
            this._mesh = new MeshModel();
            this._geom = new GeometryModel();
            this._ground = new GroundModel();
            this._results = new ResultModel();
            this._lc = new List<LoadCase>();
            this._ct = new CombinationTree();
        }
		#endregion

        #region Methods
        /// <summary>
        /// Purify the values, given by the solver, of the structure
        /// </summary>
        public void Purify()
        {
            // Mesh nodes, lines and triangles are processed first, then the mesh info attached to
            // geometry points, bars and plates.
            foreach (Node node in this.Mesh.Nodes) node.Purify();
            foreach (Line line in this.Mesh.Lines) line.Purify();
            foreach (Triangle triangle in this.Mesh.Triangles) triangle.Purify();
            foreach (Point point in this.Geometry.Points) point.MeshInfo.Purify();
            foreach (Bar bar in this.Geometry.Bars) bar.MeshInfo.Purify();
            foreach (Plate plate in this.Geometry.Plates) plate.MeshInfo.Purify();
        }
        /// <summary>
        /// Each of the 12 rows gets one 1, and each column is used once. Multiplying by a vector v
        /// reorders it: result[0..5] = v[3], v[0], v[4], v[1], v[5], v[2]. This interleaves the
        /// second half of each six-entry block with the first half, and the same pattern repeats
        /// for entries 6 to 11.
        /// </summary>
        public static DenseMatrix PermutationMatrix()
        {
            DenseMatrix res = new DenseMatrix(12);

            res[0, 3] = 1;
            res[1, 0] = 1;
            res[2, 4] = 1;
            res[3, 1] = 1;
            res[4, 5] = 1;
            res[5, 2] = 1;

            res[6, 9] = 1;
            res[7, 6] = 1;
            res[8, 10] = 1;
            res[9, 7] = 1;
            res[10, 11] = 1;
            res[11, 8] = 1;
            return res;
        }
        #endregion
        #region Cloning
        /// <summary>
        /// Deep copy of the current instance
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The fresh instance already holds empty ground, results and combination tree, so a
            // null part in the source becomes an empty one in the copy rather than null. Mesh,
            // geometry and the load-case list are used without checks and must be non-null.
            Structure tmp = new Structure();
            tmp._mesh = (MeshModel)this._mesh.Clone();
            tmp._geom = (GeometryModel)this._geom.Clone();
            if (this._ground != null) tmp._ground = (GroundModel)this._ground.Clone();
            if (this._results != null) tmp._results = (ResultModel)this._results.Clone();
            if (this._ct != null) tmp._ct = (CombinationTree)this._ct.Clone();
            // Load cases are cloned one by one into the clone's own new list, so the two
            // structures share neither the list nor its items.
            for (int i = 0; i < this._lc.Count; i++) tmp._lc.Add((LoadCase)this._lc[i].Clone());
            return tmp;
        }
        #endregion
        #region Load - save a structure
        public void WriteToFileAsync(string path)
        {
            Database.WriteToFileDelegate DB = new Database.WriteToFileDelegate(WriteToFile);
            // BeginInvoke runs WriteToFile on a thread-pool thread and returns at once. The caller
            // gets no handle to wait on or to learn whether the save succeeded.
            DB.BeginInvoke(path, delegate(IAsyncResult ar)
            {
                try
                {
                    // EndInvoke rethrows any exception from WriteToFile here. It is caught and
                    // only its message is printed to the console.
                    DB.EndInvoke(ar);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }, null);
        }
        public void WriteToFile(string path)
        {
            //Save
            using (FileStream frs = new FileStream(path, FileMode.Create))
            {
                IFormatter frmt = new BinaryFormatter();
                frmt.Serialize(frs, this);
            }
        }
        public static Structure ReadFromFile(string path)
        {
            Structure DB;
            // A missing file returns null rather than throwing, so callers must check the result.
            if (File.Exists(path))
            {
                IFormatter frmt;
                //Load the Database.
                using (FileStream rt = new FileStream(path, FileMode.Open))
                {
                    // Types named in the stream are resolved through the database's
                    // SavedTypesBinder before objects are rebuilt.
                    frmt = new BinaryFormatter { Binder = new Database.SavedTypesBinder() };
                    // If the stream's root object is not a Structure, this cast throws
                    // InvalidCastException.
                    DB = (Structure)frmt.Deserialize(rt);
                }
                return DB;
            }
            else 
                return null;
        }
        #endregion

        #region Inexpensive methods

        public int ResultObjectCount(ResultGroup rg)
        {
            int count = 0;
            switch (rg)
            {
                // Nodal groups count mesh nodes directly, while line and triangle groups take
                // their counts from the result model.
                case ResultGroup.NodalDisplacement: 
                case ResultGroup.NodalReaction: 
                    count = this.Mesh.Nodes.Count;
                    break;
                case ResultGroup.LineReaction: 
                case ResultGroup.LineInternalForces: 
                case ResultGroup.LineReinforcement: 
                case ResultGroup.LineVerification: 
                case ResultGroup.LineStress: 
                case ResultGroup.Line2ndOrder: 
                case ResultGroup.LineCracking: 
                    count = this.Results.LineResultCount;
                    break;
                case ResultGroup.TriangleReaction: 
                case ResultGroup.TriangleInternalForces:
                case ResultGroup.TriangleReinforcement:
                case ResultGroup.TriangleVerification:
                case ResultGroup.TriangleStress:
                case ResultGroup.TriangleCracking: 
                    count = this.Results.TriangleResultCount;
                    break;
                // NoResult, BucklingInfo, ModalInfo and any other value leave count at 0.
                case ResultGroup.NoResult: 
                    break;
                case ResultGroup.BucklingInfo: 
                    break;
                case ResultGroup.ModalInfo:
                    break;
                default:
                    break;
            }

            return count;
        }

        #endregion
    }
}
