using System;

namespace GalreTia.UBSM {
    
    /// <summary>
    /// Specifies that the class can have its content checked
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CheckEqualContentAttribute : Attribute {

        /// <summary>
        /// Structure and AliasedString carry this marker and implement the content comparison
        /// methods.
        /// </summary>
        public CheckEqualContentAttribute() {
        }
    }
}
