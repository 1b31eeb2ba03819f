/*
 * Keeps a kind string and a dictionary of named values ("ingredients"), plus a Hidden, Active or
 * Gone condition that starts as Hidden. Values are read through Ingredient, which wraps the stored
 * object and converts it implicitly to the wanted type, giving zero, false, or an empty string or
 * array when nothing is stored. Save and Load write and read the kind and every ingredient as a
 * binary stream tagged by Ingredient.Type, so the two must keep the same layout and tags.
 * NewRecipe, RemoveRecipe and shrinkRecipe treat array values under several keys as parallel
 * columns, growing or shrinking them one element at a time.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class Flavor {
	private enum Condition {
		Hidden, Active, Gone
	}

	private string _kind;

	/// <summary>
	/// Starts as Hidden, the enum's first member, until one of the flag setters changes it.
	/// </summary>
	private Condition _condition;

	private Dictionary<string, object> _ingredients = new Dictionary<string, object>();

	private Sugar _sugar;

	private static Ingredient _nullIngredient = new Ingredient();

	public Flavor() {
	}
	/// <summary>
	/// Arguments alternate key and value, so ("Count", 3, "Name", "a") stores two entries; each key
	/// must be a string, and an odd count throws when the missing final value is read.
	/// </summary>
	public Flavor(string kind, params object[] ingredients) {
		this.kind = kind;

		for(int i = 0; i < ingredients.Length; i += 2) {
			_ingredients[(string)ingredients[i]] = ingredients[i + 1];
		}
	}
	public Flavor(string kind, Dictionary<string, object> ingredients) {
		this.kind = kind;

		foreach(KeyValuePair<string, object> ingredient in ingredients) {
			_ingredients.Add(ingredient.Key, ingredient.Value);
		}
	}

	public string kind {
		get { return _kind; }
		set { _kind = value; }
	}

	public bool hidden {
		get { return _condition == Condition.Hidden; }
		// Assigning false does nothing; the condition changes only when one of the three flags is
		// set to true, which turns the other two false.
		set { if(value) _condition = Condition.Hidden; }
	}
	public bool active {
		get { return _condition == Condition.Active; }
		set { if(value) _condition = Condition.Active; }
	}
	public bool gone {
		get { return _condition == Condition.Gone; }
		set { if(value) _condition = Condition.Gone; }
	}

	public Dictionary<string, object> ingredients {
		get { return _ingredients; }
	}
	public class Ingredient {
		public enum Type {
			//////////////////////////////////////////////////////////////
			//	데이터 형식
			//		null 또는 잘못된 형식 (Null)
			//		논리값 (Bool)
			//		바이트 (Byte)
			//		정수 (Int)
			//		부호 없는 정수 (UInt)
			//		긴 정수 (Long)
			//		부호 없는 긴 정수 (ULong)
			//		문자열 (String)
			//		논리값 배열 (BoolArray)
			//		바이트 배열 (ByteArray)
			//		정수 배열 (IntArray)
			//		부호 없는 정수 배열 (UIntArray)
			//		긴 정수 배열 (LongArray)
			//		부호 없는 긴 정수 배열 (ULongArray)
			//		문자열 배열 (StringArray)
			Null, Bool, Byte, Int, UInt, Long, ULong, String,
			/// <summary>
			/// Save writes each member's position as one byte and Load casts it back, so inserting
			/// or reordering members changes what stored data means.
			/// </summary>
			BoolArray, ByteArray, IntArray, UIntArray, LongArray, ULongArray, StringArray,
			Error, Extra
		}

		/// <summary>
		/// Holds the raw stored value, or null when the key was absent or its stored value was
		/// null.
		/// </summary>
		public object _object;

		public Ingredient() {}
		public Ingredient(object value) {
			_object = value;
		}

		private static byte[] _nullBytes = new byte[0];
		private static int[] _nullInts = new int[0];
		private static uint[] _nullUInts = new uint[0];
		private static ulong[] _nullULongs = new ulong[0];
		private static float[] _nullFloats = new float[0];

		/// <summary>
		/// Compares o with the stored object by reference, while operator == below compares through
		/// Equals.
		/// </summary>
		public override bool Equals(object o) {
			return o == _object;
		}
		public override int GetHashCode() {
			return _object.GetHashCode();
		}
		public override string ToString() {
			return _object.ToString();
		}
		
		/// <summary>
		/// Each conversion below casts the stored object to exactly the target type, so a boxed int
		/// reads as int but reading it as long throws InvalidCastException; a null value gives 0,
		/// false, an empty string or a shared empty array instead.
		/// </summary>
		public static implicit operator bool(Ingredient i) {
			return i._object != null ? (bool)i._object : false;
		}
		public static implicit operator int(Ingredient i) {
			return i._object != null ? (int)i._object : 0;
		}
		public static implicit operator uint(Ingredient i) {
			return i._object != null ? (uint)i._object : 0;
		}
		public static implicit operator long(Ingredient i) {
			return i._object != null ? (long)i._object : 0;
		}
		public static implicit operator ulong(Ingredient i) {
			return i._object != null ? (ulong)i._object : 0;
		}
		public static implicit operator float(Ingredient i) {
			return i._object != null ? (float)i._object : 0;
		}
		public static implicit operator string(Ingredient i) {
			return i._object != null ? (string)i._object : string.Empty;
		}
		public static implicit operator byte[](Ingredient i) {
			return i._object != null ? (byte[])i._object : _nullBytes;
		}
		public static implicit operator int[](Ingredient i) {
			return i._object != null ? (int[])i._object : _nullInts;
		}
		public static implicit operator uint[](Ingredient i) {
			return i._object != null ? (uint[])i._object : _nullUInts;
		}
		public static implicit operator ulong[](Ingredient i) {
			return i._object != null ? (ulong[])i._object : _nullULongs;
		}
		public static implicit operator float[](Ingredient i) {
			return i._object != null ? (float[])i._object : _nullFloats;
		}
		public static implicit operator Caramel.Error(Ingredient i) {
			// Reads the stored value as an int and converts that number to Caramel.Error; a null
			// value gives the member whose value is 0.
			return (Caramel.Error)(i._object != null ? (int)i._object : 0);
		}
		
		public static implicit operator Ingredient(bool value) {
			return new Ingredient(value);
		}
		public static implicit operator Ingredient(int value) {
			return new Ingredient(value);
		}
		public static implicit operator Ingredient(uint value) {
			return new Ingredient(value);
		}
		public static implicit operator Ingredient(long value) {
			return new Ingredient(value);
		}
		public static implicit operator Ingredient(ulong value) {
			return new Ingredient(value);
		}
		public static implicit operator Ingredient(string value) {
			return new Ingredient(value);
		}
		public static implicit operator Ingredient(Array value) {
			return new Ingredient(value);
		}
		public static implicit operator Ingredient(Caramel.Error value) {
			return new Ingredient(value);
		}

		public static bool operator ==(Ingredient i, object o) {
			// A null stored value equals only null; otherwise the stored object's Equals decides,
			// so an Ingredient holding int 5 equals 5 but not 5L.
			return i._object != null ? i._object.Equals(o) : o == null;
		}
		public static bool operator !=(Ingredient i, object o) {
			return i._object != null ? !i._object.Equals(o) : o != null;
		}
	}

	public Ingredient this[string key] {
		get {
			object value;
			// A missing key returns the shared _nullIngredient, whose conversions yield the
			// defaults; the setter stores the unwrapped value, so the dictionary holds raw values
			// and never an Ingredient.
			return _ingredients.TryGetValue(key, out value) ? new Ingredient(value) : _nullIngredient;
		}
		set {
			_ingredients[key] = value._object;
		}
	}
	public TIngredient Get<TIngredient>(string key) {
		// Unlike the indexer, a missing key throws KeyNotFoundException, and the cast must match
		// the stored type exactly, so after Set("Count", 5) a call to Get<long>("Count") throws
		// InvalidCastException.
		return (TIngredient)_ingredients[key];
	}
	public void Set<TIngredient>(string key, TIngredient ingredient) {
		_ingredients[key] = ingredient;
	}
	public void Set(string key, object value) {
		_ingredients[key] = value;
	}

	public Sugar sugar {
		get { return _sugar; }
		set { _sugar = value; }
	}

	/// <summary>
	/// _kind must be set first, because BinaryWriter rejects a null string. The layout is the kind,
	/// an Int32 count, then for each entry its key, a type byte and the payload, with arrays
	/// writing an Int32 length before their elements.
	/// </summary>
	public void Save(BinaryWriter writer) {
		// kind
		writer.Write(_kind);
		// ingredient count
		writer.Write(_ingredients.Count);

		// ingredient
		foreach(KeyValuePair<string, object> pair in _ingredients) {
			// ingredient key
			writer.Write(pair.Key);

			// Null
			if(pair.Value == null) {
				// Values of a type without a case below are written as Null so the stream
				// stays in step with the count above.
				writer.Write((byte)Ingredient.Type.Null);
			}

			// Byte
			else if(pair.Value is byte) {
				writer.Write((byte)Ingredient.Type.Byte);

				writer.Write((byte)pair.Value);
			}

			// Error
			else if(pair.Value is Caramel.Error) {
				writer.Write((byte)Ingredient.Type.Error);

				// The error is written as its Int32 number, which Load converts back with a cast.
				writer.Write((int)(Caramel.Error)pair.Value);
			}

			// Bool
			else if(pair.Value is bool) {
				writer.Write((byte)Ingredient.Type.Bool);

				writer.Write((bool)pair.Value);
			}

			// Int
			else if(pair.Value is int) {
				writer.Write((byte)Ingredient.Type.Int);

				writer.Write((int)pair.Value);
			}

			// UInt
			else if(pair.Value is uint) {
				writer.Write((byte)Ingredient.Type.UInt);

				writer.Write((uint)pair.Value);
			}

			// Long
			else if(pair.Value is long) {
				writer.Write((byte)Ingredient.Type.Long);

				writer.Write((long)pair.Value);
			}

			// ULong
			else if(pair.Value is ulong) {
				writer.Write((byte)Ingredient.Type.ULong);

				writer.Write((ulong)pair.Value);
			}

			// String
			else if(pair.Value is string) {
				writer.Write((byte)Ingredient.Type.String);

				writer.Write((string)pair.Value);
			}

			// ByteArray
			else if(pair.Value is byte[]) {
				writer.Write((byte)Ingredient.Type.ByteArray);

				byte[] value = (byte[])pair.Value;
				writer.Write(value.Length);
				foreach(byte val in value) {
					writer.Write(val);
				}
			}

			// IntArray
			else if(pair.Value is int[]) {
				writer.Write((byte)Ingredient.Type.IntArray);

				int[] value = (int[])pair.Value;
				writer.Write(value.Length);
				foreach(int val in value) {
					writer.Write(val);
				}
			}

			// UIntArray
			else if(pair.Value is uint[]) {
				writer.Write((byte)Ingredient.Type.UIntArray);

				uint[] value = (uint[])pair.Value;
				writer.Write(value.Length);
				foreach(uint val in value) {
					writer.Write(val);
				}
			}

			// LongArray
			else if(pair.Value is long[]) {
				writer.Write((byte)Ingredient.Type.LongArray);

				long[] value = (long[])pair.Value;
				writer.Write(value.Length);
				foreach(long val in value) {
					writer.Write(val);
				}
			}

			// StringArray
			else if(pair.Value is string[]) {
				writer.Write((byte)Ingredient.Type.StringArray);

				string[] value = (string[])pair.Value;
				writer.Write(value.Length);
				foreach(string val in value) {
					// A null element is written as an empty string, so it loads back as "" rather
					// than null.
					writer.Write(val ?? string.Empty);
				}
			}

			// Other types
			else {
				writer.Write((byte)Ingredient.Type.Null);
			}
		}
	}
	public void Load(BinaryReader reader) {
		// Loads into the current dictionary without clearing it: keys read from the stream
		// overwrite their entries, and all other keys remain.
		_kind = reader.ReadString();

		int ingredientCount = reader.ReadInt32();
		for(int i = 0; i < ingredientCount; i++) {
			string key = reader.ReadString();
			Ingredient.Type type = (Ingredient.Type)reader.ReadByte();

			// A type byte with no case below, such as Extra, leaves the key unset and reads
			// nothing more for that entry.
			switch(type) {
			// Null
			case Ingredient.Type.Null:
				_ingredients[key] = null;
				break;

			// Bool
			case Ingredient.Type.Bool:
				_ingredients[key] = reader.ReadBoolean();
				break;

			// Byte
			case Ingredient.Type.Byte:
				_ingredients[key] = reader.ReadByte();
				break;

			// Int
			case Ingredient.Type.Int:
				_ingredients[key] = reader.ReadInt32();
				break;

			// UInt
			case Ingredient.Type.UInt:
				_ingredients[key] = reader.ReadUInt32();
				break;

			// Long
			case Ingredient.Type.Long:
				_ingredients[key] = reader.ReadInt64();
				break;

			// ULong
			case Ingredient.Type.ULong:
				_ingredients[key] = reader.ReadUInt64();
				break;

			// String
			case Ingredient.Type.String:
				_ingredients[key] = reader.ReadString();
				break;

			// ByteArray
			case Ingredient.Type.ByteArray:
				// The Int32 length is read first and sizes the array, and then exactly that many
				// elements are read.
				byte[] bval = new byte[reader.ReadInt32()];
				for(int j = 0; j < bval.Length; j++) {
					bval[j] = reader.ReadByte();
				}
				_ingredients[key] = bval;
				break;

			// IntArray
			case Ingredient.Type.IntArray:
				int[] ival = new int[reader.ReadInt32()];
				for(int j = 0; j < ival.Length; j++) {
					ival[j] = reader.ReadInt32();
				}
				_ingredients[key] = ival;
				break;

			// UIntArray
			case Ingredient.Type.UIntArray:
				uint[] uval = new uint[reader.ReadInt32()];
				for(int j = 0; j < uval.Length; j++) {
					uval[j] = reader.ReadUInt32();
				}
				_ingredients[key] = uval;
				break;

			// LongArray
			case Ingredient.Type.LongArray:
				long[] lval = new long[reader.ReadInt32()];
				for(int j = 0; j < lval.Length; j++) {
					lval[j] = reader.ReadInt64();
				}
				_ingredients[key] = lval;
				break;

			// StringArray
			case Ingredient.Type.StringArray:
				string[] sval = new string[reader.ReadInt32()];
				for(int j = 0; j < sval.Length; j++) {
					sval[j] = reader.ReadString();
				}
				_ingredients[key] = sval;
				break;

			// Error
			case Ingredient.Type.Error:
				_ingredients[key] = (Caramel.Error)reader.ReadInt32();
				break;
			}
		}
	}

	/// <summary>
	/// Unlike the dictionary constructor, which uses Add on a fresh dictionary, this overwrites any
	/// key that is already present.
	/// </summary>
	public void AddIngredients(Dictionary<string, object> ingredients) {
		foreach(KeyValuePair<string, object> ingredient in ingredients) {
			_ingredients[ingredient.Key] = ingredient.Value;
		}
	}

	/// <summary>
	/// Appends each value to the array under its key: if "Ids" holds int[] {7}, NewRecipe("Ids", 9)
	/// stores a new int[] {7, 9} that replaces the old array. A new key gets a one-element array of
	/// the value's runtime type, so that value must not be null, and a value already stored under
	/// the key must be an array.
	/// </summary>
	public void NewRecipe(params object[] ingredients) {
		for(int i = 0; i < ingredients.Length; i += 2) {
			string ingredientKey = (string)ingredients[i];
			Array newRecipe;

			object oldRecipe;
			if(_ingredients.TryGetValue(ingredientKey, out oldRecipe)) {
				Array oldIngredients = (Array)oldRecipe;
				newRecipe = Array.CreateInstance(oldIngredients.GetType().GetElementType(), oldIngredients.Length + 1);
				Array.Copy(oldIngredients, 0, newRecipe, 0, oldIngredients.Length);
			} else {
				newRecipe = Array.CreateInstance(ingredients[i + 1].GetType(), 1);
			}
			newRecipe.SetValue(ingredients[i + 1], newRecipe.Length - 1);

			_ingredients[ingredientKey] = newRecipe;
		}
	}
	public void AddRecipe(string key, object ingredient, params object[] ingredients) {
	}
	public void RemoveRecipe(string key, object ingredient, params string[] keys) {
		object oldRecipe;
		if(!_ingredients.TryGetValue(key, out oldRecipe)) return;

		// Array.IndexOf finds the first element equal to ingredient. That index is then removed
		// from this array and from the array under each name in keys, each of which must be longer
		// than the index so the columns stay lined up.
		Array old = (Array)oldRecipe;
		int skip = Array.IndexOf(old, ingredient);
		if(skip < 0) return;

		shrinkRecipe(key, old, skip);

		foreach(string ingredientKey in keys) {
			if(_ingredients.TryGetValue(ingredientKey, out oldRecipe)) {
				shrinkRecipe(ingredientKey, (Array)oldRecipe, skip);
			}
		}
	}
	/// <summary>
	/// Copies every element except the one at index skip into an array one shorter and stores it
	/// under key; for {7, 9, 4} with skip 1 the result is {7, 4}.
	/// </summary>
	private void shrinkRecipe(string key, Array recipe, int skip) {
		Array newRecipe = Array.CreateInstance(recipe.GetType().GetElementType(), recipe.Length - 1);
		
		int left = 0;
		int right = 0;
		while(left < recipe.Length) {
			if(left != skip) {
				newRecipe.SetValue(recipe.GetValue(left), right++);
			}
			left++;
		}
		_ingredients[key] = newRecipe;
	}
}
