/*
 * Checks that a string is a whole number written as an optional leading minus followed by digits,
 * and passes it through unchanged when it is. executePrivate scans the characters one by one from
 * position 1 and stops at the first one that breaks the pattern. It then rejects a lone minus
 * sign. Invalid input leaves the output string empty.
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
	public class gxpl_parseinteger : GXProcedure
	{
		public gxpl_parseinteger( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusX");
		}

		public gxpl_parseinteger( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_IntegerIn ,
							 out string aP1_IntegerOut ,
							 out bool aP2_IsValid )
		{
			this.AV9IntegerIn = aP0_IntegerIn;
			this.AV10IntegerOut = "" ;
			this.AV8IsValid = false ;
			initialize();
			executePrivate();
			aP1_IntegerOut=this.AV10IntegerOut;
			aP2_IsValid=this.AV8IsValid;
		}

		/// <summary>
		/// Returns the validity and passes the accepted text through the out parameter.
		/// </summary>
		public bool executeUdp( string aP0_IntegerIn ,
								out string aP1_IntegerOut )
		{
			this.AV9IntegerIn = aP0_IntegerIn;
			this.AV10IntegerOut = "" ;
			this.AV8IsValid = false ;
			initialize();
			executePrivate();
			aP1_IntegerOut=this.AV10IntegerOut;
			aP2_IsValid=this.AV8IsValid;
			return AV8IsValid ;
		}

		public void executeSubmit( string aP0_IntegerIn ,
								   out string aP1_IntegerOut ,
								   out bool aP2_IsValid )
		{
			gxpl_parseinteger objgxpl_parseinteger;
			objgxpl_parseinteger = new gxpl_parseinteger();
			objgxpl_parseinteger.AV9IntegerIn = aP0_IntegerIn;
			objgxpl_parseinteger.AV10IntegerOut = "" ;
			objgxpl_parseinteger.AV8IsValid = false ;
			objgxpl_parseinteger.context.SetSubmitInitialConfig(context);
			objgxpl_parseinteger.initialize();
			ThreadPool.QueueUserWorkItem( new WaitCallback(executePrivateCatch), objgxpl_parseinteger);
			aP1_IntegerOut=this.AV10IntegerOut;
			aP2_IsValid=this.AV8IsValid;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((gxpl_parseinteger)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV8IsValid = true ;
			AV12i = 1 ;
			// StringUtil positions are 1-based, so the scan runs from 1 to the length. An empty
			// string skips the loop and is reported valid, with an empty output.
			while ( AV12i <= StringUtil.Len( AV9IntegerIn ) )
			{
				AV11Char = StringUtil.Substring( AV9IntegerIn, AV12i, 1) ;
				// A character fails when it is not a digit, unless it is a minus in position 1. So
				// "-12" passes and "1-2" fails at position 2, and "+5", " 5" and "1.0" fail as
				// well.
				if ( ( StringUtil.StrCmp(AV11Char, "0") != 0 ) && ( StringUtil.StrCmp(AV11Char, "1") != 0 ) && ( StringUtil.StrCmp(AV11Char, "2") != 0 ) && ( StringUtil.StrCmp(AV11Char, "3") != 0 ) && ( StringUtil.StrCmp(AV11Char, "4") != 0 ) && ( StringUtil.StrCmp(AV11Char, "5") != 0 ) && ( StringUtil.StrCmp(AV11Char, "6") != 0 ) && ( StringUtil.StrCmp(AV11Char, "7") != 0 ) && ( StringUtil.StrCmp(AV11Char, "8") != 0 ) && ( StringUtil.StrCmp(AV11Char, "9") != 0 ) && ( ( StringUtil.StrCmp(AV11Char, "-") != 0 ) || ( AV12i > 1 ) ) )
				{
					AV8IsValid = false ;
					// The first failing character ends the scan, since later characters cannot
					// restore validity.
					if (true) break;
				}
				AV12i = (int)(AV12i+1) ;
			}
			// A minus on its own passes the loop, so it is rejected here. A double minus "--" was
			// already rejected at position 2.
			AV8IsValid = (bool)(AV8IsValid && ( StringUtil.StrCmp(AV9IntegerIn, "-") != 0 )) ;
			if ( AV8IsValid )
			{
				// Length and numeric range are not checked, so a long digit string is accepted as
				// written.
				AV10IntegerOut = AV9IntegerIn ;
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
			AV11Char = "";
			context.Gx_err = 0;
		}

		private int AV12i ;
		private string AV9IntegerIn ;
		private string AV11Char ;
		private string AV10IntegerOut ;
		private bool AV8IsValid ;
		private string aP1_IntegerOut ;
		private bool aP2_IsValid ;
	}

}
