/*
 * Opaque native vector type whose Copy assigns source to destination by passing both pointers to
 * Module1.VectorAssign.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace std
{
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct vector
	{
		[SpecialName]
		public unsafe static void Copy(vector* destination, vector* source)
		{
			Module1.VectorAssign(destination, source);
		}
	}
}
