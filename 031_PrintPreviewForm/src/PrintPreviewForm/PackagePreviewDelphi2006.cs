/*
 * Provides class-reference objects for TPreviewForm and TMetaFileCanvasModified through the nested
 * classes b and c. Each constructor records the outer type's handle and links to a parent class
 * reference. Each static constructor builds one instance of its class and then forces the outer
 * type's static initialization. The factory methods construct the outer type and return it as
 * Object, so code given the class reference can create forms or canvases without naming the
 * concrete type.
 */
namespace PrintPreviewForm
{
    using System.Runtime.InteropServices;

    [global::Borland.Delphi.TUnitNameAttribute("PrintPreviewForm")]
    public partial class TPreviewForm : global::Borland.Vcl.TForm
    {
        [global::System.CLSCompliant(false)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        public new class b : global::Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public b()
            {
                // Ties this class reference to TPreviewForm and links it to the TForm class
                // reference as its parent.
                this.FInstanceTypeHandle = typeof(global::PrintPreviewForm.TPreviewForm).TypeHandle;
                this.FClassParent = global::Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }

            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static b()
            {
                // The instance is stored in i before the outer class constructor is forced to run,
                // so i is already set while TPreviewForm's static initialization executes;
                // RunClassConstructor runs that initializer at most once.
                i = new b();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintPreviewForm.TPreviewForm).TypeHandle);
            }

            public override global::System.Object __n44d8890f883820620ec58307(global::System.ComponentModel.Component AOwner)
            {
                // Builds a new form owned by AOwner; the result is typed Object to match the
                // overridden signature.
                global::System.Object __result0 = new global::PrintPreviewForm.TPreviewForm(AOwner);
                return __result0;
            }

            public override global::System.Object __n031d950c2947446590b0e203(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(default(global::System.Int32))]global::System.Int32 Dummy, [System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.DefaultParameterValue(default(global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))]global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 CreateMode)
            {
                // Forwards Dummy and CreateMode unchanged; the DefaultParameterValue attributes
                // give both a default of the type's zero value.
                global::System.Object __result0 = new global::PrintPreviewForm.TPreviewForm(AOwner, Dummy, CreateMode);
                return __result0;
            }
        }
    }
    

    [global::Borland.Delphi.TUnitNameAttribute("PrintPreviewForm")]
    public partial class TMetaFileCanvasModified : global::Borland.Vcl.TMetafileCanvas
    {
        [global::System.Runtime.InteropServices.ComVisible(false)]
        [global::System.CLSCompliant(false)]
        public new class c : global::Borland.Vcl.TMetafileCanvas.__nf8e25ed52e9c53b7556c0bda
        {
            public c()
            {
                // Same linkage as in b, here to TMetaFileCanvasModified with the TMetafileCanvas
                // reference as parent.
                this.FInstanceTypeHandle = typeof(global::PrintPreviewForm.TMetaFileCanvasModified).TypeHandle;
                this.FClassParent = global::Borland.Vcl.TMetafileCanvas.__nf8e25ed52e9c53b7556c0bda.__nb235c1e93c71e7796b98d39c;
            }

            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static c() { 
                // Same ordering as in b: j is set before TMetaFileCanvasModified's static
                // constructor is run.
                j = new c();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintPreviewForm.TMetaFileCanvasModified).TypeHandle);
            }

public virtual global::System.Object __n44d8890f883820620ec58307(global::Borland.Vcl.TMetafile AMetafile, [global::Borland.Vcl.THandle]global::System.IntPtr ReferenceDevice, System.Int32 hResolutie)
            {
                // Constructs a canvas on AMetafile, passing the reference device handle and
                // hResolutie through unchanged; being virtual, derived class references can
                // replace it.
                global::System.Object __result0 = new global::PrintPreviewForm.TMetaFileCanvasModified(AMetafile, ReferenceDevice, hResolutie);
                return __result0;
            }

            public virtual global::System.Object __n55df70c3abead7746d2c2cff(global::Borland.Vcl.TMetafile AMetafile, [global::Borland.Vcl.THandle]global::System.IntPtr ReferenceDevice, [global::System.Runtime.InteropServices.In()]string CreatedBy, [global::System.Runtime.InteropServices.In()]string Description, [System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.DefaultParameterValue(default(global::Borland.Vcl.TMetafileCanvas.__n9598f66a9c9815cfb7198fd8))]global::Borland.Vcl.TMetafileCanvas.__n9598f66a9c9815cfb7198fd8 Mode)
            {
                // Forwards all five arguments to the matching constructor; Mode falls back to its
                // type's zero value when a caller omits it and honors the attribute.
                global::System.Object __result0 = new global::PrintPreviewForm.TMetaFileCanvasModified(AMetafile, ReferenceDevice, CreatedBy, Description, Mode);
                return __result0;
            }    
        }
    }
}
