/*
 * Declares an internal class with no members, visible only within this assembly.
 */
namespace Torderel.SolvaVel.Interface.DataObjects.Export {
  class ExportItem {
  }
}
