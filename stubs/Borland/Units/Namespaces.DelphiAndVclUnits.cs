// Stand-in for the Borland.Delphi / Borland.Vcl unit namespaces that 033's and 034's files name in `using` lines:
// in the Delphi for .NET runtime each unit was a namespace; here their types sit in Borland.Vcl and
// Borland.Delphi, so these namespaces hold nothing (compiled into the main library, where the lines are).
namespace Borland.Delphi.Classes { }
namespace Borland.Delphi.SysUtils { }
namespace Borland.Delphi.Interfaces { }
namespace Borland.Delphi.Windows { }
namespace Borland.Vcl.Classes { }
namespace Borland.Vcl.Controls { }
namespace Borland.Vcl.Dialogs { }
namespace Borland.Vcl.Forms { }
namespace Borland.Vcl.Graphics { }
namespace Borland.Vcl.Menus { }
namespace Borland.Vcl.Messages { }
namespace Borland.Vcl.StdCtrls { }
