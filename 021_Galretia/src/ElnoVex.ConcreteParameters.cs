/*
 * Holds one set of concrete and reinforcement design settings, with a base class for the original
 * fields and a subclass that adds the integers Norm and NAD. Each class fills its fields from one
 * of two XML node kinds by fixed key names, and copies them from another instance through Assign.
 * Equals compares two instances field by field. AddTo writes the base fields into a TMaterial for
 * one standard. The subclass extends each operation by calling the base version first and then
 * handling its own two fields, so the base fields are always set before Norm and NAD.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
namespace GalreTia
{
/// <summary>
/// Subclass that adds the Norm and NAD integers. Its Assign, Equals and ReadFromXMLFile run the
/// base step first and then handle these two fields.
/// </summary>
public class TGalreTiaConcreteParameters : TOldGalreTiaConcreteParameters
{
  /// <summary>
  /// Runs once per type, before the first use of this class.
  /// </summary>
  static TGalreTiaConcreteParameters()
  {
    // RunClassConstructor makes the MaterialIO type initializer run now if it has not run yet, so
    // its static setup is done before any parameters are read or copied.
    RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
  }
  
  /// <summary>
  /// Read from the "Norm" key by both ReadFromXMLFile overloads. It is copied by Assign and
  /// compared exactly by Equals.
  /// </summary>
  public int Norm;
  public int NAD;
  /// <summary>
  /// The parameter is the subclass type, so this is a new overload beside the base Assign, not an
  /// override. A call whose argument is typed as the base class picks the base version, which
  /// copies only the base fields and leaves Norm and NAD as they were. item must not be null,
  /// because its fields are read directly.
  /// </summary>
  public virtual void Assign(GalreTia.TGalreTiaConcreteParameters item)
  {
    // Copies every base field first, so this object matches item in all fields once Norm and NAD
    // are set below.
    base.Assign(item);
    Norm = item.Norm;
    NAD = item.NAD;
  }
  
  /// <summary>
  /// This is an overload taking the subclass type, like Assign. An argument typed as the base class
  /// reaches the base Equals instead, which skips the class-name test and Norm and NAD.
  /// </summary>
  public virtual bool Equals(GalreTia.TGalreTiaConcreteParameters item)
  {
    bool _r_this;
    // The result starts from the base comparison. Each later test ANDs onto it, so once it is
    // false it stays false and the later comparisons are short-circuited.
    _r_this = base.Equals(item);
    // Requires both objects to have the same runtime class name, compared ordinally. An instance
    // of a further subclass therefore never equals a plain instance of this class, even when every
    // field matches.
    if (_r_this && 0 == System.String.CompareOrdinal(GalreTia.TOldGalreTiaConcreteParameters.ClassName(ClassType()),GalreTia.TOldGalreTiaConcreteParameters.ClassName(item.ClassType()))) _r_this = true;
    else _r_this = false;
    // Example: the base fields and class names match, but Norm is 1 here and 2 in item. The result
    // turns false at this test, and the NAD test below then fails through the && without comparing
    // NAD.
    if (_r_this && Norm == item.Norm) _r_this = true;
    else _r_this = false;
    if (_r_this && NAD == item.NAD) _r_this = true;
    else _r_this = false;
    return _r_this;
  }
  
  /// <summary>
  /// This has the same signature as the base virtual method but is declared virtual without
  /// override. A call through a base-class reference therefore runs only the base reader, and Norm
  /// and NAD are not read.
  /// </summary>
  public virtual void ReadFromXMLFile(TXmlNode ParentObject)
  {
    // The base reader fills every base field first. The two keys below are then read from the same
    // node.
    base.ReadFromXMLFile(ParentObject);
    // Both new fields use integer keys whose names match the field names, and both pass 0 and -1
    // as the extra arguments. The IXMLNode overload below passes the same values, so the two
    // overloads stay in step.
    Norm = Galretia.Units.GeneralTools.ReadIntegerInXML(ParentObject,"Norm",0,-1);
    NAD = Galretia.Units.GeneralTools.ReadIntegerInXML(ParentObject,"NAD",0,-1);
  }
  
  /// <summary>
  /// Same steps as the TXmlNode overload, but for the Borland.Vcl IXMLNode type. It uses the
  /// matching ...InXMLFile helpers in place of the ...InXML ones.
  /// </summary>
  public virtual void ReadFromXMLFile(Borland.Vcl.IXMLNode ParentObject)
  {
    base.ReadFromXMLFile(ParentObject);
    Norm = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(ParentObject,"Norm",0,-1);
    NAD = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(ParentObject,"NAD",0,-1);
  }
  
  /// <summary>
  /// This method is not virtual and hides the base AddTo, so a call through a
  /// TOldGalreTiaConcreteParameters reference runs the base version, which does not pass Norm or
  /// NAD. Its body otherwise matches the base one, so keep the two in step.
  /// </summary>
  public void AddTo(GalreTia.UBSM.General.Standards standard, ref Galretia.TMaterial material)
  {
    material.SetConcrete_fck(standard,Concrete_fck);
    material.SetConcrete_fct(standard,Concrete_fct);
    material.SetConcrete_Gammac(standard,Concrete_Gammac);
    material.set_LongReinforcement_fyk(standard,LongReinforcement_fyk);
    material.set_TransReinforcement_fywk(standard,TransReinforcement_fywk);
    material.set_Reinforcement_Gammas(standard,Reinforcement_Gammas);
    material.set_Concrete_CreepFactorForStressLimit(standard,Concrete_CreepFactorForStressLimit);
    material.set_Concrete_CreepFactorForDeformation(standard,Concrete_CreepFactorForDeformation);
    material.set_Reinforcement_MinimumRatio(standard,Reinforcement_MinimumRatio);
    material.set_Reinforcement_MaximumRatio(standard,Reinforcement_MaximumRatio);
    material.set_Reinforcement_LimitStressFor_SLS_RC(standard,Reinforcement_LimitStressFor_SLS_RC);
    material.set_Concrete_WithLimitationForCompressiveStressInRareCombination(standard,Concrete_WithLimitationForCompressiveStressInRareCombination);
    material.set_Concrete_LimitationForCompressiveStressInConCreteInRareCombination(standard,Concrete_LimitationForCompressiveStressInConCreteInRareCombination);
    material.set_Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep(standard,Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep);
    material.set_Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination(standard,Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination);
    material.set_Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination(standard,Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination);
    material.set_Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep(standard,Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep);
    material.set_Concrete_ShearResistanceTakenIntoAccount(standard,Concrete_ShearResistanceTakenIntoAccount);
    material.set_Concrete_Prejudicial(standard,Concrete_Prejudicial);
  }
  
  /// <summary>
  /// Sets no fields itself, so all fields keep the .NET defaults (0, 0.0, false) until Assign or
  /// ReadFromXMLFile fills them.
  /// </summary>
  public TGalreTiaConcreteParameters()
  {}
  
}

/// <summary>
/// Base class holding the concrete and reinforcement settings. Next to them are instance and static
/// helpers, and each of these hands its call on to TObjectHelper.
/// </summary>
public class TOldGalreTiaConcreteParameters : System.Object
{
  /// <summary>
  /// Forces the MaterialIO type initializer to run, as the subclass constructor does, so the base
  /// class gets the same setup when it is used alone.
  /// </summary>
  static TOldGalreTiaConcreteParameters()
  {
    RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
  }
  
  /// <summary>
  /// The doubles below are public fields with no checks on their range. Any value from Assign or
  /// from the XML reads is kept as given.
  /// </summary>
  public double Concrete_fck;
  public double Concrete_fct;
  public double Concrete_Gammac;
  public double LongReinforcement_fyk;
  public double TransReinforcement_fywk;
  public double Reinforcement_Gammas;
  public double Concrete_CreepFactorForStressLimit;
  public double Concrete_CreepFactorForDeformation;
  public double Reinforcement_MinimumRatio;
  public double Reinforcement_MaximumRatio;
  public double Reinforcement_LimitStressFor_SLS_RC;
  /// <summary>
  /// The flags and limits below come in pairs for the rare and the quasi-permanent combinations.
  /// Each pair has its own XML key, and Equals compares each flag exactly.
  /// </summary>
  public bool Concrete_WithLimitationForCompressiveStressInRareCombination;
  public double Concrete_LimitationForCompressiveStressInConCreteInRareCombination;
  public bool Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep;
  public bool Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination;
  public double Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination;
  public bool Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep;
  public double Concrete_ShearResistanceTakenIntoAccount;
  /// <summary>
  /// An integer read from the "Prejudicial" key, which differs from the field name. Equals compares
  /// it exactly.
  /// </summary>
  public int Concrete_Prejudicial;
  /// <summary>
  /// Copies all nineteen fields from item one by one. A field added to the class must also be added
  /// here, in Equals, in both readers and in AddTo.
  /// </summary>
  public virtual void Assign(GalreTia.TOldGalreTiaConcreteParameters item)
  {
    Concrete_fck = item.Concrete_fck;
    Concrete_fct = item.Concrete_fct;
    Concrete_Gammac = item.Concrete_Gammac;
    LongReinforcement_fyk = item.LongReinforcement_fyk;
    TransReinforcement_fywk = item.TransReinforcement_fywk;
    Reinforcement_Gammas = item.Reinforcement_Gammas;
    Concrete_CreepFactorForStressLimit = item.Concrete_CreepFactorForStressLimit;
    Concrete_CreepFactorForDeformation = item.Concrete_CreepFactorForDeformation;
    Reinforcement_MinimumRatio = item.Reinforcement_MinimumRatio;
    Reinforcement_MaximumRatio = item.Reinforcement_MaximumRatio;
    Reinforcement_LimitStressFor_SLS_RC = item.Reinforcement_LimitStressFor_SLS_RC;
    Concrete_WithLimitationForCompressiveStressInRareCombination = item.Concrete_WithLimitationForCompressiveStressInRareCombination;
    Concrete_LimitationForCompressiveStressInConCreteInRareCombination = item.Concrete_LimitationForCompressiveStressInConCreteInRareCombination;
    Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep = item.Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep;
    Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination = item.Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination;
    Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination = item.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination;
    Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep = item.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep;
    Concrete_ShearResistanceTakenIntoAccount = item.Concrete_ShearResistanceTakenIntoAccount;
    Concrete_Prejudicial = item.Concrete_Prejudicial;
  }
  
  /// <summary>
  /// Walks the fields in a fixed chain and returns true only if every test passes. The double
  /// fields go through CompareReal with 1e-6 as the third argument, and the bool and int fields use
  /// ==.
  /// </summary>
  public virtual bool Equals(GalreTia.TOldGalreTiaConcreteParameters item)
  {
    bool _r_this;
    // The chain starts at true so that the first test alone decides whether the result stays true.
    _r_this = true;
    // Example: if LongReinforcement_fyk differs, the result becomes false here. Every later
    // `_r_this && ...` then short-circuits, so no other field is compared and false is returned.
    if (_r_this && Galretia.Units.GeneralTools.CompareReal(LongReinforcement_fyk,item.LongReinforcement_fyk,1e-6)) _r_this = true;
    else _r_this = false;
    if (_r_this && Galretia.Units.GeneralTools.CompareReal(TransReinforcement_fywk,item.TransReinforcement_fywk,1e-6)) _r_this = true;
    else _r_this = false;
    if (_r_this && Galretia.Units.GeneralTools.CompareReal(Reinforcement_Gammas,item.Reinforcement_Gammas,1e-6)) _r_this = true;
    else _r_this = false;
    if (_r_this && Galretia.Units.GeneralTools.CompareReal(Concrete_CreepFactorForStressLimit,item.Concrete_CreepFactorForStressLimit,1e-6)) _r_this = true;
    else _r_this = false;
    if (_r_this && Galretia.Units.GeneralTools.CompareReal(Concrete_CreepFactorForDeformation,item.Concrete_CreepFactorForDeformation,1e-6)) _r_this = true;
    else _r_this = false;
    if (_r_this && Galretia.Units.GeneralTools.CompareReal(Reinforcement_MinimumRatio,item.Reinforcement_MinimumRatio,1e-6)) _r_this = true;
    else _r_this = false;
    if (_r_this && Galretia.Units.GeneralTools.CompareReal(Reinforcement_MaximumRatio,item.Reinforcement_MaximumRatio,1e-6)) _r_this = true;
    else _r_this = false;
    if (_r_this && Galretia.Units.GeneralTools.CompareReal(Reinforcement_LimitStressFor_SLS_RC,item.Reinforcement_LimitStressFor_SLS_RC,1e-6)) _r_this = true;
    else _r_this = false;
    // Bool flags are compared with ==, so true against false ends the chain at this point.
    if (_r_this && Concrete_WithLimitationForCompressiveStressInRareCombination == item.Concrete_WithLimitationForCompressiveStressInRareCombination) _r_this = true;
    else _r_this = false;
    if (_r_this && Galretia.Units.GeneralTools.CompareReal(Concrete_LimitationForCompressiveStressInConCreteInRareCombination,item.Concrete_LimitationForCompressiveStressInConCreteInRareCombination,1e-6)) _r_this = true;
    else _r_this = false;
    if (_r_this && Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep == item.Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep) _r_this = true;
    else _r_this = false;
    if (_r_this && Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination == item.Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination) _r_this = true;
    else _r_this = false;
    if (_r_this && Galretia.Units.GeneralTools.CompareReal(Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination,item.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination,1e-6)) _r_this = true;
    else _r_this = false;
    if (_r_this && Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep == item.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep) _r_this = true;
    else _r_this = false;
    if (_r_this && Concrete_ShearResistanceTakenIntoAccount == item.Concrete_ShearResistanceTakenIntoAccount) _r_this = true;
    else _r_this = false;
    if (_r_this && Concrete_Prejudicial == item.Concrete_Prejudicial) _r_this = true;
    else _r_this = false;
    return _r_this;
  }
  
  /// <summary>
  /// Fills each base field from a keyed value under ParentObject. Each call passes a field-specific
  /// constant, for example 500.0 for both steel strengths and 25.0 for fck, and -1 as the last
  /// argument.
  /// </summary>
  public virtual void ReadFromXMLFile(TXmlNode ParentObject)
  {
    // The keys are names in the stored XML. Renaming a field does not change its key, but changing
    // a key string breaks reading of existing files.
    LongReinforcement_fyk = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"LongReinforcement_fyk",500.0,-1);
    TransReinforcement_fywk = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"TransReinforcement_fywk",500.0,-1);
    // Here the key is the short "fck", not the field name. "fct" and "Gammac" below are shortened
    // the same way.
    Concrete_fck = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"fck",25.0,-1);
    Concrete_fct = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"fct",2.56,-1);
    Concrete_Gammac = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"Gammac",1.5,-1);
    Reinforcement_Gammas = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"Reinforcement_Gammas",1.15,-1);
    // Concrete_CreepFactorForStressLimit is read from the key "CreepFactor", while the deformation
    // factor has its own full key.
    Concrete_CreepFactorForStressLimit = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"CreepFactor",1.2854,-1);
    Concrete_CreepFactorForDeformation = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"CreepFactorForDeformation",2.0,-1);
    Reinforcement_MinimumRatio = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"Reinforcement_MinimumRatio",0.0015,-1);
    Reinforcement_MaximumRatio = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"Reinforcement_MaximumRatio",0.04,-1);
    Reinforcement_LimitStressFor_SLS_RC = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"Reinforcement_LimitStressFor_SLS_RC",0.8,-1);
    // Booleans use ReadBooleanInXML and pass true as the constant. The limits between them are
    // doubles, with 12.5 here and 11.25 for the quasi-permanent limit.
    Concrete_WithLimitationForCompressiveStressInRareCombination = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject,"WithLimitationForCompressiveStressInRareCombination",true,-1);
    Concrete_LimitationForCompressiveStressInConCreteInRareCombination = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"LimitationForCompressiveStressInConCreteInRareCombination",12.5,-1);
    Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject,"LimitationForCompressiveStressInRareCombinationAfterCreep",true,-1);
    Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject,"WithLimitationForCompressiveStressInQuasi_PermanentCombination",true,-1);
    Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"LimitationForCompressiveStressInQuasi_PermanentCombination",11.25,-1);
    Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject,"LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep",true,-1);
    Concrete_ShearResistanceTakenIntoAccount = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject,"ShearResistanceTakenIntoAccount",0.0,-1);
    // The only integer among the base fields, so it uses ReadIntegerInXML with 0.
    Concrete_Prejudicial = Galretia.Units.GeneralTools.ReadIntegerInXML(ParentObject,"Prejudicial",0,-1);
  }
  
  /// <summary>
  /// Same key names and constants as the TXmlNode overload, read through the ...InXMLFile helpers
  /// for IXMLNode. A change to a key or constant must be made in both overloads.
  /// </summary>
  public virtual void ReadFromXMLFile(Borland.Vcl.IXMLNode ParentObject)
  {
    // The order of reads matches the TXmlNode overload line for line, which makes the two easy to
    // compare.
    LongReinforcement_fyk = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"LongReinforcement_fyk",500.0,-1);
    TransReinforcement_fywk = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"TransReinforcement_fywk",500.0,-1);
    Concrete_fck = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"fck",25.0,-1);
    Concrete_fct = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"fct",2.56,-1);
    Concrete_Gammac = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"Gammac",1.5,-1);
    Reinforcement_Gammas = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"Reinforcement_Gammas",1.15,-1);
    Concrete_CreepFactorForStressLimit = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"CreepFactor",1.2854,-1);
    Concrete_CreepFactorForDeformation = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"CreepFactorForDeformation",2.0,-1);
    Reinforcement_MinimumRatio = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"Reinforcement_MinimumRatio",0.0015,-1);
    Reinforcement_MaximumRatio = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"Reinforcement_MaximumRatio",0.04,-1);
    Reinforcement_LimitStressFor_SLS_RC = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"Reinforcement_LimitStressFor_SLS_RC",0.8,-1);
    Concrete_WithLimitationForCompressiveStressInRareCombination = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject,"WithLimitationForCompressiveStressInRareCombination",true,-1);
    Concrete_LimitationForCompressiveStressInConCreteInRareCombination = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"LimitationForCompressiveStressInConCreteInRareCombination",12.5,-1);
    Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject,"LimitationForCompressiveStressInRareCombinationAfterCreep",true,-1);
    Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject,"WithLimitationForCompressiveStressInQuasi_PermanentCombination",true,-1);
    Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"LimitationForCompressiveStressInQuasi_PermanentCombination",11.25,-1);
    Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject,"LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep",true,-1);
    Concrete_ShearResistanceTakenIntoAccount = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject,"ShearResistanceTakenIntoAccount",0.0,-1);
    Concrete_Prejudicial = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(ParentObject,"Prejudicial",0,-1);
  }
  
  /// <summary>
  /// Hands each base field to the matching TMaterial setter together with standard, so the values
  /// are stored for that standard only. material is passed by ref, so the setters act on the
  /// caller's own variable. Norm and NAD are not part of this transfer.
  /// </summary>
  public void AddTo(GalreTia.UBSM.General.Standards standard, ref Galretia.TMaterial material)
  {
    material.SetConcrete_fck(standard,Concrete_fck);
    material.SetConcrete_fct(standard,Concrete_fct);
    material.SetConcrete_Gammac(standard,Concrete_Gammac);
    material.set_LongReinforcement_fyk(standard,LongReinforcement_fyk);
    material.set_TransReinforcement_fywk(standard,TransReinforcement_fywk);
    material.set_Reinforcement_Gammas(standard,Reinforcement_Gammas);
    material.set_Concrete_CreepFactorForStressLimit(standard,Concrete_CreepFactorForStressLimit);
    material.set_Concrete_CreepFactorForDeformation(standard,Concrete_CreepFactorForDeformation);
    material.set_Reinforcement_MinimumRatio(standard,Reinforcement_MinimumRatio);
    material.set_Reinforcement_MaximumRatio(standard,Reinforcement_MaximumRatio);
    material.set_Reinforcement_LimitStressFor_SLS_RC(standard,Reinforcement_LimitStressFor_SLS_RC);
    material.set_Concrete_WithLimitationForCompressiveStressInRareCombination(standard,Concrete_WithLimitationForCompressiveStressInRareCombination);
    material.set_Concrete_LimitationForCompressiveStressInConCreteInRareCombination(standard,Concrete_LimitationForCompressiveStressInConCreteInRareCombination);
    material.set_Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep(standard,Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep);
    material.set_Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination(standard,Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination);
    material.set_Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination(standard,Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination);
    material.set_Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep(standard,Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep);
    material.set_Concrete_ShearResistanceTakenIntoAccount(standard,Concrete_ShearResistanceTakenIntoAccount);
    material.set_Concrete_Prejudicial(standard,Concrete_Prejudicial);
  }
  
  /// <summary>
  /// Hands the release of this object to TObjectHelper.Free.
  /// </summary>
  public void Free()
  {
    TObjectHelper.Free(((GalreTia.TOldGalreTiaConcreteParameters)(this)));
  }
  /// <summary>
  /// Returns the runtime class value from TObjectHelper. The subclass Equals passes it to ClassName
  /// to compare the class names of two objects.
  /// </summary>
  [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
  public __na21253d601aa31a4612b438b ClassType()
  {
    __na21253d601aa31a4612b438b _r=null;
    _r = TObjectHelper.ClassType(((GalreTia.TOldGalreTiaConcreteParameters)(this)));
    return _r;
  }
  
  /// <summary>
  /// Self is cast to the class type before the call, so it must already be an instance of that
  /// type.
  /// </summary>
  [TMethod(TMethodImplementationFlags.OverloadOnly)]
  public static string ClassName(object Self)
  {
    string _r=null;
    _r = TObjectHelper.ClassName((__na21253d601aa31a4612b438b)(Self));
    return _r;
  }
  
  /// <summary>
  /// Hands the name check to TObjectHelper.ClassNameIs after the same cast of Self.
  /// </summary>
  [TMethod(TMethodImplementationFlags.OverloadOnly)]
  public static bool ClassNameIs(object Self, [In] string Name)
  {
    bool _r=false;
    _r = TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)(Self),Name);
    return _r;
  }
  /// <summary>
  /// Returns what TObjectHelper.ClassParent gives for Self after the cast.
  /// </summary>
  [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
  [TMethod(TMethodImplementationFlags.OverloadOnly)]
  public static __na21253d601aa31a4612b438b ClassParent(object Self)
  {
    __na21253d601aa31a4612b438b _r=null;
    _r = TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)(Self));
    return _r;
  }
  
  /// <summary>
  /// Returns the System.Type that TObjectHelper.ClassInfo gives for Self.
  /// </summary>
  [TMethod(TMethodImplementationFlags.OverloadOnly)]
  public static System.Type ClassInfo(object Self)
  {
    Type _r=null;
    _r = TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)(Self));
    return _r;
  }
  
  /// <summary>
  /// Hands the ancestry check of Self against AClass to TObjectHelper.InheritsFrom.
  /// </summary>
  [TMethod(TMethodImplementationFlags.OverloadOnly)]
  public static bool InheritsFrom(object Self, __na21253d601aa31a4612b438b AClass)
  {
    bool _r=false;
    _r = TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)(Self),AClass);
    return _r;
  }
  
  /// <summary>
  /// Looks up a member by AName through TObjectHelper and returns it as a MemberInfo.
  /// </summary>
  [TMethod(TMethodImplementationFlags.OverloadOnly)]
  public static System.Reflection.MemberInfo MethodAddress(object Self, [In] string AName)
  {
    System.Reflection.MemberInfo _r=null;
    _r = TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)(Self),AName);
    return _r;
  }
  
  /// <summary>
  /// The reverse of MethodAddress: it gets the name for the MemberInfo ACode through TObjectHelper.
  /// </summary>
  [TMethod(TMethodImplementationFlags.OverloadOnly)]
  public static string MethodName(object Self, System.Reflection.MemberInfo ACode)
  {
    string _r=null;
    _r = TObjectHelper.MethodName((__na21253d601aa31a4612b438b)(Self),ACode);
    return _r;
  }
  
  /// <summary>
  /// An instance helper, unlike the static ones above. It looks up a field of this object by AName
  /// through TObjectHelper.
  /// </summary>
  public System.Object FieldAddress([In] string AName)
  {
    System.Object _r=null;
    _r = TObjectHelper.FieldAddress(((GalreTia.TOldGalreTiaConcreteParameters)(this)),AName);
    return _r;
  }
  
  /// <summary>
  /// Message is passed by ref, so TObjectHelper.Dispatch can replace the caller's message object.
  /// </summary>
  public void Dispatch(ref object Message)
  {
    TObjectHelper.Dispatch(((GalreTia.TOldGalreTiaConcreteParameters)(this)),ref Message);
  }
}
}
