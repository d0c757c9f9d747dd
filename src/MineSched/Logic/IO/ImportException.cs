using System;

namespace MineSched.Logic.IO {
  /// <summary>
  /// Exception raised when Importing data to MineSched failes.
  /// </summary>
  public class ImportException : Exception {
    /// <summary>
    /// Default constructor
    /// </summary>
    public ImportException() : base() { }

    /// <summary>
    /// Carries a message for the user describing why the import failed.
    /// </summary>
    public ImportException(string message) : base(message) { }
  }
}
