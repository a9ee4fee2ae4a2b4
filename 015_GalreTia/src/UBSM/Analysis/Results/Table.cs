/*
 * Describes one table entry as an output type, an AliasedString name and a relative path string.
 * It gives them cloning, value equality and a hash over all three. Name is duplicated through its
 * own Clone, while OutputType and RelativePath are assigned directly.
 */
using System;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Results
{
    [Serializable]
    public class Table : ICloneable, IEquatable<Table>, IHasheable
    {
        public TableOutputType OutputType;
        public AliasedString Name;
        public string RelativePath;
        
        //-- constructor(s)
        //--------------------------------------------------------------------------------
        public Table()
        {
            // The constructor supplies a non-null Name. Clone, Equals and the hash call into Name
            // without a null check, so setting it to null later makes Clone and Equals throw
            // NullReferenceException.
            Name = new AliasedString();
        }
        
        //-- object copying service(s)
        //--------------------------------------------------------------------------------
        public object Clone()
        {
            Table instance;
            
            instance = new Table();
            instance.OutputType = OutputType;
            // Name is assigned the result of AliasedString.Clone instead of the source's
            // reference.
            instance.Name = (AliasedString)Name.Clone();
            instance.RelativePath = RelativePath;
            
            return instance;
        }
        
        //-- object comparison service(s)
        //--------------------------------------------------------------------------------
        public bool Equals(Table other)
        {
            if (other == null) return false;
            if (OutputType != other.OutputType) return false;
            if (!Name.Equals(other.Name)) return false;
            // String inequality compares by value, and two null paths count as equal here.
            if (RelativePath != other.RelativePath) return false;
            
            return true;
        }
        
        public override bool Equals(object other)
        {
            if (!(other is Table)) return false;
            return Equals((Table)other);
        }
        
        //-- object hashing service(s)
        //--------------------------------------------------------------------------------
        public int GetStaticHashCode()
        {
            // The hash starts from 113 and multiplies by 65731 before each field hash. The first
            // step is 65731 × 113 = 7,427,603 plus the OutputType hash.
            uint hashcode = 113;
            hashcode = 65731 * hashcode + (uint)ExternalTools.GetStaticHashCode(OutputType, Hashfunction.CRC32);
            hashcode = 65731 * hashcode + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            // A null RelativePath skips this step entirely, so the result is then the value
            // reached after Name.
            if (RelativePath != null) hashcode = 65731 * hashcode + (uint)ExternalTools.GetStaticHashCode(RelativePath, Hashfunction.CRC32);

            return (int)hashcode;
        }
        
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
    }
}
