// Translations object.

namespace GalreTia
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using Borland.Delphi;
  using Borland.Vcl;


  [TUnitNameAttribute("GalreTia.Translations")]
  public partial class TTranslation
  {
    /// <summary>
    /// Receives the translated result; Translate passes it whatever FTranslator returns, with no
    /// check in between.
    /// </summary>
    internal ITranslationSetter FSetter;
    /// <summary>
    /// Produces the translation on each call to Translate.
    /// </summary>
    internal ITranslator FTranslator;

    /// <summary>
    /// Stores both collaborators as given; with either one null, Translate later throws a
    /// NullReferenceException rather than failing here.
    /// </summary>
    public TTranslation( ITranslator translator, ITranslationSetter setter )
    {
      FTranslator= translator;
      FSetter= setter;
    }

    /// <summary>
    /// Runs the translator and hands its result straight to the setter, so every call translates
    /// again and nothing is cached between calls.
    /// </summary>
    public void Translate() { FSetter.SetTranslation( FTranslator.Translate() );
    }

    /// <summary>
    /// Delphi-style object members: each one forwards to TObjectHelper, passing this instance or
    /// the Meta class reference unchanged.
    /// </summary>
    public void Free() { TObjectHelper.Free( this );
    }

    public __na21253d601aa31a4612b438b ClassType() { return TObjectHelper.ClassType( this );
    }

    public static string ClassName( Meta Self ) { return  TObjectHelper.ClassName( Self );
    }

    public static bool ClassNameIs( Meta Self , string Name ) { return  TObjectHelper.ClassNameIs( Self , Name );
    }

    public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent( Meta Self ) { return  TObjectHelper.ClassParent( Self );
    }

    public static Type ClassInfo( Meta Self ) { return  TObjectHelper.ClassInfo( Self );
    }

    public static bool InheritsFrom( Meta Self , Borland.Delphi.__na21253d601aa31a4612b438b AClass ) { return  TObjectHelper.InheritsFrom( Self , AClass );
    }

    public static System.Reflection.MemberInfo MethodAddress( Meta Self , string AName ) { return  TObjectHelper.MethodAddress( Self , AName );
    }

    public static string MethodName( Meta Self , System.Reflection.MemberInfo ACode ) { return  TObjectHelper.MethodName( Self , ACode );
    }

    public object FieldAddress( string AName ) { return TObjectHelper.FieldAddress( this, AName );
    }

    public void Dispatch( ref object Message ) { TObjectHelper.Dispatch( this, ref Message );
    }

    /// <summary>
    /// Forces the class constructor of GalreTia.Units.Translations to run first, so that unit's
    /// static setup has happened before any member of this class is used.
    /// </summary>
    static TTranslation(  )
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( global::GalreTia.Units.Translations ).TypeHandle );
    }
  }
}
namespace Galretia
{
using System;
using System.ComponentModel;
using Borland.Delphi;
using Language;



[TUnitNameAttribute("Galretia.GeneralTools")]
public partial class TBDTaalBox
{
  /// <summary>
  /// Monitor object taken by SetLanguage and GetString so that FTaalBox and FLanguage are read and
  /// changed by one thread at a time.
  /// </summary>
  internal static object _lock;
  /// <summary>
  /// Created lazily: stays null until Initialize runs, whether from a first GetString, a language
  /// change or a path assignment.
  /// </summary>
  internal static TTaalbox FTaalBox;
  /// <summary>
  /// Zero means no language chosen yet, in which case Initialize derives the number from the global
  /// culture; any other value is kept as it stands.
  /// </summary>
  internal static int FLanguage;
  /// <summary>
  /// Directory handed to the TTaalbox when it is built; assigning Path rebuilds the box with the
  /// new value.
  /// </summary>
  internal static string FPath;


  // Strings. GetString retrieves (for now) the following.

