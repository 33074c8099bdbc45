// Stand-in for the Boo runtime, which no registry serves: the script imports this namespace and
// calls nothing in it.
namespace Boo.Lang.Runtime
{
}
