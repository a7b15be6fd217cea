// Stand-in for the GeneXus runtime: GXXMLReader, reading an XML file element by element.
using System.Xml;

namespace GeneXus.XML
{
   public class GXXMLReader
   {
      XmlReader reader;

      public void Open( string path )
      {
         reader = XmlReader.Create(path);
      }

      public void Close( )
      {
         reader.Dispose();
      }

      // The name of the element the reader stands on; "" at the end.
      public string Name
      {
         get { return reader.EOF ? "" : reader.LocalName; }
      }

      // Moves to the next node of the type (1: start element) and name ("" for any); > 0 when found.
      public int ReadType( int nodeType, string name )
      {
         while ( reader.Read() )
         {
            if ( (int)reader.NodeType == nodeType && ( name == "" || reader.LocalName == name ) )
            {
               return 1;
            }
         }
         return 0;
      }

      public string GetAttributeByName( string name )
      {
         return reader.GetAttribute(name) ?? "";
      }
   }
}
