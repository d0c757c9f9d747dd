/*
 * Picks the base, colour mask and optional highlight images for each kind of canvas item, then
 * either returns the schema's custom image or asks the shared LayeredImageCache for a tinted
 * layered icon. Colour is resolved in order: the item's own colour, then the schema default colour
 * for schema-based items, or a type default for resources. CheckDefaultSettings fills in missing
 * schema images and colours, and the Make methods then read UseCustomImage, Image and
 * DefaultImageColor from those same SchemaItemDefault objects. The collection methods assign
 * images only to collections that lack one.
 */
using System.Drawing;
using MineSched.Model;
using MineSched.Model.IO;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.WinForms;
using MineSched.WinForms.RunTimeCustomisation;
using MineSched.UI.Properties;

namespace MineSched.UI
{
	/// <summary>
	/// Builds canvas icons by layering a base image, a colour mask and an optional highlight, with
	/// results cached in one shared LayeredImageCache.
	/// </summary>
	class ScenarioImageMaker
	{
		/// <summary>
		/// Being static, this one cache serves every call, so each layered icon is requested from
		/// it rather than drawn here.
		/// </summary>
		static LayeredImageCache _LayeredImageCache = new LayeredImageCache();

		/// <summary>
		/// Each base image has a matching _colour_mask image with the same resource prefix; the
		/// pair always goes to the cache together, so a new icon kind needs both.
		/// </summary>
		static readonly Image miningLocation = Resources._05_canvas_mining_location_pit64;
		static readonly Image miningLocation_colour_mask = Resources._05_canvas_mining_location_pit64_colour_mask;
        static readonly Image undergroundMiningLocation = Resources._21canvas_mining_location_stope64;
        static readonly Image undergroundMiningLocation_colour_mask = Resources._21canvas_mining_location_stope64_colour_mask;
		static readonly Image miningLocationsCollection = Resources._211canvas_mining_locations_collection64;
		static readonly Image miningLocationsCollection_colour_mask = Resources._211canvas_mining_locations_collection64_colour_mask;
		static readonly Image fillLocation = Resources._22canvas_fill_location64;
		static readonly Image fillLocation_colour_mask = Resources._22canvas_fill_location64_colour_mask;
		static readonly Image fillLocation_colour_highlight = Resources._22canvas_fill_location64_colour_highlight;
		static readonly Image stockpile = Resources._10canvas_stockpile64;
		static readonly Image stockpile_colour_mask = Resources._10canvas_stockpile64_colour_mask;
		static readonly Image stockpile_colour_highlight = Resources._10canvas_stockpile64_colour_highlight;
		static readonly Image process = Resources._15canvas_process64;
		static readonly Image resource = Resources._12task_resources64;
		static readonly Image resource_colour_mask = Resources._12task_resources64_colour_mask;
		static readonly Image ugResource = Resources._09undergroundproductionresource64;
		static readonly Image ugResource_colour_mask = Resources._09undergroundproductionresource64_colour_mask;
		static readonly Image dev_resource = Resources._48developmentresources64;
		static readonly Image dev_resource_colour_mask = Resources._48developmentresources64_colour_mask;
		static readonly Image dev_resource_colour_highlight = Resources._48developmentresources64_colour_highlight;

		/// <summary>
		/// The same constants are used by EnsureDefaultColour, which stores a colour, and by
		/// MakeResourceImage, which falls back to them when ImageColor is null, so both paths give
		/// the same colour.
		/// </summary>
		public static readonly Color DefaultResourceColour = Color.Green;
		public static readonly Color DefaultDevResourceColour = Color.Orange;
		static readonly Image development = Resources._42setupdevelopment64;
		static readonly Image development_colour_mask = Resources._42setupdevelopment64_colour_mask;
		/// <summary>
		/// The highlight uses the same resource as the base image, but
		/// MakeDevelopmentCollectionImage never passes it.
		/// </summary>
		static readonly Image development_colour_highlight = Resources._42setupdevelopment64;

        /// <summary>
        /// Custom-image resources keep a null colour; other resources get a default colour based on
        /// their type.
        /// </summary>
        public static void EnsureDefaultColour(Resource r)
        {
            // A colour that is already set is never overwritten. For example, a resource with Blue
            // stays Blue, while a plain Resource with null gets Green and a DevelopmentResource
            // with null gets Orange.
            if (!r.UseCustomImage && r.ImageColor == null)
            {
                r.ImageColor = GetDefaultResourceColour(r);
            }
        }

