/*
 * Interface for a per-node bitmap cache that raises events when heading or location resources
 * update.
 */
using System.Drawing;
using System;
using MineSched.Model.Development;

namespace MineSched.Graphics
{
	public interface IResourceAllocationImageCache
	{
		Bitmap Get(ISequenceNode node);
		event EventHandler UpdatedHeadingResources;
		event EventHandler UpdatedLocationResources;
	}
}
