/*
 * Keeps a diagram in step with its data: full updates that can also tidy cluttered elements, link
 * visibility refreshes, and disposal.
 */
using System;

namespace MineSched.UI.Canvas2D
{
	public interface IDiagramSynchronizer : IDisposable
	{
		void UpdateDiagram(bool organizeClutteredElements);

		void UpdateLinkVisibility();

		void OrganizeClutteredElements();
	}
}