        /// <summary>
        /// Only collections without an image get one, so existing images are kept.
        /// </summary>
        public static void CreateCollectionImages(Scenario scenario)
        {
            // Calling SetMiningLocationsCollectionImage directly rebuilds an image even when one
            // already exists.
            foreach (MiningLocationsCollection ml_coll in scenario.ScheduleDefinition.Collections)
            {
                if (ml_coll.Image == null)
                {
                    SetMiningLocationsCollectionImage(scenario, ml_coll);
                }
            }
        }

        public static void SetMiningLocationsCollectionImage(Scenario scenario, MiningLocationsCollection collection)
        {
            SchemaItemDefault s = scenario.DefaultSettings.MiningLocationsCollection;
            // A null collection colour falls through to the schema's DefaultImageColor inside
            // MakeDefaultImage.
            collection.Image = MakeMiningLocationsCollectionImage(s, collection.ImageColor);
        }

        public static void CreateDevelopmentCollectionImages(Scenario scenario)
        {
            foreach (MineSched.Model.DevelopmentDefinition dc in scenario.ScheduleDefinition.DevelopmentCollections)
            {
                if (dc.Image == null)
                {
                    SetDevelopmentCollectionImage(scenario, dc);
                }
            }
        }

        public static void SetDevelopmentCollectionImage(Scenario scenario, MineSched.Model.DevelopmentDefinition collection)
        {
            SchemaItemDefault s = scenario.DefaultSettings.DevelopmentCollection;
            // No highlight layer is passed here, so development collections get only the base and
            // the tinted mask.
            collection.Image = MakeDevelopmentCollectionImage(s, collection.ImageColor);
        }

        public static Color GetDefaultResourceColour(Resource r)
        {
            // Any other Resource subtype, including UndergroundProductionResource, gets the plain
            // default colour.
            if (r is DevelopmentResource)
            {
                return DefaultDevResourceColour;
            }
            else
            {
                return DefaultResourceColour;
            }
        }

        #region SetSettings

        /// <summary>
        /// Fills in only the missing defaults. Process gets Red and the others SandyBrown, and a
        /// default colour is set only together with its image.
        /// </summary>
        public static void CheckDefaultSettings(
            ScenarioConfigurations config,
            DefaultSettings s)
        {
            // The six checks are independent, and s.MiningLocationsCollection is not touched here,
            // so its image and colour stay as they were loaded.
            if (s.SurfaceMiningLocation.Image == null)
            {
                s.SurfaceMiningLocation.Image = miningLocation;
                s.SurfaceMiningLocation.DefaultImageColor = Color.SandyBrown;
            }
            if (s.UndergroundMiningLocation.Image == null)
            {
                s.UndergroundMiningLocation.Image = undergroundMiningLocation;
                s.UndergroundMiningLocation.DefaultImageColor = Color.SandyBrown;
            }
            if (s.FillLocation.Image == null)
            {
                s.FillLocation.Image = fillLocation;
                s.FillLocation.DefaultImageColor = Color.SandyBrown;
            }
            if (s.Stockpile.Image == null)
            {
                s.Stockpile.Image = stockpile;
                s.Stockpile.DefaultImageColor = Color.SandyBrown;
            }
            if (s.Process.Image == null)
            {
                s.Process.Image = process;
                s.Process.DefaultImageColor = Color.Red;
            }
            if (s.DevelopmentCollection.Image == null)
            {
                s.DevelopmentCollection.Image = development;
                s.DevelopmentCollection.DefaultImageColor = Color.SandyBrown;
            }
        }
        #endregion

        #region Creation
        /// <summary>
        /// Only Pit locations get the pit icon; every other configuration uses the stope icon.
        /// </summary>
        internal static Image MakeMiningLocationImage(SchemaItemDefault settings, Color? color, LocationDefinition location)
        {
            // Uses only the location's Configuration; the rest of the location has no effect on
            // the icon.
            return MakeMiningLocationImage(settings, color, location.Configuration);
        }

