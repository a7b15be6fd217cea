/*
 * Computes a maximum length for category labels from the chart width, the number of labels and the
 * font size. The value is computed only for chart types other than Bar, StackedBar, Pie, Pie3D,
 * Doughnut and Funnel, and only when RotateNames is "0". Every other case returns the initial 0.
 * Callers set the fields, run initialize and executePrivate, and read AV9MaxLength back.
 */
using System;
using System.Threading;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Reorg;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Programs;
using System.Xml.Serialization;
namespace GXplorer.Services
{
	public class gxpl_getmaxcategorylabellength : GXProcedure
	{
		public gxpl_getmaxcategorylabellength( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusX");
		}

		public gxpl_getmaxcategorylabellength( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}
		public void release( )
		{
		}

		public void execute( int aP0_TotLabels ,
							 int aP1_Width ,
							 string aP2_ChartType ,
							 string aP3_RotateNames ,
							 int aP4_FontSize ,
							 out int aP5_MaxLength )
		{
			this.AV11TotLabels = aP0_TotLabels;
			this.AV12Width = aP1_Width;
			this.AV8ChartType = aP2_ChartType;
			this.AV10RotateNames = aP3_RotateNames;
			this.AV13FontSize = aP4_FontSize;
			this.AV9MaxLength = 0 ;
			initialize();
			executePrivate();
			aP5_MaxLength=this.AV9MaxLength;
		}

		/// <summary>
		/// Follows the same flow as execute, but returns the length instead of using an out
		/// parameter.
		/// </summary>
		public int executeUdp( int aP0_TotLabels ,
							   int aP1_Width ,
							   string aP2_ChartType ,
							   string aP3_RotateNames ,
							   int aP4_FontSize )
		{
			this.AV11TotLabels = aP0_TotLabels;
			this.AV12Width = aP1_Width;
			this.AV8ChartType = aP2_ChartType;
			this.AV10RotateNames = aP3_RotateNames;
			this.AV13FontSize = aP4_FontSize;
			this.AV9MaxLength = 0 ;
			initialize();
			executePrivate();
			aP5_MaxLength=this.AV9MaxLength;
			return AV9MaxLength ;
		}

		public void executeSubmit( int aP0_TotLabels ,
								   int aP1_Width ,
								   string aP2_ChartType ,
								   string aP3_RotateNames ,
								   int aP4_FontSize ,
								   out int aP5_MaxLength )
		{
			gxpl_getmaxcategorylabellength objgxpl_getmaxcategorylabellength;
			objgxpl_getmaxcategorylabellength = new gxpl_getmaxcategorylabellength();
			objgxpl_getmaxcategorylabellength.AV11TotLabels = aP0_TotLabels;
			objgxpl_getmaxcategorylabellength.AV12Width = aP1_Width;
			objgxpl_getmaxcategorylabellength.AV8ChartType = aP2_ChartType;
			objgxpl_getmaxcategorylabellength.AV10RotateNames = aP3_RotateNames;
			objgxpl_getmaxcategorylabellength.AV13FontSize = aP4_FontSize;
			objgxpl_getmaxcategorylabellength.AV9MaxLength = 0 ;
			objgxpl_getmaxcategorylabellength.context.SetSubmitInitialConfig(context);
			objgxpl_getmaxcategorylabellength.initialize();
			ThreadPool.QueueUserWorkItem( new WaitCallback(executePrivateCatch), objgxpl_getmaxcategorylabellength);
			aP5_MaxLength=this.AV9MaxLength;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((gxpl_getmaxcategorylabellength)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Both conditions must hold: the chart type is none of the six listed, and RotateNames
			// is exactly "0". Any other RotateNames value, such as "1", leaves the length at 0.
			if ( ( StringUtil.StrCmp(AV8ChartType, "Bar") != 0 ) && ( StringUtil.StrCmp(AV8ChartType, "StackedBar") != 0 ) && ( StringUtil.StrCmp(AV8ChartType, "Pie") != 0 ) && ( StringUtil.StrCmp(AV8ChartType, "Pie3D") != 0 ) && ( StringUtil.StrCmp(AV8ChartType, "Doughnut") != 0 ) && ( StringUtil.StrCmp(AV8ChartType, "Funnel") != 0 ) && ( StringUtil.StrCmp(AV10RotateNames, "0") == 0 ) )
			{
				// A zero label count or font size would divide by zero below, so any zero input
				// yields the large value 99999999 instead.
				if ( (AV11TotLabels==0) || (AV13FontSize==0) || (AV12Width==0) )
				{
					AV9MaxLength = 99999999 ;
				}
				else
				{
					// Takes the width per label, times the fixed factor, scaled by 10 over the
					// font size, and truncates toward zero. For example, 600 wide with 10 labels
					// at font 10 gives 60 × 0.119… × 1 ≈ 7.14, so 7. Font 20 halves that to about
					// 3.57, so 3.
					AV9MaxLength = (int)((AV12Width/ (decimal)(AV11TotLabels))*0.119047619047619047619047619M*(10/ (decimal)(AV13FontSize))) ;
				}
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
			context.Gx_err = 0;
		}

		private int AV11TotLabels ;
		private int AV12Width ;
		private int AV13FontSize ;
		private int AV9MaxLength ;
		private string AV8ChartType ;
		private string AV10RotateNames ;
		private int aP5_MaxLength ;
	}

}
