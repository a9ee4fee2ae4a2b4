/*
 * Models a two-node beam element with 12 degrees of freedom. It builds the local stiffness,
 * second-order (geometric) stiffness and mass matrices, the transformation between global and
 * local axes, equivalent nodal load vectors and imposed thermal deformations, and it recovers end
 * forces from displacements. The runtime type of Info and the IsRigidLink flag choose special
 * behaviour before the general beam formulas apply. Section.Alpha rotates the stiffness and
 * geometric matrices, and the mass matrix when requested, through SectionRotationMatrix. Load
 * vectors are assembled in local slots and turned global with the transposed TransformationMatrix.
 * NodalForcesMainBendingCS combines LocalStiffness, SecondOrderLocalStiffnessChange and
 * DetermineLoadVector to produce end forces.
 */
using System;
using DiamondsLibrary.Loads;
using GalreTia.Math.LinAlg;
using Declarations2.Math;
using DiamondsLibrary.FEM.Soil;
using DiamondsLibrary.FEM.Elements.Info;
using DiamondsLibrary.Sections;

namespace DiamondsLibrary.FEM.Elements
{
    /// <summary>
    /// Each node owns six local slots: 0–5 for node 1 and 6–11 for node 2. Slot 3 is the axial
    /// translation and slot 1 the twist. Slots 0 and 4 are the two transverse translations, and
    /// slots 2 and 5 are the bending rotations that couple with 0 and 4 respectively, as the
    /// stiffness entries show.
    /// </summary>
    [Serializable]
    public class Line : FiniteElement
    {
        #region Fields

        /// <summary>
        /// This class never reads it; Clone hands the same reference to the copy.
        /// </summary>
        public Region InsideSoil;

        /// <summary>
        /// Node 1 of line
        /// </summary>
        public Node Node1;

        /// <summary>
        /// Node 2 of line
        /// </summary>
        public Node Node2;

        /// <summary>
        /// End condition of line for node 1
        /// </summary>
        public LineEndConditions EndConditions1;

        /// <summary>
        /// End condition of line for node 2
        /// </summary>
        public LineEndConditions EndConditions2;

        /// <summary>
        /// Section parameters of line
        /// </summary>
        public SectionBar Section;

        /// <summary>
        /// The exact runtime type, not merely a base type, decides which Is… property is true and
        /// therefore which stiffness and load rules apply. Null means an ordinary beam.
        /// </summary>
        public SpecialLine Info;

        /// <summary>
        /// When set, LocalStiffness uses RigidLinkLocalStiffness, LocalMass returns zeros and no
        /// thermal deformation is produced. Fictitious-connection and edge-line Info are checked
        /// before it and take precedence.
        /// </summary>
        public bool IsRigidLink;

        /// <summary>
        /// Backing store for IsConnectedToTriangle. Clone does not copy it, so a clone starts at
        /// false.
        /// </summary>
        private bool _connectedToTriangle;

        /// <summary>
        /// Only affects LocalMass: when true and |Section.Alpha| exceeds 0.001, the mass matrix is
        /// rotated the same way as the stiffness.
        /// </summary>
        public bool WithSectionRotationOnMass;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the node specified
        /// </summary>
        /// <param name="index">Number of node (1 -> 2)</param>
        public Node Node(int index)
        {
            // Indices are 1-based; any value other than 1 or 2, such as 0, throws.
            switch (index)
            {
                case 1:
                    return Node1;
                case 2:
                    return Node2;
                default:
                    throw new ArgumentOutOfRangeException("Nodes are labeled 1 to 2");
            }
        }

        /// <summary>
        /// Returns true if this line is a fictitious connection
        /// </summary>
        public bool IsFictitiousConnection
        {
            get
            {
                bool result = false;
                // The exact type comparison means a subclass of FictitiousConnection does not
                // count. The other Is… properties below use the same test.
                if (Info != null) result = Info.GetType() == typeof(FictitiousConnection);
                return result;
            }
        }

        /// <summary>
        /// Returns true if this line has the edge stiffness properties
        /// </summary>
        public bool IsEdgeLine
        {
            get
            {
                bool result = false;
                if (Info != null) result = Info.GetType() == typeof(EdgeLine);
                return result;
            }
        }
        public bool IsTieRod
        {
            get
            {
                bool result = false;
                if (Info != null) result = Info.GetType() == typeof(TieRod);
                return result;
            }
        }
        public bool IsCompressionElement
        {
            get
            {
                bool result = false;
                if (Info != null) result = Info.GetType() == typeof(CompressionElement);
                return result;
            }
        }

