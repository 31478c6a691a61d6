/*
 * Turns parsed SQL syntax trees into database objects: a schema with tables, views and
 * constraints, a single query, a mapping between two schemas, or a list of assertion queries. Each
 * public static entry point checks the root symbol's kind, builds a private instance for that kind
 * and returns the one field that instance filled. The Handle methods walk the tree recursively,
 * following the linked list nodes (schemaDef, list, mapDef, def) to their null ends. Names in
 * queries resolve through a hashtable symbol table of lower-cased aliases, which subqueries and
 * union branches receive as clones. After analysis, constraint and query text is sliced from the
 * source using the stored offsets and reduced to single spaces.
 */
using DB=BRIBERIO.DatabaseObjects;
using ST=System.Collections.Hashtable;

namespace BRIBERIO.SqlParser
{
	public class SemanticAnalyzer
	{
		/// <summary>
		/// Shared by every data type, constant, constraint, union and mapping assertion built here;
		/// it is passed through unchanged.
		/// </summary>
		private DB.IDs ids;
		/// <summary>
		/// Relation, table and constraint names resolve against this schema; mapping analysis
		/// reassigns it before each of its two queries.
		/// </summary>
		private DB.Database database;
		/// <summary>
		/// Each instance fills only the result field for its own entry point, and the static method
		/// returns that field.
		/// </summary>
		private DB.Query queryObject;
		private DB.Mapping mapping;
		private DB.Queries assertions;

		/// <summary>
		/// Throws a plain exception when the tree is null, a parse error, or not rooted in a schema
		/// definition; text must be the same source the tree's offsets index into.
		/// </summary>
		public static DB.Database AnalyzeSchema(Tools.SYMBOL ast, string name, DB.IDs ids,string text)
		{
			if(ast == null || ast is Tools.error || !(((Main)ast).symbol is SchemaDef))
				throw new System.Exception("");

			return new SemanticAnalyzer((SchemaDef) ((Main)ast).symbol,name,ids,text).database;
		}

		/// <summary>
		/// The query is resolved against db, which must already hold every table or view the query
		/// names.
		/// </summary>
		public static DB.Query AnalyzeQuery(Tools.SYMBOL ast, DB.Database db, DB.IDs ids, string text)
		{
			if(ast == null || ast is Tools.error || !(((Main)ast).symbol is SelectStm))
				throw new System.Exception("");

			return new SemanticAnalyzer((SelectStm) ((Main)ast).symbol,db,ids,text).queryObject;
		}

		/// <summary>
		/// db1 supplies the names for the first query of each assertion and db2 for the second.
		/// </summary>
		public static DB.Mapping AnalyzeMapping(Tools.SYMBOL ast, DB.Database db1, DB.Database db2, DB.IDs ids, string text)
		{
			if(ast == null || ast is Tools.error || !(((Main)ast).symbol is MappingDef))
				throw new System.Exception("");
			
			return new SemanticAnalyzer((MappingDef)((Main)ast).symbol,db1,db2,ids,text).mapping;
		}

		/// <summary>
		/// Unlike the other entry points this takes no source text, so no text is stored on the
		/// assertion queries.
		/// </summary>
		public static DB.Queries AnalyzeAssertions(Tools.SYMBOL ast, DB.Database db, DB.IDs ids)
		{
			if(ast == null || ast is Tools.error || !(((Main)ast).symbol is AssertionDef))
				throw new System.Exception("");

			return new SemanticAnalyzer((AssertionDef)((Main)ast).symbol,db,ids).assertions;
		}

		/// <summary>
		/// Text is attached only after the whole schema has been built, because PutTextInDatabase
		/// visits every constraint the database reports.
		/// </summary>
		private SemanticAnalyzer(SchemaDef ast, string name, DB.IDs ids, string text)
		{
			database = new DB.Database(name);
			this.ids = ids;
			HandleSchemaDef(ast);
			PutTextInDatabase(database,text);
		}

		private SemanticAnalyzer(SelectStm ast, DB.Database db,DB.IDs ids,string text)
		{
			database = db;
			this.ids = ids;
			// The query starts with an empty symbol table, so only relations from db and aliases
			// from its own FROM clause are visible.
			queryObject = HandleSelectStm(ast); //Tratar do select
			PutTextInQuery(queryObject,text);
		}

		private SemanticAnalyzer(MappingDef ast, DB.Database db1, DB.Database db2, DB.IDs ids,string text)
		{
			this.ids = ids;
			// The Mapping object holds both databases; HandleMappingDef switches the database
			// field between them.
			mapping = new DB.Mapping(db1,db2);
			HandleMappingDef(ast);
			PutTextInMapping(mapping,text);
		}

		private SemanticAnalyzer(AssertionDef ast, DB.Database db,DB.IDs ids)
		{
			database = db;
			this.ids=ids;
			assertions = new DB.Queries();
			HandleAssertionDef(ast);
		}

