/*
 * Plain settable record of a haulage route: a name, a string file with ramp and bench string ids,
 * a truck, and the FullVelocityDField and EmptyVelocityDField names.
 */
using System;

namespace MineSched.Model.Haulage
{
	public class LegacyHaulageRouteDefinition : OptionalEntity, INamedObject
	{
		public String Name { get; set; }

		public FileReference StringFile { get; set; }

		public String RampStringId { get; set; }

		public String BenchStringId { get; set; }

		public TruckDefinition Truck { get; set; }

		public String FullVelocityDField { get; set; }

		public String EmptyVelocityDField { get; set; }

	}
}
