/*
 * Groups a source range and a target range with a sorted list of two-dimensional object arrays
 * keyed by string, where each range is a start and an end integer.
 */
using System;
using System.Collections.Generic;

namespace Torderel.SolvaVel.Server.Workflow
{
  internal sealed class Block
  {
    public Block()
    {
      // DataList has no setter, so this list is the only instance and callers add to it rather
      // than replace it.
      DataList = new SortedList<string, object[,]>(13);
    }

    public Int32 TargetStart
    {
      get;
      set;
    }

    public Int32 TargetEnd
    {
      get;
      set;
    }

    public Int32 SourceStart
    {
      get;
      set;
    }

    public Int32 SourceEnd
    {
      get;
      set;
    }

    public SortedList<String, Object[,]> DataList
    {
      get;
    }
  }
}