		/// <summary>
		/// Walks the chain of assertions through def, adding each query in source order; each query
		/// gets its own fresh symbol table.
		/// </summary>
		private void HandleAssertionDef(AssertionDef ast)
		{
			DB.Query asserQuery = HandleSelectStm(ast.assert.selectStm);
					
			assertions.Add(asserQuery);
			if(ast.def!=null)
				HandleAssertionDef(ast.def);
		}

		/// <summary>
		/// The database field must be switched before each HandleSelectStm call, since relation
		/// lookups read it; analysing stm2 against Database1 would fail or bind to the wrong
		/// tables.
		/// </summary>
		private void HandleMappingDef(MappingDef ast)
		{
			// Handle o primeiro selectStm
			database =mapping.Database1;
			DB.Query asserQuery1 = HandleSelectStm(ast.assert.stm1);
			// Handle do segundo selectStm
			database=mapping.Database2;
			DB.Query asserQuery2 = HandleSelectStm(ast.assert.stm2);

			DB.MappingAssertion.Operator op;
			// Only "=", "subset" and "superset" are accepted, compared case-sensitively; any other
			// operator text throws.
			if(ast.assert.op.Equals("="))
				op=DB.MappingAssertion.Operator.Equal;
			else if(ast.assert.op.Equals("subset"))
				op=DB.MappingAssertion.Operator.Subset;
			else if(ast.assert.op.Equals("superset"))
				op=DB.MappingAssertion.Operator.Superset;
			else throw new System.Exception("");
					
			// Length is inclusive of both ends: textStart 40 and textEnd 79 give a length of 40
			// characters. PutTextInMapping later uses these offsets.
			DB.MappingAssertion asser = new DB.MappingAssertion(ast.assert.name,asserQuery1,op,asserQuery2,ast.assert.textStart,ast.assert.textEnd-ast.assert.textStart+1,ids);;
			mapping.Assertions.Add(asser);
			// Recurses for each further assertion, so a chain of n definitions adds n assertions
			// in source order.
			if(ast.mapDef!=null)
				HandleMappingDef(ast.mapDef);
		}

		/// <summary>
		/// Statements are handled in source order, so a table must be created before an ALTER or a
		/// foreign key names it.
		/// </summary>
		private void HandleSchemaDef(SchemaDef ast)
		{
			if(ast.statement is CreateTableStm)
				HandleCreateTableStm((CreateTableStm) ast.statement);
			else if(ast.statement is CreateViewStm)
				HandleCreateViewStm((CreateViewStm) ast.statement);
			else if(ast.statement is AlterStm)
				HandleAlterStm((AlterStm) ast.statement);
			else throw new System.Exception(""); //Erro (não é possível, já que a gramática não permite)
			
			if(ast.schemaDef!=null)
				HandleSchemaDef(ast.schemaDef);
		}

		private void HandleAlterStm(AlterStm ast)
		{
			// ALTER only adds constraints to an existing table; an unknown name throws.
			DB.Table table = database.GetTable(ast.tableName);
			if(table == null) throw new System.Exception("");
			HandleTableConstrList(ast.constrList,table);
		}

		private void HandleCreateTableStm(CreateTableStm ast)
		{
			/* verificar duplicados (de table e view ?)*/
			DB.NamedRelation nr = database.GetRelation(ast.name);
			// The name is checked against every relation, so a table cannot reuse a view's name
			// either.
			if(nr!=null)
				throw new System.Exception("");
			// The table is added to the database before its columns and constraints are processed,
			// so lookups by name made while handling its own definition already find it.
			DB.Table table = new DB.Table(ast.name,ast.textStart); database.Tables.Add(table);
			HandleTableDef(ast.tableDef, table);
		}

		/// <summary>
		/// Column definitions come as a linked list (TableDef1) that may end with a table
		/// constraint list (TableDef2); columns are therefore added before trailing table
		/// constraints, which can then refer to them.
		/// </summary>
		private void HandleTableDef(TableDef ast, DB.Table table)
		{
			if(ast is TableDef1) 
			{
				HandleColumnDef(((TableDef1)ast).colDef,table);
				if(((TableDef1)ast).tableDef!=null)
					HandleTableDef(((TableDef1)ast).tableDef,table);

			} else if (ast is TableDef2)
				HandleTableConstrList(((TableDef2)ast).tableConstrList,table);
			else 
				throw new System.Exception("");
		}

		private void HandleColumnDef(ColumnDef ast, DB.Table table)
		{
			DB.Column col = new DB.BaseColumn(ast.name,HandleDataType(ast.dataType));
			// A second column with a name the table already has throws; the check runs before the
			// column is added.
			if(table.GetColumn(col.Name)!=null) throw new System.Exception("");
			table.Columns.Add(col);
			if(ast.colConstrList != null)
				HandleColumnConstrList(ast.colConstrList,table,col);
		}

		private DB.DataType HandleDataType(DataType ast)
		{
			if(ast is IntDataType)
				return new DB.IntDataType(ids);
			else if(ast is RealDataType)
				return new DB.RealDataType(ids);
			else if(ast is StringDataType)
			{
				// The declared maximum length is parsed with int.Parse, so a non-numeric or
				// too-large value throws a format or overflow exception.
				return new DB.StringVariableDataType(int.Parse(((StringDataType) ast).maxlen),ids);
			}else throw new System.Exception("");
		}


