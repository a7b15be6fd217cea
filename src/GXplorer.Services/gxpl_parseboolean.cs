/*
 * Checks a text as a boolean and writes it as true or false. Surrounding blanks and letter case
 * are ignored. Any other text sets IsValid false and leaves the output empty.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_parseboolean : GXProcedure
   {
      public gxpl_parseboolean( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_BooleanIn ,
                           out string aP1_BooleanOut ,
                           out bool aP2_IsValid )
      {
         this.AV9BooleanIn = aP0_BooleanIn;
         this.AV10BooleanOut = "" ;
         this.AV8IsValid = false ;
         initialize();
         executePrivate();
         aP1_BooleanOut=this.AV10BooleanOut;
         aP2_IsValid=this.AV8IsValid;
      }

      private void executePrivate( )
      {
         /* true, false, 1 or 0, in any case, written as true or false */
         AV11Value = StringUtil.Lower( StringUtil.Trim( AV9BooleanIn));
         // IsValid is assumed true here and withdrawn only in the final else. Examples: " TRUE "
         // gives true, "0" gives false, and "yes" is invalid with empty output.
         AV8IsValid = true ;
         if ( ( StringUtil.StrCmp(AV11Value, "true") == 0 ) || ( StringUtil.StrCmp(AV11Value, "1") == 0 ) )
         {
            AV10BooleanOut = "true" ;
         }
         else if ( ( StringUtil.StrCmp(AV11Value, "false") == 0 ) || ( StringUtil.StrCmp(AV11Value, "0") == 0 ) )
         {
            AV10BooleanOut = "false" ;
         }
         else
         {
            AV8IsValid = false ;
         }
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV11Value = "";
         context.Gx_err = 0;
      }

      private string AV9BooleanIn ;
      private string AV10BooleanOut ;
      private string AV11Value ;
      private bool AV8IsValid ;
   }

}
