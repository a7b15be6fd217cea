// The caller's part: posts a chart request (a gxpl_ChartDataPostInfo as JSON, from the file given) and prints the chart's XML.
using System;
using System.IO;
using GeneXus.Application;
using GXplorer.Services;

static class Program
{
   static int Main( string[] args )
   {
      Sdtgxpl_ChartDataPostInfo postInfo = new Sdtgxpl_ChartDataPostInfo(new GxContext());
      if ( args.Length != 1 || !postInfo.FromJSonString(File.ReadAllText(args[0])) )
      {
         Console.Error.WriteLine("usage: dotnet run --project example -- <post-info.json>");
         return 2;
      }
      string xml, errDsc;
      int errId;
      new gxpl_getdataforchart_logic().execute(postInfo, Path.Combine(AppContext.BaseDirectory, "metadata"), out xml, out errId, out errDsc);
      if ( errId != 0 )
      {
         Console.WriteLine("Error " + errId + ": " + errDsc);
         return 1;
      }
      Console.WriteLine(xml);
      return 0;
   }
}
