/*
 * Decides whether a count field must be added. The answer is true only when the caller says a data
 * field is needed and no field in the list is already on the Data axis.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_quantityfieldneeded : GXProcedure
   {
      public gxpl_quantityfieldneeded( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( bool aP0_SomeDataFieldNeeded ,
                           IGxCollection aP1_Fields ,
                           out bool aP2_QuantityFieldNeeded )
      {
         this.AV8SomeDataFieldNeeded = aP0_SomeDataFieldNeeded;
         this.AV9Fields = aP1_Fields;
         this.AV10QuantityFieldNeeded = false ;
         initialize();
         executePrivate();
         aP2_QuantityFieldNeeded=this.AV10QuantityFieldNeeded;
      }

      private void executePrivate( )
      {
         /* A data field is needed and no field stands on the Data axis */
         AV10QuantityFieldNeeded = AV8SomeDataFieldNeeded;
         AV12GXV1 = 1;
         // The loop stops once a Data field is found, and does not run at all when the flag starts
         // false. An empty list therefore leaves the flag as passed in. Example: flag true and
         // fields only on Rows gives true, while one gxpl_makefield field of type N gives false.
         while ( AV10QuantityFieldNeeded && ( AV12GXV1 <= AV9Fields.Count ) )
         {
            AV11Field = ((Sdtgxpl_Field)AV9Fields.Item(AV12GXV1));
            if ( StringUtil.StrCmp(AV11Field.gxTpr_Axis.gxTpr_Type, "Data") == 0 )
            {
               AV10QuantityFieldNeeded = false;
            }
            AV12GXV1 = (int)(AV12GXV1+1);
         }
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV11Field = new Sdtgxpl_Field(context);
         context.Gx_err = 0;
      }

      private int AV12GXV1 ;
      private bool AV8SomeDataFieldNeeded ;
      private bool AV10QuantityFieldNeeded ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private IGxCollection AV9Fields ;
      private Sdtgxpl_Field AV11Field ;
   }

}
