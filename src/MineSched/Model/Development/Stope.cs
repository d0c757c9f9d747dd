/*
 * Named model object whose only member is a settable Name, satisfying INamedObject.
 */
using MineSched.Maths;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.Model.Development
{
	public class Stope : INamedObject
	{
		public string Name { get; set; }
	}
}
