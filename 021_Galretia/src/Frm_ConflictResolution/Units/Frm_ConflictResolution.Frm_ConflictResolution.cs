/*
 * Declares the public message constant BM_ADD_CONFLICT, value 1025, and an empty Initialize that
 * the static constructor runs.
 */
namespace Frm_ConflictResolution.Units {
    public sealed class Frm_ConflictResolution     {
        public const ushort BM_ADD_CONFLICT = 1025;
        static Frm_ConflictResolution()     {
            Frm_ConflictResolution.Initialize();
        }
        public static void Initialize() {
        }
    }
} // Frm_ConflictResolution.Units
// Frm_ConflictResolution.Frm_ConflictResolution.cs
