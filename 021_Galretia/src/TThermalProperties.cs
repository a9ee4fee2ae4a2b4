/*
 * Holds the thermal settings of a material: capacity type, conductivity type, emissivity and
 * optional custom function data for capacity and conductivity. The values are written to and read
 * from a ThermalProperties child element through two XML node APIs. The IXMLNode pair is
 * WriteToXMLDocument/ReadFromXMLDocument and the TXmlNode pair is WriteToXMLDoc/ReadFromXMLDoc,
 * and both use the same element names. Assign copies another instance, and AddTo pushes the
 * settings into a TMaterial for one standard. The remaining members give Delphi TObject-style
 * calls by delegating to TObjectHelper.
 */
using System;
using Borland.Delphi.Units;
using Borland.Delphi;
using Galretia.Units;
using GalreTia.Units;
using Borland.Vcl;
using System.ComponentModel;
using System.Runtime.InteropServices;
using GalreTia.UBSM.General;
using GalreTia.UBSM;
namespace GalreTia
{
	[TUnitName("GalreTia.MaterialIO")]
	public partial class TThermalProperties
	{
		internal ECapacityType _CapacityType;
		internal EConductivityType _ConductivityType;
		internal double _Emissivity;
		/// <summary>
		/// Both custom function data fields stay null until they are set through a property, read
		/// from XML or assigned from a source that has them.
		/// </summary>
		internal TFunctionData _CustomCapacityData;
		internal TFunctionData _CustomConductivityData;
		// the capacity type
		[Browsable(false)]
		public ECapacityType CapacityType
		{
			get
			{
				var result = _CapacityType;
				return result;
			}
			set
			{
				_CapacityType = value;
			}
		}
		
		// the conductivity type
		[Browsable(false)]
		public EConductivityType ConductivityType
		{
			get
			{
				var result = _ConductivityType;
				return result;
			}
			set
			{
				_ConductivityType = value;
			}
		}
		
		// the emissivity
		[Browsable(false)]
		public double Emissivity
		{
			get
			{
				var result = _Emissivity;
				return result;
			}
			set
			{
				_Emissivity = value;
			}
		}
		
		// the custom function data for the capacity
		[Browsable(false)]
		public TFunctionData CustomCapacityData
		{
			get
			{
				var result = _CustomCapacityData;
				return result;
			}
			set
			{
				_CustomCapacityData = value;
			}
		}
		
		// the custom function data for the conductivity
		[Browsable(false)]
		public TFunctionData CustomConductivityData
		{
			get
			{
				var result = _CustomConductivityData;
				return result;
			}
			set
			{
				_CustomConductivityData = value;
			}
		}
		
		/// <summary>
		/// Starts with no capacity or conductivity model selected. Emissivity stays 0 and both
		/// custom data fields stay null.
		/// </summary>
		public TThermalProperties()
		{
			_CapacityType = ECapacityType.hcNone;
			_ConductivityType = EConductivityType.tcNone;
		}
		// write this part in an IXMLNode
		public void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
		{
			// All values go under a single ThermalProperties child of Objet, and the enums are
			// stored as their integer values.
			IXMLNode thermalProperties = GeneralTools.SetXMLChildObject(Objet, "ThermalProperties", -1);
			GeneralTools.WriteIntegerInXMLFile(thermalProperties, "CapacityType", (int)_CapacityType, -1);
			GeneralTools.WriteIntegerInXMLFile(thermalProperties, "ConductivityType", (int)_ConductivityType, -1);
			GeneralTools.WriteDoubleInXMLFile(thermalProperties, "Emissivity", _Emissivity, -1);
			// Custom data is written only when present, so a null field leaves no CustomCapacity
			// or CustomConductivity node behind.
			if (_CustomCapacityData != null)
			{
				var Node = GeneralTools.SetXMLChildObject(thermalProperties, "CustomCapacity", -1);
				_CustomCapacityData.WriteToXMLDocument(Node);
			}
			if (_CustomConductivityData != null)
			{
				var Node = GeneralTools.SetXMLChildObject(thermalProperties, "CustomConductivity", -1);
				_CustomConductivityData.WriteToXMLDocument(Node);
			}
		}
		
		/// <summary>
		/// Reads only when the lookup flag is set and the ThermalProperties node exists; otherwise
		/// every field keeps its current value.
		/// </summary>
		public void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet)
		{
			IXMLNode thermalProperties = null;
			bool node_notfound = default(bool);
			thermalProperties = GeneralTools.GetXMLChildObject(Objet, "ThermalProperties", ref node_notfound);
			if (node_notfound && thermalProperties!=null)
			{
				// The integer is cast straight to the enum. C# accepts any integer in that cast,
				// so a value outside ECapacityType or EConductivityType is kept as is.
				_CapacityType = (ECapacityType)GeneralTools.ReadIntegerInXMLFile(thermalProperties, "CapacityType", -1, -1);
				_ConductivityType = (EConductivityType)GeneralTools.ReadIntegerInXMLFile(thermalProperties, "ConductivityType", -1, -1);
				_Emissivity = GeneralTools.ReadDoubleInXMLFile(thermalProperties, "Emissivity", 0.0, -1);
				
				// A missing custom node leaves the existing custom data untouched rather than
				// clearing it. A present node replaces it with a new TFunctionData filled from
				// that node.
				var Node = GeneralTools.GetXMLChildObject(thermalProperties, "CustomCapacity", ref node_notfound);
				if (Node!=null)
				{
					_CustomCapacityData = new TFunctionData();
					_CustomCapacityData.ReadFromXMLDocument(Node);
				}
				Node = GeneralTools.GetXMLChildObject(thermalProperties, "CustomConductivity", ref node_notfound);
				if (Node!=null)
				{
					_CustomConductivityData = new TFunctionData();
					_CustomConductivityData.ReadFromXMLDocument(Node);
				}
			}
		}
		
