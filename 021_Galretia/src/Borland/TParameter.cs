/*
 * Wraps one underlying ADO parameter object in a collection item and maps its settings between
 * that object and the VCL's own enum and variant types. Every property getter and setter goes
 * through ParameterObject, which creates that object on first use through the owning TParameters
 * collection. Each setter except Value calls Changed(false) after writing. Values pass through the
 * VclADODB conversion helpers on the way in and out. The Assign overloads, AssignTo and the
 * LoadFrom methods copy data in from, or out to, fields, params, parameters, string lists, streams
 * and files.
 */
using System;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Borland
{
		[Borland.Delphi.TUnitName("Borland.VclADODB")]
		public class TParameter : TCollectionItem
		{	
			/// <summary>
			/// Cached underlying parameter object, created lazily by GetParameter and then reused
			/// for the life of this item.
			/// </summary>
			internal Borland.Vcl._Parameter FParameter;

			/// <summary>
			/// Builds the set by testing each attribute from paSigned through paLong. Its mapped
			/// value from ParameterAttributeValues is checked against the object's Attributes
			/// bitmask, and on a match bit 1 &lt;&lt; ordinal is set. A zero bitmask skips the loop
			/// and returns the empty set.
			/// </summary>
			internal TParameterAttributes GetAttributes()
			{
				TParameterAttributes result = (TParameterAttributes) 0;
				TParameterAttribute I;
				int Attrs;
				Attrs = ParameterObject.Attributes;
				if( Attrs != 0 )
				{
					I = TParameterAttribute.paSigned;
					do
					{
						// The ordinal is limited to below 8 so the shifted bit fits in the
						// byte-sized set.
						if( ((int)VclADODB.ParameterAttributeValues[(int)((byte) I)] & Attrs) != 0 && (byte) I < 8 )
						{
							result = (TParameterAttributes) (byte) ((byte) result | (1 << (byte) I));
						}

                        I = I + 1;
					}while( I <= TParameterAttribute.paLong );
				}

				return result;
			}

			internal Borland.Vcl.TFieldType GetDataType()
			{
				Borland.Vcl.TFieldType result;
				// The true argument is passed through to ADOTypeToFieldType along with the
				// object's raw type code.
				result = VclADODB.ADOTypeToFieldType( ParameterObject.Type_, true );
				return result;
			}

			internal string GetName()
			{
				string result;
				result = ParameterObject.Name;
				return result;
			}

			internal byte GetNumericScale()
			{
				byte result;
				result = ParameterObject.NumericScale;
				return result;
			}

			/// <summary>
			/// Creates the object with an empty name, unknown type, input direction and size 0 when
			/// none exists yet. This needs the owning collection to be a TParameters, because
			/// creation goes through Parameters.
			/// </summary>
			internal Borland.Vcl._Parameter GetParameter()
			{
				if( FParameter == null )
				{
					FParameter = Parameters.Create_Parameter( "", Borland.Vcl.TFieldType.ftUnknown, TParameterDirection.pdInput, 0 );
				}

				Borland.Vcl._Parameter result = FParameter;
				return result;
			}

			internal TParameterDirection GetParameterDirection()
			{
				// Converts the object's raw direction value back to an enum ordinal by looking it
				// up in ParameterDirectionValues, the same table SetParameterDirection indexes.
				return (TParameterDirection)VclADODB.OleEnumToOrd( VclADODB.ParameterDirectionValues, ParameterObject.Direction );
			}

			internal byte GetPrecision()
			{
				byte result;
				result = ParameterObject.Precision;
				return result;
			}

			internal Borland.Vcl.Properties GetProperties()
			{
				Borland.Vcl.Properties result;
				result = ParameterObject.Properties;
				return result;
			}

			internal int GetSize()
			{
				int result;
				result = ParameterObject.Size;
				return result;
			}

			[return: Borland.Vcl.Variant]
			internal object GetValue()
			{
				object result;
				result = VclADODB.OleVarDataToVariant( ParameterObject.Value );
				return result;
			}

			/// <summary>
			/// Reverse of GetAttributes: the mapped values of every attribute present in the set
			/// are added together and written as the object's bitmask. An empty set writes 0.
			/// </summary>
			internal void SetAttributes( [In] TParameterAttributes Value )
			{
				TParameterAttribute I;
				uint Attrs;
				Attrs = 0;
				if( Value != (TParameterAttributes) 0 )
				{
					I = TParameterAttribute.paSigned;
					do
					{
						if( ((byte) I < 8 ? ((byte) Value & (1 << (byte)I)) : 0) != 0 )
						{
							Attrs = Attrs + VclADODB.ParameterAttributeValues[(int)((byte) I)];
						}

                        I = I + 1;
					}while( I <= TParameterAttribute.paLong );
				}

				ParameterObject.Attributes = (int)Attrs;
				Changed( false );
			}

			internal void SetDataType( [In] Borland.Vcl.TFieldType Value )
			{
				// Converts by indexing DataTypeValues with the field type's ordinal.
				ParameterObject.Type_ = VclADODB.DataTypeValues[(int)Value];
				Changed( false );
			}

			internal void SetName( [In] string Value )
			{
				ParameterObject.Name = Value;
				Changed( false );
			}

			internal void SetNumericScale( [In] byte Value )
			{
				ParameterObject.NumericScale = Value;
				Changed( false );
			}

			internal void SetParameterDirection( [In] TParameterDirection Value )
			{
				ParameterObject.Direction = VclADODB.ParameterDirectionValues[(int)((byte) Value)];
				Changed( false );
			}

			internal void SetPrecision( [In] byte Value )
			{
				ParameterObject.Precision = Value;
				Changed( false );
			}

			internal void SetSize( [In] int Value )
			{
				ParameterObject.Size = Value;
				Changed( false );
			}

			/// <summary>
			/// Prepares a value before writing it to the object. Clear or null becomes an OLE Null.
			/// Otherwise an unknown DataType is first inferred from the value's variant type. A
			/// variant of type 8 stored into an ftBlob parameter is turned into an array by
			/// StringToVarArray. Every other value passes through unchanged. Size may then be
			/// widened before the write.
			/// </summary>
			internal void SetValue( [In] [Borland.Vcl.Variant] object Value )
			{
				object ConvertedValue;
				int ByteSize;
				Borland.Vcl.TFieldType I;
				if( Borland.Vcl.Units.Variants.VarIsClear( Value ) || Borland.Vcl.Units.Variants.VarIsNull( Value ) )
				{
					ConvertedValue = Borland.Vcl.OleVariantHelper.op_Implicit( Borland.Vcl.Units.Variants.Null() );
				}
				else
				{
					if( DataType == Borland.Vcl.TFieldType.ftUnknown )
					{
						// Inference happens before the ftBlob test below, so a parameter with no
						// type takes its type from the first non-null value it receives.
						SetDataType( Borland.Vcl.Units.Db.VarTypeToDataType( Borland.Vcl.Units.Variants.VarType( Value ) ) );
					}

					if( (DataType == Borland.Vcl.TFieldType.ftBlob) && (Borland.Vcl.Units.Variants.VarType( Value ) == 8) )
					{
						ConvertedValue = VclADODB.StringToVarArray( Borland.Vcl.VariantHelper.op_Implicit( Value ) );
					}
					else
					{
						ConvertedValue = Value;
					}
				}

				I = DataType;
				// The body runs only when the DataType ordinal is 0, 1, 12, 13, 15, 16, 23, 24, 38
				// or 39. For all other types, Size is left alone.
				if( !((uint)I >= 2U && ((uint)I < 12U || ((uint)I >= 14U && ((uint)I < 15U || ((uint)I >= 17U && ((uint)I < 23U || ((uint)I >= 25U && ((uint)I < 38U || (uint)I >= 40U)))))))) )
				{
					ByteSize = VclADODB.VarDataSize( ConvertedValue );
					// Size only grows. With Size 10 and a 25-byte value, Size becomes 25. With
					// Size 30 and the same value it stays 30. A Size of 0 always takes the value's
					// size. This goes through the Size setter, so it calls Changed(false).
					if( Size == 0 || ByteSize > Size )
					{
						Size = ByteSize;
					}
				}

				ParameterObject.Value = VclADODB.VariantToOleVarData( ConvertedValue );
			}

			internal TParameters GetParameters()
			{
				// Returns null when the owning collection is not a TParameters.
				TParameters result = Collection as TParameters;
				return result;
			}

			/// <summary>
			/// Copies this parameter out. A TField receives only Value, a TParam receives the full
			/// set of settings through AssignToParam, and any other target falls back to the base
			/// class.
			/// </summary>
			protected internal override void AssignTo( System.MarshalByRefObject Dest )
			{
				if( Dest is Borland.Vcl.TField )
				{
					((Borland.Vcl.TField) Dest).Value = Value;
				}
				else if( Dest is Borland.Vcl.TParam )
				{
					AssignToParam(this, Dest as Borland.Vcl.TParam);
				}
				else
				{
					base.AssignTo( Dest );
				}
			}

			protected internal override string GetDisplayName()
			{
				string result;
				result = GetName();
				return result;
			}

			/// <summary>
			/// Picks a copy routine by the source's type, in this order: TParameter, TField,
			/// TParam, TStrings, then anything supporting IStreamPersist. Anything else falls to
			/// the base class.
			/// </summary>
			public override void Assign( System.MarshalByRefObject Source )
			{
				object StreamPersist;
				if( Source is TParameter )
				{
					Assign(this, Source as TParameter );
				}
				else if( Source is Borland.Vcl.TField )
				{
					Assign(this, (Borland.Vcl.TField) Source);
				}
				else if( Source is Borland.Vcl.TParam )
				{
                    Assign(this, Source as Borland.Vcl.TParam);
				}
				else if( Source is Borland.Vcl.TStrings )
				{
					Assign(this, (Borland.Vcl.TStrings) Source);
				}
				else if( Borland.Vcl.Units.SysUtils.Supports( Source, typeof( Borland.Vcl.IStreamPersist ).TypeHandle, out StreamPersist ) )
				{
					Assign(this, StreamPersist as Borland.Vcl.IStreamPersist);
				}
				else
				{
					base.Assign( Source );
				}
			}

			/// <summary>
			/// Passes the chunk straight to the underlying object without going through SetValue's
			/// conversion or Size handling.
			/// </summary>
			public void AppendChunk( [Borland.Vcl.OleVariant] object Val )
			{
				ParameterObject.AppendChunk( Val );
			}


            public void LoadFromFile([In] string FileName, Borland.Vcl.TFieldType DataType)
			{
				Borland.Vcl.TStream Stream;
				// The stream is freed in the finally block, even when loading fails.
				Stream = (Borland.Vcl.TStream) new Borland.Vcl.TFileStream( FileName, 0 );
				try
				{
					LoadFromStream( Stream, DataType );
				}
				finally
				{
					Stream.Free();
				}

			}

			/// <summary>
			/// Sets DataType first so the later Value write does not infer a type. Then it rewinds
			/// and reads the whole stream. The local Size hides the Size property inside this
			/// method.
			/// </summary>
			public void LoadFromStream(Borland.Vcl.TStream Stream, Borland.Vcl.TFieldType DataType)
			{
				byte[] Buf= default(byte[]);
				object Lv;
				nint Pv;
				Borland.Delphi.AnsiString ss;
				this.DataType = DataType;
				Stream.Position = 0L;
				int Size = (int)Stream.Size;
				switch( DataType )
				{
				 case Borland.Vcl.TFieldType.ftString:
				 case Borland.Vcl.TFieldType.ftMemo:
				 case Borland.Vcl.TFieldType.ftFixedChar:
                     {
                         // Narrow string types read the raw bytes and convert them through a
                         // helper before storing them as the value.
                         System.Array.Resize(ref Buf, Size < 0 ? 0 : Size);
                         Stream.ReadBuffer(Buf, Size);
                         ss.Data = Borland.Delphi.Units.System.__n413eda134c4adac57401114c( Buf );
                         Value = VariantHelper.op_Implicit(Borland.Delphi.Units.System.BytesOf(ss));
                         break;
                     }
				 case Borland.Vcl.TFieldType.ftWideString:
				 case Borland.Vcl.TFieldType.ftFixedWideChar:
				 case Borland.Vcl.TFieldType.ftWideMemo:
                     {
                         System.Array.Resize(ref Buf, Size < 0 ? 0 : Size);
                         Stream.ReadBuffer(Buf, Size);
                         // Wide string types decode the bytes as UTF-16 little-endian, so the
                         // stream is expected to hold that encoding.
                         Value = VariantHelper.op_Implicit(System.Text.Encoding.Unicode.GetString(Buf));
                         break;
                     }
				default:
					// Every other type stores a one-dimensional variant array with bounds 0 to
					// Size-1, one element per stream byte.
					int[] v = new int[2];
                    v[0] = 0;
					v[1] = Size - 1;
					Lv = OleVariantHelper.op_Implicit(Borland.Vcl.Units.Variants.VarArrayCreate( v, 17 ));
					// Locks the array's storage to get a raw pointer. The matching unlock in the
					// finally block runs even if reading or copying throws.
					Borland.Vcl.Units.WinUtils.SafeArrayCheck( Borland.Vcl.Units.ActiveX.SafeArrayAccessData( (nint)Lv, out Pv ) );
					try
					{
                        System.Array.Resize(ref Buf, Size < 0 ? 0 : Size);
						Stream.ReadBuffer(Buf, Size);
                        System.Runtime.InteropServices.Marshal.Copy(Buf, 0, Pv, Buf == null ? 0 : Buf.Length);
						// Writing Value runs SetValue, which may also widen the Size property to
						// the loaded length.
						Value = OleVariantHelper.op_Implicit( Lv );
					}
					finally
					{
						Borland.Vcl.Units.WinUtils.SafeArrayCheck( Borland.Vcl.Units.ActiveX.SafeArrayUnaccessData( (nint)Lv ) );
					}

					break;
				}
			}
			#region NetTier
			/// <summary>
			/// Reading this creates the underlying object if needed, so merely inspecting it has
			/// that side effect.
			/// </summary>
			[System.ComponentModel.Browsable(false)]
			public Borland.Vcl._Parameter ParameterObject { 
				get{
					Borland.Vcl._Parameter result = GetParameter();
					return result;
				} 
			}

			[System.ComponentModel.Browsable(false)]
			public TParameters Parameters { 
				get{
					TParameters result = GetParameters();
					return result;
				} 
			}

			[System.ComponentModel.Browsable(false)]
			public Borland.Vcl.Properties Properties { 
				get{
					Borland.Vcl.Properties result = GetProperties();
					return result;
				} 
			}

			[System.ComponentModel.Browsable(true)]
			public string Name { 
				get{
					string result = GetName();
					return result;
				} 
				set{
					SetName( value );
				} 
			}

			/// <summary>
			/// Defines the characteristics of the <see cref="TParameter">TParameter</see> object.
			/// </summary>
			/// <remarks><para>
			/// The <b>Attributes</b> property specifies parameter attributes, including the types of data allowed in the Parameter object and whether the Parameter object accepts null values. Attributes can be some combination of the values in <see cref="TParameterAttributes">TParameterAttributes</see>.
			/// </para></remarks>
			[System.ComponentModel.DefaultValue((short) 0)]
			[System.ComponentModel.Browsable(true)]
			public TParameterAttributes Attributes { 
				get{
					TParameterAttributes result = GetAttributes();
					return result;
				} 
				set{
					SetAttributes( value );
				} 
			}

			/// <summary>
			/// Specifies the data type of the parameter.
			/// </summary>
			/// <remarks><para>
			/// The <b>DataType</b> property specifies the data type of the parameter. The property returns a <see cref="Borland.Vcl.TFieldType">TFieldType</see> value indicating the data type of the Parameter object. 
			/// </para></remarks>
			[System.ComponentModel.Browsable(true)]
			[System.ComponentModel.DefaultValue((short) 0)]
			public Borland.Vcl.TFieldType DataType { 
				get{
					Borland.Vcl.TFieldType result = GetDataType();
					return result;
				} 
				set{
					SetDataType( value );
				} 
			}

			/// <summary>
			/// Direction represents the direction of the TParameter, e.g. whether it is an input, and output parameter or both input and output and whether it's a return value.
			/// </summary>
			/// <remarks><para>
			/// The <b>Direction</b> property specifies the direction of a Parameter object's data flow. 
			/// </para></remarks>
			[System.ComponentModel.DefaultValue((short) 1)]
			[System.ComponentModel.Browsable(true)]
			public TParameterDirection Direction { 
				get{
					TParameterDirection result = GetParameterDirection();
					return result;
				} 
				set{
					SetParameterDirection( value );
				} 
			}

			/// <remarks><para>
			/// The <b>NumericScale</b> property specifies the number of digits to the right of the decimal point to which a numeric value is resolved. The property returns a Byte value indicating the scale of numeric Value properties and output parameters. The scale determines the maximum number of digits to the right of the decimal point that a number can have. 
			/// </para></remarks>
			[System.ComponentModel.Browsable(true)]
			[System.ComponentModel.DefaultValue((short) 0)]
			public byte NumericScale { 
				get{
					byte result = GetNumericScale();
					return result;
				} 
				set{
					SetNumericScale( value );
				} 
			}

			/// <summary>
			/// Indicates the degree of precision for numeric parameter values.
			/// </summary>
			/// <remarks><para>
			/// You can access the <b>TParameter.Precision</b> property to find out the degree of precision used for numeric parameter values, or can set the property to specify the maximum number of characters used to represent values. 
			/// </para></remarks>
			[System.ComponentModel.DefaultValue((short) 0)]
			[System.ComponentModel.Browsable(true)]
			public byte Precision { 
				get{
					byte result = GetPrecision();
					return result;
				} 
				set{
					SetPrecision( value );
				} 
			}

			/// <summary>
			/// A parameter's size. The Size property specifies the maximum size, in definable data types, of a parameter value. 
			/// </summary>
			/// <remarks><para>
			/// Use the <b>Size</b> property to indicate the size of the parameter.
			/// </para></remarks>
			[System.ComponentModel.Browsable(true)]
			[System.ComponentModel.DefaultValue((int) 0)]
			public int Size { 
				get{
					int result = GetSize();
					return result;
				} 
				set{
					SetSize( value );
				} 
			}

			[Borland.Vcl.Variant]
			[System.ComponentModel.Browsable(true)]
			public object Value { 
				[return: Borland.Vcl.Variant]
				get{
					object result = GetValue();
					return result;
				} 
				[param: In]
				[param: Borland.Vcl.Variant]
				set{
					SetValue( value );
				} 
			}
			#endregion

		    /// <summary>
		    /// The new item is added to the given collection through the base constructor. The
		    /// underlying object is not created until first used.
		    /// </summary>
		    public TParameter(Borland.Vcl.TCollection Collection) : base(Collection)
			{
			}

			/// <summary>
			/// Copies settings one property at a time, so each step calls Changed(false). DataType
			/// is copied only when the source's type is known. Value is set last: if DataType is
			/// still unknown, SetValue infers it from the value and may widen Size beyond the
			/// copied value.
			/// </summary>
			private static void Assign( [In] TParameter Self, TParameter Parameter )
			{
				Self.Attributes = Parameter.Attributes;
				if( Parameter.DataType != Borland.Vcl.TFieldType.ftUnknown )
				{
					Self.DataType = Parameter.DataType;
				}

				Self.Direction = Parameter.Direction;
				Self.Name = Parameter.Name;
				Self.NumericScale = Parameter.NumericScale;
				Self.Precision = Parameter.Precision;
				Self.Size = Parameter.Size;
				Self.Value = Parameter.Value;
			}

			private static void Assign( [In] TParameter Self, Borland.Vcl.TField Field )
			{
				// DataType is set before Value, so SetValue does not infer a type. Size may still
				// grow if the value is larger.
				Self.DataType = Field.DataType;
				Self.Size = Field.Size;
				Self.Value = Field.Value;
			}

			private static void Assign( [In] TParameter Self, Borland.Vcl.TParam Param )
			{
				// ptUnknown is mapped to pdInput. Other param types are cast by ordinal, so each
				// TParamType becomes the direction with the same number.
				if( Param.ParamType == Borland.Vcl.TParamType.ptUnknown )
				{
					Self.Direction = TParameterDirection.pdInput;
				}
				else
				{
					Self.Direction = (TParameterDirection) Param.ParamType;
				}

				Self.Name = Param.Name;
				Self.Attributes = (TParameterAttributes) 0;
				Self.NumericScale = (byte) Param.NumericScale;
				Self.Precision = (byte) Param.Precision;
				Self.Size = Param.Size;
				Self.Value = Param.Value;
				// Value is written before this check. So when DataType was unknown and the value
				// is not null or clear, SetValue has already inferred a type. In that case
				// Param.DataType is not applied.
				if( Self.DataType == Borland.Vcl.TFieldType.ftUnknown )
				{
					Self.DataType = Param.DataType;
				}
			}

			private static void Assign( [In] TParameter Self, [In] Borland.Vcl.IStreamPersist StreamPersist )
			{
				Borland.Vcl.TMemoryStream M;
				// The object saves itself into a temporary memory stream, which is loaded as
				// ftGraphic and freed in the finally block.
				M = new Borland.Vcl.TMemoryStream();
				try
				{
					StreamPersist.SaveToStream( M );
					Self.LoadFromStream( M, Borland.Vcl.TFieldType.ftGraphic );
				}
				finally
				{
					M.Free();
				}
			}
			
			private static void Assign( [In] TParameter Self, Borland.Vcl.TStrings Source )
			{
				// Value is written while the old type is still in effect, so an unknown type is
				// first inferred from the text. It is then replaced by ftWideMemo.
				Self.Value = VariantHelper.op_Implicit( Source.Text );
				Self.DataType = Borland.Vcl.TFieldType.ftWideMemo;
			}
			
			private static void AssignToParam([In] TParameter Self, Borland.Vcl.TParam Param)
			{
				Param.Name = Self.Name;
				// Direction is cast to TParamType by ordinal, the reverse of the cast used when
				// assigning from a TParam.
				Param.ParamType = (Borland.Vcl.TParamType) Self.Direction;
				Param.DataType = Self.DataType;
				Param.Size = Self.Size;
				Param.Precision = (int) Self.Precision;
				Param.NumericScale = (int) Self.NumericScale;
				Param.Value = Self.Value;
			}
		}
}
