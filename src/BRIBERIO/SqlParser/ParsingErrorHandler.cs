/*
 * Error handler that turns every reported parse error into a ParsingErrorException whose message
 * starts with the prefix given at construction.
 */
using System;
using BRIBERIO.LogicObjects;
using Tools;

namespace BRIBERIO.SqlParser
{
	public class ParsingErrorHandler : Tools.ErrorHandler
	{
		private string messagePrefix;

		public ParsingErrorHandler(string messagePrefix)
		{
			if (null != messagePrefix)
			{
				this.messagePrefix = messagePrefix;
			}
			else
			{
				this.messagePrefix = "";
			}
		}

		public override void Error(CSToolsException e)
		{
			string message;

			if (null != e.slInfo)
			{
				message = messagePrefix +
					"Syntax error : Line " + e.slInfo.lineNumber +
					", Char " + e.slInfo.rawCharPosition;
			}
			else
			{
				message = messagePrefix + "Syntax error";
			}

			throw new ParsingErrorException(message);
		}
	}
}
