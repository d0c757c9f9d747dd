using System;

using MineSched.Logic.ScheduleSetup;
using MineSched.Logic;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Model;

namespace MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor
{
	/// <summary>
	/// Just simple flags describing the kinds of constraint that can be edited.
	/// </summary>
	[Flags]
	public enum ConstraintTypes
	{
		None = 0,
		ConstraintFile = 1,
		Surface = 2,
		Solid = 4,
		String = 8,
		Block = 16,
		XPlane = 32,
		YPlane = 64,
		ZPlane = 128,
		Plane = 256,
		/// <summary>
		/// Holds all four plane flags: 32+64+128+256 = 480.
		/// </summary>
		Planes = XPlane | YPlane | ZPlane | Plane,
		Grid = 512,
		/// <summary>
		/// 0xFFFFFF sets the low 24 bits, which covers every flag defined above, the highest being
		/// 512.
		/// </summary>
		All = 0xFFFFFF
	}
}
