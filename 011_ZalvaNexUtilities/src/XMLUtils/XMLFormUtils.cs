/*
 * Declares two-valued success or failure results for reading and for validation.
 */
using System.Xml.Schema;


namespace ZalvaNex.Utilities.XMLUtils
{
  public enum ReadResult { Success, Failed }
  public enum ValidationResult { Success, Failed }
}
