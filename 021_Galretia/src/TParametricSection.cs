/*
 * Wraps a parametric section definition (FDefinition) as a Galretia section and exposes its named
 * measurements through the Measurements indexer. The indexer converts between the stored values
 * and SI values using a per-measurement unit type, and checks each name against a per-type
 * overview table. The section type is read from the definition, except for user-defined shapes,
 * where FSectionType holds the CSL or OSL kind found in, or written into, the definition's
 * geometry instructions. Writing a measurement or setting the type rebuilds those instructions
 * when they differ and flags mesh and boundary for reload. Per-type closed formulas give the
 * torsion constant, shear areas, warping constant, torsional modulus and shear centre, and some
 * types fall back to the base class.
 */
using System;

namespace GalreTia
{
	public partial class TParametricSection : Galretia.TSection
	{
		/// <summary>
		/// Holds the definition object that every getter and setter here reads and writes.
		/// SetSection stores a clone of the definition it is given, so this instance owns its own
		/// copy. It stays null when the object is built with initObjects false, until Assign or
		/// SetSection supplies one.
		/// </summary>
		internal GalreTia.UBSM.Physical.ParametricSection FDefinition;
		
		/// <summary>
		/// Holds the user-defined kind (CSL1–OSL6) when the definition's type is UserDefined,
		/// because the definition cannot tell those kinds apart. For other definition types
		/// GetSectionType ignores this field and converts the definition's own type instead.
		/// </summary>
		internal Galretia.ESectionType FSectionType;
		
		/// <summary>
		/// The getter returns the SI value of a measurement, and both accessors throw when the name
		/// is not valid for the current section type. The setter also rebuilds user-defined
		/// instructions and raises a property change, so assigning in a loop repeats that work once
		/// per assignment.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Measurements")]
		[System.ComponentModel.Browsable(false)]
		public double this[string index]
		{
			get
			{
				return GetMeasurement(index);
			}
			set
			{
				SetMeasurement(index, value);
			}
		}
		
		/// <summary>
		/// Gives the display alias of a measurement, or the name itself when the overview has no
		/// alias for it.
		/// </summary>
		public string get_MeasurementAlias(string index)
		{
			return GetMeasurementAlias(index);
		}
		
		/// <summary>
		/// Gives the unit type used to convert a measurement to SI, and falls back to the
		/// section-dimension unit for names not in the overview.
		/// </summary>
		public Galretia.EUnitType get_MeasurementUnitType(string index)
		{
			return GetMeasurementUnitType(index);
		}
		
