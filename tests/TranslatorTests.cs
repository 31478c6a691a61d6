using System.Collections;
using System.Linq;
using BRIBERIO.DatabaseObjects;
using Xunit;
using LO = BRIBERIO.LogicObjects;

namespace Tests
{
	public class TranslatorTests
	{
		[Fact]
		public void TranslateDatabaseGivesTheDenialsOfAPrimaryKeyAndANotNullColumn()
		{
			IDs ids = new IDs();
			Database db = new Database("S");
			Table emp = new Table("Emp");
			Column id = new BaseColumn("id", new IntDataType(ids));
			Column name = new BaseColumn("name", new StringVariableDataType(20, ids));
			emp.Columns.Add(id);
			emp.Columns.Add(name);
			Columns key = new Columns(1);
			key.Add(id);
			emp.PK = new PK("pkEmp", key, emp, ids, 0, 0);
			NotNull notNull = new NotNull("nnName", name, emp, ids, 0, 0);
			emp.NotNulls.Add(notNull);
			db.Tables.Add(emp);

			LO.LogicDatabase ldb = Translator.TranslateDatabase(db, new LO.IDs());

			string[] denials = ldb.GetConditions().Cast<LO.Constraint>().Select(c => c.Literals.ToString()).ToArray();
			Assert.Equal(3, denials.Length);
			Assert.Matches(@"^S\.Emp\(_\d+,null\)$", denials[0]);
			Assert.Matches(@"^S\.Emp\(null,_\d+\)$", denials[1]);
			Assert.Matches(@"^S\.Emp\((_\d+),(_\d+)\), S\.Emp\((_\d+),(_\d+)\), \1 = \3, S\.\?\?aux\d+\(\2,\4\)$", denials[2]);
			Assert.Same(notNull, ldb.LogicToSqlHash[ldb.GetConditions()[0]]);
			Assert.Equal(2, ((ArrayList)ldb.SqlToLogicHash[emp.PK]).Count);
		}
	}
}
