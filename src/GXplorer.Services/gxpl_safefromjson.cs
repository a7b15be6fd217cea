/*
 * Parses a JSON text into a collection of strings and reports in IsValid whether FromJSonString
 * succeeded.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_safefromjson : GXProcedure
   {
      public gxpl_safefromjson( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_JSON ,
                           out IGxCollection aP1_Values ,
                           out bool aP2_IsValid )
      {
         this.AV8JSON = aP0_JSON;
         // A new collection is made for each call, so the one returned is not shared with an
         // earlier call.
         this.AV9Values = new GxSimpleCollection() ;
         this.AV10IsValid = false ;
         initialize();
         executePrivate();
         aP1_Values=this.AV9Values;
         aP2_IsValid=this.AV10IsValid;
      }

      private void executePrivate( )
      {
         /* Text that is not a JSON array leaves the collection empty and is not valid */
         AV9Values.Clear();
         // IsValid is exactly what FromJSonString returns. Because the collection was cleared just
         // before, values from an earlier parse are never mixed in.
         AV10IsValid = AV9Values.FromJSonString(AV8JSON);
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

      private string AV8JSON ;
      private bool AV10IsValid ;
      [ObjectCollection(ItemType=typeof( string ))]
      private IGxCollection AV9Values ;
   }

}
