/*
 * Describes one sort setting by name, column numbers and option ints.
 */
namespace Torderel.SolvaVel.Interface.DataObjects {
  using System;

  public sealed class SortSetting {
    public string  Name { get; set; }
	public int Spalte { get; set; }
	public string Zusatzspalte { get; set; }
	public int DataOption { get; set; }
	public int AlphaNum { get; set; }
	/// <summary>
	/// The int is compared with Double.Epsilon, so only values of 1 or more count: 0 or -1 give
	/// false.
	/// </summary>
	public bool IsAlphaNum => AlphaNum > Double.Epsilon;
  }
}
