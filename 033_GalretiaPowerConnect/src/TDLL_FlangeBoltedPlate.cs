/*
 * Holds a flange bolted plate element: main plate length, width and thickness, an optional backing
 * plate with its own three dimensions, a friction coefficient and an owned bolt group. The
 * constructor sets type code 13 and creates the bolt group; Dispose frees it and the other
 * operations delegate to it. Copying, comparison and both XML paths run the TDLL_Element base
 * version first, then handle the plate fields in a fixed order ending with the bolt group. There
 * are no welds here. The backing plate values are kept, copied and compared even when
 * WithBackingPlate is false.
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
  [Borland.Delphi.TUnitName("Galretia.PowerConnect.FlangeBoltedPlate")]
  public class TDLL_FlangeBoltedPlate : TDLL_Element
  {
    /// <summary>
    /// Main plate size. When absent from XML these read back as 0.2 * 1000 = 200 for length and
    /// width and 0.01 * 1000 = 10 for thickness.
    /// </summary>
    internal double Length;
    internal double Width;
    internal double Thickness;
    /// <summary>
    /// True if backing plate
    /// </summary>
    internal bool WithBackingPlate;
    /// <summary>
    /// Backing plate dimensions are stored independently of WithBackingPlate. Assign, IsTheSame and
    /// both writers handle them whatever the flag is, and they default to 0 when absent from XML.
    /// </summary>
    internal double LengthBackingPlate;
    internal double WidthBackingPlate;
    internal double ThicknessBackingPlate;
    /// <summary>
    /// Defaults to 0.2 when the XML has no FrictionCoefficient value.
    /// </summary>
    internal double FrictionCoefficient;
    /// <summary>
    /// Owned bolt group, created in the constructor and freed in Dispose. Assign copies into it, so
    /// the reference from Get_BoltGroup stays the same object.
    /// </summary>
    internal TDLL_BoltGroup BoltGroup;

    /// <summary> 
    /// Constructor for the DLL flange bolted plate 
    /// </summary> 
    public TDLL_FlangeBoltedPlate() : base()
    {
      // Type code checked by Assign before copying the flange plate fields.
      Set_ElementType(13);
      BoltGroup = new TDLL_BoltGroup();
    }
    /// <summary>
    /// Destructor 
    /// </summary> 
    public override void Dispose()
    {
      // The guard makes repeat calls do nothing, so the bolt group is freed once, before
      // base.Dispose.
      if (!Disposed_)
      {
        BoltGroup.Free();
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
      // Other element types get only the base fields copied; the plate, backing plate and bolt
      // group values here stay unchanged.
      if (Element.Get_ElementType() == 13)
      {
        TDLL_FlangeBoltedPlate aSource = Element as TDLL_FlangeBoltedPlate;
        Length = aSource.Length;
        Width = aSource.Width;
        Thickness = aSource.Thickness;
        // The flag and all three backing plate dimensions are copied together. A copy whose
        // WithBackingPlate is false still carries the source's backing plate sizes.
        WithBackingPlate = aSource.WithBackingPlate;
        LengthBackingPlate = aSource.LengthBackingPlate;
        WidthBackingPlate = aSource.WidthBackingPlate;
        ThicknessBackingPlate = aSource.ThicknessBackingPlate;
        FrictionCoefficient = aSource.FrictionCoefficient;
        BoltGroup.Assign(aSource.Get_BoltGroup());
      }
    }
    /// <summary> 
    /// Verifies whether this object equals Element in all aspects. 
    /// </summary> 
    public override bool IsTheSame(TDLL_Element Element)
    {
      // Plate fields are checked only once the base comparison matches.
      bool Result = base.IsTheSame(Element);
      if (Result)
      {
        TDLL_FlangeBoltedPlate Element_ = Element as TDLL_FlangeBoltedPlate;
        // These read the other element's fields directly rather than through getters; since the
        // getters only return the fields, the values are the same. Each step ANDs with Result, so
        // after the first mismatch every later check stays false.
        if (Result && GeneralTools.CompareReal(Length, Element_.Length, 0.001))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(Width, Element_.Width, 0.001))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(Thickness, Element_.Thickness, 0.001))
          Result = true;
        else
          Result = false;
        // The backing plate flag is compared exactly. Two plates without a backing plate still
        // differ if their stored backing plate sizes fail the CompareReal checks that follow.
        if (Result && (WithBackingPlate == Element_.WithBackingPlate))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(LengthBackingPlate, Element_.LengthBackingPlate, 0.001))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(WidthBackingPlate, Element_.WidthBackingPlate, 0.001))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(ThicknessBackingPlate, Element_.ThicknessBackingPlate, 0.001))
          Result = true;
        else
          Result = false;
        if (Result && GeneralTools.CompareReal(FrictionCoefficient, Element_.FrictionCoefficient, 0.001))
          Result = true;
        else
          Result = false;
        // The bolt group comparison runs last, and only if every scalar matched.
        if (Result && BoltGroup.IsTheSame(Element_.Get_BoltGroup()))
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
        // Base fields go into the same node first. The eight plate values follow, with the flag
        // written by GeneralTools.WriteBooleanInXML.
        base.WriteToXMLDoc(Objet);
        GeneralTools.WriteDoubleInXML(Objet, "Length", Length, -1);
        GeneralTools.WriteDoubleInXML(Objet, "Width", Width, -1);
        GeneralTools.WriteDoubleInXML(Objet, "Thickness", Thickness, -1);
        GeneralTools.WriteBooleanInXML(Objet, "WithBackingPlate", WithBackingPlate, -1);
        GeneralTools.WriteDoubleInXML(Objet, "LengthBackingPlate", LengthBackingPlate, -1);
        GeneralTools.WriteDoubleInXML(Objet, "WidthBackingPlate", WidthBackingPlate, -1);
        GeneralTools.WriteDoubleInXML(Objet, "ThicknessBackingPlate", ThicknessBackingPlate, -1);
        GeneralTools.WriteDoubleInXML(Objet, "FrictionCoefficient", FrictionCoefficient, -1);
        // Build XML structure
        TXmlNode XmlBoltGroup = GeneralTools.SetXMLChild(Objet, "BoltGroup", -1);
        // The bolt group writes into a BoltGroup child node created by GeneralTools.SetXMLChild.
        BoltGroup.WriteToXMLDoc(XmlBoltGroup);
      }
      catch (Exception E0)
      {
        // Failures are caught here and reported only by a message. A thrown non-Exception object
        // is unwrapped from RuntimeWrappedException and held in a static field of
        // Borland.Delphi.Units.System while the message shows, then cleared. The caller is not
        // told the write failed.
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
        base.ReadFromXMLDoc(Objet, UBSMConverter);
        // Missing values use defaults: 200 for length and width, 10 for thickness, false for the
        // backing plate flag with 0 for its three sizes, and 0.2 for friction. UBSMConverter goes
        // only to the base reader.
        Length = GeneralTools.ReadDoubleInXML(Objet, "Length", 0.2 * 1000, -1);
        Width = GeneralTools.ReadDoubleInXML(Objet, "Width", 0.2 * 1000, -1);
        Thickness = GeneralTools.ReadDoubleInXML(Objet, "Thickness", 0.01 * 1000, -1);
        WithBackingPlate = GeneralTools.ReadBooleanInXML(Objet, "WithBackingPlate", false, -1);
        LengthBackingPlate = GeneralTools.ReadDoubleInXML(Objet, "LengthBackingPlate", 0, -1);
        WidthBackingPlate = GeneralTools.ReadDoubleInXML(Objet, "WidthBackingPlate", 0, -1);
        ThicknessBackingPlate = GeneralTools.ReadDoubleInXML(Objet, "ThicknessBackingPlate", 0, -1);
        FrictionCoefficient = GeneralTools.ReadDoubleInXML(Objet, "FrictionCoefficient", 0.2, -1);
        // Read bolt group
        bool pFound = false;
        TXmlNode XmlBoltGroup = GeneralTools.GetXMLChild(Objet, "BoltGroup", ref pFound);
        // Without a BoltGroup child, the existing bolt group is left as it was.
        if (pFound)
          BoltGroup.ReadFromXMLDoc(XmlBoltGroup);
      }
      catch (Exception E0)
      {
        // A failure partway through leaves the fields already read with their new values and the
        // rest with their old ones.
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
        // Mirrors WriteToXMLDoc for IXMLNode, using the InXMLFile helpers and SetXMLChildObject
        // with the same value names.
        base.WriteToXMLDocument(Objet);
        GeneralTools.WriteDoubleInXMLFile(Objet, "Length", Length, -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "Width", Width, -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "Thickness", Thickness, -1);
        GeneralTools.WriteBooleanInXMLFile(Objet, "WithBackingPlate", WithBackingPlate, -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "LengthBackingPlate", LengthBackingPlate, -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "WidthBackingPlate", WidthBackingPlate, -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "ThicknessBackingPlate", ThicknessBackingPlate, -1);
        GeneralTools.WriteDoubleInXMLFile(Objet, "FrictionCoefficient", FrictionCoefficient, -1);
        // Build XML structure
        IXMLNode XmlBoltGroup = GeneralTools.SetXMLChildObject(Objet, "BoltGroup", -1);
        BoltGroup.WriteToXMLDocument(XmlBoltGroup);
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
        // Defaults are the same as in ReadFromXMLDoc, so both document forms fill a missing value
        // identically.
        Length = GeneralTools.ReadDoubleInXMLFile(Objet, "Length", 0.2 * 1000, -1);
        Width = GeneralTools.ReadDoubleInXMLFile(Objet, "Width", 0.2 * 1000, -1);
        Thickness = GeneralTools.ReadDoubleInXMLFile(Objet, "Thickness", 0.01 * 1000, -1);
        WithBackingPlate = GeneralTools.ReadBooleanInXMLFile(Objet, "WithBackingPlate", false, -1);
        LengthBackingPlate = GeneralTools.ReadDoubleInXMLFile(Objet, "LengthBackingPlate", 0, -1);
        WidthBackingPlate = GeneralTools.ReadDoubleInXMLFile(Objet, "WidthBackingPlate", 0, -1);
        ThicknessBackingPlate = GeneralTools.ReadDoubleInXMLFile(Objet, "ThicknessBackingPlate", 0, -1);
        FrictionCoefficient = GeneralTools.ReadDoubleInXMLFile(Objet, "FrictionCoefficient", 0.2, -1);
        // Read bolt group
        bool pFound = false;
        IXMLNode XmlBoltGroup = GeneralTools.GetXMLChildObject(Objet, "BoltGroup", ref pFound);
        // As in the TXmlNode reader, a missing BoltGroup child leaves the bolt group untouched.
        if (pFound)
          BoltGroup.ReadFromXMLDocument(XmlBoltGroup);
      }
      catch (Exception E0)
      {
        // Reports the failed read with a message and returns normally.
        object E = E0 is RuntimeWrappedException ? ((RuntimeWrappedException)E0).WrappedException : E0;
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
        Dialogs.ShowMessage("Problem to read " + GetType().Name + " in XML document");
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
      }
    }
    /// <summary>
    /// Getters return the stored values as they are. Get_BoltGroup hands out the owned instance, so
    /// edits through it change this plate, and that instance is freed by Dispose.
    /// </summary>
    public double Get_Length()
    {
      double Result = Length;
      return Result;
    }

    public double Get_Width()
    {
      double Result = Width;
      return Result;
    }

    public double Get_Thickness()
    {
      double Result = Thickness;
      return Result;
    }

    public bool Get_WithBackingPlate()
    {
      bool Result = WithBackingPlate;
      return Result;
    }

    public double Get_LengthBackingPlate()
    {
      double Result = LengthBackingPlate;
      return Result;
    }

    public double Get_WidthBackingPlate()
    {
      double Result = WidthBackingPlate;
      return Result;
    }

    public double Get_ThicknessBackingPlate()
    {
      double Result = ThicknessBackingPlate;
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

    /// <summary>
    /// Setters store values with no range or sign check.
    /// </summary>
    public void Set_Length(double NewValue)
    {
      Length = NewValue;
    }

    public void Set_Width(double NewValue)
    {
      Width = NewValue;
    }

    public void Set_Thickness(double NewValue)
    {
      Thickness = NewValue;
    }

    /// <summary>
    /// Setting the flag does not change the backing plate sizes, and setting a size does not change
    /// the flag.
    /// </summary>
    public void Set_WithBackingPlate(bool NewValue)
    {
      WithBackingPlate = NewValue;
    }

    public void Set_LengthBackingPlate(double NewValue)
    {
      LengthBackingPlate = NewValue;
    }

    public void Set_WidthBackingPlate(double NewValue)
    {
      WidthBackingPlate = NewValue;
    }

    public void Set_ThicknessBackingPlate(double NewValue)
    {
      ThicknessBackingPlate = NewValue;
    }

    public void Set_FrictionCoefficient(double NewValue)
    {
      FrictionCoefficient = NewValue;
    }

    static TDLL_FlangeBoltedPlate()
    {
      // Forces the class constructor of Galretia.PowerConnect.Units.FlangeBoltedPlate to run
      // before this type is first used.
      RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.FlangeBoltedPlate).TypeHandle);
    }

  } // end of TDLL_FlangeBoltedPlate
    
} // end of namespace Galretia.PowerConnect
