/*
 * Decides whether a field is shown, returning true in every case but one. That case is a field
 * with grouping options that is not itself a grouping field, where gxpl_anygroupingfield returns
 * true and the field's grouping settings have Hidevalue set. The two helper procedures are called
 * only for fields that are not quantity fields.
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
	public class gxpl_isvisiblefield : GXProcedure
	{
		public gxpl_isvisiblefield( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusX");
		}

		public gxpl_isvisiblefield( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}
		public void execute( Sdtgxpl_Field aP0_Field ,
							 out bool aP1_IsVisible )
		{
			this.AV8Field = aP0_Field;
			this.AV9IsVisible = false ;
			initialize();
			executePrivate();
			aP1_IsVisible=this.AV9IsVisible;
		}

		/// <summary>
		/// Returns the visibility directly rather than through an out parameter.
		/// </summary>
		public bool executeUdp( Sdtgxpl_Field aP0_Field )
		{
			this.AV8Field = aP0_Field;
			this.AV9IsVisible = false ;
			initialize();
			executePrivate();
			aP1_IsVisible=this.AV9IsVisible;
			return AV9IsVisible ;
		}

		public void executeSubmit( Sdtgxpl_Field aP0_Field ,
								   out bool aP1_IsVisible )
		{
			gxpl_isvisiblefield objgxpl_isvisiblefield;
			objgxpl_isvisiblefield = new gxpl_isvisiblefield();
			objgxpl_isvisiblefield.AV8Field = aP0_Field;
			objgxpl_isvisiblefield.AV9IsVisible = false ;
			objgxpl_isvisiblefield.context.SetSubmitInitialConfig(context);
			objgxpl_isvisiblefield.initialize();
			ThreadPool.QueueUserWorkItem( new WaitCallback(executePrivateCatch), objgxpl_isvisiblefield);
			aP1_IsVisible=this.AV9IsVisible;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((gxpl_isvisiblefield)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Quantity fields are visible whatever their grouping settings are.
			if ( AV8Field.gxTpr_Isquantityfield )
			{
				AV9IsVisible = true ;
			}
			else
			{
				// Fields for which gxpl_hasgroupingoptions returns false are always visible.
				if ( new gxpl_hasgroupingoptions(context).executeUdp(  AV8Field) )
				{
					if ( AV8Field.gxTpr_Isgroupingfield )
					{
						AV9IsVisible = true ;
					}
					else if ( ! new gxpl_anygroupingfield(context).executeUdp(  AV8Field) )
					{
						AV9IsVisible = true ;
					}
					else
					{
						// Only in this branch does the Hidevalue flag decide, and a true value
						// hides the field.
						AV9IsVisible = ! AV8Field.gxTpr_Grouping.gxTpr_Hidevalue ;
					}
				}
				else
				{
					AV9IsVisible = true ;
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

		private bool AV9IsVisible ;
		private bool aP1_IsVisible ;
		private Sdtgxpl_Field AV8Field ;
	}

}
