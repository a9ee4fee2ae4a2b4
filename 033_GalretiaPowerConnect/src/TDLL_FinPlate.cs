/*
 * Holds the dimensions, friction coefficient, bolt group and welds of a fin plate element, and
 * copies, compares and serializes them. The constructor tags the element with type code 12 and
 * creates the owned TDLL_BoltGroup and TDLL_Welds. Dispose frees them, and Assign, IsTheSame and
 * the XML methods delegate to them. Each of these operations runs the TDLL_Element base version
 * first, then handles the six scalar fields, then the two sub-objects. There are two parallel XML
 * paths, one over TXmlNode and one over IXMLNode, and both write and read the same element names.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia;
using GalreTia.PowerConnect;
using Galretia.Units;
using Galretia.PowerConnect.Units;
namespace Galretia.PowerConnect
{
  // Type definitions
  [Borland.Delphi.TUnitName("Galretia.PowerConnect.FinPlate")]
  public class TDLL_FinPlate : TDLL_Element
  {
    /// <summary>
    /// Six scalars compared in IsTheSame and serialized under their own names. When missing from
    /// XML they read back, in declaration order, as 0, 0, 100, 100, 10 and 0.2.
    /// </summary>
    internal double UpperDistance;
    internal double LowerDistance;
    internal double Width;
    internal double Height;
    internal double Thickness;
    internal double FrictionCoefficient;
    /// <summary>
    /// Owned sub-objects created in the constructor and freed in Dispose. Assign copies into them
    /// rather than replacing the references, so references handed out by Get_BoltGroup and
    /// Get_Welds still point at this plate's objects after an Assign.
    /// </summary>
    internal TDLL_BoltGroup BoltGroup;
    internal TDLL_Welds Welds;

    
    public TDLL_FinPlate() : base()
    {
      // Type code that Assign checks before copying fin plate fields from another element.
      Set_ElementType(12);
      BoltGroup = new TDLL_BoltGroup();
      Welds = new TDLL_Welds();
    }
    
    public override void Dispose()
    {
      // The Disposed_ flag makes a second call do nothing, so the sub-objects are not freed twice.
      // They are freed before base.Dispose runs.
      if (!Disposed_)
      {
        BoltGroup.Free();
        Welds.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }
    /// <summary> 
    /// Copies Element to Self ( = Self := Element). 
    /// </summary> 
    public override void Assign(TDLL_Element Element)
    {
      base.Assign(Element);
      // Only a source whose type code is 12 supplies fin plate fields. For any other source only
      // the base fields are copied, and this plate's own values stay as they were.
      if (Element.Get_ElementType() == 12)
      {
        TDLL_FinPlate aSource = Element as TDLL_FinPlate;
        UpperDistance = aSource.UpperDistance;
        LowerDistance = aSource.LowerDistance;
        Width = aSource.Width;
        Height = aSource.Height;
        Thickness = aSource.Thickness;
        FrictionCoefficient = aSource.FrictionCoefficient;
        // Copies into the existing bolt group and welds through their own Assign, keeping this
        // plate's instances.
        BoltGroup.Assign(aSource.Get_BoltGroup());
        Welds.Assign(aSource.Get_Welds());
      }
    }
    /// <summary> 
    /// Verifies whether this object equals Element in all aspects. 
    /// </summary> 
    public override bool IsTheSame(TDLL_Element Element)
    {
      // Fin plate fields are compared only when the base comparison already succeeded.
      bool Result = base.IsTheSame(Element);
      if (Result)
      {
        TDLL_FinPlate Element_ = Element as TDLL_FinPlate;
        // Each test ANDs with the previous Result, so the first mismatch keeps Result false
        // through all later checks. Reals go through GeneralTools.CompareReal with 0.001 as the
        // last argument.
        if (Result && GeneralTools.CompareReal(UpperDistance, Element_.Get_UpperDistance(), 0.001))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(LowerDistance, Element_.Get_LowerDistance(), 0.001))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(Width, Element_.Get_Width(), 0.001))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(Height, Element_.Get_Height(), 0.001))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(Thickness, Element_.Get_Thickness(), 0.001))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(FrictionCoefficient, Element_.Get_FrictionCoefficient(), 0.001))
          Result = true;
        else
          Result = false;
        // The bolt group and then the welds are compared by their own IsTheSame, after all the
        // scalars.
        if (Result && BoltGroup.IsTheSame(Element_.Get_BoltGroup()))
          Result = true;
        else
          Result = false;
        if (Result && Welds.IsTheSame(Element_.Get_Welds()))
          Result = true;
        else
          Result = false;
      }
      return Result;
    }
    /// <summary> 
    /// Write the DLL object to Objet DOMElement. 
    /// </summary> 
    public override void WriteToXMLDoc(TXmlNode Objet)
    {
      try
      {
        // Base fields are written into the same node first, then each scalar as a value named
        // after its field.
        base.WriteToXMLDoc(Objet);
        GeneralTools.WriteDoubleInXML(Objet, "UpperDistance", Get_UpperDistance(), -1);
        GeneralTools.WriteDoubleInXML(Objet, "LowerDistance", Get_LowerDistance(), -1);
        GeneralTools.WriteDoubleInXML(Objet, "Width", Get_Width(), -1);
        GeneralTools.WriteDoubleInXML(Objet, "Height", Get_Height(), -1);
        GeneralTools.WriteDoubleInXML(Objet, "Thickness", Get_Thickness(), -1);
        GeneralTools.WriteDoubleInXML(Objet, "FrictionCoefficient", Get_FrictionCoefficient(), -1);
        // Build XML structure
        TXmlNode XmlBoltGroup = GeneralTools.SetXMLChild(Objet, "BoltGroup", -1);
        // Each sub-object writes into its own child node, BoltGroup or Welds, created by
        // GeneralTools.SetXMLChild.
        BoltGroup.WriteToXMLDoc(XmlBoltGroup);
        TXmlNode XmlWelds = GeneralTools.SetXMLChild(Objet, "Welds", -1);
        Welds.WriteToXMLDoc(XmlWelds);
      }
      catch (Exception E0)
      {
        // A thrown object that is not an Exception arrives wrapped in RuntimeWrappedException, so
        // the wrapped object is taken out. It is held in a static field of
        // Borland.Delphi.Units.System while the message shows, then cleared. The error is not
        // rethrown, so the caller sees no failure beyond the message.
        object E = E0 is RuntimeWrappedException ? ((RuntimeWrappedException)E0).WrappedException : E0;
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
        Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
      }
    }
    /// <summary> 
    /// Read the DLL object from Objet document. 
    /// </summary> 
    public override void ReadFromXMLDoc(TXmlNode Objet, TUBSMConverter UBSMConverter)
    {
      try
      {
        // UBSMConverter is passed only to the base reader; the fin plate fields and sub-objects
        // are read without it.
        base.ReadFromXMLDoc(Objet, UBSMConverter);
        // Absent values fall back to defaults: 0 for both distances, 0.1 * 1000 = 100 for width
        // and height, 0.01 * 1000 = 10 for thickness, and 0.2 for friction.
        UpperDistance = GeneralTools.ReadDoubleInXML(Objet, "UpperDistance", 0.0, -1);
        LowerDistance = GeneralTools.ReadDoubleInXML(Objet, "LowerDistance", 0.0, -1);
        Width = GeneralTools.ReadDoubleInXML(Objet, "Width", 0.1 * 1000, -1);
        Height = GeneralTools.ReadDoubleInXML(Objet, "Height", 0.1 * 1000, -1);
        Thickness = GeneralTools.ReadDoubleInXML(Objet, "Thickness", 0.01 * 1000, -1);
        FrictionCoefficient = GeneralTools.ReadDoubleInXML(Objet, "FrictionCoefficient", 0.2, -1);
        // Read bolt group
        bool pFound = false;
        TXmlNode XmlBoltGroup = GeneralTools.GetXMLChild(Objet, "BoltGroup", ref pFound);
        // When the BoltGroup or Welds child is missing, that sub-object keeps whatever it held
        // before the read.
        if (pFound)
          BoltGroup.ReadFromXMLDoc(XmlBoltGroup);
        // Read Welds
        TXmlNode XmlWelds = GeneralTools.GetXMLChild(Objet, "Welds", ref pFound);
        if (pFound)
          Welds.ReadFromXMLDoc(XmlWelds);
      }
      catch (Exception E0)
      {
        // If a read throws partway, fields read before the failure keep their new values and the
        // rest keep their old ones; only a message is shown.
        object E = E0 is RuntimeWrappedException ? ((RuntimeWrappedException)E0).WrappedException : E0;
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
        Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
      }
    }
    /// <summary> 
    /// Write the DLL object to Objet DOMElement. 
    /// </summary> 
    public override void WriteToXMLDocument(IXMLNode Objet)
    {
      try
      {
        // Same layout as WriteToXMLDoc, but through IXMLNode with the InXMLFile helpers and
        // SetXMLChildObject.
        base.WriteToXMLDocument(Objet);
        GeneralTools.WriteDoubleInXMLFile(Objet, "UpperDistance", Get_UpperDistance(), -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "LowerDistance", Get_LowerDistance(), -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "Width", Get_Width(), -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "Height", Get_Height(), -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", Get_Thickness(), -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "FrictionCoefficient", Get_FrictionCoefficient(), -1);
        // Build XML structure
        IXMLNode XmlBoltGroup = GeneralTools.SetXMLChildObject(Objet, "BoltGroup", -1);
        BoltGroup.WriteToXMLDocument(XmlBoltGroup);
        IXMLNode XmlWelds = GeneralTools.SetXMLChildObject(Objet, "Welds", -1);
        Welds.WriteToXMLDocument(XmlWelds);
      }
      catch (Exception E0)
      {
        object E = E0 is RuntimeWrappedException ? ((RuntimeWrappedException)E0).WrappedException : E0;
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
        Dialogs.ShowMessage("Problem to write " + GetType().Name + " in XML document");
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
      }
    }
    /// <summary> 
    /// Read the DLL object from Objet document. 
    /// </summary> 
    public override void ReadFromXMLDocument(IXMLNode Objet, TUBSMConverter UBSMConverter)
    {
      try
      {
        base.ReadFromXMLDocument(Objet, UBSMConverter);
        // Defaults match ReadFromXMLDoc, so a value missing from either document form reads back
        // the same.
        UpperDistance = GeneralTools.ReadDoubleInXMLFile(Objet, "UpperDistance", 0.0, -1);
        LowerDistance = GeneralTools.ReadDoubleInXMLFile(Objet, "LowerDistance", 0.0, -1);
        Width = GeneralTools.ReadDoubleInXMLFile(Objet, "Width", 0.1 * 1000, -1);
        Height = GeneralTools.ReadDoubleInXMLFile(Objet, "Height", 0.1 * 1000, -1);
        Thickness = GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 0.01 * 1000, -1);
        FrictionCoefficient = GeneralTools.ReadDoubleInXMLFile(Objet, "FrictionCoefficient", 0.2, -1);
        // Read bolt group
        bool pFound = false;
        IXMLNode XmlBoltGroup = GeneralTools.GetXMLChildObject(Objet, "BoltGroup", ref pFound);
        if (pFound)
          BoltGroup.ReadFromXMLDocument(XmlBoltGroup);
        // Read Welds
        IXMLNode XmlWelds = GeneralTools.GetXMLChildObject(Objet, "Welds", ref pFound);
        if (pFound)
          Welds.ReadFromXMLDocument(XmlWelds);
      }
      catch (Exception E0)
      {
        object E = E0 is RuntimeWrappedException ? ((RuntimeWrappedException)E0).WrappedException : E0;
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
        Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
      }
    }
    /// <summary>
    /// Getters return the stored values unchanged. Get_BoltGroup and Get_Welds return the owned
    /// instances themselves, so changes made through them alter this plate, and those objects are
    /// freed by Dispose.
    /// </summary>
    public double Get_UpperDistance()
    {
      double Result = UpperDistance;
      return Result;
    }

    public double Get_LowerDistance()
    {
      double Result = LowerDistance;
      return Result;
    }

    public double Get_Width()
    {
      double Result = Width;
      return Result;
    }

    public double Get_Height()
    {
      double Result = Height;
      return Result;
    }

    public double Get_Thickness()
    {
      double Result = Thickness;
      return Result;
    }

    public double Get_FrictionCoefficient()
    {
      double Result = FrictionCoefficient;
      return Result;
    }

    public TDLL_BoltGroup Get_BoltGroup()
    {
      TDLL_BoltGroup Result = BoltGroup;
      return Result;
    }

    public TDLL_Welds Get_Welds()
    {
      TDLL_Welds Result = Welds;
      return Result;
    }

    /// <summary>
    /// Setters store the value with no range or sign check.
    /// </summary>
    public void Set_UpperDistance(double NewValue)
    {
      UpperDistance = NewValue;
    }

    public void Set_LowerDistance(double NewValue)
    {
      LowerDistance = NewValue;
    }

    public void Set_Width(double NewValue)
    {
      Width = NewValue;
    }

    public void Set_Height(double NewValue)
    {
      Height = NewValue;
    }

    public void Set_Thickness(double NewValue)
    {
      Thickness = NewValue;
    }

    public void Set_FrictionCoefficient(double NewValue)
    {
      FrictionCoefficient = NewValue;
    }

    static TDLL_FinPlate()
    {
      // Forces the class constructor of Galretia.PowerConnect.Units.FinPlate to run before this
      // type is first used.
      RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.FinPlate).TypeHandle);
    }

  } // end of TDLL_FinPlate
    
} // end of namespace Galretia.PowerConnect
