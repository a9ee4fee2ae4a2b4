// Stand-in for the Borland.Delphi / Borland.Vcl runtime: the main library overrides its protected
// internal members, as code compiled against the runtime does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GalreTia")]
