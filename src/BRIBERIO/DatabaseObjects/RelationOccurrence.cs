using System.Collections;
using BRIBERIO;
using BRIBERIO.LogicObjects;
using DB = BRIBERIO.DatabaseObjects; 

namespace BRIBERIO.DatabaseObjects{
#region RelationOccurrence


/// <summary>
/// <p>
/// This class represents an occurrence of a NamedRelation within a given query. 
/// That means that two different instances of the same relation (e.g., relation r used twice in the FROM clause of the same query) 
/// are represented by two different RelationOccurrences.
/// </p>
/// </summary>
public class RelationOccurrence: NamedRelation, JoinableObject {

    
private NamedRelation relation;

	
/// <summary>
/// Each column is wrapped in a DerivedColumn, so every occurrence of the same relation gets its own
/// column objects.
/// </summary>
public RelationOccurrence(string name, NamedRelation relation): base(name) {
		
		this.relation = relation;
		foreach (Column c in relation.Columns)
			Columns.Add(new DerivedColumn(c));
		
}
	
public NamedRelation Relation {
		
		get { return relation; }
}
	
	
	
public NamedRelations RelationOccurrences { 
	get {
		// An occurrence contributes only itself, which ends the recursion in
		// RelationOccurrenceJoin.
		NamedRelations rels = new NamedRelations();
		rels.Add(this);
		return rels;
	}
}

	
}
#endregion


#region RelationOccurrenceJoin

/// <summary>
/// This class represents a JOIN between two RelationOccurrences
/// </summary>
public class RelationOccurrenceJoin : JoinableObject {
	
	
	//the joinable objects involved in the join
	JoinableObject joinableObj1, joinableObj2;
	//the type of the join
	JoinType joinType;
	//the join condition
	Condition condition;

    public RelationOccurrenceJoin(JoinableObject joinableObj1, JoinType joinType, JoinableObject joinableObj2, Condition condition)
	{
		this.joinableObj1 = joinableObj1;
		this.joinableObj2 = joinableObj2;
		this.joinType = joinType;
		this.condition = condition;
	}

	public JoinableObject JoinableObject1 {
		get { return joinableObj1; }
	}

	public JoinableObject JoinableObject2 {
		get { return joinableObj2; }
	}

	public JoinType JoinType {
		get { return joinType; }
	}

	public Condition Condition {
		get { return condition; }
	}

    /// <summary>
    /// Occurrences are listed left side first, then right side, and nested joins are flattened
    /// recursively. Duplicates are kept.
    /// </summary>
    public NamedRelations RelationOccurrences {
		get {
		NamedRelations rels = new NamedRelations();
		rels.AddRange(joinableObj1.RelationOccurrences);
		rels.AddRange(joinableObj2.RelationOccurrences);
		return rels;
	}
}

}


#endregion

#region JoinableObjects

/// <summary>
/// An ArrayList containing joinable objects. 
/// </summary>
public class JoinableObjects : ArrayList {
	public new JoinableObject this[int index] {
		get { return (JoinableObject)base[index]; }
	}

	/// <summary>
	/// The result concatenates every object's occurrences in list order.
	/// </summary>
	public NamedRelations RelationOccurrences { 
		get {
		NamedRelations rels = new NamedRelations();
		foreach(JoinableObject jobj in this) {
			rels.AddRange(jobj.RelationOccurrences);
		}
		return rels;
	}
}

}

#endregion

}
