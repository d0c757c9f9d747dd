/*
 * Maps GEMS workspace type and subtype pairs onto the WorkspaceTypes flag set, and converts those
 * flags to and from upper-case names. Within TYPE_POLYLINE, the polygon subtype test separates
 * polygons from polylines; both the type filter and the icon choice in WorkspaceBrowser depend on
 * it. Each name maps to exactly one flag, so an array from ToStrings converts back by OR-ing the
 * result of each entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharedGeometryModelWrapper.Gems;

namespace MineSched.UI.GEMS
{
	public static class WorkspaceTypesExtensions
	{
		public static bool IsPolygonWorkspaceType(this WorkspaceSubtype workspaceSubtype)
		{
			return WorkspaceHelper.IsPolygonSubtype(workspaceSubtype);
		}

		/// <summary>
		/// Tests only the flag for the workspace's category. A polyline with a polygon subtype
		/// needs Polygon, while a null or non-polygon subtype needs Polyline. All three block model
		/// types need BlockModel, and unlisted types give false. For example, with Point|Tin,
		/// TYPE_TIN gives true and TYPE_POINTAREA gives false.
		/// </summary>
		public static bool Contains(this WorkspaceTypes workspaceTypes, WorkspaceType workspaceType, WorkspaceSubtype? workspaceSubtype)
		{
			switch (workspaceType)
			{
				case WorkspaceType.TYPE_POINT:
					return (workspaceTypes & WorkspaceTypes.Point) == WorkspaceTypes.Point;
				case WorkspaceType.TYPE_POLYLINE:
					if (workspaceSubtype.HasValue && workspaceSubtype.Value.IsPolygonWorkspaceType())
					{
						return (workspaceTypes & WorkspaceTypes.Polygon) == WorkspaceTypes.Polygon;
					}

					return (workspaceTypes & WorkspaceTypes.Polyline) == WorkspaceTypes.Polyline;
				case WorkspaceType.TYPE_TIN:
					return (workspaceTypes & WorkspaceTypes.Tin) == WorkspaceTypes.Tin;
				case WorkspaceType.TYPE_BLOCKMODEL_V54:
				case WorkspaceType.TYPE_BLOCKMODEL:
				case WorkspaceType.TYPE_BLOCKS:
					return (workspaceTypes & WorkspaceTypes.BlockModel) == WorkspaceTypes.BlockModel;
				case WorkspaceType.TYPE_POINTAREA:
					return (workspaceTypes & WorkspaceTypes.PointArea) == WorkspaceTypes.PointArea;
				case WorkspaceType.TYPE_TUNNEL:
					return (workspaceTypes & WorkspaceTypes.Tunnel) == WorkspaceTypes.Tunnel;
			}
			return false;
		}

		public static string[] ToStrings(this WorkspaceTypes workspaceType)
		{
			return WorkspaceTypeStrings(workspaceType).ToArray();
		}

		/// <summary>
		/// Yields names in a fixed order (Point, PointArea, Polygon, Polyline, Tin, Tunnel,
		/// BlockModel), whatever order the flags were combined in; for example, Tin|Point gives
		/// "POINT", "TIN". A zero value gives an empty sequence.
		/// </summary>
		private static IEnumerable<string> WorkspaceTypeStrings(WorkspaceTypes workspaceType)
		{
			if (workspaceType == 0)
			{
				yield break;
			}

			if ((workspaceType & WorkspaceTypes.Point) == WorkspaceTypes.Point)
			{
				yield return "POINT";
			}
			if ((workspaceType & WorkspaceTypes.PointArea) == WorkspaceTypes.PointArea)
			{
				yield return "POINTAREA";
			}
			if ((workspaceType & WorkspaceTypes.Polygon) == WorkspaceTypes.Polygon)
			{
				yield return "POLYGON";
			}
			if ((workspaceType & WorkspaceTypes.Polyline) == WorkspaceTypes.Polyline)
			{
				yield return "POLYLINE";
			}
			if ((workspaceType & WorkspaceTypes.Tin) == WorkspaceTypes.Tin)
			{
				yield return "TIN";
			}
			if ((workspaceType & WorkspaceTypes.Tunnel) == WorkspaceTypes.Tunnel)
			{
				yield return "TUNNEL";
			}
			if ((workspaceType & WorkspaceTypes.BlockModel) == WorkspaceTypes.BlockModel)
			{
				yield return "BLOCKMODEL";
			}
		}

		/// <summary>
		/// Matches one name, ignoring case, so "tin" gives Tin. Any other input, including null or
		/// several names joined together, falls through to All.
		/// </summary>
		public static WorkspaceTypes WorkspaceTypeFromString(string workspaceTypeString)
		{
			if (String.Compare(workspaceTypeString, "POINT", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return WorkspaceTypes.Point;
			}
			if (String.Compare(workspaceTypeString, "POINTAREA", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return WorkspaceTypes.PointArea;
			}
			if (String.Compare(workspaceTypeString, "POLYGON", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return WorkspaceTypes.Polygon;
			}
			if (String.Compare(workspaceTypeString, "POLYLINE", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return WorkspaceTypes.Polyline;
			}
			if (String.Compare(workspaceTypeString, "TIN", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return WorkspaceTypes.Tin;
			}
			if (String.Compare(workspaceTypeString, "TUNNEL", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return WorkspaceTypes.Tunnel;
			}
			if (String.Compare(workspaceTypeString, "BLOCKMODEL", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return WorkspaceTypes.BlockModel;
			}
			return WorkspaceTypes.All;
		}
	}
}
