using System;
using GalreTia.Math.LinAlg;
using DiamondsLibrary.Loads;
using DiamondsLibrary.Materials;
using DiamondsLibrary.Sections;
using DS = DiamondsLibrary.FEM.Soil;


namespace DiamondsLibrary.FEM.Elements
{
	/// <summary>
	/// A triangular finite element.
	/// </summary>
	[Serializable]
    public class Triangle : FiniteElement
	{
        /// <summary>
        /// Soil pressures on the outside
        /// </summary>
        public DS.Region OutsideSoil = null; 
        
        /// <summary>
        /// Soil pressures on the inside
        /// </summary>
        public DS.Region InsideSoil = null;

		/// <summary>
		/// The first node.
		/// </summary>
		public Node    Node1 = null;
		
		/// <summary>
		/// The second node.
		/// </summary>
		public Node    Node2 = null;
		
		/// <summary>
		/// The third node.
		/// </summary>
		public Node    Node3 = null;

        /// <summary>
		/// The section it uses.
		/// </summary>
        public SectionPlate    Section	= null;

        /// <summary>
        /// Flag determining whether torsion due to eccentric loads is taken into account.
        /// </summary>
        public bool WithTorsionOnMass = false;


        /// <summary>
        /// The node with the given index.
        /// </summary>
        public Node Node(int index)
        {
            // Nodes are numbered from 1, not 0.
            switch (index)
            {
                case 1:
                    return Node1;
                case 2:
                    return Node2;
                case 3:
                    return Node3;
                default:
                    throw new ArgumentOutOfRangeException("Nodes are labeled 1 to 3");
            }
        }


        /// <summary>
        /// Initialize the Triangle with an id and nodes.
        /// </summary>
        /// <param name="id">The triangle's id.</param>
        /// <param name="nd1">The first node.</param>
        /// <param name="nd2">The second node.</param>
        /// <param name="nd3">The thrid node.</param>
        public Triangle(int id, Node nd1, Node nd2, Node nd3)
        {
            this.ID = id;
            this.Node1 = nd1; this.Node2 = nd2; this.Node3 = nd3;
        }


