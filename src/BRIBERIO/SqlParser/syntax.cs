/*
 * Parser subclass whose constructors pair a YyParser, yysyntax by default, with new tokens.
 */
using Tools;

namespace BRIBERIO.SqlParser
{
  public class syntax : Parser
    {
    public syntax() : base(new yysyntax(), new tokens())
      {}

    public syntax(YyParser syms) : base(syms, new tokens())
      {}

    public syntax(YyParser syms, ErrorHandler erh) : base(syms, new tokens(erh))
      {}
    }
}
