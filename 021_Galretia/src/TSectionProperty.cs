/*
 * Holds a flat set of section values, mostly doubles plus a few int fields, one bool and two
 * arrays, and copies them into a Galretia.TSection. AddTo walks the fields in a fixed order and
 * writes each one under its storage key when that key is missing for the given standard and
 * material. Because AddTo reads Kup and Kdown at indexes 0 to 2, __Initialize__ has to allocate
 * them first. Copying the struct copies only the array references, so oi gives a copy its own
 * arrays. The static constructor runs SectionIO's type initializer first.
 */
namespace GalreTia
{
    using System;
    using Borland.Delphi;
    using GalreTia.UBSM;
    using GalreTia.UBSM.General;
    using GalreTia.Units;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// LayoutKind.Auto lets the runtime choose the field order in memory, so nothing may rely on
    /// this struct's layout and it cannot be marshaled to unmanaged code.
    /// </summary>
    [global::Borland.Delphi.TUnitNameAttribute("GalreTia.SectionIO")]
    [global::System.Runtime.InteropServices.StructLayoutAttribute(LayoutKind.Auto)]
    public struct TSectionProperty
    {
        /// <summary>
        /// AddTo stores many double fields under a key with an underscore after the first letter,
        /// such as Sy as "S_y", Iyz as "I_yz" and Yplyz as "Y_plyz". Others, such as Avz, IT and
        /// Iw, keep their exact name.
        /// </summary>
        public double Surface;
        public double Sy;
        public double Sz;
        public double Iy;
        public double Iz;
        public double Ys;
        public double Zs;
        public double Iyz;
        public double alpha;
        public double Wyu;
        public double Wyb;
        public double Wzl;
        public double Wzr;
        public double ry;
        public double rz;
        public double Ipsi;
        public double Izetha;
        public double Wply;
        public double Wplz;
        public double Yplyz;
        public double Zplyz;
        public double Avz;
        public double Avy;
        public double lambdaU;
        public double lambdaV;
        public double IT;
        public double Iw;
        /// <summary>
        /// The zetha-spelled fields go under keys spelled zeta: Wzethab as "Wzetab", Zplpsizetha as
        /// "Zplpsizeta", Yplpsizetha as "Yplpsizeta" and Wplzetha as "Wplzeta".
        /// </summary>
        public double Wzethau;
        public double Wzethab;
        public double Wpsiu;
        public double Wpsib;
        public double Zplpsizetha;
        public double Yplpsizetha;
        public double Wplzetha;
        public double Wplpsi;
        /// <summary>
        /// SectionClassN, SectionClassMy, SectionClassMz and the three CalculationType fields are
        /// ints, and AddTo hands them to SetValue as int arguments rather than doubles.
        /// </summary>
        public int SectionClassN;
        public int SectionClassMy;
        public int SectionClassMz;
        public int SectionClassNCalculationType;
        public int SectionClassMyCalculationType;
        public int SectionClassMzCalculationType;
        /// <summary>
        /// AddTo offers D.x under "ShearCenterY" and D.y under "ShearCenterZ" before it offers the
        /// ShearCenterY and ShearCenterZ fields, so D supplies those keys when they start out
        /// missing.
        /// </summary>
        public Galretia.doublexy D;
        public double WT;
        public int SectionClassY;
        public int SectionClassZ;
        public double AceffC;
        public double WeffYu;
        public double WeffYb;
        public double eNy;
        public double alphaY;
        public double WeffZu;
        public double WeffZb;
        public double eNz;
        public double alphaZ;
        public double fya;
        public double fyb;
        public double Gpm;
        public double Iye;
        public double Ize;
        public double VyRd;
        public double VzRd;
        public double Afl;
        public double Ifl;
        public double Wflweb;
        public double Wfllip;
        public double khup;
        public double khdown;
        /// <summary>
        /// AddTo reads both arrays at indexes 0, 1 and 2. In a default struct they are null until
        /// __Initialize__ allocates them.
        /// </summary>
        public double[] Kup;
        public double[] Kdown;
        public double WeffUu;
        public double WeffUb;
        public double WeffVl;
        public double WeffVr;
        public double Fy_Thickness;
        public double ShearCenterY;
        public double ShearCenterZ;
        public double alphaLT;
        public double Nu;
        public double Mox;
        public double Moy;
        public double S;
        public double C;
        public double W;
        public double Lp;
        /// <summary>
        /// The only bool field, written with SetValue as a bool under "LinkedUp".
        /// </summary>
        public bool LinkedUp;
        public double Perimeter;
        /// <summary>
        /// Writes each property under its storage key for the given standard and material, but only
        /// where the section has no value under that key yet, so values already on the section
        /// always win over this record. The key strings are what the section stores and looks up,
        /// and several differ from the field names (Izetha goes under "I_zeta", Wzethau under
        /// "Wzetau", khup under "Khup"). Renaming a key breaks the match with data that already
        /// holds the old key.
        /// </summary>
        /// <summary>A copy of the record.</summary>
        public TSectionProperty Copy() => this;

