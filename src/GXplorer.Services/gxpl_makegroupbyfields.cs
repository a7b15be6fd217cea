/*
 * Expands date-grouped fields in a field list into extra grouping fields and reports where each
 * original field ended up. For each position in FieldIndexes, the field there is checked for its
 * Year, Semester, Quarter, Month and DayOfWeek grouping flags, in that order; that position is
 * shifted by the fields already inserted. Each flag that is set makes S1133 build a new grouping
 * field, with S121 giving it a value order, and insert it into Fields ahead of the original. For
 * every entry of FieldIndexes, ColumnIndexes receives that original field's new position. Fields
 * is changed in place and handed back through the ref parameter.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
	public class gxpl_makegroupbyfields : GXProcedure
	{
		public gxpl_makegroupbyfields( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusX");
		}

		public gxpl_makegroupbyfields( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Fields is both input and output, since derived fields are inserted into it;
		/// ColumnIndexes starts as a new collection.
		/// </summary>
		public void execute( IGxCollection aP0_FieldIndexes ,
		                     ref IGxCollection aP1_Fields ,
		                     out IGxCollection aP2_ColumnIndexes )
		{
			this.AV10FieldIndexes = aP0_FieldIndexes;
			this.AV11Fields = aP1_Fields;
			this.AV15ColumnIndexes = new GxSimpleCollection() ;
			initialize();
			executePrivate();
			aP1_Fields=this.AV11Fields;
			aP2_ColumnIndexes=this.AV15ColumnIndexes;
		}

		/// <summary>
		/// Does the same run as execute, but returns ColumnIndexes instead of using an out
		/// parameter.
		/// </summary>
		public IGxCollection executeUdp( IGxCollection aP0_FieldIndexes ,
		                                 ref IGxCollection aP1_Fields )
		{
			this.AV10FieldIndexes = aP0_FieldIndexes;
			this.AV11Fields = aP1_Fields;
			this.AV15ColumnIndexes = new GxSimpleCollection() ;
			initialize();
			executePrivate();
			aP1_Fields=this.AV11Fields;
			aP2_ColumnIndexes=this.AV15ColumnIndexes;
			return AV15ColumnIndexes ;
		}

		/// <summary>
		/// Queues a new, already initialized instance with its own context to the thread pool,
		/// where executePrivate runs later.
		/// </summary>
		public void executeSubmit( IGxCollection aP0_FieldIndexes ,
		                           ref IGxCollection aP1_Fields ,
		                           out IGxCollection aP2_ColumnIndexes )
		{
			gxpl_makegroupbyfields objgxpl_makegroupbyfields;
			objgxpl_makegroupbyfields = new gxpl_makegroupbyfields();
			objgxpl_makegroupbyfields.AV10FieldIndexes = aP0_FieldIndexes;
			objgxpl_makegroupbyfields.AV11Fields = aP1_Fields;
			objgxpl_makegroupbyfields.AV15ColumnIndexes = new GxSimpleCollection() ;
			objgxpl_makegroupbyfields.context.SetSubmitInitialConfig(context);
			objgxpl_makegroupbyfields.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( executePrivateCatch, objgxpl_makegroupbyfields);
			aP1_Fields=this.AV11Fields;
			aP2_ColumnIndexes=this.AV15ColumnIndexes;
		}

		/// <summary>
		/// Logs any exception from the pooled run to the event log and then rethrows it.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((gxpl_makegroupbyfields)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			/* Clear collections and output variables */
			AV15ColumnIndexes.Clear();
			// Offset counts every derived field inserted so far, across all fields processed, and
			// maps positions in the unchanged list onto the grown one. For this reason
			// FieldIndexes are expected in ascending order.
			AV14Offset = 0;
			AV18GXV1 = 1;
			while ( AV18GXV1 <= AV10FieldIndexes.Count )
			{
				AV9FieldIndex = (int)(AV10FieldIndexes.GetNumeric(AV18GXV1));
				// Example: FieldIndexes is [2,4] and field 2 is grouped by Year and Month. For
				// field 2, Year raises Offset to 1 and inserts at 2, and Month raises Offset to 2
				// and inserts at 3, so field 2 now sits at 4. Field 4 is then read at 4+2=6.
				AV8Field = ((Sdtgxpl_Field)AV11Fields.Item(AV9FieldIndex+AV14Offset));
				// Offset is raised before S1133 runs, because S1133 uses it both for the name
				// suffix and for the insertion position.
				if ( AV8Field.gxTpr_Grouping.gxTpr_Groupbyyear )
				{
					AV14Offset = (int)(AV14Offset+1);
					AV12GroupByType = "Year";
					/* Execute user subroutine: S1133 */
					S1133 ();
					if (returnInSub) { cleanup(); return; }
				}
				if ( AV8Field.gxTpr_Grouping.gxTpr_Groupbysemester )
				{
					AV14Offset = (int)(AV14Offset+1);
					AV12GroupByType = "Semester";
					/* Execute user subroutine: S1133 */
					S1133 ();
					if (returnInSub) { cleanup(); return; }
				}
				if ( AV8Field.gxTpr_Grouping.gxTpr_Groupbyquarter )
				{
					AV14Offset = (int)(AV14Offset+1);
					AV12GroupByType = "Quarter";
					/* Execute user subroutine: S1133 */
					S1133 ();
					if (returnInSub) { cleanup(); return; }
				}
				if ( AV8Field.gxTpr_Grouping.gxTpr_Groupbymonth )
				{
					AV14Offset = (int)(AV14Offset+1);
					AV12GroupByType = "Month";
					/* Execute user subroutine: S1133 */
					S1133 ();
					if (returnInSub) { cleanup(); return; }
				}
				if ( AV8Field.gxTpr_Grouping.gxTpr_Groupbydayofweek )
				{
					AV14Offset = (int)(AV14Offset+1);
					AV12GroupByType = "DayOfWeek";
					/* Execute user subroutine: S1133 */
					S1133 ();
					if (returnInSub) { cleanup(); return; }
				}
				// Records the original field's current position, after the fields just inserted
				// before it; in the example above this adds 4 and then 6.
				AV15ColumnIndexes.Add(AV9FieldIndex+AV14Offset, 0);
				AV18GXV1 = (int)(AV18GXV1+1);
			}
			cleanup();
		}

		/// <summary>
		/// Builds one derived grouping field from the current field and group-by type, then inserts
		/// it into Fields at FieldIndex+Offset-1, directly before the original field. Axis,
		/// drag-to-pages, color, style and subtotals are copied. The new field starts collapsed and
		/// unfiltered, with no picture, and is not a quantity, a percentage or a client-side
		/// formula.
		/// </summary>
		protected void S1133( )
		{
			AV13NewField = new Sdtgxpl_Field(context);
			AV13NewField.gxTpr_Isgroupingfield = true;
			AV13NewField.gxTpr_Isquantityfield = false;
			AV13NewField.gxTpr_Axis = AV8Field.gxTpr_Axis;
			AV13NewField.gxTpr_Candragtopages = AV8Field.gxTpr_Candragtopages;
			if ( StringUtil.StrCmp(AV12GroupByType, "Year") == 0 )
			{
				AV13NewField.gxTpr_Caption = (StringUtil.StrCmp(AV8Field.gxTpr_Grouping.gxTpr_Yeartitle, "")!=0 ? AV8Field.gxTpr_Grouping.gxTpr_Yeartitle : context.GetMessage( "GXPL_QViewerYear", ""));
				AV13NewField.gxTpr_Gxtype = "I";
			}
			else if ( StringUtil.StrCmp(AV12GroupByType, "Semester") == 0 )
			{
				AV13NewField.gxTpr_Caption = (StringUtil.StrCmp(AV8Field.gxTpr_Grouping.gxTpr_Semestertitle, "")!=0 ? AV8Field.gxTpr_Grouping.gxTpr_Semestertitle : context.GetMessage( "GXPL_QViewerSemester", ""));
				AV13NewField.gxTpr_Gxtype = "C";
			}
			else if ( StringUtil.StrCmp(AV12GroupByType, "Quarter") == 0 )
			{
				AV13NewField.gxTpr_Caption = (StringUtil.StrCmp(AV8Field.gxTpr_Grouping.gxTpr_Quartertitle, "")!=0 ? AV8Field.gxTpr_Grouping.gxTpr_Quartertitle : context.GetMessage( "GXPL_QViewerQuarter", ""));
				AV13NewField.gxTpr_Gxtype = "C";
			}
			else if ( StringUtil.StrCmp(AV12GroupByType, "Month") == 0 )
			{
				AV13NewField.gxTpr_Caption = (StringUtil.StrCmp(AV8Field.gxTpr_Grouping.gxTpr_Monthtitle, "")!=0 ? AV8Field.gxTpr_Grouping.gxTpr_Monthtitle : context.GetMessage( "GXPL_QViewerMonth", ""));
				AV13NewField.gxTpr_Gxtype = "C";
			}
			else if ( StringUtil.StrCmp(AV12GroupByType, "DayOfWeek") == 0 )
			{
				AV13NewField.gxTpr_Caption = (StringUtil.StrCmp(AV8Field.gxTpr_Grouping.gxTpr_Dayofweektitle, "")!=0 ? AV8Field.gxTpr_Grouping.gxTpr_Dayofweektitle : context.GetMessage( "GXPL_QViewerDayOfWeek", ""));
				AV13NewField.gxTpr_Gxtype = "C";
			}
			AV13NewField.gxTpr_Color = AV8Field.gxTpr_Color;
			// Datafield and Name take the running Offset as a suffix, so the numbering keeps
			// counting across fields: with Offset 3, a field named Date yields Date_3.
			AV13NewField.gxTpr_Datafield = AV8Field.gxTpr_Datafield+"_"+StringUtil.Trim( StringUtil.Str( (decimal)(AV14Offset), 8, 0));
			AV13NewField.gxTpr_Expandcollapse.gxTpr_Type = "CollapseAllValues";
			AV13NewField.gxTpr_Filter.gxTpr_Type = "ShowAllValues";
			AV13NewField.gxTpr_Ispercentage = false;
			AV13NewField.gxTpr_Name = AV8Field.gxTpr_Name+"_"+StringUtil.Trim( StringUtil.Str( (decimal)(AV14Offset), 8, 0));
			AV13NewField.gxTpr_Picture = "";
			AV13NewField.gxTpr_Style = AV8Field.gxTpr_Style;
			AV13NewField.gxTpr_Subtotals = AV8Field.gxTpr_Subtotals;
			AV13NewField.gxTpr_Isclientsideformula = false;
			/* Execute user subroutine: S121 */
			S121 ();
			if (returnInSub) return;
			// The position depends on the Offset already raised by the caller, which places this
			// field just ahead of the original.
			AV11Fields.Add(AV13NewField, AV9FieldIndex+AV14Offset-1);
		}

		/// <summary>
		/// Sets the value order of the new field. It is None for Year, Semester and Quarter. Month
		/// gets a custom order of the twelve month names, January through December, and DayOfWeek
		/// gets the seven day names, Sunday first, all taken as message text from the context.
		/// </summary>
		protected void S121( )
		{
			if ( (StringUtil.StrCmp(AV12GroupByType, "Year")==0) || (StringUtil.StrCmp(AV12GroupByType, "Semester")==0) || (StringUtil.StrCmp(AV12GroupByType, "Quarter")==0) )
			{
				AV13NewField.gxTpr_Order.gxTpr_Type = "None";
			}
			else if ( StringUtil.StrCmp(AV12GroupByType, "Month") == 0 )
			{
				AV13NewField.gxTpr_Order.gxTpr_Type = "Custom";
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerJanuary", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerFebruary", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerMarch", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerApril", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerMay", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerJune", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerJuly", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerAugust", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerSeptember", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerOctober", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerNovember", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerDecember", ""), 0);
			}
			else if ( StringUtil.StrCmp(AV12GroupByType, "DayOfWeek") == 0 )
			{
				AV13NewField.gxTpr_Order.gxTpr_Type = "Custom";
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerSunday", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerMonday", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerTuesday", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerWednesday", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerThursday", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerFriday", ""), 0);
				AV13NewField.gxTpr_Order.gxTpr_Values.Add(context.GetMessage( "GXPL_QViewerSaturday", ""), 0);
			}
		}

		/// <summary>
		/// Connections are closed only when this instance owns its context (IsMain).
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

		/// <summary>
		/// Resets the working fields and the context's error code before each run.
		/// </summary>
		public override void initialize( )
		{
			AV8Field = new Sdtgxpl_Field(context);
			AV12GroupByType = "";
			AV13NewField = new Sdtgxpl_Field(context);
			/*GeneXus formulas. */
			context.Gx_err = 0;
		}

		private int AV14Offset ;
		private int AV18GXV1 ;
		private int AV9FieldIndex ;
		private string AV12GroupByType ;
		private bool returnInSub ;
		private IGxCollection aP1_Fields ;
		private IGxCollection aP2_ColumnIndexes ;
		[ObjectCollection(ItemType=typeof( double ))]
		private IGxCollection AV10FieldIndexes ;
		[ObjectCollection(ItemType=typeof( double ))]
		private IGxCollection AV15ColumnIndexes ;
		[ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
		private IGxCollection AV11Fields ;
		private Sdtgxpl_Field AV8Field ;
		private Sdtgxpl_Field AV13NewField ;
	}

}
