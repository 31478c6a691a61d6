/*
 * A constraint written as ":-" followed by its literals, carrying a label, a goal flag, a literal
 * selection, and its source text and text position. Its clones copy the literals but share textPos
 * and litsel with the original.
 */
using System;
using System.Collections;

namespace BRIBERIO.LogicObjects {

public class Constraint
{
	public bool fromGoal = false;
	public int[] textPos;
	private String text;

	public BRIBERIO.CQCMethod.LiteralSelection litsel = null;

	/// <summary>
	/// Stays -1 unless the IDs constructor draws a label from ids.ConstraintLabel.
	/// </summary>
	public int label = -1;

	public Constraint() {
		literals = new LiteralsList();
	}
	
	public Constraint(IDs ids) {
		literals = new LiteralsList();
		label = ids.ConstraintLabel;
	}

	private Constraint(LiteralsList literals) {
		this.literals = literals;
	}

	private LiteralsList literals;

	public LiteralsList Literals {
		get { return literals; }
		set { literals = value; }
	}

	public override bool Equals(Object obj) {
		return (obj is Constraint) && (this == (Constraint)obj);
	}

	public override int GetHashCode() {
		return base.GetHashCode();
	}

    public Constraint Clone()
    {
        // Uses a fresh Hashtable on each call, unlike the overload that takes the caller's table.
        Constraint c = new Constraint(literals.Clone(new Hashtable()));
        c.fromGoal = this.fromGoal;
        c.litsel = litsel;
        c.label = label;
        c.textPos = textPos;
        c.text = text;
        return c;
    }

	public Constraint Clone(string prefix, IDs ids) {
		Hashtable ht = new Hashtable();
		// Only the literals are copied: fromGoal, label, litsel, textPos and text keep their
		// defaults, so label is -1.
		Constraint c = new Constraint(literals.Clone(prefix, ids, ht));

		return c;
	}

	public Constraint Clone(IDs ids, Hashtable ht) {
		Constraint c = new Constraint(literals.Clone(ids, ht));
		c.fromGoal = this.fromGoal;
		c.litsel = litsel;
		c.label = label;
		c.textPos = textPos;
		c.text = text;
		return c;
	}

	public override String ToString() {
		String text = ":- " + Literals.ToString();
		// Label 3 gives "[Ic3 :- " followed by the literals and "]".
		text = "Ic" + this.label + " " + text;
		return "[" + text + "]";
	}

	public String Text {
		get {

			// should be set upon creation, but just in case it is not
			if (text == null) {
				return ":- " + Literals.ToString();
			}

			return text;
		}
		set { text = value; }
	}


	public String TextWithDataTypesAndDomains(System.Collections.Hashtable dataType2Domain, System.Collections.Hashtable domain2Id) {
		return ":- " + Literals.TextWithDataTypesAndDomains(dataType2Domain, domain2Id);
	}

}

}
