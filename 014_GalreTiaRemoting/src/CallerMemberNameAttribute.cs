/*
 * Declares an empty internal attribute class named CallerMemberNameAttribute in this namespace.
 */
using System;

namespace GalreTia.Remoting
{
	internal class CallerMemberNameAttribute : Attribute
	{
	}
}
