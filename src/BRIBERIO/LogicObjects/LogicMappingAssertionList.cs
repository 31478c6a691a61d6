/*
 * A list that accepts only LogicMappingAssertion objects, throws on anything else, and has a typed
 * indexer.
 */
using System;
using System.Collections;

namespace BRIBERIO.LogicObjects {

public class LogicMappingAssertionList : ArrayList
{
	public override int Add(Object value) {
		if (!(value is LogicMappingAssertion)) {
			throw new Exception("");
		}
		return base.Add(value);
	}

	public new LogicMappingAssertion this[int index] {
		get { return (LogicMappingAssertion) base[index]; }
	}
}

}
