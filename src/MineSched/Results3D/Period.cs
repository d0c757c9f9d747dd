/*
 * Holds one period's number and its start and end times; passing a null tag gives it an empty tag.
 */
using System;
using JetBrains.Annotations;

namespace MineSched.Results3D {
	public class Period : AnimationObject {
		[UsedImplicitly]
		public Period(int number, DateTime startDate, DateTime endDate)
			: base(null) {
			Number = number;
			StartDate = startDate;
			EndDate = endDate;
		}
		
		public readonly int Number;
		public readonly DateTime StartDate;
		public readonly DateTime EndDate;
	}
}
