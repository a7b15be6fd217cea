/*
 * Decides whether any value style in a collection yields a colour. Each style's Style text goes to
 * gxpl_getcolorfromstyle in collection order, and the scan stops at the first non-empty result.
 * Callers choose execute (out parameter), executeUdp (return value) or executeSubmit (thread-pool
 * run). Each entry point sets the input, runs initialize and then executePrivate, which finishes
 * with cleanup.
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
   public class gxpl_existvaluecolors : GXProcedure
   {
      /// <summary>
      /// 1-based index into AV10ValueStyles, used by the scan loop.
      /// </summary>
      private int AV14GXV1 ;
      private string AV8Color ;
      private string GXt_char1 ;
      private bool AV11ExistColors ;
      private bool aP1_ExistColors ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_ValueStyle ))]
      private GeneXus.Utils.IGxCollection AV10ValueStyles ;
      private Sdtgxpl_ValueStyle AV9ValueStyle ;

      /// <summary>
      /// Standalone use: builds its own context and loads the data stores, and IsMain makes cleanup
      /// close the connections afterwards.
      /// </summary>
      public gxpl_existvaluecolors( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusX");
      }

      /// <summary>
      /// Nested use: shares the caller's context, and IsMain false leaves the caller's connections
      /// open at cleanup.
      /// </summary>
      public gxpl_existvaluecolors( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( GeneXus.Utils.IGxCollection aP0_ValueStyles ,
                           out bool aP1_ExistColors )
      {
         this.AV10ValueStyles = aP0_ValueStyles;
         this.AV11ExistColors = false ;
         initialize();
         executePrivate();
         aP1_ExistColors=this.AV11ExistColors;
      }

      public bool executeUdp( GeneXus.Utils.IGxCollection aP0_ValueStyles )
      {
         this.AV10ValueStyles = aP0_ValueStyles;
         this.AV11ExistColors = false ;
         initialize();
         executePrivate();
         aP1_ExistColors=this.AV11ExistColors;
         return AV11ExistColors ;
      }

      /// <summary>
      /// Runs the scan on a separate instance queued on the thread pool and returns without
      /// waiting, so the out value is read from this instance's field rather than from the queued
      /// run.
      /// </summary>
      public void executeSubmit( GeneXus.Utils.IGxCollection aP0_ValueStyles ,
                                 out bool aP1_ExistColors )
      {
         gxpl_existvaluecolors objgxpl_existvaluecolors;
         objgxpl_existvaluecolors = new gxpl_existvaluecolors();
         objgxpl_existvaluecolors.AV10ValueStyles = aP0_ValueStyles;
         objgxpl_existvaluecolors.AV11ExistColors = false ;
         objgxpl_existvaluecolors.context.SetSubmitInitialConfig(context);
         objgxpl_existvaluecolors.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch), objgxpl_existvaluecolors);
         aP1_ExistColors=this.AV11ExistColors;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((gxpl_existvaluecolors)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
            throw;
         }
      }

      /// <summary>
      /// Example: with styles [A, B, C], where A gives "" and B gives a colour, A is checked and
      /// skipped, B sets the flag and breaks, and C is never passed to gxpl_getcolorfromstyle. An
      /// empty collection leaves the flag false.
      /// </summary>
      private void executePrivate( )
      {
         AV11ExistColors = false;
         AV14GXV1 = 1;
         while ( AV14GXV1 <= AV10ValueStyles.Count )
         {
            AV9ValueStyle = ((Sdtgxpl_ValueStyle)AV10ValueStyles.Item(AV14GXV1));
            GXt_char1 = AV8Color;
            new gxpl_getcolorfromstyle(context ).execute( AV9ValueStyle.gxTpr_Style, out  GXt_char1) ;
            AV8Color = GXt_char1;
            // Only a non-empty colour counts, and the break ends the loop at the first hit.
            if ( StringUtil.StrCmp(AV8Color, "") != 0 )
            {
               AV11ExistColors = true;
               if (true) break;
            }
            AV14GXV1 = (int)(AV14GXV1+1);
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

      /// <summary>
      /// Must run before executePrivate; it resets the working variables and the context error
      /// code.
      /// </summary>
      public override void initialize( )
      {
         AV9ValueStyle = new Sdtgxpl_ValueStyle(context);
         AV8Color = "";
         GXt_char1 = "";
         context.Gx_err = 0;
      }

   }

}
