using Diagram;
using MineSched.Graphics;
using MineSched.Model;
using MineSched.UI.Canvas2D;
using MineSched.UI.Properties;
using MineSched.Util;

namespace MineSched.UI.SetupSchedule.Detail {
  /// <summary>
  /// A diagram showing objects needed to set up the ore precedence schedule.
  /// </summary>
  public class Precedences2DCanvas : LocationsCanvas2D {

    #region Public member

    /// <summary>
    /// Gets or sets a value indicating whether the Priority Changes tab is currently visible in the containing UI form.
    /// </summary>
    /// <value>True if the Priority Changes tab is visible; otherwise, false.</value>
    public bool PriorityChangesTabVisible { get; set; }

    /// <inheritdoc />
    protected override IDiagramSynchronizer CreateDiagramSynchronizer() {
      // Replaces the base synchronizer so only locations relevant to precedences are shown.
      return new PrecedencesCanvasDiagramSynchronizer(this);
    }

    #endregion

    #region Private class

    /// <summary>
    /// A class to synchronize entities in the schedule with shape in the diagram.
    /// </summary>
    private class PrecedencesCanvasDiagramSynchronizer : LocationsCanvasDiagramSynchronizer {

      private readonly Precedences2DCanvas canvas;

      public PrecedencesCanvasDiagramSynchronizer(Precedences2DCanvas canvas)
        : base(canvas) {
        // Keeps the derived canvas type so the tab visibility flag can be read later; the base
        // class is only given the canvas as a general one.
        this.canvas = canvas;
      }

      /// <summary>
      /// Returns whether to show the given entity in the diagram.
      /// </summary>
      /// <param name="h">Entity</param>
      /// <returns>Whether to show the entity in diagram or not.</returns>
      protected override bool ShouldShowInDiagram(IMaterialHolder h) {
        // The diagram is empty of these entities until a scenario is set; the null check also
        // keeps a null scenario from reaching the section's filter, which decides using the tab
        // visibility read on each call.
        return CurrentScenario != null && Precedences2DSection.ShouldShowInDiagram(CurrentScenario, h, canvas.PriorityChangesTabVisible);
      }
    }

    #endregion
  }
}
