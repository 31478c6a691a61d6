/*
 * A logic variable identified only by a numeric ID: Equals, GetHashCode, CompareTo and ToString
 * ignore the name, and ToString prints "_" plus the ID, e.g. "_7". Clone keeps the ID. The
 * Hashtable overloads map each original to a single copy, so repeated occurrences share it, and
 * the IDs overload gives that copy a fresh ID.
 */
using System;
using System.Collections;
using BRIBERIO.DatabaseObjects;

namespace BRIBERIO.LogicObjects{

	public class Variable : Term {
    
		uint ID;
    
		public Variable(string v, DataType dt, IDs ids) : base(v, dt){
			ID = ids.VariableID;
		}
    
		private Variable(string v, uint id, DataType dt) : base(v, dt){
			ID = id;
		}

		public override bool Equals(System.Object o){
			if(o is Variable){
				Variable v = (Variable)o;
				return (this.ID == v.ID);
			}else
				return false;
		}
    
    
    
		public override int GetHashCode(){
			return ID.GetHashCode();
		}
    
    
		/// <summary>
		/// Variables are ordered by ID; comparing with any term that is not a variable throws.
		/// </summary>
		public override int CompareTo(Term t){
			if(t is Variable){
				Variable v = (Variable)t;
				if(this.ID < v.ID)
					return -1;
				else if(this.ID == v.ID)
					return 0;
				else
					return 1;
			}else 
				throw new Exception("Cannot compare a constant with a variable");  
		}
    
    
    
    
		public override string ToString(){
			return "_" + ID;
		}
    
    
		/// <summary>
		/// When a lookup fails, the exception is caught and only the "_ID" text is returned.
		/// </summary>
		public override string TextWithDataTypesAndDomains(Hashtable dataType2Domain, Hashtable domain2Id){
			try{
				int domainId = (int)domain2Id[dataType2Domain[this.type.id]];
				return this.ToString()  + ":" + this.type.ToString() + ":" + domainId;
			}catch{
				return this.ToString();
			}
		}
    
		public override Term Clone(){
			return new Variable(this.name, this.ID, this.type);
		}
    
		public override Term Clone(Hashtable ht){
			Term clone;
			if(!ht.Contains(this)){
				clone = new Variable(this.name, this.ID, this.type);
				ht.Add(this, clone);
			}else{
				clone = (Variable)ht[this];
			}
			return clone;
		}
    
		public override Term Clone(IDs ids, Hashtable ht){
			Term clone;
			if(!ht.Contains(this)){
				clone = new Variable(this.name, ids.VariableID, this.type);
				ht.Add(this, clone);
			}else{
				clone = (Variable)ht[this];
			}
			return clone;
		}
	}
}
