/*
 * Extracts the color from a CSS-like style string such as "font-size:10px;color:#FF0000",
 * returning it with its hash signs removed, or passing a named color through
 * gxpl_translatenamedcolor. Each entry point loads AV8Style, resets AV9Color, calls initialize and
 * then executePrivate, which parses the string and ends with cleanup. executeSubmit does the same
 * work on a new instance that runs on a thread-pool thread, after passing it this context as its
 * submit configuration.
 */
using System;
using System.Data;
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
   public class gxpl_getcolorfromstyle : GXProcedure
   {
      private int AV17GXV1 ;
      private string AV8Style ;
      private string AV9Color ;
      private string AV11KeyValuePairStr ;
      private string AV13Key ;
      private string AV14Value ;
      private string GXt_char1 ;
      private string aP1_Color ;
      [ObjectCollection(ItemType=typeof( string ))]
      private GeneXus.Utils.IGxCollection AV10KeyValuePairs ;
      [ObjectCollection(ItemType=typeof( string ))]
      private GeneXus.Utils.IGxCollection AV12KeyValuePair ;

      /// <summary>
      /// Standalone construction creates and owns a new context, so cleanup will close its
      /// connections.
      /// </summary>
      public gxpl_getcolorfromstyle( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusX");
      }

      /// <summary>
      /// Nested construction shares the caller's context, which cleanup leaves open.
      /// </summary>
      public gxpl_getcolorfromstyle( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( string aP0_Style ,
                           out string aP1_Color )
      {
         this.AV8Style = aP0_Style;
         this.AV9Color = "" ;
         initialize();
         executePrivate();
         aP1_Color=this.AV9Color;
      }

      public string executeUdp( string aP0_Style )
      {
         this.AV8Style = aP0_Style;
         this.AV9Color = "" ;
         initialize();
         executePrivate();
         aP1_Color=this.AV9Color;
         return AV9Color ;
      }

      public void executeSubmit( string aP0_Style ,
                                 out string aP1_Color )
      {
         gxpl_getcolorfromstyle objgxpl_getcolorfromstyle;
         objgxpl_getcolorfromstyle = new gxpl_getcolorfromstyle();
         objgxpl_getcolorfromstyle.AV8Style = aP0_Style;
         objgxpl_getcolorfromstyle.AV9Color = "" ;
         objgxpl_getcolorfromstyle.context.SetSubmitInitialConfig(context);
         objgxpl_getcolorfromstyle.initialize();
         // executePrivateCatch runs the queued instance's parse on a pool thread, logs any
         // exception to the event log and rethrows it.
         System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch), objgxpl_getcolorfromstyle);
         aP1_Color=this.AV9Color;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((gxpl_getcolorfromstyle)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         AV9Color = "";
         // An empty style leaves AV9Color empty and skips both splitting and translation.
         if ( StringUtil.StrCmp(AV8Style, "") != 0 )
         {
            // Each ';'-separated piece is one declaration, and items are read by 1-based index, so
            // the counter runs from 1 through Count.
            AV10KeyValuePairs = GeneXus.Utils.GxRegex.Split(AV8Style, ";");
            AV17GXV1 = 1;
            while ( AV17GXV1 <= AV10KeyValuePairs.Count )
            {
               AV11KeyValuePairStr = AV10KeyValuePairs.GetString(AV17GXV1);
               AV12KeyValuePair = GeneXus.Utils.GxRegex.Split(AV11KeyValuePairStr, ":");
               // Only pieces that split into exactly two parts are considered, so an empty piece
               // or a value holding a second colon is skipped.
               if ( AV12KeyValuePair.Count == 2 )
               {
                  AV13Key = StringUtil.Trim( AV12KeyValuePair.GetString(1));
                  AV14Value = StringUtil.Trim( AV12KeyValuePair.GetString(2));
                  // The key is trimmed and compared case-insensitively with exactly "color", so "
                  // Color : #FF0000" matches but "background-color" does not, and the first match
                  // ends the loop.
                  if ( StringUtil.StrCmp(StringUtil.Lower( AV13Key), "color") == 0 )
                  {
                     AV9Color = AV14Value;
                     if (true) break;
                  }
               }
               AV17GXV1 = (int)(AV17GXV1+1);
            }
            if ( StringUtil.StrCmp(AV9Color, "") != 0 )
            {
               // Substring is 1-based here, so this tests the first character: "#FF0000" becomes
               // "FF0000", while a value like "red" goes to gxpl_translatenamedcolor on the shared
               // context.
               if ( StringUtil.StrCmp(StringUtil.Substring( AV9Color, 1, 1), "#") == 0 )
               {
                  AV9Color = StringUtil.StringReplace( AV9Color, "#", "");
               }
               else
               {
                  GXt_char1 = AV9Color;
                  new gxpl_translatenamedcolor(context ).execute( AV9Color, out  GXt_char1) ;
                  AV9Color = GXt_char1;
               }
            }
         }
         cleanup();
      }

      /// <summary>
      /// Connections are closed only when this instance created its own context.
      /// </summary>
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
         // Resets the working variables and the context error code before each run.
         AV10KeyValuePairs = new GxSimpleCollection();
         AV11KeyValuePairStr = "";
         AV12KeyValuePair = new GxSimpleCollection();
         AV13Key = "";
         AV14Value = "";
         GXt_char1 = "";
         context.Gx_err = 0;
      }

   }

}
