// Stand-in for the Borland.Delphi / Borland.Vcl unit namespaces that 027's files name in `using` lines:
// in the Delphi for .NET runtime each unit was a namespace; here their types sit in Borland.Vcl and
// Borland.Delphi, so these namespaces hold nothing (compiled into the main library, where the lines are).
namespace Borland.Delphi.Classes { }
namespace Borland.Vcl.Classes { }
namespace Borland.Vcl.IB { }
namespace Borland.Vcl.Controls { }
namespace Borland.Vcl.StdCtrls { }
namespace Borland.Vcl.Grids { }
namespace Borland.Vcl.Dialogs { }
namespace Borland.Vcl.Buttons { }
namespace Borland.Vcl.Graphics { }
namespace Borland.Vcl.Forms { }
namespace Borland.Vcl.Messages { }
namespace Borland.Vcl.Windows { }
namespace Borland.Vcl.WinUtils { }
namespace Borland.Vcl.GraphicsClasses { }
namespace Borland.Vcl.SysUtils { }
namespace Borland.Vcl.ExtCtrls { }
