/*
 * Keeps count records in insertion order, gives each new one the next row after StartRow and fills
 * its Tagessaldo from a workbook macro.
 */
using System;
using System.Collections.Generic;

namespace Torderel.SolvaVel.Interface.DataObjects {
  public sealed class ZaehlprotokollList {
    private readonly RunningContext context;

    public ZaehlprotokollList( RunningContext context ) {
      this.context = context;
	  Zaehlprotokolle = new List<Zaehlprotokoll>();
    }

    public List<Zaehlprotokoll> Zaehlprotokolle { get; }

    public int StartRow{ get; set; }
    public Zaehlprotokoll AddNewZaehlprotokoll(DateTime dt) {


      const int DefaultTagessaldo = 1000;
      var zaehlprotokoll = new Zaehlprotokoll();
      zaehlprotokoll.NewRow( dt );
      // Row uses the count taken before the add: StartRow 5 with two existing records gives row 7.
      zaehlprotokoll.Row = StartRow + Zaehlprotokolle.Count;
      Zaehlprotokolle.Add( zaehlprotokoll );

      try {
        // The record is already in the list, so it stays there whatever the macro call does.
        var tagessaldo = context.ExcelLegacyWrapper.RunMacro( context.Workbook.Name , 
                                                              "GetTagessaldo", 
                                                              null , 
                                                              dt );
        zaehlprotokoll.Tagessaldo = tagessaldo;
      }
	    catch ( System.Runtime.InteropServices.COMException )
	    {
		    // A COMException or SolvaVelException falls back to 1000; any other exception
		    // propagates to the caller.
		    zaehlprotokoll.Tagessaldo = DefaultTagessaldo;
	    }
	    catch ( SolvaVelException )
	    {
		    zaehlprotokoll.Tagessaldo = DefaultTagessaldo;
	    }

	    return zaehlprotokoll;
    }
  }
}