		private void HandleColumnConstrList(ColumnConstrList ast, DB.Table table, DB.Column column)
		{
			HandleColumnConstrDef(ast.constrDef,table,column);
			if(ast.list != null)
				HandleColumnConstrList(ast.list,table,column);
		}

		private void HandleColumnConstrDef(ColumnConstrDef ast, DB.Table table, DB.Column column)
		{
			// Unnamed constraints skip the uniqueness check; a named one must not match any
			// constraint already in the database.
			if(ast.name != null)
			{
				if(database.GetConstraint(ast.name) != null) 
					throw new System.Exception("Duplicate constraint name");
			}

			HandleColumnConstr(ast.constr, table,column,ast.name,ast.textStart,ast.textEnd);
		}

		private void HandleColumnConstr(ColumnConstr ast, DB.Table table,DB.Column column, string constrName, int textStart, int textEnd)
		{
			// Column constraints always cover exactly the one column being defined, wrapped in a
			// one-element list.
			DB.Columns columns = new DB.Columns(1); 
			columns.Add(column);
			if(ast is PkColConstr)
			{
				// A table may have only one primary key, whether it is declared on a column or as
				// a table constraint.
				if(table.PK!=null) throw new System.Exception("");
				table.PK=new DB.PK(constrName,columns,table,ids,textStart,textEnd-textStart+1);
			} else if(ast is UqColConstr)	
				table.UQs.Add(new DB.UQ(constrName,columns,table,ids,textStart,textEnd-textStart+1));
			else if(ast is NnColConstr) 
				table.NotNulls.Add(new DB.NotNull(constrName,column,table,ids,textStart,textEnd-textStart+1));
			else if(ast is CkColConstr) 
				table.CKs.Add(new DB.CK(constrName,HandleCheckExp(((CkColConstr) ast).cond,table),table,ids,textStart,textEnd-textStart+1));
			else if(ast is FkColConstr) 
			{
				// The referenced table must already exist in the database at this point in the
				// statement order.
				DB.Table foreignTable = database.GetTable(((FkColConstr) ast).refTableName);
				if(foreignTable==null) throw new System.Exception("Referenced table has not been defined");
				DB.Columns columnsReferenced = HandleIdList_RefColumns(((FkColConstr) ast).refColList,foreignTable);
				table.FKs.Add(new DB.FK(constrName, table, columns, foreignTable, columnsReferenced,ids,textStart,textEnd-textStart+1));

			} else throw new System.Exception("");
		}

		/// <summary>
		/// Resolves a comma list of column names against refTable, recursing to the tail first and
		/// prepending the head, so the result keeps source order: (a, b, c) yields [a, b, c]. Every
		/// name must exist or it throws. It is also used for the table's own PK, UQ and FK columns.
		/// </summary>
		private DB.Columns HandleIdList_RefColumns(IdList ast, DB.Table refTable)
		{
			DB.Column column = refTable.GetColumn(ast.name);
			if(column==null) throw new System.Exception("Referenced column does not exists");
			DB.Columns list;
			if(ast.list == null)
				list = new DB.Columns(0);
			else
				list = HandleIdList_RefColumns(ast.list,refTable);

			DB.Columns columns = new DB.Columns(list.Count+1);
			columns.Add(column);
			columns.AddRange(list);

			return columns;
		}

		/// <summary>
		/// Builds a condition tree whose column references may only be columns of the table being
		/// defined; parentheses add no node.
		/// </summary>
		private DB.Condition HandleCheckExp(CheckExp ast, DB.Table table)
		{
			if(ast is CheckExpParen)
				return HandleCheckExp(((CheckExpParen) ast).checkExp,table);
			else if (ast is AndCheckExp) 
				return new DB.AndCondition(HandleCheckExp(((AndCheckExp) ast).left,table),
					HandleCheckExp(((AndCheckExp) ast).right, table));
			else if(ast is OrCheckExp) 
				return new DB.OrCondition(
					HandleCheckExp(((OrCheckExp) ast).left, table),
					HandleCheckExp(((OrCheckExp) ast).right,table));
			else if(ast is NotCheckExp) 
				return new DB.NotCondition(
					HandleCheckExp(((NotCheckExp) ast).exp,table));
			else if(ast is ComparisonCheckExp) 
			{
				DB.ComparableExpression left, right;
				left = HandleIdConst(((ComparisonCheckExp) ast).left,table);
				right = HandleIdConst(((ComparisonCheckExp) ast).right, table);
				return new DB.ComparisonCondition(left,HandleOperator(((ComparisonCheckExp) ast).op),right); 
			} else if (ast is BetweenCheckExp) 
			{
				// x BETWEEN a AND b becomes (x >= a) AND (x <= b); the tested expression is
				// resolved twice so each comparison gets its own result from HandleIdConst.
				DB.ComparableExpression left, right;
				left = HandleIdConst(((BetweenCheckExp)ast).testExp,table);
				right = HandleIdConst(((BetweenCheckExp) ast).start,table);
				DB.Condition cond1 = new DB.ComparisonCondition(left,DB.ComparisonCondition.Operator.GreaterOrEqual,right);
				left = HandleIdConst(((BetweenCheckExp) ast).testExp,table);
				right = HandleIdConst(((BetweenCheckExp) ast).final,table);
				DB.Condition cond2 = new DB.ComparisonCondition(left,DB.ComparisonCondition.Operator.LowerOrEqual,right);
				return new DB.AndCondition(cond1,cond2); 
			} else throw new System.Exception("");
		}