        /// <summary>
        /// Each step is an independent check-then-write on one key. For example, if the section
        /// already holds "I_y" but not "I_z", Iy is left out and Iz is written. Nothing is rolled
        /// back, so an exception part-way through leaves the earlier keys written and the later
        /// ones missing. The section is taken by ref, so the writes act on the caller's own
        /// variable.
        /// </summary>
        public void AddTo([In] Standards standard, [In] Guid materialID, ref Galretia.TSection section)
        {
            // tempflag stays false for the whole method, so the calls that pass it give Exists the
            // same two false flags as the later calls that pass the literal false.
            bool tempflag = false;
            if (!section.Exists("Surface", standard, materialID, tempflag, tempflag))
            {
                // Each write passes the field value first and the key last. A misspelt key string
                // still compiles but stores the value under a key that the matching lookups
                // elsewhere will not find.
                section.SetValue(this.Surface, standard, materialID, "Surface");
            }
            if (!section.Exists("S_y", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Sy, standard, materialID, "S_y");
            }
            if (!section.Exists("S_z", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Sz, standard, materialID, "S_z");
            }
            if (!section.Exists("I_y", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Iy, standard, materialID, "I_y");
            }
            if (!section.Exists("I_z", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Iz, standard, materialID, "I_z");
            }
            if (!section.Exists("Y_s", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Ys, standard, materialID, "Y_s");
            }
            if (!section.Exists("Z_s", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Zs, standard, materialID, "Z_s");
            }
            if (!section.Exists("I_yz", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Iyz, standard, materialID, "I_yz");
            }
            if (!section.Exists("alpha", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.alpha, standard, materialID, "alpha");
            }
            if (!section.Exists("W_yu", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wyu, standard, materialID, "W_yu");
            }
            if (!section.Exists("W_yb", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wyb, standard, materialID, "W_yb");
            }
            if (!section.Exists("W_zl", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wzl, standard, materialID, "W_zl");
            }
            if (!section.Exists("W_zr", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wzr, standard, materialID, "W_zr");
            }
            if (!section.Exists("r_y", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.ry, standard, materialID, "r_y");
            }
            if (!section.Exists("r_z", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.rz, standard, materialID, "r_z");
            }
            if (!section.Exists("I_psi", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Ipsi, standard, materialID, "I_psi");
            }
            if (!section.Exists("I_zeta", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Izetha, standard, materialID, "I_zeta");
            }
            if (!section.Exists("W_ply", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wply, standard, materialID, "W_ply");
            }
            if (!section.Exists("W_plz", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wplz, standard, materialID, "W_plz");
            }
            if (!section.Exists("Y_plyz", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Yplyz, standard, materialID, "Y_plyz");
            }
            if (!section.Exists("Z_plyz", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Zplyz, standard, materialID, "Z_plyz");
            }
            if (!section.Exists("Avz", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Avz, standard, materialID, "Avz");
            }
            if (!section.Exists("Avy", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Avy, standard, materialID, "Avy");
            }
            if (!section.Exists("IT", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.IT, standard, materialID, "IT");
            }
            if (!section.Exists("Iw", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Iw, standard, materialID, "Iw");
            }
            if (!section.Exists("Wzetau", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wzethau, standard, materialID, "Wzetau");
            }
            if (!section.Exists("Wzetab", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wzethab, standard, materialID, "Wzetab");
            }
            if (!section.Exists("Wpsiu", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wpsiu, standard, materialID, "Wpsiu");
            }
            if (!section.Exists("Wpsib", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wpsib, standard, materialID, "Wpsib");
            }
            if (!section.Exists("Zplpsizeta", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Zplpsizetha, standard, materialID, "Zplpsizeta");
            }
            if (!section.Exists("Yplpsizeta", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Yplpsizetha, standard, materialID, "Yplpsizeta");
            }
            if (!section.Exists("Wplzeta", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wplzetha, standard, materialID, "Wplzeta");
            }
            if (!section.Exists("Wplpsi", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wplpsi, standard, materialID, "Wplpsi");
            }
            if (!section.Exists("SectionClassN", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.SectionClassN, standard, materialID, "SectionClassN");
            }
            // This is the first of two writes for "ShearCenterY", and the same holds for
            // "ShearCenterZ" next. Example: with no key present, D.x = 12.5 and the ShearCenterY
            // field = 3, D.x is stored here. Once that write has created the key, the later check
            // against the ShearCenterY field finds it present, and the section keeps 12.5.
            if (!section.Exists("ShearCenterY", standard, materialID, false, false))
            {
                section.SetValue(this.D.x, standard, materialID, "ShearCenterY");
            }
            if (!section.Exists("ShearCenterZ", standard, materialID, false, false))
            {
                section.SetValue(this.D.y, standard, materialID, "ShearCenterZ");
            }
            if (!section.Exists("WT", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.WT, standard, materialID, "WT");
            }
            if (!section.Exists("AceffC", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.AceffC, standard, materialID, "AceffC");
            }
            if (!section.Exists("WeffYu", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.WeffYu, standard, materialID, "WeffYu");
            }
            if (!section.Exists("WeffYb", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.WeffYb, standard, materialID, "WeffYb");
            }
            if (!section.Exists("eNy", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.eNy, standard, materialID, "eNy");
            }
            if (!section.Exists("alphaY", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.alphaY, standard, materialID, "alphaY");
            }
            if (!section.Exists("WeffZu", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.WeffZu, standard, materialID, "WeffZu");
            }
            if (!section.Exists("WeffZb", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.WeffZb, standard, materialID, "WeffZb");
            }
            if (!section.Exists("eNz", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.eNz, standard, materialID, "eNz");
            }
            if (!section.Exists("alphaZ", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.alphaZ, standard, materialID, "alphaZ");
            }
            if (!section.Exists("SectionClassMy", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.SectionClassMy, standard, materialID, "SectionClassMy");
            }
            if (!section.Exists("SectionClassMz", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.SectionClassMz, standard, materialID, "SectionClassMz");
            }
            if (!section.Exists("fya", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.fya, standard, materialID, "fya");
            }
            if (!section.Exists("Gpm", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Gpm, standard, materialID, "Gpm");
            }
            if (!section.Exists("Iye", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Iye, standard, materialID, "Iye");
            }
            if (!section.Exists("Ize", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Ize, standard, materialID, "Ize");
            }
            if (!section.Exists("VyRd", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.VyRd, standard, materialID, "VyRd");
            }
            if (!section.Exists("VzRd", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.VzRd, standard, materialID, "VzRd");
            }
            if (!section.Exists("Afl", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Afl, standard, materialID, "Afl");
            }
            if (!section.Exists("Ifl", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Ifl, standard, materialID, "Ifl");
            }
            if (!section.Exists("Wflweb", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wflweb, standard, materialID, "Wflweb");
            }
            if (!section.Exists("Wfllip", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Wfllip, standard, materialID, "Wfllip");
            }
            if (!section.Exists("Khup", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.khup, standard, materialID, "Khup");
            }
            if (!section.Exists("Khdown", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.khdown, standard, materialID, "Khdown");
            }
            // Index 0 maps to the cementfiber key, 1 to trapezoidal and 2 to sandwich, and Kdown
            // follows the same mapping. A null Kup or Kdown, or one shorter than three, throws
            // here, leaving the keys already written in place.
            if (!section.Exists("Kup_cementfiber", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Kup[0], standard, materialID, "Kup_cementfiber");
            }
            if (!section.Exists("Kup_trapezoidal", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Kup[1], standard, materialID, "Kup_trapezoidal");
            }
            if (!section.Exists("Kup_sandwich", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Kup[2], standard, materialID, "Kup_sandwich");
            }
            if (!section.Exists("Kdown_cementfiber", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Kdown[0], standard, materialID, "Kdown_cementfiber");
            }
            if (!section.Exists("Kdown_trapezoidal", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Kdown[1], standard, materialID, "Kdown_trapezoidal");
            }
            if (!section.Exists("Kdown_sandwich", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Kdown[2], standard, materialID, "Kdown_sandwich");
            }
            if (!section.Exists("LinkedUp", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.LinkedUp, standard, materialID, "LinkedUp");
            }
            if (!section.Exists("WeffUu", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.WeffUu, standard, materialID, "WeffUu");
            }
            if (!section.Exists("WeffUb", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.WeffUb, standard, materialID, "WeffUb");
            }
            if (!section.Exists("WeffVl", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.WeffVl, standard, materialID, "WeffVl");
            }
            if (!section.Exists("WeffVr", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.WeffVr, standard, materialID, "WeffVr");
            }
            if (!section.Exists("SectionClassNCalculationType", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.SectionClassNCalculationType, standard, materialID, "SectionClassNCalculationType");
            }
            if (!section.Exists("SectionClassMyCalculationType", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.SectionClassMyCalculationType, standard, materialID, "SectionClassMyCalculationType");
            }
            if (!section.Exists("SectionClassMzCalculationType", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.SectionClassMzCalculationType, standard, materialID, "SectionClassMzCalculationType");
            }
            if (!section.Exists("Fy_Thickness", standard, materialID, tempflag, tempflag))
            {
                section.SetValue(this.Fy_Thickness, standard, materialID, "Fy_Thickness");
            }
            // These are the same keys that the D.x and D.y steps handled. The field value is
            // stored only if the key is still missing after them.
            if (!section.Exists("ShearCenterY", standard, materialID, false, false))
            {
                section.SetValue(this.ShearCenterY, standard, materialID, "ShearCenterY");
            }
            if (!section.Exists("ShearCenterZ", standard, materialID, false, false))
            {
                section.SetValue(this.ShearCenterZ, standard, materialID, "ShearCenterZ");
            }
            if (!section.Exists("alphaLT", standard, materialID, false, false))
            {
                section.SetValue(this.alphaLT, standard, materialID, "alphaLT");
            }
            if (!section.Exists("Nu", standard, materialID, false, false))
            {
                section.SetValue(this.Nu, standard, materialID, "Nu");
            }
            if (!section.Exists("Mox", standard, materialID, false, false))
            {
                section.SetValue(this.Mox, standard, materialID, "Mox");
            }
            if (!section.Exists("Moy", standard, materialID, false, false))
            {
                section.SetValue(this.Moy, standard, materialID, "Moy");
            }
            if (!section.Exists("S", standard, materialID, false, false))
            {
                section.SetValue(this.S, standard, materialID, "S");
            }
            if (!section.Exists("C", standard, materialID, false, false))
            {
                section.SetValue(this.C, standard, materialID, "C");
            }
            if (!section.Exists("W", standard, materialID, false, false))
            {
                section.SetValue(this.W, standard, materialID, "W");
            }
            if (!section.Exists("Lp", standard, materialID, false, false))
            {
                section.SetValue(this.Lp, standard, materialID, "Lp");
            }
            // lambdaU and lambdaV are declared among the early fields but offered near the end, so
            // the write order does not follow declaration order. Check the whole method when
            // adding or renaming a field.
            if (!section.Exists("lambdaU", standard, materialID, false, false))
            {
                section.SetValue(this.lambdaU, standard, materialID, "lambdaU");
            }
            if (!section.Exists("lambdaV", standard, materialID, false, false))
            {
                section.SetValue(this.lambdaV, standard, materialID, "lambdaV");
            }
            if (!section.Exists("Perimeter", standard, materialID, false, false))
            {
                section.SetValue(this.Perimeter, standard, materialID, "Perimeter");
            }
        }
        /// <summary>
        /// Replaces Kup and Kdown with fresh zero-filled three-element arrays and discards any
        /// values they held. Call it when setting up the record, before filling the arrays and
        /// before AddTo.
        /// </summary>
        public void __Initialize__()
        {
            this.Kup = new double[3];
            this.Kdown = new double[3];
        }
        /// <summary>
        /// Assigning the struct, or calling Copy(), copies only the Kup and Kdown references, so
        /// writes through one copy show in the other until oi clones them. Cloning a double[]
        /// copies every element, and a null array stays null.
        /// </summary>
        public void oi()
        {
            if (this.Kup != null)
            {
                this.Kup = (double[])this.Kup.Clone();
            }
            if (this.Kdown != null)
            {
                this.Kdown = (double[])this.Kdown.Clone();
            }
        }
        /// <summary>
        /// Makes sure SectionIO's static constructor has run before the struct is first used; later
        /// calls do nothing once it has run.
        /// </summary>
        static TSectionProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionIO).TypeHandle);
        }
    }
}