        /// <summary>
        /// Length of line
        /// </summary>
        public double Length
        {
            get
            {
                // Straight-line distance between the node locations, recomputed on every access.
                // It is the l used by the stiffness, mass, load and thermal formulas.
                return (Node2.Location - Node1.Location).Norm;
            }
        }
        public bool IsConnectedToTriangle
        {
            get
            {
                return _connectedToTriangle;
            }
            set
            {
                _connectedToTriangle = value;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Gets a clone of this object
        /// </summary>
        /// <returns>Objects wich is a clone of the this object</returns>
        public override object Clone()
        {
            // Nodes, Section, Material, InsideSoil and the geometry parents are shared by
            // reference, while LocalCS and Info are given their own clones.
            Line clone = new Line(ID, Node1, Node2);
            clone.Section = this.Section;
            clone.InsideSoil = this.InsideSoil;
            for (int i = 0; i < GeometryParents.Count; i++)
            {
                clone.GeometryParents.Add(GeometryParents[i]);
            }
            clone.Material = this.Material;
            clone.LocalCS = (CoordinateSystem)LocalCS.Clone();
            if (this.Info != null) clone.Info = (SpecialLine)this.Info.Clone();
            clone.IsRigidLink = this.IsRigidLink;
            clone.EndConditions1 = this.EndConditions1;
            clone.EndConditions2 = this.EndConditions2;
            clone.WithSectionRotationOnMass = this.WithSectionRotationOnMass;
            return clone;
        }

        /// <summary>
        /// Constructor of a line
        /// </summary>
        /// <param name="id">Identifier number</param>
        /// <param name="n1">Node 1 in construction</param>
        /// <param name="n2">Node 2 in contruction</param>
        public Line(int id, Node n1, Node n2)
        {
            ID = id;
            Node1 = n1;
            Node2 = n2;
            // Fresh end-condition objects guarantee a value here, which AddLineLoadOnLine relies
            // on when it reads RotMain and RotWeak.
            EndConditions1 = new LineEndConditions();
            EndConditions2 = new LineEndConditions();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Calculates the transformation matrix of this constructed line element
        /// </summary>
        public DenseMatrix TransformationMatrix
        {
            get
            {
                bool checkZ = false;
                Vector3 n1, n2, n3;
                // A fictitious connection takes all three axes straight from LocalCS. Any other
                // line takes its first axis from the node positions and only the other two from
                // LocalCS.
                if (IsFictitiousConnection)
                {
                    n1 = LocalCS.AxisX;
                    n2 = LocalCS.AxisY;
                    n3 = LocalCS.AxisZ;
                }
                else
                {
                    n1 = Node2.Location - Node1.Location;
                    var length = (n1).Norm;
                    // Despite the name, this flags a near-zero length (under 0.0001), where the
                    // node direction is undefined. The first axis is then rebuilt as AxisZ × AxisY
                    // of LocalCS.
                    bool isVertical = length < 0.0001;
                    n3 = LocalCS.AxisZ;
                    n2 = LocalCS.AxisY;
                    if (!isVertical)
                    {
                        n1 = n1 / length;
                    }
                    else
                    {
                        n1 = Vector3.CrossProduct(n3, n2);
                    }
                    // If LocalCS.AxisX points against the node-to-node direction, the second axis
                    // is reversed, and a mirrored section reverses it again, so both together
                    // cancel. Example: nodes at (0,0,0) and (2,0,0) with AxisX = (1,0,0) give n1 =
                    // (1,0,0), a positive dot product and no flip. Swapping the nodes gives n1 =
                    // (-1,0,0), and n2 is negated.
                    checkZ = ((Vector)LocalCS.AxisX * (Vector)n1) < 0;
                    if (checkZ) n2 = -n2;
                    if (Section.IsMirrored) n2 = -n2;
                }

                // Each row holds one local axis, spread over the global slots. In those slots,
                // global X, Y and Z translations sit in columns 3, 0 and 4, and X, Y and Z
                // rotations in columns 1, 5 and 2. Row 3 (axial) is n1, rows 0 and 4 carry n2 and
                // n3 for translations, and rows 1, 5 and 2 carry n1, n2 and n3 for rotations.
                DenseMatrix transformation3D = new DenseMatrix(12, 12);
                transformation3D[0, 0] = n2.Y;
                transformation3D[0, 3] = n2.X;
                transformation3D[0, 4] = n2.Z;
                transformation3D[1, 1] = n1.X;
                transformation3D[1, 2] = n1.Z;
                transformation3D[1, 5] = n1.Y;
                transformation3D[2, 1] = n3.X;
                transformation3D[2, 2] = n3.Z;
                transformation3D[2, 5] = n3.Y;
                transformation3D[3, 0] = n1.Y;
                transformation3D[3, 3] = n1.X;
                transformation3D[3, 4] = n1.Z;
                transformation3D[4, 0] = n3.Y;
                transformation3D[4, 3] = n3.X;
                transformation3D[4, 4] = n3.Z;
                transformation3D[5, 1] = n2.X;
                transformation3D[5, 2] = n2.Z;
                transformation3D[5, 5] = n2.Y;
                // Copies the node-1 block onto node 2, so the matrix is block-diagonal and both
                // nodes share the same axes.
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        transformation3D[6 + i, 6 + j] = transformation3D[i, j];
                    }
                }
                return transformation3D;
            }
        }

        /// <summary>
        /// Rotates the transverse translations (slots 0 and 4) and bending rotations (slots 2 and
        /// 5) of each node by −Alpha, with the sign reversed for a mirrored section. Axial and
        /// torsion slots pass through unchanged. Each 2×2 block is a plane rotation, so the matrix
        /// is orthogonal and Mᵀ·K·M keeps K symmetric.
        /// </summary>
        public DenseMatrix SectionRotationMatrix
        {
            get
            {
                double mirrormultiplier = 1.0;
                if (Section != null && Section.IsMirrored) mirrormultiplier = -1.0;
                DenseMatrix M = new DenseMatrix(12, 12);
                double angle = -Section.Alpha * mirrormultiplier;
                M[0, 0] = Math.Cos(angle);
                M[0, 4] = -Math.Sin(angle);
                M[1, 1] = 1;
                M[2, 2] = Math.Cos(angle);
                M[2, 5] = Math.Sin(angle);
                M[3, 3] = 1;
                M[4, 0] = Math.Sin(angle);
                M[4, 4] = Math.Cos(angle);
                M[5, 2] = -Math.Sin(angle);
                M[5, 5] = Math.Cos(angle);
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        M[6 + i, 6 + j] = M[i, j];
                    }
                }
                return M;
            }
        }