		[System.ComponentModel.Browsable(false)]
		public double Height
		{
			get
			{
				return GetHeight();
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public double Width
		{
			get
			{
				return GetWidth();
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public GalreTia.UBSM.Physical.ParametricSection Definition
		{
			get
			{
				return GetDefinition();
			}
		}
		
		/// <summary>
		/// Reads the height from the measurement that Section.GetSectionHeight names for this type,
		/// and otherwise falls back to GetMaximumHeight at Normal quality. That fallback asks the
		/// same helper first, so the base class ends up giving the answer.
		/// </summary>
		internal double GetHeight()
		{
			string measurement = null;
			if (Galretia.Units.Section.GetSectionHeight(SectionType, ref measurement))
			{
				return this[measurement];
			}
			return GetMaximumHeight(GalreTia.UBSM.Tools.Sections.SectionQuality.Normal);
		}
		
		/// <summary>
		/// Same pattern as GetHeight, for the width measurement that Section.GetSectionWidth names.
		/// </summary>
		internal double GetWidth()
		{
			string measurement = null;
			if (Galretia.Units.Section.GetSectionWidth(SectionType, ref measurement))
			{
				return this[measurement];
			}
			return GetMaximumWidth(GalreTia.UBSM.Tools.Sections.SectionQuality.Normal);
		}
		
		/// <summary>
		/// Runs for any definition change, whichever property is named. It only flags the mesh and
		/// the boundary for reload, so derived geometry is rebuilt from the changed definition the
		/// next time it is needed.
		/// </summary>
		internal void DefinitionPropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			SetReloadMesh();
			SetReloadBoundary();
		}
		
		/// <summary>
		/// Does nothing unless the definition is UserDefined. It tries each CSL and OSL pattern
		/// test in turn and stores the first one that matches in FSectionType. The out parameters
		/// are discarded. If no test matches, FSectionType keeps its earlier value, so a copied or
		/// previously set kind survives.
		/// </summary>
		internal void TryFindUserDefinedSectionType()
		{
			if (FDefinition.SectionType != GalreTia.UBSM.Physical.ParametricSectionType.UserDefined)
			{
				return;
			}
			double height, thickness, angle, depth, lipThickness;
			if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsCSL1(FDefinition, out height, out thickness, out angle))
			{
				FSectionType = Galretia.ESectionType.CSL1;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsCSL2(FDefinition, out height, out thickness, out angle, out depth, out lipThickness))
			{
				FSectionType = Galretia.ESectionType.CSL2;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsCSL3(FDefinition, out height, out thickness, out angle, out depth, out lipThickness))
			{
				FSectionType = Galretia.ESectionType.CSL3;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsCSL4(FDefinition, out height, out thickness, out angle, out depth, out lipThickness))
			{
				FSectionType = Galretia.ESectionType.CSL4;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsCSL5(FDefinition, out height, out thickness, out angle, out depth, out lipThickness))
			{
				FSectionType = Galretia.ESectionType.CSL5;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsCSL6(FDefinition, out height, out thickness, out angle, out lipThickness))
			{
				FSectionType = Galretia.ESectionType.CSL6;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsOSL1(FDefinition, out height, out thickness, out angle))
			{
				FSectionType = Galretia.ESectionType.OSL1;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsOSL2(FDefinition, out height, out thickness, out angle, out depth, out lipThickness))
			{
				FSectionType = Galretia.ESectionType.OSL2;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsOSL3(FDefinition, out height, out thickness, out angle, out depth, out lipThickness))
			{
				FSectionType = Galretia.ESectionType.OSL3;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsOSL4(FDefinition, out height, out thickness, out angle, out depth, out lipThickness))
			{
				FSectionType = Galretia.ESectionType.OSL4;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsOSL5(FDefinition, out height, out thickness, out angle, out depth, out lipThickness))
			{
				FSectionType = Galretia.ESectionType.OSL5;
			}
			else if (GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.IsOSL6(FDefinition, out height, out thickness, out angle, out lipThickness))
			{
				FSectionType = Galretia.ESectionType.OSL6;
			}
		}
		
		/// <summary>
		/// Rebuilds the geometry instructions for the current user-defined kind from the stored
		/// measurements. It compares them with the instructions already in the definition and
		/// replaces them only if they differ, so unchanged measurements cause no reload.
		/// </summary>
		internal void SetUserDefinedInstructions()
		{
			// Lists the names the user-defined kind needs, with each name's unit type carried as
			// the list object.
			Borland.Vcl.TStringList measurements = GetMeasurements(MetaClass.Instance, FSectionType);
			Borland.Vcl.TStringList values = new Borland.Vcl.TStringList();
			for (int i = 0; i < measurements.Count; i++)
			{
				string name = measurements.get_Strings(i);
				// GetMeasurement multiplies the stored value by this factor, so dividing here
				// gives back the raw stored value. For example, with factor 0.001 a stored 250
				// reads as 0.25 and returns to 250. The Create calls therefore get values in
				// stored units, not SI.
				double factor = Galretia.TGalretiaParameters.SIConversionFactor(TBasicUnits.MetaClass.Instance, (Galretia.EUnitType)measurements.get_Objects(i));
				if (ContainsMeasurement(name))
				{
					values.AddObject(name, GetMeasurement(name) / factor);
				}
				else
				{
					// A measurement not yet present in the definition is passed as zero instead of
					// throwing through GetMeasurement.
					values.AddObject(name, 0d);
				}
			}
			// Looks up the value by name in the list built above. The lookup relies on every name
			// used by the Create calls below being in the list for the kind.
			Func<string, double> valueOf = name => (double)values.get_Objects(values.IndexOf(name));
			// The production method stays at the enum default and the ID at Guid.Empty. Only the
			// reference's instructions are used afterwards.
			GalreTia.UBSM.Physical.ProductionMethodType productionMethod = default(GalreTia.UBSM.Physical.ProductionMethodType);
			GalreTia.UBSM.Physical.ParametricSection reference = new GalreTia.UBSM.Physical.ParametricSection();
			// For types outside CSL1–OSL6 no case matches, so the reference stays an empty new
			// definition. The comparison then treats any existing instructions as changed and
			// clears them.
			switch (FSectionType)
			{
				case Galretia.ESectionType.CSL1:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateCSL1(valueOf("H"), valueOf("tw"), valueOf("s"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.CSL2:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateCSL2(valueOf("H"), valueOf("tw"), valueOf("s"), valueOf("d"), valueOf("t"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.CSL3:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateCSL3(valueOf("H"), valueOf("tw"), valueOf("s"), valueOf("d"), valueOf("t"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.CSL4:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateCSL4(valueOf("H"), valueOf("tw"), valueOf("s"), valueOf("d"), valueOf("t"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.CSL5:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateCSL5(valueOf("H"), valueOf("tw"), valueOf("s"), valueOf("d"), valueOf("t"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.CSL6:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateCSL6(valueOf("H"), valueOf("tw"), valueOf("s"), valueOf("t"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.OSL1:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateOSL1(valueOf("H"), valueOf("tw"), valueOf("s"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.OSL2:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateOSL2(valueOf("H"), valueOf("tw"), valueOf("s"), valueOf("d"), valueOf("t"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.OSL3:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateOSL3(valueOf("H"), valueOf("tw"), valueOf("s"), valueOf("d"), valueOf("t"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.OSL4:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateOSL4(valueOf("H"), valueOf("tw"), valueOf("s"), valueOf("d"), valueOf("t"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.OSL5:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateOSL5(valueOf("H"), valueOf("tw"), valueOf("s"), valueOf("d"), valueOf("t"), System.Guid.Empty, productionMethod);
					break;
				case Galretia.ESectionType.OSL6:
					reference = GalreTia.UBSM.Tools.UserDefinedSection.ParametricUserDefined.CreateOSL6(valueOf("H"), valueOf("tw"), valueOf("s"), valueOf("t"), System.Guid.Empty, productionMethod);
					break;
			}
			// A difference in count alone marks a change. Otherwise the loop compares entry by
			// entry with ordinal string equality and stops at the first mismatch.
			bool changed = FDefinition.UserDefinedGeometryInstructions.Count != reference.UserDefinedGeometryInstructions.Count;
			for (int i = 0; i < FDefinition.UserDefinedGeometryInstructions.Count && !changed; i++)
			{
				changed = !string.Equals(FDefinition.UserDefinedGeometryInstructions[i], reference.UserDefinedGeometryInstructions[i]);
			}
			if (changed)
			{
				// Copies the reference's entries into the existing list, so the definition object
				// and its collection stay the same instances.
				FDefinition.UserDefinedGeometryInstructions.Clear();
				for (int i = 0; i < reference.UserDefinedGeometryInstructions.Count; i++)
				{
					FDefinition.UserDefinedGeometryInstructions.Add(reference.UserDefinedGeometryInstructions[i]);
				}
				// Raises the change with the USERDEFINEDINSTRUCTIONS property name, which here
				// leads to a mesh and boundary reload.
				DefinitionPropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(USERDEFINEDINSTRUCTIONS));
			}
		}
		
		/// <summary>
		/// Flags mesh and boundary for reload and copies the definition's ID into the properties
		/// object, so both keep the same section ID after a new definition is attached.
		/// </summary>
		internal void DefinitionUpdated()
		{
			SetReloadMesh();
			SetReloadBoundary();
			if (FProperties != null)
			{
				FProperties.SectionID = FDefinition.ID;
			}
		}
		
		/// <summary>
		/// Gives the position of the first overview entry whose name matches exactly, or -1 when
		/// there is none or the type has no overview. GetMeasurementAlias and
		/// GetMeasurementUnitType use this position on the same overview array.
		/// </summary>
		internal int IndexOf(string measurement)
		{
			int result = -1;
			RMeasurement[] overview = GetMeasurementsOverview(MetaClass.Instance, SectionType);
			int count = overview != null ? overview.Length : 0;
			for (int i = 0; i < count && result == -1; i++)
			{
				if (string.Equals(overview[i].name, measurement))
				{
					result = i;
				}
			}
			return result;
		}
		
		/// <summary>
		/// The section's identity, version, names, read-only flag and visibility below are all
		/// stored on the definition, so cloning or replacing the definition carries them along.
		/// </summary>
		protected internal override System.Guid GetID()
		{
			return FDefinition.ID;
		}
		
		/// <summary>
		/// Writes the ID to the properties object as well, keeping it in step with the definition,
		/// as DefinitionUpdated does.
		/// </summary>
		protected internal override void SetID(System.Guid value)
		{
			FDefinition.ID = value;
			if (FProperties != null)
			{
				FProperties.SectionID = value;
			}
		}
		
		protected internal override int GetVersion()
		{
			return FDefinition.Version;
		}
		
		protected internal override void SetVersion(int value)
		{
			FDefinition.Version = value;
		}
		
		protected internal override string GetDefaultItemName()
		{
			return FDefinition.Name.Default;
		}
		
		protected internal override void SetDefaultName(string Value)
		{
			FDefinition.Name.Default = Value;
		}
		
		/// <summary>
		/// Reads the name for a culture from the definition's multilingual name through the shared
		/// helper.
		/// </summary>
		protected internal override string GetItemName(string culture)
		{
			return GalreTia.UBSM.TCommonUBSM.GetName(GalreTia.UBSM.TCommonUBSM.MetaClass.Instance, culture, FDefinition.Name);
		}
		
		protected internal override void SetName(string culture, string Value)
		{
			GalreTia.UBSM.TCommonUBSM.SetName(GalreTia.UBSM.TCommonUBSM.MetaClass.Instance, Value, culture, FDefinition.Name);
		}
		
		protected internal override bool GetIsReadOnly()
		{
			return FDefinition.ReadOnly;
		}
		
		protected internal override void SetIsReadOnly(bool Value)
		{
			FDefinition.ReadOnly = Value;
		}
		
		/// <summary>
		/// The section counts as visible only when the definition's status is exactly Visible. Any
		/// other status reads as hidden.
		/// </summary>
		protected internal override bool GetIsVisible()
		{
			return FDefinition.Status == GalreTia.UBSM.General.DatabaseStatus.Visible;
		}
		
		/// <summary>
		/// Maps true to Visible and false to Invisible, so a hidden section always ends up with the
		/// Invisible status.
		/// </summary>
		protected internal override void SetIsVisible(bool Value)
		{
			if (Value)
			{
				FDefinition.Status = GalreTia.UBSM.General.DatabaseStatus.Visible;
			}
			else
			{
				FDefinition.Status = GalreTia.UBSM.General.DatabaseStatus.Invisible;
			}
		}
		
		/// <summary>
		/// Writes both type fields: every CSL/OSL kind becomes UserDefined in the definition, and
		/// the exact kind goes to FSectionType. The range test treats every enum value from CSL1 to
		/// OSL6 as user-defined and regenerates instructions for it. The calculation status is
		/// reset in every case, so derived properties are recomputed.
		/// </summary>
		protected internal override void SetSectionType(Galretia.ESectionType Value)
		{
			FDefinition.SectionType = ConvertSectionType(MetaClass.Instance, Value);
			FSectionType = Value;
			if (Value >= Galretia.ESectionType.CSL1 && Value <= Galretia.ESectionType.OSL6)
			{
				SetUserDefinedInstructions();
				DefinitionUpdated();
			}
			FCalcStatus.Reset();
		}
		
		protected internal override void SetProductionMethod(GalreTia.UBSM.Physical.ProductionMethodType Value)
		{
			FDefinition.ProductionMethod = Value;
		}
		
		protected internal override void SetDefaultMaterial(System.Guid value)
		{
			FDefinition.MaterialID = value;
		}
		
		/// <summary>
		/// The definition's UserDefined value cannot say which CSL/OSL kind it is, so FSectionType
		/// answers in that case. The reverse conversion would otherwise map UserDefined to None
		/// through its default branch.
		/// </summary>
		protected internal override Galretia.ESectionType GetSectionType()
		{
			if (FDefinition.SectionType == GalreTia.UBSM.Physical.ParametricSectionType.UserDefined)
			{
				return FSectionType;
			}
			return ConvertSectionType(MetaClass.Instance, FDefinition.SectionType);
		}
		
		protected internal override System.Guid GetDefaultMaterial()
		{
			return FDefinition.MaterialID;
		}
		
		protected internal override GalreTia.UBSM.Physical.ProductionMethodType GetProductionMethod()
		{
			return FDefinition.ProductionMethod;
		}
		
		/// <summary>
		/// Returning false tells the base class not to keep rebuilding geometry. Reloads here come
		/// from the explicit SetReloadMesh and SetReloadBoundary calls.
		/// </summary>
		protected internal override bool KeepReloadingGeometry()
		{
			return false;
		}
		
		/// <summary>
		/// Compares the cheap static hash codes of the definitions first and returns false on a
		/// mismatch. It then calls the definition's full Equals and, only if that succeeds, the
		/// base comparison. A non-parametric argument is never equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			TParametricSection other = obj as TParametricSection;
			if (other == null)
			{
				return false;
			}
			if (FDefinition.GetStaticHashCode() != other.FDefinition.GetStaticHashCode())
			{
				return false;
			}
			bool result = FDefinition.Equals(other.FDefinition);
			if (result)
			{
				result = base.Equals(obj);
			}
			return result;
		}
		
		/// <summary>
		/// Same staged test as Equals, but on content: the content hash first, then
		/// HasEqualContent, then the base EqualContent.
		/// </summary>
		public override bool EqualContent(object obj)
		{
			TParametricSection other = obj as TParametricSection;
			if (other == null)
			{
				return false;
			}
			if (FDefinition.GetContentHashCode() != other.FDefinition.GetContentHashCode())
			{
				return false;
			}
			bool result = FDefinition.HasEqualContent(other.FDefinition);
			if (result)
			{
				result = base.EqualContent(obj);
			}
			return result;
		}
		
		/// <summary>
		/// Builds the copy with initObjects false, so no empty definition is created only to be
		/// replaced. Assign then attaches a clone of this definition and copies FSectionType.
		/// </summary>
		public override object Clone(bool cloneGeometry)
		{
			TParametricSection result = new TParametricSection(false);
			result.Assign(this, cloneGeometry);
			return result;
		}
		
		/// <summary>
		/// Clears only the aliases of the definition's name. The default name is kept.
		/// </summary>
		public override void ClearAliases()
		{
			FDefinition.Name.Aliases.Clear();
		}
		
		/// <summary>
		/// With initObjects true, a fresh, writable definition is attached through SetSection,
		/// which clones it and runs the user-defined type detection. With false, FDefinition stays
		/// null and the caller must supply one before any member that reads it.
		/// </summary>
		public TParametricSection(bool initObjects = true) : base(initObjects)
		{
			if (initObjects)
			{
				GalreTia.UBSM.Physical.ParametricSection definition = new GalreTia.UBSM.Physical.ParametricSection();
				definition.ReadOnly = false;
				SetSection(definition);
			}
		}
		
		public TParametricSection(object s) : base(s)
		{
		}
		
		/// <summary>
		/// Runs the base Init(false) first and then resets the measurements, so the section ends up
		/// with an empty list or one with every overview measurement set to zero.
		/// </summary>
		public void Initialize(bool setAllSizesZero)
		{
			Init(false);
			InitializeMeasurements(setAllSizesZero);
		}
		
		/// <summary>
		/// Computes the torsion constant from closed formulas per section type, using SI
		/// measurement values. Types without a case fall back to the base calculation over the
		/// supplied triangles. Every measurement read goes through the indexer and throws if the
		/// name is not valid for the type.
		/// </summary>
		public override double CalculateIT(System.Collections.Generic.List<Galretia.TTriangle2D> ListTriangle)
		{
			double result = 0d;
			switch (SectionType)
			{
				case Galretia.ESectionType.SolidRectangular:
					// For a solid rectangle the whole section is treated as a single rectangle,
					// using the helper below.
					result = RectangleTorsionConstant(this["B"], this["H"]);
					break;
				case Galretia.ESectionType.T:
					{
						// The T is split into a flange rectangle B×tf and a web rectangle
						// tw×(H−tf), and their torsion constants are added.
						double flange = RectangleTorsionConstant(this["B"], this["tf"]);
						double web = RectangleTorsionConstant(this["tw"], this["H"] - this["tf"]);
						result = flange + web;
						break;
					}
				case Galretia.ESectionType.SymmetricI:
					// When tf is at most 1e-9 the result stays 0, which also keeps the later
					// divisions by tf and by 2r+tf away from zero.
					if (this["tf"] > 1e-09)
					{
						// First part: the two flange plates and the web between them, each as
						// thickness cubed times length, with reduction terms on the flange length.
						double plates = 2d / 3d * (this["B"] - 0.63 * this["tf"]) * Galretia.Units.MathTools.sqr3(this["tf"]) + 1d / 3d * (this["H"] - 2d * this["tf"]) * Galretia.Units.MathTools.sqr3(this["tw"]);
						// Second part: a coefficient from the web to flange thickness ratio and
						// the root radius r, multiplied by the fourth power of the diameter
						// computed below.
						double alpha = 2d * this["tw"] / this["tf"] * (0.145 + 0.1 * this["r"] / this["tf"]);
						double webRadius = this["r"] + this["tw"] / 2d;
						double flangeRadius = this["r"] + this["tf"];
						double diameter = (webRadius * webRadius + flangeRadius * flangeRadius - this["r"] * this["r"]) / (2d * this["r"] + this["tf"]);
						result = plates + alpha * Galretia.Units.MathTools.sqr4(diameter);
					}
					break;
				case Galretia.ESectionType.UnequalI:
					{
						double web = RectangleTorsionConstant(this["tw"], this["H"]);
						double topLeft = RectangleTorsionConstant(this["atl"], this["btl"]);
						double topRight = RectangleTorsionConstant(this["atr"], this["btr"]);
						double bottomLeft = RectangleTorsionConstant(this["abl"], this["bbl"]);
						double bottomRight = RectangleTorsionConstant(this["abr"], this["bbr"]);
						result = web + topLeft + topRight + bottomLeft + bottomRight;
						break;
					}
				case Galretia.ESectionType.L:
					// Thin-walled form for the angle: each leg is length times t cubed over three,
					// and the vertical leg is shortened by t so the corner is not counted twice.
					result = this["B"] * Galretia.Units.MathTools.sqr3(this["t"]) / 3d + (this["H"] - this["t"]) * Galretia.Units.MathTools.sqr3(this["t"]) / 3d;
					break;
				case Galretia.ESectionType.SolidZ:
					{
						double web = RectangleTorsionConstant(this["tw"], this["H"]);
						double top = RectangleTorsionConstant(this["at"], this["bt"]);
						double bottom = RectangleTorsionConstant(this["ab"], this["bb"]);
						result = web + top + bottom;
						break;
					}
				case Galretia.ESectionType.Channel:
					// As for SymmetricI, a flange thickness of 1e-9 or less gives 0, and the else
					// branch states that explicitly.
					if (this["tf"] > 1e-09)
					{
						// Empirical coefficient built from the tw/tf and r/tf ratios. It
						// multiplies the fourth power of the diameter found below.
						double alpha = 0.2621 * this["tw"] / this["tf"] + 0.1231 * this["r"] / this["tf"] - 0.0752 * this["tw"] * this["r"] / (this["tf"] * this["tf"]) - 0.0945 * (this["tw"] * this["tw"]) / (this["tf"] * this["tf"]) - 0.0908;
						double diameter = 2d * (this["tw"] + this["tf"] + 3d * this["r"] - System.Math.Sqrt(2d * (2d * this["r"] + this["tw"]) * (2d * this["r"] + this["tf"])));
						result = 2d * this["B"] * Galretia.Units.MathTools.sqr3(this["tf"]) / 3d + (this["H"] - 2d * this["tf"]) * Galretia.Units.MathTools.sqr3(this["tw"]) / 3d + 2d * alpha * Galretia.Units.MathTools.sqr4(diameter) - 0.42 * Galretia.Units.MathTools.sqr4(this["tf"]);
					}
					else
					{
						result = 0d;
					}
					break;
				case Galretia.ESectionType.RectangularHollow:
					// The thin-walled closed-box formula is used only when all four sizes exceed
					// 1e-6. Otherwise the result stays 0, which also keeps the denominator away
					// from zero.
					if (this["B"] > 1e-06 && this["H"] > 1e-06 && this["tw"] > 1e-06 && this["tf"] > 1e-06)
					{
						double width = this["B"] - this["tw"];
						double height = this["H"] - this["tf"];
						// Uses the wall centre-line dimensions. For example, B=0.2, H=0.1,
						// tw=tf=0.01 gives width 0.19 and height 0.09. The numerator is
						// 2·0.0361·0.0081 = 5.848e-4 and the denominator 19+9 = 28, so the result
						// is about 2.09e-5.
						result = 2d * (width * width) * (height * height) / (width / this["tf"] + height / this["tw"]);
					}
					break;
				case Galretia.ESectionType.SolidCircular:
					// Polar moment of a full circle with diameter H: π·(H/2)^4 / 2.
					result = System.Math.PI * Galretia.Units.MathTools.sqr4(this["H"] / 2d) / 2d;
					break;
				case Galretia.ESectionType.CircularHollow:
					// Polar moment of the outer circle minus that of the inner circle, whose
					// radius is H/2−tw.
					result = System.Math.PI / 2d * (Galretia.Units.MathTools.sqr4(this["H"] / 2d) - Galretia.Units.MathTools.sqr4(this["H"] / 2d - this["tw"]));
					break;
				case Galretia.ESectionType.RoundedRectangularHollow:
					{
						// The corner radius is taken as the mean of the outer and inner radii, and
						// the corner correction removes area from the rectangle enclosed by the
						// wall centre lines.
						double radius = (this["or"] + this["ir"]) / 2d;
						double cornerLoss = 0.8584073464102068 * (radius * radius);
						double area = (this["B"] - this["tw"]) * (this["H"] - this["tf"]) - cornerLoss;
						// Sums length-to-thickness ratios around the wall. Each term is added only
						// when its thickness exceeds 0.001 in magnitude, so a zero thickness does
						// not divide by zero.
						double perimeterRatio = 0d;
						if (System.Math.Abs(this["tf"]) > 0.001)
						{
							perimeterRatio = perimeterRatio + 2d * (this["B"] - this["tw"] - 2d * radius) / this["tf"];
						}
						if (System.Math.Abs(this["tw"]) > 0.001)
						{
							perimeterRatio = perimeterRatio + 2d * (this["H"] - this["tf"] - 2d * radius) / this["tw"];
						}
						if (System.Math.Abs((this["tf"] + this["tw"]) / 2d) > 0.001)
						{
							perimeterRatio = perimeterRatio + 2d * System.Math.PI * radius / ((this["tf"] + this["tw"]) / 2d);
						}
						// The result is four times the squared enclosed area over that ratio sum,
						// and 0 when the sum is 0.001 or less in magnitude.
						if (System.Math.Abs(perimeterRatio) > 0.001)
						{
							result = 4d * (area * area) / perimeterRatio;
						}
						else
						{
							result = 0d;
						}
						break;
					}
				case Galretia.ESectionType.AsymmetricI:
					{
						double bottom = RectangleTorsionConstant(this["Bb"], this["tfb"]);
						double web = RectangleTorsionConstant(this["tw"], this["H"] - this["tfb"] - this["tft"]);
						double top = RectangleTorsionConstant(this["Bt"], this["tft"]);
						result = bottom + web + top;
						break;
					}
				case Galretia.ESectionType.OctagonalHollow:
					{
						double cos = System.Math.Cos(System.Math.PI / 8d);
						// Closed thin-walled octagon, computed with the mid-wall radius H/2−tw/2
						// and the wall thickness tw.
						result = 16d * System.Math.Sin(System.Math.PI / 8d) * (cos * cos) * Galretia.Units.MathTools.sqr3(this["H"] / 2d - this["tw"] / 2d) * this["tw"];
						break;
					}
				case Galretia.ESectionType.CSL1:
				case Galretia.ESectionType.CSL2:
				case Galretia.ESectionType.CSL3:
				case Galretia.ESectionType.CSL4:
				case Galretia.ESectionType.CSL5:
				case Galretia.ESectionType.CSL6:
					{
						// CSL kinds use the circular hollow formula with thickness tw. It is
						// scaled by (1−s/π), so for example s = π/2 halves the value.
						double thickness = this["tw"];
						// For CSL6 the thickness grows by H when GetLinkedUp returns true for the
						// default standard and an empty material ID.
						if (SectionType == Galretia.ESectionType.CSL6 && GetLinkedUp(default(GalreTia.UBSM.General.Standards), System.Guid.Empty))
						{
							thickness = thickness + this["H"];
						}
						result = System.Math.PI / 2d * (Galretia.Units.MathTools.sqr4(this["H"] / 2d) - Galretia.Units.MathTools.sqr4(this["H"] / 2d - thickness)) * (1d - this["s"] / System.Math.PI);
						break;
					}
				case Galretia.ESectionType.OSL1:
				case Galretia.ESectionType.OSL2:
				case Galretia.ESectionType.OSL3:
				case Galretia.ESectionType.OSL4:
				case Galretia.ESectionType.OSL5:
				case Galretia.ESectionType.OSL6:
					{
						// OSL kinds use the same scheme with an octagonal factor 4·tan(π/8)
						// instead of π/2, and the same CSL6-style thickness rule for OSL6.
						double thickness = this["tw"];
						if (SectionType == Galretia.ESectionType.OSL6 && GetLinkedUp(default(GalreTia.UBSM.General.Standards), System.Guid.Empty))
						{
							thickness = thickness + this["H"];
						}
						result = 4d * (Galretia.Units.MathTools.sqr4(this["H"] / 2d) - Galretia.Units.MathTools.sqr4(this["H"] / 2d - thickness)) * System.Math.Tan(System.Math.PI / 8d) * (1d - this["s"] / System.Math.PI);
						break;
					}
				case Galretia.ESectionType.U:
					{
						// Clear lengths of the web and of both flanges of the U, after removing
						// the corner radius and thickness at each end.
						double web = this["H"] - 2d * (this["r"] + this["t"]);
						double top = this["Bt"] - this["t"] / 2d - (this["r"] + this["t"]);
						double bottom = this["Bb"] - this["t"] / 2d - (this["r"] + this["t"]);
						// Thin-walled open section: t cubed times the total clear length, divided
						// by three.
						result = Galretia.Units.MathTools.sqr3(this["t"]) * (web + top + bottom) / 3d;
						break;
					}
				default:
					result = base.CalculateIT(ListTriangle);
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Fills the shear areas Avz and Avy per section type. Both start at zero, so types without
		/// a case return zero for both. eta is fixed at 1, so every term multiplied by it equals
		/// the term alone.
		/// </summary>
		public override void CalculateAvzAvy(ref double Avz, ref double Avy, GalreTia.UBSM.General.Standards standard, System.Guid materialID)
		{
			double eta = 1d;
			Avz = 0d;
			Avy = 0d;
			switch (SectionType)
			{
				case Galretia.ESectionType.SolidRectangular:
				case Galretia.ESectionType.SolidCircular:
				case Galretia.ESectionType.SolidSymmetricQuadrilateral:
					// Solid sections use the full area returned by GetSurface for both directions.
					Avz = GetSurface(standard, materialID);
					Avy = GetSurface(standard, materialID);
					break;
				case Galretia.ESectionType.T:
					// The T takes 90% of the area left after removing the flange B·tf for Avz, and
					// the flange area for Avy.
					Avz = 0.9 * (GetSurface(standard, materialID) - this["B"] * this["tf"]);
					Avy = this["tf"] * this["B"];
					break;
				case Galretia.ESectionType.SymmetricI:
					if (Rolled)
					{
						Avz = GetSurface(standard, materialID) - 2d * this["B"] * this["tf"] + (this["tw"] + 2d * this["r"]) * this["tf"];
						Avy = 2d * this["tf"] * this["B"] + (this["tw"] + this["r"]) * this["tw"];
					}
					else
					{
						Avz = eta * this["H"] * this["tw"];
						Avy = 2d * this["tf"] * this["B"];
					}
					break;
				case Galretia.ESectionType.UnequalI:
					Avz = this["tw"] * this["H"];
					// Avy adds the four outstand areas and the web across the deeper flange on
					// each side, taken with Math.Max.
					Avy = this["atl"] * this["btl"] + this["tw"] * System.Math.Max(this["btl"], this["btr"]) + this["atr"] * this["btr"] + this["abl"] * this["bbl"] + this["tw"] * System.Math.Max(this["bbl"], this["bbr"]) + this["abr"] * this["bbr"];
					break;
				case Galretia.ESectionType.L:
					Avz = this["t"] * this["H"];
					Avy = this["B"] * this["t"];
					break;
				case Galretia.ESectionType.SolidZ:
					Avz = this["tw"] * this["H"];
					Avy = (this["at"] + this["tw"]) * this["bt"] + (this["tw"] + this["ab"]) * this["bb"];
					break;
				case Galretia.ESectionType.Channel:
					if (Rolled)
					{
						// For a read-only Channel, Avz comes from GetAvz instead of the geometric
						// formula, whether or not it is rolled. Avy is computed from the flanges
						// in both branches.
						if (!IsReadOnly)
						{
							Avz = GetSurface(standard, materialID) - 2d * (this["B"] - this["tw"]) * this["tf"];
						}
						else
						{
							Avz = GetAvz(standard, materialID);
						}
						Avy = eta * 2d * this["tf"] * this["B"];
					}
					else
					{
						if (!IsReadOnly)
						{
							Avz = eta * this["tw"] * this["H"];
						}
						else
						{
							Avz = GetAvz(standard, materialID);
						}
						Avy = 2d * this["tf"] * this["B"];
					}
					break;
				case Galretia.ESectionType.RectangularHollow:
					if (Rolled)
					{
						Avz = 2d * this["tw"] * this["H"];
						Avy = 2d * this["tf"] * this["B"];
					}
					else
					{
						Avz = 2d * eta * this["H"] * this["tw"];
						Avy = 2d * this["tf"] * this["B"];
					}
					break;
				case Galretia.ESectionType.CircularHollow:
					// Both directions get the same value for a circular tube: 2/π of the area.
					Avz = 2d * GetSurface(standard, materialID) / System.Math.PI;
					Avy = 2d * GetSurface(standard, materialID) / System.Math.PI;
					break;
				case Galretia.ESectionType.TriangularHollow:
					Avz = 2d / 3d * GetSurface(standard, materialID);
					Avy = 2d / 3d * GetSurface(standard, materialID);
					break;
				case Galretia.ESectionType.RoundedRectangularHollow:
					// Any exception while reading the area or the measurements, such as an invalid
					// measurement name, sets both areas to zero.
					try
					{
						Avz = GetSurface(standard, materialID) * this["H"] / (this["B"] + this["H"]);
						Avy = GetSurface(standard, materialID) * this["B"] / (this["B"] + this["H"]);
					}
					catch (System.Exception)
					{
						Avz = 0d;
						Avy = 0d;
					}
					break;
				case Galretia.ESectionType.S:
					Avz = this["H"] * this["t"];
					Avy = 2d * this["B"] * this["t"];
					break;
				case Galretia.ESectionType.Sigma:
					Avz = this["H"] * this["t"];
					Avy = 2d * this["Bt"] * this["t"];
					break;
				case Galretia.ESectionType.AsymmetricI:
					if (Rolled)
					{
						// Rolled asymmetric I: the area minus both flanges plus a web-root strip
						// that uses the mean flange thickness and both root radii.
						Avz = GetSurface(standard, materialID) - this["Bb"] * this["tfb"] - this["Bt"] * this["tft"] + (this["tw"] + this["rb"] + this["rt"]) * 0.5 * (this["tfb"] + this["tft"]);
						Avy = this["Bb"] * this["tfb"] + this["Bt"] * this["tft"] + (this["tw"] + 0.5 * (this["rb"] + this["rt"])) * this["tw"];
					}
					else
					{
						Avz = this["H"] * this["tw"];
						Avy = this["Bt"] * this["tft"] + this["Bb"] * this["tfb"];
					}
					break;
				case Galretia.ESectionType.C:
					Avz = this["H"] * this["t"];
					Avy = 2d * this["B"] * this["t"];
					break;
				case Galretia.ESectionType.SlopedT:
					// The sloped web is taken at its mean thickness (twt+twb)/2 over the full
					// height H.
					Avz = 0.5 * (this["twt"] + this["twb"]) * this["H"];
					Avy = this["B"] * this["tf"];
					break;
				case Galretia.ESectionType.U:
					// The U adds the clear web strip to a corner strip (t+r)·t. Avy adds both
					// clear flange strips and the same corner strip.
					Avz = (this["H"] - 2d * this["t"]) * this["t"] + (this["t"] + this["r"]) * this["t"];
					Avy = (this["Bt"] - this["t"]) * this["t"] + (this["Bb"] - this["t"]) * this["t"] + (this["t"] + this["r"]) * this["t"];
					break;
			}
		}
		
		/// <summary>
		/// Computes the warping constant for the types listed. Types without a case, and any
		/// exception such as a missing measurement, return zero.
		/// </summary>
		public override double CalculateIw(GalreTia.UBSM.General.Standards standard, System.Guid materialID)
		{
			double result = 0d;
			try
			{
				switch (SectionType)
				{
					case Galretia.ESectionType.T:
						{
							double width = this["B"];
							double flange = this["tf"];
							double web = this["tw"];
							double webHeight = this["H"] - this["tf"] / 2d;
							// T warping from the flange width and thickness cubed over 144, plus
							// the web height to mid-flange times the web thickness, cubed, over
							// 36.
							result = Galretia.Units.MathTools.sqr3(width) * Galretia.Units.MathTools.sqr3(flange) / 144d + Galretia.Units.MathTools.sqr3(webHeight) * Galretia.Units.MathTools.sqr3(web) / 36d;
							break;
						}
					case Galretia.ESectionType.SymmetricI:
						{
							double flangeDistance = this["H"] - this["tf"];
							double flangeInertia = this["tf"] * Galretia.Units.MathTools.sqr3(this["B"]) / 12d;
							result = flangeDistance * flangeDistance * flangeInertia / 2d;
							break;
						}
					case Galretia.ESectionType.AsymmetricI:
						{
							double flangeDistance = this["H"] - this["tfb"] / 2d - this["tft"] / 2d;
							double topInertia = this["tft"] * Galretia.Units.MathTools.sqr3(this["Bt"]) / 12d;
							double bottomInertia = this["tfb"] * Galretia.Units.MathTools.sqr3(this["Bb"]) / 12d;
							// For the asymmetric I, the two flange inertias are combined as a
							// product over their sum. With equal flanges this reduces to half of
							// one, matching the symmetric formula.
							result = flangeDistance * flangeDistance * topInertia * bottomInertia / (topInertia + bottomInertia);
							break;
						}
					case Galretia.ESectionType.Channel:
						{
							double webHeight = this["H"] - 2d * this["tf"];
							double flangeInertia = this["B"] * Galretia.Units.MathTools.sqr3(this["tf"]) / 12d + this["B"] * this["tf"] * (this["H"] - this["tf"]) * (this["H"] - this["tf"]) / 4d;
							double webInertia = this["tw"] * Galretia.Units.MathTools.sqr3(webHeight) / 12d;
							// Divides by GetIy, so the result also depends on the section's Iy for
							// the given standard and material.
							result = (this["B"] - 0.5 * this["tw"]) * (this["B"] - 0.5 * this["tw"]) / 3d * (flangeInertia * flangeInertia + 2d * flangeInertia * webInertia) / GetIy(standard, materialID);
							break;
						}
					case Galretia.ESectionType.U:
						{
							// The U uses the narrower of its two flanges, so a U with different
							// flanges is treated as a channel with the smaller width.
							double width = System.Math.Min(this["Bt"], this["Bb"]);
							double webHeight = this["H"] - 2d * this["t"];
							double flangeInertia = width * Galretia.Units.MathTools.sqr3(this["t"]) / 12d + width * this["t"] * (this["H"] - this["t"]) * (this["H"] - this["t"]) / 4d;
							double webInertia = this["t"] * Galretia.Units.MathTools.sqr3(webHeight) / 12d;
							result = (width - 0.5 * this["t"]) * (width - 0.5 * this["t"]) / 3d * (flangeInertia * flangeInertia + 2d * flangeInertia * webInertia) / GetIy(standard, materialID);
							break;
						}
					case Galretia.ESectionType.SolidZ:
						{
							double web = this["tw"];
							double flangeDistance = this["H"] - this["bt"] / 2d - this["bb"] / 2d;
							double topWidth = this["at"] + web / 2d;
							double topThickness = this["bt"];
							double bottomWidth = this["ab"] + web / 2d;
							double bottomThickness = this["bb"];
							// The closed form is used only when CompareReal accepts the top and
							// bottom widths, and the top and bottom thicknesses, as equal with
							// tolerance 0.1. Otherwise the result is 0.
							if (Galretia.Units.GeneralTools.CompareReal(topWidth, bottomWidth, 0.1) && Galretia.Units.GeneralTools.CompareReal(topThickness, bottomThickness, 0.1))
							{
								result = Galretia.Units.MathTools.sqr3(topWidth) * topThickness * (flangeDistance * flangeDistance) / 12d * (2d - 3d * topWidth * topThickness / (2d * topWidth * topThickness + flangeDistance * web));
							}
							else
							{
								result = 0d;
							}
							break;
						}
					case Galretia.ESectionType.C:
						{
							double thickness = this["t"];
							double width = this["B"] - thickness;
							double lip = this["c"] - thickness / 2d;
							double height = this["H"] - thickness;
							// Shear-centre distance of the lipped channel, from centre-line width,
							// height and lip length. It is used below to shift the warping value
							// to the shear centre.
							double shearCenter = width * width * (height * height) * thickness / GetIy(standard, materialID) * (0.25 + lip / (2d * width) - 2d * Galretia.Units.MathTools.sqr3(lip) / (3d * width * (height * height)));
							result = width * width * thickness / 6d * (4d * Galretia.Units.MathTools.sqr3(lip) + 6d * (lip * lip) * height + 3d * lip * (height * height) + width * (height * height)) - shearCenter * shearCenter * GetIy(standard, materialID);
							break;
						}
					case Galretia.ESectionType.L:
						{
							double legHeight = this["H"] - this["t"] / 2d;
							double legWidth = this["B"] - this["t"] / 2d;
							// Angle warping from t cubed and both leg lengths measured to the
							// mid-thickness of the other leg.
							result = Galretia.Units.MathTools.sqr3(this["t"]) / 36d * (Galretia.Units.MathTools.sqr3(legHeight) + Galretia.Units.MathTools.sqr3(legWidth));
							break;
						}
				}
			}
			catch (System.Exception)
			{
				result = 0d;
			}
			return result;
		}
		
		/// <summary>
		/// Computes the torsional modulus per type. Types without a case, and any exception, give
		/// zero.
		/// </summary>
		public override double CalculateWT(GalreTia.UBSM.General.Standards standard, System.Guid materialID)
		{
			double result = 0d;
			try
			{
				switch (SectionType)
				{
					case Galretia.ESectionType.SolidRectangular:
						{
							// Sorts the sides so the formulas see the short and long side whatever
							// the order of B and H.
							double shortSide = System.Math.Min(this["B"], this["H"]);
							double longSide = System.Math.Max(this["B"], this["H"]);
							// Three regimes: sides equal within 1e-5; long side under ten times
							// the short side; or a slender strip. For example, B=0.2 and H=0.4
							// takes the middle branch: 0.04·0.16/(1.2+0.36) ≈ 0.0041.
							if (Galretia.Units.GeneralTools.CompareReal(shortSide, longSide, 1e-05))
							{
								result = 0.208 * Galretia.Units.MathTools.sqr3(shortSide);
							}
							else if (longSide < 10d * shortSide)
							{
								result = shortSide * shortSide * (longSide * longSide) / (3d * longSide + 1.8 * shortSide);
							}
							else
							{
								result = shortSide * shortSide * longSide / 3d;
							}
							break;
						}
					case Galretia.ESectionType.T:
						{
							double maxThickness = System.Math.Max(this["tw"], this["tf"]);
							// Open sections divide the sum of thickness cubed times length by
							// three times the largest plate thickness.
							result = (Galretia.Units.MathTools.sqr3(this["tf"]) * this["B"] + Galretia.Units.MathTools.sqr3(this["tw"]) * (this["H"] - this["tf"])) / (3d * maxThickness);
							break;
						}
					case Galretia.ESectionType.SymmetricI:
						{
							double maxThickness = System.Math.Max(this["tw"], this["tf"]);
							result = 1.3 * (2d * (Galretia.Units.MathTools.sqr3(this["tf"]) * this["B"]) + Galretia.Units.MathTools.sqr3(this["tw"]) * (this["H"] - 2d * this["tf"])) / (3d * maxThickness);
							break;
						}
					case Galretia.ESectionType.UnequalI:
						{
							double topThickness = System.Math.Max(this["btl"], this["btr"]);
							double bottomThickness = System.Math.Max(this["bbl"], this["bbr"]);
							// The largest of the four outstand thicknesses is the divisor. The web
							// thickness tw is not among them, although the web term appears in the
							// sum.
							double maxThickness = System.Math.Max(topThickness, bottomThickness);
							result = 1.3 * (Galretia.Units.MathTools.sqr3(this["btl"]) * this["atl"] + Galretia.Units.MathTools.sqr3(this["btr"]) * this["atr"] + Galretia.Units.MathTools.sqr3(this["bbl"]) * this["abl"] + Galretia.Units.MathTools.sqr3(this["bbr"]) * this["abr"] + Galretia.Units.MathTools.sqr3(this["tw"]) * this["H"]) / (3d * maxThickness);
							break;
						}
					case Galretia.ESectionType.L:
						result = (Galretia.Units.MathTools.sqr3(this["t"]) * this["B"] + Galretia.Units.MathTools.sqr3(this["t"]) * (this["H"] - this["t"])) / (3d * this["t"]);
						break;
					case Galretia.ESectionType.SolidZ:
						{
							double maxThickness = System.Math.Max(this["tw"], this["bt"]);
							maxThickness = System.Math.Max(maxThickness, this["bb"]);
							result = (Galretia.Units.MathTools.sqr3(this["tw"]) * this["H"] + Galretia.Units.MathTools.sqr3(this["bt"]) * this["at"] + Galretia.Units.MathTools.sqr3(this["bb"]) * this["ab"]) / (3d * maxThickness);
							break;
						}
					case Galretia.ESectionType.Channel:
						{
							double maxThickness = System.Math.Max(this["tw"], this["tf"]);
							result = (2d * (Galretia.Units.MathTools.sqr3(this["tf"]) * this["B"]) + Galretia.Units.MathTools.sqr3(this["tw"]) * (this["H"] - 2d * this["tf"])) / (3d * maxThickness);
							break;
						}
					case Galretia.ESectionType.RectangularHollow:
						{
							double minThickness = System.Math.Min(this["tw"], this["tf"]);
							// Closed rectangle: twice the area enclosed by the wall centre lines
							// times the thinner wall.
							result = 2d * (this["B"] - this["tw"]) * (this["H"] - this["tf"]) * minThickness;
							break;
						}
					case Galretia.ESectionType.SolidCircular:
						result = System.Math.PI * Galretia.Units.MathTools.sqr3(this["H"]) / 16d;
						break;
					case Galretia.ESectionType.CircularHollow:
						{
							double outerRadius = this["H"] / 2d;
							double innerRadius = outerRadius - this["tw"];
							// Circular tube: polar moment of outer minus inner circle, divided by
							// the outer radius H/2.
							result = System.Math.PI * (Galretia.Units.MathTools.sqr4(outerRadius) - Galretia.Units.MathTools.sqr4(innerRadius)) / (2d * outerRadius);
							break;
						}
					case Galretia.ESectionType.TriangularHollow:
						{
							// Offsets from the outer edge to the wall and to its mid-line, used to
							// rebuild the enclosed area from a central triangle, three side strips
							// and the rounded corners.
							double outerOffset = this["tw"] + this["r"];
							double middleOffset = this["tw"] + this["r"] / 2d;
							double side = this["H"] - 2d * outerOffset;
							double triangleHeight = side * System.Math.Sqrt(3d) / 2d;
							double enclosedArea = side * triangleHeight / 2d + 3d * middleOffset * side + System.Math.PI * (middleOffset * middleOffset);
							// As for the other closed shapes: twice the enclosed area times the
							// wall thickness.
							result = 2d * enclosedArea * this["tw"];
							break;
						}
					case Galretia.ESectionType.RoundedRectangularHollow:
						{
							double minThickness = System.Math.Min(this["tf"], this["tw"]);
							double radius = (this["ir"] + this["or"]) / 2d;
							// Enclosed rectangle at the wall centre lines minus the corner
							// correction based on the mean radius, times twice the thinner wall.
							result = 2d * ((this["B"] - this["tw"]) * (this["H"] - this["tf"]) - 0.8584073464102068 * (radius * radius)) * minThickness;
							break;
						}
					case Galretia.ESectionType.AsymmetricI:
					case Galretia.ESectionType.C:
						// These types derive the modulus from GetIT, divided by the largest plate
						// thickness from GetMaxThickness.
						result = GetIT(standard, materialID) / GetMaxThickness();
						break;
					case Galretia.ESectionType.U:
						result = GetIT(standard, materialID) / this["t"];
						break;
				}
			}
			catch (System.Exception)
			{
				result = 0d;
			}
			return result;
		}
		
		/// <summary>
		/// Sets the shear centre coordinates Y and Z per type. For types without a case the ref
		/// arguments keep whatever the caller passed in.
		/// </summary>
		public override void CalculateShearCenter(ref double Y, ref double Z, GalreTia.UBSM.General.Standards standard, System.Guid materialID)
		{
			switch (SectionType)
			{
				case Galretia.ESectionType.SolidRectangular:
				case Galretia.ESectionType.SymmetricI:
				case Galretia.ESectionType.RectangularHollow:
				case Galretia.ESectionType.SolidCircular:
				case Galretia.ESectionType.CircularHollow:
				case Galretia.ESectionType.TriangularHollow:
				case Galretia.ESectionType.RoundedRectangularHollow:
				case Galretia.ESectionType.S:
					// These types are treated as doubly symmetric, so the shear centre is placed
					// at the centroid values from GetYs and GetZs.
					Y = GetYs(standard, materialID);
					Z = GetZs(standard, materialID);
					break;
				case Galretia.ESectionType.T:
					Y = this["B"] / 2d;
					// A T's shear centre is placed on the symmetry axis at mid-flange height.
					Z = this["H"] - this["tf"] / 2d;
					break;
				case Galretia.ESectionType.UnequalI:
				case Galretia.ESectionType.SolidZ:
				case Galretia.ESectionType.Channel:
				case Galretia.ESectionType.AsymmetricI:
					{
						// The four flange-type shapes are mapped to a common model with four
						// flange parts. A missing part gets zero width and thickness, so it adds
						// nothing to the sums below.
						double height, web;
						double topLeftWidth, topLeftThickness, topRightWidth, topRightThickness;
						double bottomLeftWidth, bottomLeftThickness, bottomRightWidth, bottomRightThickness;
						switch (SectionType)
						{
							case Galretia.ESectionType.UnequalI:
								height = this["H"];
								web = this["tw"];
								topLeftWidth = this["atl"] + web / 2d;
								topLeftThickness = this["btl"];
								topRightWidth = this["atr"] + web / 2d;
								topRightThickness = this["btr"];
								bottomLeftWidth = this["abl"] + web / 2d;
								bottomLeftThickness = this["bbl"];
								bottomRightWidth = this["abr"] + web / 2d;
								bottomRightThickness = this["bbr"];
								break;
							case Galretia.ESectionType.SolidZ:
								height = this["H"];
								web = this["tw"];
								topLeftWidth = this["at"] + web / 2d;
								topLeftThickness = this["bt"];
								topRightWidth = 0d;
								topRightThickness = 0d;
								bottomLeftWidth = 0d;
								bottomLeftThickness = 0d;
								bottomRightWidth = this["ab"] + web / 2d;
								bottomRightThickness = this["bb"];
								break;
							case Galretia.ESectionType.Channel:
								height = this["H"];
								web = this["tw"];
								topLeftWidth = 0d;
								topLeftThickness = 0d;
								topRightWidth = this["B"] - web / 2d;
								topRightThickness = this["tf"];
								bottomLeftWidth = 0d;
								bottomLeftThickness = 0d;
								bottomRightWidth = this["B"] - web / 2d;
								bottomRightThickness = this["tf"];
								break;
							default:
								height = this["H"];
								web = this["tw"];
								topLeftWidth = this["Bt"] / 2d;
								topLeftThickness = this["tft"];
								topRightWidth = this["Bt"] / 2d;
								topRightThickness = this["tft"];
								bottomLeftWidth = this["Bb"] / 2d;
								bottomLeftThickness = this["tfb"];
								bottomRightWidth = this["Bb"] / 2d;
								bottomRightThickness = this["tfb"];
								break;
						}
						// Each part's inertia about the web line is its own inertia plus a
						// parallel-axis term at half its width.
						double topLeftHalf = topLeftWidth / 2d;
						double topRightHalf = topRightWidth / 2d;
						double topInertia = topLeftThickness * Galretia.Units.MathTools.sqr3(topLeftWidth) / 12d + topLeftThickness * topLeftWidth * (topLeftHalf * topLeftHalf) + topRightThickness * Galretia.Units.MathTools.sqr3(topRightWidth) / 12d + topRightThickness * topRightWidth * (topRightHalf * topRightHalf);
						double bottomLeftHalf = bottomLeftWidth / 2d;
						double bottomRightHalf = bottomRightWidth / 2d;
						double bottomInertia = bottomLeftThickness * Galretia.Units.MathTools.sqr3(bottomLeftWidth) / 12d + bottomLeftThickness * bottomLeftWidth * (bottomLeftHalf * bottomLeftHalf) + bottomRightThickness * Galretia.Units.MathTools.sqr3(bottomRightWidth) / 12d + bottomRightThickness * bottomRightWidth * (bottomRightHalf * bottomRightHalf);
						double centerHeight;
						// The height of the centre is set by the ratio of top to bottom inertia
						// between the flange mid-planes. For example, equal top and bottom
						// inertias put it halfway between them. When both inertias are zero a
						// 1e+99 sentinel is used instead of dividing by zero.
						if (topInertia + bottomInertia != 0d)
						{
							centerHeight = topInertia / (bottomInertia + topInertia) * (height - System.Math.Max(topLeftThickness, topRightThickness) / 2d - System.Math.Max(bottomLeftThickness, bottomRightThickness) / 2d) + System.Math.Max(bottomLeftThickness, bottomRightThickness) / 2d;
						}
						else
						{
							centerHeight = 1e+99;
						}
						double iy = GetIy(standard, materialID);
						double topLeftLever = height - topLeftThickness / 2d - centerHeight;
						// Each part contributes its thickness, half its squared width and its
						// squared lever arm to the centre height, divided by Iy. Left parts add
						// and right parts subtract to give the horizontal offset.
						double topLeftPart = 1d / iy * topLeftThickness * (topLeftWidth * topLeftWidth) / 2d * (topLeftLever * topLeftLever);
						double topRightLever = height - topRightThickness / 2d - centerHeight;
						double topRightPart = 1d / iy * topRightThickness * (topRightWidth * topRightWidth) / 2d * (topRightLever * topRightLever);
						double bottomLeftLever = centerHeight - bottomLeftThickness / 2d;
						double bottomLeftPart = 1d / iy * bottomLeftThickness * (bottomLeftWidth * bottomLeftWidth) / 2d * (bottomLeftLever * bottomLeftLever);
						double bottomRightLever = centerHeight - bottomRightThickness / 2d;
						double bottomRightPart = 1d / iy * bottomRightThickness * (bottomRightWidth * bottomRightWidth) / 2d * (bottomRightLever * bottomRightLever);
						double offset = topLeftPart - topRightPart + bottomLeftPart - bottomRightPart;
						// The offset is measured from the left edge. It uses the wider left
						// outstand, or half the web when there is no left part, as for a Channel.
						if (System.Math.Max(topLeftWidth, bottomLeftWidth) == 0d)
						{
							offset = offset + web / 2d;
						}
						else
						{
							offset = offset + System.Math.Max(topLeftWidth, bottomLeftWidth);
						}
						Y = offset;
						Z = centerHeight;
						break;
					}
				case Galretia.ESectionType.L:
					// The angle's shear centre is placed at the heel, where both legs' centre
					// lines meet.
					Y = this["t"] / 2d;
					Z = this["t"] / 2d;
					break;
				case Galretia.ESectionType.C:
					{
						double width = this["B"];
						double height = this["H"];
						double lip = this["c"];
						double thickness = this["t"];
						Z = height / 2d;
						// A lipped C has its shear centre at mid-height and outside the web. The
						// negative sign places Y on the side opposite the flanges.
						Y = -width * (height * height) / GetIy(standard, materialID) * lip * thickness * (0.5 + width / (4d * lip) - 2d * (lip * lip) / (3d * (height * height)));
						break;
					}
			}
		}
		
		/// <summary>
		/// First checks the name against the type's overview, then scans the stored list for an
		/// exact name match. The stored value is multiplied by the SI factor of the measurement's
		/// unit type. An invalid name and a valid but missing name throw different messages.
		/// </summary>
		public double GetMeasurement(string index)
		{
			double result = 0d;
			if (ValidMeasurement(index))
			{
				bool found = false;
				for (int i = 0; i < FDefinition.Measurements.Count && !found; i++)
				{
					found = string.Equals(FDefinition.Measurements[i].Name, index);
					if (found)
					{
						double factor = Galretia.TGalretiaParameters.SIConversionFactor(TBasicUnits.MetaClass.Instance, GetMeasurementUnitType(FDefinition.Measurements[i].Name));
						result = FDefinition.Measurements[i].Value * factor;
					}
				}
				if (!found)
				{
					throw new System.Exception(Borland.Vcl.Units.SysUtils.Format("Error for section %s (%s): measurement %s for section type %s was not found", new object[] { FDefinition.Name.Default, ID.ToString(), index, SectionType.ToString() }));
				}
			}
			else
			{
				throw new System.Exception(Borland.Vcl.Units.SysUtils.Format("Error for section %s (%s): section type %s has no measurement %s", new object[] { FDefinition.Name.Default, ID.ToString(), SectionType.ToString(), index }));
			}
			return result;
		}
		
		/// <summary>
		/// Divides by the SI factor before storing, the inverse of GetMeasurement. For example,
		/// with factor 0.001, setting 0.3 stores 300. An existing entry is overwritten, and a new
		/// entry is added if none matches. User-defined sections then rebuild their instructions
		/// before the change is raised.
		/// </summary>
		public void SetMeasurement(string index, double value)
		{
			if (ValidMeasurement(index))
			{
				double factor = Galretia.TGalretiaParameters.SIConversionFactor(TBasicUnits.MetaClass.Instance, GetMeasurementUnitType(index));
				bool found = false;
				for (int i = 0; i < FDefinition.Measurements.Count && !found; i++)
				{
					found = string.Equals(FDefinition.Measurements[i].Name, index);
					if (found)
					{
						FDefinition.Measurements[i].Value = value / factor;
					}
				}
				if (!found)
				{
					GalreTia.UBSM.Physical.Measurement measurement = new GalreTia.UBSM.Physical.Measurement();
					measurement.Name = index;
					measurement.Value = value / factor;
					FDefinition.Measurements.Add(measurement);
				}
				if (FDefinition.SectionType == GalreTia.UBSM.Physical.ParametricSectionType.UserDefined)
				{
					SetUserDefinedInstructions();
				}
				DefinitionPropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(MEASUREMENTPROP));
			}
			else
			{
				// This message has no section name, unlike the ones raised by GetMeasurement.
				throw new System.Exception(Borland.Vcl.Units.SysUtils.Format("Error for section %s: section type %s has no measurement %s", new object[] { ID.ToString(), SectionType.ToString(), index }));
			}
		}
		
		/// <summary>
		/// True when any measurement is stored, valid for the current type or not.
		/// </summary>
		public bool HasMeasurements()
		{
			return FDefinition.Measurements.Count > 0;
		}
		
		/// <summary>
		/// Names come from the type's overview, not from the stored values, so the list can hold
		/// names that have no stored value yet.
		/// </summary>
		public Borland.Vcl.TStringList GetMeasurements()
		{
			return GetMeasurements(MetaClass.Instance, SectionType);
		}
		
		/// <summary>
		/// Same order as GetMeasurements, with aliases instead of names and the unit type carried
		/// as the list object.
		/// </summary>
		public Borland.Vcl.TStringList GetMeasurementAliases()
		{
			Borland.Vcl.TStringList result = new Borland.Vcl.TStringList();
			RMeasurement[] overview = GetMeasurementsOverview(MetaClass.Instance, SectionType);
			int count = overview != null ? overview.Length : 0;
			for (int i = 0; i < count; i++)
			{
				result.AddObject(overview[i].alias, overview[i].unitType);
			}
			return result;
		}
		
		/// <summary>
		/// A name is valid when it is in the overview for the current type. OctagonalHollow also
		/// accepts "r" even when its overview lacks it, matching InitializeMeasurements, which adds
		/// "r" for that type.
		/// </summary>
		public bool ValidMeasurement(string value)
		{
			bool result = false;
			RMeasurement[] overview = GetMeasurementsOverview(MetaClass.Instance, SectionType);
			int count = overview != null ? overview.Length : 0;
			for (int i = 0; i < count && !result; i++)
			{
				result = string.Equals(overview[i].name, value);
			}
			if (SectionType == Galretia.ESectionType.OctagonalHollow && !result)
			{
				result = string.Equals(value, "r");
			}
			return result;
		}
		
		/// <summary>
		/// Returns the alias at the name's overview position. An empty alias or an unknown name
		/// gives back the name itself, so callers always get something to display.
		/// </summary>
		public string GetMeasurementAlias(string index)
		{
			string result = "";
			RMeasurement[] overview = GetMeasurementsOverview(MetaClass.Instance, SectionType);
			int position = IndexOf(index);
			if (position != -1)
			{
				result = overview[position].alias;
			}
			if (string.IsNullOrEmpty(result))
			{
				result = index;
			}
			return result;
		}
		
		public Galretia.EUnitType GetMeasurementUnitType(string index)
		{
			Galretia.EUnitType result = Galretia.EUnitType.uSectionDimension;
			RMeasurement[] overview = GetMeasurementsOverview(MetaClass.Instance, SectionType);
			int position = IndexOf(index);
			if (position != -1)
			{
				result = overview[position].unitType;
			}
			return result;
		}
		
		/// <summary>
		/// True only if every named measurement differs from zero beyond CompareReal's 0.001
		/// tolerance. No names gives true, and an invalid name throws through the indexer.
		/// </summary>
		public bool GetMeasurementsSet(params string[] values)
		{
			bool result = true;
			int count = values != null ? values.Length : 0;
			for (int i = 0; i < count && result; i++)
			{
				result = !Galretia.Units.GeneralTools.CompareReal(this[values[i]], 0d, 0.001);
			}
			return result;
		}
		
		/// <summary>
		/// Checks the stored list only, by exact name. Unlike ValidMeasurement, it does not consult
		/// the overview for the type.
		/// </summary>
		public bool ContainsMeasurement(string value)
		{
			bool result = false;
			for (int i = 0; i < FDefinition.Measurements.Count && !result; i++)
			{
				result = string.Equals(FDefinition.Measurements[i].Name, value);
			}
			return result;
		}
		
		/// <summary>
		/// Always clears the stored list. With setAllZero, each overview measurement is then
		/// written as zero through the indexer, so every write also runs the rebuild and change
		/// notification.
		/// </summary>
		public void InitializeMeasurements(bool setAllZero = false)
		{
			FDefinition.Measurements.Clear();
			if (setAllZero)
			{
				RMeasurement[] overview = GetMeasurementsOverview(MetaClass.Instance, SectionType);
				int count = overview != null ? overview.Length : 0;
				for (int i = 0; i < count; i++)
				{
					this[overview[i].name] = 0d;
				}
				if (FSectionType == Galretia.ESectionType.OctagonalHollow)
				{
					this["r"] = 0d;
				}
			}
			// Reset so that section properties computed from the old measurements are recomputed.
			FCalcStatus.Reset();
		}
		
		/// <summary>
		/// Formats one stored measurement as "name = value unit" through the unit parameters, and
		/// returns an empty string when it is not stored.
		/// </summary>
		public string GetCompleteDimensionDescription(string m, Galretia.TGalretiaParameters unitParameters)
		{
			if (ContainsMeasurement(m))
			{
				return Borland.Vcl.Units.SysUtils.Format("%s = %s %s", new object[] { m, unitParameters.BDGetUserUnit(15, this[m], false), unitParameters.BDGetUnits(15, false) });
			}
			return "";
		}
		
		/// <summary>
		/// One line per overview measurement, in overview order, with empty lines for measurements
		/// not stored.
		/// </summary>
		public Borland.Vcl.TStringList GetCompleteDimensionDescription(Galretia.TGalretiaParameters unitParameters)
		{
			Borland.Vcl.TStringList result = new Borland.Vcl.TStringList();
			Borland.Vcl.TStringList measurements = GetMeasurements();
			for (int i = 0; i < measurements.Count; i++)
			{
				result.Add(GetCompleteDimensionDescription(measurements.get_Strings(i), unitParameters));
			}
			return result;
		}
		
		/// <summary>
		/// Copying from another parametric section attaches a clone of its definition. FSectionType
		/// is then copied after SetSection, so the source's kind wins even when SetSection's
		/// pattern detection finds no match.
		/// </summary>
		public override void Assign(Galretia.TSection SectionToCopy, bool withGeometry = true)
		{
			TParametricSection source = SectionToCopy as TParametricSection;
			if (source != null)
			{
				SetSection(source.FDefinition.Clone() as GalreTia.UBSM.Physical.ParametricSection);
				FSectionType = source.FSectionType;
			}
			base.Assign(SectionToCopy, withGeometry);
		}
		
		/// <summary>
		/// Copies only when both sections have the same type, so every name in this overview is
		/// also valid on the source. Otherwise nothing is copied.
		/// </summary>
		public void CopyMeasurements(TParametricSection src)
		{
			if (SectionType == src.SectionType)
			{
				Borland.Vcl.TStringList measurements = GetMeasurements();
				for (int i = 0; i < measurements.Count; i++)
				{
					this[measurements.get_Strings(i)] = src[measurements.get_Strings(i)];
				}
			}
		}
		
		/// <summary>
		/// Accepts several wrapper types and unwraps each to the inner definition by recursing. A
		/// bare definition is cloned. Gateway items also hand their properties to the base class.
		/// Anything else goes to the base SetSection.
		/// </summary>
		public override void SetSection(object value)
		{
			if (value is GalreTia.MVVM.UBSM.Physical.ParametricSection)
			{
				GalreTia.MVVM.NotifyObject<GalreTia.UBSM.Physical.ParametricSection> notifyObject = value as GalreTia.MVVM.UBSM.Physical.ParametricSection;
				SetSection(notifyObject.Data);
			}
			else if (value is GalreTia.UBSM.Physical.ParametricSection)
			{
				FDefinition = (value as GalreTia.UBSM.Physical.ParametricSection).Clone() as GalreTia.UBSM.Physical.ParametricSection;
			}
			else if (value is GalreTia.Gateway.Client.Data.ParametricSectionItem)
			{
				GalreTia.Gateway.Client.Data.ParametricSectionItem item = value as GalreTia.Gateway.Client.Data.ParametricSectionItem;
				SetSection(item.Definition);
				base.SetSection(item.Properties);
			}
			else if (value is GalreTia.Gateway.Client.ParametricSectionItem)
			{
				GalreTia.Gateway.Client.ParametricSectionItem item = value as GalreTia.Gateway.Client.ParametricSectionItem;
				SetSection(item.Definition);
				base.SetSection(item.Data.Properties);
			}
			else
			{
				base.SetSection(value);
			}
			// With a definition present, reload flags and the section ID are refreshed and the
			// user-defined kind is detected again. In nested calls this runs once per level.
			if (FDefinition != null)
			{
				DefinitionUpdated();
				TryFindUserDefinedSectionType();
			}
		}
		
		public void ReadNameFromXML(Borland.Vcl.IXMLNode Objet)
		{
			try
			{
				// Reads the default name from the SectionName value and clears the aliases, so
				// only the default name remains. Any exception is reported with a message box
				// instead of being thrown.
				FDefinition.Name.Default = Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, "SectionName", "", -1);
				FDefinition.Name.Aliases.Clear();
			}
			catch (System.Exception)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem in TSection.ReadNameFromXMLDocument");
			}
		}
		
		public void ReadNameFromXML(TXmlNode Objet)
		{
			try
			{
				FDefinition.Name.Default = Galretia.Units.GeneralTools.ReadStringInXML(Objet, "SectionName", "", -1);
				FDefinition.Name.Aliases.Clear();
			}
			catch (System.Exception)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem in TSection.ReadNameFromXMLDoc");
			}
		}
		
		public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
		{
			base.WriteToXMLDocument(Objet);
			GalreTia.UBSM.TUBSMXMLGenerator.WriteParametricSectionInXMLFile(GalreTia.UBSM.TUBSMXMLGenerator.MetaClass.Instance, FDefinition, Objet);
		}
		
		/// <summary>
		/// The base data is read first, then the definition is filled from the same node. The
		/// definition is forced writable, and the user-defined kind is detected from the
		/// instructions just read.
		/// </summary>
		public override void ReadUBSM(Borland.Vcl.IXMLNode Objet)
		{
			base.ReadUBSM(Objet);
			GalreTia.UBSM.TUBSMXMLGenerator.ReadParametricSectionFromXMLFile(GalreTia.UBSM.TUBSMXMLGenerator.MetaClass.Instance, FDefinition, Objet);
			FDefinition.ReadOnly = false;
			TryFindUserDefinedSectionType();
		}
		
		public override void ReadUBSM(TXmlNode Objet)
		{
			base.ReadUBSM(Objet);
			GalreTia.UBSM.TUBSMXMLGenerator.ReadParametricSectionFromXMLFile(GalreTia.UBSM.TUBSMXMLGenerator.MetaClass.Instance, FDefinition, Objet);
			FDefinition.ReadOnly = false;
			TryFindUserDefinedSectionType();
		}
		
		public override void WriteToXMLDoc(TXmlNode Objet)
		{
			base.WriteToXMLDoc(Objet);
			GalreTia.UBSM.TUBSMXMLGenerator.WriteParametricSectionInXMLFile(GalreTia.UBSM.TUBSMXMLGenerator.MetaClass.Instance, FDefinition, Objet);
		}
		
		public override void AddPropertyChangedEventHandler(System.ComponentModel.PropertyChangedEventHandler value)
		{
			base.AddPropertyChangedEventHandler(value);
		}
		
		public override void RemovePropertyChangedEventHandler(System.ComponentModel.PropertyChangedEventHandler value)
		{
			base.RemovePropertyChangedEventHandler(value);
		}
		
		public override void Dispose()
		{
			base.Dispose();
		}
		
		/// <summary>
		/// Gives the largest plate thickness for the type, read from its thickness measurements.
		/// Unknown or custom shapes return a fixed 0.01, and solid shapes use their overall sizes.
		/// </summary>
		public override double GetMaxThickness()
		{
			Galretia.ESectionType sectionType = SectionType;
			if (sectionType == Galretia.ESectionType.None || sectionType == Galretia.ESectionType.Custom || sectionType == Galretia.ESectionType.NotSupported)
			{
				return 0.01;
			}
			if (sectionType == Galretia.ESectionType.SolidRectangular)
			{
				// For a solid rectangle the smaller overall side stands in as its thickness.
				return System.Math.Min(this["H"], this["B"]);
			}
			if (sectionType == Galretia.ESectionType.SolidSymmetricQuadrilateral)
			{
				return System.Math.Max(this["H"], System.Math.Max(this["Bb"], this["Bt"]));
			}
			Borland.Vcl.TStringList thicknesses = new Borland.Vcl.TStringList();
			switch (sectionType)
			{
				case Galretia.ESectionType.SlopedT:
					thicknesses.Add("tf");
					thicknesses.Add("twb");
					break;
				case Galretia.ESectionType.T:
				case Galretia.ESectionType.SymmetricI:
				case Galretia.ESectionType.Channel:
				case Galretia.ESectionType.RectangularHollow:
				case Galretia.ESectionType.RoundedRectangularHollow:
					thicknesses.Add("tf");
					thicknesses.Add("tw");
					break;
				case Galretia.ESectionType.SolidCircular:
					thicknesses.Add("H");
					break;
				case Galretia.ESectionType.CircularHollow:
				case Galretia.ESectionType.TriangularHollow:
				case Galretia.ESectionType.OctagonalHollow:
				case Galretia.ESectionType.CSL1:
				case Galretia.ESectionType.CSL2:
				case Galretia.ESectionType.CSL3:
				case Galretia.ESectionType.CSL4:
				case Galretia.ESectionType.CSL5:
				case Galretia.ESectionType.CSL6:
				case Galretia.ESectionType.OSL1:
				case Galretia.ESectionType.OSL2:
				case Galretia.ESectionType.OSL3:
				case Galretia.ESectionType.OSL4:
				case Galretia.ESectionType.OSL5:
				case Galretia.ESectionType.OSL6:
					thicknesses.Add("tw");
					break;
				case Galretia.ESectionType.AsymmetricI:
					thicknesses.Add("tft");
					thicknesses.Add("tfb");
					thicknesses.Add("tw");
					break;
				case Galretia.ESectionType.UnequalI:
					thicknesses.Add("btl");
					thicknesses.Add("btr");
					thicknesses.Add("bbl");
					thicknesses.Add("bbr");
					thicknesses.Add("tw");
					break;
				case Galretia.ESectionType.L:
				case Galretia.ESectionType.S:
				case Galretia.ESectionType.Sigma:
				case Galretia.ESectionType.LippedZ:
				case Galretia.ESectionType.C:
				case Galretia.ESectionType.LippedC:
				case Galretia.ESectionType.DoubleLippedC:
				case Galretia.ESectionType.U:
				case Galretia.ESectionType.LippedSigma:
					thicknesses.Add("t");
					break;
				case Galretia.ESectionType.SolidZ:
					thicknesses.Add("bt");
					thicknesses.Add("bb");
					thicknesses.Add("tw");
					break;
				case Galretia.ESectionType.Delta:
					thicknesses.Add("t");
					break;
				case Galretia.ESectionType.Rail:
					thicknesses.Add("t");
					break;
				default:
					// Any type not listed, such as one added later, throws instead of returning a
					// thickness.
					throw new System.NotImplementedException(Borland.Vcl.Units.SysUtils.Format("Error for section %s: Failed to determine maximum thickness of section type %s", new object[] { ID.ToString(), SectionType.ToString() }));
			}
			// Starting from zero, each listed measurement can only raise the result.
			double result = 0d;
			for (int i = 0; i < thicknesses.Count; i++)
			{
				result = System.Math.Max(result, this[thicknesses.get_Strings(i)]);
			}
			return result;
		}
		
		/// <summary>
		/// The listed steel profile types default to steel. Every other type, including the solid
		/// shapes and the user-defined kinds, defaults to concrete.
		/// </summary>
		public override GalreTia.UBSM.Physical.MaterialType GetDefaultMaterialType()
		{
			switch (SectionType)
			{
				case Galretia.ESectionType.SymmetricI:
				case Galretia.ESectionType.L:
				case Galretia.ESectionType.Channel:
				case Galretia.ESectionType.RectangularHollow:
				case Galretia.ESectionType.CircularHollow:
				case Galretia.ESectionType.TriangularHollow:
				case Galretia.ESectionType.RoundedRectangularHollow:
				case Galretia.ESectionType.S:
				case Galretia.ESectionType.Sigma:
				case Galretia.ESectionType.AsymmetricI:
				case Galretia.ESectionType.LippedZ:
				case Galretia.ESectionType.C:
				case Galretia.ESectionType.OctagonalHollow:
					return GalreTia.UBSM.Physical.MaterialType.Steel;
				default:
					return GalreTia.UBSM.Physical.MaterialType.Concrete;
			}
		}
		
		/// <summary>
		/// Besides the base test, every measurement in the type's overview must be stored. A type
		/// with no overview adds no further condition.
		/// </summary>
		public override bool IsARealSection()
		{
			bool result = base.IsARealSection();
			if (result)
			{
				RMeasurement[] overview = GetMeasurementsOverview(MetaClass.Instance, SectionType);
				int count = overview != null ? overview.Length : 0;
				for (int i = 0; i < count && result; i++)
				{
					result = ContainsMeasurement(overview[i].name);
				}
			}
			return result;
		}
		
		public GalreTia.UBSM.Physical.ParametricSection GetDefinition()
		{
			return FDefinition;
		}
		
		/// <summary>
		/// Uses the measurement that Section.GetSectionHeight names for this type as the height. If
		/// the helper names none, the base class computes it at the requested quality.
		/// </summary>
		public override double GetMaximumHeight(GalreTia.UBSM.Tools.Sections.SectionQuality quality = GalreTia.UBSM.Tools.Sections.SectionQuality.Normal)
		{
			string measurement = null;
			if (Galretia.Units.Section.GetSectionHeight(SectionType, ref measurement))
			{
				return this[measurement];
			}
			return base.GetMaximumHeight(quality);
		}
		
		public override double GetMaximumWidth(GalreTia.UBSM.Tools.Sections.SectionQuality quality = GalreTia.UBSM.Tools.Sections.SectionQuality.Normal)
		{
			string measurement = null;
			if (Galretia.Units.Section.GetSectionWidth(SectionType, ref measurement))
			{
				return this[measurement];
			}
			return base.GetMaximumWidth(quality);
		}
		
		/// <summary>
		/// Starts from a clone of the begin section and, when both ends share a type, interpolates
		/// each variable measurement linearly. For example, perc 0.25 with H from 0.4 to 0.8 gives
		/// 0.5. Other measurements keep the begin values, and mismatched types copy the begin
		/// section unchanged.
		/// </summary>
		public static TParametricSection GetIntermediateSection(TParametricSection.MetaClass Self, double perc, TParametricSection sectionBegin, TParametricSection sectionEnd, Galretia.ESectionCalculationOption sectcalc)
		{
			TParametricSection result = (TParametricSection)sectionBegin.Clone();
			if (sectionBegin.SectionType == sectionEnd.SectionType)
			{
				Borland.Vcl.TStringList measurements = GetVariableMeasurements(Self, sectionBegin.SectionType);
				for (int i = 0; i < measurements.Count; i++)
				{
					string name = measurements.get_Strings(i);
					result[name] = sectionBegin[name] + (sectionEnd[name] - sectionBegin[name]) * perc;
				}
			}
			result.CalculationOption = sectcalc;
			// Properties are recomputed after the measurements change and the calculation option
			// is set.
			result.CalculateSectionProperty(true);
			return result;
		}
		
		/// <summary>
		/// Builds a string list of overview names with each unit type attached as the list object.
		/// A type without an overview gives an empty list.
		/// </summary>
		public static Borland.Vcl.TStringList GetMeasurements(TParametricSection.MetaClass Self, Galretia.ESectionType sectionType)
		{
			Borland.Vcl.TStringList result = new Borland.Vcl.TStringList();
			RMeasurement[] overview = GetMeasurementsOverview(Self, sectionType);
			int count = overview != null ? overview.Length : 0;
			for (int i = 0; i < count; i++)
			{
				result.AddObject(overview[i].name, overview[i].unitType);
			}
			return result;
		}
		
		/// <summary>
		/// Lists the measurements that vary along a tapered member. Rectangular shapes vary H and
		/// B, other listed shapes vary only H, and types from S to OSL6 in enum order also vary H.
		/// </summary>
		public static Borland.Vcl.TStringList GetVariableMeasurements(TParametricSection.MetaClass Self, Galretia.ESectionType sectionType)
		{
			Borland.Vcl.TStringList result = new Borland.Vcl.TStringList();
			switch (sectionType)
			{
				case Galretia.ESectionType.SolidRectangular:
				case Galretia.ESectionType.RectangularHollow:
				case Galretia.ESectionType.RoundedRectangularHollow:
					result.Add("H");
					result.Add("B");
					break;
				case Galretia.ESectionType.T:
				case Galretia.ESectionType.SymmetricI:
				case Galretia.ESectionType.UnequalI:
				case Galretia.ESectionType.L:
				case Galretia.ESectionType.SolidZ:
				case Galretia.ESectionType.Channel:
				case Galretia.ESectionType.SolidCircular:
				case Galretia.ESectionType.CircularHollow:
				case Galretia.ESectionType.TriangularHollow:
					result.Add("H");
					break;
				default:
					if (sectionType >= Galretia.ESectionType.S && sectionType <= Galretia.ESectionType.OSL6)
					{
						result.Add("H");
					}
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Selects the fixed measurement table for a type. CSL and OSL kinds share tables by their
		/// number. A type not listed returns null, which callers treat as an empty list.
		/// </summary>
		public static RMeasurement[] GetMeasurementsOverview(TParametricSection.MetaClass Self, Galretia.ESectionType sectionType)
		{
			RMeasurement[] result = null;
			switch (sectionType)
			{
				case Galretia.ESectionType.SolidRectangular:
					result = GalreTia.Units.ParametricSection.M_SOLIDRECTANGULAR;
					break;
				case Galretia.ESectionType.T:
					result = GalreTia.Units.ParametricSection.M_T;
					break;
				case Galretia.ESectionType.SymmetricI:
					result = GalreTia.Units.ParametricSection.M_SYMMETRICI;
					break;
				case Galretia.ESectionType.UnequalI:
					result = GalreTia.Units.ParametricSection.M_UNEQUALI;
					break;
				case Galretia.ESectionType.L:
					result = GalreTia.Units.ParametricSection.M_L;
					break;
				case Galretia.ESectionType.SolidZ:
					result = GalreTia.Units.ParametricSection.M_SOLIDZ;
					break;
				case Galretia.ESectionType.Channel:
					result = GalreTia.Units.ParametricSection.M_CHANNEL;
					break;
				case Galretia.ESectionType.RectangularHollow:
					result = GalreTia.Units.ParametricSection.M_RECTANGULARHOLLOW;
					break;
				case Galretia.ESectionType.SolidCircular:
					result = GalreTia.Units.ParametricSection.M_SOLIDCIRCULAR;
					break;
				case Galretia.ESectionType.CircularHollow:
					result = GalreTia.Units.ParametricSection.M_CIRCULARHOLLOW;
					break;
				case Galretia.ESectionType.TriangularHollow:
					result = GalreTia.Units.ParametricSection.M_TRIANGULARHOLLOW;
					break;
				case Galretia.ESectionType.RoundedRectangularHollow:
					result = GalreTia.Units.ParametricSection.M_ROUNDEDRECTANGULARHOLLOW;
					break;
				case Galretia.ESectionType.S:
					result = GalreTia.Units.ParametricSection.M_S;
					break;
				case Galretia.ESectionType.Sigma:
					result = GalreTia.Units.ParametricSection.M_SIGMA;
					break;
				case Galretia.ESectionType.AsymmetricI:
					result = GalreTia.Units.ParametricSection.M_ASSYMETRICI;
					break;
				case Galretia.ESectionType.LippedZ:
					result = GalreTia.Units.ParametricSection.M_LIPPEDZ;
					break;
				case Galretia.ESectionType.C:
					result = GalreTia.Units.ParametricSection.M_C;
					break;
				case Galretia.ESectionType.SolidSymmetricQuadrilateral:
					result = GalreTia.Units.ParametricSection.M_SOLIDSYMMETRICQUADRILATERAL;
					break;
				case Galretia.ESectionType.SlopedT:
					result = GalreTia.Units.ParametricSection.M_SLOPEDT;
					break;
				case Galretia.ESectionType.OctagonalHollow:
					result = GalreTia.Units.ParametricSection.M_OCTAGONALHOLLOW;
					break;
				case Galretia.ESectionType.LippedC:
					result = GalreTia.Units.ParametricSection.M_LIPPEDC;
					break;
				case Galretia.ESectionType.DoubleLippedC:
					result = GalreTia.Units.ParametricSection.M_DOUBLELIPPEDC;
					break;
				case Galretia.ESectionType.U:
					result = GalreTia.Units.ParametricSection.M_U;
					break;
				case Galretia.ESectionType.LippedSigma:
					result = GalreTia.Units.ParametricSection.M_LIPPEDSIGMA;
					break;
				case Galretia.ESectionType.CSL1:
				case Galretia.ESectionType.OSL1:
					result = GalreTia.Units.ParametricSection.M_USERDEFINED_1;
					break;
				case Galretia.ESectionType.CSL2:
				case Galretia.ESectionType.CSL3:
				case Galretia.ESectionType.CSL4:
				case Galretia.ESectionType.CSL5:
				case Galretia.ESectionType.OSL2:
				case Galretia.ESectionType.OSL3:
				case Galretia.ESectionType.OSL4:
				case Galretia.ESectionType.OSL5:
					result = GalreTia.Units.ParametricSection.M_USERDEFINED_2_5;
					break;
				case Galretia.ESectionType.CSL6:
				case Galretia.ESectionType.OSL6:
					result = GalreTia.Units.ParametricSection.M_USERDEFINED_6;
					break;
				case Galretia.ESectionType.Delta:
					result = GalreTia.Units.ParametricSection.M_DELTA;
					break;
				case Galretia.ESectionType.Rail:
					result = GalreTia.Units.ParametricSection.M_RAIL;
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Maps the definition's type to the Galretia enum. General, Polygon, PolygonHollow and
		/// unlisted values become None, and the listed unhandled shapes become NotSupported.
		/// UserDefined has no case, so it becomes None, which is why GetSectionType checks it
		/// first.
		/// </summary>
		public static Galretia.ESectionType ConvertSectionType(TParametricSection.MetaClass Self, GalreTia.UBSM.Physical.ParametricSectionType value)
		{
			switch (value)
			{
				case GalreTia.UBSM.Physical.ParametricSectionType.SolidRectangular:
					return Galretia.ESectionType.SolidRectangular;
				case GalreTia.UBSM.Physical.ParametricSectionType.T:
					return Galretia.ESectionType.T;
				case GalreTia.UBSM.Physical.ParametricSectionType.SymmetricI:
					return Galretia.ESectionType.SymmetricI;
				case GalreTia.UBSM.Physical.ParametricSectionType.UnequalI:
					return Galretia.ESectionType.UnequalI;
				case GalreTia.UBSM.Physical.ParametricSectionType.L:
					return Galretia.ESectionType.L;
				case GalreTia.UBSM.Physical.ParametricSectionType.SolidZ:
					return Galretia.ESectionType.SolidZ;
				case GalreTia.UBSM.Physical.ParametricSectionType.Channel:
					return Galretia.ESectionType.Channel;
				case GalreTia.UBSM.Physical.ParametricSectionType.RectangularHollow:
					return Galretia.ESectionType.RectangularHollow;
				case GalreTia.UBSM.Physical.ParametricSectionType.SolidCircular:
					return Galretia.ESectionType.SolidCircular;
				case GalreTia.UBSM.Physical.ParametricSectionType.CircularHollow:
					return Galretia.ESectionType.CircularHollow;
				case GalreTia.UBSM.Physical.ParametricSectionType.TriangularHollow:
					return Galretia.ESectionType.TriangularHollow;
				case GalreTia.UBSM.Physical.ParametricSectionType.RoundedRectangularHollow:
					return Galretia.ESectionType.RoundedRectangularHollow;
				case GalreTia.UBSM.Physical.ParametricSectionType.S:
					return Galretia.ESectionType.S;
				case GalreTia.UBSM.Physical.ParametricSectionType.Sigma:
					return Galretia.ESectionType.Sigma;
				case GalreTia.UBSM.Physical.ParametricSectionType.AsymmetricI:
					return Galretia.ESectionType.AsymmetricI;
				case GalreTia.UBSM.Physical.ParametricSectionType.LippedZ:
					return Galretia.ESectionType.LippedZ;
				case GalreTia.UBSM.Physical.ParametricSectionType.C:
					return Galretia.ESectionType.C;
				case GalreTia.UBSM.Physical.ParametricSectionType.SolidSymmetricQuadrilateral:
					return Galretia.ESectionType.SolidSymmetricQuadrilateral;
				case GalreTia.UBSM.Physical.ParametricSectionType.SlopedT:
					return Galretia.ESectionType.SlopedT;
				case GalreTia.UBSM.Physical.ParametricSectionType.OctagonalHollow:
					return Galretia.ESectionType.OctagonalHollow;
				case GalreTia.UBSM.Physical.ParametricSectionType.LippedC:
					return Galretia.ESectionType.LippedC;
				case GalreTia.UBSM.Physical.ParametricSectionType.DoubleLippedC:
					return Galretia.ESectionType.DoubleLippedC;
				case GalreTia.UBSM.Physical.ParametricSectionType.U:
					return Galretia.ESectionType.U;
				case GalreTia.UBSM.Physical.ParametricSectionType.LippedSigma:
					return Galretia.ESectionType.LippedSigma;
				case GalreTia.UBSM.Physical.ParametricSectionType.Delta:
					return Galretia.ESectionType.Delta;
				case GalreTia.UBSM.Physical.ParametricSectionType.Rail:
					return Galretia.ESectionType.Rail;
				case GalreTia.UBSM.Physical.ParametricSectionType.General:
					return Galretia.ESectionType.None;
				case GalreTia.UBSM.Physical.ParametricSectionType.SolidSemiCircular:
				case GalreTia.UBSM.Physical.ParametricSectionType.SolidElliptical:
				case GalreTia.UBSM.Physical.ParametricSectionType.EllipticalHollow:
				case GalreTia.UBSM.Physical.ParametricSectionType.SolidTriangular:
				case GalreTia.UBSM.Physical.ParametricSectionType.SolidHexagonal:
				case GalreTia.UBSM.Physical.ParametricSectionType.HexagonalHollow:
				case GalreTia.UBSM.Physical.ParametricSectionType.SolidAsymmetricQuadrilateral:
				case GalreTia.UBSM.Physical.ParametricSectionType.SolidOctagonal:
				case GalreTia.UBSM.Physical.ParametricSectionType.DoubleT:
				case GalreTia.UBSM.Physical.ParametricSectionType.SlopedI:
				case GalreTia.UBSM.Physical.ParametricSectionType.SlopedChannel:
				case GalreTia.UBSM.Physical.ParametricSectionType.Cross:
				case GalreTia.UBSM.Physical.ParametricSectionType.Omega:
				case GalreTia.UBSM.Physical.ParametricSectionType.LippedOmega:
					return Galretia.ESectionType.NotSupported;
				case GalreTia.UBSM.Physical.ParametricSectionType.Polygon:
				case GalreTia.UBSM.Physical.ParametricSectionType.PolygonHollow:
					return Galretia.ESectionType.None;
				default:
					return Galretia.ESectionType.None;
			}
		}
		
		/// <summary>
		/// Maps the Galretia enum to the definition's type. All CSL and OSL kinds collapse to
		/// UserDefined, and so does any unlisted value, including None and NotSupported.
		/// </summary>
		public static GalreTia.UBSM.Physical.ParametricSectionType ConvertSectionType(TParametricSection.MetaClass Self, Galretia.ESectionType value)
		{
			switch (value)
			{
				case Galretia.ESectionType.SolidRectangular:
					return GalreTia.UBSM.Physical.ParametricSectionType.SolidRectangular;
				case Galretia.ESectionType.T:
					return GalreTia.UBSM.Physical.ParametricSectionType.T;
				case Galretia.ESectionType.SymmetricI:
					return GalreTia.UBSM.Physical.ParametricSectionType.SymmetricI;
				case Galretia.ESectionType.UnequalI:
					return GalreTia.UBSM.Physical.ParametricSectionType.UnequalI;
				case Galretia.ESectionType.L:
					return GalreTia.UBSM.Physical.ParametricSectionType.L;
				case Galretia.ESectionType.SolidZ:
					return GalreTia.UBSM.Physical.ParametricSectionType.SolidZ;
				case Galretia.ESectionType.Channel:
					return GalreTia.UBSM.Physical.ParametricSectionType.Channel;
				case Galretia.ESectionType.RectangularHollow:
					return GalreTia.UBSM.Physical.ParametricSectionType.RectangularHollow;
				case Galretia.ESectionType.SolidCircular:
					return GalreTia.UBSM.Physical.ParametricSectionType.SolidCircular;
				case Galretia.ESectionType.CircularHollow:
					return GalreTia.UBSM.Physical.ParametricSectionType.CircularHollow;
				case Galretia.ESectionType.TriangularHollow:
					return GalreTia.UBSM.Physical.ParametricSectionType.TriangularHollow;
				case Galretia.ESectionType.RoundedRectangularHollow:
					return GalreTia.UBSM.Physical.ParametricSectionType.RoundedRectangularHollow;
				case Galretia.ESectionType.S:
					return GalreTia.UBSM.Physical.ParametricSectionType.S;
				case Galretia.ESectionType.Sigma:
					return GalreTia.UBSM.Physical.ParametricSectionType.Sigma;
				case Galretia.ESectionType.AsymmetricI:
					return GalreTia.UBSM.Physical.ParametricSectionType.AsymmetricI;
				case Galretia.ESectionType.LippedZ:
					return GalreTia.UBSM.Physical.ParametricSectionType.LippedZ;
				case Galretia.ESectionType.C:
					return GalreTia.UBSM.Physical.ParametricSectionType.C;
				case Galretia.ESectionType.SolidSymmetricQuadrilateral:
					return GalreTia.UBSM.Physical.ParametricSectionType.SolidSymmetricQuadrilateral;
				case Galretia.ESectionType.SlopedT:
					return GalreTia.UBSM.Physical.ParametricSectionType.SlopedT;
				case Galretia.ESectionType.OctagonalHollow:
					return GalreTia.UBSM.Physical.ParametricSectionType.OctagonalHollow;
				case Galretia.ESectionType.CSL1:
				case Galretia.ESectionType.CSL2:
				case Galretia.ESectionType.CSL3:
				case Galretia.ESectionType.CSL4:
				case Galretia.ESectionType.CSL5:
				case Galretia.ESectionType.CSL6:
				case Galretia.ESectionType.OSL1:
				case Galretia.ESectionType.OSL2:
				case Galretia.ESectionType.OSL3:
				case Galretia.ESectionType.OSL4:
				case Galretia.ESectionType.OSL5:
				case Galretia.ESectionType.OSL6:
					return GalreTia.UBSM.Physical.ParametricSectionType.UserDefined;
				case Galretia.ESectionType.LippedC:
					return GalreTia.UBSM.Physical.ParametricSectionType.LippedC;
				case Galretia.ESectionType.DoubleLippedC:
					return GalreTia.UBSM.Physical.ParametricSectionType.DoubleLippedC;
				case Galretia.ESectionType.U:
					return GalreTia.UBSM.Physical.ParametricSectionType.U;
				case Galretia.ESectionType.LippedSigma:
					return GalreTia.UBSM.Physical.ParametricSectionType.LippedSigma;
				case Galretia.ESectionType.Delta:
					return GalreTia.UBSM.Physical.ParametricSectionType.Delta;
				case Galretia.ESectionType.Rail:
					return GalreTia.UBSM.Physical.ParametricSectionType.Rail;
				default:
					return GalreTia.UBSM.Physical.ParametricSectionType.UserDefined;
			}
		}
		
		/// <summary>
		/// Torsion constant of one rectangle, with the smaller side as thickness whatever the
		/// argument order. Either side within 1e-6 of zero gives 0. For example, 0.01 by 0.2
		/// exceeds ten times the thickness, so it uses the strip formula: 1e-6·0.2/3 ≈ 6.7e-8.
		/// </summary>
		private static double RectangleTorsionConstant(double L1, double L2)
		{
			double result;
			if (Galretia.Units.GeneralTools.CompareReal(L1, 0d, 1e-06) || Galretia.Units.GeneralTools.CompareReal(L2, 0d, 1e-06))
			{
				result = 0d;
			}
			else
			{
				double thickness, width;
				if (L1 < L2)
				{
					thickness = L1;
					width = L2;
				}
				else
				{
					thickness = L2;
					width = L1;
				}
				// Stocky rectangles, up to ten times as wide as thick, use the corrected formula
				// with thickness/width terms. Wider ones use the plain thin-strip value.
				if (width <= 10d * thickness)
				{
					result = Galretia.Units.MathTools.sqr3(thickness) * width / 16d * (5.333333333333333 - 3.36 * thickness / width * (1d - Galretia.Units.MathTools.sqr4(thickness) / (12d * Galretia.Units.MathTools.sqr4(width))));
				}
				else
				{
					result = Galretia.Units.MathTools.sqr3(thickness) * width / 3d;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Property names sent with the change notifications raised here: one for a measurement
		/// write and one for an instruction rebuild.
		/// </summary>
		internal const string MEASUREMENTPROP = "Measurement";
		internal const string USERDEFINEDINSTRUCTIONS = "UserDefinedInstructions";
	}
}