		/// <summary>
		/// An identifier is looked up only in the given table; an unknown column throws.
		/// </summary>
		private DB.ComparableExpression HandleIdConst(IdConst ast, DB.Table table)
		{
			if(ast.item is Constant)
				return HandleConstant((Constant) ast.item);
			else if(ast.item is string) 
			{ 
				DB.Column column = table.GetColumn((string)ast.item);
				if(column == null) throw new System.Exception(""); //erro, a coluna indicada não existe na tabela
				return column;
			}else throw new System.Exception("");
		}

		private DB.Constant HandleConstant(Constant ast)
		{
			if(ast is IntConst) 
			{
				// long.Parse overflow is turned into a plain exception; other parse failures
				// propagate as they are.
				long res = 0;
				try
				{
					res = long.Parse(((IntConst) ast).value);
				} catch(System.OverflowException)
				{
					throw new System.Exception("");
				}
				return new DB.IntConstant(res,ids);
				
			}
			else if(ast is RealConst) 
			{
				double res =0;
				try 
				{
					// Convert.ToInt64 rounds to the nearest integer, so the equality test detects
					// integral values: "3.0" gives 3 == 3.0 and becomes an IntConstant, while
					// "3.5" rounds to 4 and stays a RealConstant. Values beyond the long range
					// stay real.
					res = double.Parse(((RealConst) ast).value);
				} catch(System.OverflowException)
				{
					throw new System.Exception("");
				}
				//Verificar se está dentro do formato de uma constante inteira
				long l=0;
				try
				{
					l = System.Convert.ToInt64(res);
				} catch(System.OverflowException)
				{
					return new DB.RealConstant(res,ids);
				}
				
				if(l == res) 
					return new DB.IntConstant(l,ids);
				else
					return new DB.RealConstant(res,ids);
			}
			else if(ast is StringConst) 
			{
				string text = ((StringConst) ast).value;
				// Drops the first and last characters, the delimiters around the literal: a value
				// of 'abc' with its quotes becomes abc.
				text = text.Substring(1,text.Length-2);
				return new DB.StringConstant(text,ids);
			}
			else if(ast is NullConst) 
			{
				return new DB.NullConstant(ids);
			}
			else throw new System.Exception("");
		}

		/// <summary>
		/// Maps the six comparison tokens by exact string match; anything else throws "Invalid
		/// operator".
		/// </summary>
		private DB.ComparisonCondition.Operator HandleOperator(string op)
		{
			if(op.Equals("="))
				return DB.ComparisonCondition.Operator.Equal;
			else if(op.Equals("<>"))
				return DB.ComparisonCondition.Operator.NotEqual;
			else if(op.Equals("<"))
				return DB.ComparisonCondition.Operator.Lower;
			else if(op.Equals("<="))
				return DB.ComparisonCondition.Operator.LowerOrEqual;
			else if(op.Equals(">"))
				return DB.ComparisonCondition.Operator.Greater;
			else if(op.Equals(">="))
				return DB.ComparisonCondition.Operator.GreaterOrEqual;
			else throw new System.Exception("Invalid operator");
		}

		private void HandleTableConstrList(TableConstrList ast, DB.Table table)
		{
			HandleTableConstrDef(ast.constrDef, table);
			if(ast.list != null)
				HandleTableConstrList(ast.list,table);
		}

		/// <summary>
		/// Same duplicate-name rule as column constraints.
		/// </summary>
		private void HandleTableConstrDef(TableConstrDef ast, DB.Table table)
		{
			if(ast.name != null)
			{
				if(database.GetConstraint(ast.name) != null) 
					throw new System.Exception("Duplicate constraint name");
			}

			HandleTableConstr(ast.constr, table, ast.name, ast.textStart, ast.textEnd);
		}