        /// <summary>
        /// Determines the element stiffness matrix of this link in local coordinates
        /// </summary>
        /// <returns>The local stiffness matrix</returns>
        public override DenseMatrix LocalStiffness()
        {
            // Starts as zeros, which is what is returned when no branch fills it. The branch order
            // matters: fictitious and edge-line Info outrank IsRigidLink, and IsRigidLink outranks
            // tie rod or compression-element Info.
            DenseMatrix K = new DenseMatrix(12, 12);
            if (IsFictitiousConnection)
            {
                K = ((FictitiousConnection)Info).Stiffness();
            }
            else if (IsEdgeLine)
            {
                K = ((EdgeLine)Info).Stiffness();
            }
            else if (IsRigidLink)
            {
                K = RigidLinkLocalStiffness();
            }
            else if (Material != null && Section != null)
            {
                // Determine stiffness matrix
                double l = Length;
                if (Section.A > ZERO && l > ZERO)
                {
                    double Emod = Material.YoungModulus * 1000;   // E-modulus of line [kN / m2]
                    double Gmod = Material.ShearModulus * 1000;   // G-modulus of line [kN / m2]
                    // Section values are scaled down by 10^6 for areas and 10^12 for inertias to
                    // reach the metre-based units named beside them.
                    double a = Section.A / 1000 / 1000;           // Surface of cross-section of line [m2]
                    double It = Section.It / 1000 / 1000 / 1000 / 1000; // polar tensile resistance [m4]
                    double Iu = Section.Iu / 1000 / 1000 / 1000 / 1000; // tensile resiatence strong axis [m4]
                    double Iv = Section.Iv / 1000 / 1000 / 1000 / 1000; // tensile resiatence weak axis [m4]
                    double AvU = Section.AvU / 1000 / 1000;       // effective shear area in strong axis
                    double AvV = Section.AvV / 1000 / 1000;       // effective shear area in weak axis

                    double k_nor = Emod * a / l;                  // axial normal stiffness [kN / m]

                    // Tie rods and compression elements take their matrices from Info, but only
                    // once the area and length are positive; otherwise K stays zero.
                    if (IsTieRod)
                    {
                        TieRod tierod = (TieRod)Info;
                        K = tierod.LocalStiffness();
                    }
                    else if (IsCompressionElement)
                    {
                        CompressionElement komo = (CompressionElement)Info;
                        K = komo.LocalStiffness();
                    }
                    else
                    {
                        double k_tor = Gmod * It / l;                       // torlonal stiffness [kN / m]

                        // Shear-deformation factor for the strong-axis bending values. A
                        // non-positive shear area sets it to 0, which removes shear flexibility.
                        double betaV = AvU > ZERO ? 6.0 * Emod / Gmod * Iu / (l * l * AvU) : 0;
                        // With betaV = 0 this gives k_xrot = 4EI/l, k_xrot12 = 2EI/l and k_xrot11
                        // = 6EI/l. The entries below then become K[4,4] = 12EI/l³, K[4,5] =
                        // −6EI/l², K[5,5] = 4EI/l and K[5,11] = 2EI/l. A larger betaV lowers both
                        // k_xrot and k_xrot12.
                        double k_xrot = 2.0 * Emod * Iu / l * (2.0 + betaV) / (1.0 + 2.0 * betaV); double k_xrot12 = k_xrot * (1.0 - betaV) / (2.0 + betaV);
                        double k_xrot11 = k_xrot + k_xrot12;

                        double betaW = AvV > ZERO ? 6.0 * Emod / Gmod * Iv / (l * l * AvV) : 0;
                        double k_yrot = 2.0 * Emod * Iv / l * (2.0 + betaW) / (1.0 + 2.0 * betaW); double k_yrot12 = k_yrot * (1.0 - betaW) / (2.0 + betaW);
                        double k_yrot11 = k_yrot + k_yrot12;
                                                               // Set local stiffness matrix

                        // Axial stifness
                        K[3, 3] = k_nor; K[3, 9] = -k_nor;
                        K[9, 3] = -k_nor; K[9, 9] = k_nor;

                        // Y Stiffness
                        K[1, 1] = k_tor; K[1, 7] = -k_tor;
                        K[7, 1] = -k_tor; K[7, 7] = k_tor;

                        // Z-rotation, XY-plane main axial
                        K[4, 4] = 2.0 * k_xrot11 / (l * l); K[4, 5] = -k_xrot11 / l;
                        K[5, 4] = K[4, 5]; K[5, 5] = k_xrot;
                        K[10, 10] = K[4, 4]; K[10, 11] = -K[4, 5];
                        K[11, 10] = K[10, 11]; K[11, 11] = K[5, 5];
                        K[4, 10] = -K[4, 4]; K[10, 4] = K[4, 10];
                        K[4, 11] = K[4, 5]; K[11, 4] = K[4, 11];
                        K[5, 10] = -K[4, 11]; K[10, 5] = K[5, 10];
                        K[5, 11] = k_xrot12; K[11, 5] = K[5, 11];

                        // Y-rotation, XZ-plane main axial
                        K[0, 0] = 2.0 * k_yrot11 / (l * l); K[0, 2] = k_yrot11 / l;
                        K[2, 0] = K[0, 2]; K[2, 2] = k_yrot;
                        K[6, 6] = K[0, 0]; K[6, 8] = -K[0, 2];
                        K[8, 6] = K[6, 8]; K[8, 8] = K[2, 2];
                        K[0, 6] = -K[0, 0]; K[6, 0] = K[0, 6];
                        K[0, 8] = K[0, 2]; K[8, 0] = K[0, 8];
                        K[2, 6] = -K[0, 2]; K[6, 2] = K[2, 6];
                        K[2, 8] = k_yrot12; K[8, 2] = K[2, 8];
                    }
                }
                // Angles up to 0.001 are treated as no rotation. The rotation also applies to
                // tie-rod and compression-element matrices and to a zero K.
                if (Math.Abs(Section.Alpha) > 0.001)
                {
                    DenseMatrix M = SectionRotationMatrix;
                    K = M.Transpose() * K * M;
                }
            }
            return K;
        }

