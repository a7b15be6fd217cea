/*
 * Tells whether a field offers grouping options. The answer is true only when the field's type
 * code is D or T.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_hasgroupingoptions : GXProcedure
   {
      public gxpl_hasgroupingoptions( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// The answer is returned as a value instead of an out parameter, so callers can use the call
      /// directly in a condition.
      /// </summary>
      public bool executeUdp( Sdtgxpl_Field aP0_Field )
      {
         this.AV8Field = aP0_Field;
         this.AV9HasGroupingOptions = false ;
         initialize();
         executePrivate();
         return AV9HasGroupingOptions ;
      }

      /// <summary>
      /// Any other type code, including an empty one, gives false.
      /// </summary>
      private void executePrivate( )
      {
         /* Only dates and datetimes group by year, semester, quarter, month and day of week */
         AV9HasGroupingOptions = ( ( StringUtil.StrCmp(AV8Field.gxTpr_Gxtype, "D") == 0 ) || ( StringUtil.StrCmp(AV8Field.gxTpr_Gxtype, "T") == 0 ) );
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

      private bool AV9HasGroupingOptions ;
      private Sdtgxpl_Field AV8Field ;
   }

}