        /// <summary>
        /// Determine local-to-global transformation matrix.
        /// </summary>
        public DenseMatrix TransformationMatrix
        {
            get
            {
                // This is an 18x18 matrix with six degrees of freedom per node; the 6x6 block for
                // node 1 is filled first.
                DenseMatrix T = new DenseMatrix(18);
                // first row in local stiffness matrix (torsional displ.)
                T[0, 0] = LocalCS.AxisY.Y;
                T[0, 3] = LocalCS.AxisY.X;
                T[0, 4] = LocalCS.AxisY.Z;
                //
                // second row in local stiffness matrix (in-plane rot.)
                T[1, 1] = LocalCS.AxisX.X;
                T[1, 2] = LocalCS.AxisX.Z;
                T[1, 5] = LocalCS.AxisX.Y;
                //
                // third row in local stiffness matrix (in-plane rot.)
                T[2, 1] = LocalCS.AxisZ.X;
                T[2, 2] = LocalCS.AxisZ.Z;
                T[2, 5] = LocalCS.AxisZ.Y;
                //
                // fourth row in local stiffness matrix (translation)
                T[3, 0] = LocalCS.AxisX.Y;
                T[3, 3] = LocalCS.AxisX.X;
                T[3, 4] = LocalCS.AxisX.Z;
                //
                // fifth row in local stiffness matrix (translation)
                T[4, 0] = LocalCS.AxisZ.Y;
                T[4, 3] = LocalCS.AxisZ.X;
                T[4, 4] = LocalCS.AxisZ.Z;
                //
                // sixth row in local stiffness matrix (translational)
                T[5, 1] = LocalCS.AxisY.X;
                T[5, 2] = LocalCS.AxisY.Z;
                T[5, 5] = LocalCS.AxisY.Y;
                //
                // now define the complete matrix T by
                // repeating this process
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        T[i + 6, j + 6] = T[i, j];
                        T[i + 12, j + 12] = T[i, j];
                    }
                }
                return T;
            }
        }

        /// <summary>
        /// Calculate the surface area of the triangle.
        /// </summary>
        public double Surface
        {
            get
            {
                Vector3 v1 = Node2.Location - Node1.Location;
                Vector3 v2 = Node3.Location - Node1.Location;
                // The area is half the cross-product norm, and it is zero when the nodes are
                // collinear.
                return ((Vector)(Vector3.CrossProduct(v1, v2))).Norm / 2;
            }
        }

        /// <summary>
        /// Get the global vector pointing to the center of gravity of the triangle.
        /// </summary>
        /// <returns>A global vector pointing to the center of gravity.</returns>
        public Vector3 CoG
        {
            get
            {
                return (Node1.Location + Node2.Location + Node3.Location) / 3;
            }
        }

        /// <summary>
        /// Returns the local coordinates of node 1, i.e. (0, 0) 
        /// </summary>
        public Vector2 LocalCoord1
        {
            // Node 1 is the local origin; x runs along AxisX and y along AxisZ.
            get { return new Vector2(0.0, 0.0); }
        }

        /// <summary>
        /// Returns the local coordinates of node 2
        /// </summary>
        public Vector2 LocalCoord2
        {
            get
            {
                Vector3 Diff = Node2.Location - Node1.Location;
                return new Vector2((Vector)Diff * (Vector)LocalCS.AxisX, 
                                    (Vector)Diff * (Vector)LocalCS.AxisZ);
            }
        }

        /// <summary>
        /// Returns the local coordinates of node 3
        /// </summary>
        public Vector2 LocalCoord3
        {
            get
            {
                Vector3 Diff = Node3.Location - Node1.Location;
                return new Vector2((Vector)Diff * (Vector)LocalCS.AxisX,
                                    (Vector)Diff * (Vector)LocalCS.AxisZ);
            }
        }


   
        /// <summary>
        /// Each node owns six local degrees of freedom: 0-2 take the DKT bending terms and 3-5 the
        /// LST membrane terms, so node 2 starts at 6 and node 3 at 12.
        /// </summary>
        public override DenseMatrix LocalStiffness()
        {
            DenseMatrix LocalStiffness = new DenseMatrix(18, 18);
            DenseMatrix KDKT = CalculateDKT();
            DenseMatrix KLST = CalculateLST();

            // Only the diagonal and upper off-diagonal 3x3 blocks are filled here;
            // MakeSymmetricLowerTriangle mirrors them, so a block written below the diagonal would
            // be overwritten or lost.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Bending and membrane blocks never share a row and column, so the two
                    // behaviours stay uncoupled in the local matrix.
                    LocalStiffness[i, j] = KDKT[i, j];
                    LocalStiffness[i + 3, j + 3] = KLST[i, j];
                    LocalStiffness[i, j + 6] = KDKT[i, j + 3];
                    LocalStiffness[i + 3, j + 9] = KLST[i, j + 3];
                    LocalStiffness[i, j + 12] = KDKT[i, j + 6];
                    LocalStiffness[i + 3, j + 15] = KLST[i, j + 6];
                    LocalStiffness[i + 6, j + 6] = KDKT[i + 3, j + 3];
                    LocalStiffness[i + 9, j + 9] = KLST[i + 3, j + 3];
                    LocalStiffness[i + 6, j + 12] = KDKT[i + 3, j + 6];
                    LocalStiffness[i + 9, j + 15] = KLST[i + 3, j + 6];
                    LocalStiffness[i + 12, j + 12] = KDKT[i + 6, j + 6];
                    LocalStiffness[i + 15, j + 15] = KLST[i + 6, j + 6];
                }
            }

            LocalStiffness.MakeSymmetricLowerTriangle();
            return LocalStiffness;
        }

        /// <summary>
        /// Returns the local mass matrix of the element.
        /// </summary>
        public override DenseMatrix LocalMass()
        {
            DenseMatrix Mass = new DenseMatrix(18, 18);

            double a2_a3 = LocalCoord2.Y - LocalCoord3.Y;
            double a3_a1 = LocalCoord3.Y - LocalCoord1.Y;
            double a1_a2 = LocalCoord1.Y - LocalCoord2.Y;
            double b3_b2 = LocalCoord3.X - LocalCoord2.X;
            double b1_b3 = LocalCoord1.X - LocalCoord3.X;
            double b2_b1 = LocalCoord2.X - LocalCoord1.X;


            // The mass terms scale with x, which is twice the mass of the plate; for example,
            // Surface 0.5, Volume 0.2 and Density 2500 give x = 500, A = 41.67 and B = 20.83.
            double x = 2 * Surface * Section.Volume * Material.Density;
            // A membrane plate carries no translational or rotational mass through these terms.
            if (Section is MembranePlate)
                x = ZERO;
 
            // A = x/12 on the diagonal and B = x/24 off it follow the consistent linear-triangle
            // pattern; one row sums to x/12 + 2*x/24 = x/6, one third of the plate mass.
            double A = x / 12;
            double B = x / 24;
            Mass[3, 3] = A;
            Mass[3, 9] = B;
            Mass[3, 15] = B;
            Mass[4, 4] = A;
            Mass[4, 10] = B;
            Mass[4, 16] = B;
            Mass[9, 9] = A;
            Mass[9, 15] = B;
            Mass[10, 10] = A;
            Mass[10, 16] = B;
            Mass[15, 15] = A;
            Mass[16, 16] = A;

            // The eccentricity terms couple the in-plane translations 3, 4, 9, 10, 15 and 16 with
            // the rotations 5, 11 and 17, and they are built from the same corner differences as
            // the LST matrices.
            if( WithTorsionOnMass )
            {
                Mass[3, 5] = x * (a1_a2 - a3_a1) / 120;
                Mass[4, 5] = x * (b2_b1 - b1_b3) / 120;
                Mass[5, 5] = x * (Math.Pow(b2_b1, 2) - b1_b3 * b2_b1 + Math.Pow(b1_b3, 2) + Math.Pow(a1_a2, 2) - a3_a1 * a1_a2 + Math.Pow(a3_a1, 2)) / 720;
                Mass[5, 9] = x * (2 * a1_a2 - a3_a1) / 240;
                Mass[5, 10] = x * (2 * b2_b1 - b1_b3) / 240;

                Mass[3, 11] = -x * (2 * a1_a2 - a2_a3) / 240;
                Mass[4, 11] = -x * (2 * b2_b1 - b3_b2) / 240;
                Mass[5, 11] = -x * (2 * Math.Pow(b2_b1, 2) - (b1_b3 + b3_b2) * b2_b1 + b3_b2 * b1_b3 + 2 * Math.Pow(a1_a2, 2) - (a3_a1 + a2_a3) * a1_a2 + a2_a3 * a3_a1) / 1440;
                Mass[9, 11] = -x * (a1_a2 - a2_a3) / 120;
                Mass[10, 11] = -x * (b2_b1 - b3_b2) / 120;
                Mass[11, 11] = x * (Math.Pow(b2_b1, 2) - b3_b2 * b2_b1 + Math.Pow(b3_b2, 2) + Math.Pow(a1_a2, 2) - a2_a3 * a1_a2 + Math.Pow(a2_a3, 2)) / 720;

                Mass[5, 15] = x * (a1_a2 - 2 * a3_a1) / 240;
                Mass[11, 15] = -x * (a1_a2 - 2 * a2_a3) / 240;

                Mass[5, 16] = x * (b2_b1 - 2 * b1_b3) / 240;
                Mass[11, 16] = -x * (b2_b1 - 2 * b3_b2) / 240;

                Mass[3, 17] = x * (2 * a3_a1 - a2_a3) / 240;
                Mass[4, 17] = x * (2 * b1_b3 - b3_b2) / 240;
                Mass[5, 17] = -x * (2 * Math.Pow(b1_b3, 2) + (b3_b2 - b1_b3) * b2_b1 - b3_b2 * b1_b3 + 2 * Math.Pow(a3_a1, 2) + (a2_a3 - a3_a1) * a1_a2 - a2_a3 * a3_a1) / 1440;
                Mass[9, 17] = -x * (2 * a2_a3 - a3_a1) / 240;
                Mass[10, 17] = -x * (2 * b3_b2 - b1_b3) / 240;
                Mass[11, 17] = -x * (2 * Math.Pow(b3_b2, 2) + (b1_b3 - b3_b2) * b2_b1 - b3_b2 * b1_b3 + 2 * Math.Pow(a2_a3, 2) + (a3_a1 - a2_a3) * a1_a2 - a2_a3 * a3_a1) / 1440;
                Mass[15, 17] = x * (a3_a1 - a2_a3) / 120;
                Mass[16, 17] = x * (b1_b3 - b3_b2) / 120;
                Mass[17, 17] = x * (Math.Pow(b3_b2, 2) - b1_b3 * b3_b2 + Math.Pow(b1_b3, 2) + Math.Pow(a2_a3, 2) - a3_a1 * a2_a3 + Math.Pow(a3_a1, 2)) / 720;
            }

            // With x zero for a membrane plate, only this tiny value keeps the bending-translation
            // diagonal nonzero; every other mass term stays zero.
            if (Section is MembranePlate)
            {
                double xl = 0.000000000001;
                double A2 = 0.5 * xl;
                Mass[0, 0] = xl;
                Mass[0, 6] = A2;
                Mass[0, 12] = A2;
                Mass[6, 6] = xl;
                Mass[6, 12] = A2;
                Mass[12, 12] = xl;
            }
            else
            {
                Mass[0, 0] = A; //xx = yy = zz
                Mass[0, 6] = B;
                Mass[0, 12] = B;
                Mass[6, 6] = A;
                Mass[6, 12] = B;
                Mass[12, 12] = A;
            }

            // As with the stiffness, only upper entries are set before the matrix is mirrored.
            Mass.MakeSymmetricLowerTriangle();
            return Mass;
        }


        public override string ToString()
        {
            return this.ID + ": " + this.Node1.ID + " -> " + this.Node2.ID + " -> " + this.Node3.ID;
        }
		
		/// <summary>
		/// Returns the local bending stiffness matrix of the element.
		/// It uses the Discrete Kirchoff Theory for Triangles (DKT) 
		/// for bending stiffnesses.
		/// </summary>
		protected virtual DenseMatrix CalculateDKT()
		{
            // Get the section matrix
            DenseMatrix D = Section.Ddkt(Material);

            // stiffness matrix for local node 1
            DenseMatrix DKT1 = DetermineKforDKT(D, 0, 0.5);
            // stiffness matrix for local node 2
            DenseMatrix DKT2 = DetermineKforDKT(D, 0.5, 0.5);
            // stiffness matrix for local node 3
            DenseMatrix DKT3 = DetermineKforDKT(D, 0.5, 0);
            // determine local stiffness matrix for the node order 1-2-3
            DenseMatrix LocalKDKT = (DKT1 + DKT2 + DKT3) / 3;

            //done
			return LocalKDKT;
		}


        /// <summary>
        /// Initialize the B matrix of the DKT element at the point (xi, eta).
        /// </summary>
        /// <returns>The 3x9 B matrix.</returns>
        protected virtual DenseMatrix CalculateBforDKT(double xi, double eta)
        {
            // initialize Bdkt-matrix
            DenseMatrix Bdkt = new DenseMatrix(3, 9);

            // local x,y coordinates of the nodes
            Vector2 LocalPoint1 = LocalCoord1;
            Vector2 LocalPoint2 = LocalCoord2;
            Vector2 LocalPoint3 = LocalCoord3;

            // edge vectors
            Vector2 Edge23 = LocalPoint3 - LocalPoint2;
            Vector2 Edge31 = LocalPoint1 - LocalPoint3;
            Vector2 Edge12 = LocalPoint2 - LocalPoint1;
            double[] L_IJ = new double[3] { Edge23 * Edge23, Edge31 * Edge31, Edge12 * Edge12 }; //dim 3

            // Each array holds the three edge terms in the order 23, 31, 12; a zero-length edge
            // makes L_IJ zero and these divisions blow up.
            double[] P_i = new double[3] { -6 * Edge23.X / L_IJ[0], -6 * Edge31.X / L_IJ[1], -6 * Edge12.X / L_IJ[2] }; //dim 3
            double[] q_i = new double[3] { -6 * Edge23.Y / L_IJ[0], -6 * Edge31.Y / L_IJ[1], -6 * Edge12.Y / L_IJ[2] }; //dim 3

            double[] r_i = new double[3] { 3 * Edge23.X * Edge23.Y / L_IJ[0], 3 * Edge31.X * Edge31.Y / L_IJ[1], 3 * Edge12.X * Edge12.Y / L_IJ[2] }; //dim 3
            double[] t_i = new double[3] { 3 * Edge23.Y * Edge23.Y / L_IJ[0], 3 * Edge31.Y * Edge31.Y / L_IJ[1], 3 * Edge12.Y * Edge12.Y / L_IJ[2] }; //dim 3

            Vector HxXi = new Vector(new double[9]
            {
                P_i[2] * (1 - 2 * xi) + (P_i[1] - P_i[2]) * eta,
                r_i[2] * (1 - 2 * xi) - (r_i[1] + r_i[2]) * eta,
                -4 + 6 * (xi + eta) + t_i[2] * (1 - 2 * xi) - eta * (t_i[1] + t_i[2]),
                -P_i[2] * (1 - 2 * xi) + eta * (P_i[0] + P_i[2]),
                r_i[2] * (1 - 2 * xi) - eta * (r_i[2] - r_i[0]),
                -2 + 6 * xi + t_i[2] * (1 - 2 * xi) + eta * (t_i[0] - t_i[2]),
                -eta * (P_i[1] + P_i[0]),
                eta * (r_i[0] - r_i[1]),
                -eta * (t_i[1] - t_i[0])
            });

            Vector HyXi = new Vector(new double[9]
            {
                q_i[2] * (1 - 2 * xi) + eta * (q_i[1] - q_i[2]),
                1 + t_i[2] * (1 - 2 * xi) - eta * (t_i[1] + t_i[2]),
                -r_i[2] * (1 - 2 * xi) + eta * (r_i[1] + r_i[2]),
                -q_i[2] * (1 - 2 * xi) + eta * (q_i[0] + q_i[2]),
                -1 + t_i[2] * (1 - 2 * xi) + eta * (t_i[0] - t_i[2]),
                -r_i[2] * (1 - 2 * xi) - eta * (r_i[0] - r_i[2]),
                -eta * (q_i[0] + q_i[1]),
                eta * (t_i[0] - t_i[1]),
                -eta * (r_i[0] - r_i[1])
            });

            Vector HxEta = new Vector(new double[9]
            {
                -P_i[1] * (1 - 2 * eta) - xi * (P_i[2] - P_i[1]),
                r_i[1] * (1 - 2 * eta) - xi * (r_i[1] + r_i[2]),
                -4 + 6 * (xi + eta) + t_i[1] * (1 - 2 * eta) - xi * (t_i[1] + t_i[2]),
                xi * (P_i[0] + P_i[2]),
                xi * (r_i[0] - r_i[2]),
                -xi * (t_i[2] - t_i[0]),
                P_i[1] * (1 - 2 * eta) - xi * (P_i[0] + P_i[1]),
                r_i[1] * (1 - 2 * eta) + xi * (r_i[0] - r_i[1]),
                -2 + 6 * eta + t_i[1] * (1 - 2 * eta) + xi * (t_i[0] - t_i[1])
            });

            Vector HyEta = new Vector(new double[9]
            {
                -q_i[1] * (1 - 2 * eta) - xi * (q_i[2] - q_i[1]),
                1 + t_i[1] * (1 - 2 * eta) - xi * (t_i[1] + t_i[2]),
                -r_i[1] * (1 - 2 * eta) + xi * (r_i[1] + r_i[2]),
                xi * (q_i[0] + q_i[2]),
                xi * (t_i[0] - t_i[2]),
                -xi * (r_i[0] - r_i[2]),
                q_i[1] * (1 - 2 * eta) - xi * (q_i[0] + q_i[1]),
                -1 + t_i[1] * (1 - 2 * eta) + xi * (t_i[0] - t_i[1]),
                -r_i[1] * (1 - 2 * eta) - xi * (r_i[0] - r_i[1])
            });

            // A zero area, from collinear nodes, makes every curvature term below infinite or NaN.
            double TwiceSurface = 2 * Surface; //dim 1

            //Vectors with wx and wy (the second derivatives to x and y respectively):
            Vector wx = Edge31.Y / TwiceSurface * HxXi + Edge12.Y / TwiceSurface * HxEta;
            Vector wy = -Edge31.X / TwiceSurface * HyXi + -Edge12.X / TwiceSurface * HyEta;
            Vector wxy = -Edge31.X / TwiceSurface * HxXi + -Edge12.X / TwiceSurface * HxEta +
                Edge31.Y / TwiceSurface * HyXi + Edge12.Y / TwiceSurface * HyEta;

            // Rows are curvature about x, curvature about y and twist, in the order Ddkt expects.
            for (int i = 0; i < 9; i++)
            {
                Bdkt[0, i] = wx[i]; //row 1 of Bdkt
                Bdkt[1, i] = wy[i]; //row 2 of Bdkt
                Bdkt[2, i] = wxy[i]; //row 3 of Bdkt
            }
            //now Bdkt defined
            return Bdkt;
        }


		/// <summary>
		/// Helper function to calculate the DKT stiffness matrix contribution from a single Gauss point.
		/// </summary>
        private DenseMatrix DetermineKforDKT(DenseMatrix D, double xi, double eta)
        {
            // calculate the B-matrix for DKT
            DenseMatrix Bdkt = CalculateBforDKT(xi, eta); //dim 3x9

            // The three-point rule weights each point by area/3; the area is applied here and the
            // 1/3 is applied by the caller's averaging.
            double SurfaceTriangle = this.Surface; //dim 1

            // BT*D
            DenseMatrix BtD = new DenseMatrix(9, 3);
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 3; k++)
                        BtD[i, j] += Bdkt[k, i] * D[k, j];
                }
            }
            //stiffness matrix for the kth Gauss point in nodal coordinates:
            DenseMatrix DKTnodal = new DenseMatrix(9, 9);

            for (int i = 0; i < 9; i++)
            {
                // Only j >= i is computed and then mirrored, which halves the work and keeps the
                // result exactly symmetric.
                for (int j = i; j < 9; j++)
                {
                    for (int k = 0; k < 3; k++)
                        DKTnodal[i, j] += BtD[i, k] * Bdkt[k, j];

                    DKTnodal[i, j] *= SurfaceTriangle;
                    DKTnodal[j, i] = DKTnodal[i, j];
                }
            }

            return DKTnodal;
        }



		/// <summary>
		/// Returns the local stiffness matrix of the element.
		/// It uses the Linear Strain Triangular (LST) element for the stretching
		/// stiffnesses.
		/// </summary>
		protected virtual DenseMatrix CalculateLST()
		{

            // Calculate G-matrix for LST
			DenseMatrix GlstT = CalculateGforLST();

            // local x,y coordinates of the nodes
            Vector2 LocalPoint1 = LocalCoord1;
            Vector2 LocalPoint2 = LocalCoord2;
            Vector2 LocalPoint3 = LocalCoord3;
            double a2_a3 = LocalPoint2.Y - LocalPoint3.Y;
            double a3_a1 = LocalPoint3.Y - LocalPoint1.Y;
            double a1_a2 = LocalPoint1.Y - LocalPoint2.Y;
            double b3_b2 = LocalPoint3.X - LocalPoint2.X;
            double b1_b3 = LocalPoint1.X - LocalPoint3.X;
            double b2_b1 = LocalPoint2.X - LocalPoint1.X;


            // Calculate T-matrix for LST
            DenseMatrix TlstT = CalculateTlstforLST(a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1);
			
            // Get the D-matrix
			DenseMatrix D = Section.Dlst(Material);

            // stiffness matrix for local node 1
            DenseMatrix LST1 = DetermineKforLST(D, 0, 0.5, a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1, GlstT, TlstT);
            // stiffness matrix for local node 2
            DenseMatrix LST2 = DetermineKforLST(D, 0.5, 0.5, a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1, GlstT, TlstT);
            // stiffness matrix for local node 3
            DenseMatrix LST3 = DetermineKforLST(D, 0.5, 0, a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1, GlstT, TlstT);
            // determine local stiffness matrix for the node order 1-2-3
            DenseMatrix LocalKLST = (LST1 + LST2 + LST3) / 3;

            //done
            return LocalKLST;
		}


		/// <summary>
		/// This picks eps_x from du/dx, eps_y from dv/dy and gamma_xy as du/dy + dv/dx out of the
		/// four displacement gradients.
		/// </summary>
		private DenseMatrix CalculateGforLST()
		{
			DenseMatrix GlstT = new DenseMatrix(3, 4);
			GlstT[0, 0] = 1;
			GlstT[1, 3] = 1;
			GlstT[2, 1] = 1;
			GlstT[2, 2] = 1;

			return GlstT;
		}


		/// <summary>
		/// The parameters receive the corner differences a2_a3, a3_a1, a1_a2 and b3_b2, b1_b3,
		/// b2_b1 in that order, so B1 to B3 are the y differences and C1 to C3 the x differences.
		/// </summary>
		private DenseMatrix CalculateTlstforLST(double B1, double B2, double B3, double C1, double C2, double C3)
		{
			// This maps the 9 corner values (u, v and in-plane rotation per corner) to the 12
			// quadratic nodal values: u at 3 corners and 3 midsides, then v at the same 6 points.
			DenseMatrix TlstT = new DenseMatrix(12, 9);
			TlstT[0, 0] = 1;
			TlstT[1, 3] = 1;
			TlstT[2, 6] = 1;

			// A midside value is the mean of its two corners plus an edge-length term times the
			// difference of their rotations over 8.
			TlstT[3, 0] = 1.0 / 2;
			TlstT[3, 2] = B3 / 8;
			TlstT[3, 3] = 1.0 / 2;
			TlstT[3, 5] = -B3 / 8;

			TlstT[4, 3] = 1.0 / 2;
			TlstT[4, 5] = B1 / 8;
			TlstT[4, 6] = 1.0 / 2;
			TlstT[4, 8] = -B1 / 8;

			TlstT[5, 0] = 1.0 / 2;
			TlstT[5, 2] = -B2 / 8;
			TlstT[5, 6] = 1.0 / 2;
			TlstT[5, 8] = B2 / 8;

			TlstT[6, 1] = 1;
			TlstT[7, 4] = 1;
			TlstT[8, 7] = 1;

			TlstT[9, 1] = 1.0 / 2;
			TlstT[9, 2] = C3 / 8;
			TlstT[9, 4] = 1.0 / 2;
			TlstT[9, 5] = -C3 / 8;

			TlstT[10, 4] = 1.0 / 2;
			TlstT[10, 5] = C1 / 8;
			TlstT[10, 7] = 1.0 / 2;
			TlstT[10, 8] = -C1 / 8;

			TlstT[11, 1] = 1.0 / 2;
			TlstT[11, 2] = -C2 / 8;
			TlstT[11, 7] = 1.0 / 2;
			TlstT[11, 8] = C2 / 8;

			return TlstT;

		}


		/// <summary>
		/// Helper function to calculate the LST B-matrix at a single Gauss point.
		/// </summary>
		/// <returns>The B-matrix at the point (xi, eta)</returns>
		protected virtual DenseMatrix CalculateBforLST(double xi, double eta, double B1, double B2, double B3, double C1, double C2, double C3, DenseMatrix G, DenseMatrix Tlst)
		{
			double SurfaceTriangle = Surface; //dim 1

			//dN/dxi & dN/deta vector sizes 6:
			Vector dN_dXi = new Vector(6) { [0] = 4 * xi + 4 * eta - 3, [1] = 4 * xi - 1, [3] = -4 * (eta + 2 * xi - 1), [4] = 4 * eta, [5] = -4 * eta };
			Vector dN_dEta = new Vector(6) { [0] = 4 * xi + 4 * eta - 3, [2] = 4 * eta - 1, [3] = -4 * xi, [4] = 4 * xi, [5] = -4 * (2 * eta + xi - 1) };

			// The factor 1/(2*area) with the corner differences converts xi and eta derivatives to
			// local x and y.
			Vector HlstT1 = 1 / 2.0 / SurfaceTriangle * (B2 * dN_dXi + B3 * dN_dEta);
			Vector HlstT2 = 1 / 2.0 / SurfaceTriangle * (C2 * dN_dXi + C3 * dN_dEta);

			DenseMatrix HlstTm = new DenseMatrix(4, 12);
			for (int i = 0; i < 6; i++)
			{
				HlstTm[0, i] = HlstT1[i];
				HlstTm[1, i] = HlstT2[i];
				HlstTm[2, i + 6] = HlstT1[i];
				HlstTm[3, i + 6] = HlstT2[i];
			}

			// The result is 3x9 in the same degree-of-freedom order as the Tlst columns.
			DenseMatrix BlstT = G * HlstTm * Tlst;

			return BlstT;
		}


		/// <summary>
		/// Helper function to calculate the LST stiffness matrix contribution from a single Gauss point.
		/// </summary>
		/// <returns>The contribution added to 'Klst' for a certain local node</returns>
		private DenseMatrix DetermineKforLST(DenseMatrix D, double Xi, double Eta, double B1, double B2, double B3, double C1, double C2, double C3, DenseMatrix GlstT, DenseMatrix TlstT)
		{
			// calculate the B-matrix for LST
			DenseMatrix BlstT = CalculateBforLST(Xi, Eta, B1, B2, B3, C1, C2, C3, GlstT, TlstT); //dim 3x9

			// BT*D
			DenseMatrix BtD = new DenseMatrix(9, 3);
			for (int i = 0; i < 9; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					for (int k = 0; k < 3; k++)
						BtD[i, j] += BlstT[k, i] * D[k, j];
				}
			}

			// The same area/3 weighting applies here as in the DKT path, with the 1/3 coming from
			// the caller's average.
			double SurfaceTriangle = Surface;
			//stiffness matrix for the kth Gauss point in nodal coordinates:
			DenseMatrix LSTnodal = new DenseMatrix(9, 9);
			for (int i = 0; i < 9; i++)
			{
				for (int j = i; j < 9; j++)
				{
					for (int k = 0; k < 3; k++)
						LSTnodal[i, j] += BtD[i, k] * BlstT[k, j];

					LSTnodal[i, j] *= SurfaceTriangle;
					LSTnodal[j, i] = LSTnodal[i, j];
				}
			}

			return LSTnodal;
		}


        /// <summary>
        /// Returns the contribution of 'tl' to the load vector:
        /// 
        /// 
        /// 
        /// </summary>
        public Vector DetermineLoadVector(TriangleLoad tl)
        {
            Vector LoadVector = new Vector(18);
            // A linearly varying pressure gives corner force area/12 * (2*p_own + p_other +
            // p_other); with a uniform p each corner gets area/3 * p.
            double PART = Surface / 12;


            //Loads EN2003: //EN2003: U=X, omega_z=Y and V=Z

            LoadVector[0] = PART * (2 * tl.Py1 + tl.Py2 + tl.Py3);
            LoadVector[3] = PART * (2 * tl.Px1 + tl.Px2 + tl.Px3);
            LoadVector[4] = PART * (2 * tl.Pz1 + tl.Pz2 + tl.Pz3);

            LoadVector[6] = PART * (tl.Py1 + 2 * tl.Py2 + tl.Py3);
            LoadVector[9] = PART * (tl.Px1 + 2 * tl.Px2 + tl.Px3);
            LoadVector[10] = PART * (tl.Pz1 + 2 * tl.Pz2 + tl.Pz3);

            LoadVector[12] = PART * (tl.Py1 + tl.Py2 + 2 * tl.Py3);
            LoadVector[15] = PART * (tl.Px1 + tl.Px2 + 2 * tl.Px3);
            LoadVector[16] = PART * (tl.Pz1 + tl.Pz2 + 2 * tl.Pz3);

            return LoadVector;
        }



        public Vector DetermineLocalThermalDeformation(TriangleLoad tl)
        {
            Vector Dloc = new Vector(18);

            // When the material or section is null, or the expansion coefficient is effectively
            // zero, the result stays an all-zero vector.
            if (Material != null && Section != null && Math.Abs(Material.ThermalExpansionCoefficient) > 1e-12)
            {
                // The curvature is the expansion times the temperature gradient over the section
                // depth DxxSup + DxxInf, scaled by 1000 to match the unit noted beside it.
                Dloc[ 1] = -Material.ThermalExpansionCoefficient * tl.DTempGrad1 / (Section.DxxSup + Section.DxxInf) * 1000; // [1000 radials]
                Dloc[ 2] = Dloc[ 1]; // same in v-direction
                Dloc[ 3] = -Material.ThermalExpansionCoefficient * tl.DTempUni1; // Dloc[ 3] is strain and not elongation
                Dloc[ 4] = Dloc[ 3]; // same in w-direction
                Dloc[ 7] = -Material.ThermalExpansionCoefficient * tl.DTempGrad2 / (Section.DxxSup + Section.DxxInf) * 1000; // [1000 radials]
                Dloc[ 8] = Dloc[ 7]; // same in v-direction
                Dloc[ 9] = -Material.ThermalExpansionCoefficient * tl.DTempUni2; // Dloc[ 9] is strain and not elongation
                Dloc[10] = Dloc[ 9]; // same in w-direction
                Dloc[13] = -Material.ThermalExpansionCoefficient * tl.DTempGrad3 / (Section.DxxSup + Section.DxxInf) * 1000; // [1000 radials]
                Dloc[14] = Dloc[13]; // same in v-direction
                Dloc[15] = -Material.ThermalExpansionCoefficient * tl.DTempUni3; // Dloc[15] is strain and not elongation
                Dloc[16] = Dloc[15]; // same in w-direction
            }

            return Dloc;
        }


        public Vector ThermalLoad(Vector deforms)
        {
            Vector ThermalLoad = new Vector(18);
            DenseMatrix D = Section.Ddkt(Material);
            // Only the mean of the three nodal curvatures and strains is used, so the thermal
            // field is treated as constant over the element.
            double chiTemp = (deforms[1] + deforms[7] + deforms[13]) / 3;
            // Equal curvature in x and y with zero twist is applied, giving an isotropic thermal
            // bending.
            Vector chiKappa = new Vector(3) { [0] = chiTemp, [1] = chiTemp };
            double surface = Surface / 3;

            // Summing B at the three points and multiplying by Surface/3 reproduces the same
            // three-point rule as the stiffness.
            DenseMatrix B = CalculateBforDKT(0.0, 0.5) + CalculateBforDKT(0.5, 0.5) + CalculateBforDKT(0.5, 0.0);

            DenseMatrix BtD = new DenseMatrix(9, 3);
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 3; k++)
                        BtD[i, j] += B[k, i] * D[k, j];
                }
            }

            Vector kappaTemp_Node = surface * (BtD * chiKappa);

            DenseMatrix DLST = Section.Dlst(Material);
            DenseMatrix GlstT = CalculateGforLST();

            Vector2 LocalPoint1 = LocalCoord1;
            Vector2 LocalPoint2 = LocalCoord2;
            Vector2 LocalPoint3 = LocalCoord3;
            double a2_a3 = LocalPoint2.Y - LocalPoint3.Y;
            double a3_a1 = LocalPoint3.Y - LocalPoint1.Y;
            double a1_a2 = LocalPoint1.Y - LocalPoint2.Y;
            double b3_b2 = LocalPoint3.X - LocalPoint2.X;
            double b1_b3 = LocalPoint1.X - LocalPoint3.X;
            double b2_b1 = LocalPoint2.X - LocalPoint1.X;

            DenseMatrix TlstT = CalculateTlstforLST(a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1);

            double chiEp = (deforms[3] + deforms[9] + deforms[15]) / 3;

            Vector chiEps = new Vector(3) { [0] = chiEp, [1] = chiEp };

            B = CalculateBforLST(0.0, 0.5, a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1, GlstT, TlstT) + 
                CalculateBforLST(0.5, 0.5, a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1, GlstT, TlstT) + 
                CalculateBforLST(0.5, 0.0, a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1, GlstT, TlstT);

            BtD = new DenseMatrix(9, 3);
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 3; k++)
                        BtD[i, j] += B[k, i] * DLST[k, j];
                }
            }

            Vector epsTemp_Node = surface * (BtD * chiEps);

            // The 9-entry bending and membrane vectors are interleaved back into six entries per
            // node: 0-2 bending and 3-5 membrane.
            for (int k = 0; k < 3; k++)
            {
                for (int i = 0; i < 3; i++)
                {
                    ThermalLoad[6 * k + i] = kappaTemp_Node[3 * k + i];
                    ThermalLoad[6 * k + i + 3] = epsTemp_Node[3 * k + i];
                }
            }

            return ThermalLoad;
        }


        /// <summary>
        /// Determine the moments at the three nodes by linear extrapolation of the moments at the Gauss points.
        /// </summary>
        public Vector DetermineMoments(Vector dloc, Vector chiTemp)
        {
            Vector epsTempPlate = null;

            if (chiTemp != null) { double[] vals = new double[3]; vals[0] = chiTemp[0]; vals[1] = chiTemp[1]; vals[2] = chiTemp[2]; epsTempPlate = new Vector(vals); }
            // The points here are (0.5,0), (0,0.5) and (0.5,0.5), which is a different order from
            // the stiffness rule; the extrapolation below depends on this order.
            Vector M1 = this.DetermineMoments(dloc, 0.5, 0, epsTempPlate); // mom is a 3x1 vect
            if (chiTemp != null) { double[] vals = new double[3]; vals[0] = chiTemp[3]; vals[1] = chiTemp[4]; vals[2] = chiTemp[5]; epsTempPlate = new Vector(vals); }
            Vector M2 = this.DetermineMoments(dloc, 0, 0.5, epsTempPlate); // mom is a 3x1 vect
            if (chiTemp != null) { double[] vals = new double[3]; vals[0] = chiTemp[6]; vals[1] = chiTemp[7]; vals[2] = chiTemp[8]; epsTempPlate = new Vector(vals); }
            Vector M3 = this.DetermineMoments(dloc, 0.5, 0.5, epsTempPlate); // mom is a 3x1 vect

            //dM_dxi = 2* (M3-M2)
            //dM_deta=2*   (M3-M1)
            double dM_dxi_X = 2 * (M3[0] - M2[0]);
            double dM_deta_X = 2 * (M3[0] - M1[0]);
            double dM_dxi_X2 = (M2[0] - 0.5 * dM_deta_X);
            double dM_deta_X2 = dM_dxi_X2;
            // For example, M1 = 1, M2 = 2 and M3 = 3 give b = 2, c = 4 and a = 0, so the corners
            // get 0, 2 and 4.
            double M_X1 = dM_deta_X2; //linear interpolate
            double M_X2 = dM_dxi_X + dM_dxi_X2; //linear interpolate
            double M_X3 = dM_deta_X + dM_dxi_X2; //linear interpolate

            double dM_dxi_y = 2 * (M3[1] - M2[1]);
            double dM_deta_y = 2 * (M3[1] - M1[1]);
            double dM_dxi_y2 = (M2[1] - 0.5 * dM_deta_y);
            double dM_deta_y2 = dM_dxi_y2;
            double M_y1 = dM_deta_y2; //linear interpolate
            double M_y2 = dM_dxi_y + dM_dxi_y2; //linear interpolate
            double M_y3 = dM_deta_y + dM_dxi_y2; //linear interpolate

            double dM_dxi_z = 2 * (M3[2] - M2[2]);
            double dM_deta_z = 2 * (M3[2] - M1[2]);
            double dM_dxi_z2 = (M2[2] - 0.5 * dM_deta_z);
            double dM_deta_z2 = dM_dxi_z2;
            double M_z1 = dM_deta_z2; //linear interpolate
            double M_z2 = dM_dxi_z + dM_dxi_z2; //linear interpolate
            double M_z3 = dM_deta_z + dM_dxi_z2; //linear interpolate

            // The output holds three values per corner, corner 1 first.
            double[] vvs = new double[9];
            vvs[0] = M_X1; vvs[1] = M_y1; vvs[2] = M_z1;
            vvs[3] = M_X2; vvs[4] = M_y2; vvs[5] = M_z2;
            vvs[6] = M_X3; vvs[7] = M_y3; vvs[8] = M_z3;

            return new Vector(vvs);
        }


        /// <summary>
        /// Only the first nine entries of dloc are read, so they must be the bending degrees of
        /// freedom in Bdkt column order.
        /// </summary>
        private Vector DetermineMoments(Vector dloc, double p1, double p2, Vector deltaTemp)
        {
            // dloc is inserted to find the moments belonging to these element nodal rotations.
            // initialize Bdkt-matrix
            DenseMatrix Bdkt = CalculateBforDKT(p1, p2); //dim 3x9
            DenseMatrix Dxxx = Section.Ddkt(Material); //size = 3x3
            Vector mom = new Vector(3); //default initialition
            if (deltaTemp != null)
                mom = Dxxx * deltaTemp;

            DenseMatrix BtD = new DenseMatrix(3, 9);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    for (int k = 0; k < 3; k++)
                        BtD[i, j] += Dxxx[i, k] * Bdkt[k, j];
                }
            }

            Vector mom2 = new Vector(3);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 9; j++)
                    mom2[i] += BtD[i, j] * dloc[j]; //N m/m'
            }

            // The thermal moment D*deltaTemp is subtracted from the elastic moment D*B*d.
            return mom2 - mom;
        }


        public Vector DetermineMembraneForces(Vector dloc, Vector epsTemp)
        {
            DenseMatrix GlstT = CalculateGforLST();

            // local x,y coordinates of the nodes
            Vector2 LocalPoint1 = LocalCoord1;
            Vector2 LocalPoint2 = LocalCoord2;
            Vector2 LocalPoint3 = LocalCoord3;
            double a2_a3 = LocalPoint2.Y - LocalPoint3.Y;
            double a3_a1 = LocalPoint3.Y - LocalPoint1.Y;
            double a1_a2 = LocalPoint1.Y - LocalPoint2.Y;
            double b3_b2 = LocalPoint3.X - LocalPoint2.X;
            double b1_b3 = LocalPoint1.X - LocalPoint3.X;
            double b2_b1 = LocalPoint2.X - LocalPoint1.X;

            DenseMatrix TlstT = CalculateTlstforLST(a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1);

            Vector epsTempPlate = null;
            if (epsTemp != null) { double[] vals = new double[3]; vals[0] = epsTemp[0]; vals[1] = epsTemp[1]; vals[2] = epsTemp[2]; epsTempPlate = new Vector(vals); }
            // The LST strains vary linearly, so the forces are evaluated directly at the corners
            // (0,0), (1,0) and (0,1) and need no extrapolation.
            Vector N1 = this.DetermineMembraneForces(dloc, 0, 0, a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1, GlstT, TlstT, epsTempPlate);
            if (epsTemp != null) { double[] vals = new double[3]; vals[0] = epsTemp[3]; vals[1] = epsTemp[4]; vals[2] = epsTemp[5]; epsTempPlate = new Vector(vals); }
            Vector N2 = this.DetermineMembraneForces(dloc, 1, 0, a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1, GlstT, TlstT, epsTempPlate);
            if (epsTemp != null) { double[] vals = new double[3]; vals[0] = epsTemp[6]; vals[1] = epsTemp[7]; vals[2] = epsTemp[8]; epsTempPlate = new Vector(vals); }
            Vector N3 = this.DetermineMembraneForces(dloc, 0, 1, a2_a3, a3_a1, a1_a2, b3_b2, b1_b3, b2_b1, GlstT, TlstT, epsTempPlate);

            double[] vv = new double[9];
            vv[0] = N1[0]; vv[1] = N1[1]; vv[2] = N1[2];
            vv[3] = N2[0]; vv[4] = N2[1]; vv[5] = N2[2];
            vv[6] = N3[0]; vv[7] = N3[1]; vv[8] = N3[2];

            return new Vector(vv);
        }


        /// <summary>
        /// Determine the membrane forces at the local point (p1, p2).
        /// </summary>
        private Vector DetermineMembraneForces(Vector dloc, double p1, double p2, double B1, double B2, double B3, double C1, double C2, double C3,
            DenseMatrix G, DenseMatrix Tlst, Vector epsTemp)
        {
            // dloc is inserted to find the forces belonging to these element nodal displacements.

            DenseMatrix B = CalculateBforLST(p1, p2, B1, B2, B3, C1, C2, C3, G, Tlst); //dim 3x9
            // Only the first nine entries of dloc are read, in the column order of the LST B
            // matrix.
            DenseMatrix D = Section.Dlst(Material);
            Vector N = new Vector(3); //default initialition
            if (epsTemp != null)
                N = D * epsTemp;

            DenseMatrix BtD = new DenseMatrix(3, 9);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    for (int k = 0; k < 3; k++)
                        BtD[i, j] += D[i, k] * B[k, j];
                }
            }


            Vector N2 = new Vector(3);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 9; j++)
                    N2[i] += BtD[i, j] * dloc[j]; //N m/m'
            }

            // Here the thermal part D*epsTemp is added to D*B*d.
            return N + N2;
        }

        public override object Clone()
        {
            // The nodes, section, soil regions, parents and material are shared by reference, and
            // only the coordinate system gets its own copy.
            Triangle tri = new Triangle(this.ID, this.Node1, this.Node2, this.Node3);
            tri.Section = this.Section;
            tri.OutsideSoil = this.OutsideSoil;
            tri.InsideSoil = this.InsideSoil;
            tri.WithTorsionOnMass = this.WithTorsionOnMass;
            for (int i = 0; i < this.GeometryParents.Count; i++)
                tri.GeometryParents.Add(this.GeometryParents[i]);
            tri.Material = this.Material;
            tri.LocalCS = (Declarations2.Math.CoordinateSystem)this.LocalCS.Clone();

            return tri;
        }
    }
}
