/*
 * Rebuilds a recordset's Fieldnames list from a collection of field definitions, keeping the
 * DataField name of each field that should appear. executePrivate clears the list, then walks the
 * fields in order and decides inclusion from the IncludeAllFields flag, the field's grouping and
 * quantity flags, and gxpl_anygroupingfield. The recordset is handed back through the ref
 * parameter or the executeUdp return value. executeSubmit repeats the work on a new instance
 * queued to the thread pool.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Utils;
using GeneXus.Reorg;
using GeneXus.Encryption;
namespace GXplorer.Services
{
   public class gxpl_updaterecordsetfieldnames : GXProcedure
   {
      private int AV15GXV1 ;
      private bool AV12IncludeAllFields ;
      private bool AV10Include ;
      private Sdtgxpl_Recordset aP2_Recordset ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private GeneXus.Utils.IGxCollection AV9Fields ;
      private Sdtgxpl_Field AV8Field ;
      private Sdtgxpl_Recordset AV11Recordset ;

      /// <summary>
      /// Standalone construction creates and owns a new context, so cleanup closes its connections.
      /// </summary>
      public gxpl_updaterecordsetfieldnames( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusX");
      }

      /// <summary>
      /// Nested construction shares the caller's context, which cleanup leaves open.
      /// </summary>
      public gxpl_updaterecordsetfieldnames( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( GeneXus.Utils.IGxCollection aP0_Fields ,
                           bool aP1_IncludeAllFields ,
                           ref Sdtgxpl_Recordset aP2_Recordset )
      {
         this.AV9Fields = aP0_Fields;
         this.AV12IncludeAllFields = aP1_IncludeAllFields;
         // executePrivate works on AV11Recordset, which is assigned back to the caller's parameter
         // once it finishes.
         this.AV11Recordset = aP2_Recordset;
         initialize();
         executePrivate();
         aP2_Recordset=this.AV11Recordset;
      }

      public Sdtgxpl_Recordset executeUdp( GeneXus.Utils.IGxCollection aP0_Fields ,
                                           bool aP1_IncludeAllFields ,
                                           Sdtgxpl_Recordset aP2_Recordset )
      {
         this.AV9Fields = aP0_Fields;
         this.AV12IncludeAllFields = aP1_IncludeAllFields;
         this.AV11Recordset = aP2_Recordset;
         initialize();
         executePrivate();
         aP2_Recordset=this.AV11Recordset;
         return AV11Recordset ;
      }

      public void executeSubmit( GeneXus.Utils.IGxCollection aP0_Fields ,
                                 bool aP1_IncludeAllFields ,
                                 ref Sdtgxpl_Recordset aP2_Recordset )
      {
         gxpl_updaterecordsetfieldnames objgxpl_updaterecordsetfieldnames;
         objgxpl_updaterecordsetfieldnames = new gxpl_updaterecordsetfieldnames();
         objgxpl_updaterecordsetfieldnames.AV9Fields = aP0_Fields;
         objgxpl_updaterecordsetfieldnames.AV12IncludeAllFields = aP1_IncludeAllFields;
         objgxpl_updaterecordsetfieldnames.AV11Recordset = aP2_Recordset;
         objgxpl_updaterecordsetfieldnames.context.SetSubmitInitialConfig(context);
         objgxpl_updaterecordsetfieldnames.initialize();
         // The queued instance runs through executePrivateCatch, which logs any exception to the
         // event log and rethrows it.
         System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch), objgxpl_updaterecordsetfieldnames);
         aP2_Recordset=this.AV11Recordset;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((gxpl_updaterecordsetfieldnames)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // Clearing first keeps names from earlier contents out of the result, and an empty Fields
         // collection leaves the list empty.
         AV11Recordset.gxTpr_Fieldnames.Clear();
         AV15GXV1 = 1;
         // Items are read by 1-based index, hence the counter from 1 through Count.
         while ( AV15GXV1 <= AV9Fields.Count )
         {
            AV8Field = ((Sdtgxpl_Field)AV9Fields.Item(AV15GXV1));
            AV10Include = false;
            // With the flag set every field is kept; otherwise grouping and quantity fields are
            // kept, and any other field is checked with gxpl_anygroupingfield: if that returns
            // true the field is kept only when Grouping.Hidevalue is false, and if it returns
            // false the field is kept. For example, with the flag off, a plain field whose check
            // returns true is dropped when Hidevalue is true and added when it is false.
            if ( AV12IncludeAllFields )
            {
               AV10Include = true;
            }
            else
            {
               if ( AV8Field.gxTpr_Isgroupingfield || AV8Field.gxTpr_Isquantityfield )
               {
                  AV10Include = true;
               }
               else
               {
                  if ( new gxpl_anygroupingfield(context).executeUdp( AV8Field) )
                  {
                     AV10Include = !AV8Field.gxTpr_Grouping.gxTpr_Hidevalue;
                  }
                  else
                  {
                     AV10Include = true;
                  }
               }
            }
            if ( AV10Include )
            {
               // Only the DataField name is stored, not the field object, with 0 passed as the
               // position argument.
               AV11Recordset.gxTpr_Fieldnames.Add(AV8Field.gxTpr_Datafield, 0);
            }
            AV15GXV1 = (int)(AV15GXV1+1);
         }
         cleanup();
      }

      public void cleanup( )
      {
         CloseOpenCursors();
         // Connections are closed only when this instance created its own context.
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
         // Gives AV8Field an instance bound to the context before the loop assigns each collection
         // item to it.
         AV8Field = new Sdtgxpl_Field(context);
         context.Gx_err = 0;
      }

   }

}
