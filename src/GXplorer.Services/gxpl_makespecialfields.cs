/*
 * Prepares the field list for a query by running four helper procedures in a fixed order, all on
 * the same context. First it collects the indexes of fields that have any grouping option. Only
 * when that list is non-empty does it have group-by fields made; this step receives the fields by
 * ref and yields the column indexes of those fields. Next it asks whether a quantity field is
 * needed, based on the caller's flag and the fields as they now stand, and has one made if so. The
 * fields come back through the ref parameter, together with both index lists and the quantity
 * flag.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.Web.Security;
namespace GXplorer.Services
{
   public class gxpl_makespecialfields : GXProcedure
   {
      public gxpl_makespecialfields( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("GeneXusX");
      }

      public gxpl_makespecialfields( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// Both index lists start as new empty collections. When no field has a grouping option, the
      /// column index list is returned empty.
      /// </summary>
      public void execute( ref IGxCollection aP0_Fields ,
                           bool aP1_SomeDataFieldNeeded ,
                           out IGxCollection aP2_FieldsWithAnyGroupingFieldIndexes ,
                           out IGxCollection aP3_ColumnsWithAnyGroupingFieldIndexes ,
                           out bool aP4_QuantityFieldNeeded )
      {
         this.AV9Fields = aP0_Fields;
         this.AV12SomeDataFieldNeeded = aP1_SomeDataFieldNeeded;
         this.AV8FieldsWithAnyGroupingFieldIndexes = new GxSimpleCollection() ;
         this.AV10ColumnsWithAnyGroupingFieldIndexes = new GxSimpleCollection() ;
         this.AV11QuantityFieldNeeded = false ;
         initialize();
         executePrivate();
         aP0_Fields=this.AV9Fields;
         aP2_FieldsWithAnyGroupingFieldIndexes=this.AV8FieldsWithAnyGroupingFieldIndexes;
         aP3_ColumnsWithAnyGroupingFieldIndexes=this.AV10ColumnsWithAnyGroupingFieldIndexes;
         aP4_QuantityFieldNeeded=this.AV11QuantityFieldNeeded;
      }

      /// <summary>
      /// Performs the same run as execute, and the quantity flag is also the return value.
      /// </summary>
      public bool executeUdp( ref IGxCollection aP0_Fields ,
                              bool aP1_SomeDataFieldNeeded ,
                              out IGxCollection aP2_FieldsWithAnyGroupingFieldIndexes ,
                              out IGxCollection aP3_ColumnsWithAnyGroupingFieldIndexes )
      {
         this.AV9Fields = aP0_Fields;
         this.AV12SomeDataFieldNeeded = aP1_SomeDataFieldNeeded;
         this.AV8FieldsWithAnyGroupingFieldIndexes = new GxSimpleCollection() ;
         this.AV10ColumnsWithAnyGroupingFieldIndexes = new GxSimpleCollection() ;
         this.AV11QuantityFieldNeeded = false ;
         initialize();
         executePrivate();
         aP0_Fields=this.AV9Fields;
         aP2_FieldsWithAnyGroupingFieldIndexes=this.AV8FieldsWithAnyGroupingFieldIndexes;
         aP3_ColumnsWithAnyGroupingFieldIndexes=this.AV10ColumnsWithAnyGroupingFieldIndexes;
         aP4_QuantityFieldNeeded=this.AV11QuantityFieldNeeded;
         return AV11QuantityFieldNeeded ;
      }

      /// <summary>
      /// Queues the run on a thread-pool thread using a new instance that takes its submit settings
      /// from this context. The call returns without waiting for the queued work.
      /// </summary>
      public void executeSubmit( ref IGxCollection aP0_Fields ,
                                 bool aP1_SomeDataFieldNeeded ,
                                 out IGxCollection aP2_FieldsWithAnyGroupingFieldIndexes ,
                                 out IGxCollection aP3_ColumnsWithAnyGroupingFieldIndexes ,
                                 out bool aP4_QuantityFieldNeeded )
      {
         gxpl_makespecialfields objgxpl_makespecialfields;
         objgxpl_makespecialfields = new gxpl_makespecialfields();
         objgxpl_makespecialfields.AV9Fields = aP0_Fields;
         objgxpl_makespecialfields.AV12SomeDataFieldNeeded = aP1_SomeDataFieldNeeded;
         objgxpl_makespecialfields.AV8FieldsWithAnyGroupingFieldIndexes = new GxSimpleCollection() ;
         objgxpl_makespecialfields.AV10ColumnsWithAnyGroupingFieldIndexes = new GxSimpleCollection() ;
         objgxpl_makespecialfields.AV11QuantityFieldNeeded = false ;
         objgxpl_makespecialfields.context.SetSubmitInitialConfig(context);
         objgxpl_makespecialfields.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ),(Object)(objgxpl_makespecialfields));
         aP0_Fields=this.AV9Fields;
         aP2_FieldsWithAnyGroupingFieldIndexes=this.AV8FieldsWithAnyGroupingFieldIndexes;
         aP3_ColumnsWithAnyGroupingFieldIndexes=this.AV10ColumnsWithAnyGroupingFieldIndexes;
         aP4_QuantityFieldNeeded=this.AV11QuantityFieldNeeded;
      }

      /// <summary>
      /// Worker body for executeSubmit. An exception from the queued run is written to the event
      /// log and then rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gxpl_makespecialfields)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         // The helper fills an out parameter, so a temporary receives the result, which is then
         // copied into the field.
         GXt_objcol_int1 = AV8FieldsWithAnyGroupingFieldIndexes;
         new gxpl_getfieldswithanygroupingfieldindexes(context ).execute(  AV9Fields, out  GXt_objcol_int1) ;
         AV8FieldsWithAnyGroupingFieldIndexes = GXt_objcol_int1;
         if ( AV8FieldsWithAnyGroupingFieldIndexes.Count > 0 )
         {
            // This step is skipped when no field has a grouping option. The fields collection is
            // passed by ref, so the quantity check below sees any change made here.
            new gxpl_makegroupbyfields(context ).execute(  AV8FieldsWithAnyGroupingFieldIndexes, ref  AV9Fields, out  AV10ColumnsWithAnyGroupingFieldIndexes) ;
         }
         // Uses the same out-parameter temporary pattern as the grouping lookup above.
         GXt_boolean2 = AV11QuantityFieldNeeded;
         // Runs after the grouping step, so the decision is based on the fields as that step left
         // them, together with the caller's data-field flag.
         new gxpl_quantityfieldneeded(context ).execute(  AV12SomeDataFieldNeeded,  AV9Fields, out  GXt_boolean2) ;
         AV11QuantityFieldNeeded = GXt_boolean2;
         if ( AV11QuantityFieldNeeded )
         {
            // The quantity field is made only when the check returns true. The updated collection
            // goes back to the caller through aP0_Fields.
            new gxpl_makequantityfield(context ).execute( ref  AV9Fields) ;
         }
         cleanup();
      }

      public void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         // Creates the temporary collection. executePrivate overwrites it with the grouping index
         // list before making the helper call.
         GXt_objcol_int1 = new GxSimpleCollection();
         context.Gx_err = 0;
      }

      private bool AV12SomeDataFieldNeeded ;
      private bool AV11QuantityFieldNeeded ;
      private bool GXt_boolean2 ;
      private IGxCollection aP0_Fields ;
      private IGxCollection aP2_FieldsWithAnyGroupingFieldIndexes ;
      private IGxCollection aP3_ColumnsWithAnyGroupingFieldIndexes ;
      private bool aP4_QuantityFieldNeeded ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV8FieldsWithAnyGroupingFieldIndexes ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection GXt_objcol_int1 ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV10ColumnsWithAnyGroupingFieldIndexes ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private IGxCollection AV9Fields ;
   }

}