        internal static Image MakeMiningLocationImage(SchemaItemDefault settings, Color? color, LocationDefinition.LocationConfiguration configuration)
        {
			// Surface gets the pit images; every other configuration value gets the stope images.
			if (configuration == LocationDefinition.LocationConfiguration.Surface)
			{
				return MakeDefaultImage(settings, miningLocation, miningLocation_colour_mask, color);
			}
			else
			{
				return MakeDefaultImage(settings, undergroundMiningLocation, undergroundMiningLocation_colour_mask, color);
			}
        }

        internal static Image MakeMiningLocationsCollectionImage(SchemaItemDefault settings, Color? color)
        {
            return MakeDefaultImage(settings, miningLocationsCollection, miningLocationsCollection_colour_mask, color);
        }

		internal static Image MakeFillLocationImage(SchemaItemDefault settings, Color? color)
		{
			// Fill locations and stockpiles are the only schema-based icons given a highlight
			// layer.
			return MakeDefaultImage(settings, fillLocation, fillLocation_colour_mask, color, fillLocation_colour_highlight);
		}

		internal static Image MakeStockpileImage(SchemaItemDefault settings, Color? color)
		{
            return MakeDefaultImage(settings, stockpile, stockpile_colour_mask, color, stockpile_colour_highlight);
		}

		internal static Image MakeDevelopmentCollectionImage(SchemaItemDefault settings, Color? color)
		{
            return MakeDefaultImage(settings, development, development_colour_mask, color);
		}

		internal static Image MakeProcessImage(SchemaItemDefault settings)
		{
            // With no colour mask, a process icon takes no colour argument, so the same icon is
            // returned whatever the item's colour.
            return MakeDefaultImage(settings, process);
		}

		/// <summary>
		/// Ignores the schema default settings and UseCustomImage and always builds a layered
		/// image. DevelopmentResource is checked first, and only it has a highlight layer.
		/// </summary>
		internal static Image MakeResourceImage(Resource r)
		{
            // If ImageColor is null because EnsureDefaultColour was never called, the type default
            // is still used, so a DevelopmentResource with null ImageColor is drawn in Orange.
            if (r is DevelopmentResource)
            {
                return _LayeredImageCache.GetImage(dev_resource, dev_resource_colour_mask, r.ImageColor ?? DefaultDevResourceColour, dev_resource_colour_highlight);
            }
            if (r is UndergroundProductionResource)
            {
                // A null highlight means only the base and the tinted mask are layered.
                return _LayeredImageCache.GetImage(ugResource, ugResource_colour_mask, r.ImageColor ?? DefaultResourceColour, null);
            }
            else
            {
                return _LayeredImageCache.GetImage(resource, resource_colour_mask, r.ImageColor ?? DefaultResourceColour, null);
            }
		}
		#endregion

        /// <summary>
        /// Process icons have no colour mask, so the base image is returned as it is, with no
        /// tinting.
        /// </summary>
        static Image MakeDefaultImage(SchemaItemDefault s, Image imageBase)
        {
            // When UseCustomImage is set, s.Image is returned exactly as stored.
            if (s.UseCustomImage)
            {
                return s.Image;
            }
            else
            {
                return imageBase;
            }
        }

        static Image MakeDefaultImage(SchemaItemDefault s, Image imageBase, Image imageColour, Color? color)
        {
            // Passes a null highlight, so callers using this overload get two layers only.
            return MakeDefaultImage(s, imageBase, imageColour, color, null);
        }

        /// <summary>
        /// A custom image overrides the layered icon entirely, and the colour is then ignored. With
        /// no colour given, the schema default colour is used.
        /// </summary>
        static Image MakeDefaultImage(SchemaItemDefault s, Image imageBase, Image imageColour, Color? color, Image imageHighlight)
        {
            Image image;
            if (s.UseCustomImage)
            {
                image = s.Image;
            }
            else
            {
                // For example, MakeStockpileImage(s, null) after CheckDefaultSettings tints with
                // SandyBrown, while MakeStockpileImage(s, Color.Blue) tints with Blue.
                image = _LayeredImageCache.GetImage(imageBase, imageColour, color ?? s.DefaultImageColor, imageHighlight);
            }
            return image;
        }
	}
}
