using System;
using Tools;

namespace BRIBERIO.SqlParser
{
	public partial class yysyntax: YyParser
	{
		/// <summary>
		/// Runs on each rule reduction; no rule has an action, so always returns null.
		/// </summary>
		override public Object Action(Parser yyq, SYMBOL yysym, int yyact) 
		{ switch (yyact)
			{
			case -1: break;

			}
			return null;
		}
	}
}
