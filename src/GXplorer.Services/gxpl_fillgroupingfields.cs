/*
 * Inserts derived date-grouping columns into a single result row. Two parallel collections pair
 * each original column position in the row with an entry in the fields collection. For each pair,
 * the field's grouping flags decide which values are inserted next to the original date text:
 * year, semester label, quarter label, month name or weekday name. The flags also decide whether
 * the original is then removed. A running offset keeps later original positions correct as the row
 * grows or shrinks. The row is changed in place and returned through the ref parameter, or as the
 * executeUdp result. All label texts come from the context's localized messages.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.Web.Security;
namespace GXplorer.Services
{
   public class gxpl_fillgroupingfields : GXProcedure
   {
      /// <summary>
      /// Standalone use. It creates its own context and data stores, and IsMain set to true makes
      /// cleanup close that context's connections.
      /// </summary>
      public gxpl_fillgroupingfields( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("GeneXusX");
      }

      /// <summary>
      /// Shares the caller's context. IsMain set to false leaves that context's connections open
      /// when cleanup runs.
      /// </summary>
      public gxpl_fillgroupingfields( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// OldColumnIndexes and NewColumnIndexes are read in step with the same counter starting at
      /// 1. NewColumnIndexes therefore needs at least as many entries as OldColumnIndexes.
      /// </summary>
      public void execute( IGxCollection aP0_OldColumnIndexes ,
                           IGxCollection aP1_NewColumnIndexes ,
                           IGxCollection aP2_Fields ,
                           ref Sdtgxpl_Row aP3_Row )
      {
         this.AV19OldColumnIndexes = aP0_OldColumnIndexes;
         this.AV8NewColumnIndexes = aP1_NewColumnIndexes;
         this.AV10Fields = aP2_Fields;
         this.AV16Row = aP3_Row;
         initialize();
         executePrivate();
         aP3_Row=this.AV16Row;
      }

      /// <summary>
      /// Performs the same run as execute, and the updated row is also the return value.
      /// </summary>
      public Sdtgxpl_Row executeUdp( IGxCollection aP0_OldColumnIndexes ,
                                     IGxCollection aP1_NewColumnIndexes ,
                                     IGxCollection aP2_Fields ,
                                     Sdtgxpl_Row aP3_Row )
      {
         this.AV19OldColumnIndexes = aP0_OldColumnIndexes;
         this.AV8NewColumnIndexes = aP1_NewColumnIndexes;
         this.AV10Fields = aP2_Fields;
         this.AV16Row = aP3_Row;
         initialize();
         executePrivate();
         aP3_Row=this.AV16Row;
         return AV16Row ;
      }

      /// <summary>
      /// Queues the run on a thread-pool thread using a new instance that takes its submit settings
      /// from this context. The call returns without waiting for the queued work.
      /// </summary>
      public void executeSubmit( IGxCollection aP0_OldColumnIndexes ,
                                 IGxCollection aP1_NewColumnIndexes ,
                                 IGxCollection aP2_Fields ,
                                 ref Sdtgxpl_Row aP3_Row )
      {
         gxpl_fillgroupingfields objgxpl_fillgroupingfields;
         objgxpl_fillgroupingfields = new gxpl_fillgroupingfields();
         objgxpl_fillgroupingfields.AV19OldColumnIndexes = aP0_OldColumnIndexes;
         objgxpl_fillgroupingfields.AV8NewColumnIndexes = aP1_NewColumnIndexes;
         objgxpl_fillgroupingfields.AV10Fields = aP2_Fields;
         objgxpl_fillgroupingfields.AV16Row = aP3_Row;
         objgxpl_fillgroupingfields.context.SetSubmitInitialConfig(context);
         objgxpl_fillgroupingfields.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ),objgxpl_fillgroupingfields);
         aP3_Row=this.AV16Row;
      }

      /// <summary>
      /// Worker body for executeSubmit. An exception from the queued run is logged to the event log
      /// and then rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gxpl_fillgroupingfields)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         // The offset is the net number of columns inserted minus columns removed so far. Every
         // original position read later is shifted by this amount.
         AV14Offset = 0;
         AV18i = 1;
         while ( AV18i <= AV19OldColumnIndexes.Count )
         {
            // The indexes are stored as numbers and truncated to int. The old index addresses the
            // row's columns, and the new index addresses the fields collection.
            AV15OldColumnIndex = (int)(AV19OldColumnIndexes.GetNumeric(AV18i));
            AV11NewColumnIndex = (int)(AV8NewColumnIndexes.GetNumeric(AV18i));
            AV9Field = ((Sdtgxpl_Field)AV10Fields.Item(AV11NewColumnIndex));
            // The value is read once, before any insertion, so every derived column for this field
            // comes from the same original text. The substrings below read the year from
            // characters 1-4, the month from 6-7 and the day from 9-10.
            AV17Value = AV16Row.gxTpr_Columns.GetString(AV15OldColumnIndex+AV14Offset);
            // Each derived value is inserted at OldColumnIndex+Offset-1 after Offset has been
            // raised, which pushes the original one place to the right. Example: old index 3,
            // offset 0, with year and month grouping. The year goes in at 3 (offset becomes 1),
            // the month at 4 (offset becomes 2), and the original ends up at 5.
            if ( AV9Field.gxTpr_Grouping.gxTpr_Groupbyyear )
            {
               AV14Offset = (int)(AV14Offset+1);
               AV12NewValue = StringUtil.Substring( AV17Value, 1, 4);
               AV16Row.gxTpr_Columns.Add(AV12NewValue, AV15OldColumnIndex+AV14Offset-1);
            }
            if ( AV9Field.gxTpr_Grouping.gxTpr_Groupbysemester )
            {
               AV14Offset = (int)(AV14Offset+1);
               // Semester is int((month-1)/6)+1. For month 8 this gives int(7/6)+1 = 2, so the
               // second-semester label is used.
               AV13NewValueInt = (int)(NumberUtil.Int( (long)((NumberUtil.Val( StringUtil.Substring( AV17Value, 6, 2), ".")-1)/ (decimal)(6)))+1);
               if ( AV13NewValueInt == 1 )
               {
                  AV12NewValue = context.GetMessage( "GXPL_QViewer1stSemester", "");
               }
               else
               {
                  if ( AV13NewValueInt == 2 )
                  {
                     AV12NewValue = context.GetMessage( "GXPL_QViewer2ndSemester", "");
                  }
               }
               AV16Row.gxTpr_Columns.Add(AV12NewValue, AV15OldColumnIndex+AV14Offset-1);
            }
            if ( AV9Field.gxTpr_Grouping.gxTpr_Groupbyquarter )
            {
               AV14Offset = (int)(AV14Offset+1);
               // Quarter is int((month-1)/3)+1. For month 8 this gives int(7/3)+1 = 3, so the
               // third-quarter label is used.
               AV13NewValueInt = (int)(NumberUtil.Int( (long)((NumberUtil.Val( StringUtil.Substring( AV17Value, 6, 2), ".")-1)/ (decimal)(3)))+1);
               if ( AV13NewValueInt == 1 )
               {
                  AV12NewValue = context.GetMessage( "GXPL_QViewer1stQuarter", "");
               }
               else
               {
                  if ( AV13NewValueInt == 2 )
                  {
                     AV12NewValue = context.GetMessage( "GXPL_QViewer2ndQuarter", "");
                  }
                  else
                  {
                     if ( AV13NewValueInt == 3 )
                     {
                        AV12NewValue = context.GetMessage( "GXPL_QViewer3rdQuarter", "");
                     }
                     else
                     {
                        if ( AV13NewValueInt == 4 )
                        {
                           AV12NewValue = context.GetMessage( "GXPL_QViewer4thQuarter", "");
                        }
                     }
                  }
               }
               AV16Row.gxTpr_Columns.Add(AV12NewValue, AV15OldColumnIndex+AV14Offset-1);
            }
            if ( AV9Field.gxTpr_Grouping.gxTpr_Groupbymonth )
            {
               AV14Offset = (int)(AV14Offset+1);
               // The month number is used directly; 8 selects the August message.
               AV13NewValueInt = (int)(NumberUtil.Val( StringUtil.Substring( AV17Value, 6, 2), "."));
               // The label is reset first so that a month number outside 1-12 inserts an empty
               // label.
               AV12NewValue = "";
               if ( AV13NewValueInt == 1 )
               {
                  AV12NewValue = context.GetMessage( "GXPL_QViewerJanuary", "");
               }
               else
               {
                  if ( AV13NewValueInt == 2 )
                  {
                     AV12NewValue = context.GetMessage( "GXPL_QViewerFebruary", "");
                  }
                  else
                  {
                     if ( AV13NewValueInt == 3 )
                     {
                        AV12NewValue = context.GetMessage( "GXPL_QViewerMarch", "");
                     }
                     else
                     {
                        if ( AV13NewValueInt == 4 )
                        {
                           AV12NewValue = context.GetMessage( "GXPL_QViewerApril", "");
                        }
                        else
                        {
                           if ( AV13NewValueInt == 5 )
                           {
                              AV12NewValue = context.GetMessage( "GXPL_QViewerMay", "");
                           }
                           else
                           {
                              if ( AV13NewValueInt == 6 )
                              {
                                 AV12NewValue = context.GetMessage( "GXPL_QViewerJune", "");
                              }
                              else
                              {
                                 if ( AV13NewValueInt == 7 )
                                 {
                                    AV12NewValue = context.GetMessage( "GXPL_QViewerJuly", "");
                                 }
                                 else
                                 {
                                    if ( AV13NewValueInt == 8 )
                                    {
                                       AV12NewValue = context.GetMessage( "GXPL_QViewerAugust", "");
                                    }
                                    else
                                    {
                                       if ( AV13NewValueInt == 9 )
                                       {
                                          AV12NewValue = context.GetMessage( "GXPL_QViewerSeptember", "");
                                       }
                                       else
                                       {
                                          if ( AV13NewValueInt == 10 )
                                          {
                                             AV12NewValue = context.GetMessage( "GXPL_QViewerOctober", "");
                                          }
                                          else
                                          {
                                             if ( AV13NewValueInt == 11 )
                                             {
                                                AV12NewValue = context.GetMessage( "GXPL_QViewerNovember", "");
                                             }
                                             else
                                             {
                                                if ( AV13NewValueInt == 12 )
                                                {
                                                   AV12NewValue = context.GetMessage( "GXPL_QViewerDecember", "");
                                                }
                                             }
                                          }
                                       }
                                    }
                                 }
                              }
                           }
                        }
                     }
                  }
               }
               AV16Row.gxTpr_Columns.Add(AV12NewValue, AV15OldColumnIndex+AV14Offset-1);
            }
            if ( AV9Field.gxTpr_Grouping.gxTpr_Groupbydayofweek )
            {
               AV14Offset = (int)(AV14Offset+1);
               // Builds a date from the year, month and day substrings and takes its weekday. The
               // chain below maps 1 to Sunday and 7 to Saturday.
               AV13NewValueInt = (int)(DateTimeUtil.Dow(context.localUtil.YMDToD((int)(NumberUtil.Val( StringUtil.Substring( AV17Value, 1, 4), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV17Value, 6, 2), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV17Value, 9, 2), ".")))));
               // The label is reset first so that an unmatched weekday number inserts an empty
               // label.
               AV12NewValue = "";
               if ( AV13NewValueInt == 1 )
               {
                  AV12NewValue = context.GetMessage( "GXPL_QViewerSunday", "");
               }
               else
               {
                  if ( AV13NewValueInt == 2 )
                  {
                     AV12NewValue = context.GetMessage( "GXPL_QViewerMonday", "");
                  }
                  else
                  {
                     if ( AV13NewValueInt == 3 )
                     {
                        AV12NewValue = context.GetMessage( "GXPL_QViewerTuesday", "");
                     }
                     else
                     {
                        if ( AV13NewValueInt == 4 )
                        {
                           AV12NewValue = context.GetMessage( "GXPL_QViewerWednesday", "");
                        }
                        else
                        {
                           if ( AV13NewValueInt == 5 )
                           {
                              AV12NewValue = context.GetMessage( "GXPL_QViewerThursday", "");
                           }
                           else
                           {
                              if ( AV13NewValueInt == 6 )
                              {
                                 AV12NewValue = context.GetMessage( "GXPL_QViewerFriday", "");
                              }
                              else
                              {
                                 if ( AV13NewValueInt == 7 )
                                 {
                                    AV12NewValue = context.GetMessage( "GXPL_QViewerSaturday", "");
                                 }
                              }
                           }
                        }
                     }
                  }
               }
               AV16Row.gxTpr_Columns.Add(AV12NewValue, AV15OldColumnIndex+AV14Offset-1);
            }
            // Hiding removes the original value, which now sits just after the derived values.
            // Continuing the example above: offset 2 drops to 1, and position 3+1+1 = 5 is
            // removed. That leaves a net offset of 1 for the next original column.
            if ( AV9Field.gxTpr_Grouping.gxTpr_Hidevalue )
            {
               AV14Offset = (int)(AV14Offset-1);
               AV16Row.gxTpr_Columns.RemoveItem(AV15OldColumnIndex+AV14Offset+1);
            }
            // Moves to the next pair. The loop ends after the last entry of OldColumnIndexes.
            AV18i = (int)(AV18i+1);
         }
         // cleanup runs once, after every column pair has been processed.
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
      /// Prepares the working field object and strings before executePrivate, and resets Gx_err to
      /// 0.
      /// </summary>
      public override void initialize( )
      {
         AV9Field = new Sdtgxpl_Field(context);
         AV17Value = "";
         AV12NewValue = "";
         context.Gx_err = 0;
      }

      private int AV14Offset ;
      private int AV18i ;
      private int AV15OldColumnIndex ;
      private int AV11NewColumnIndex ;
      private int AV13NewValueInt ;
      private string AV17Value ;
      private string AV12NewValue ;
      private Sdtgxpl_Row aP3_Row ;
      /// <summary>
      /// Column positions arrive as doubles and are cast to int when they are read.
      /// </summary>
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV19OldColumnIndexes ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV8NewColumnIndexes ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private IGxCollection AV10Fields ;
      private Sdtgxpl_Field AV9Field ;
      private Sdtgxpl_Row AV16Row ;
   }

}
