/*
 * Exception that carries the name of the rejected file along with the caller's message.
 */
using System;

namespace MineSched.Logic.GeoData
{
  public class IncompatibleDataSourceException: Exception
  {
    private string _Filename;
    public IncompatibleDataSourceException(string filename, string message): base(message)
    {
      _Filename = filename;
    }

    public string Filename { get { return _Filename; } }
  }
}
