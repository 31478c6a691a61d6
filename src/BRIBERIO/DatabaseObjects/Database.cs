using Tools;
using LO = BRIBERIO.LogicObjects;
using BRIBERIO.CQCMethod;

namespace BRIBERIO.DatabaseObjects
{
	public class Database
	{
		private Tables tables;
		private Views views;
		private string name;

		public Database(string name)
		{
			tables = new Tables();
			views = new Views();
			this.name = name;
		}

		public Tables Tables
		{
			get {return tables;}
		}


		public Views Views
		{
			get {return views;}
		}

		public string Name
		{
			get {return name;}
		}

		/**
		  Get a Table by name. Return null if no Table with the
		  given name exists.
		*/
		public Table GetTable (string name)
		{
			if (name != null)
				return tables[name];
			else
				return null;
		}

		/**
		  Get a View by name. Return null if no View with the given
		  name exists.
		*/
		public View GetView (string name)
		{
			if (name != null)
				return views[name];
			else
				return null;
		}

		/**
		  Get a NamedRelation by name. Return null if no NamedRelation
		  with the given name exists.
		*/
		public NamedRelation GetRelation (string name)
		{
			// Tables are searched before views, so a table is returned when a table and a view
			// share a name.
			if (name != null)
			{
				NamedRelation nr = (NamedRelation) tables[name];
				if (nr == null)
					nr = (NamedRelation) views[name];
				return nr;
			}
			else
				return null;
		}

		/// <summary>
		/// Searches only the tables, not the views, and the first table holding a constraint of
		/// that name wins.
		/// </summary>
		public SqlConstraint GetConstraint(string name)
		{
			if(name != null)
				foreach(Table t in tables)
				{
					SqlConstraint sqlconstr = t.GetConstraint(name);
					if(sqlconstr != null)
						return sqlconstr;
				}
			return null;
		}

		/// <summary>
		/// Returns a new collection on each call, so adding to it leaves the tables' constraints
		/// unchanged.
		/// </summary>
		public SqlConstraints GetConstraints()
		{
			SqlConstraints sqlconstrs = new SqlConstraints();
			foreach(Table t in tables)
				sqlconstrs.AddRange(t.GetConstraints());
			return sqlconstrs;
		}
	}
}