		/// <summary>
		/// Table-level constraints name their columns explicitly; each column must already exist in
		/// the table.
		/// </summary>
		private void HandleTableConstr(TableConstr ast, DB.Table table, string constrName, int textStart, int textEnd)
		{
			DB.Columns columns;
			if(ast is PkTabConstr)
			{
				if(table.PK!=null) throw new System.Exception("");
				columns = HandleIdList_RefColumns(((PkTabConstr) ast).colList,table);
				table.PK=new DB.PK(constrName,columns,table,ids,textStart,textEnd-textStart+1);
			} else if(ast is UqTabConstr)
			{
				columns = HandleIdList_RefColumns(((UqTabConstr) ast).colList, table);
				table.UQs.Add(new DB.UQ(constrName,columns,table,ids,textStart,textEnd-textStart+1));
			}
			else if(ast is CkTabConstr) 
				table.CKs.Add(new DB.CK(constrName,HandleCheckExp(((CkTabConstr) ast).cond,table),table,ids,textStart,textEnd-textStart+1));
			else if(ast is FkTabConstr) 
			{
				DB.Table foreignTable = database.GetTable(((FkTabConstr) ast).refTableName);
				if(foreignTable==null) throw new System.Exception("Referenced table has not been defined");
				// The referenced columns are resolved against the referenced table and the local
				// columns against this table; the pairing of the two lists is left to DB.FK.
				DB.Columns columnsReferenced = HandleIdList_RefColumns(((FkTabConstr) ast).refColList,foreignTable);
				columns = HandleIdList_RefColumns(((FkTabConstr) ast).colList,table);
				table.FKs.Add(new DB.FK(constrName, table, columns , foreignTable, columnsReferenced,ids,textStart,textEnd-textStart+1));

			} else throw new System.Exception("");
		}

		/// <summary>
		/// A view's name must not clash with any table or view.
		/// </summary>
		private void HandleCreateViewStm(CreateViewStm ast)
		{
			/* verificar duplicados (de table e view ?)*/
			DB.NamedRelation nr = database.GetRelation(ast.name);
			if(nr!=null)
				throw new System.Exception("");

			//Tratar do select!
			DB.Query query = HandleSelectStm(ast.selectStm);
			// Null colAliases means no explicit column list was written.
			string[] colAliases = null;
			if(ast.colAliases!=null) {
				colAliases =HandleIdList_ColAliases(ast.colAliases);
			}

			//Tratar do nome
			DB.View view = new DB.View(ast.name,query,colAliases,ast.textStart,ast.textEnd-ast.textStart+1); database.Views.Add(view);

		}

		/// <summary>
		/// Starts a new, empty symbol table, so the query sees none of its caller's aliases.
		/// </summary>
		private DB.Query HandleSelectStm(SelectStm ast)
		{
			return HandleSelectStm(ast, new System.Collections.Hashtable());
		}

        private DB.Query HandleSelectStm(SelectStm ast,System.Collections.Hashtable symbolTable)
        {
            if (ast is SelectStmParen)
            {
                return HandleSelectStm(((SelectStmParen)ast).selectStm,symbolTable);
            }
            else if (ast is SelectStm2)
            {
                // Each union branch gets its own clone, so aliases declared in one branch do not
                // clash with or become visible in the other, while both still see any outer
                // aliases.
                DB.Query stm1 = HandleSelectStm(((SelectStm2)ast).stm1, (ST)symbolTable.Clone());
                DB.Query stm2 = HandleSelectStm(((SelectStm2)ast).stm2, (ST)symbolTable.Clone());
                DB.UnionQuery stmUnion = new DB.UnionQuery(stm1, stm2, ids);
                return stmUnion;
            }
            else if (ast is SelectStm1)
            {
                return HandleSingleSelectStm(((SelectStm1)ast).stm, symbolTable);
            }
            else throw new System.Exception("");
        }

        /// <summary>
        /// The FROM clause is processed first because it fills the symbol table; WHERE and SELECT
        /// then resolve names against it, and reversing this order would make every alias lookup
        /// fail.
        /// </summary>
        private DB.SingleQuery HandleSingleSelectStm(SingleSelectStm ast, ST symbolTable)
        {
            DB.SingleQuery q = new DB.SingleQuery();
            HandleFromClause(ast.from, q, symbolTable);
            if (ast.where != null)
            {
                q.Condition = HandleCondition(ast.where, symbolTable);
            }
            HandleSelectClause(ast.select, q, symbolTable);
            return q;

        }

        private void HandleFromClause(FromClause ast, DB.SingleQuery q, ST symbolTable)
        {
            // FROM items are added left to right, each registering its alias in the shared symbol
            // table before the next.
            q.Relations.Add(HandleTableSel(ast.sel, symbolTable)); // Adicionar base table ou derived table à query
            if (ast.list != null)
                HandleFromClause(ast.list, q, symbolTable);

        }

        private DB.JoinableObject HandleTableSel(TableSel ast, ST symbolTable)
        {
            if (ast is TableSelParen)
            {
                return HandleTableSel(((TableSelParen)ast).tableSel, symbolTable);
            }
            else if (ast is SingleTableSel)
            {
                DB.RelationOccurrence tab = HandleSingleTableSel((SingleTableSel)ast, symbolTable);
                return tab;
            }
            else if (ast is DerivedTableSel)
            {
                DB.RelationOccurrence tab = HandleDerivedTableSel((DerivedTableSel)ast, symbolTable);
                return tab;
            }
            else if (ast is JoinedTableSel)
            {
                return HandleJoinedTableSel((JoinedTableSel)ast, symbolTable);
            }
            else throw new System.Exception("");
        }

