/*
 * Builds a display string by joining the trimmed captions of the visible fields in a collection
 * with ", ". execute and executeUdp return the result directly, while executeSubmit runs the work
 * on a thread-pool instance. Each entry point sets the input, clears the caption and calls
 * initialize before executePrivate, which ends with cleanup.
 */
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using GeneXus.Data;
using GeneXus.Data.NTier;
using System;

namespace GXplorer.Services
{
	public class gxpl_getcategorycaption : GXProcedure
	{
		/// <summary>
		/// Creates its own context, so cleanup closes that context's connections.
		/// </summary>
		public gxpl_getcategorycaption( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusX");
		}

		/// <summary>
		/// Uses the caller's context, and IsMain false keeps cleanup from closing its connections.
		/// </summary>
		public gxpl_getcategorycaption( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( IGxCollection aP0_Categories ,
							 out string aP1_Caption )
		{
			this.AV10Categories = aP0_Categories;
			this.AV8Caption = "" ;
			initialize();
			executePrivate();
			aP1_Caption=this.AV8Caption;
		}

		public string executeUdp( IGxCollection aP0_Categories )
		{
			this.AV10Categories = aP0_Categories;
			this.AV8Caption = "" ;
			initialize();
			executePrivate();
			aP1_Caption=this.AV8Caption;
			return AV8Caption ;
		}

		public void executeSubmit( IGxCollection aP0_Categories ,
								   out string aP1_Caption )
		{
			gxpl_getcategorycaption objgxpl_getcategorycaption;
			objgxpl_getcategorycaption = new gxpl_getcategorycaption();
			objgxpl_getcategorycaption.AV10Categories = aP0_Categories;
			objgxpl_getcategorycaption.AV8Caption = "" ;
			objgxpl_getcategorycaption.context.SetSubmitInitialConfig(context);
			objgxpl_getcategorycaption.initialize();
			// The work runs on the separate instance set up above, and aP1_Caption below reads
			// this instance's caption.
			System.Threading.ThreadPool.QueueUserWorkItem( executePrivateCatch, objgxpl_getcategorycaption );
			aP1_Caption=this.AV8Caption;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((gxpl_getcategorycaption)stateInfo).executePrivate();
			}
			catch ( Exception e)
			{
				// Logs the exception before rethrowing it on the pool thread.
				GXUtil.SaveToEventLog( "GeneXus X Evolution 2 U5 HF", e);
				throw e;
			}
		}

		private void executePrivate( )
		{
			AV13GXV1 = 1;
			// Item is indexed from 1, so the index runs from 1 to Count inclusive, and an empty
			// collection leaves the caption "".
			while ( AV13GXV1 <= AV10Categories.Count )
			{
				AV9Category = ((GXplorer.Services.Sdtgxpl_Field)AV10Categories.Item(AV13GXV1));
				if ( new GXplorer.Services.gxpl_isvisiblefield(context).executeUdp( AV9Category) )
				{
					// The separator is added only once the caption is non-empty: visible "A",
					// hidden "B", visible "C" gives "A, C". A visible caption that trims to ""
					// leaves the next one without a leading ", ".
					if ( StringUtil.StrCmp(AV8Caption, "") == 0 )
					{
						AV8Caption += StringUtil.Trim( AV9Category.gxTpr_Caption);
					}
					else
					{
						AV8Caption += ", " + StringUtil.Trim( AV9Category.gxTpr_Caption);
					}
				}
				AV13GXV1 = (int)(AV13GXV1+1);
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
			AV9Category = new GXplorer.Services.Sdtgxpl_Field(context);
			context.Gx_err = 0;
		}

		private int AV13GXV1 ;
		private string AV8Caption ;
		private string aP1_Caption ;
		[ObjectCollection(ItemType=typeof( GXplorer.Services.Sdtgxpl_Field ))]
		private IGxCollection AV10Categories ;
		private GXplorer.Services.Sdtgxpl_Field AV9Category ;
	}

}
