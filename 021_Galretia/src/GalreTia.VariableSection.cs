/*
 * Wraps a VariableSection definition together with its begin and end TSection objects as a
 * database item. The base item's ID, version, names, read-only flag and visibility are all read
 * and written straight through to the definition. Equality, content comparison and cloning work on
 * the definition's Data and the two boundary sections. The parameterless constructor leaves all
 * three fields unset, and every accessor dereferences FDefinition, so it must be assigned before
 * any of them is called.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using GalreTia.MVVM;
using GalreTia.MVVM.UBSM.Physical;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Units;
using Galretia;

namespace GalreTia
{
    [TUnitName("GalreTia.VariableSection")]
    public class TVariableSection : TDatabaseItem
    {
        /// <summary>
        /// Backing store for every overridden accessor; nothing is cached here, so changes made
        /// through the item show up in the definition at once.
        /// </summary>
        internal VariableSection FDefinition;
        internal TSection FBeginSection;
        internal TSection FEndSection;

        public TVariableSection()
        {
        }

        /// <summary>
        /// The definition and both sections are stored as given, without copying.
        /// </summary>
        public TVariableSection(VariableSection v, TSection beginSection, TSection endSection)
        {
            FDefinition = v;
            FBeginSection = beginSection;
            FEndSection = endSection;
        }

        protected internal override Guid GetID()
        {
            return FDefinition.ID;
        }

        protected internal override void SetID(Guid Value)
        {
            FDefinition.ID = Value;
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
        /// The per-culture name is resolved from the definition's aliased Name by the shared MVVM
        /// helper, which writes back through the same helper in SetName.
        /// </summary>
        protected internal override string GetItemName(string culture)
        {
            return TMVVMTools.GetName(TMVVMTools.ft.Instance, culture, FDefinition.Name);
        }

        protected internal override void SetName(string culture, string Value)
        {
            TMVVMTools.SetName(TMVVMTools.ft.Instance, Value, culture, FDefinition.Name);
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
        /// Only the Visible status counts as visible. Setting the item to hidden stores Invisible, so
        /// any other status reads back as hidden.
        /// </summary>
        protected internal override bool GetIsVisible()
        {
            return FDefinition.Status == DatabaseStatus.Visible;
        }

        protected internal override void SetIsVisible(bool Value)
        {
            if (Value)
                FDefinition.Status = DatabaseStatus.Visible;
            else
                FDefinition.Status = DatabaseStatus.Invisible;
        }

        /// <summary>
        /// Two wrappers are equal when their definitions' Data objects are equal, even if the
        /// wrapper, definition or section instances differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            TVariableSection other = obj as TVariableSection;
            if (other == null)
                return false;
            return FDefinition.Data.Equals(other.FDefinition.Data);
        }

        /// <summary>
        /// Uses HasEqualContent on Data rather than Equals, so this comparison can differ from
        /// Equals.
        /// </summary>
        public override bool EqualContent(object obj)
        {
            TVariableSection other = obj as TVariableSection;
            if (other == null)
                return false;
            return FDefinition.Data.HasEqualContent(other.FDefinition.Data);
        }

        /// <summary>
        /// The new definition is built from a clone of Data alone, and both boundary sections are
        /// cloned too rather than shared with this item.
        /// </summary>
        public override object Clone()
        {
            return new TVariableSection(
                new VariableSection { Data = (GalreTia.UBSM.Physical.VariableSection)FDefinition.Data.Clone() },
                (TSection)FBeginSection.Clone(),
                (TSection)FEndSection.Clone());
        }

        /// <summary>
        /// Empties only the alias list of the name; the default name is kept.
        /// </summary>
        public override void ClearAliases()
        {
            FDefinition.Name.Aliases.Clear();
        }

        [Browsable(false)]
        public TSection BeginSection
        {
            get { return FBeginSection; }
        }

        [Browsable(false)]
        public TSection EndSection
        {
            get { return FEndSection; }
        }

        [Browsable(false)]
        public VariableSection Definition
        {
            get { return FDefinition; }
        }
    }
}
