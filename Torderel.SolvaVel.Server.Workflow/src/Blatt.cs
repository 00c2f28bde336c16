/*
 * Holds three settable integer counts, Ok, Leer and Fehler, each starting at zero.
 */
namespace Torderel.SolvaVel.Server.Workflow
{
  internal class Blatt
  {
    public int Ok
    {
      get;
      set;
    }

    public int Leer
    {
      get;
      set;
    }

    public int Fehler
    {
      get;
      set;
    }
  }
}
