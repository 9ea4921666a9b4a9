using Borland.Delphi;

namespace Borland.Delphi
{
} // Borland.Delphi
