/*
 * A placeholder constant that stands for some value lying between two bounds, where a null bound
 * leaves that side open. Equality and hashing go by data type and both bounds. Clones keep the
 * references to the bounds and copy the label, the labeled flag and the literal selection.
 */
using System;
using System.Collections;

namespace BRIBERIO.LogicObjects {

public class VirtualConstant : Constant {

	private object minvalue, maxvalue;

	/// <summary>
	/// Copies the bounds and the type by reference and clears the name and the value.
	/// </summary>
	private VirtualConstant(VirtualConstant vc) {
		this.minvalue = vc.minvalue;
		this.maxvalue = vc.maxvalue;

		this.name = null;
		this.type = vc.type;
		this.constValue = null;
	}

	public VirtualConstant(Term t1, Term t2, DataType t) {

		this.minvalue = t1;
		this.maxvalue = t2;

		this.name = null;
		this.type = t;
		this.constValue = null;
	}

	public object MinValue {
		get { return minvalue; }
	}

	public object MaxValue {
		get { return maxvalue; }
	}

	/// <summary>
	/// Ordering is not supported: this always throws.
	/// </summary>
	public override int CompareTo(Term t) {
		throw new Exception("");
	}

	public override bool Equals(object o) {
		if (o is VirtualConstant) {

			VirtualConstant vc = (VirtualConstant) o;

			if (!this.type.Equals(vc.type)) {
				return false;
			}

			// A null bound matches only a null bound; otherwise the bound's own Equals decides.
			if ((this.minvalue == null) && (vc.minvalue != null) || ((this.minvalue != null)
				&& !this.minvalue.Equals(vc.minvalue))) {
				return false;
			}

			if ((this.maxvalue == null) && (vc.maxvalue != null) || ((this.maxvalue != null)
				&& !this.maxvalue.Equals(vc.maxvalue))) {
				return false;
			}

			return true;
		}

		return false;
	}

	public override int GetHashCode() {
		int hc = type.GetHashCode();

		if (minvalue != null) {
			hc ^= minvalue.GetHashCode();
		}

		if (maxvalue != null) {
			hc ^= maxvalue.GetHashCode();
		}

		return hc;
	}

	/// <summary>
	/// For example, open bounds with label 2 render as "(null, null)^2".
	/// </summary>
	public override String ToString() {
		string minvs = minvalue != null ? minvalue.ToString() : "null";
		string maxvs = maxvalue != null ? maxvalue.ToString() : "null";

		string res = "(" + minvs + ", " + maxvs + ")";

		if (labeled) {
			res = res + "^" + label;
		}

		return res;
	}
	
	public override string TextWithDataTypesAndDomains(System.Collections.Hashtable dataType2Domain, System.Collections.Hashtable domain2Id) {
		throw new Exception("");
	}

	public override Term Clone() {
		VirtualConstant t = new VirtualConstant(this);
		t.label = this.label;
		t.labeled = this.labeled;
		t.litsel = this.litsel;
		return t;
	}

	/// <summary>
	/// Both overloads ignore their arguments and return a plain clone.
	/// </summary>
	public override Term Clone(Hashtable ht) {
		return Clone();
	}

	public override Term Clone(IDs ids, Hashtable ht) {
		return Clone();
	}

}

}