        /// <summary>
        /// Uses the ordinary beam layout with fixed large values: 1e7 in place of EI for bending,
        /// 1e7 in place of GIt for torsion, and the INFINITE constant for EA. Only the length
        /// differs between rigid links. Every entry divides by l, so the two nodes must be at
        /// different positions.
        /// </summary>
        public DenseMatrix RigidLinkLocalStiffness()
        {
            DenseMatrix K = new DenseMatrix(12, 12);
            double E = 1e7;
            double l = Length;
            double EA = INFINITE;
            double G = 1e7;

            // Axial stifness
            K[3, 3] = EA / l; K[3, 9] = -EA / l;
            K[9, 3] = -EA / l; K[9, 9] = EA / l;

            // Z Stiffness
            K[1, 1] = G / l; K[1, 7] = -G / l;
            K[7, 1] = -G / l; K[7, 7] = G / l;

            // Y-rotation, XY-plane main axial
            K[4, 4] = 12 * E / (l * l * l); K[4, 5] = -6 * E / (l * l);
            K[5, 4] = K[4, 5]; K[5, 5] = 4 * E / l;
            K[10, 10] = K[4, 4]; K[10, 11] = -K[4, 5];
            K[11, 10] = K[10, 11]; K[11, 11] = K[5, 5];
            K[4, 10] = -K[4, 4]; K[10, 4] = K[4, 10];
            K[4, 11] = K[4, 5]; K[11, 4] = K[4, 11];
            K[5, 10] = -K[4, 11]; K[10, 5] = K[5, 10];
            K[5, 11] = 2 * E / l; K[11, 5] = K[5, 11];

            // X-rotation, XZ-plane main axial
            K[0, 0] = 12 * E / (l * l * l); K[0, 2] = 6 * E / (l * l);
            K[2, 0] = K[0, 2]; K[2, 2] = 4 * E / l;
            K[6, 6] = K[0, 0]; K[6, 8] = -K[0, 2];
            K[8, 6] = K[6, 8]; K[8, 8] = K[2, 2];
            K[0, 6] = -K[0, 0]; K[6, 0] = K[0, 6];
            K[0, 8] = K[0, 2]; K[8, 0] = K[0, 8];
            K[2, 6] = -K[0, 2]; K[6, 2] = K[2, 6];
            K[2, 8] = 2 * E / l; K[8, 2] = K[2, 8];

            return K;
        }

        /// <summary>
        /// Geometric stiffness correction for the axial force DXj and the end moments DMui/DMuj and
        /// DMvi/DMvj. It stays zero for compression elements, tie rods, fictitious connections, a
        /// missing section or a length of 1e-9 or less. It also stays zero when every input is
        /// within ±1e-3.
        /// </summary>
        public DenseMatrix SecondOrderLocalStiffnessChange(double DXj, double DMui, double DMuj, double DMvi, double DMvj)
        {
            DenseMatrix dK_2En = new DenseMatrix(12);
            // cable's are disregarded!
            // Line load influence on loadfactors is disregarded!
            double l = this.Length;
            if (Section != null && l > 1e-9 && !IsCompressionElement && !IsTieRod && !IsFictitiousConnection)
            {
                if (Math.Abs(DXj) > 1e-3 || Math.Max(Math.Abs(DMui), Math.Abs(DMuj)) > 1e-3
                    || Math.Max(Math.Abs(DMvi), Math.Abs(DMvj)) > 1e-3)
                {
                    // The axial-force terms are DXj times 6/(5l), 1/10, 2l/15 and −l/30, written
                    // here as 1.2/l, 1/10, l/7.5 and l/30. For DXj = 100 and l = 5, entry [0,0] is
                    // 24 and entry [2,2] is 66.67.
                    dK_2En[0, 0] = DXj * 1.2 / l;
                    dK_2En[0, 2] = DXj / 10d;
                    dK_2En[0, 6] = -DXj * 1.2 / l;
                    dK_2En[0, 8] = DXj / 10d;

                    dK_2En[2, 2] = DXj * l / 7.5;
                    dK_2En[2, 6] = -DXj / 10d;
                    dK_2En[2, 8] = -DXj * l / 30d;

                    dK_2En[6, 6] = DXj * 1.2 / l;
                    dK_2En[6, 8] = -DXj / 10d;

                    dK_2En[8, 8] = DXj * l / 7.5;

                    // The 4/5/10/11 block copies the 0/2/6/8 block with the rotation coupling
                    // signs reversed, the same convention as the elastic stiffness.
                    dK_2En[4, 4] = dK_2En[0, 0];
                    dK_2En[4, 5] = -dK_2En[0, 2];
                    dK_2En[4, 10] = dK_2En[0, 6];
                    dK_2En[4, 11] = -dK_2En[0, 8];

                    dK_2En[5, 5] = dK_2En[2, 2];
                    dK_2En[5, 10] = -dK_2En[2, 6];
                    dK_2En[5, 11] = dK_2En[2, 8];

                    dK_2En[10, 10] = dK_2En[6, 6];
                    dK_2En[10, 11] = -dK_2En[6, 8];

                    dK_2En[11, 11] = dK_2En[8, 8];

                    // End moments are summed per axis and divided by l², and they couple the axial
                    // slots 3 and 9 with the transverse slots. For DMui = 10, DMuj = 20 and l = 3,
                    // Mui2 = 30/9 ≈ 3.33.
                    double Mui2 = (DMui + DMuj) / (l * l);
                    double Mvi2 = (DMvi + DMvj) / (l * l);

                    dK_2En[0, 3] = Mvi2;
                    dK_2En[0, 9] = -Mvi2;
                    dK_2En[3, 4] = -Mui2;
                    dK_2En[3, 6] = -Mvi2;
                    dK_2En[3, 10] = Mui2;
                    dK_2En[4, 9] = Mui2;
                    dK_2En[6, 9] = Mvi2;
                    dK_2En[9, 10] = -Mui2;

                    // Only the upper triangle has been written so far; this call completes the
                    // lower half before the section rotation is applied.
                    dK_2En.MakeSymmetricLowerTriangle();

                    if (Math.Abs(Section.Alpha) > 0.001)
                    {
                        var M = SectionRotationMatrix;
                        dK_2En = M.Transpose() * dK_2En * M;
                    }
                }
            }
            return dK_2En;
        }

