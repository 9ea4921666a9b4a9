// Page5 names the namespace Containers only in a using line; the first commit holds nothing of it.
namespace Containers
{
}
