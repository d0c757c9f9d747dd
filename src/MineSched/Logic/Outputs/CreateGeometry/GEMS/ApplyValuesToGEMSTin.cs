/*
 * Turns a triobject into a GEMS TIN for one block subset in a period. Each of its three name
 * fields is filled according to its own mapping: the period number, the location name, the group's
 * legacy name, the elevation, or empty. Colours are handed out per triobject name in order of
 * first appearance and wrap after 32, so a name keeps its colour for the life of the instance.
 * After the tag is set, the base class's sub-table mappings write the block's values onto the TIN.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Model;
using MineSched.Util.Shared.Geometry.GEMS;
using SharedGeometryModelWrapper;

namespace MineSched.Logic.Outputs.CreateGeometry.GEMS
{
	public class ApplyValuesToGEMSTin : ApplyValuesToGEMSSubTable
	{
		private readonly GEMSWorkspaceInfo workspaceInfo;
		private readonly GEMSTinVariantType variant;
		private readonly GEMSTinVariantExType variantEx;
		private readonly GEMSTinNameMappingType nameMapping1;
		private readonly GEMSTinNameMappingType nameMapping2;
		private readonly GEMSTinNameMappingType nameMapping3;
		private readonly string tagValue;
		private readonly bool isTransparent;
		#region DuplicateTinTester class

		/// <summary>
		/// Remembers, for each (Name1, Name2, Name3) triple, the triobject name last seen with it.
		/// It throws when the same triple turns up on a triobject with a different name, while a
		/// repeat of the same triobject passes.
		/// </summary>
		private class DuplicateTinTester
		{
			private readonly Dictionary<Tuple<string, string, string>, string> previousIds = new Dictionary<Tuple<string, string, string>, string>();

			public void Check(GEMSTinHelper gemsTin)
			{
				var nameKey = Tuple.Create(gemsTin.Name1, gemsTin.Name2, gemsTin.Name3);
				if (previousIds.ContainsKey(nameKey) && previousIds[nameKey] != gemsTin.Triobject.Name)
				{
					throw new Exception(string.Format("We have found duplicate triobjects with same names!!!: {0} {1} {2}", gemsTin.Name1, gemsTin.Name2, gemsTin.Name3));
				}
				previousIds[nameKey] = gemsTin.Triobject.Name;
			}
		}

		#endregion
		/// <summary>
		/// Maps each triobject name to a colour index and lives on the instance, so colours stay
		/// stable across Apply calls.
		/// </summary>
		private readonly Dictionary<string, int> triobjectColours = new Dictionary<string, int>();

		public ApplyValuesToGEMSTin(GEMSWorkspaceInfo workspaceInfo, GEMSTinVariantType variant, GEMSTinVariantExType variantEx
									, GEMSTinNameMappingType nameMapping1, GEMSTinNameMappingType nameMapping2, GEMSTinNameMappingType nameMapping3
									, GEMSSubTableFieldMapping subTableMapping, bool isTransparent, string tagValue)
			: base(subTableMapping)
		{
			this.workspaceInfo = workspaceInfo;
			this.variant = variant;
			this.variantEx = variantEx;
			this.nameMapping1 = nameMapping1;
			this.nameMapping2 = nameMapping2;
			this.nameMapping3 = nameMapping3;
			this.tagValue = tagValue;
			this.isTransparent = isTransparent;
		}

		public void Apply(IBlockSubsetInPeriod value, TriobjectHelper triobject, TrisolationHelper trisolation)
		{
			var gemsTin = new GEMSTinHelper(triobject, workspaceInfo)
			{
				Variant = variant,
				VariantEx = variantEx,
				Name1 = GetNameValue(value, nameMapping1),
				Name2 = GetNameValue(value, nameMapping2),
				Name3 = GetNameValue(value, nameMapping3),
			};

			// Fill and mesh share the same colour index.
			var colour = GetColour(value, triobject, trisolation);
			gemsTin.Colour = colour;
			gemsTin.MeshColour = colour;
			gemsTin.IsTransparent = isTransparent;

			gemsTin.SetTag(tagValue);
			ApplySubTableMappings(value, gemsTin);
		}

		private string GetNameValue(IBlockSubsetInPeriod bip, GEMSTinNameMappingType nameValue)
		{
			if (nameValue == GEMSTinNameMappingType.Period)
			{
				return bip.Period.Number.ToString(CultureInfo.CurrentCulture);
			}
			else if (nameValue == GEMSTinNameMappingType.Location)
			{
				return bip.Location.Name;
			}
			else if (nameValue == GEMSTinNameMappingType.Group)
			{
				return bip.BlockSubset.LegacyName;
			}
			else if (nameValue == GEMSTinNameMappingType.Elevation)
			{
				// Elevation is given with three fixed decimals, so 1234.5 becomes "1234.500", with
				// the decimal separator taken from the current culture.
				return string.Format("{0:f3}", bip.BlockSubset.GetElevation());
			}
			else
			{
				// Any other mapping value leaves that name empty.
				return string.Empty;
			}
		}

		private int GetColour(IBlockSubsetInPeriod value, TriobjectHelper triobject, TrisolationHelper trisolation)
		{
			if (!triobjectColours.ContainsKey(triobject.Name))
			{
				// The index is the number of names already seen, modulo 32. The first name gets 0,
				// the 33rd wraps back to 0 and the 34th gets 1.
				triobjectColours[triobject.Name] = triobjectColours.Count % 32;
			}
			return triobjectColours[triobject.Name];
		}
	}
}
