/*
 * Checks a date-time text and writes it in one form, with a blank separator and seconds. The first
 * 10 characters go to gxpl_parsedate, character 11 must be a blank or T, and the rest is the time.
 * The time is padded to seconds when only hours and minutes are given, then checked by writing it
 * back and comparing.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_parsedatetime : GXProcedure
   {
      public gxpl_parsedatetime( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_DateTimeIn ,
                           out string aP1_DateTimeOut ,
                           out bool aP2_IsValid )
      {
         this.AV9DateTimeIn = aP0_DateTimeIn;
         this.AV10DateTimeOut = "" ;
         this.AV8IsValid = false ;
         initialize();
         executePrivate();
         aP1_DateTimeOut=this.AV10DateTimeOut;
         aP2_IsValid=this.AV8IsValid;
      }

      private void executePrivate( )
      {
         /* YYYY-MM-DD HH:MM[:SS], with a blank or a T between date and time, written as YYYY-MM-DD HH:MM:SS */
         new gxpl_parsedate(context ).execute( StringUtil.Substring( AV9DateTimeIn, 1, 10), out  AV11DateOut, out  AV8IsValid) ;
         // If the date part failed, IsValid stays false through the AND below, although the time
         // is still parsed.
         AV12Separator = StringUtil.Substring( AV9DateTimeIn, 11, 1) ;
         AV13Time = StringUtil.Substring( AV9DateTimeIn, 12, 8) ;
         // Exactly five characters means HH:MM. Example: 09:30 becomes 09:30:00. A date alone
         // gives an empty time, which never matches 00:00:00 and so is invalid.
         if ( StringUtil.Len( AV13Time) == 5 )
         {
            AV13Time = AV13Time + ":00" ;
         }
         AV14Hour = (int)(NumberUtil.Val( StringUtil.Substring( AV13Time, 1, 2), ".")) ;
         AV15Minute = (int)(NumberUtil.Val( StringUtil.Substring( AV13Time, 4, 2), ".")) ;
         AV16Second = (int)(NumberUtil.Val( StringUtil.Substring( AV13Time, 7, 2), ".")) ;
         // Rebuilding the time with zero padding and comparing it with the input rejects one-digit
         // parts, separators other than : and extra characters within the eight that were taken.
         AV17Text = StringUtil.PadL( StringUtil.Trim( StringUtil.Str( (decimal)(AV14Hour), 2, 0)), 2, "0") + ":" + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( (decimal)(AV15Minute), 2, 0)), 2, "0") + ":" + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( (decimal)(AV16Second), 2, 0)), 2, "0") ;
         // The length limit of 19 rejects anything after the seconds, since only eight time
         // characters were taken. The hour, minute and second limits catch values that pass the
         // format check, such as 25:00:00.
         AV8IsValid = (bool)(AV8IsValid && ( ( StringUtil.StrCmp(AV12Separator, " ") == 0 ) || ( StringUtil.StrCmp(AV12Separator, "T") == 0 ) ) && ( StringUtil.Len( AV9DateTimeIn) <= 19 ) && ( StringUtil.StrCmp(AV17Text, AV13Time) == 0 ) && ( AV14Hour < 24 ) && ( AV15Minute < 60 ) && ( AV16Second < 60 ));
         if ( AV8IsValid )
         {
            // Example: a date, then T, then 09:30 comes back as the date, a blank and 09:30:00.
            AV10DateTimeOut = AV11DateOut + " " + AV13Time ;
         }
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV11DateOut = "";
         AV12Separator = "";
         AV13Time = "";
         AV17Text = "";
         context.Gx_err = 0;
      }

      private int AV14Hour ;
      private int AV15Minute ;
      private int AV16Second ;
      private string AV9DateTimeIn ;
      private string AV10DateTimeOut ;
      private string AV11DateOut ;
      private string AV12Separator ;
      private string AV13Time ;
      private string AV17Text ;
      private bool AV8IsValid ;
   }

}
