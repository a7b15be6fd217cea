/*
 * Tests how runtime values replace declared parameters, how they are converted and validated by
 * type, and how they are written into SQL. In SQL they appear either as literals or as ampersand
 * placeholders left for binding. Substitute pairs one declared parameter with a runtime value of
 * the same name. Select builds a query, runs gxpl_sustituteselectparameters and returns either the
 * sentence or the error, so each test asserts one string.
 */
using System.Collections.Generic;
using System.Linq;
using GeneXus.Utils;
using Xunit;

namespace GXplorer.Services.Tests
{
   public class ParameterTests
   {
      /// <summary>
      /// When names is true, the helper returns parameter names instead of values, reading
      /// positions 1 to Count.
      /// </summary>
      static IEnumerable<string> Values( IGxCollection parameters, bool names = false )
      {
         return Enumerable.Range(1, parameters.Count).Select(i => (Sdtgxpl_Parameter)parameters.Item(i)).Select(p => names ? p.gxTpr_Name : p.gxTpr_Value);
      }

      /// <summary>
      /// The runtime parameter reuses the declared name, has an empty type and is matched with
      /// positional matching off, so it is found by name. Only the error is returned; the converted
      /// parameters come back through parametersOut.
      /// </summary>
      static string Substitute( Sdtgxpl_Parameter parameter, string runtimeValue, out IGxCollection parametersOut )
      {
         string error;
         new gxpl_substituteparametervalues().execute(Make.Parameters(parameter), Make.Parameters(Make.Parameter(parameter.gxTpr_Name, "", runtimeValue)), false, out parametersOut, out error);
         return error;
      }

      /// <summary>
      /// By position, Min and Country take 5 and AR. By name, "min" matches Min despite the case
      /// difference, but "x" matches nothing, so Country keeps UY.
      /// </summary>
      [Theory]
      [InlineData(false, "min", "x", "5,UY")]
      [InlineData(true, "a", "b", "5,AR")]
      public void SubstituteParameterValuesReplacesValuesByNameInAnyCaseOrByPosition( bool positional, string name1, string name2, string values )
      {
         IGxCollection parametersOut;
         string error;
         new gxpl_substituteparametervalues().execute(Make.Parameters(Make.Parameter("Min", "I", "0"), Make.Parameter("Country", "C", "UY")),
            Make.Parameters(Make.Parameter(name1, "", "5"), Make.Parameter(name2, "", "AR")), positional, out parametersOut, out error);
         Assert.Equal("", error);
         Assert.Equal(values.Split(','), Values(parametersOut));
      }

      /// <summary>
      /// Booleans from 1 or from FALSE in any case become true and false. A datetime with a T
      /// separator gains seconds and a space. The quote in O'Brien is kept as is here and is
      /// doubled only in the SQL literal test. A boolean JSON array mixing a number and a string
      /// comes back as an array of quoted strings.
      /// </summary>
      [Theory]
      [InlineData("I", false, "-3", "-3")]
      [InlineData("R", false, "10.5", "10.5")]
      [InlineData("B", false, "1", "true")]
      [InlineData("B", false, "FALSE", "false")]
      [InlineData("D", false, "2024-03-15", "2024-03-15")]
      [InlineData("T", false, "2024-03-15T10:20", "2024-03-15 10:20:00")]
      [InlineData("C", false, "O'Brien", "O'Brien")]
      [InlineData("B", true, "[1, \"FALSE\"]", "[\"true\",\"false\"]")]
      public void SubstituteParameterValuesConvertsTheValuesByType( string type, bool isCollection, string value, string converted )
      {
         IGxCollection parametersOut;
         Assert.Equal("", Substitute(Make.Parameter("P", type, "", isCollection), value, out parametersOut));
         Assert.Equal(new[] { converted }, Values(parametersOut));
      }

      /// <summary>
      /// Every row expects its message and an empty output collection, so an error leaves no
      /// parameters substituted. Integers reject letters, a minus inside the digits and a minus on
      /// its own, and February 30 is not a date. A collection's message names the bad element,
      /// while broken JSON gets its own message.
      /// </summary>
      [Theory]
      [InlineData("Min", "I", false, "12a", "The value 12a is not valid for the parameter Min")]
      [InlineData("Min", "I", false, "1-2", "The value 1-2 is not valid for the parameter Min")]
      [InlineData("Min", "I", false, "-", "The value - is not valid for the parameter Min")]
      [InlineData("Day", "D", false, "2024-02-30", "The value 2024-02-30 is not valid for the parameter Day")]
      [InlineData("Ids", "I", true, "[1, \"x\"]", "The value x in the collection of the parameter Ids is not valid")]
      [InlineData("Ids", "I", true, "[1,", "The value [1, of the parameter Ids is not a JSON collection")]
      public void SubstituteParameterValuesStopsAtAValueThatIsNotValid( string name, string type, bool isCollection, string value, string message )
      {
         IGxCollection parametersOut;
         Assert.Equal(message, Substitute(Make.Parameter(name, type, "", isCollection), value, out parametersOut));
         Assert.Equal(0, parametersOut.Count);
      }

