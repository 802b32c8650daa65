using System;

namespace EVRILIX.Common
{
	/// <summary>
	/// Marks a class whose objects are not themselves updated through IZalvotecUpdateable; DBBase
	/// carries it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class NotUpdateableAttribute : Attribute
	{
	}
}
