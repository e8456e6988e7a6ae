// Stand-in for Nest::CNestCallBacks, the native object the library calls back on; Module1's callback
// functions take it as their first argument, and the stand-in keeps nothing in it.
namespace Nest
{
	internal struct CNestCallBacks
	{
	}
}