		/// <summary>
		/// TXmlNode counterpart of WriteToXMLDocument. It writes the same element names and skips
		/// null custom data.
		/// </summary>
		public void WriteToXMLDoc(TXmlNode Objet)
		{
			TXmlNode ThermalProperties = GeneralTools.SetXMLChild(Objet, "ThermalProperties", -1);
			GeneralTools.WriteIntegerInXML(ThermalProperties, "CapacityType", (int)_CapacityType, -1);
			GeneralTools.WriteIntegerInXML(ThermalProperties, "ConductivityType", (int)_ConductivityType, -1);
			GeneralTools.WriteDoubleInXML(ThermalProperties, "Emissivity", _Emissivity, -1);
			if (_CustomCapacityData != null)
			{
				var Node = GeneralTools.SetXMLChild(ThermalProperties, "CustomCapacity", -1);
				_CustomCapacityData.WriteToXMLDoc(Node);
			}
			if (_CustomConductivityData != null)
			{
				var Node = GeneralTools.SetXMLChild(ThermalProperties, "CustomConductivity", -1);
				_CustomConductivityData.WriteToXMLDoc(Node);
			}
		}
		
		/// <summary>
		/// TXmlNode counterpart of ReadFromXMLDocument with the same rules. Nothing is read unless
		/// the flag is set and the node exists, and absent custom nodes leave the current custom
		/// data in place.
		/// </summary>
		public void ReadFromXMLDoc(TXmlNode Objet)
		{
			TXmlNode ThermalProperties = null;
			bool node_notfound = default(bool);
			ThermalProperties = GeneralTools.GetXMLChild(Objet, "ThermalProperties", ref node_notfound);
			if (node_notfound && ThermalProperties!=null)
			{
				_CapacityType = (ECapacityType)GeneralTools.ReadIntegerInXML(ThermalProperties, "CapacityType", -1, -1);
				_ConductivityType = (EConductivityType)GeneralTools.ReadIntegerInXML(ThermalProperties, "ConductivityType", -1, -1);
				_Emissivity = GeneralTools.ReadDoubleInXML(ThermalProperties, "Emissivity", 0.0, -1);
				var Node = GeneralTools.GetXMLChild(ThermalProperties, "CustomCapacity", ref node_notfound);
				if (Node!=null)
				{
					_CustomCapacityData = new TFunctionData();
					_CustomCapacityData.ReadFromXMLDoc(Node);
				}
				Node = GeneralTools.GetXMLChild(ThermalProperties, "CustomConductivity", ref node_notfound);
				if (Node!=null)
				{
					_CustomConductivityData = new TFunctionData();
					_CustomConductivityData.ReadFromXMLDoc(Node);
				}
			}
		}
		
		/// <summary>
		/// Copies the scalar fields, then copies custom data into this object's own TFunctionData,
		/// creating it first when it is null. When the source's custom data is null, this object's
		/// custom data is left as it was rather than cleared.
		/// </summary>
		public void Assign(TThermalProperties ThermalProperties)
		{
			_CapacityType = ThermalProperties._CapacityType;
			_ConductivityType = ThermalProperties._ConductivityType;
			_Emissivity = ThermalProperties._Emissivity;
			if (ThermalProperties._CustomCapacityData != null)
			{
				if (_CustomCapacityData == null)
				{
					_CustomCapacityData = new TFunctionData();
				}
				_CustomCapacityData.Assign(ThermalProperties._CustomCapacityData);
			}
			if (ThermalProperties._CustomConductivityData != null)
			{
				if (_CustomConductivityData == null)
				{
					_CustomConductivityData = new TFunctionData();
				}
				_CustomConductivityData.Assign(ThermalProperties._CustomConductivityData);
			}
		}

        /// <summary>
        /// Sets each value on material under the given standard. Custom data is passed only when
        /// non-null, so otherwise the material keeps whatever custom data it already had for that
        /// standard.
        /// </summary>
        public void AddTo(Standards standard, ref Galretia.TMaterial material)
        {
            material.set_CapacityType(standard, this.CapacityType);
            material.set_ConductivityType(standard, this.ConductivityType);
            if (this.CustomCapacityData != null) material.set_CustomCapacityData(standard, this.CustomCapacityData);
            if (this.CustomConductivityData != null) material.set_CustomConductivityData(standard, this.CustomConductivityData);
            material.set_Emissivity(standard, this.Emissivity);

        }
		/// <summary>
		/// Free and the members after it forward to TObjectHelper, giving Delphi TObject-style
		/// calls on this class.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static string ClassName(TThermalProperties.hj Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static bool ClassNameIs(TThermalProperties.hj Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(MethodKind.mkClassFunction)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(TThermalProperties.hj Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static Type ClassInfo(TThermalProperties.hj Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static bool InheritsFrom(TThermalProperties.hj Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress(TThermalProperties.hj Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(MethodKind.mkClassFunction)]
		public static string MethodName(TThermalProperties.hj Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs MaterialIO's static constructor before this class is first used.
		/// </summary>
		static TThermalProperties()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
		}
	}
}
