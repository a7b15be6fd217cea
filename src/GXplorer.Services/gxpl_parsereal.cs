/*
 * Checks that a text is a plain decimal number and returns it unchanged when it is valid. Each
 * character is scanned once, and the scan stops at the first character that is not allowed.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_parsereal : GXProcedure
   {
      public gxpl_parsereal( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_RealIn ,
                           out string aP1_RealOut ,
                           out bool aP2_IsValid )
      {
         this.AV9RealIn = aP0_RealIn;
         this.AV10RealOut = "" ;
         this.AV8IsValid = false ;
         initialize();
         executePrivate();
         aP1_RealOut=this.AV10RealOut;
         aP2_IsValid=this.AV8IsValid;
      }

      private void executePrivate( )
      {
         /* Digits, at most one decimal point, and a minus sign only in front */
         AV8IsValid = true ;
         AV13Digits = 0 ;
         AV14Points = 0 ;
         AV12i = 1 ;
         // An empty input skips the loop and then fails the digit count below.
         while ( AV12i <= StringUtil.Len( AV9RealIn ) )
         {
            AV11Char = StringUtil.Substring( AV9RealIn, AV12i, 1) ;
            if ( StringUtil.StringSearch( "0123456789", AV11Char, 1) > 0 )
            {
               AV13Digits = (int)(AV13Digits+1) ;
            }
            else if ( StringUtil.StrCmp(AV11Char, ".") == 0 )
            {
               AV14Points = (int)(AV14Points+1) ;
            }
            else if ( ! ( ( StringUtil.StrCmp(AV11Char, "-") == 0 ) && ( AV12i == 1 ) ) )
            {
               AV8IsValid = false ;
               if (true) break;
            }
            AV12i = (int)(AV12i+1) ;
         }
         // Examples: - or . alone fails for lack of digits. A point at either end, as in .5 or 5.,
         // is accepted. Any exponent, plus sign, blank or thousands separator already failed in
         // the loop.
         AV8IsValid = (bool)(AV8IsValid && ( AV13Digits > 0 ) && ( AV14Points <= 1 ));
         if ( AV8IsValid )
         {
            // The text is returned as typed, without normalizing, so 007 or -0 comes back as it
            // is.
            AV10RealOut = AV9RealIn ;
         }
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV11Char = "";
         context.Gx_err = 0;
      }

      private int AV12i ;
      private int AV13Digits ;
      private int AV14Points ;
      private string AV9RealIn ;
      private string AV11Char ;
      private string AV10RealOut ;
      private bool AV8IsValid ;
   }

}