        /// <summary>
        /// Determines the element mass matrix of this link in local coordinates
        /// </summary>
        /// <returns>The local mass matrix</returns>
        public override DenseMatrix LocalMass()
        {
            DenseMatrix M = new DenseMatrix(12, 12);
            // Rigid links and fictitious connections carry no mass; the section rotation is applied
            // to the mass when the settings ask for it.
            if (!IsRigidLink && !IsFictitiousConnection)
            {
                // Area is scaled by 10^6 and multiplied by Density, giving mass per length. The
                // three totals carry l, l² and l³ for the translation, coupling and rotation
                // terms. Torsional inertia uses Iu + Iv scaled by 10^12.
                var a = Section.A / 1e6;
                var l = Length;
                double totalmass = a * Material.Density * l;
                double totalmassinrotsmall1 = a * Material.Density * Math.Pow(l, 2);
                double totalmassinrotsmall2 = a * Material.Density * Math.Pow(l, 3);
                double totalmassinrotbig = Material.Density * (Section.Iu + Section.Iv) / 1e12 * l;
                // The coefficients equal 13/35, 1/105, 11/210, 9/70, 13/420, 1/140, 1/3 and 1/6 of
                // the totals. If A·Density·l = 20, each transverse diagonal entry is 13/35·20 ≈
                // 7.43 and each axial one 20/3 ≈ 6.67.
                M[0, 0] = 0.37142857142857144 * totalmass;
                M[1, 1] = 0.3333333333333333 * totalmassinrotbig;
                M[2, 2] = 0.009523809523809525 * totalmassinrotsmall2;
                M[3, 3] = 0.3333333333333333 * totalmass;
                M[4, 4] = 0.37142857142857144 * totalmass;
                M[5, 5] = 0.009523809523809525 * totalmassinrotsmall2;
                M[6, 6] = 0.37142857142857144 * totalmass;
                M[7, 7] = 0.3333333333333333 * totalmassinrotbig;
                M[8, 8] = 0.009523809523809525 * totalmassinrotsmall2;
                M[9, 9] = 0.3333333333333333 * totalmass;
                M[10, 10] = 0.37142857142857144 * totalmass;
                M[11, 11] = 0.009523809523809525 * totalmassinrotsmall2;
                M[0, 2] = 0.05238095238095238 * totalmassinrotsmall1;
                M[0, 6] = 0.12857142857142856 * totalmass;
                M[0, 8] = -0.030952380952380953 * totalmassinrotsmall1;
                M[1, 7] = 0.16666666666666666 * totalmassinrotbig;
                M[2, 6] = 0.030952380952380953 * totalmassinrotsmall1;
                M[2, 8] = -0.007142857142857143 * totalmassinrotsmall2;
                M[3, 9] = 0.16666666666666666 * totalmass;
                M[4, 5] = -0.05238095238095238 * totalmassinrotsmall1;
                M[4, 10] = 0.12857142857142856 * totalmass;
                M[4, 11] = 0.030952380952380953 * totalmassinrotsmall1;
                M[5, 10] = -0.030952380952380953 * totalmassinrotsmall1;
                M[5, 11] = -0.007142857142857143 * totalmassinrotsmall2;
                M[6, 8] = -0.05238095238095238 * totalmassinrotsmall1;
                M[10, 11] = 0.05238095238095238 * totalmassinrotsmall1;
                // These repeat each off-diagonal entry on the other side of the diagonal, so M is
                // symmetric.
                M[2, 0] = 0.05238095238095238 * totalmassinrotsmall1;
                M[6, 0] = 0.12857142857142856 * totalmass;
                M[8, 0] = -0.030952380952380953 * totalmassinrotsmall1;
                M[7, 1] = 0.16666666666666666 * totalmassinrotbig;
                M[6, 2] = 0.030952380952380953 * totalmassinrotsmall1;
                M[8, 2] = -0.007142857142857143 * totalmassinrotsmall2;
                M[9, 3] = 0.16666666666666666 * totalmass;
                M[5, 4] = -0.05238095238095238 * totalmassinrotsmall1;
                M[10, 4] = 0.12857142857142856 * totalmass;
                M[11, 4] = 0.030952380952380953 * totalmassinrotsmall1;
                M[10, 5] = -0.030952380952380953 * totalmassinrotsmall1;
                M[11, 5] = -0.007142857142857143 * totalmassinrotsmall2;
                M[8, 6] = -0.05238095238095238 * totalmassinrotsmall1;
                M[11, 10] = 0.05238095238095238 * totalmassinrotsmall1;
                // Unlike LocalStiffness, which always rotates for a nonzero angle, the mass needs
                // the flag as well.
                if (WithSectionRotationOnMass && Math.Abs(Section.Alpha) > 0.001)
                {
                    var K = SectionRotationMatrix;
                    M = K.Transpose() * M * K;
                }
            }
            return M;
        }

