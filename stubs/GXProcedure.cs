// Stand-in for the GeneXus runtime: GXProcedure, the base class of every generated procedure.
using System;
using GeneXus.Application;

namespace GeneXus.Procedure
{
   public abstract class GXProcedure
   {
      protected IGxContext context;
      protected bool IsMain;

      public abstract void initialize( );

      // A procedure ends here; what it wrote to the console is flushed.
      protected void exitApplication( )
      {
         Console.Out.Flush();
      }
   }
}
