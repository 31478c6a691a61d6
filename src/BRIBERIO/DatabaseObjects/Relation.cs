/*
 * Models relational schema objects: relations with columns, tables with their primary key, unique,
 * foreign-key, check and not-null constraints, a list of relations indexed by name, and column
 * data types. A NamedRelations list finds a relation by name without regard to case, through a
 * hashtable of lowercase names that must stay in step with the list, so every mutation other than
 * adding is refused. Data types decide compatibility with one another and each maps to a .NET
 * type. Integer and real are compatible with each other, the two string kinds are compatible with
 * each other, and the null type is compatible with everything.
 */
using System;
using System.Data.SqlClient;
using System.Collections;

namespace BRIBERIO.DatabaseObjects
{
	using BRIBERIO.LogicObjects;
	public abstract class Relation
	{
		private Columns columns;
		public Relation()
		{
			columns = new Columns();
		}
		public Columns Columns {get{return columns;}}
		/// <summary>
		/// A null name returns null before the columns indexer is reached; any other name goes to
		/// the indexer unchanged.
		/// </summary>
		public Column GetColumn(string name)
		{
			if (name == null)
				return null;
			return columns[name];
		}
	}
	public abstract class NamedRelation: Relation
	{
		private string name;
		public NamedRelation(string name)
		{
			this.name = name;
		}
		public string Name {get{return name;}}
	}
	public class Table: NamedRelation
	{
		private PK pk;
		private UQs uqs;
		private FKs fks;
		private CKs cks;
		private NotNulls notNulls;
		/// <summary>
		/// Stored as given, or -1 when the table is built with the name-only constructor.
		/// </summary>
		private int textStart;
		public Table(string name, int textStart): base(name)
		{
			pk = null;
			uqs = new UQs();
			fks = new FKs();
			cks = new CKs();
			notNulls = new NotNulls();
			this.textStart = textStart;
		}
		public Table(string name): base(name)
		{
			pk = null;
			uqs = new UQs();
			fks = new FKs();
			cks = new CKs();
			notNulls = new NotNulls();
			this.textStart = -1;
		}
		public PK PK {get{return pk;} set{pk = value;}}
		public UQs UQs {get{return uqs;}}
		public FKs FKs {get{return fks;}}
		public CKs CKs {get{return cks;}}
		public NotNulls NotNulls {get{return notNulls;}}
		public int TextStart {get{return textStart;}}
		/// <summary>
		/// Searches the primary key first, then the unique, foreign-key, check and not-null
		/// constraints in that order. Names are compared ordinally without case, unnamed
		/// constraints are skipped, and the first match is returned. The result is null when the
		/// name is null or nothing matches.
		/// </summary>
		public SqlConstraint GetConstraint(string name)
		{
			if (name == null)
				return null;
			if (pk != null && pk.Name != null && pk.Name.Equals(name, 
				StringComparison.OrdinalIgnoreCase))
				return pk;
			foreach (UQ uq in uqs)
			{
				if (uq.Name != null && uq.Name.Equals(name, 
					StringComparison.OrdinalIgnoreCase))
					return uq;
			}
			foreach (FK fk in fks)
			{
				if (fk.Name != null && fk.Name.Equals(name, 
					StringComparison.OrdinalIgnoreCase))
					return fk;
			}
			foreach (CK ck in cks)
			{
				if (ck.Name != null && ck.Name.Equals(name, 
					StringComparison.OrdinalIgnoreCase))
					return ck;
			}
			foreach (NotNull notNull in notNulls)
			{
				if (notNull.Name != null && notNull.Name.Equals(name, 
					StringComparison.OrdinalIgnoreCase))
					return notNull;
			}
			return null;
		}
		/// <summary>
		/// Builds a new list on each call, with the primary key first when present and then the
		/// other kinds in the order GetConstraint searches them; adding to or removing from the
		/// result leaves the table's own collections alone.
		/// </summary>
		public SqlConstraints GetConstraints()
		{
			SqlConstraints constraints = new SqlConstraints();
			if (pk != null)
				constraints.Add(pk);
			constraints.AddRange(uqs);
			constraints.AddRange(fks);
			constraints.AddRange(cks);
			constraints.AddRange(notNulls);
			return constraints;
		}
		/// <summary>
		/// Names must match exactly, case included, whereas NamedRelations looks names up without
		/// case; GetHashCode hashes the same name, so equal tables hash alike.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is Table)
				return (Name.Equals(((Table)obj).Name));
			return false;
		}
		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}
	}
	public class Relations: ArrayList{}
	public class NamedRelations: Relations
	{
		private Hashtable relationsHash = new Hashtable();
		/// <summary>
		/// Rejects anything that is not a NamedRelation and any name already present regardless of
		/// case, so "Orders" after "orders" throws. The hashtable entry is made before the element
		/// is appended to the list.
		/// </summary>
		public override int Add(object value)
		{
			if (!(value is NamedRelation))
				throw new Exception("Object is not of type NamedRelation");
			if (relationsHash.Contains(((NamedRelation)value).Name.ToLower()))
				throw new Exception("NamedRelation already exists");
			relationsHash.Add(((NamedRelation)value).Name.ToLower(), value);
			return base.Add(value);
		}
		/// <summary>
		/// Goes through Add one element at a time, so a duplicate in the middle throws after the
		/// earlier elements are already in.
		/// </summary>
		public override void AddRange(ICollection c)
		{
			foreach (object o in c)
				this.Add(o);
		}
		public NamedRelation this[int index] {get{return (NamedRelation)base[index];}}
		/// <summary>
		/// The name is lowercased to match the stored keys; an absent name yields null, as a
		/// Hashtable indexer does for a missing key.
		/// </summary>
		public NamedRelation this[string name] {get{return (NamedRelation)relationsHash[name.ToLower()];}}
		/// <summary>
		/// This and each override below throw, since removing, inserting or replacing elements
		/// would leave the hashtable holding names that no longer match the list.
		/// </summary>
		public override void Clear()
		{
			throw new Exception("Clear is not supported because lookup-Hashtable must remain sync'ed");
		}
		public override void Insert(int index, object value)
		{
			throw new Exception("Insert is not supported because lookup-Hashtable must remain sync'ed");
		}
		public override void InsertRange(int index, ICollection c)
		{
			throw new Exception("InsertRange is not supported because lookup-Hashtable must remain sync'ed");
		}
		public override void Remove(object obj)
		{
			throw new Exception("Remove is not supported because lookup-Hashtable must remain sync'ed");
		}
		public override void RemoveAt(int index)
		{
			throw new Exception("RemoveAt is not supported because lookup-Hashtable must remain sync'ed");
		}
		public override void RemoveRange(int index, int count)
		{
			throw new Exception("RemoveRange is not supported because lookup-Hashtable must remain sync'ed");
		}
		public override void SetRange(int index, ICollection c)
		{
			throw new Exception("SetRange is not supported because lookup-Hashtable must remain sync'ed");
		}
	}
	public class Tables: NamedRelations
	{
		public Table this[int index] {get{return (Table)base[index];}}
		public Table this[string name] {get{return (Table)base[name];}}
	}
	public abstract class DataType
	{
		public abstract bool IsCompatible(DataType dataType);
		public abstract System.Type GetSystemType();
		private int id;
		public DataType(IDs ids)
		{
			id = ids.DataTypeID;
		}
		/// <summary>
		/// No == operator is defined here, so the test is by reference: two instances with the same
		/// id are still unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj is DataType && this == (DataType)obj);
		}
		public override int GetHashCode()
		{
			return id.GetHashCode();
		}
	}
	public class IntDataType: DataType
	{
		public IntDataType(IDs ids):base(ids){}
		public override bool IsCompatible(DataType dataType)
		{
			return (dataType is IntDataType || dataType is RealDataType || dataType is NullDataType);
		}
		/// <summary>
		/// Integers map to Int64, not Int32.
		/// </summary>
		public override System.Type GetSystemType()
		{
			long tmp = 0;
			return tmp.GetType();
		}
	}
	public class RealDataType: DataType
	{
		public RealDataType(IDs ids):base(ids){}
		public override bool IsCompatible(DataType dataType)
		{
			return (dataType is IntDataType || dataType is RealDataType || dataType is NullDataType);
		}
		public override System.Type GetSystemType()
		{
			double tmp = 0;
			return tmp.GetType();
		}
	}
	public abstract class StringDataType: DataType
	{
		public StringDataType(IDs ids):base(ids){}
		public override System.Type GetSystemType()
		{
			string tmp = "";
			return tmp.GetType();
		}
	}
	public class StringVariableDataType: StringDataType
	{
		public StringVariableDataType(int maxLength, IDs ids):base(ids)
		{
			this.maxLength = maxLength;
		}
		/// <summary>
		/// Either string kind or the null type is compatible whatever the lengths; numeric types
		/// are not.
		/// </summary>
		public override bool IsCompatible(DataType dataType)
		{
			if (dataType is StringVariableDataType)
				return true;
			if (dataType is StringConstantDataType)
				return true;
			if (dataType is NullDataType)
				return true;
			return false;
		}
		public int MaximumLength {get{return maxLength;}}
		/// <summary>
		/// The length is mixed into the id hash with XOR; equality still depends on the instance.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ maxLength.GetHashCode();
		}
		private int maxLength;
	}
	public class StringConstantDataType: StringDataType
	{
		public StringConstantDataType(int length, IDs ids):base(ids)
		{
			this.length = length;
		}
		public override bool IsCompatible(DataType dataType)
		{
			if (dataType is StringConstantDataType)
				return true;
			if (dataType is StringVariableDataType)
				return true;
			if (dataType is NullDataType)
				return true;
			return false;
		}
		public int Length {get{return length;}}
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ length.GetHashCode();
		}
		private int length;
	}
	public class NullDataType: DataType
	{
		public NullDataType(IDs ids): base(ids){}
		/// <summary>
		/// Returns true for any argument, null included, and GetSystemType gives null rather than a
		/// .NET type.
		/// </summary>
		public override bool IsCompatible(DataType dataType)
		{
			return true;
		}
		public override System.Type GetSystemType()
		{
			return null;
		}
	}
}
