/*
 * Holds one list filter or sorter as serializable strings and an int, and turns it into the three
 * numbers filter, predicate and argument. A filter built from a nested class of Predefine keeps
 * that class's name in _prefilter. FindPrefilter finds the class again by reflection, and the
 * predicate and argument properties, Parse and Preprocess all defer to that class's static fields
 * and methods. A filter without one keeps raw numbers, which Parse reads back directly.
 */
using UnityEngine;
using System;
using System.Reflection;

[Serializable]
public class Filter {
	public string _name;
	public int _predicate;
	public string _argument;
	public string _prefilter;

	public Filter() {
    }
	/// <summary>
	/// Stores the numbers as text: new Filter(3, 1, 42) keeps "3" and "42", and Parse on a filter
	/// with no _prefilter returns 3, 1 and 42 again.
	/// </summary>
	public Filter(int filter, int predicate, long argument) {
		_name = filter.ToString();
        _predicate = predicate;
        _argument = argument.ToString();
    }
	public Filter(Type prefilter) {
		_name = (string)prefilter.InvokeMember("Name", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField, null, null, null);

		FieldInfo field = prefilter.GetField("DefaultPredicate", BindingFlags.Static | BindingFlags.Public);
		if(field != null) {
			_predicate = (int)field.GetValue(null);
		} else {
			_predicate = 0;
		}

		field = prefilter.GetField("DefaultArgument", BindingFlags.Static | BindingFlags.Public);
		if(field != null) {
			// An enum default is stored by its member name, such as "Open", which the argument
			// getter and the Predefine Parse methods read back with Enum.Parse.
			_argument = field.GetValue(null).ToString();
		} else {
			_argument = "0";
		}

		_prefilter = prefilter.Name;
	}

	public object predicate {
		get {
			Type prefilter = FindPrefilter();
			if(prefilter == null) return _predicate;

			FieldInfo @field = prefilter.GetField("DefaultPredicate", BindingFlags.Static | BindingFlags.Public);
			if(@field == null) return _predicate;

			Type fieldType = @field.FieldType;
			if(fieldType.IsSubclassOf(typeof(Enum))) {
				return Enum.ToObject(fieldType, _predicate);
			} else {
				return _predicate;
			}
		}
		set {
			_predicate = (int)value;
		}
	}
	public object argument {
		get {
			Type prefilter = FindPrefilter();
			if(prefilter == null) return _argument;

			FieldInfo @field = prefilter.GetField("DefaultArgument", BindingFlags.Static | BindingFlags.Public);
			if(@field == null) return _argument;

			Type fieldType = @field.FieldType;
			if(fieldType.IsSubclassOf(typeof(Enum))) {
				return Enum.Parse(fieldType, _argument);
			} else if(fieldType == typeof(long)) {
				long value;
				long.TryParse(_argument, out value);
				return value;
			} else {
				// Any field type other than an enum or long yields an int, and text that fails to
				// parse gives 0.
				int value;
				int.TryParse(_argument, out value);
				return value;
			}
		}
		set {
			_argument = value.ToString();
		}
	}

	public Filter Clone() {
		return (Filter)MemberwiseClone();
	}

	public Type FindPrefilter() {
		if(_prefilter == null || _prefilter.Length <= 0) return null;

		Type[] nestedTypes = typeof(Predefine).GetNestedTypes();
		foreach(Type prefilter in nestedTypes) {
			if(prefilter.Name == _prefilter) {
				return prefilter;
			}
		}
		
		return null;
    }
	public virtual void Parse(out int filter, out int predicate, out long argument) {
		Type prefilter = FindPrefilter();
		if(prefilter == null) {
			int.TryParse(_name, out filter);
			
			predicate = _predicate;
			long.TryParse(_argument, out argument);
		} else {
			MethodInfo method = prefilter.GetMethod("Parse", BindingFlags.Static | BindingFlags.Public);
			if(method != null) {
				// Reflection writes the out values of the static Parse(Filter, out int, out int,
				// out long) into slots 1 to 3, and the casts below need exactly those types.
				object[] arguments = { this, null, null, null };
				method.Invoke(null, arguments);
				
				filter = (int)arguments[1];
				predicate = (int)arguments[2];
				argument = (long)arguments[3];
			} else {
				// A class without Parse, such as one that works only through Process, reduces to
				// three zeros.
				filter = 0;
				predicate = 0;
				argument = 0;
			}
		}
    }
	public virtual void Preprocess() {
		Type prefilter = FindPrefilter();
		if(prefilter == null) return;
	
		MethodInfo method = prefilter.GetMethod("Process", BindingFlags.Static | BindingFlags.Public);
		if(method != null) {
			method.Invoke(null, new object[] { this });
		}
	}
}
