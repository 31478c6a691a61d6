/*
 * Exception type for parse failures, carrying only a message.
 */
using System;
using Tools;

namespace BRIBERIO.SqlParser
{
	public class ParsingErrorException : Exception
	{
		public ParsingErrorException(string message)
			: base(message)
		{
		}
	}
}
