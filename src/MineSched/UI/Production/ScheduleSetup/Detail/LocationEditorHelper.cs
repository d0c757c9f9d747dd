/*
 * Keeps a location editor's name box, colour menu item and picture menu in step with the selected
 * location objects, and rebuilds location images from a schema default and a colour. How the name
 * box is bound, and whether it is read-only, depends on how many objects are selected. Colour
 * changes go through SetLocationsColour and SetLocationColour, which pick an image maker by the
 * location's runtime type. Custom images come from a PNG file the user chooses and are scaled down
 * before being applied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.UI.Core.ColorPicking;
using MineSched.UI.DX;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.WinForms;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    public static class LocationEditorHelper
    {
        public static void SetSelectionBindingSource(ILocationEditor editor)
        {
            // The binding source always takes the first selected object, so SelectedObjects must
            // hold at least one entry or this line throws.
            editor.SelectionBindingSource.DataSource = editor.SelectedObjects[0];
            if (editor.SelectedObjects.Length == 1)
            {
                editor.TextEditNameControl.CausesValidation = true;
                // WinForms throws when a second binding is added for the same control property, so
                // old bindings are cleared before "Text" is bound again.
                editor.TextEditNameControl.DataBindings.Clear();
                editor.TextEditNameControl.DataBindings.Add("Text", editor.SelectionBindingSource.DataSource,
                                                            "Name");
            }
            else
            {
                // With several objects selected there is no single Name to bind, so leaving the
                // box does not trigger validation.
                editor.TextEditNameControl.CausesValidation = false;
            }
        }

        public static void UpdateTextEditControl(ILocationEditor editor)
        {
            switch (editor.Count)
            {
                case 0:
                    editor.TextEditNameControl.Properties.ReadOnly = true;
                    break;

                case 1:
                    // A single mining locations collection or development definition keeps a
                    // locked name; any other single selection can be renamed.
                    var namePropertyLockedForCapping = MaterialMovementHelper.IsMiningLocationsCollection(editor.SelectedObjects[0]) || MaterialMovementHelper.IsDevelopmentDefinition(editor.SelectedObjects[0]); 
                var nameEditable = !namePropertyLockedForCapping ;

                    editor.TextEditNameControl.Properties.ReadOnly = !nameEditable;
                    editor.TextEditNameControl.Text = editor.SelectedObjects[0].Name;
                    break;

                default:
                    editor.TextEditNameControl.Properties.ReadOnly = true;
                    // Names are joined with a space after each, so "A" and "B" show as "A B " with
                    // a trailing space.
                    editor.TextEditNameControl.Text = editor.SelectedObjects.Aggregate(string.Empty, (current, selectedObject) => current + selectedObject.Name + " ");
                    break;
            }
        }


        public static void ResetToDefaultImage(BaseLocationDefinition[] locations, SchemaItemDefault schemaItemDefault)
        {
            // An empty array does nothing.
            if (locations.Count() > 0)
            {
                // Passing true overwrites locations that use a custom image as well, giving them
                // the default colour's image.
                SetLocationsColour(locations, schemaItemDefault, schemaItemDefault.DefaultImageColor, true);
            }
        }

        public static Color? GetCurrentSelectedColor(this ILocationEditor editor)
        {
            if (editor.SelectedObjects.Any())
            {
                // A location with no colour counts as the editor's default colour, so unset and
                // default-coloured locations read as one uniform colour.
                var colors = editor.SelectedObjects.Select(s => s.ImageColor ?? editor.DefaultImageColour).ToArray();
                var first = colors[0];
                if (colors.All(c => ColorComparer.ColorEquals(first, c)))
                {
                    return first;
                }
                // Null means the selection has mixed colours, as it does for an empty selection
                // below.
                return null;
            }
            return null;
        }
        public static void SetLocationsColour(BaseLocationDefinition[] locations, SchemaItemDefault schemaItemDefault, Color? colour, bool resetToDefaultImage)
        {
            foreach (var loc in locations)
            {
                SetLocationColour(loc, schemaItemDefault, colour, resetToDefaultImage);
            }
        }

        public static void SetLocationColour(IHasImage location, SchemaItemDefault schemaItemDefault, Color? colour, bool resetToDefaultImage)
        {
            // A location with a custom image keeps it unless a reset is forced.
            if (!location.UseCustomImage || resetToDefaultImage)
            {
                bool useCustomImage = schemaItemDefault.UseCustomImage;
                // The schema default's flag is switched off while the image is built and put back
                // at the end, so callers see it unchanged.
                schemaItemDefault.UseCustomImage = false;

                location.ImageColor = colour;

                if (location is MiningLocationsCollection)
                {
                    // SetImage gets false here and true in LoadCustomImage.
                    location.SetImage(ScenarioImageMaker.MakeMiningLocationsCollectionImage(schemaItemDefault, colour), false);
                }
                else if (location is DevelopmentDefinition)
                {
                    location.SetImage(ScenarioImageMaker.MakeDevelopmentCollectionImage(schemaItemDefault, colour), false);
                }
                else if (location is ProcessDefinition)
                {
                    // The process image does not take the colour, although ImageColor is still
                    // stored above.
                    location.SetImage(ScenarioImageMaker.MakeProcessImage(schemaItemDefault), false);
                }
                else if (location is StockpileDefinition)
                {
                    location.SetImage(ScenarioImageMaker.MakeStockpileImage(schemaItemDefault, colour), false);
                }
                else if (location is LocationDefinition)
                {
                    var loc = ((LocationDefinition)location);

                    // Fill locations get the fill image; every other location type gets the mining
                    // location image, which also receives the location itself.
                    if (loc.LocationType == LocationDefinition.LocationTypes.Fill)
                    {
                        location.SetImage(ScenarioImageMaker.MakeFillLocationImage(schemaItemDefault, colour), false);
                    }
                    else
                    {
                        location.SetImage(ScenarioImageMaker.MakeMiningLocationImage(schemaItemDefault, colour, loc), false);
                    }
                }

                schemaItemDefault.UseCustomImage = useCustomImage;
            }
        }

        public static void RandomiseLocationsColor(this IHasImage[] locations, SchemaItemDefault schemaItemDefault)
        {
            foreach (var loc in locations)
            {
                if (!loc.UseCustomImage) //only change colour for default icons
                {
                    // Each location gets its own random colour, drawn from that location's
                    // ColorsList.
                    SetLocationColour(loc, schemaItemDefault, ColorHelper.GetRandomColor(loc.ColorsList()), false);
                }
            }
        }

        public static void LoadCustomImage(IEnumerable<IHasImage> locations)
        {
            var filename = string.Empty;

            // Nothing happens if the dialog returns false.
            if (FileDialogHelper.OpenFile(ref filename, Localizer.Format(() => Properties.Resources.ChooseImageFile_Title), FileTypes.PNG))
            {
                try
                {
                    // One scaled image instance is shared by all the locations.
                    Image img = GraphicsHelper.CreateScaledDownImage(Image.FromFile(filename));
                    foreach (var location in locations)
                    {
                        location.SetImage(img, true);
                    }
                }
                catch (Exception)
                {
                    // Any failure to read or scale the file, or to set an image, shows an error
                    // dialog naming the file. Locations set before the failure keep their new
                    // image.
                    VistaDialog.ShowFromXML(() => Properties.DialogResources.ScheduleSetup_ErrorReadingImage, filename);
                }
            }
        }
        
        public static void SetupPictureEditMenu(ILocationEditor editor, bool allowCustomImages = true)
        {
            editor.ResetToDefaultImageMenuOption.Visibility = BarItemVisibility.Always;
            editor.ResetToDefaultImageMenuOption.Enabled = true;
            // When custom images are not allowed, the load option is both hidden and disabled.
            editor.LoadCustomImageMenuOption.Visibility = allowCustomImages ? BarItemVisibility.Always : BarItemVisibility.Never;
            editor.LoadCustomImageMenuOption.Enabled = allowCustomImages;

            if (editor.ColourEditMenuOption != null)
	        {
                // The colour item is hidden when CustomImages equals Count, because colour changes
                // only reach locations that do not use a custom image.
                if (editor.CustomImages == editor.Count)
                {
                    editor.ColourEditMenuOption.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    editor.ColourEditMenuOption.Visibility = BarItemVisibility.Always;
                    // A mixed or empty selection shows no colour, because GetCurrentSelectedColor
                    // returns null.
                    editor.ColourEditMenuOption.EditValue = editor.GetCurrentSelectedColor();
                }
	        }

        }
    }
}
