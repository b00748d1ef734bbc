/*
 * Returns the trimmed text of the first h2 element in a parsed HTML page, found with F# sequence
 * functions and a predicate object. The read-only properties hand back the static fields of
 * Globals.CompiledValues as they stand at each call.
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
	public static string getCompliment(HtmlNode webpage)
	{
		// DescendantNodes walks the whole subtree in document order, so the first match is the
		// earliest h2 at any depth below webpage.
		var fittingHeaders = SeqModule.Filter(new Program.H2NodeFilter(), webpage.DescendantNodes());
		// Head throws when no h2 exists, so a page without one makes this method fail instead of
		// returning text.
		var fittingHeader = SeqModule.Head<HtmlNode>(fittingHeaders);
		return fittingHeader.InnerText.Trim();
	}

	[Serializable]
	internal class H2NodeFilter : FSharpFunc<HtmlNode, bool>
	{
		internal H2NodeFilter()
		{
		}

		public override bool Invoke(HtmlNode node)
		{
			// Exact ordinal comparison, so only a node named exactly h2 passes.
			return string.Equals(node.Name, "h2");
		}
	}

	internal static FSharpList<int> Numbers
	{
		get
		{
			return Globals.CompiledValues.NumberList;
		}
	}

	internal static IEnumerator<int> NumberIterator
	{
		get
		{
			// Gives every caller the same shared enumerator object, so advancing it in one place
			// moves it for all.
			return Globals.CompiledValues.NumberCursor;
		}
	}

	internal static PrintfFormat<Unit, TextWriter, Unit, Unit>
		WriteFormat
	{
		get
		{
			return Globals.CompiledValues.PlainFormat;
		}
	}

	internal static PrintfFormat<Unit, TextWriter, Unit, Unit>
		WriteLineFormat
	{
		get
		{
			return Globals.CompiledValues.LineFormat;
		}
	}

	internal static PrintfFormat<FSharpFunc<string, Unit>, TextWriter, Unit, Unit>
		WriteNamedFormat
	{
		get
		{
			return Globals.CompiledValues.NamedFormat;
		}
	}

	internal static string DefaultMessage
	{
		get
		{
			return Globals.CompiledValues.Message;
		}
	}

	[Serializable]
	internal partial class ResponseStreamFunc : FSharpFunc<Unit, Stream>
	{
		public WebResponse resp;

		internal ResponseStreamFunc(WebResponse resp)
		{
			this.resp = resp;
		}
	}
}

namespace Globals
{
	internal static class CompiledValues
	{
		internal static FSharpList<int> NumberList;
		internal static IEnumerator<int> NumberCursor;
		internal static PrintfFormat<Unit, TextWriter, Unit, Unit> PlainFormat;
		internal static PrintfFormat<Unit, TextWriter, Unit, Unit> LineFormat;
		internal static PrintfFormat<FSharpFunc<string, Unit>, TextWriter, Unit, Unit> NamedFormat;
		internal static string Message;
		internal static int Counter;
	}
}
