/*
 * Fetches the page named by the first command-line argument once per step of a number iterator,
 * parses it as HTML and prints a bulleted compliment for each fetch, after a header line. Format
 * strings, the message and the number list are stored in Globals.CompiledValues first. If
 * getCompliment throws ArgumentException, the fallback message is printed instead.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using HtmlAgilityPack;

public static partial class Program
{
	internal partial class ResponseStreamFunc
	{
		/// <summary>
		/// Opens the body of the held response only when invoked; the Unit argument is unused, so
		/// Main passes null.
		/// </summary>
		public override Stream Invoke(Unit unitVar0)
		{
			return this.resp.GetResponseStream();
		}
	}

	public static int Main(string[] argv)
	{
		Globals.CompiledValues.NumberList = FSharpList<int>.Cons(1, FSharpList<int>.Cons(2, FSharpList<int>.Cons(3, FSharpList<int>.Empty)));
		Globals.CompiledValues.NumberCursor = ((IEnumerable<int>)Program.Numbers).GetEnumerator();
		Globals.CompiledValues.PlainFormat = new PrintfFormat<Unit, TextWriter, Unit, Unit>("* ");
		Globals.CompiledValues.LineFormat = new PrintfFormat<Unit, TextWriter, Unit, Unit>("Here are your compliments:");
		Globals.CompiledValues.NamedFormat = new PrintfFormat<FSharpFunc<string, Unit>, TextWriter, Unit, Unit>("%s");
		Globals.CompiledValues.Message = "You are wonderful.";
		ExtraTopLevelOperators.PrintFormatLine(Program.WriteLineFormat);
		while (Program.NumberIterator.MoveNext())
		{
			// Needs argv[0]; each step sends a new request and reads the page again.
			WebResponse resp = WebRequest.Create(argv[0]).GetResponse();
			HtmlDocument doc = new HtmlDocument();
			doc.Load(new ResponseStreamFunc(resp).Invoke(null));
			string compliment;
			try
			{
				compliment = Program.getCompliment(doc.DocumentNode);
			}
			catch (ArgumentException)
			{
				compliment = Program.DefaultMessage;
			}
			ExtraTopLevelOperators.PrintFormat(Program.WriteFormat);
			ExtraTopLevelOperators.PrintFormatLine(Program.WriteNamedFormat).Invoke(compliment);
		}
		return 0;
	}
}
