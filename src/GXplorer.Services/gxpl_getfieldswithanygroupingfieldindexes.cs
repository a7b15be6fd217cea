/*
 * Returns the 1-based positions of the fields that gxpl_anygroupingfield accepts, in list order.
 * execute stores the input list, executePrivate fills a new index collection, and that collection
 * is handed back. The input fields are only read.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_getfieldswithanygroupingfieldindexes : GXProcedure
   {
      public gxpl_getfieldswithanygroupingfieldindexes( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( IGxCollection aP0_Fields ,
                           out IGxCollection aP1_Indexes )
      {
         this.AV8Fields = aP0_Fields;
         this.AV9Indexes = new GxSimpleCollection() ;
         initialize();
         executePrivate();
         aP1_Indexes=this.AV9Indexes;
      }

      private void executePrivate( )
      {
         AV10i = 1;
         // Positions are 1-based, as Item expects. If the check passes for fields 1 and 3 of a
         // three-field list, Indexes holds 1 and 3. An empty list gives an empty collection.
         while ( AV10i <= AV8Fields.Count )
         {
            AV11Field = ((Sdtgxpl_Field)AV8Fields.Item(AV10i));
            // A new gxpl_anygroupingfield that shares this context is created for each field.
            if ( new gxpl_anygroupingfield(context).executeUdp( AV11Field) )
            {
               AV9Indexes.Add(AV10i, 0);
            }
            AV10i = (int)(AV10i+1);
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

      private int AV10i ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private IGxCollection AV8Fields ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV9Indexes ;
      private Sdtgxpl_Field AV11Field ;
   }

}
