/*
 * Chooses a rounded step for the span between a minimum and a maximum, then widens both values
 * outward to whole multiples of that step. Each entry point stores the inputs and calls
 * initialize, which creates the math helper that executePrivate needs. It then runs
 * executePrivate, whose results land in fields that are copied to the out parameters. A positive
 * minimum gives a minimum edge of 0, and a negative maximum gives a maximum edge of 0.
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
	public class gxpl_calculatenicesteps : GXProcedure
	{
		public gxpl_calculatenicesteps( )
		{
			// Owning a new context makes IsMain true, so cleanup closes this context's
			// connections. The other constructor borrows the caller's context and leaves its
			// connections open.
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusX");
		}

		public gxpl_calculatenicesteps( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( decimal aP0_MinValue ,
							 decimal aP1_MaxValue ,
							 out decimal aP2_MinEdge ,
							 out decimal aP3_MaxEdge )
		{
			this.AV12MinValue = aP0_MinValue;
			this.AV10MaxValue = aP1_MaxValue;
			this.AV11MinEdge = 0 ;
			this.AV9MaxEdge = 0 ;
			initialize();
			executePrivate();
			aP2_MinEdge=this.AV11MinEdge;
			aP3_MaxEdge=this.AV9MaxEdge;
		}

		public decimal executeUdp( decimal aP0_MinValue ,
								   decimal aP1_MaxValue ,
								   out decimal aP2_MinEdge )
		{
			this.AV12MinValue = aP0_MinValue;
			this.AV10MaxValue = aP1_MaxValue;
			this.AV11MinEdge = 0 ;
			this.AV9MaxEdge = 0 ;
			initialize();
			executePrivate();
			aP2_MinEdge=this.AV11MinEdge;
			aP3_MaxEdge=this.AV9MaxEdge;
			return AV9MaxEdge ;
		}

		public void executeSubmit( decimal aP0_MinValue ,
								   decimal aP1_MaxValue ,
								   out decimal aP2_MinEdge ,
								   out decimal aP3_MaxEdge )
		{
			gxpl_calculatenicesteps objgxpl_calculatenicesteps;
			objgxpl_calculatenicesteps = new gxpl_calculatenicesteps();
			objgxpl_calculatenicesteps.AV12MinValue = aP0_MinValue;
			objgxpl_calculatenicesteps.AV10MaxValue = aP1_MaxValue;
			objgxpl_calculatenicesteps.AV11MinEdge = 0 ;
			objgxpl_calculatenicesteps.AV9MaxEdge = 0 ;
			objgxpl_calculatenicesteps.context.SetSubmitInitialConfig(context);
			objgxpl_calculatenicesteps.initialize();
			// The queued instance computes on a pool thread, and this call does not wait for it.
			ThreadPool.QueueUserWorkItem( new WaitCallback(executePrivateCatch), objgxpl_calculatenicesteps);
			aP2_MinEdge=this.AV11MinEdge;
			aP3_MaxEdge=this.AV9MaxEdge;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((gxpl_calculatenicesteps)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV13OrdenMagnitud = 0 ;
			AV15Unit = 0 ;
			AV8Diff = 0 ;
			AV14Step = 0 ;
			AV8Diff = AV10MaxValue - AV12MinValue ;
			// This is 10 raised to the floor of the span's base-10 logarithm, so a span of 500
			// gives 100. The span must be positive for the logarithm to exist.
			AV13OrdenMagnitud = AV16MathFunctions.pow( 10, (int)(AV16MathFunctions.floor(AV16MathFunctions.log( AV8Diff)/ (decimal)(AV16MathFunctions.log( 10)))) );
			AV15Unit = AV16MathFunctions.floor(AV8Diff / (decimal)(AV13OrdenMagnitud)) ;
			AV14Step = AV13OrdenMagnitud ;
			// Unit is the span's leading digit. Below 2 the step halves and above 5 it doubles, so
			// 150 gives step 50, 500 keeps step 100 and 800 gives step 200.
			if ( AV15Unit < 2 )
			{
				AV14Step = (decimal)(AV14Step/ (decimal)(2)) ;
			}
			else if ( AV15Unit > 5 )
			{
				AV14Step = (decimal)(AV14Step*2) ;
			}
			// With step 100, a maximum of 470 becomes ceiling(4.7)*100 = 500. A minimum of -30 has
			// its magnitude rounded up to 100 and negated to -100.
			AV9MaxEdge = AV16MathFunctions.ceiling(AV10MaxValue / (decimal)(AV14Step))*AV14Step ;
			AV11MinEdge = AV16MathFunctions.ceiling(AV16MathFunctions.abs(AV12MinValue) / (decimal)(AV14Step))*AV14Step*-1 ;
			if ( AV10MaxValue < 0 )
			{
				AV9MaxEdge = 0 ;
			}
			if ( AV12MinValue > 0 )
			{
				AV11MinEdge = 0 ;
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
			AV16MathFunctions = new Sdtgxpl_MathFunctions(context);
			context.Gx_err = 0;
		}

		private decimal AV12MinValue ;
		private decimal AV10MaxValue ;
		private decimal AV9MaxEdge ;
		private decimal AV13OrdenMagnitud ;
		private decimal AV15Unit ;
		private decimal AV8Diff ;
		private decimal AV14Step ;
		private decimal AV11MinEdge ;
		private Sdtgxpl_MathFunctions AV16MathFunctions ;
		private decimal aP2_MinEdge ;
		private decimal aP3_MaxEdge ;
	}

}
