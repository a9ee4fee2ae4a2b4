/*
 * Builds the application's revision and build text from the running executable's file version when
 * an instance is constructed. Its Revision getter is virtual so that derived classes can add to
 * it. The remaining members pass object and class queries on to TObjectHelper, and the static
 * constructor runs the Splash unit's class constructor first.
 */
namespace FenbeBex.ViewModel
{
    using Borland.Delphi;
    using TClass = Borland.Delphi.__na21253d601aa31a4612b438b;
    using Borland.Vcl;
    using FenbeBex.ViewModel.Units;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    [TUnitName("FenbeBex.ViewModel.Splash")]
    public partial class TSplashViewModelBasic
    {
        internal string FRevision;
        internal string FBuild;

        /// <summary>
        /// Formats the revision from the major and minor file version parts, padding a minor part
        /// below 10 to two digits. For example, 3.5 gives "3 r. 05", 3.12 gives "3 r. 12", and 3.0
        /// gives just "3". The variable filePrivatePart holds the minor part.
        /// </summary>
        internal void FormatCurrentAppVersionInfo() {
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Borland.Vcl.Units.Forms.Application.ExeName);
            this.FRevision = Borland.Vcl.Units.SysUtils.IntToStr(versionInfo.FileMajorPart);
            int filePrivatePart = versionInfo.FileMinorPart;
            if (filePrivatePart > 0)
            {
                if (filePrivatePart < 10)
                {
                    this.FRevision = string.Concat(this.FRevision, " r. 0", Borland.Vcl.Units.SysUtils.IntToStr(filePrivatePart));
                }
                else
                {
                    this.FRevision = string.Concat(this.FRevision, " r. ", Borland.Vcl.Units.SysUtils.IntToStr(filePrivatePart));
                }
            }
            // The build text joins the build and private parts. For example, 4 and 7 give "Build
            // id 4.7".
            this.FBuild = string.Concat("Build id ", Borland.Vcl.Units.SysUtils.IntToStr(versionInfo.FileBuildPart), ".", Borland.Vcl.Units.SysUtils.IntToStr(versionInfo.FilePrivatePart));
        }

        internal virtual string GetRevision() {
            return this.FRevision;
        }

        /// <summary>
        /// Runs before any derived constructor, so Revision and Build are ready by the time a
        /// derived class uses them.
        /// </summary>
        public TSplashViewModelBasic() {
            this.FormatCurrentAppVersionInfo();
        }

        [BrowsableAttribute(false)]
        public string Revision {
            get { return this.GetRevision(); }
        }
        [BrowsableAttribute(false)]
        public string Build {
            get { return this.FBuild;  }
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These class functions cast the meta class to TClass and pass the query on to
        /// TObjectHelper.
        /// </summary>
        [TMethod(MethodKind.mkClassFunction)]
        public static string ClassName(MetaTSplashViewModelBasic Self)
        {
            return TObjectHelper.ClassName((TClass)Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static bool ClassNameIs(MetaTSplashViewModelBasic Self,[In] string Name)
        {
            return TObjectHelper.ClassNameIs((TClass)Self, Name);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static TClass ClassParent(MetaTSplashViewModelBasic Self)
        {
            return TObjectHelper.ClassParent((TClass)Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static Type ClassInfo(MetaTSplashViewModelBasic Self)
        {
            return TObjectHelper.ClassInfo((TClass)Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static bool InheritsFrom(MetaTSplashViewModelBasic Self,TClass AClass)
        {
            return TObjectHelper.InheritsFrom((TClass)Self, AClass);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(MetaTSplashViewModelBasic Self,[In] string AName)
        {
            return TObjectHelper.MethodAddress((TClass)Self, AName);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static string MethodName(MetaTSplashViewModelBasic Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((TClass)Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TSplashViewModelBasic()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.Splash).TypeHandle);
        }
    }
}
