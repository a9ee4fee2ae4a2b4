/*
 * Holds timber and steel material values in flat records, fills them from XML nodes, and pushes
 * them into a Galretia.TMaterial for a given standard. TGalreTiaTimberParameters is the current
 * timber record. It can be copied with Assign, compared field by field with a tolerance, read from
 * either of two XML node types using the same keys and arguments, and applied with AddTo. The two
 * older structs only apply their values to a material. The old steel struct turns its per-range
 * strengths into two seven-point functions. The old timber struct scales its strengths by 1000000
 * before applying them, and can convert itself into the current class. Old timber structs need
 * __Initialize__ before use, because their kMod arrays start out null.
 */
namespace GalreTia {
    /// <summary>
    /// Current timber record. Every kMod array is created with three entries at construction, and
    /// Assign, Equals, both readers and AddTo all walk indices 0 to 2, so the arrays must keep that
    /// length.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("GalreTia.MaterialIO")]
    public class TGalreTiaTimberParameters {
        public ETimberNorm Norm;
        public ETimberAnnex NAD;
        public int Timber_class;
        /// <summary>
        /// AddTo passes this strength and the next five to the material as stored, with no scaling;
        /// TOldGalreTiaTimberParameters.AddTo multiplies its matching fields by 1000000 first.
        /// </summary>
        public double Timber_fy_tension;
        public double Timber_fy_compression;
        public double Timber_fy90_tension;
        public double Timber_fy90_compression;
        public double Timber_fy_moment;
        public double Timber_fy_shear;
        /// <summary>
        /// Index 0, 1 and 2 are read from XML keys with no suffix, with suffix 2 and with suffix 3;
        /// the four kMod arrays below use the same layout.
        /// </summary>
        public double[] Timber_kMod_Permanent = new double[3];
        public double[] Timber_kMod_LongTerm = new double[3];
        public double[] Timber_kMod_MediumTerm = new double[3];
        public double[] Timber_kMod_ShortTerm = new double[3];
        public double[] Timber_kMod_Instantaneous = new double[3];
        public double Timber_GammaM;
        /// <summary>
        /// Copies every field of item into this object. The kMod values are copied element by
        /// element into this object's own arrays, so the two objects never share an array
        /// afterwards and later edits to one leave the other alone. A null item throws
        /// NullReferenceException at the first field read.
        /// </summary>
        public virtual void Assign(TGalreTiaTimberParameters item) {
            Norm = item.Norm;
            NAD = item.NAD;
            Timber_class = item.Timber_class;
            Timber_fy_tension = item.Timber_fy_tension;
            Timber_fy_compression = item.Timber_fy_compression;
            Timber_fy90_tension = item.Timber_fy90_tension;
            Timber_fy90_compression = item.Timber_fy90_compression;
            Timber_fy_moment = item.Timber_fy_moment;
            Timber_fy_shear = item.Timber_fy_shear;
            int i = 0;
            do {
                Timber_kMod_Permanent[i] = item.Timber_kMod_Permanent[i];
                Timber_kMod_LongTerm[i] = item.Timber_kMod_LongTerm[i];
                Timber_kMod_MediumTerm[i] = item.Timber_kMod_MediumTerm[i];
                Timber_kMod_ShortTerm[i] = item.Timber_kMod_ShortTerm[i];
                Timber_kMod_Instantaneous[i] = item.Timber_kMod_Instantaneous[i];
                i++;
            } while (i != 3);
            Timber_GammaM = item.Timber_GammaM;
        }
        /// <summary>
        /// This overload takes a TGalreTiaTimberParameters, so it sits beside object.Equals and
        /// does not replace it. Hashing and collections do not use it.
        /// </summary>
        public virtual bool Equals(TGalreTiaTimberParameters item) {
            // Type names are compared by simple Name with ordinal comparison, so a subclass never
            // matches its base, while two types with the same name in different namespaces pass
            // this step. A null item throws here at item.GetType().
            bool result = string.CompareOrdinal(GetType().Name, item.GetType().Name) == 0;
            // Each later check is chained with &&, so once any field differs the remaining
            // CompareReal calls are skipped and false is returned.
            result = result && Norm == item.Norm;
            result = result && NAD == item.NAD;
            result = result && Timber_class == item.Timber_class;
            // Every real field, including all fifteen kMod entries and GammaM, goes through
            // CompareReal with 0.01 as its third argument, while Norm, NAD and Timber_class must
            // match exactly.
            result = result && Galretia.Units.GeneralTools.CompareReal(Timber_fy_tension, item.Timber_fy_tension, 0.01);
            result = result && Galretia.Units.GeneralTools.CompareReal(Timber_fy_compression, item.Timber_fy_compression, 0.01);
            result = result && Galretia.Units.GeneralTools.CompareReal(Timber_fy90_tension, item.Timber_fy90_tension, 0.01);
            result = result && Galretia.Units.GeneralTools.CompareReal(Timber_fy90_compression, item.Timber_fy90_compression, 0.01);
            result = result && Galretia.Units.GeneralTools.CompareReal(Timber_fy_moment, item.Timber_fy_moment, 0.01);
            result = result && Galretia.Units.GeneralTools.CompareReal(Timber_fy_shear, item.Timber_fy_shear, 0.01);
            int i = 0;
            do {
                result = result && Galretia.Units.GeneralTools.CompareReal(Timber_kMod_Permanent[i], item.Timber_kMod_Permanent[i], 0.01);
                result = result && Galretia.Units.GeneralTools.CompareReal(Timber_kMod_LongTerm[i], item.Timber_kMod_LongTerm[i], 0.01);
                result = result && Galretia.Units.GeneralTools.CompareReal(Timber_kMod_MediumTerm[i], item.Timber_kMod_MediumTerm[i], 0.01);
                result = result && Galretia.Units.GeneralTools.CompareReal(Timber_kMod_ShortTerm[i], item.Timber_kMod_ShortTerm[i], 0.01);
                result = result && Galretia.Units.GeneralTools.CompareReal(Timber_kMod_Instantaneous[i], item.Timber_kMod_Instantaneous[i], 0.01);
                i++;
            } while (i != 3);
            result = result && Galretia.Units.GeneralTools.CompareReal(Timber_GammaM, item.Timber_GammaM, 0.01);
            return result;
        }
        /// <summary>
        /// Fills every field from values under ParentObject, keyed by fixed names. Each call passes
        /// a key, a third argument that differs per field (such as 24 for class or 1.3 for GammaM),
        /// and -1. The overload below uses the same keys and arguments, so a key change must be
        /// made in both.
        /// </summary>
        public virtual void ReadFromXMLFile(TXmlNode ParentObject) {
            // The integer is narrowed to byte before the enum cast; in the default unchecked
            // context a stored 256 becomes 0 and -1 becomes 255.
            Norm = (ETimberNorm)(byte)Galretia.Units.GeneralTools.ReadIntegerInXML(ParentObject, "Norm", 1, -1);
            NAD = (ETimberAnnex)(byte)Galretia.Units.GeneralTools.ReadIntegerInXML(ParentObject, "NAD", 0, -1);
            Timber_class = Galretia.Units.GeneralTools.ReadIntegerInXML(ParentObject, "class", 24, -1);
            Timber_fy_tension = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "fy_tension", 14d, -1);
            Timber_fy_compression = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "fy_compression", 21d, -1);
            Timber_fy90_tension = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "fy90_tension", 0.5, -1);
            Timber_fy90_compression = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "fy90_compression", 2.5, -1);
            Timber_fy_moment = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "fy_moment", 24d, -1);
            Timber_fy_shear = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "fy_shear", 2.5, -1);
            // Index 0 of each kMod array uses the bare key; its third arguments run 0.6, 0.7, 0.8,
            // 0.9 and 1.1 from Permanent to Instantaneous.
            Timber_kMod_Permanent[0] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_Permanent", 0.6, -1);
            Timber_kMod_LongTerm[0] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_LongTerm", 0.7, -1);
            Timber_kMod_MediumTerm[0] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_MediumTerm", 0.8, -1);
            Timber_kMod_ShortTerm[0] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_ShortTerm", 0.9, -1);
            Timber_kMod_Instantaneous[0] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_Instantaneous", 1.1, -1);
            // Index 1 uses the same keys with suffix 2 and the same third arguments as index 0.
            Timber_kMod_Permanent[1] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_Permanent2", 0.6, -1);
            Timber_kMod_LongTerm[1] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_LongTerm2", 0.7, -1);
            Timber_kMod_MediumTerm[1] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_MediumTerm2", 0.8, -1);
            Timber_kMod_ShortTerm[1] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_ShortTerm2", 0.9, -1);
            Timber_kMod_Instantaneous[1] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_Instantaneous2", 1.1, -1);
            // Index 2 uses suffix 3 and its own third arguments: 0.5, 0.55, 0.65, 0.7 and 0.9.
            Timber_kMod_Permanent[2] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_Permanent3", 0.5, -1);
            Timber_kMod_LongTerm[2] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_LongTerm3", 0.55, -1);
            Timber_kMod_MediumTerm[2] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_MediumTerm3", 0.65, -1);
            Timber_kMod_ShortTerm[2] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_ShortTerm3", 0.7, -1);
            Timber_kMod_Instantaneous[2] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "kMod_Instantaneous3", 0.9, -1);
            Timber_GammaM = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "GammaM", 1.3, -1);
        }

        /// <summary>
        /// Same field mapping as the TXmlNode overload above, for a Borland.Vcl.IXMLNode parent,
        /// going through the ...InXMLFile helpers instead.
        /// </summary>
        public virtual void ReadFromXMLFile(Borland.Vcl.IXMLNode ParentObject) {
            Norm = (ETimberNorm)(byte)Galretia.Units.GeneralTools.ReadIntegerInXMLFile(ParentObject, "Norm", 1, -1);
            NAD = (ETimberAnnex)(byte)Galretia.Units.GeneralTools.ReadIntegerInXMLFile(ParentObject, "NAD", 0, -1);
            Timber_class = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(ParentObject, "class", 24, -1);
            Timber_fy_tension = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "fy_tension", 14d, -1);
            Timber_fy_compression = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "fy_compression", 21d, -1);
            Timber_fy90_tension = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "fy90_tension", 0.5, -1);
            Timber_fy90_compression = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "fy90_compression", 2.5, -1);
            Timber_fy_moment = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "fy_moment", 24d, -1);
            Timber_fy_shear = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "fy_shear", 2.5, -1);
            Timber_kMod_Permanent[0] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_Permanent", 0.6, -1);
            Timber_kMod_LongTerm[0] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_LongTerm", 0.7, -1);
            Timber_kMod_MediumTerm[0] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_MediumTerm", 0.8, -1);
            Timber_kMod_ShortTerm[0] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_ShortTerm", 0.9, -1);
            Timber_kMod_Instantaneous[0] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_Instantaneous", 1.1, -1);
            Timber_kMod_Permanent[1] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_Permanent2", 0.6, -1);
            Timber_kMod_LongTerm[1] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_LongTerm2", 0.7, -1);
            Timber_kMod_MediumTerm[1] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_MediumTerm2", 0.8, -1);
            Timber_kMod_ShortTerm[1] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_ShortTerm2", 0.9, -1);
            Timber_kMod_Instantaneous[1] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_Instantaneous2", 1.1, -1);
            Timber_kMod_Permanent[2] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_Permanent3", 0.5, -1);
            Timber_kMod_LongTerm[2] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_LongTerm3", 0.55, -1);
            Timber_kMod_MediumTerm[2] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_MediumTerm3", 0.65, -1);
            Timber_kMod_ShortTerm[2] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_ShortTerm3", 0.7, -1);
            Timber_kMod_Instantaneous[2] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "kMod_Instantaneous3", 0.9, -1);
            Timber_GammaM = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "GammaM", 1.3, -1);
        }

        /// <summary>
        /// Pushes this record into material for the given standard through its setters. Norm and
        /// NAD are not passed. The kMod setters take the array index as their second argument, so
        /// entry i of each array lands at position i for that standard.
        /// </summary>
        public void AddTo(GalreTia.UBSM.General.Standards standard, ref Galretia.TMaterial material) {
            material.SetTimber_class(standard, Timber_class);
            material.SetTimber_fy_tension(standard, Timber_fy_tension);
            material.SetTimber_fy_compression(standard, Timber_fy_compression);
            material.SetTimber_fy90_tension(standard, Timber_fy90_tension);
            material.SetTimber_fy90_compression(standard, Timber_fy90_compression);
            material.SetTimber_fy_moment(standard, Timber_fy_moment);
            material.SetTimber_fy_shear(standard, Timber_fy_shear);
            // GammaM is set before the kMod loop; the old timber struct's AddTo keeps the same
            // order.
            material.SetTimber_GammaM(standard, Timber_GammaM);
            int i = 0;
            do {
                material.SetTimber_kMod_Permanent(standard, i, Timber_kMod_Permanent[i]);
                material.SetTimber_kMod_LongTerm(standard, i, Timber_kMod_LongTerm[i]);
                material.SetTimber_kMod_MediumTerm(standard, i, Timber_kMod_MediumTerm[i]);
                material.SetTimber_kMod_ShortTerm(standard, i, Timber_kMod_ShortTerm[i]);
                material.SetTimber_kMod_Instantaneous(standard, i, Timber_kMod_Instantaneous[i]);
                i++;
            } while (i != 3);
        }
    }
    /// <summary>
    /// Older steel record with paired strength values per field range and eight separate gamma
    /// values. Its only method, AddTo, turns the paired fields into two strength functions.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    [Borland.Delphi.TUnitNameAttribute("GalreTia.MaterialIO")]
    public struct TOldGalreTiaSteelParameters {
        /// <summary>
        /// Each fy/fu pair supplies the Y values for one X bound in AddTo. The values are stored
        /// unscaled and multiplied by 1000000 there.
        /// </summary>
        public double Steel_fy_16;
        public double Steel_fu_16;
        public double Steel_fy_16_40;
        public double Steel_fu_16_40;
        public double Steel_fy_40_63;
        public double Steel_fu_40_63;
        public double Steel_fy_63_80;
        public double Steel_fu_63_80;
        public double Steel_fy_80_100;
        public double Steel_fu_80_100;
        public double Steel_fy_100_150;
        public double Steel_fu_100_150;
        /// <summary>
        /// Eight gamma values numbered 0 to 7; AddTo passes each one with its digit as the index.
        /// </summary>
        public double Steel_GammaM0;
        public double Steel_GammaM1;
        public double Steel_GammaM2;
        public double Steel_GammaM3;
        public double Steel_GammaM4;
        public double Steel_GammaM5;
        public double Steel_GammaM6;
        public double Steel_GammaM7;
        /// <summary>
        /// Applies the record in two passes: first the eight gammas by index, then one strength
        /// function each for parameter types 0 and 1. SetSteel_Gamma takes the index before the
        /// standard, whereas SetSteelStrengthFunction takes the standard last.
        /// </summary>
        public void AddTo(GalreTia.UBSM.General.Standards standard, ref Galretia.TMaterial material) {
            int point;
            GalreTia.UBSM.Math.Vector2 value;
            // Index 0 to 7 maps to Steel_GammaM0 to Steel_GammaM7. The switch has no default case,
            // and the loop stops at 8, so every case is reached exactly once.
            int index = 0;
            do {
                switch (index) {
                    case 0:
                        material.SetSteel_Gamma(index, standard, Steel_GammaM0);
                        break;
                    case 1:
                        material.SetSteel_Gamma(index, standard, Steel_GammaM1);
                        break;
                    case 2:
                        material.SetSteel_Gamma(index, standard, Steel_GammaM2);
                        break;
                    case 3:
                        material.SetSteel_Gamma(index, standard, Steel_GammaM3);
                        break;
                    case 4:
                        material.SetSteel_Gamma(index, standard, Steel_GammaM4);
                        break;
                    case 5:
                        material.SetSteel_Gamma(index, standard, Steel_GammaM5);
                        break;
                    case 6:
                        material.SetSteel_Gamma(index, standard, Steel_GammaM6);
                        break;
                    case 7:
                        material.SetSteel_Gamma(index, standard, Steel_GammaM7);
                        break;
                }
                index = index + 1;
            } while (index != 8);
            // Second pass: index 0 and 1 are cast to TSteelParameterType, and for each a fresh
            // list of seven points is built and handed to the material.
            index = 0;
            do {
                System.Collections.ArrayList points = new System.Collections.ArrayList();
                Galretia.TSteelParameterType parameterType = (Galretia.TSteelParameterType)index;
                point = 0;
                do {
                    // A new Vector2 is made for each point. X is always set; Y is set only when
                    // the type is sptFy or sptFu, and for any other type value Y is left as
                    // constructed.
                    value = new GalreTia.UBSM.Math.Vector2();
                    switch (point) {
                        // X values 0, 0.016, 0.04, 0.063, 0.08, 0.1 and 0.15 are the bounds in the
                        // field names divided by 1000. Points 0 and 1 both take the _16 value, so
                        // the function is flat from 0 to 0.016. Each later point takes the field
                        // whose name ends at its X bound, so X 0.063 uses _40_63.
                        case 0:
                            value.X = 0;
                            switch (parameterType) {
                                case Galretia.TSteelParameterType.sptFy:
                                    // Y is the stored value times 1000000. For example,
                                    // Steel_fy_16 = 300 gives Y = 300000000 at both X 0 and X
                                    // 0.016.
                                    value.Y = Steel_fy_16 * 1000000;
                                    break;
                                case Galretia.TSteelParameterType.sptFu:
                                    value.Y = Steel_fu_16 * 1000000;
                                    break;
                            }
                            break;
                        case 1:
                            value.X = 0.016;
                            switch (parameterType) {
                                case Galretia.TSteelParameterType.sptFy:
                                    value.Y = Steel_fy_16 * 1000000;
                                    break;
                                case Galretia.TSteelParameterType.sptFu:
                                    value.Y = Steel_fu_16 * 1000000;
                                    break;
                            }
                            break;
                        case 2:
                            value.X = 0.04;
                            switch (parameterType) {
                                case Galretia.TSteelParameterType.sptFy:
                                    value.Y = Steel_fy_16_40 * 1000000;
                                    break;
                                case Galretia.TSteelParameterType.sptFu:
                                    value.Y = Steel_fu_16_40 * 1000000;
                                    break;
                            }
                            break;
                        case 3:
                            value.X = 0.063;
                            switch (parameterType) {
                                case Galretia.TSteelParameterType.sptFy:
                                    value.Y = Steel_fy_40_63 * 1000000;
                                    break;
                                case Galretia.TSteelParameterType.sptFu:
                                    value.Y = Steel_fu_40_63 * 1000000;
                                    break;
                            }
                            break;
                        case 4:
                            value.X = 0.08;
                            switch (parameterType) {
                                case Galretia.TSteelParameterType.sptFy:
                                    value.Y = Steel_fy_63_80 * 1000000;
                                    break;
                                case Galretia.TSteelParameterType.sptFu:
                                    value.Y = Steel_fu_63_80 * 1000000;
                                    break;
                            }
                            break;
                        case 5:
                            value.X = 0.1;
                            switch (parameterType) {
                                case Galretia.TSteelParameterType.sptFy:
                                    value.Y = Steel_fy_80_100 * 1000000;
                                    break;
                                case Galretia.TSteelParameterType.sptFu:
                                    value.Y = Steel_fu_80_100 * 1000000;
                                    break;
                            }
                            break;
                        case 6:
                            value.X = 0.15;
                            switch (parameterType) {
                                case Galretia.TSteelParameterType.sptFy:
                                    value.Y = Steel_fy_100_150 * 1000000;
                                    break;
                                case Galretia.TSteelParameterType.sptFu:
                                    value.Y = Steel_fu_100_150 * 1000000;
                                    break;
                            }
                            break;
                    }
                    // Points are added in rising X order, from 0 through 0.15, so the list reaches
                    // the material sorted by X.
                    points.Add(value);
                    point = point + 1;
                } while (point != 7);
                // One call per parameter type; with index 0 and then 1, the material receives two
                // functions of seven points each.
                material.SetSteelStrengthFunction(points, parameterType, standard);
                index = index + 1;
            } while (index != 2);
        }
    }

    /// <summary>
    /// Older timber record. Its kMod arrays are null until __Initialize__ runs. AddTo and
    /// ConvertToTimberParameters read entries 0 to 2, so each array needs at least three entries
    /// before either is called.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    [Borland.Delphi.TUnitNameAttribute("GalreTia.MaterialIO")]
    public struct TOldGalreTiaTimberParameters {
        public int Timber_class;
        public double Timber_fy_tension;
        public double Timber_fy_compression;
        public double Timber_fy90_tension;
        public double Timber_fy90_compression;
        public double Timber_fy_moment;
        public double Timber_fy_shear;
        /// <summary>
        /// These are reference fields inside a struct, so a copy of the struct shares these arrays
        /// with the original until CopyArrays runs on one of them.
        /// </summary>
        public double[] Timber_kMod_Permanent;
        public double[] Timber_kMod_LongTerm;
        public double[] Timber_kMod_MediumTerm;
        public double[] Timber_kMod_ShortTerm;
        public double[] Timber_kMod_Instantaneous;
        public double Timber_GammaM;

        /// <summary>
        /// Same setter sequence as TGalreTiaTimberParameters.AddTo, except that the six strengths
        /// are multiplied by 1000000 first; a stored Timber_fy_tension of 14 reaches the material
        /// as 14000000. Timber_class, GammaM and the kMod values pass unchanged.
        /// </summary>
        public void AddTo(GalreTia.UBSM.General.Standards standard, ref Galretia.TMaterial material) {
            material.SetTimber_class(standard, Timber_class);
            material.SetTimber_fy_tension(standard, Timber_fy_tension * 1000000);
            material.SetTimber_fy_compression(standard, Timber_fy_compression * 1000000);
            material.SetTimber_fy90_tension(standard, Timber_fy90_tension * 1000000);
            material.SetTimber_fy90_compression(standard, Timber_fy90_compression * 1000000);
            material.SetTimber_fy_moment(standard, Timber_fy_moment * 1000000);
            material.SetTimber_fy_shear(standard, Timber_fy_shear * 1000000);
            material.SetTimber_GammaM(standard, Timber_GammaM);
            int i = 0;
            do {
                material.SetTimber_kMod_Permanent(standard, i, Timber_kMod_Permanent[i]);
                material.SetTimber_kMod_LongTerm(standard, i, Timber_kMod_LongTerm[i]);
                material.SetTimber_kMod_MediumTerm(standard, i, Timber_kMod_MediumTerm[i]);
                material.SetTimber_kMod_ShortTerm(standard, i, Timber_kMod_ShortTerm[i]);
                material.SetTimber_kMod_Instantaneous(standard, i, Timber_kMod_Instantaneous[i]);
                i = i + 1;
            } while (i != 3);
        }

        /// <summary>
        /// Builds a current timber record from this one. Strengths and kMod values are copied as
        /// stored, without the 1000000 factor that AddTo applies. The result's Norm and NAD are not
        /// assigned and keep their default values. kMod values go into the result's own arrays, so
        /// the two records share none.
        /// </summary>
        public TGalreTiaTimberParameters ConvertToTimberParameters() {
            int i;
            TGalreTiaTimberParameters result = new TGalreTiaTimberParameters();
            result.Timber_class = Timber_class;
            result.Timber_fy_tension = Timber_fy_tension;
            result.Timber_fy_compression = Timber_fy_compression;
            result.Timber_fy90_tension = Timber_fy90_tension;
            result.Timber_fy90_compression = Timber_fy90_compression;
            result.Timber_fy_moment = Timber_fy_moment;
            result.Timber_fy_shear = Timber_fy_shear;
            i = 0;
            do {
                result.Timber_kMod_Permanent[i] = Timber_kMod_Permanent[i];
                result.Timber_kMod_LongTerm[i] = Timber_kMod_LongTerm[i];
                result.Timber_kMod_MediumTerm[i] = Timber_kMod_MediumTerm[i];
                result.Timber_kMod_ShortTerm[i] = Timber_kMod_ShortTerm[i];
                result.Timber_kMod_Instantaneous[i] = Timber_kMod_Instantaneous[i];
                i++;
            } while (i != 3);
            result.Timber_GammaM = Timber_GammaM;
            return result;
        }

        /// <summary>
        /// Gives each kMod array three zeroed entries, replacing any arrays already held. Call it
        /// on a new struct before filling or applying it.
        /// </summary>
        public void __Initialize__() {
            Timber_kMod_Permanent = new double[3];
            Timber_kMod_LongTerm = new double[3];
            Timber_kMod_MediumTerm = new double[3];
            Timber_kMod_ShortTerm = new double[3];
            Timber_kMod_Instantaneous = new double[3];
        }

        /// <summary>
        /// Replaces each kMod array with a copy holding the same values, so after a struct copy
        /// this instance no longer shares arrays with the other. Every array must be non-null, or
        /// Clone throws NullReferenceException.
        /// </summary>
        public void CopyArrays() {
            Timber_kMod_Permanent = (double[])Timber_kMod_Permanent.Clone();
            Timber_kMod_LongTerm = (double[])Timber_kMod_LongTerm.Clone();
            Timber_kMod_MediumTerm = (double[])Timber_kMod_MediumTerm.Clone();
            Timber_kMod_ShortTerm = (double[])Timber_kMod_ShortTerm.Clone();
            Timber_kMod_Instantaneous = (double[])Timber_kMod_Instantaneous.Clone();
        }
    }
}
