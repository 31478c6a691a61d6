/*
 * Holds the logic translation of mapping assertions: a list of translated assertions plus four
 * hashtables, filled by callers through the exposed properties. The tables link SQL objects to
 * logic ones and back, and SQL mapping assertions to their logic counterparts and back.
 */
using System.Collections;

namespace BRIBERIO.LogicObjects {
public class LogicMapping
{
	private LogicMappingAssertionList assertions;
	private Hashtable sqlToLogic, logicToSql;
	private Hashtable sqlAssertToLogicAssert, logicAssertToSqlAssert;

	public LogicMapping() {
		this.assertions = new LogicMappingAssertionList();
		this.sqlToLogic = new Hashtable();
		this.logicToSql = new Hashtable();
		this.sqlAssertToLogicAssert = new Hashtable();
		this.logicAssertToSqlAssert = new Hashtable();
	}

	public LogicMappingAssertionList Assertions {
		get { return assertions; }
	}

	public Hashtable SqlToLogicHash {
		get { return sqlToLogic; }
	}

	public Hashtable LogicToSqlHash {
		get { return logicToSql; }
	}

	public Hashtable SqlAssertToLogicAssertHash {
		get { return sqlAssertToLogicAssert; }
	}

	public Hashtable LogicAssertToSqlAssertHash {
		get { return logicAssertToSqlAssert; }
	}

	/// <summary>
	/// Both lookups cast the table entry and return null when the assertion has no entry.
	/// </summary>
	public BRIBERIO.DatabaseObjects.MappingAssertion GetSqlMappingAssertion(LogicMappingAssertion logicAssertion) {
		return (BRIBERIO.DatabaseObjects.MappingAssertion) logicAssertToSqlAssert[logicAssertion];
	}

	public LogicMappingAssertion GetLogicMappingAssertion(BRIBERIO.DatabaseObjects.MappingAssertion assertion) {
		return (LogicMappingAssertion) sqlAssertToLogicAssert[assertion];
	}

	// text !!!

	public string Text {
		// Joins the text of each assertion, each followed by CRLF, keeping the last one.
		get {
			string result = "";
			foreach (LogicMappingAssertion asst in assertions) {
				result = result + asst.Text + "\r\n";
			}
			return result;
		}
	}


}

}
