/*
 * Declares five marker attributes that carry no data. AttributeUsage limits each one to fields,
 * except IgnoreInDatabase, which may also go on properties. Structure.ID carries IsNotContent, and
 * Structure's content hashes and content comparisons leave it out.
 */
using System;

namespace GalreTia.UBSM {
    [AttributeUsage(AttributeTargets.Field)]
    public class IsNotContentAttribute : Attribute {
        public IsNotContentAttribute() {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class IsNotCriticalContentAttribute : Attribute {
        public IsNotCriticalContentAttribute() {
        }
    }
    
    /// <summary>
    /// Marks AliasedString.Aliases. Its content hashes add the alias hashes together, so the order
    /// of the list does not change them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class IgnoreOrderForContentAttribute : Attribute {
        public IgnoreOrderForContentAttribute() {
        }
    }
    
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class IgnoreInDatabaseAttribute : Attribute{
        public IgnoreInDatabaseAttribute(){
        }
    }
    
    [AttributeUsage(AttributeTargets.Field)]
    public class IsForDatabaseAttribute : Attribute{
        public IsForDatabaseAttribute(){
        }
    }
}