      static string Select( string sql, string dbms, bool binding, IGxCollection runtime, out IGxCollection bindParameters, params Sdtgxpl_Parameter[] parameters )
      {
         Sdtgxpl_QueryInfo query = new Sdtgxpl_QueryInfo(Make.Context);
         query.gxTpr_Sqlsentence = sql;
         query.gxTpr_Parameters = Make.Parameters(parameters);
         string sentence, error;
         new gxpl_sustituteselectparameters().execute(query, dbms, "", runtime, binding, out sentence, out bindParameters, out error);
         // Returning the error in place of the sentence lets the tests compare one string
         // whichever way the call ends.
         return error == "" ? sentence : error;
      }

      /// <summary>
      /// Ids holds two strings as JSON, and Codes is an empty integer collection.
      /// </summary>
      static readonly Sdtgxpl_Parameter[] QueryParameters =
      {
         Make.Parameter("Name", "C", "O'Brien"), Make.Parameter("Min", "I", "5"), Make.Parameter("Day", "D", "2024-03-15"),
         Make.Parameter("Ids", "C", "[\"a\",\"b\"]", true), Make.Parameter("Codes", "I", "[]", true)
      };

      [Fact]
      public void SustituteSelectParametersWritesLiterals( )
      {
         IGxCollection bindParameters;
         // The runtime "min" replaces Min's declared 5 with 7. The expected literals show quotes
         // doubled, dates quoted and Ids expanded to a quoted list. Ids_Count becomes the element
         // count 2, and the empty Codes collection becomes NULL. Without binding, no bind
         // parameters are returned.
         string sql = Select("n = &Name& AND m > &Min& AND d = &Day& AND i IN (&Ids&) AND &Ids_Count& = 2 AND c IN (&Codes&)", "PostgreSQL", false,
            Make.Parameters(Make.Parameter("min", "", "7")), out bindParameters, QueryParameters);
         Assert.Equal("n = 'O''Brien' AND m > 7 AND d = '2024-03-15' AND i IN ('a', 'b') AND 2 = 2 AND c IN (NULL)", sql);
         Assert.Equal(0, bindParameters.Count);
      }

      [Fact]
      public void SustituteSelectParametersWritesNoQueryValueThatIsNotOfItsType( )
      {
         // Query values that do not fit their type are written as nothing: "1,5" for an integer, a
         // quoted date and "yes" for a boolean. That leaves a double space after ">" and a bare ''
         // for the date.
         Assert.Equal("m >  AND d = '' AND b = ", Select("m > &Min& AND d = &Day& AND b = &Flag&", "PostgreSQL", false, Make.Parameters(), out _,
            Make.Parameter("Min", "I", "1,5"), Make.Parameter("Day", "D", "'2024-03-15'"), Make.Parameter("Flag", "B", "yes")));
      }

      /// <summary>
      /// On DB2UDB an empty integer collection is expected as NULL cast to INTEGER instead of a
      /// bare NULL.
      /// </summary>
      [Fact]
      public void SustituteSelectParametersWritesAnEmptyCollectionAsATypedNullOnDB2( )
      {
         Assert.Equal("c IN (CAST(NULL AS INTEGER))", Select("c IN (&Codes&)", "DB2UDB", false, Make.Parameters(), out _, Make.Parameter("Codes", "I", "[]", true)));
      }

      [Fact]
      public void SustituteSelectParametersLeavesBoundParametersInPlace( )
      {
         IGxCollection bindParameters;
         // With binding, the scalar placeholders stay in the text and come back as bind
         // parameters, in order of appearance and with their declared values. The Ids collection
         // is still expanded inline.
         string sql = Select("n = &Name& AND i IN (&Ids&) AND m > &Min& AND d = &Day&", "PostgreSQL", true, Make.Parameters(), out bindParameters, QueryParameters);
         Assert.Equal("n = &Name& AND i IN ('a', 'b') AND m > &Min& AND d = &Day&", sql);
         Assert.Equal(new[] { "Name", "Min", "Day" }, Values(bindParameters, true));
         Assert.Equal(new[] { "O'Brien", "5", "2024-03-15" }, Values(bindParameters));
      }

      [Fact]
      public void SustituteSelectParametersReturnsAnInvalidRuntimeValue( )
      {
         // The runtime value is checked against the declared type here as well, and the check's
         // message is returned instead of a sentence.
         Assert.Equal("The value 12a is not valid for the parameter Min", Select("m > &Min&", "PostgreSQL", false, Make.Parameters(Make.Parameter("Min", "", "12a")), out _, QueryParameters));
      }

      [Theory]
      [InlineData("MySQL", "B,A,B")]
      [InlineData("PostgreSQL", "A,B")]
      public void ProcessBindParametersGivesOneParameterPerPlaceWhereTheDBMSNeedsIt( string dbms, string names )
      {
         IGxCollection processed;
         // B appears twice and A once. MySQL is expected to get one bind parameter per occurrence
         // (B, A, B). PostgreSQL gets one per parameter, in declared order (A, B).
         new gxpl_processbindparameters().execute(dbms, "x = &B& AND y = &A& OR z = &B&", Make.Parameters(Make.Parameter("A", "I", "1"), Make.Parameter("B", "I", "2")), out processed);
         Assert.Equal(names.Split(','), Values(processed, true));
      }
   }
}
