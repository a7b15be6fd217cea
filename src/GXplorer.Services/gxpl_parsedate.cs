/*
 * Checks that a text is a date that exists, written exactly as YYYY-MM-DD, and returns the text
 * unchanged when it is.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_parsedate : GXProcedure
   {
      public gxpl_parsedate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_DateIn ,
                           out string aP1_DateOut ,
                           out bool aP2_IsValid )
      {
         this.AV9DateIn = aP0_DateIn;
         this.AV10DateOut = "" ;
         this.AV8IsValid = false ;
         initialize();
         executePrivate();
         aP1_DateOut=this.AV10DateOut;
         aP2_IsValid=this.AV8IsValid;
      }

      private void executePrivate( )
      {
         /* YYYY-MM-DD, and a date that exists */
         AV11Date = context.localUtil.YMDToD( (int)(NumberUtil.Val( StringUtil.Substring( AV9DateIn, 1, 4), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV9DateIn, 6, 2), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV9DateIn, 9, 2), "."))) ;
         // Characters 1 to 4, 6 to 7 and 9 to 10 are read as numbers, and the date is written back
         // in zero-padded form and compared with the input. This rejects a one-digit month such as
         // 5 instead of 05, any separator other than -, trailing text, and a day that the
         // conversion does not keep, such as 30 in month 02.
         AV12Text = StringUtil.PadL( StringUtil.Trim( StringUtil.Str( (decimal)(AV11Date.Year), 4, 0)), 4, "0") + "-" + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( (decimal)(AV11Date.Month), 2, 0)), 2, "0") + "-" + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( (decimal)(AV11Date.Day), 2, 0)), 2, "0") ;
         // An input that converts to the empty date, the value initialize also sets, is rejected
         // here.
         AV8IsValid = (bool)(( AV11Date != DateTime.MinValue ) && ( StringUtil.StrCmp(AV12Text, AV9DateIn) == 0 ));
         if ( AV8IsValid )
         {
            // The input itself is returned; the comparison has already shown it equals the
            // formatted text.
            AV10DateOut = AV9DateIn ;
         }
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV11Date = DateTime.MinValue;
         AV12Text = "";
         context.Gx_err = 0;
      }

      private string AV9DateIn ;
      private string AV10DateOut ;
      private string AV12Text ;
      private bool AV8IsValid ;
      private DateTime AV11Date ;
   }

}