        #endregion Methods

        public override string ToString()
        {
            // Element ID followed by the node IDs in node-1 to node-2 order, for example "7: 3 ->
            // 4".
            return ID + ": " + Node1.ID + " -> " + Node2.ID;
        }

        /// <summary>
        /// Sums the equivalent nodal loads of all line and point loads in local slots. It then
        /// turns them into global slots with the transpose of TransformationMatrix, which maps
        /// global to local. Null or empty load arrays contribute nothing.
        /// </summary>
        public Vector DetermineLoadVector(LineLoad ll)
        {
            // Initialize
            Vector v = new Vector(12);

            // Length of line
            double l = Length;

            // Add line load on line
            if (ll.InternalLineLoads != null && ll.InternalLineLoads.Length > 0)
            {
                for (int i = 0; i < ll.InternalLineLoads.Length; i++)
                {
                    AddLineLoadOnLine(ref v, ll.InternalLineLoads[i], l);
                }
            }

            // Add point loads on line
            if (ll.InternalPointLoads != null && ll.InternalPointLoads.Length > 0)
            {
                for (int i = 0; i < ll.InternalPointLoads.Length; i++)
                {
                    AddPointLoadOnLine(ref v, ll.InternalPointLoads[i], l);
                }
            }
            return (this.TransformationMatrix.Transpose() * v);
        }

        private void AddPointLoadOnLine(ref Vector loadvector, PointLoadOnLine plol, double L)
        {
            // Point loads whose relative position lies outside 0 to 1, with a 1e-12 tolerance, are
            // skipped silently.
            if (plol.Alpha + 1e-12 >= 0 && plol.Alpha - 1e-12 <= 1)
            {
                this.AddPointLoadOnLine(ref loadvector, plol.Fx, plol.Fy, plol.Fz, plol.Mx, plol.My, plol.Mz, plol.Alpha, L);
            }
        }

        /// <summary>
        /// Alpha is the relative distance from node 1, and beta = 1 − Alpha is node 1's share.
        /// Forces are split linearly between the nodes, and transverse forces also add the
        /// fixed-end moments F·L·Alpha·beta² and F·L·Alpha²·beta. Example: Alpha = 0.5, Fy = 10 and
        /// L = 4 add 5 to slots 0 and 6, 5 to slot 2 and −5 to slot 8.
        /// </summary>
        private void AddPointLoadOnLine(ref Vector loadvector, double Fx, double Fy, double Fz, double Mx, double My, double Mz, double Alpha, double L)
        {
            double mirrorfactor = 1.0;
            // A mirrored section flips the sign of the Fy and My contributions, but not of Fz or
            // Mz.
            if (this.Section != null && this.Section.IsMirrored) mirrorfactor = -1.0;
            double beta = 1 - Alpha;
            loadvector[3] += beta * Fx;
            loadvector[9] += Alpha * Fx;
            loadvector[0] += mirrorfactor * beta * Fy;
            loadvector[6] += mirrorfactor * Alpha * Fy;
            loadvector[2] += mirrorfactor * Fy * L * Alpha * beta * beta;
            loadvector[8] -= mirrorfactor * Fy * L * Alpha * Alpha * beta;
            loadvector[4] += beta * Fz;
            loadvector[10] += Alpha * Fz;
            loadvector[5] -= Fz * L * Alpha * beta * beta;
            loadvector[11] += Fz * L * Alpha * Alpha * beta;

            loadvector[1] += beta * Mx;
            loadvector[7] += Alpha * Mx;

            double t;

            // A concentrated moment My becomes opposite end forces 6·My·Alpha·beta/L in slots 4
            // and 10. Its end moments use the shape factors 1 − 4Alpha + 3Alpha² and Alpha(3Alpha
            // − 2). At Alpha = 0 these are 1 and 0, so the whole moment goes to node 1.
            t = 6 * My / L * Alpha * beta;
            loadvector[4] += mirrorfactor * t;
            loadvector[10] -= mirrorfactor * t;
            loadvector[5] += mirrorfactor * My * (1 - 4 * Alpha + 3 * Alpha * Alpha);
            loadvector[11] += mirrorfactor * My * Alpha * (3 * Alpha - 2);

            // Mz is distributed the same way onto slots 0, 6, 2 and 8, without the mirror factor.
            t = 6 * Mz / L * Alpha * beta;
            loadvector[0] -= t;
            loadvector[6] += t;
            loadvector[2] += Mz * (1 - 4 * Alpha + 3 * Alpha * Alpha);
            loadvector[8] += Mz * Alpha * (3 * Alpha - 2);
        }

