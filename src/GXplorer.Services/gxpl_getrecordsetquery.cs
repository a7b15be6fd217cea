/*
 * Runs a described query against its datastore and returns the rows as a recordset, optionally
 * cached in the web session. executePrivate first asks helper procedures for the datastore's DBMS
 * details and whether parameter binding is used. It then builds the final SQL and bind list from
 * the runtime parameters. A non-empty error text from that step skips the query and is stored on
 * the empty recordset. Otherwise the recordset comes from the session cache when found there, or
 * is fetched through the database access object, given field names, and cached when caching is on.
 */
using System;
using System.Threading;
using GeneXus.Search;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Reorg;
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Programs;
using System.Xml.Serialization;
namespace GXplorer.Services
{
	public class gxpl_getrecordsetquery : GXProcedure
	{
		public gxpl_getrecordsetquery( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusX");
		}

		public gxpl_getrecordsetquery( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( bool aP0_UseCache ,
							 string aP1_BasePath ,
							 Sdtgxpl_QueryInfo aP2_QueryInfo ,
							 IGxCollection aP3_RuntimeParameters ,
							 IGxCollection aP4_AppSettings ,
							 out Sdtgxpl_Recordset aP5_Recordset )
		{
			this.AV18UseCache = aP0_UseCache;
			this.AV25BasePath = aP1_BasePath;
			this.AV13QueryInfo = aP2_QueryInfo;
			this.AV15RuntimeParameters = aP3_RuntimeParameters;
			this.AV26AppSettings = aP4_AppSettings;
			// The recordset is created before initialize, which does not replace it, so on the
			// error path the caller still receives this empty object.
			this.AV14Recordset = new Sdtgxpl_Recordset(context) ;
			initialize();
			executePrivate();
			aP5_Recordset=this.AV14Recordset;
		}

		public Sdtgxpl_Recordset executeUdp( bool aP0_UseCache ,
											 string aP1_BasePath ,
											 Sdtgxpl_QueryInfo aP2_QueryInfo ,
											 IGxCollection aP3_RuntimeParameters ,
											 IGxCollection aP4_AppSettings )
		{
			this.AV18UseCache = aP0_UseCache;
			this.AV25BasePath = aP1_BasePath;
			this.AV13QueryInfo = aP2_QueryInfo;
			this.AV15RuntimeParameters = aP3_RuntimeParameters;
			this.AV26AppSettings = aP4_AppSettings;
			this.AV14Recordset = new Sdtgxpl_Recordset(context) ;
			initialize();
			executePrivate();
			aP5_Recordset=this.AV14Recordset;
			return AV14Recordset ;
		}

		public void executeSubmit( bool aP0_UseCache ,
								   string aP1_BasePath ,
								   Sdtgxpl_QueryInfo aP2_QueryInfo ,
								   IGxCollection aP3_RuntimeParameters ,
								   IGxCollection aP4_AppSettings ,
								   out Sdtgxpl_Recordset aP5_Recordset )
		{
			gxpl_getrecordsetquery objgxpl_getrecordsetquery;
			objgxpl_getrecordsetquery = new gxpl_getrecordsetquery();
			objgxpl_getrecordsetquery.AV18UseCache = aP0_UseCache;
			objgxpl_getrecordsetquery.AV25BasePath = aP1_BasePath;
			objgxpl_getrecordsetquery.AV13QueryInfo = aP2_QueryInfo;
			objgxpl_getrecordsetquery.AV15RuntimeParameters = aP3_RuntimeParameters;
			objgxpl_getrecordsetquery.AV26AppSettings = aP4_AppSettings;
			objgxpl_getrecordsetquery.AV14Recordset = new Sdtgxpl_Recordset(context) ;
			objgxpl_getrecordsetquery.context.SetSubmitInitialConfig(context);
			objgxpl_getrecordsetquery.initialize();
			ThreadPool.QueueUserWorkItem( new WaitCallback(executePrivateCatch), objgxpl_getrecordsetquery);
			aP5_Recordset=this.AV14Recordset;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((gxpl_getrecordsetquery)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
				throw;
			}
		}

		void executePrivate( )
		{
			new gxpl_getdatastoreproperties(context ).execute(  AV13QueryInfo, out  AV28DBMS, out  AV27DB2iSeriesDateDatatype) ;
			// GXt_boolean1 is a temporary that receives the out value before it is copied to
			// AV23UseParameterBinding. GXt_char2 plays the same role for the key.
			GXt_boolean1 = AV23UseParameterBinding ;
			new gxpl_useparameterbinding(context ).execute(  AV25BasePath, out  GXt_boolean1) ;
			AV23UseParameterBinding = GXt_boolean1 ;
			new gxpl_sustituteselectparameters(context ).execute(  AV13QueryInfo,  AV28DBMS,  AV27DB2iSeriesDateDatatype,  AV15RuntimeParameters,  AV23UseParameterBinding, out  AV17SQLSentence, out  AV24BindParameters, out  AV22ErrDsc) ;
			if ( StringUtil.StrCmp(AV22ErrDsc, "") == 0 )
			{
				AV10FoundInCache = false ;
				GXt_char2 = AV12Key ;
				// The cache key depends on the datastore and on the SQL text after substitution,
				// so queries that end with the same text and datastore share one cache entry.
				new gxpl_recordsetquerykey(context ).execute(  AV13QueryInfo.gxTpr_Datastore,  AV17SQLSentence, out  GXt_char2) ;
				AV12Key = GXt_char2 ;
				if ( AV18UseCache )
				{
					AV16SerializedRecordset = AV19WebSession.Get(AV12Key) ;
					// An empty session value counts as a miss. A hit is parsed from JSON, and no
					// database call is made.
					if ( StringUtil.StrCmp(AV16SerializedRecordset, "") != 0 )
					{
						AV14Recordset.FromJSonString(AV16SerializedRecordset);
						AV10FoundInCache = true ;
					}
				}
				if ( ! AV10FoundInCache )
				{
					AV31GXV1 = 1 ;
					// Builds the list of GeneXus types in field order, one per field, reading Item
					// from index 1 up to Count. This list is handed to executesql alongside the
					// SQL.
					while ( AV31GXV1 <= AV13QueryInfo.gxTpr_Fields.Count )
					{
						AV9Field = ((Sdtgxpl_Field)AV13QueryInfo.gxTpr_Fields.Item(AV31GXV1));
						AV11GXTypes.Add(AV9Field.gxTpr_Gxtype, 0);
						AV31GXV1 = (int)(AV31GXV1+1) ;
					}
					// The recordset from executesql replaces the one created in execute. Its field
					// names are then updated from the query's fields.
					AV14Recordset = AV8DBAccess.executesql(AV13QueryInfo.gxTpr_Datastore, AV28DBMS, AV13QueryInfo.gxTpr_Connectioninfo, AV17SQLSentence, AV11GXTypes, AV24BindParameters, AV26AppSettings);
					new gxpl_updaterecordsetfieldnames(context ).execute(  AV13QueryInfo.gxTpr_Fields,  true, ref  AV14Recordset) ;
					if ( AV18UseCache )
					{
						// Only freshly fetched results are written to the session, and only when
						// caching is on, so a cache hit leaves the stored entry unchanged.
						AV16SerializedRecordset = AV14Recordset.ToJSonString(false);
						AV19WebSession.Set(AV12Key, AV16SerializedRecordset);
					}
				}
			}
			else
			{
				AV14Recordset.gxTpr_Errdsc = AV22ErrDsc;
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
			AV28DBMS = "" ;
			AV27DB2iSeriesDateDatatype = "" ;
			AV17SQLSentence = "" ;
			// Resets the working strings and creates fresh collections, so a repeated run on one
			// instance does not carry over types or bind parameters from a previous query.
			AV24BindParameters = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services") ;
			AV22ErrDsc = "" ;
			AV12Key = "" ;
			GXt_char2 = "" ;
			AV16SerializedRecordset = "" ;
			// The cache lives in the context's web session, so cached recordsets are seen only by
			// requests that share that session.
			AV19WebSession = context.GetSession();
			AV9Field = new Sdtgxpl_Field(context);
			AV11GXTypes = new GxSimpleCollection();
			AV8DBAccess = new Sdtgxpl_DBAccess( context);
			context.Gx_err = 0;
		}

		private int AV31GXV1 ;
		private string AV25BasePath ;
		private string AV28DBMS ;
		private string AV27DB2iSeriesDateDatatype ;
		private string AV17SQLSentence ;
		private string AV22ErrDsc ;
		private string AV12Key ;
		private string GXt_char2 ;
		private string AV16SerializedRecordset ;
		private bool AV18UseCache ;
		private bool AV23UseParameterBinding ;
		private bool GXt_boolean1 ;
		private bool AV10FoundInCache ;
		private IGxSession AV19WebSession ;
		[ObjectCollection(ItemType=typeof( string ))]
		private IGxCollection AV11GXTypes ;
		private GXplorer.Services.Sdtgxpl_DBAccess AV8DBAccess ;
		[ObjectCollection(ItemType=typeof( GXplorer.Services.Sdtgxpl_AppSetting ))]
		private IGxCollection AV26AppSettings ;
		[ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
		private IGxCollection AV15RuntimeParameters ;
		[ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
		private IGxCollection AV24BindParameters ;
		private Sdtgxpl_Recordset aP5_Recordset ;
		private Sdtgxpl_Recordset AV14Recordset ;
		private Sdtgxpl_Field AV9Field ;
		private Sdtgxpl_QueryInfo AV13QueryInfo ;
	}

}
