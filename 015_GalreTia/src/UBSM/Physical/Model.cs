/*
 * Holds one structural model: a name, an ID and sixteen typed lists of its materials, sections,
 * members, connections and fastener parts, compared at the same three levels as Material. Equals
 * and the static hash cover everything, including ID. Content and critical content drop ID and
 * compare Name through its own content methods. Each hash folds every list into a sub-hash seeded
 * at 47, then mixes the sub-hashes in a fixed list order, so both list order and element order
 * change the result. Clone, Equals, the hashes and the content comparisons all walk the lists in
 * the same order.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.UBSM.Physical {
// ************************************************************* Model ****************************************************************
	[Serializable]
	[CheckEqualContent]
	public class Model : ICloneable, IEquatable<Model>, IEquatableContent<Model>, IHasheable {
		/// <summary>
		/// Name of the model
		/// </summary>
		public AliasedString Name;
		/// <summary>
		/// The unique id of the model
		/// </summary>
		[IsNotContent]
		public Guid ID;
		/// <summary>
		/// List of all materials of this model
		/// </summary>
		public List<Material> Materials;
		/// <summary>
		/// List of all parametric sections of this model
		/// </summary>
		public List<ParametricSection> ParametricSections;
		/// <summary>
		/// List of all custom sections of this model
		/// </summary>
		public List<CustomSection> CustomSections;
		/// <summary>
		/// List of all variable sections of this model
		/// </summary>
		public List<VariableSection> VariableSections;
		/// <summary>
		/// List of all plate sections of this model
		/// </summary>
		public List<PlateSection> PlateSections;
		/// <summary>
		/// List of all simple bars of this model
		/// </summary>
		public List<Bar> Bars;
		/// <summary>
		/// List of all poly bars of this model
		/// </summary>
		public List<PolyBar> PolyBars;
		/// <summary>
		/// List of all plates of this model
		/// </summary>
		public List<Plate> Plates;
		/// <summary>
		/// List of all pad footings of this model
		/// </summary>
		public List<PadFooting> PadFootings;
		/// <summary>
		/// A List of all Connections of this model.
		/// </summary>
		public List<Connection> Connections;
		/// <summary>
		/// List of all bolts of this model
		/// </summary>
		public List<Bolt> Bolts;
		/// <summary>
		/// List of all nuts of this model
		/// </summary>
		public List<Nut> Nuts;
		/// <summary>
		/// List of all washers of this model
		/// </summary>
		public List<Washer> Washers;
		/// <summary>
		/// List of all anchor bolts of this model
		/// </summary>
		public List<AnchorBolt> AnchorBolts;
		/// <summary>
		/// List of all bolt assemblies of this model
		/// </summary>
		public List<BoltAssembly> BoltAssemblies;
		/// <summary>
		/// List of all anchor bolt assemblies of this model
		/// </summary>
		public List<AnchorBoltAssembly> AnchorBoltAssemblies;

		/// <summary>
		/// Every list starts empty and non-null. The hash methods also guard against null lists,
		/// but Equals, Clone and the content comparisons hand the lists straight to InternalTools.
		/// Name must stay non-null, because Equals and the content methods call into it.
		/// </summary>
		public Model() {
			Name = new AliasedString();
			Materials = new List<Material>();
			ParametricSections = new List<ParametricSection>();
			CustomSections = new List<CustomSection>();
			VariableSections = new List<VariableSection>();
			PlateSections = new List<PlateSection>();
			Bars = new List<Bar>();
			PolyBars = new List<PolyBar>();
			Plates = new List<Plate>();
			PadFootings = new List<PadFooting>();
			Connections = new List<Connection>();
			Bolts = new List<Bolt>();
			Nuts = new List<Nut>();
			Washers = new List<Washer>();
			AnchorBolts = new List<AnchorBolt>();
			BoltAssemblies = new List<BoltAssembly>();
			AnchorBoltAssemblies = new List<AnchorBoltAssembly>();
		}

		/// <summary>
		/// The empty lists made by the constructor are replaced field by field with the results of
		/// InternalTools.CloneList. ID is copied unchanged, so the clone keeps the original's
		/// identity for Equals and the static hash.
		/// </summary>
		public object Clone() {
			Model newModel = new Model();
			newModel.Name = (AliasedString)Name.Clone();
			newModel.ID = ID;
			newModel.Materials = InternalTools.CloneList(Materials);
			newModel.ParametricSections = InternalTools.CloneList(ParametricSections);
			newModel.CustomSections = InternalTools.CloneList(CustomSections);
			newModel.VariableSections = InternalTools.CloneList(VariableSections);
			newModel.PlateSections = InternalTools.CloneList(PlateSections);
			newModel.Bars = InternalTools.CloneList(Bars);
			newModel.PolyBars = InternalTools.CloneList(PolyBars);
			newModel.Plates = InternalTools.CloneList(Plates);
			newModel.PadFootings = InternalTools.CloneList(PadFootings);
			newModel.Connections = InternalTools.CloneList(Connections);
			newModel.Bolts = InternalTools.CloneList(Bolts);
			newModel.Nuts = InternalTools.CloneList(Nuts);
			newModel.Washers = InternalTools.CloneList(Washers);
			newModel.AnchorBolts = InternalTools.CloneList(AnchorBolts);
			newModel.BoltAssemblies = InternalTools.CloneList(BoltAssemblies);
			newModel.AnchorBoltAssemblies = InternalTools.CloneList(AnchorBoltAssemblies);
			return newModel;
		}

		/// <summary>
		/// Name is checked first, then ID, then the lists in declaration order. The first failing
		/// check returns false, and later lists are not inspected. Each list goes through
		/// InternalTools.AreEqual with true, whereas the content comparisons below call
		/// AreEqualContent with false.
		/// </summary>
		public bool Equals(Model other) {
			if (other == null) return false;
			if (!Name.Equals(other.Name)) return false;
			if (ID != other.ID) return false;
			if (!InternalTools.AreEqual(Materials, other.Materials, true)) return false;
			if (!InternalTools.AreEqual(ParametricSections, other.ParametricSections, true)) return false;
			if (!InternalTools.AreEqual(CustomSections, other.CustomSections, true)) return false;
			if (!InternalTools.AreEqual(VariableSections, other.VariableSections, true)) return false;
			if (!InternalTools.AreEqual(PlateSections, other.PlateSections, true)) return false;
			if (!InternalTools.AreEqual(Bars, other.Bars, true)) return false;
			if (!InternalTools.AreEqual(PolyBars, other.PolyBars, true)) return false;
			if (!InternalTools.AreEqual(Plates, other.Plates, true)) return false;
			if (!InternalTools.AreEqual(PadFootings, other.PadFootings, true)) return false;
			if (!InternalTools.AreEqual(Connections, other.Connections, true)) return false;
			if (!InternalTools.AreEqual(Bolts, other.Bolts, true)) return false;
			if (!InternalTools.AreEqual(Nuts, other.Nuts, true)) return false;
			if (!InternalTools.AreEqual(Washers, other.Washers, true)) return false;
			if (!InternalTools.AreEqual(AnchorBolts, other.AnchorBolts, true)) return false;
			if (!InternalTools.AreEqual(BoltAssemblies, other.BoltAssemblies, true)) return false;
			if (!InternalTools.AreEqual(AnchorBoltAssemblies, other.AnchorBoltAssemblies, true)) return false;
			return true;
		}

		/// <summary>
		/// A null argument fails the is-test and yields false. Model subclasses pass and reach the
		/// typed overload.
		/// </summary>
		public override bool Equals(object other) {
			if (!(other is Model)) return false;
			return Equals((Model)other);
		}

		/// <summary>
		/// GetHashCode returns this value, so a Model held in a hash set or used as a dictionary
		/// key must not have its Name, ID or lists changed while stored. Otherwise lookups search
		/// the wrong bucket.
		/// </summary>
		public int GetStaticHashCode() {
			// The first step is 79 × 65111 = 5143769 plus the Name hash. All arithmetic is uint
			// and wraps modulo 2^32 in the default unchecked context.
			uint result = 79;
			result = 65111 * result + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
			// ID is hashed after Name, and Equals also checks Name before ID. Equal models only
			// need to hash the same set of fields to hash alike.
			result = 65111 * result + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);

			// A null list and an empty list both leave the sub-hash at 47, so they hash the same.
			// With one element of hash h, the sub-hash becomes 66359 × 47 + h = 3118873 + h.
			uint subResult = 47;
			if (Materials != null) {
				for (int i = 0; i < Materials.Count; i++) {
					// Each earlier value is multiplied again by 66359, so swapping two elements
					// with different hashes generally changes the sub-hash.
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Materials[i], Hashfunction.CRC32);
				}
			}
			// The sub-hash is folded in with the outer multiplier 65111, so a list's position in
			// the sequence matters. The same elements placed in a different list generally give a
			// different total.
			result = 65111 * result + subResult;

			// This pattern repeats for every remaining list. Resetting to 47 before each loop
			// keeps one list's elements out of the next list's sub-hash.
			subResult = 47;
			if (ParametricSections != null) {
				for (int i = 0; i < ParametricSections.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(ParametricSections[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (CustomSections != null) {
				for (int i = 0; i < CustomSections.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(CustomSections[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (VariableSections != null) {
				for (int i = 0; i < VariableSections.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(VariableSections[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (PlateSections != null) {
				for (int i = 0; i < PlateSections.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(PlateSections[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Bars != null) {
				for (int i = 0; i < Bars.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Bars[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (PolyBars != null) {
				for (int i = 0; i < PolyBars.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(PolyBars[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Plates != null) {
				for (int i = 0; i < Plates.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Plates[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (PadFootings != null) {
				for (int i = 0; i < PadFootings.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(PadFootings[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Connections != null) {
				for (int i = 0; i < Connections.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Connections[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Bolts != null) {
				for (int i = 0; i < Bolts.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Bolts[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Nuts != null) {
				for (int i = 0; i < Nuts.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Nuts[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Washers != null) {
				for (int i = 0; i < Washers.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Washers[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (AnchorBolts != null) {
				for (int i = 0; i < AnchorBolts.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(AnchorBolts[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (BoltAssemblies != null) {
				for (int i = 0; i < BoltAssemblies.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(BoltAssemblies[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (AnchorBoltAssemblies != null) {
				for (int i = 0; i < AnchorBoltAssemblies.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(AnchorBoltAssemblies[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			// The cast from uint to int reinterprets the bits, so sums above int.MaxValue come
			// back negative.
			return (int)result;
		}

		/// <summary>
		/// Delegating keeps GetHashCode in step with Equals, since both cover Name, ID and all
		/// sixteen lists.
		/// </summary>
		public override int GetHashCode() {
			return GetStaticHashCode();
		}

		/// <summary>
		/// Uses the same seeds and multipliers as GetStaticHashCode, but leaves ID out and takes
		/// Name's content hash. Two models that differ only in ID give the same value here.
		/// </summary>
		public int GetContentHashCode() {
			uint result = 79;
			// Name.GetContentHashCode is called directly, so Name must be non-null here.
			result = 65111 * result + (uint)Name.GetContentHashCode();

			uint subResult = 47;
			if (Materials != null) {
				for (int i = 0; i < Materials.Count; i++) {
					// Materials contribute only their content hash, which covers Name and
					// MaterialType. Element IDs, versions and timestamps therefore do not move
					// this value.
					subResult = 66359 * subResult + (uint)Materials[i].GetContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (ParametricSections != null) {
				for (int i = 0; i < ParametricSections.Count; i++) {
					subResult = 66359 * subResult + (uint)ParametricSections[i].GetContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (CustomSections != null) {
				for (int i = 0; i < CustomSections.Count; i++) {
					subResult = 66359 * subResult + (uint)CustomSections[i].GetContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (VariableSections != null) {
				for (int i = 0; i < VariableSections.Count; i++) {
					subResult = 66359 * subResult + (uint)VariableSections[i].GetContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (PlateSections != null) {
				for (int i = 0; i < PlateSections.Count; i++) {
					subResult = 66359 * subResult + (uint)PlateSections[i].GetContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Bars != null) {
				for (int i = 0; i < Bars.Count; i++) {
					// Bars, PolyBars, Plates, PadFootings and Connections enter through their
					// static hash rather than a content hash. Every field their static hash reads
					// also moves this value.
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Bars[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (PolyBars != null) {
				for (int i = 0; i < PolyBars.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(PolyBars[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Plates != null) {
				for (int i = 0; i < Plates.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Plates[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (PadFootings != null) {
				for (int i = 0; i < PadFootings.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(PadFootings[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Connections != null) {
				for (int i = 0; i < Connections.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Connections[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Bolts != null) {
				for (int i = 0; i < Bolts.Count; i++) {
					// Bolts, Nuts, Washers and AnchorBolts go back to using each element's own
					// content hash.
					subResult = 66359 * subResult + (uint)Bolts[i].GetContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Nuts != null) {
				for (int i = 0; i < Nuts.Count; i++) {
					subResult = 66359 * subResult + (uint)Nuts[i].GetContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Washers != null) {
				for (int i = 0; i < Washers.Count; i++) {
					subResult = 66359 * subResult + (uint)Washers[i].GetContentHashCode();
				}
			}
			result = 65111 * result + subResult;



			subResult = 47;
			if (AnchorBolts != null) {
				for (int i = 0; i < AnchorBolts.Count; i++) {
					subResult = 66359 * subResult + (uint)AnchorBolts[i].GetContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			//in these no content is present
			subResult = 47;
			// The two assembly lists also use the static hash in GetCriticalContentHashCode.
			if (BoltAssemblies != null) {
				for (int i = 0; i < BoltAssemblies.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(BoltAssemblies[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (AnchorBoltAssemblies != null) {
				for (int i = 0; i < AnchorBoltAssemblies.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(AnchorBoltAssemblies[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			return (int)result;
		}

		/// <summary>
		/// Matches GetContentHashCode list for list, using critical content hashes wherever that
		/// method used content hashes. The lists hashed statically there are hashed statically here
		/// too.
		/// </summary>
		public int GetCriticalContentHashCode() {
			uint result = 79;
			// Name contributes its critical content hash, and a null Name throws here as in the
			// content hash.
			result = 65111 * result + (uint)Name.GetCriticalContentHashCode();

			uint subResult = 47;
			if (Materials != null) {
				for (int i = 0; i < Materials.Count; i++) {
					// Each material's critical hash reduces to its MaterialType, so renaming a
					// material or changing its version leaves this value unchanged.
					subResult = 66359 * subResult + (uint)Materials[i].GetCriticalContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (ParametricSections != null) {
				for (int i = 0; i < ParametricSections.Count; i++) {
					subResult = 66359 * subResult + (uint)ParametricSections[i].GetCriticalContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (CustomSections != null) {
				for (int i = 0; i < CustomSections.Count; i++) {
					subResult = 66359 * subResult + (uint)CustomSections[i].GetCriticalContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (VariableSections != null) {
				for (int i = 0; i < VariableSections.Count; i++) {
					subResult = 66359 * subResult + (uint)VariableSections[i].GetCriticalContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (PlateSections != null) {
				for (int i = 0; i < PlateSections.Count; i++) {
					subResult = 66359 * subResult + (uint)PlateSections[i].GetCriticalContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Bars != null) {
				for (int i = 0; i < Bars.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Bars[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (PolyBars != null) {
				for (int i = 0; i < PolyBars.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(PolyBars[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Plates != null) {
				for (int i = 0; i < Plates.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Plates[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (PadFootings != null) {
				for (int i = 0; i < PadFootings.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(PadFootings[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Connections != null) {
				for (int i = 0; i < Connections.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(Connections[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Bolts != null) {
				for (int i = 0; i < Bolts.Count; i++) {
					// Fastener elements contribute their critical content hash, the same choice
					// the materials and sections make.
					subResult = 66359 * subResult + (uint)Bolts[i].GetCriticalContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Nuts != null) {
				for (int i = 0; i < Nuts.Count; i++) {
					subResult = 66359 * subResult + (uint)Nuts[i].GetCriticalContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (Washers != null) {
				for (int i = 0; i < Washers.Count; i++) {
					subResult = 66359 * subResult + (uint)Washers[i].GetCriticalContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (AnchorBolts != null) {
				for (int i = 0; i < AnchorBolts.Count; i++) {
					subResult = 66359 * subResult + (uint)AnchorBolts[i].GetCriticalContentHashCode();
				}
			}
			result = 65111 * result + subResult;

			//in these no content is present
			subResult = 47;
			if (BoltAssemblies != null) {
				for (int i = 0; i < BoltAssemblies.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(BoltAssemblies[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			subResult = 47;
			if (AnchorBoltAssemblies != null) {
				for (int i = 0; i < AnchorBoltAssemblies.Count; i++) {
					subResult = 66359 * subResult + (uint)ExternalTools.GetStaticHashCode(AnchorBoltAssemblies[i], Hashfunction.CRC32);
				}
			}
			result = 65111 * result + subResult;

			return (int)result;
		}

		/// <summary>
		/// A Model of exactly that type uses the typed overload. A subclass goes through
		/// Equals(object) and must match fully, including ID. Null yields false.
		/// </summary>
		public bool HasEqualContent(object other) {
			if (other == null) return false;
			if (other.GetType() == typeof(Model)) return HasEqualContent((Model)other);
			return Equals(other);
		}

		/// <summary>
		/// Dispatches the same way as HasEqualContent(object), ending in the critical overload for
		/// an exact Model.
		/// </summary>
		public bool HasEqualCriticalContent(object other) {
			if (other == null) return false;
			if (other.GetType() == typeof(Model)) return HasEqualCriticalContent((Model)other);
			return Equals(other);
		}

		/// <summary>
		/// Compares Name by content and every list through InternalTools.AreEqualContent with
		/// false, in the same list order as Equals. ID is not compared, matching
		/// GetContentHashCode.
		/// </summary>
		public bool HasEqualContent(Model other) {
			if (other == null) return false;
			if (!Name.HasEqualContent(other.Name)) return false;
			// The first list that fails the comparison stops the chain with false.
			if (!InternalTools.AreEqualContent(Materials, other.Materials, false)) return false;
			if (!InternalTools.AreEqualContent(ParametricSections, other.ParametricSections, false)) return false;
			if (!InternalTools.AreEqualContent(CustomSections, other.CustomSections, false)) return false;
			if (!InternalTools.AreEqualContent(VariableSections, other.VariableSections, false)) return false;
			if (!InternalTools.AreEqualContent(PlateSections, other.PlateSections, false)) return false;
			if (!InternalTools.AreEqualContent(Bars, other.Bars, false)) return false;
			if (!InternalTools.AreEqualContent(PolyBars, other.PolyBars, false)) return false;
			if (!InternalTools.AreEqualContent(Plates, other.Plates, false)) return false;
			if (!InternalTools.AreEqualContent(PadFootings, other.PadFootings, false)) return false;
			if (!InternalTools.AreEqualContent(Connections, other.Connections, false)) return false;
			if (!InternalTools.AreEqualContent(Bolts, other.Bolts, false)) return false;
			if (!InternalTools.AreEqualContent(Nuts, other.Nuts, false)) return false;
			if (!InternalTools.AreEqualContent(Washers, other.Washers, false)) return false;
			if (!InternalTools.AreEqualContent(AnchorBolts, other.AnchorBolts, false)) return false;
			if (!InternalTools.AreEqualContent(BoltAssemblies, other.BoltAssemblies, false)) return false;
			if (!InternalTools.AreEqualContent(AnchorBoltAssemblies, other.AnchorBoltAssemblies, false)) return false;
			return true;
		}

		/// <summary>
		/// Name is compared through its critical comparison. The lists go through the same
		/// AreEqualContent calls, with false, as in HasEqualContent.
		/// </summary>
		public bool HasEqualCriticalContent(Model other) {
			if (other == null) return false;
			if (!Name.HasEqualCriticalContent(other.Name)) return false;
			if (!InternalTools.AreEqualContent(Materials, other.Materials, false)) return false;
			if (!InternalTools.AreEqualContent(ParametricSections, other.ParametricSections, false)) return false;
			if (!InternalTools.AreEqualContent(CustomSections, other.CustomSections, false)) return false;
			if (!InternalTools.AreEqualContent(VariableSections, other.VariableSections, false)) return false;
			if (!InternalTools.AreEqualContent(PlateSections, other.PlateSections, false)) return false;
			if (!InternalTools.AreEqualContent(Bars, other.Bars, false)) return false;
			if (!InternalTools.AreEqualContent(PolyBars, other.PolyBars, false)) return false;
			if (!InternalTools.AreEqualContent(Plates, other.Plates, false)) return false;
			if (!InternalTools.AreEqualContent(PadFootings, other.PadFootings, false)) return false;
			if (!InternalTools.AreEqualContent(Connections, other.Connections, false)) return false;
			if (!InternalTools.AreEqualContent(Bolts, other.Bolts, false)) return false;
			if (!InternalTools.AreEqualContent(Nuts, other.Nuts, false)) return false;
			if (!InternalTools.AreEqualContent(Washers, other.Washers, false)) return false;
			if (!InternalTools.AreEqualContent(AnchorBolts, other.AnchorBolts, false)) return false;
			if (!InternalTools.AreEqualContent(BoltAssemblies, other.BoltAssemblies, false)) return false;
			if (!InternalTools.AreEqualContent(AnchorBoltAssemblies, other.AnchorBoltAssemblies, false)) return false;
			// Reached only when Name and all sixteen lists pass.
			return true;
		}
	}
}
