/*
 * Collects every load definition of a model in ModelLoads. It holds train loads, static, dynamic,
 * seismic and temperature load cases, a combination tree, and one LoadCaseInteraction object.
 * LoadCaseInteraction owns a list of Incompatibility entries and a list of LinkedLoadCases, and
 * each LinkedLoadCases is a plain list of load-case IDs. Each class clones by creating a new
 * instance and replacing its lists with InternalTools.CloneList results. Each compares fields in
 * declaration order with early exit, and hashes the same fields in the same order. List elements
 * are chained with seed 47 and multiplier 66359 before being mixed into a class-specific seed.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM.Math;

namespace GalreTia.UBSM.Analysis.Loads
{
    using Constants = GalreTia.UBSM.Version;

    /// <summary>
    /// A class containing all loads
    /// </summary>
    [System.Serializable]
    public class ModelLoads : ICloneable, IEquatable<ModelLoads>, IHasheable
    {
        /// <summary>
        /// List of train loads
        /// </summary>
        public List<TrainLoad> TrainLoads;
        /// <summary>
        /// List of pairs of incompatible load cases
        /// </summary>
        public LoadCaseInteraction LoadCaseInteraction;
        /// <summary>
        /// List of static load cases
        /// </summary>
        public List<StaticLoadCase> StaticLoadCases;
        /// <summary>
        /// List of dynamic load cases
        /// </summary>
        public List<DynamicLoadCase> DynamicLoadCases;
        /// <summary>
        /// List of seismic load cases
        /// </summary>
        public List<SeismicLoadCase> SeismicLoadCases;
        /// <summary>
        /// List of temperature load cases
        /// </summary>
        public List<TemperatureLoadCase> TemperatureLoadCases;
        /// <summary>
        /// Combination tree that needs to be parsed to get the effective load cases.
        /// </summary>
        public List<CombinationGroup> CombinationTree;

        /// <summary>
        /// Constructor, sets up the lists
        /// </summary>
        public ModelLoads()
        {
            // All seven members start non-null. Clone and Equals call methods on
            // LoadCaseInteraction directly, so that object in particular must stay non-null.
            TrainLoads = new List<TrainLoad>();
            LoadCaseInteraction = new LoadCaseInteraction();
            StaticLoadCases = new List<StaticLoadCase>();
            DynamicLoadCases = new List<DynamicLoadCase>();
            SeismicLoadCases = new List<SeismicLoadCase>();
            TemperatureLoadCases = new List<TemperatureLoadCase>();
            CombinationTree = new List<CombinationGroup>();
        }



        #region ICloneable Members

        /// <summary>
        /// Lists go through InternalTools.CloneList, while the single LoadCaseInteraction is copied
        /// with its own Clone and cast back.
        /// </summary>
        public object Clone()
        {
            ModelLoads newItem = new ModelLoads();
            newItem.TrainLoads = InternalTools.CloneList(this.TrainLoads);
            newItem.LoadCaseInteraction = (LoadCaseInteraction)this.LoadCaseInteraction.Clone();
            newItem.StaticLoadCases = InternalTools.CloneList(this.StaticLoadCases);
            newItem.DynamicLoadCases = InternalTools.CloneList(this.DynamicLoadCases);
            newItem.SeismicLoadCases = InternalTools.CloneList(this.SeismicLoadCases);
            newItem.TemperatureLoadCases = InternalTools.CloneList(this.TemperatureLoadCases);
            newItem.CombinationTree = InternalTools.CloneList(this.CombinationTree);

            return newItem;
        }

        #endregion

        #region IEquatable<ModelLoads> Members

        /// <summary>
        /// Equality needs all seven members to match, checked in declaration order.
        /// LoadCaseInteraction is compared with its own Equals, and the lists with
        /// InternalTools.AreEqual.
        /// </summary>
        public bool Equals(ModelLoads other)
        {
            if (other == null) return false;
            if (!InternalTools.AreEqual(TrainLoads, other.TrainLoads,true)) return false;
            if (!LoadCaseInteraction.Equals(other.LoadCaseInteraction)) return false;
            if (!InternalTools.AreEqual(StaticLoadCases, other.StaticLoadCases,true)) return false;
            if (!InternalTools.AreEqual(DynamicLoadCases, other.DynamicLoadCases, true)) return false;
            if (!InternalTools.AreEqual(SeismicLoadCases, other.SeismicLoadCases, true)) return false;
            if (!InternalTools.AreEqual(TemperatureLoadCases, other.TemperatureLoadCases, true)) return false;
            if (!InternalTools.AreEqual(CombinationTree, other.CombinationTree, true)) return false;

            return true;
        }

        #endregion

        #region Override Equals and hash member

        /// <summary>
        /// The is test rejects null and unrelated types before the typed comparison.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is ModelLoads)) return false;
            return Equals((ModelLoads)other);
        }

        /// <summary>
        /// Seed 179 with mixing multiplier 66107. The interaction object's hash is mixed in
        /// directly, between the train-load and static-case hashes, matching field order. Each null
        /// or empty list contributes 47, so the first step for an empty train-load list is 179 *
        /// 66107 + 47 = 11833200.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 179;
                uint trainLoadsHash = 47;
                if (this.TrainLoads != null)
                {
                    for (int i = 0; i < this.TrainLoads.Count; i++)
                        trainLoadsHash = trainLoadsHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.TrainLoads[i]);
                }
                hash = hash * 66107 + trainLoadsHash;
                hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(this.LoadCaseInteraction);

                uint staticLoadCasesHash = 47;
                if (this.StaticLoadCases != null)
                {
                    for (int i = 0; i < this.StaticLoadCases.Count; i++)
                        staticLoadCasesHash = staticLoadCasesHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.StaticLoadCases[i]);
                }
                hash = hash * 66107 + staticLoadCasesHash;
                uint dynamicLoadCasesHash = 47;
                if (this.DynamicLoadCases != null)
                {
                    for (int i = 0; i < this.DynamicLoadCases.Count; i++)
                        dynamicLoadCasesHash = dynamicLoadCasesHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.DynamicLoadCases[i]);
                }
                hash = hash * 66107 + dynamicLoadCasesHash;
                uint seismicLoadCasesHash = 47;
                if (this.SeismicLoadCases != null)
                {
                    for (int i = 0; i < this.SeismicLoadCases.Count; i++)
                        seismicLoadCasesHash = seismicLoadCasesHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.SeismicLoadCases[i]);
                }
                hash = hash * 66107 + seismicLoadCasesHash;
                uint temperatureLoadCasesHash = 47;
                if (this.TemperatureLoadCases != null)
                {
                    for (int i = 0; i < this.TemperatureLoadCases.Count; i++)
                        temperatureLoadCasesHash = temperatureLoadCasesHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.TemperatureLoadCases[i]);
                }
                hash = hash * 66107 + temperatureLoadCasesHash;
                uint combinationTreeHash = 47;
                if (this.CombinationTree != null)
                {
                    for (int i = 0; i < this.CombinationTree.Count; i++)
                        combinationTreeHash = combinationTreeHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.CombinationTree[i]);
                }
                hash = hash * 66107 + combinationTreeHash;
                return (int)hash;
            }
        }

        /// <summary>
        /// Delegating keeps hash-based collections consistent with GetStaticHashCode.
        /// </summary>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        #endregion
    }

    /// <summary>
    /// A class telling which load cases are linked
    /// </summary>
    [System.Serializable]
    public class LinkedLoadCases : ICloneable, IEquatable<LinkedLoadCases>, IHasheable
    {
        /// <summary>
        /// The ID's of the linked load cases
        /// </summary>
        public List<int> IDs;

        /// <summary>
        /// Starts with an empty ID list.
        /// </summary>
        public LinkedLoadCases()
        {
            IDs = new List<int>();
        }

        #region ICloneable Members

        /// <summary>
        /// Replaces the empty list with the one returned by InternalTools.CloneList.
        /// </summary>
        public object Clone()
        {
            LinkedLoadCases newItem = new LinkedLoadCases();
            newItem.IDs = InternalTools.CloneList(this.IDs);
            return newItem;
        }

        #endregion

        #region IEquatable<LinkedLoadCases> Members

        /// <summary>
        /// Two groups are equal when their ID lists are equal according to InternalTools.AreEqual.
        /// </summary>
        public bool Equals(LinkedLoadCases other)
        {
            if (other == null) return false;
            if (!InternalTools.AreEqual(this.IDs, other.IDs, true)) return false;
            return true;
        }

        #endregion

        #region Override Equals and hash members

        public override bool Equals(object other)
        {
            if (!(other is LinkedLoadCases)) return false;
            return Equals((LinkedLoadCases)other);
        }
        /// <summary>
        /// Seed 71 and multiplier 65111 around an order-sensitive chain of ID hashes. The same IDs
        /// in a different order give a different hash, and a null or empty list gives 71 * 65111 +
        /// 47 = 4622928.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 71;
                uint idsHash = 47;
                if(this.IDs != null)
                {
                    for (int i = 0; i < this.IDs.Count; i++)
                        idsHash = idsHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.IDs[i]);
                }
                hash = hash * 65111 + idsHash;
                return (int)hash;
            }
        }
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        #endregion
    }

    /// <summary>
    /// A class containing two lists of pairs of loadconditions; one list of incompatible pairs, and one list of linked lists.
    /// </summary>
    [System.Serializable]
    public class LoadCaseInteraction : ICloneable, IEquatable<LoadCaseInteraction>, IHasheable
    {
        /// <summary>
        /// A list of incompatible load cases
        /// </summary>
        public List<Incompatibility> Incompatible;
        /// <summary>
        /// A list of linked load cases
        /// </summary>
        public List<LinkedLoadCases> Linked;

        /// <summary>
        /// Constructor creates the lists
        /// </summary>
        public LoadCaseInteraction()
        {
            // Both lists start empty, so an interaction with no constraints is represented by two
            // empty lists.
            Incompatible = new List<Incompatibility>();
            Linked = new List<LinkedLoadCases>();

        }

        #region ICloneable Members

        /// <summary>
        /// Both lists are replaced through InternalTools.CloneList.
        /// </summary>
        public object Clone()
        {
            LoadCaseInteraction newItem = new LoadCaseInteraction();
            newItem.Incompatible = InternalTools.CloneList(this.Incompatible);
            newItem.Linked = InternalTools.CloneList(this.Linked);
            return newItem;
        }

        #endregion

        #region IEquatable<LoadCaseInteraction> Members

        /// <summary>
        /// Incompatible entries are compared before linked groups, and both lists must match.
        /// </summary>
        public bool Equals(LoadCaseInteraction other)
        {
            if (other == null) return false;
            if (!InternalTools.AreEqual(this.Incompatible, other.Incompatible, true)) return false;
            if (!InternalTools.AreEqual(this.Linked, other.Linked, true)) return false;
            return true;
        }

        #endregion

        #region Override Equals and hash member
        public override bool Equals(object other)
        {
            if (!(other is LoadCaseInteraction)) return false;
            return Equals((LoadCaseInteraction)other);
        }
        /// <summary>
        /// Seed 73 and multiplier 65269. Each list is hashed in element order, incompatible entries
        /// first, matching the order in Equals.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 73;
                uint incompatibleHash = 47;
                if (this.Incompatible != null)
                {
                    for (int i = 0; i < this.Incompatible.Count; i++)
                        incompatibleHash = incompatibleHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.Incompatible[i]);
                }
                hash = hash * 65269 + incompatibleHash;
                uint linkedHash = 47;
                if (this.Linked != null)
                {
                    for (int i = 0; i < this.Linked.Count; i++)
                        linkedHash = linkedHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.Linked[i]);
                }
                hash = hash * 65269 + linkedHash;
                return (int)hash;
            }
        }
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion 
    }
}