        /// <summary>
        /// Handles three cases: tie rods, loads over the whole line, and partial loads, which are
        /// reduced to two point loads.
        /// </summary>
        private void AddLineLoadOnLine(ref Vector loadvector, LineLoadOnLine llol, double L)
        {
            double mirrorfactor = 1.0;
            if (this.Section != null && this.Section.IsMirrored) mirrorfactor = -1.0;
            // For a tie rod, the whole axial resultant goes to the end with the larger global Y,
            // or is halved between the ends when both Y values agree within 1e-9. Transverse loads
            // give end forces only, no moments. Example: Px1 = Px2 = 2, L = 5 and node 2 higher
            // add 10 to slot 9.
            if (this.IsTieRod)
            {
                Vector3 d = Node2.Location - Node1.Location;
                if (d.Y > 1e-9)
                    loadvector[9] += (llol.Px1 + llol.Px2) / 2 * L;
                else if (d.Y < -1e-9)
                    loadvector[3] += (llol.Px1 + llol.Px2) / 2 * L;
                else
                {
                    loadvector[3] += (llol.Px1 + llol.Px2) / 4 * L;
                    loadvector[9] += (llol.Px1 + llol.Px2) / 4 * L;
                }
                loadvector[0] += mirrorfactor * L / 6 * (2 * llol.Py1 + llol.Py2);
                loadvector[6] += mirrorfactor * L / 6 * (llol.Py1 + 2 * llol.Py2);
                loadvector[4] += L / 6 * (2 * llol.Pz1 + llol.Pz2);
                loadvector[10] += L / 6 * (llol.Pz1 + 2 * llol.Pz2);
            }
            else if (llol.Alpha < 1e-12 && llol.Beta > 1 - 1e-12)
            {
                loadvector[3] += (llol.Px1 + llol.Px2) / 4 * L;
                loadvector[9] += (llol.Px1 + llol.Px2) / 4 * L;

                loadvector[0] += mirrorfactor * L / 6 * (2 * llol.Py1 + llol.Py2);
                loadvector[6] += mirrorfactor * L / 6 * (llol.Py1 + 2 * llol.Py2);
                loadvector[2] += mirrorfactor * NodeMoment(L, llol.Py1, llol.Py2, EndConditions1.RotMain, EndConditions2.RotMain);
                loadvector[8] += -mirrorfactor * NodeMoment(L, llol.Py2, llol.Py1, EndConditions2.RotMain, EndConditions1.RotMain);

                loadvector[4] += L / 6 * (2 * llol.Pz1 + llol.Pz2);
                loadvector[10] += L / 6 * (llol.Pz1 + 2 * llol.Pz2);
                loadvector[5] += -NodeMoment(L, llol.Pz1, llol.Pz2, EndConditions1.RotWeak, EndConditions2.RotWeak);
                loadvector[11] += NodeMoment(L, llol.Pz2, llol.Pz1, EndConditions2.RotWeak, EndConditions1.RotWeak);

                loadvector[1] += (llol.Mx1 + llol.Mx2) * 1 / 4 * L;
                loadvector[7] += (llol.Mx1 + llol.Mx2) * 1 / 4 * L;
            }
            else
            {
                // The loaded length is (1 − Alpha − Beta)·L; for Alpha = 0.2, Beta = 0.3 and L =
                // 10 it is 5, and a length of 1e-12 or less adds nothing. Resultants over that
                // length are applied as point loads at relative positions Alpha and Beta. Their
                // moments assume fully fixed ends, since no end conditions are passed.
                double midL = (1 - llol.Alpha - llol.Beta) * L;
                if (midL > 1e-12)
                {
                    double Fx1 = (llol.Px1 + llol.Px2) / 4 * midL;
                    double Fx2 = (llol.Px1 + llol.Px2) / 4 * midL;
                    double Mx1 = (llol.Mx1 + llol.Mx2) * 1 / 4 * midL;
                    double Mx2 = (llol.Mx1 + llol.Mx2) * 1 / 4 * midL;

                    double Fy1 = mirrorfactor * midL / 6 * (2 * llol.Py1 + llol.Py2);
                    double Fy2 = mirrorfactor * midL / 6 * (llol.Py1 + 2 * llol.Py2);
                    double My1 = mirrorfactor * NodeMoment(midL, llol.Py1, llol.Py2);
                    double My2 = -mirrorfactor * NodeMoment(midL, llol.Py2, llol.Py1);

                    double Fz1 = midL / 6 * (2 * llol.Pz1 + llol.Pz2);
                    double Fz2 = midL / 6 * (llol.Pz1 + 2 * llol.Pz2);
                    double Mz1 = -NodeMoment(midL, llol.Pz1, llol.Pz2);
                    double Mz2 = NodeMoment(midL, llol.Pz2, llol.Pz1);

                    // Without a material, or with a Young's modulus near zero, the end moments are
                    // left out of the point loads.
                    if (this.Material == null || (this.Material != null && Math.Abs(this.Material.YoungModulus) < 1e-12))
                    {
                        AddPointLoadOnLine(ref loadvector, Fx1, Fy1, Fz1, Mx1, 0, 0, llol.Alpha, L);
                        AddPointLoadOnLine(ref loadvector, Fx2, Fy2, Fz2, Mx2, 0, 0, llol.Beta, L);
                    }
                    else
                    {
                        AddPointLoadOnLine(ref loadvector, Fx1, Fy1, Fz1, Mx1, My1, Mz1, llol.Alpha, L);
                        AddPointLoadOnLine(ref loadvector, Fx2, Fy2, Fz2, Mx2, My2, Mz2, llol.Beta, L);
                    }
                }
            }
        }

