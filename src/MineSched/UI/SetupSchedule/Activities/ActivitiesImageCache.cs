/*
 * Turns an activity type and an optional colour into a tinted icon. The indexer picks the matching
 * base image and mask from static resources, falls back to the type's default colour when none is
 * given, and passes both to a LayeredImageCache owned by this instance. The scenario is kept only
 * so the mining branch can read its configuration on each lookup.
 */
using System;
using System.Drawing;
using MineSched.Model;
using MineSched.WinForms;
using MineSched.Model.Activities;
using MineSched.UI.Properties;

namespace MineSched.UI.SetupSchedule.Activities
{
    /// <summary>
    /// Builds tinted icons per activity type by layering a base image with a colour mask. The
    /// images are shared statically across instances.
    /// </summary>
    internal class ActivitiesImageCache
    {
        /// <summary>
        /// Not checked for null here; only the Mining branch reads it, so a null scenario would
        /// show up only when a Mining image is requested.
        /// </summary>
        private readonly Scenario scenario;
        /// <summary>
        /// Per instance, unlike the static source images below; every branch of the indexer goes
        /// through it with the same null last argument.
        /// </summary>
        private readonly LayeredImageCache cache = new LayeredImageCache();
        /// <summary>
        /// These defaults apply only when the caller passes a null colour. Drilling and Backfilling
        /// both default to Gold, so with no colour set they differ only by base image and mask.
        /// </summary>
        private static readonly Color DefaultMiningColor = Color.Green;
        private static readonly Color DefaultDrillingActivityColor = Color.Gold;
        private static readonly Color DefaultBlastingActivityColor = Color.FromArgb(169, 133, 67);
        private static readonly Color DefaultBarricadingActivityColor = Color.FromArgb(255, 133, 74);
        private static readonly Color DefaultBackfillingActivityColor = Color.Gold;
        private static readonly Color DefaultCustomActivityColor = Color.DarkGray;

        /// <summary>
        /// Each base image is paired with its colour mask. Being static readonly, both are read
        /// once on first use of the class and shared by all instances.
        /// </summary>
        private static readonly Image drilling = Resources._02task_activities64;
        private static readonly Image drillingColorMask = Resources._02task_activities64_colour_mask;
        private static readonly Image blasting = Resources._60blasting64;
        private static readonly Image blastingColorMask = Resources._60blasting64_colour_mask;
        private static readonly Image barricading = Resources._61barricading64;
        private static readonly Image barricadingColorMask = Resources._61barricading64_colour_mask;
        private static readonly Image backfilling = Resources._62backfill64;
        private static readonly Image backfillingColorMask = Resources._62backfill64_colour_mask;
        private static readonly Image custom = Resources._63custom64;
        private static readonly Image customColorMask = Resources._63custom64_colour_mask;
        private static readonly Image miningSurface = Resources._12task_resources64;
        private static readonly Image miningSurfaceColorMask = Resources._12task_resources64_colour_mask;
        private static readonly Image miningUnderground = Resources._09undergroundproductionresource64;
        private static readonly Image miningUndergroundColorMask = Resources._09undergroundproductionresource64_colour_mask;

        public ActivitiesImageCache(Scenario scenario)
        {
            this.scenario = scenario;
        }

        /// <summary>
        /// A null colour falls back to the type's default colour. Mining uses a surface icon or an
        /// underground icon depending on the scenario's configuration read at the time of the call.
        /// </summary>
        public Image this[ActivityType type, Color? imageColor]
        {
            get
            {
                // Types are tested one after another. For example, Blasting with a null colour
                // reaches the Blasting branch and returns the blasting pair tinted with
                // DefaultBlastingActivityColor, while Blasting with Color.Red is tinted red.
                if (type == ActivityType.Mining)
                {
                    // Any configuration other than Surface gets the underground icon.
                    if (scenario.Configuration == ScenarioConfigurations.Surface)
                    {
                        return cache.GetImage(miningSurface, miningSurfaceColorMask, imageColor ?? DefaultMiningColor, null);
                    }

                    return cache.GetImage(miningUnderground, miningUndergroundColorMask, imageColor ?? DefaultMiningColor, null);
                }

                if (type == ActivityType.Drilling)
                {
                    // An explicit colour is passed through unchanged, even if it matches another
                    // type's default.
                    return cache.GetImage(drilling, drillingColorMask, imageColor ?? DefaultDrillingActivityColor, null);
                }

                if (type == ActivityType.Blasting)
                {
                    return cache.GetImage(blasting, blastingColorMask, imageColor ?? DefaultBlastingActivityColor, null);
                }

                if (type == ActivityType.Barricade)
                {
                    return cache.GetImage(barricading, barricadingColorMask, imageColor ?? DefaultBarricadingActivityColor, null);
                }

                if (type == ActivityType.Backfill)
                {
                    return cache.GetImage(backfilling, backfillingColorMask, imageColor ?? DefaultBackfillingActivityColor, null);
                }

                if (type == ActivityType.Custom)
                {
                    return cache.GetImage(custom, customColorMask, imageColor ?? DefaultCustomActivityColor, null);
                }

                // An ActivityType with no branch here, such as a newly added value, throws instead
                // of returning null.
                throw new InvalidOperationException("Unknown activity type:" + type);
            }
        }
    }
}