        /// <summary>
        /// The relation may be a table or a view. An explicit alias must not match any relation
        /// name in the database, and the alias (or the bare name when there is none) must be new in
        /// the symbol table: "FROM t, t" throws, "FROM t a, t b" does not. Keys are lower-cased, so
        /// uniqueness ignores case.
        /// </summary>
        private DB.RelationOccurrence HandleSingleTableSel(SingleTableSel ast, ST symbolTable)
        {
            //Verificar a existencia da tabela
            DB.NamedRelation nr = database.GetRelation(ast.name); // Foi declarada como tabela ou como view
            if (nr == null)
                throw new System.Exception("");

            //Usar o nome da tabela no alias ou o próprio nome no caso de não haver um alias
            string alias;
            //Verificar duplicados, colocar na symbolTable

            if (ast.alias != null)
            {
                if (database.GetRelation(ast.alias) != null)
                    throw new System.Exception("");
                alias = ast.alias;
            }
            else alias = ast.name;
            if (symbolTable.Contains(alias.ToLower()))
                throw new System.Exception("");
            DB.RelationOccurrence tab = new DB.RelationOccurrence(alias, nr); symbolTable.Add(alias.ToLower(), tab);
            return tab;
        }

        private DB.RelationOccurrence HandleDerivedTableSel(DerivedTableSel ast, ST symbolTable)
        {
            // The derived table's query is analysed with a fresh symbol table, so it cannot refer
            // to aliases of the enclosing FROM clause.
            DB.Query q = HandleSelectStm(ast.selectStm);
            //Verificar duplicados de nome
            if (database.GetRelation(ast.name) != null)
                throw new System.Exception("");

            // Without a column list, the derived table takes the names of its query's columns.
            string[] colAliases = ast.colAliases == null ? null : HandleIdList_ColAliases(ast.colAliases);

            //Criar a view correspondente
            DB.View view = new DB.View(ast.name, q, colAliases, ast.textStart, ast.textEnd - ast.textStart + 1);
            DB.RelationOccurrence roView = new DB.RelationOccurrence(ast.name, view);
            // The derived table's name also must be new in the symbol table, compared in lower
            // case.
            if (symbolTable.Contains(ast.name.ToLower()))
                throw new System.Exception("");
            symbolTable.Add(ast.name.ToLower(), roView);

            return roView;
        }

        /// <summary>
        /// Collects an identifier list into an array in source order by building the tail
        /// recursively and prepending the head: (x, y) gives ["x", "y"].
        /// </summary>
        private string[] HandleIdList_ColAliases(IdList ast)
        {
            string[] tail = ast.list == null ? new string[0] : HandleIdList_ColAliases(ast.list);
            string[] ret = new string[tail.Length + 1];
            ret[0] = ast.name;
            for (int i = 0; i < tail.Length; i++)
                ret[i + 1] = tail[i];
            return ret;
        }

        private DB.RelationOccurrenceJoin HandleJoinedTableSel(JoinedTableSel ast, ST symbolTable)
        {
            DB.JoinableObject tab1, tab2;
            DB.JoinType joinType;
            DB.Condition cond;
            // Both sides register their aliases in the shared table before the ON condition is
            // resolved, so the condition can name columns from either side or from earlier FROM
            // items.
            tab1 = HandleTableSel(ast.tabSel1, symbolTable);
            tab2 = HandleTableSel(ast.tabSel2, symbolTable);
            cond = HandleCondition(ast.cond, symbolTable);
            joinType = HandleJoinType(ast.type);
            DB.RelationOccurrenceJoin tab = new DB.RelationOccurrenceJoin(tab1, joinType, tab2, cond);
            return tab;
        }

        /// <summary>
        /// Parenthesised join types and the OUTER wrapper are unwrapped until one of the four
        /// concrete types is reached.
        /// </summary>
        private DB.JoinType HandleJoinType(JoinType joinType)
        {
            if (joinType is JoinTypeParen)
            {
                return HandleJoinType(((JoinTypeParen)joinType).joinType);
            }
            else if (joinType is InnerJoin) return DB.JoinType.InnerJoin;
            else if (joinType is OuterJoinParen) return HandleJoinType(((OuterJoinParen)joinType).outerJoin);
            else if (joinType is LeftOuterJoin) return DB.JoinType.LeftOuterJoin;
            else if (joinType is RightOuterJoin) return DB.JoinType.RightOuterJoin;
            else if (joinType is FullOuterJoin) return DB.JoinType.FullOuterJoin;
            else throw new System.Exception("");
        }