        /// <summary>
        /// Fixed-end moment at the p1 end of a load varying linearly from p1 to p2 over length l. A
        /// negative K1 or K2, the default, means that end is fully fixed; otherwise the value
        /// adjusts for a rotational spring at that end. Returns 0 without a material or with a
        /// Young's modulus near zero.
        /// </summary>
        private double NodeMoment(double l, double p1, double p2, double K1 = -1, double K2 = -1)
        {
            double BendingMoment = 0;
            if (this.Material != null && (this.Material != null && Math.Abs(this.Material.YoungModulus) >= 1e-12))
            {
                if (K1 < 0 && K2 < 0)
                {
                    // Both ends fixed: l = 6 and p1 = p2 = 10 give 36/60·50 = 30, which equals
                    // p·l²/12.
                    BendingMoment = l * l / 60 * (3 * p1 + 2 * p2);
                }
                else if (K1 < 0)
                {
                    // Spring only at the far end: with K2 = 0, a uniform p gives l²/60·7.5p =
                    // p·l²/8.
                    BendingMoment = l * l / 60 * (K2 * (3 * p1 + 2 * p2) - 16 * p1 / l - 14 * p2 / l) / (K2 - 4 / l);
                }
                else if (K2 < 0)
                {
                    // Spring only at this end: K1 = 0 gives 0, and a growing K1 approaches the
                    // fixed-end value.
                    BendingMoment = l * l / 60 * K1 * (3 * p1 + 2 * p2) / (K1 - 4 / l);
                }
                else
                {
                    // Springs at both ends; K1 = 0 again gives 0.
                    BendingMoment = l * l / 60 * K1 * (3 * K2 * p1 + 2 * K2 * p2 - 16 * p1 / l - 14 * p2 / l) /
                        (K1 * K2 - 4 * K2 / l - 4 * K1 / l + 12.0 / (l * l));
                }
            }
            return BendingMoment;
        }

        public Vector DetermineLocalThermalDeformation(LineLoad ll)
        {
            // Returns imposed local deformations, not forces. It stays zero for rigid links and
            // for lines lacking a material, a section or a nonzero expansion coefficient.
            Vector thermaldeformation = new Vector(12);
            if (this.Material != null && this.Section != null && !this.IsRigidLink && Math.Abs(this.Material.ThermalExpansionCoefficient) > 1e-12)
            {
                // Axial elongation is α·L times the mean of DTempX1 and DTempX2, split into equal
                // and opposite halves at slots 9 and 3. For α = 1.2e-5, L = 5 and 20 at both ends,
                // slot 9 gets 6e-4 and slot 3 gets −6e-4.
                double EA_alpha = this.Material.ThermalExpansionCoefficient * this.Length / 2;
                thermaldeformation[9] = EA_alpha * (ll.DTempX1 + ll.DTempX2) / 2.0;
                thermaldeformation[3] = -thermaldeformation[9];

                // The same factor is reused for end rotations. It is multiplied by 1000/(3·Width)
                // for the DTempY rotations in slots 2 and 8, then by Width/Height, so the DTempZ
                // rotations in slots 5 and 11 are divided by Height instead.
                EA_alpha = EA_alpha * 1000 / (3 * this.Section.Width);
                thermaldeformation[2] = EA_alpha * (2 * ll.DTempY1 + ll.DTempY2);
                thermaldeformation[8] = -EA_alpha * (ll.DTempY1 + 2 * ll.DTempY2);

                EA_alpha = EA_alpha * this.Section.Width / this.Section.Height;
                thermaldeformation[5] = -EA_alpha * (2 * ll.DTempZ1 + ll.DTempZ2);
                thermaldeformation[11] = EA_alpha * (ll.DTempZ1 + 2 * ll.DTempZ2);
            }
            return thermaldeformation;
        }
        /// <summary>
        /// Computes end forces from displacements in the frame set by Ta. The stiffness from
        /// LocalStiffness is moved into that frame as Ta·K·TaT, optionally plus the second-order
        /// change, then multiplied by displaMain, and the equivalent nodal loads are subtracted.
        /// With Ta = SectionRotationMatrix and |Alpha| above 0.001, this undoes the Mᵀ·K·M rotation
        /// inside LocalStiffness because M is orthogonal.
        /// </summary>
        public Vector NodalForcesMainBendingCS
            (
            Vector displaMain, LineLoad ll, DenseMatrix T, DenseMatrix Ta, DenseMatrix TaT,
            double xj = 0, double mui = 0, double muj = 0, double mvi = 0, double mvj = 0
            )
        {
            Vector force = new Vector(12);
            double E = 0;
            if (this.Material != null) E = this.Material.YoungModulus * 1000;
            double A = 0;
            if (this.Section != null) A = this.Section.A / 1e6;

            // Returns a zero vector when the scaled area is under 1e-8 or the scaled modulus under
            // 100, so lines without a section or material give no forces.
            if (!(A < 1e-8 || E < 100))
            {
                var sectionrotatedK = LocalStiffness();
                var M = Ta * sectionrotatedK * TaT;
                // The second-order term is added only when some axial force or end moment is
                // nonzero; SecondOrderLocalStiffnessChange also ignores values within 1e-3.
                if (Math.Abs(xj) + Math.Abs(mui) + Math.Abs(muj) + Math.Abs(mvi) + Math.Abs(mvj) > 1e-20)
                {
                    M = M + Ta * this.SecondOrderLocalStiffnessChange(xj, mui, muj, mvi, mvj) * TaT;
                }
                force = M * displaMain;

                if (ll != null)
                {
                    // Line loads on lines connected to triangles are ignored
                    if (!IsConnectedToTriangle)
                    {
                        // DetermineLoadVector returns global slots. T applies the global-to-local
                        // transformation to them, and Ta then brings them into the same frame as
                        // the stiffness before they are subtracted.
                        force = force - Ta * T * this.DetermineLoadVector(ll);
                    }
                }
            }
            return force;
        }

        /// <summary>
        /// Builds T, Ta and its transpose on every call. The longer overload lets a caller pass
        /// ones it has already computed.
        /// </summary>
        public Vector NodalForcesMainBendingCS
            (
            Vector displaMain, LineLoad ll, double xj = 0, double mui = 0, double muj = 0, double mvi = 0, double mvj = 0
            )
        {
            var T = TransformationMatrix;
            var Ta = this.SectionRotationMatrix;
            var TaT = Ta.Transpose();
            return NodalForcesMainBendingCS(displaMain, ll, T, Ta, TaT, xj, mui, muj, mvi, mvj);
        }
    }
}
