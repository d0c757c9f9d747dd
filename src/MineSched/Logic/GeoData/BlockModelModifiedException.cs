/*
 * Exception with no data or message of its own beyond the base class.
 */
using System;

namespace MineSched.Logic.GeoData
{
  public class BlockModelModifiedException : Exception
  {
    public BlockModelModifiedException()
    {
    }
  }
}
