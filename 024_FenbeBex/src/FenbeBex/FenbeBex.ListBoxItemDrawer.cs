using Borland.Delphi.System;using Borland.Vcl;

namespace FenbeBex
{
}