  public const string GROUPPROP = @"Group";
  /// <summary>
  /// Each constant is the name of one of the read-only string properties further down, e.g.
  /// GROUPPROP names Group and DEFAULTPROP names DefaultStr.
  /// </summary>
  public const string SECTIONTYPEPROP = @"SectionType";
  public const string USERDEFINEDPROP = @"UserDefined";
  public const string YESPROP = @"Yes";
  public const string NOPROP = @"No";
  public const string MATERIALTYPEPROP = @"MaterialType";
  public const string DEFAULTPROP = @"DefaultStr";
  public const string SAVEDPROP = @"Saved";
  public const string UPDATEINPROGRESSPROP = @"UpdateInProgress";
  public const string VARIABLESECTIONSPROP = @"VariableSections";
  public const string CUSTOMSECTIONSPROP = @"CustomSections";
  public const string PARAMETRICSECTIONSPROP = @"ParametricSections";
  public const string MATERIALSPROP = @"Materials";
  public const string DONEPROP = @"Done";

  /// <summary>
  /// Builds a brand new TTaalbox on every call, replacing any earlier one, then sets its options,
  /// path, file name and language number in that order.
  /// </summary>
  [TMethodAttribute( 4u )]
  internal static void Initialize( Meta Self) {
    try 
    {
      FTaalBox= new TTaalbox(null);
      FTaalBox.ContainStrings= true;
      FTaalBox.Design= false;
      FTaalBox.SetPathTaalBestand( FPath );
      FTaalBox.TranslationFile= @"TaalstrBDeclarations.Txt";
      // Keeps an already chosen language; only when none is chosen yet is the number for the
      // global culture used. Example: FLanguage 0 and a culture mapping to 3 gives 3;
      // FLanguage 2 and a culture mapping to 3 keeps 2.
      if( FLanguage == 0 )
        FLanguage= GalreTia.TCultureSettings.Convert( GalreTia.TCultureSettings.Meta.Instance, GalreTia.TGlobalVariables.Culture );
      // The cast keeps only the low byte in C#'s default unchecked context, so a FLanguage of 258
      // reaches the box as 2.
      FTaalBox.SetLanguageNumber( (byte)( FLanguage ) );
    }
    catch (Exception) {
        // Any failure while building or configuring the box surfaces as this one message; the
        // caught exception is not passed on with it.
        throw new Exception("Failed to initialize taalbox for ElnoVex");
    }
  }

  // Taalbestand
  internal static void SetLanguage( int NewValue ) {
    
    // Both the comparison and the update happen under _lock, so a concurrent GetString sees either
    // the old language or the new one.
    System.Threading.Monitor.Enter(_lock);
    try {
    // An unchanged number does nothing, so the box is not reconfigured. When no box exists yet,
    // Initialize builds one with the new number; a new value of 0 there is replaced by the
    // culture's number, e.g. 0 with a culture mapping to 3 leaves FLanguage at 3.
    if( FLanguage != NewValue ) {
      FLanguage= NewValue;
      if( FTaalBox == null )
        Initialize( Meta.Instance );
      else
        FTaalBox.SetLanguageNumber( (byte)( FLanguage ) );
    }
    }
    finally {
      System.Threading.Monitor.Exit(_lock);
    }
  }


  /// <summary>
  /// Reading returns the field without taking _lock; writing goes through SetLanguage and its lock.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public static int Language {
    get {return  FLanguage;
    }
    set{SetLanguage( value );
    }
  }

  // Pad naar taalbestanden
  internal static string GetPath(  ) {return  FPath;
  }  internal static void SetPath( string Value ) {FPath= Value;
    // Rebuilds the box on every assignment, even when the path is unchanged. A language already
    // chosen survives the rebuild because Initialize only consults the culture when FLanguage is
    // 0.
    Initialize( Meta.Instance  );
  }

  [System.ComponentModel.Browsable(false)]
  public static string Path {
    get {return  GetPath();
    }
    set{SetPath( value );
    }
  }


