/*
 * Fills a TMaterial from a saved XML material description, using two parallel readers that follow
 * the same steps: one walks Borland.Vcl IXMLNode trees and the other walks TXmlNode trees. Each
 * reader first reads five shared physical values from the material node. Then, depending on the
 * material type and MaterialVersion, it reads either the per-standard parameter blocks of newer
 * files or the fixed-position blocks of older files, and hands each block to a parameter object
 * whose AddTo stores it under a standard. Every standard that is touched is collected in a list,
 * and standard 0 is filled from a default standard when the file gave none. Finally the shared
 * values, optional thermal properties and, for timber, default kdef are written to each collected
 * standard. Concrete buckling settings leave through the static FOnLegacyItemFound callback, and
 * any exception is shown in an error box instead of propagating.
 */
namespace GalreTia;

using Galretia;
using Borland.Delphi;
using System;
using System.Collections;

/// <summary>This class contains the methods for reading the base materials</summary>
[Borland.Delphi.TUnitName("GalreTia.MaterialIO")]
public partial class TMaterialIO : TLegacyReader {
   /// <summary>The default standard for concrete</summary>
   public const GalreTia.UBSM.General.Standards DEFCONCRETE = (GalreTia.UBSM.General.Standards)50u;
   /// <summary>The default standard for steel</summary>
   public const GalreTia.UBSM.General.Standards DEFSTEEL = (GalreTia.UBSM.General.Standards)63u;
   /// <summary>The default standard for timber</summary>
   public const GalreTia.UBSM.General.Standards DEFTIMBER = (GalreTia.UBSM.General.Standards)75u;
   /// <summary>Read the material parameter from xml document Objet and save them in material</summary>
   [TMethod(4u)]
   public static void ReadFromXMLDocument(hf Self, global::Borland.Vcl.IXMLNode Objet, ref global::Galretia.TMaterial material) {
      // These locals are shared by all three material branches. Valeur2 is the found flag that
      // every XML lookup writes through ref, so each test of it refers to the most recent lookup.
      // t6 is the only parameter holder prepared up front with __Initialize__, before the old
      // timber branch writes into its kMod arrays.
      GalreTia.UBSM.General.Standards Std = default;
      int i = default;
      ArrayList arrayList = default;
      int i2 = default;
      int num27 = default;
      global::Borland.Vcl.IXMLNode iXMLNode = default;
      bool Valeur2 = default;
      int Valeur3 = default;
      int Valeur4 = default;
      TGalreTiaSteelParameters t;
      TGalreTiaConcreteParameters t2;
      TGalreTiaTimberParameters t3;
      TOldGalreTiaSteelParameters t4;
      TOldGalreTiaConcreteParameters t5;
      TOldGalreTiaTimberParameters t6 = default;
      t6.__Initialize__();
      try {
         // These top-level values apply to every standard and each defaults to 0.0 when its
         // element is absent. They are only written into the material in the final loop, after all
         // per-standard blocks have gone through AddTo.
         double youngModulus = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "YoungModulus", 0.0, -1);
         double poissonRatio = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "PoissonRatio", 0.0, -1);
         double therDilatationCoeff = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "ThermDilatationCoeff", 0.0, -1);
         double density = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Density", 0.0, -1);
         double transversalYoungModulus_G = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "TransversalYoungModulus_G", 0.0,-1);
         // Collects every standard that receives data. Standard 0 is entered first, so the final
         // loop also writes the shared values into it, whether it came from the file or from the
         // fallback copy further down.
         arrayList = new ArrayList();
         arrayList.Add((object)(GalreTia.UBSM.General.Standards)0u);
         // Only steel (2), concrete (1) and timber (8) have parameter blocks. Any other material
         // type skips the switch, so the list holds just standard 0, which then receives only the
         // shared values.
         switch (material.MaterialType) {
            case (GalreTia.UBSM.Physical.MaterialType)2u: {
               // Valeur2 now tells whether AllSteelParameters exists. When it is missing, neither
               // branch below runs and no steel standard is collected.
               global::Borland.Vcl.IXMLNode objet = global::Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "AllSteelParameters", ref Valeur2);
               // Newer steel files (MaterialVersion above 0) hold one child per standard, each
               // naming its own norm and NAD, so the number of children is open.
               if (Valeur2 && material.MaterialVersion > 0) {
                  i2 = 0;
                  // num27 starts as the last child index and is then raised to the child count, so
                  // the loop stops when i equals the count. With 3 children it runs i = 0, 1, 2.
                  // With no children num27 is -1, the guard fails, and the do-while never runs on
                  // an empty list.
                  num27 = objet.GetChildNodes().GetCount() - 1;
                  i = i2;
                  if (num27 >= i) {
                     num27++;
                     do {
                        iXMLNode = global::Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(objet, i, ref Valeur2);
                        if (Valeur2) {
                           Valeur3 = global::Galretia.Units.GeneralTools.ReadIntegerInXMLFile(iXMLNode, "Norm", 0, -1);
                           // For steel, NAD defaults to -1 rather than 0, so an absent NAD can be
                           // told apart from NAD 0. It is clamped to 0 for the standard lookup but
                           // still decides which parameter class reads the node.
                           Valeur4 = global::Galretia.Units.GeneralTools.ReadIntegerInXMLFile(iXMLNode, "NAD", -1, -1);
                           Std = global::Galretia.Units.NormInformation.GetStandard(Valeur3, System.Math.Max(Valeur4, 0), (GalreTia.UBSM.Physical.MaterialType)2u);
                           // A node without NAD is read by TNormParameters, and one with any NAD,
                           // including 0, is read by TNADParameters. For example, Norm 3 with no
                           // NAD and Norm 3 with NAD 0 both resolve to GetStandard(3, 0, steel),
                           // but they go through different classes.
                           if (Valeur4 == -1) {
                              t = new TNormParameters();
                           }
                           else {
                              t = new TNADParameters();
                           }
                           // ReadFromXMLFile has to run before AddTo, because AddTo stores what
                           // was just read under Std in material.
                           t.ReadFromXMLFile(iXMLNode);
                           t.AddTo(Std, ref material);
                           arrayList.Add((object)Std);
                        }
                        i++;
                     } while (i != num27);
                  }
               }
               else if (Valeur2) {
                  // Older steel files store blocks by position: child i holds the values for norm
                  // i + 1, and exactly 12 positions are tried whatever the child count.
                  i = 0;
                  do {
                     // Positions past the last child are marked not found instead of being
                     // queried. A file with 5 children therefore fills norms 1 to 5, and the
                     // remaining 7 passes do nothing.
                     if (i < objet.GetChildNodes().GetCount()) {
                        iXMLNode = global::Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(objet, i, ref Valeur2);
                     }
                     else {
                        Valeur2 = false;
                     }
                     if (Valeur2) {
                        // Each strength has its own fallback when its element is missing, for
                        // example 235.0 for fy_16 and 360.0 for fu_16, down to 195.0 for
                        // fy_100_150.
                        t4.Steel_fy_16 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy_16", 235.0, -1);
                        t4.Steel_fu_16 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fu_16", 360.0, -1);
                        t4.Steel_fy_16_40 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy_16_40", 225.0, -1);
                        t4.Steel_fu_16_40 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fu_16_40", 360.0, -1);
                        t4.Steel_fy_40_63 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy_40_63", 215.0, -1);
                        t4.Steel_fu_40_63 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fu_40_63", 340.0, -1);
                        t4.Steel_fy_63_80 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy_63_80", 215.0, -1);
                        t4.Steel_fu_63_80 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fu_63_80", 340.0, -1);
                        t4.Steel_fy_80_100 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy_80_100", 215.0, -1);
                        t4.Steel_fu_80_100 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fu_80_100", 340.0, -1);
                        t4.Steel_fy_100_150 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy_100_150", 195.0, -1);
                        t4.Steel_fu_100_150 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fu_100_150", 340.0, -1);
                        // The partial factor defaults are not fixed. GetDefaultGamma is asked for
                        // factor k (0 to 7) at position i, so a missing GM1 on the third child
                        // falls back to GetDefaultGamma(sw, 1, 2).
                        t4.Steel_GammaM0 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "GM0", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 0, i), -1);
                        t4.Steel_GammaM1 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "GM1", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 1, i), -1);
                        t4.Steel_GammaM2 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "GM2", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 2, i), -1);
                        t4.Steel_GammaM3 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "GM3", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 3, i), -1);
                        t4.Steel_GammaM4 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "GM4", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 4, i), -1);
                        t4.Steel_GammaM5 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "GM5", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 5, i), -1);
                        t4.Steel_GammaM6 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "GM6", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 6, i), -1);
                        t4.Steel_GammaM7 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "GM7", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 7, i), -1);
                        // The standard comes from the position alone with NAD 0, so child index 0
                        // maps to GetStandard(1, 0, steel).
                        Std = global::Galretia.Units.NormInformation.GetStandard(i + 1, 0, (GalreTia.UBSM.Physical.MaterialType)2u);
                        t4.AddTo(Std, ref material);
                        arrayList.Add((object)Std);
                     }
                     i++;
                  } while (i != 12);
               }
               break;
            }
            case (GalreTia.UBSM.Physical.MaterialType)1u: {
               // Valeur2 is set by this lookup for both concrete branches below.
               global::Borland.Vcl.IXMLNode objet = global::Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "AllConcreteParameters", ref Valeur2);
               // Concrete switches to the per-standard layout only from MaterialVersion 2 onward,
               // one version later than steel.
               if (Valeur2 && material.MaterialVersion > 1) {
                  i2 = 0;
                  num27 = objet.GetChildNodes().GetCount() - 1;
                  i = i2;
                  if (num27 >= i) {
                     num27++;
                     do {
                        iXMLNode = global::Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(objet, i, ref Valeur2);
                        if (Valeur2) {
                           Valeur3 = global::Galretia.Units.GeneralTools.ReadIntegerInXMLFile(iXMLNode, "Norm", 0, -1);
                           // Both Norm and NAD default to 0 for concrete, so a node missing both
                           // resolves to GetStandard(0, 0, concrete).
                           Valeur4 = global::Galretia.Units.GeneralTools.ReadIntegerInXMLFile(iXMLNode, "NAD", 0, -1);
                           Std = global::Galretia.Units.NormInformation.GetStandard(Valeur3, Valeur4, (GalreTia.UBSM.Physical.MaterialType)1u);
                           // A fresh parameter object is created for each node, so nothing read
                           // from an earlier node is carried into this one.
                           t2 = new TGalreTiaConcreteParameters();
                           t2.ReadFromXMLFile(iXMLNode);
                           t2.AddTo(Std, ref material);
                           arrayList.Add((object)Std);
                           // Buckling settings are not stored in the material. They are read from
                           // the same node, defaulting to enabled with 20.0, and handed to the
                           // handler registered in FOnLegacyItemFound, tagged with the material ID
                           // and the standard. With no handler they are read and then dropped.
                           bool valeur = global::Galretia.Units.GeneralTools.ReadBooleanInXMLFile(iXMLNode, "WithVerificationOfBucklingForAdditionalExcentricity", true, -1);
                           double valeur2 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "AdditionalExcentricityForBucklingVerification", 20.0, -1);
                           if (global::Galretia.TLegacyReader.FOnLegacyItemFound != null) {
                              global::Galretia.TLegacyReader.FOnLegacyItemFound(new  TVerifBucklingForAddEcc(material.ID, valeur, valeur2, Std));
                           }
                        }
                        i++;
                     } while (i != num27);
                  }
               }
               else if (Valeur2) {
                  // Older concrete files are read for exactly 14 positions, with child i belonging
                  // to norm i + 1. Unlike steel, the standard is computed before the bounds check,
                  // but it is only used when a child exists at that position.
                  i = 0;
                  do {
                     Std = global::Galretia.Units.NormInformation.GetStandard(i + 1, 0, (GalreTia.UBSM.Physical.MaterialType)1u);
                     if (i < objet.GetChildNodes().GetCount()) {
                        iXMLNode = global::Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(objet, i, ref Valeur2);
                     }
                     else {
                        Valeur2 = false;
                     }
                     if (Valeur2) {
                        t5 = new TOldGalreTiaConcreteParameters();
                        t5.ReadFromXMLFile(iXMLNode);
                        t5.AddTo(Std, ref material);
                        arrayList.Add((object)Std);
                        // The buckling settings are handed off in the same way as in the newer
                        // layout, once for each position that has a child.
                        bool valeur3 = global::Galretia.Units.GeneralTools.ReadBooleanInXMLFile(iXMLNode, "WithVerificationOfBucklingForAdditionalExcentricity", true, -1);
                        double valeur4 = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "AdditionalExcentricityForBucklingVerification", 20.0, -1);
                        if (global::Galretia.TLegacyReader.FOnLegacyItemFound != null) {
                           global::Galretia.TLegacyReader.FOnLegacyItemFound(new  TVerifBucklingForAddEcc(material.ID, valeur3, valeur4, Std));
                        }
                     }
                     i++;
                  } while (i != 14);
               }
               break;
            }
            case (GalreTia.UBSM.Physical.MaterialType)8u: {
               global::Borland.Vcl.IXMLNode objet = global::Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "AllTimberParameters", ref Valeur2);
               // Timber uses the per-standard layout only from MaterialVersion 4 onward.
               if (Valeur2 && material.MaterialVersion > 3) {
                  i2 = 0;
                  num27 = objet.GetChildNodes().GetCount() - 1;
                  i = i2;
                  if (num27 >= i) {
                     num27++;
                     do {
                        iXMLNode = global::Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(objet, i, ref Valeur2);
                        if (Valeur2) {
                           // For timber, Norm defaults to 1, not to 0 as it does for steel and
                           // concrete.
                           Valeur3 = global::Galretia.Units.GeneralTools.ReadIntegerInXMLFile(iXMLNode, "Norm", 1, -1);
                           Valeur4 = global::Galretia.Units.GeneralTools.ReadIntegerInXMLFile(iXMLNode, "NAD", 0, -1);
                           Std = global::Galretia.Units.NormInformation.GetStandard(Valeur3, Valeur4, (GalreTia.UBSM.Physical.MaterialType)8u);
                           t3 = new TGalreTiaTimberParameters();
                           t3.ReadFromXMLFile(iXMLNode);
                           t3.AddTo(Std, ref material);
                           arrayList.Add((object)Std);
                        }
                        i++;
                     } while (i != num27);
                  }
               }
               else if (Valeur2) {
                  // Older timber files are read for at most two positions. With 3 children, num27
                  // is Min(2, 3) - 1 = 1 before the increment, giving i = 0, 1. With no children
                  // it is -1 and the loop is skipped.
                  i2 = 0;
                  num27 = System.Math.Min(2, objet.GetChildNodes().GetCount()) - 1;
                  i = i2;
                  if (num27 >= i) {
                     num27++;
                     do {
                        // Here the standard is looked up with material.MaterialType, which is
                        // always timber inside this case, so it gives the same result as the
                        // constant 8 used elsewhere.
                        Std = global::Galretia.Units.NormInformation.GetStandard(i + 1, 0, material.MaterialType);
                        iXMLNode = global::Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(objet, i, ref Valeur2);
                        if (Valeur2) {
                           // t6 is reused for both positions, and each field shown is rewritten
                           // from the node or from its default before AddTo. For example, class
                           // falls back to 24 and GammaM to 1.3.
                           t6.Timber_class = global::Galretia.Units.GeneralTools.ReadIntegerInXMLFile(iXMLNode, "class", 24, -1);
                           t6.Timber_fy_tension = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy_tension", 14.0, -1);
                           t6.Timber_fy_compression = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy_compression", 21.0, -1);
                           t6.Timber_fy90_tension = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy90_tension", 0.5, -1);
                           t6.Timber_fy90_compression = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy90_compression", 2.5, -1);
                           t6.Timber_fy_moment = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy_moment", 24.0, -1);
                           t6.Timber_fy_shear = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "fy_shear", 2.5, -1);
                           // The three kMod groups fill indices 0, 1 and 2 of each array, from
                           // element names with no suffix, with suffix 2 and with suffix 3. The
                           // third group has lower defaults, such as 0.5 instead of 0.6 for
                           // permanent.
                           t6.Timber_kMod_Permanent[0] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_Permanent", 0.6, -1);
                           t6.Timber_kMod_LongTerm[0] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_LongTerm", 0.7, -1);
                           t6.Timber_kMod_MediumTerm[0] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_MediumTerm", 0.8, -1);
                           t6.Timber_kMod_ShortTerm[0] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_ShortTerm", 0.9, -1);
                           t6.Timber_kMod_Instantaneous[0] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_Instantaneous", 1.1, -1);
                           t6.Timber_kMod_Permanent[1] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_Permanent2", 0.6, -1);
                           t6.Timber_kMod_LongTerm[1] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_LongTerm2", 0.7, -1);
                           t6.Timber_kMod_MediumTerm[1] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_MediumTerm2", 0.8, -1);
                           t6.Timber_kMod_ShortTerm[1] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_ShortTerm2", 0.9, -1);
                           t6.Timber_kMod_Instantaneous[1] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_Instantaneous2", 1.1, -1);
                           t6.Timber_kMod_Permanent[2] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_Permanent3", 0.5, -1);
                           t6.Timber_kMod_LongTerm[2] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_LongTerm3", 0.55, -1);
                           t6.Timber_kMod_MediumTerm[2] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_MediumTerm3", 0.65, -1);
                           t6.Timber_kMod_ShortTerm[2] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_ShortTerm3", 0.7, -1);
                           t6.Timber_kMod_Instantaneous[2] = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "kMod_Instantaneous3", 0.9, -1);
                           t6.Timber_GammaM = global::Galretia.Units.GeneralTools.ReadDoubleInXMLFile(iXMLNode, "GammaM", 1.3, -1);
                           t6.AddTo(Std, ref material);
                           arrayList.Add((object)Std);
                        }
                        i++;
                     } while (i != num27);
                  }
               }
               break;
            }
         }
         // Only the presence of a ThermalProperties child decides whether thermal properties are
         // read. When it is present the reader is given the material node itself. When it is
         // absent, thermalProperties stays null and the later ?. calls skip it.
         var objet2 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ThermalProperties", ref Valeur2);
         TThermalProperties thermalProperties = Valeur2 ? new TThermalProperties() : null;
         thermalProperties?.ReadFromXMLDocument(Objet);
         // When the file gave no values for standard 0, they are copied from the first existing
         // standard in the order 50, 63, 75 (the DEFCONCRETE, DEFSTEEL and DEFTIMBER values),
         // otherwise from the first property group. If none of these exists, nothing is copied.
         if (!material.Exists((GalreTia.UBSM.General.Standards)0u)) {
            if (material.Exists((GalreTia.UBSM.General.Standards)50u)) {
               material.Copy((GalreTia.UBSM.General.Standards)50u, (GalreTia.UBSM.General.Standards)0u);
            }
            else if (material.Exists((GalreTia.UBSM.General.Standards)63u)) {
               material.Copy((GalreTia.UBSM.General.Standards)63u, (GalreTia.UBSM.General.Standards)0u);
            }
            else if (material.Exists((GalreTia.UBSM.General.Standards)75u)) {
               material.Copy((GalreTia.UBSM.General.Standards)75u, (GalreTia.UBSM.General.Standards)0u);
            }
            else if (material.MaterialItem.Properties.PropertyGroups.Count > 0) {
               material.Copy(material.MaterialItem.Properties.PropertyGroups[0].Standard, (GalreTia.UBSM.General.Standards)0u);
            }
         }
         if (arrayList.Count == 0) {
            arrayList.Add((object)(GalreTia.UBSM.General.Standards)0u);
         }
         // Writes the shared values to each collected standard, using the same
         // count-then-increment loop as above, after every parameter block has gone through AddTo.
         // A standard collected twice, for example when two nodes resolve to the same standard,
         // simply receives the same writes again.
         i2 = 0;
         num27 = arrayList.Count - 1;
         i = i2;
         if (num27 >= i) {
            num27++;
            do {
               Std = (GalreTia.UBSM.General.Standards)arrayList[i];
               // Assigning through the material indexer with a standard sets the Young's modulus
               // for that standard.
               material[Std] = youngModulus;
               material.set_PoissonRatio(Std, poissonRatio);
               material.set_ThermalDilatation(Std, therDilatationCoeff);
               material.set_Density(Std, density);
               material.set_TransversalYoungModulus(Std, transversalYoungModulus_G);
               // When thermal properties were read, they are added to each standard after its
               // shared values.
               thermalProperties?.AddTo(Std, ref material);
               // Timber standards also receive default kdef values through AddDefaultKdef, in both
               // the newer and the older layout.
               if (material.MaterialType == (GalreTia.UBSM.Physical.MaterialType)8u) {
                  global::GalreTia.Units.MaterialIO.AddDefaultKdef(material, Std);
               }
               i++;
            } while (i != num27);
         }
      }
      catch (Exception ex) {
         // Any failure during reading is reported through ErrorBox and swallowed. The caller gets
         // back material holding whatever was stored before the failure.
         Exception E = ex;
         global::GalreTia.Units.Dlg_ErrorBox.ErrorBox.Show(E, "");
      }
   }

   /// <summary>Read the material parameter from the Xml node Objet and save them in material</summary>
   [TMethod(4u)]
   public static void ReadFromXMLDoc(hf Self, TXmlNode Objet, ref global::Galretia.TMaterial material) {
      // Runs the same procedure as ReadFromXMLDocument but over TXmlNode, using ReadDoubleInXML,
      // ReadIntegerInXML, GetXMLChild and NodeCount in place of the IXMLNode helpers. The
      // branches, defaults, version thresholds and position counts are the same.
      GalreTia.UBSM.General.Standards Std = default;
      int i = default;
      TXmlNode child = default;
      int i2 = default;
      TXmlNode xMLChild;
      bool Valeur2 = default;
      int Valeur3 = default;
      int Valeur4 = default;
      TGalreTiaSteelParameters t;
      TGalreTiaConcreteParameters t2;
      TGalreTiaTimberParameters t3;
      TOldGalreTiaSteelParameters t4;
      TOldGalreTiaConcreteParameters t5;
      TOldGalreTiaTimberParameters t6 = default;
      t6.__Initialize__();
      try {
         // These shared values default to 0.0 when missing and are applied only in the closing
         // loop, once all standards are known.
         double youngModulus = global::Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "YoungModulus", 0.0, -1);
         double poissonRatio = global::Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "PoissonRatio", 0.0, -1);
         double therDilatationCoeff = global::Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "ThermDilatationCoeff", 0.0, -1);
         double density = global::Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Density", 0.0, -1);
         double transversalYoungModulus_G = global::Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "TransversalYoungModulus_G", 0.0, -1);
         // Standard 0 is listed first, so it always gets the shared values even when no parameter
         // block names it.
         ArrayList arrayList = new ArrayList();
         arrayList.Add((object)(GalreTia.UBSM.General.Standards)0u);
         switch (material.MaterialType) {
            case (GalreTia.UBSM.Physical.MaterialType)2u: {
               TXmlNode xMLChild2 = global::Galretia.Units.GeneralTools.GetXMLChild(Objet, "AllSteelParameters", ref Valeur2);
               // Steel files above MaterialVersion 0 carry self-describing nodes. Otherwise the
               // older positional layout is used, provided AllSteelParameters was found at all.
               if (Valeur2 && material.MaterialVersion > 0) {
                  i2 = 0;
                  // num is raised to NodeCount before the loop, so 4 children give i = 0 to 3. An
                  // empty list leaves num at -1 and the loop is skipped.
                  int num = xMLChild2.NodeCount - 1;
                  i = i2;
                  if (num >= i) {
                     num++;
                     do {
                        child = global::Galretia.Units.GeneralTools.GetXMLChildWithIndex(xMLChild2, i, ref Valeur2);
                        if (Valeur2) {
                           Valeur3 = global::Galretia.Units.GeneralTools.ReadIntegerInXML(child, "Norm", 0, -1);
                           // A missing NAD reads as -1. It is clamped to 0 for GetStandard but
                           // selects TNormParameters, while any present NAD selects
                           // TNADParameters.
                           Valeur4 = global::Galretia.Units.GeneralTools.ReadIntegerInXML(child, "NAD", -1, -1);
                           Std = global::Galretia.Units.NormInformation.GetStandard(Valeur3, System.Math.Max(Valeur4, 0), (GalreTia.UBSM.Physical.MaterialType)2u);
                           if (Valeur4 == -1) {
                              t = new TNormParameters();
                           }
                           else {
                              t = new TNADParameters();
                           }
                           t.ReadFromXMLFile(child);
                           t.AddTo(Std, ref material);
                           arrayList.Add((object)Std);
                        }
                        i++;
                     } while (i != num);
                  }
               }
               else if (Valeur2) {
                  // Exactly 12 positions are tried, with child i mapped to GetStandard(i + 1, 0,
                  // steel). Positions past NodeCount are treated as not found.
                  i = 0;
                  do {
                     if (i < xMLChild2.NodeCount) {
                        child = global::Galretia.Units.GeneralTools.GetXMLChildWithIndex(xMLChild2, i, ref Valeur2);
                     }
                     else {
                        Valeur2 = false;
                     }
                     if (Valeur2) {
                        t4.Steel_fy_16 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy_16", 235.0, -1);
                        t4.Steel_fu_16 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fu_16", 360.0, -1);
                        t4.Steel_fy_16_40 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy_16_40", 225.0, -1);
                        t4.Steel_fu_16_40 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fu_16_40", 360.0, -1);
                        t4.Steel_fy_40_63 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy_40_63", 215.0, -1);
                        t4.Steel_fu_40_63 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fu_40_63", 340.0, -1);
                        t4.Steel_fy_63_80 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy_63_80", 215.0, -1);
                        t4.Steel_fu_63_80 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fu_63_80", 340.0, -1);
                        t4.Steel_fy_80_100 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy_80_100", 215.0, -1);
                        t4.Steel_fu_80_100 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fu_80_100", 340.0, -1);
                        t4.Steel_fy_100_150 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy_100_150", 195.0, -1);
                        t4.Steel_fu_100_150 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fu_100_150", 340.0, -1);
                        // The fallback for each factor GMk comes from GetDefaultGamma(sw, k, i),
                        // so it depends on both the factor number and the position.
                        t4.Steel_GammaM0 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "GM0", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 0, i), -1);
                        t4.Steel_GammaM1 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "GM1", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 1, i), -1);
                        t4.Steel_GammaM2 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "GM2", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 2, i), -1);
                        t4.Steel_GammaM3 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "GM3", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 3, i), -1);
                        t4.Steel_GammaM4 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "GM4", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 4, i), -1);
                        t4.Steel_GammaM5 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "GM5", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 5, i), -1);
                        t4.Steel_GammaM6 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "GM6", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 6, i), -1);
                        t4.Steel_GammaM7 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "GM7", global::Galretia.TMaterial.GetDefaultGamma(global::Galretia.TMaterial.gm.sw, 7, i), -1);
                        Std = global::Galretia.Units.NormInformation.GetStandard(i + 1, 0, (GalreTia.UBSM.Physical.MaterialType)2u);
                        t4.AddTo(Std, ref material);
                        arrayList.Add((object)Std);
                     }
                     i++;
                  } while (i != 12);
               }
               break;
            }
            case (GalreTia.UBSM.Physical.MaterialType)1u: {
               TXmlNode xMLChild2 = global::Galretia.Units.GeneralTools.GetXMLChild(Objet, "AllConcreteParameters", ref Valeur2);
               // Concrete needs MaterialVersion above 1 for the per-standard layout. Otherwise it
               // falls back to up to 14 positional nodes.
               if (Valeur2 && material.MaterialVersion > 1) {
                  i2 = 0;
                  int num2 = xMLChild2.NodeCount - 1;
                  i = i2;
                  if (num2 >= i) {
                     num2++;
                     do {
                        child = global::Galretia.Units.GeneralTools.GetXMLChildWithIndex(xMLChild2, i, ref Valeur2);
                        if (Valeur2) {
                           Valeur3 = global::Galretia.Units.GeneralTools.ReadIntegerInXML(child, "Norm", 0, -1);
                           // A concrete node without Norm or NAD is read as norm 0, NAD 0.
                           Valeur4 = global::Galretia.Units.GeneralTools.ReadIntegerInXML(child, "NAD", 0, -1);
                           Std = global::Galretia.Units.NormInformation.GetStandard(Valeur3, Valeur4, (GalreTia.UBSM.Physical.MaterialType)1u);
                           t2 = new TGalreTiaConcreteParameters();
                           t2.ReadFromXMLFile(child);
                           t2.AddTo(Std, ref material);
                           arrayList.Add((object)Std);
                           // Buckling options default to enabled with 20.0 and only reach the
                           // program through FOnLegacyItemFound. If no handler is set, they are
                           // discarded.
                           bool valeur = global::Galretia.Units.GeneralTools.ReadBooleanInXML(child, "WithVerificationOfBucklingForAdditionalExcentricity", true, -1);
                           double valeur2 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "AdditionalExcentricityForBucklingVerification", 20.0, -1);
                           if (global::Galretia.TLegacyReader.FOnLegacyItemFound != null) {
                              global::Galretia.TLegacyReader.FOnLegacyItemFound(new  TVerifBucklingForAddEcc(material.ID, valeur, valeur2, Std));
                           }
                        }
                        i++;
                     } while (i != num2);
                  }
               }
               else if (Valeur2) {
                  // In the positional concrete layout, child i becomes norm i + 1 with NAD 0,
                  // tried for i = 0 to 13.
                  i = 0;
                  do {
                     Std = global::Galretia.Units.NormInformation.GetStandard(i + 1, 0, (GalreTia.UBSM.Physical.MaterialType)1u);
                     if (i < xMLChild2.NodeCount) {
                        child = global::Galretia.Units.GeneralTools.GetXMLChildWithIndex(xMLChild2, i, ref Valeur2);
                     }
                     else {
                        Valeur2 = false;
                     }
                     if (Valeur2) {
                        t5 = new TOldGalreTiaConcreteParameters();
                        t5.ReadFromXMLFile(child);
                        t5.AddTo(Std, ref material);
                        arrayList.Add((object)Std);
                        bool valeur3 = global::Galretia.Units.GeneralTools.ReadBooleanInXML(child, "WithVerificationOfBucklingForAdditionalExcentricity", true, -1);
                        double valeur4 = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "AdditionalExcentricityForBucklingVerification", 20.0, -1);
                        if (global::Galretia.TLegacyReader.FOnLegacyItemFound != null) {
                           global::Galretia.TLegacyReader.FOnLegacyItemFound(new  TVerifBucklingForAddEcc(material.ID, valeur3, valeur4, Std));
                        }
                     }
                     i++;
                  } while (i != 14);
               }
               break;
            }
            case (GalreTia.UBSM.Physical.MaterialType)8u: {
               TXmlNode xMLChild2 = global::Galretia.Units.GeneralTools.GetXMLChild(Objet, "AllTimberParameters", ref Valeur2);
               // Timber needs MaterialVersion above 3 for the per-standard layout, where Norm
               // defaults to 1.
               if (Valeur2 && material.MaterialVersion > 3) {
                  i2 = 0;
                  int num3 = xMLChild2.NodeCount - 1;
                  i = i2;
                  if (num3 >= i) {
                     num3++;
                     do {
                        child = global::Galretia.Units.GeneralTools.GetXMLChildWithIndex(xMLChild2, i, ref Valeur2);
                        if (Valeur2) {
                           Valeur3 = global::Galretia.Units.GeneralTools.ReadIntegerInXML(child, "Norm", 1, -1);
                           Valeur4 = global::Galretia.Units.GeneralTools.ReadIntegerInXML(child, "NAD", 0, -1);
                           Std = global::Galretia.Units.NormInformation.GetStandard(Valeur3, Valeur4, (GalreTia.UBSM.Physical.MaterialType)8u);
                           t3 = new TGalreTiaTimberParameters();
                           t3.ReadFromXMLFile(child);
                           t3.AddTo(Std, ref material);
                           arrayList.Add((object)Std);
                        }
                        i++;
                     } while (i != num3);
                  }
               }
               else if (Valeur2) {
                  // At most the first two children are read in the older timber layout. A third
                  // child would be ignored, and with one child only i = 0 runs.
                  i2 = 0;
                  int num4 = System.Math.Min(2, xMLChild2.NodeCount) - 1;
                  i = i2;
                  if (num4 >= i) {
                     num4++;
                     do {
                        // Position i maps to GetStandard(i + 1, 0, timber), so only norms 1 and 2
                        // can be filled here.
                        Std = global::Galretia.Units.NormInformation.GetStandard(i + 1, 0, material.MaterialType);
                        child = global::Galretia.Units.GeneralTools.GetXMLChildWithIndex(xMLChild2, i, ref Valeur2);
                        if (Valeur2) {
                           t6.Timber_class = global::Galretia.Units.GeneralTools.ReadIntegerInXML(child, "class", 24, -1);
                           t6.Timber_fy_tension = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy_tension", 14.0, -1);
                           t6.Timber_fy_compression = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy_compression", 21.0, -1);
                           t6.Timber_fy90_tension = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy90_tension", 0.5, -1);
                           t6.Timber_fy90_compression = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy90_compression", 2.5, -1);
                           t6.Timber_fy_moment = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy_moment", 24.0, -1);
                           t6.Timber_fy_shear = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "fy_shear", 2.5, -1);
                           t6.Timber_kMod_Permanent[0] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_Permanent", 0.6, -1);
                           t6.Timber_kMod_LongTerm[0] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_LongTerm", 0.7, -1);
                           t6.Timber_kMod_MediumTerm[0] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_MediumTerm", 0.8, -1);
                           t6.Timber_kMod_ShortTerm[0] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_ShortTerm", 0.9, -1);
                           t6.Timber_kMod_Instantaneous[0] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_Instantaneous", 1.1, -1);
                           t6.Timber_kMod_Permanent[1] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_Permanent2", 0.6, -1);
                           t6.Timber_kMod_LongTerm[1] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_LongTerm2", 0.7, -1);
                           t6.Timber_kMod_MediumTerm[1] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_MediumTerm2", 0.8, -1);
                           t6.Timber_kMod_ShortTerm[1] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_ShortTerm2", 0.9, -1);
                           t6.Timber_kMod_Instantaneous[1] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_Instantaneous2", 1.1, -1);
                           t6.Timber_kMod_Permanent[2] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_Permanent3", 0.5, -1);
                           t6.Timber_kMod_LongTerm[2] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_LongTerm3", 0.55, -1);
                           t6.Timber_kMod_MediumTerm[2] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_MediumTerm3", 0.65, -1);
                           t6.Timber_kMod_ShortTerm[2] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_ShortTerm3", 0.7, -1);
                           t6.Timber_kMod_Instantaneous[2] = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "kMod_Instantaneous3", 0.9, -1);
                           t6.Timber_GammaM = global::Galretia.Units.GeneralTools.ReadDoubleInXML(child, "GammaM", 1.3, -1);
                           t6.AddTo(Std, ref material);
                           arrayList.Add((object)Std);
                        }
                        i++;
                     } while (i != num4);
                  }
               }
               break;
            }
         }
         // Only the found flag of this lookup is used. The thermal reader then reads from the
         // material node Objet.
         xMLChild = global::Galretia.Units.GeneralTools.GetXMLChild(Objet, "ThermalProperties", ref Valeur2);
         TThermalProperties thermalProperties = Valeur2 ? new TThermalProperties() : null;
         thermalProperties?.ReadFromXMLDoc(Objet);
         // The fallback for standard 0 tries 50, then 63, then 75, then the first property group's
         // standard, and copies the first one found.
         if (!material.Exists((GalreTia.UBSM.General.Standards)0u)) {
            if (material.Exists((GalreTia.UBSM.General.Standards)50u)) {
               material.Copy((GalreTia.UBSM.General.Standards)50u, (GalreTia.UBSM.General.Standards)0u);
            }
            else if (material.Exists((GalreTia.UBSM.General.Standards)63u)) {
               material.Copy((GalreTia.UBSM.General.Standards)63u, (GalreTia.UBSM.General.Standards)0u);
            }
            else if (material.Exists((GalreTia.UBSM.General.Standards)75u)) {
               material.Copy((GalreTia.UBSM.General.Standards)75u, (GalreTia.UBSM.General.Standards)0u);
            }
            else if (material.MaterialItem.Properties.PropertyGroups.Count > 0) {
               material.Copy(material.MaterialItem.Properties.PropertyGroups[0].Standard, (GalreTia.UBSM.General.Standards)0u);
            }
         }
         // Every collected standard, including standard 0, gets the five shared values, then the
         // thermal properties when present, then default kdef for timber.
         i2 = 0;
         int num5 = arrayList.Count - 1;
         i = i2;
         if (num5 >= i) {
            num5++;
            do {
               Std = (GalreTia.UBSM.General.Standards)arrayList[i];
               material[Std] = youngModulus;
               material.set_PoissonRatio(Std, poissonRatio);
               material.set_ThermalDilatation(Std, therDilatationCoeff);
               material.set_Density(Std, density);
               material.set_TransversalYoungModulus(Std, transversalYoungModulus_G);
               thermalProperties?.AddTo(Std, ref material);
               if (material.MaterialType == (GalreTia.UBSM.Physical.MaterialType)8u) {
                  global::GalreTia.Units.MaterialIO.AddDefaultKdef(material, Std);
               }
               i++;
            } while (i != num5);
         }
      }
      catch (Exception ex) {
         // Errors are shown to the user and not rethrown, so material may be only partly filled
         // when this returns.
         Exception E = ex;
         global::GalreTia.Units.Dlg_ErrorBox.ErrorBox.Show(E, "");
      }
   }
}