        /// <summary>
        /// Mirrors HandleCheckExp, but names resolve through the query's symbol table and the
        /// condition may contain subqueries.
        /// </summary>
        private DB.Condition HandleCondition(Condition ast, ST symbolTable)
        {
            DB.ComparableExpression left, right;
            if (ast is ConditionParen)
                return HandleCondition(((ConditionParen)ast).condition, symbolTable);
			else if (ast is AndCondition)
				return new DB.AndCondition(HandleCondition(((AndCondition)ast).left,symbolTable),
					HandleCondition(((AndCondition)ast).right,symbolTable));
			else if (ast is OrCondition)
				return new DB.OrCondition(HandleCondition(((OrCondition)ast).left,symbolTable),
					HandleCondition(((OrCondition)ast).right,symbolTable));
			else if(ast is NotCondition)
				return new DB.NotCondition(HandleCondition(((NotCondition)ast).cond,symbolTable));
			else if(ast is ComparisonCondition) 
			{
				left=HandleAliasIdConst(((ComparisonCondition) ast).left,symbolTable);
				right=HandleAliasIdConst(((ComparisonCondition) ast).right,symbolTable);
				return new DB.ComparisonCondition(left,HandleOperator(((ComparisonCondition) ast).op),right);
			}
			else if(ast is BetweenCondition) 
			{
				// BETWEEN is rewritten as two comparisons joined by AND, as in check constraints.
				left=HandleAliasIdConst(((BetweenCondition) ast).testExp,symbolTable);
				right=HandleAliasIdConst(((BetweenCondition) ast).start,symbolTable);
				DB.Condition cond1 = new DB.ComparisonCondition(left,DB.ComparisonCondition.Operator.GreaterOrEqual,right);
				left=HandleAliasIdConst(((BetweenCondition) ast).testExp,symbolTable);
				right=HandleAliasIdConst(((BetweenCondition) ast).final,symbolTable);
				DB.Condition cond2 = new DB.ComparisonCondition(left,DB.ComparisonCondition.Operator.LowerOrEqual,right);
				return new DB.AndCondition(cond1,cond2);
			}
			else if(ast is ExistsCondition) 
			{
				// The subquery gets a clone of the current symbol table: it can see outer aliases,
				// while its own aliases do not leak back into the enclosing query.
				return new DB.ExistsCondition(HandleSelectStm(((ExistsCondition) ast).selectStm,(ST) symbolTable.Clone()));
			}
			else if(ast is InCondition) 
			{
				DB.ComparableExpression exp = HandleAliasIdConst(((InCondition) ast).testExp,symbolTable);
				// The tested expression is resolved in the outer scope before the subquery is
				// analysed with its cloned table.
				DB.Query q = HandleSelectStm(((InCondition)ast).selectStm,(ST)symbolTable.Clone());
				return new DB.InCondition(exp,q);
			}
			else if(ast is IsNullCondition) 
			{
				return new DB.IsNullCondition(HandleAliasIdConst(((IsNullCondition) ast).testExp,symbolTable));
			}
			else throw new System.Exception("");
		}

        private DB.ComparableExpression HandleAliasIdConst(AliasIdConst ast, ST symbolTable)
        {
            return HandleAliasIdConst_Selection(ast.sel, symbolTable);
        }

        /// <summary>
        /// Returns either a column found through the symbol table or a constant.
        /// </summary>
        private DB.ComparableExpression HandleAliasIdConst_Selection(Selection sel, ST symbolTable)
        {
            if (sel is ColumnSelection)
            {
                string rel = ((ColumnSelection)sel).relation;
                string name = ((ColumnSelection)sel).name;
                DB.Column col;
                // An unqualified name is searched in every relation in the symbol table, including
                // outer ones inherited by a subquery. Exactly one match is required: if both a and
                // b have column id, "id" throws as ambiguous, and if neither does, it throws as
                // not found.
                if (rel == null)
                {
                    col = null;
                    foreach (object o in symbolTable.Values)
                    {
                        if (o is DB.Relation)
                        {
                            DB.Column col2 = ((DB.Relation)o).GetColumn(name);
                            if(col2!=null)
                            {
                                if(col!=null)
                                    throw new System.Exception(
                                        "Ambiguos column name");
                                col = col2;
                            }
                        }
                    }
                    if (col == null)
                    { /* erro... a coluna não foi encontrada em nenhuma das tabelas*/ throw new System.Exception(""); }
                }
                else
                {
                    // A qualified name's relation must be an alias in scope (compared in lower
                    // case), and the column must belong to it.
                    DB.Relation reloccurrence = (DB.Relation)symbolTable[rel.ToLower()];
                    if (reloccurrence == null) { /* erro, indicação de relação que não pertence à cláusula */ throw new System.Exception(""); }
                    col = reloccurrence.GetColumn(name);
                    if (col == null) { /*erro, coluna name não pertence à relação rel*/ throw new System.Exception(""); }
                }
                return col;
            }
            else if (sel is ConstantSelection)
            {
                return HandleConstant(((ConstantSelection) sel).constant);
            }
            else throw new System.Exception("");
        }

        private void HandleSelectClause(SelectClause ast, DB.SingleQuery q, ST symbolTable)
        {
            if (ast is SelectAll)
            {
                HandleSelectAll((SelectAll)ast, q);
            }
            else if (ast is SelectSome)
            {
                HandleSelectSome((SelectSome)ast, q, symbolTable);
            }
            else throw new System.Exception("");
        }

        /// <summary>
        /// SELECT * copies every column of every relation occurrence the query's relation list
        /// reports, in that order, with automatic renaming of clashes.
        /// </summary>
        private void HandleSelectAll(SelectAll ast, DB.SingleQuery q)
        {
            foreach (DB.Relation rel in q.Relations.RelationOccurrences)
            {
                foreach (DB.Column c in rel.Columns)
                {
                    HandleSelection_AddColumnIntoQuery(c, q,null);
                }

            }
        }

