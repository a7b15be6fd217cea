/*
 * Tells whether a field has any date grouping turned on: the answer is true when at least one of
 * the year, semester, quarter, month or day-of-week flags in its Grouping is set.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_anygroupingfield : GXProcedure
   {
      public gxpl_anygroupingfield( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public bool executeUdp( Sdtgxpl_Field aP0_Field )
      {
         this.AV8Field = aP0_Field;
         // The result is reset to false on every call, so a reused instance never returns an
         // earlier answer.
         this.AV9AnyGroupingField = false ;
         initialize();
         executePrivate();
         return AV9AnyGroupingField ;
      }

      private void executePrivate( )
      {
         AV9AnyGroupingField = ( AV8Field.gxTpr_Grouping.gxTpr_Groupbyyear || AV8Field.gxTpr_Grouping.gxTpr_Groupbysemester || AV8Field.gxTpr_Grouping.gxTpr_Groupbyquarter || AV8Field.gxTpr_Grouping.gxTpr_Groupbymonth || AV8Field.gxTpr_Grouping.gxTpr_Groupbydayofweek );
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         context.Gx_err = 0;
      }

      private bool AV9AnyGroupingField ;
      private Sdtgxpl_Field AV8Field ;
   }

}