  // Strings. GetString retrieves (for now) the following.
  internal static string GetGroup() { return  GetString( Meta.Instance, 138 );
  } 

  /// <summary>
  /// Like each string property below, it fetches its text by a fixed number on every read with
  /// nothing cached, so the first read after a language change already returns the new language's
  /// text.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public static string Group {
    get {return  GetGroup(  );
    }
  }

  internal static string GetSectionType() { return  GetString( Meta.Instance, 206 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string SectionType {
    get {return  GetSectionType(  );
    }
  }

  internal static string GetUserDefined() { return  GetString( Meta.Instance, 134 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string UserDefined {
    get {return  GetUserDefined(  );
    }
  }

  /// <summary>
  /// Yes and No are fetched afresh each time, like the other strings, so they follow the current
  /// language number.
  /// </summary>
  internal static string GetYes() { return  GetString( Meta.Instance, 77 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string Yes {
    get {return  GetYes(  );
    }
  }

  internal static string GetNo() { return  GetString( Meta.Instance, 78 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string No {
    get {return  GetNo(  );
    }
  }

  internal static string GetMaterialType() { return  GetString( Meta.Instance, 137 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string MaterialType {
    get {return  GetMaterialType(  );
    }
  }

  internal static string GetDefaultStr() { return  GetString( Meta.Instance, 133 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string DefaultStr {
    get {return  GetDefaultStr(  );
    }
  }

  internal static string GetSaved() { return  GetString( Meta.Instance, 135 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string Saved {
    get {return  GetSaved(  );
    }
  }

  internal static string GetUpdateInProgress() { return  GetString( Meta.Instance, 208 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string UpdateInProgress {
    get {return  GetUpdateInProgress(  );
    }
  }

  internal static string GetVariableSections() { return  GetString( Meta.Instance, 210 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string VariableSections {
    get {return  GetVariableSections(  );
    }
  }

  internal static string GetCustomSections() { return  GetString( Meta.Instance, 213 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string CustomSections {
    get {return  GetCustomSections(  );
    }
  }

  internal static string GetParametricSections() { return  GetString( Meta.Instance, 212 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string ParametricSections {
    get {return  GetParametricSections(  );
    }
  }

  internal static string GetMaterials() { return  GetString( Meta.Instance, 211 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string Materials {
    get {return  GetMaterials(  );
    }
  }

  /// <summary>
  /// The last fixed-number string; all of them go through GetString and its lock.
  /// </summary>
  internal static string GetDone() { return  GetString( Meta.Instance, 214 );
  } 

  [System.ComponentModel.Browsable(false)]
  public static string Done {
    get {return  GetDone(  );
    }
  }

  /// <summary>
  /// Builds the box on first use under _lock, then asks it for string Number. The lock is held
  /// across the lookup too, so it cannot interleave with a language change.
  /// </summary>
  [TMethodAttribute( 4u )]
  public static string GetString( Meta Self , int Number ) {
    System.Threading.Monitor.Enter(_lock);
    try {
    if( FTaalBox == null )
      Initialize( Self  );
    return  FTaalBox.GetString( Number );
    }
    finally {
      System.Threading.Monitor.Exit(_lock);
    }
  }  

  // Standaard methods (Self, ClassType, ClassName etc).

  public void Free() { TObjectHelper.Free( this );
  }

  public __na21253d601aa31a4612b438b ClassType() { return TObjectHelper.ClassType( this );
  }

  public static string ClassName( Meta Self ) { return  TObjectHelper.ClassName( Self );
  }

  public static bool ClassNameIs( Meta Self , string Name ) { return  TObjectHelper.ClassNameIs( Self , Name );
  }

  public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent( Meta Self ) { return  TObjectHelper.ClassParent( Self );
  }

  public static Type ClassInfo( Meta Self ) { return  TObjectHelper.ClassInfo( Self );
  }

  public static bool InheritsFrom( Meta Self , Borland.Delphi.__na21253d601aa31a4612b438b AClass ) { return  TObjectHelper.InheritsFrom( Self , AClass );
  }

  public static System.Reflection.MemberInfo MethodAddress( Meta Self , string AName ) { return  TObjectHelper.MethodAddress( Self , AName );
  }

  public static string MethodName( Meta Self , System.Reflection.MemberInfo ACode ) { return  TObjectHelper.MethodName( Self , ACode );
  }

  public object FieldAddress( string AName ) { return TObjectHelper.FieldAddress( this, AName );
  }

  public void Dispatch( ref object Message ) { TObjectHelper.Dispatch( this, ref Message );
  }

  /// <summary>
  /// Runs the class constructor of Galretia.Units.GeneralTools before this class is used.
  /// </summary>
  static TBDTaalBox(  )
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( global::Galretia.Units.GeneralTools ).TypeHandle );
  }
}
}
namespace GalreTia
{
  using Localisation = Declarations4.Localisation;
  using System;
  using System.ComponentModel;
  using System.Collections;
  using System.Collections.Generic;
  using Borland.Delphi;
  using Borland.Vcl;


  [TUnitNameAttribute("GalreTia.GlobalVariables")]
  public partial class TCultureSettings : System.ComponentModel.INotifyPropertyChanged
  {
    /// <summary>
    /// Fallback culture: the Culture getter returns it while no culture is stored, and Convert(int)
    /// returns it when no dictionary entry matches.
    /// </summary>
    internal const string DEFAULTCULTURE = @"en";

    // Variables
    internal string FCulture;

    /// <summary>
    /// Combined delegate of all PropertyChanged subscribers; null while there are none, which
    /// OnPropertyChanged checks before invoking.
    /// </summary>
    internal PropertyChangedEventHandler FPropertyChanged;

    // Properties

  internal void OnPropertyChanged(String name) {if(FPropertyChanged!=null) FPropertyChanged(this, new PropertyChangedEventArgs(name));
  }

    /// <summary>
    /// Property name reported to subscribers after the culture has been applied.
    /// </summary>
    public const
      string CULTUREPROP= @"Culture";
    /// <summary>
    /// Adds Value to the subscriber chain in the same way the event's add accessor does.
    /// </summary>
    internal void SetPropertyChanged( PropertyChangedEventHandler Value ) {FPropertyChanged=(PropertyChangedEventHandler)Delegate.Combine( FPropertyChanged as Delegate, Value as Delegate ) as PropertyChangedEventHandler;}
    /// <summary>
    /// Null and empty both count as unset, so a fresh instance reports "en" even though FCulture
    /// holds "".
    /// </summary>
    internal string GetTheCulture() { if (!string.IsNullOrEmpty(FCulture)) return FCulture; else return DEFAULTCULTURE;}
    /// <summary>
    /// Stores Value, pushes it to Localisation, updates the string box language, and only then
    /// raises the change notification, so handlers already see the new language. An empty Value
    /// reads back as "en", but the language number is Convert's result for "", which is 1 unless
    /// the dictionary has an empty key.
    /// </summary>
    internal void SetTheCulture( string Value ) {FCulture= Value;
      Localisation.Culture= FCulture;
      Localisation.SetCulture();
      // This assignment goes through TBDTaalBox.SetLanguage, which locks and may build the string
      // box for the first time.
      Galretia.TBDTaalBox.Language = Convert(Meta.Instance, Value);
      OnPropertyChanged( CULTUREPROP );}

    /// <summary>
    /// Starts with an empty culture, so CultureSet returns false until a non-empty value is
    /// assigned.
    /// </summary>
    public TCultureSettings()
    {
      this.FCulture = "";
    }

    [System.ComponentModel.Browsable(false)]
    public string Culture {
      get {return  GetTheCulture(  );
      }
      set{SetTheCulture( value );
      }
    }


    // Events
    public event PropertyChangedEventHandler PropertyChanged {
      // Subscribers are combined into and removed from FPropertyChanged directly; removing a
      // handler that was never added leaves the chain as it is.
      add{FPropertyChanged=(PropertyChangedEventHandler)Delegate.Combine( FPropertyChanged as Delegate, value as Delegate ) as PropertyChangedEventHandler; }
      remove{FPropertyChanged=(PropertyChangedEventHandler)Delegate.Remove( FPropertyChanged as Delegate, value as Delegate ) as PropertyChangedEventHandler; }
    }

    // Methods
    
    public int Language()
            { return Convert(Meta.Instance, Culture);          }

    /// <summary>
    /// True only once a non-empty culture has been stored; the "en" fallback does not count.
    /// </summary>
    public bool CultureSet()
            { return !string.IsNullOrEmpty(FCulture);          }

  /// <summary>
  /// Linear scan of the language dictionary; the first entry whose number matches wins, so when two
  /// cultures share a number the earlier one is returned.
  /// </summary>
  [TMethodAttribute(4u)]
    public static string Convert(Meta Self,int language){ ArrayList dict;
      
      dict = GalreTia.Units.GlobalVariables.GetLanguageDictionary();
      foreach (KeyValuePair<string,int> item in dict)
        if (item.Value == language) return item.Key;
      
      return DEFAULTCULTURE;
}

  /// <summary>
  /// Exact, case-sensitive match on the key, so "EN" does not match an "en" entry and falls through
  /// to 1.
  /// </summary>
  [TMethodAttribute(4u)]
    public static int Convert(Meta Self,string culture){ ArrayList dict;
      
      dict = GalreTia.Units.GlobalVariables.GetLanguageDictionary();
      foreach (KeyValuePair<string,int> item in dict)
        if (item.Key == culture) return item.Value;
      
      return 1; //must be something sensible when no match found
} 

  /// <summary>
  /// Builds a new list on each call holding every dictionary key in dictionary order; nothing is
  /// kept, so callers may change the list freely.
  /// </summary>
  [TMethodAttribute(4u)]
    public static Borland.Vcl.TStringList GetAvailableCultures(Meta Self){ Borland.Vcl.TStringList result;
      int i;
      ArrayList dict;
      result = new Borland.Vcl.TStringList();
      
      dict = GalreTia.Units.GlobalVariables.GetLanguageDictionary();
      // With an empty dictionary the upper bound is -1, the loop body never runs and an empty list
      // is returned.
      Int32 i__ub = dict.Count - 1;
      for (i = 0; i <= i__ub; i++)
        result.Add(((KeyValuePair<string,int>)dict[i]).Key);
    return result;
} 

    public void Free() { TObjectHelper.Free( this );
    }

    public __na21253d601aa31a4612b438b ClassType() { return TObjectHelper.ClassType( this );
    }

    public static string ClassName( Meta Self ) { return  TObjectHelper.ClassName( Self );
    }

    public static bool ClassNameIs( Meta Self , string Name ) { return  TObjectHelper.ClassNameIs( Self , Name );
    }

    public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent( Meta Self ) { return  TObjectHelper.ClassParent( Self );
    }

    public static Type ClassInfo( Meta Self ) { return  TObjectHelper.ClassInfo( Self );
    }

    public static bool InheritsFrom( Meta Self , Borland.Delphi.__na21253d601aa31a4612b438b AClass ) { return  TObjectHelper.InheritsFrom( Self , AClass );
    }

    public static System.Reflection.MemberInfo MethodAddress( Meta Self , string AName ) { return  TObjectHelper.MethodAddress( Self , AName );
    }

    public static string MethodName( Meta Self , System.Reflection.MemberInfo ACode ) { return  TObjectHelper.MethodName( Self , ACode );
    }

    public object FieldAddress( string AName ) { return TObjectHelper.FieldAddress( this, AName );
    }

    public void Dispatch( ref object Message ) { TObjectHelper.Dispatch( this, ref Message );
    }

    /// <summary>
    /// Runs the class constructor of GalreTia.Units.GlobalVariables before this class is used.
    /// </summary>
    static TCultureSettings(  )
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( global::GalreTia.Units.GlobalVariables ).TypeHandle );
    }
  }
}
namespace GalreTia
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using Borland.Delphi;
  using Borland.Vcl;
  using System.ComponentModel;
  using GalreTia;
  using Galretia;
  using System.Text;
  using System.Threading;


  /**
   * \addtogroup Utilities
   * @{
   */

  /**
   * \brief Some global variables used by GalreTia programs
   * 
   * Properties to store global variables that need to be used by different
   * program in the GalreTia suite.
   * 
   */
  [TUnitNameAttribute("GalreTia.GlobalVariables")]
  public partial class TGlobalVariables
  { 
    //variables
    internal static Borland.Vcl.TStringList FEnabledLicenses;
    /// <summary>
    /// Optional license callback consulted before the local list; it can hold at most one delegate,
    /// see the FetchLicense event.
    /// </summary>
    internal static DFetchLicense FFetchLicense;
    internal static GalreTia.TBasicUnits FUnits;
    /// <summary>
    /// The single shared culture object. It is null until Initialize runs, so Language, CultureSet
    /// and Culture throw a NullReferenceException if called before that.
    /// </summary>
    internal static TCultureSettings FCultureSettings;


  /// <summary>
  /// Replaces both objects, so a second call discards the enabled licenses and the stored culture.
  /// </summary>
  [TMethodAttribute(4u)]
    internal static void Initialize(Meta Self){FCultureSettings = new TCultureSettings();
      FEnabledLicenses = new Borland.Vcl.TStringList();
}

    /// <summary>
    /// Goes through the TCultureSettings setter, so it carries all its side effects: Localisation
    /// update, string box language and change notification.
    /// </summary>
    internal static void SetTheCulture(String Value) { FCultureSettings.Culture = Value; }
    internal static string GetTheCulture() { return FCultureSettings.Culture; }

    /// <summary>
    /// The callback answers first; its result stands only if it sets handled. Otherwise membership
    /// in FEnabledLicenses decides, e.g. a callback returning true but leaving handled false still
    /// yields false for a license not in the list.
    /// </summary>
    internal static bool GetLicenseEnabled(string index)
    {
      bool ret = false;
      bool handled = false;
	    if (FFetchLicense != null) {
            ret = FFetchLicense(index, ref handled);
        }

      if (!handled) {
        int i;
        i = FEnabledLicenses.IndexOf(index);
        ret = (i >= 0);
      }
      return ret;
    }
    
    /// <summary>
    /// Changes only the local list: it adds no duplicates, and removing an absent entry does
    /// nothing. While a callback handles a license, these changes have no effect on
    /// GetLicenseEnabled for it.
    /// </summary>
    internal static void SetLicenseEnabled(string index, bool Value)
    {
      int i;

      i = FEnabledLicenses.IndexOf(index);
      
      if (Value == false && i != -1)
        FEnabledLicenses.Delete(i);
      else if (Value && i == -1)
        FEnabledLicenses.Add(index);

    }

    //methods
  [TMethodAttribute(4u)]
    public static int Language(Meta Self)
            { 
            // Each of these static methods forwards to the shared culture object or to the static
            // converters of TCultureSettings.
            return FCultureSettings.Language();
          }
  [TMethodAttribute(4u)]
    public static bool CultureSet(Meta Self)
            {
            return FCultureSettings.CultureSet();
          }

  [TMethodAttribute(4u)]
    public static string GetCulture(Meta Self,int language)
            {
            return TCultureSettings.Convert(TCultureSettings.Meta.Instance, language);
      }

  [TMethodAttribute(4u)]
    public static int GetLanguage(Meta Self,string culture)
            {
            return TCultureSettings.Convert(TCultureSettings.Meta.Instance, culture);
      }

  /// <summary>
  /// Looks up the display name for a culture; any exception raised by the lookup makes the method
  /// return culture unchanged.
  /// </summary>
  [TMethodAttribute(4u)]
    public static string GetNativeCultureName(Meta Self,string culture){ string result;
      
      try { 
      result = GalreTia.Units.GlobalVariables.GetNativeCultureDictionary()[culture];
      }catch (Exception){
      result= culture;}
      return result;
}

  [TMethodAttribute(4u)]
    public static Borland.Vcl.TStringList GetAvailableCultures(Meta Self)
            {
            return TCultureSettings.GetAvailableCultures(TCultureSettings.Meta.Instance);
          }


      [System.ComponentModel.Browsable(false)]
      public static string Culture
    {
      get {return  GetTheCulture(  );
      }
      set{SetTheCulture( value );
      }
    }


    /// <summary>
    /// Accessor pair for the indexed LicenseEnabled property, keyed by license name.
    /// </summary>
    public static bool get_LicenseEnabled( string index ) {return  GetLicenseEnabled( index );
    }  public static void set_LicenseEnabled( string index , bool Value ) {SetLicenseEnabled( index, Value );
    }

    /// <summary>
    /// Synchronized on a static method locks on the type, so reads and writes of FFetchLicense
    /// through these accessors are serialized.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public static DFetchLicense get_FetchLicense(  ) {return  FFetchLicense;
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public static void set_FetchLicense( DFetchLicense Value ) {FFetchLicense= Value;
    }

    /// <summary>
    /// Holds at most one handler: add replaces any earlier one, and remove clears the field only if
    /// the given delegate is the current one. Example: add A, add B, remove A leaves B in place.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public static event DFetchLicense FetchLicense {
      [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add{set_FetchLicense( value );}
      [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove{if (FFetchLicense == value) set_FetchLicense( null );}
    }


      /// <summary>
      /// Plain shared storage; nothing in this class sets or reads FUnits apart from this property.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public static TBasicUnits Units {
      get {return  FUnits;
      }
      set{FUnits= value;
      }
    }

      /// <summary>
      /// Read-only access to the shared instance; it is null before Initialize.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public static TCultureSettings CultureSettings {
      get {return  FCultureSettings;
      }
    }


    public void Free() { TObjectHelper.Free( this );
    }

    public __na21253d601aa31a4612b438b ClassType() { return TObjectHelper.ClassType( this );
    }

    public static string ClassName( Meta Self ) { return  TObjectHelper.ClassName( Self );
    }

    public static bool ClassNameIs( Meta Self , string Name ) { return  TObjectHelper.ClassNameIs( Self , Name );
    }

    public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent( Meta Self ) { return  TObjectHelper.ClassParent( Self );
    }

    public static Type ClassInfo( Meta Self ) { return  TObjectHelper.ClassInfo( Self );
    }

    public static bool InheritsFrom( Meta Self , Borland.Delphi.__na21253d601aa31a4612b438b AClass ) { return  TObjectHelper.InheritsFrom( Self , AClass );
    }

    public static System.Reflection.MemberInfo MethodAddress( Meta Self , string AName ) { return  TObjectHelper.MethodAddress( Self , AName );
    }

    public static string MethodName( Meta Self , System.Reflection.MemberInfo ACode ) { return  TObjectHelper.MethodName( Self , ACode );
    }

    public object FieldAddress( string AName ) { return TObjectHelper.FieldAddress( this, AName );
    }

    public void Dispatch( ref object Message ) { TObjectHelper.Dispatch( this, ref Message );
    }

    /// <summary>
    /// Runs the class constructor of GalreTia.Units.GlobalVariables before this class is used.
    /// </summary>
    static TGlobalVariables(  )
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( global::GalreTia.Units.GlobalVariables ).TypeHandle );
    }
  }


  /**
   * @}
   */
}
