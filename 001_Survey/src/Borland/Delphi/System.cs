using Borland.Delphi;

namespace Borland.Delphi
{
} // namespace Borland.Delphi
