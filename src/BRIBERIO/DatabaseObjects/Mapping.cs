using System;
using System.Collections;
using BRIBERIO;

namespace BRIBERIO.DatabaseObjects{
	
	#region Mapping and MappingAssertions

	//The Mapping class represents the mapping between two databases
	public class Mapping {
		//the Mapping assertions
		MappingAssertions assertions;
		//the two databases
		Database db1, db2;
		

		/// <summary>
		/// Assertions start empty and are added through Assertions.
		/// </summary>
		public Mapping(Database db1, Database db2) {
			assertions = new MappingAssertions();
			this.db1 = db1;
			this.db2 = db2;
		}


		//derived properties

		public MappingAssertions Assertions {
			get { return assertions; }
		}

		public Database Database1 {
			get { return db1; }
		}

		public Database Database2 {
			get { return db2; }
		}

	}

	/// <summary>
	/// MappingAssertion class represents a mapping assertion
	/// </summary>
	public class MappingAssertion : SQLConstraint {
		public enum Operator {Equal, Subset, Superset };

		//the name of the mapping assertion
		string name;
		//the two queries linked by the mapping assertion
		Query q1, q2;
		//the operator of the mapping assertion
		Operator op;
		//the position in the text in which the text of this mapping assertion starts
		int textStart;
		//the number of characters of the text string of this mapping assertion
		int textLength;
	
		//the id
		int id;
		//the textual representation of the mapping assertion
		string text;
		
		/// <summary>
		/// The constructor throws when the queries differ in column count or when a pair of columns
		/// at the same position has incompatible datatypes. The id is taken from ids and is what
		/// Equals and GetHashCode use.
		/// </summary>
		public MappingAssertion(string name, Query q1, Operator op, Query q2, int textStart, int textLength, IDs ids) {
			this.name = name;
			this.q1 = q1;
			this.op = op;
			this.q2 = q2;
			this.textStart = textStart;
			this.textLength = textLength;
			id = ids.SqlConstraintID;
			//test whether the two queries are compatible
			if (q1.Columns.Count != q2.Columns.Count)
				throw new Exception();
				
			for(int i = 0; i < q1.Columns.Count; i++)
				if (!q1.Columns[i].DataType.IsCompatible(q2.Columns[i].DataType))
					throw new Exception();
		}

		public string Name {
			get { return name; }
		}

		public Query Query1 {
			get { return q1; }
		}

		public Query Query2 {
			get { return q2; }
		}

		public Operator Op {
			get { return op; }
		}

		public int TextStart {
			get { return textStart; }
		}

		public int TextLength {
			get { return textLength; }
		}

		public override bool Equals(object obj) {
			// Assertions are equal when they have the same id, regardless of name or queries.
			return obj is MappingAssertion && id == ((MappingAssertion)obj).id;
		}
		
		public override int GetHashCode() {
			return id.GetHashCode();
		}
		
		public string Text {
			get { return text; }
			set { text = value; }
		}
	}

	//A ArrayList that stores the MappingAssertions of a Mapping
	public class MappingAssertions : ArrayList {
	
		//Adds a MappingAssertion
		public override int Add(object value) {
			// Anything other than a MappingAssertion is rejected with an exception, which keeps
			// the indexer's cast valid.
			if (value is MappingAssertion)
				return base.Add (value);
			else
				throw new Exception("");
		}

		//indexer
		public new MappingAssertion this[int index] {
			get { return (MappingAssertion)base[index]; }
		}
	}

	#endregion

}