        private void HandleSelectSome(SelectSome ast, DB.SingleQuery q, ST symbolTable)
        {
            HandleSelectionList(ast.selList, q, symbolTable);
        }

        private void HandleSelectionList(SelectionList ast, DB.SingleQuery q, ST symbolTable)
        {
           
            HandleSelection(ast.sel, q, symbolTable, null);
            if (ast.list != null)
            {
                HandleSelectionList(ast.list, q, symbolTable);
            }
        }

        /// <summary>
        /// newName carries an AS name down through parentheses to the column or constant it applies
        /// to.
        /// </summary>
        private void HandleSelection(Selection ast, DB.SingleQuery q, ST symbolTable, string newName)
        {
            if (ast is SelectionParen)
            {
                HandleSelection(((SelectionParen)ast).selection, q, symbolTable, newName);
            }
            else if (ast is NamedSelection)
            {
                HandleSelection(((NamedSelection)ast).selection, q, symbolTable, ((NamedSelection)ast).name);
            }
            else if (ast is ColumnSelection)
            {
                // rel.* expands to all columns of that one relation, each added under its own
                // name.
                if (((ColumnSelection)ast).name.Equals("*"))
                {
                    DB.Relation rel = (DB.Relation) symbolTable[((ColumnSelection)ast).relation.ToLower()];
                    if (rel == null)
                    {
                        throw new System.Exception("");
                    }

                    foreach (object o in rel.Columns)
                    {
                        DB.Column c = (DB.Column) o;
                        HandleSelection_AddColumnIntoQuery(c, q,null);
                    }
                }
                else
                {
                    // A column selection always resolves to a column here, since
                    // HandleAliasIdConst_Selection returns a constant only for a
                    // ConstantSelection.
                    DB.Column c = (DB.Column) HandleAliasIdConst_Selection(ast, symbolTable);
                    HandleSelection_AddColumnIntoQuery(c, q, newName);
                }
            }
            else if (ast is ConstantSelection)
            {
                // A constant column's name must be unique only when one is given; an unnamed
                // constant is added with a null name.
                if (newName != null && q.GetColumn(newName) != null)
                    throw new System.Exception("");
                DB.Constant c = (DB.Constant)HandleAliasIdConst_Selection(ast, symbolTable);
                DB.ConstantColumn cc = new DB.ConstantColumn(newName, c);
                q.Columns.Add(cc);
            }else throw new System.Exception("");
        }

        /// <summary>
        /// An explicit name must be new in the query or it throws. Without one, the source column's
        /// name gets apostrophes appended until it is free: selecting a.id and b.id yields id and
        /// id'; a third one yields id''.
        /// </summary>
        private void HandleSelection_AddColumnIntoQuery(DB.Column col, DB.SingleQuery q, string newColumnName)
        {
            if (newColumnName != null)
            {
                if (q.GetColumn(newColumnName) != null) throw new System.Exception("");
                DB.DerivedColumn colD = new DB.DerivedColumn(col,newColumnName);
                q.Columns.Add(colD);
            }
            else
            {
                string name = col.Name;
                if(name!=null) while(q.GetColumn(name)!=null) name=name+"'";
                DB.DerivedColumn colD = new DB.DerivedColumn(col,name);
                q.Columns.Add(colD);
            }
        }
		/// <summary>
		/// Adiciona os textos das várias constraints à DatabaseObjects.Database
		/// </summary>
		private void PutTextInDatabase(DB.Database db, string text)
		{
			// Each constraint's text is cut from the source by its stored offset and length, then
			// whitespace-normalised.
			foreach(DB.SqlConstraint c in db.GetConstraints())
				c.Text = FormatText(text.Substring(c.TextStart,c.TextLength));
							
		}

		/// <summary>
		/// Adiciona o texto à DatabaseObjects.Query
		/// </summary>
		private void PutTextInQuery(DB.Query q,string text)
		{
			
			q.Text = FormatText(text);
		}

		private void PutTextInMapping(DB.Mapping map, string text)
		{
			foreach(DB.MappingAssertion a in map.Assertions)
			{
				// Only the part before the first "(" of the assertion text is kept, then
				// normalised.
				string s = text.Substring(a.TextStart,a.TextLength);
				int i = s.IndexOf("(");
				s = s.Substring(0,i);
				a.Text = FormatText(s);
			}
		}

		/// <summary>
		/// Splits on spaces, tabs, CR and LF, drops empty pieces and joins them with single spaces:
		/// "  a \r\n  b\t" becomes "a b". Text made only of whitespace returns "".
		/// </summary>
		private string FormatText(string text)
		{
			string result = text.Trim();
			string[] pieces = result.Split(new char[]{' ','\r','\n','\t'});
			result = "";
			foreach(string piece in pieces)
				if(piece != null && piece.Length>0)
					result=result+piece+" ";
			if(result.Length>0)
				return result.Substring(0,result.Length-1);
			else
				return "";

		}
	}
}
