/*
 * Collects, as nested classes, the named sorters and filters that Filter finds by class name
 * through reflection. Each class has a static Name, may have a DefaultPredicate and a
 * DefaultArgument that fill a new Filter, and has either a static Parse or a static Process. Parse
 * maps the Filter's stored predicate and argument to numeric filter, predicate and argument codes.
 * Process, which Filter.Preprocess calls, acts on data directly. Orders and Relatives are the
 * predicate types shared by the sorters and the comparisons.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Predefine {
	public enum Orders {
		Ascending, Descending
	}
	public enum Relatives {
		GreaterThan, GreaterThanEqual, Equal,
		LessThanEqual, LessThan, NotEqual
	}
	public class RoomNumberSorter {
		public static string Name = "Number";
		public static Orders DefaultPredicate = default(Orders);
        
		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			// Ascending gives filter 0 and Descending 1; a stored predicate outside the enum falls
			// to the default branch and also gives 0.
			switch((Orders)Enum.ToObject(typeof(Orders), source._predicate)) {
			case Orders.Ascending:	filter = 0; break;
			case Orders.Descending:	filter = 1; break;
			default:				filter = 0; break;
			}
			predicate = 0;
			argument = 0;
		}
	}
	public class RoomCreateTimeSorter {
		public static string Name = "Create Time";
		public static Orders DefaultPredicate = default(Orders);

		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			switch((Orders)Enum.ToObject(typeof(Orders), source._predicate)) {
			case Orders.Ascending:	filter = 2; break;
			case Orders.Descending:	filter = 3; break;
			default:				filter = 0; break;
			}
			predicate = 0;
			argument = 0;
		}
	}
	public class RoomMatchQualitySorter {
		public static string Name = "Match Quality";
		public static Orders DefaultPredicate = default(Orders);

		/// <summary>
		/// Ignores the stored predicate, so both orders give filter 4.
		/// </summary>
		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			filter = 4;
			predicate = 0;
			argument = 0;
		}
	}
	public class RoomStateFilter {
		public enum Arguments {
			Open, Close
		}

		public static string Name = "State";
		public static Arguments
			DefaultArgument = default(Arguments);
		public static Relatives DefaultPredicate = Relatives.Equal;

		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			// Enum.Parse accepts a member name such as "Close" or a number string. An unknown name
			// throws ArgumentException, while a number outside the enum, such as "5", reaches the
			// default branch and gives filter 0.
			switch((Arguments)Enum.Parse(typeof(Arguments), source._argument)) {
			case Arguments.Open:	filter = 0; break;
			case Arguments.Close:	filter = 1; break;
			default:				filter = 0; break;
			}
			// The fixed predicate 3 is the same code UserAgeFilter produces for Relatives.Equal.
			predicate = 3;
			argument = 0;
		}
	}
	public class RoomGameStateFilter {
		public enum Arguments {
			Standby, Running
		}

		public static string Name = "Game State";
		public static Arguments
			DefaultArgument = default(Arguments);
		public static Relatives DefaultPredicate = Relatives.Equal;

		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			switch((Arguments)Enum.Parse(typeof(Arguments), source._argument)) {
			case Arguments.Standby:		filter = 2; break;
			case Arguments.Running:		filter = 3; break;
			default:					filter = 0; break;
			}
			predicate = 3;
			argument = 0;
		}
	}
	public class RoomPasswordFilter {
		public enum Arguments {
			Unlocked, Locked
		}

		public static string Name = "Password";
		public static Arguments
			DefaultArgument = default(Arguments);
		public static Relatives DefaultPredicate = Relatives.Equal;

		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			switch((Arguments)Enum.Parse(typeof(Arguments), source._argument)) {
			// Unlocked maps to 5 and Locked to 4, the reverse of the enum's order.
			case Arguments.Unlocked:	filter = 5; break;
			case Arguments.Locked:		filter = 4; break;
			default:					filter = 0; break;
			}
			predicate = 3;
			argument = 0;
		}
	}
	/// <summary>
	/// Has no DefaultPredicate or DefaultArgument, so a Filter built from it gets predicate 0 and
	/// argument "0". This Parse ignores both and always emits 6, 3 and 0.
	/// </summary>
	public class RoomJoinableFilter {
		public static string Name = "Joinable";

		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			filter = 6;
			predicate = 3;
			argument = 0;
		}
	}

	public class UserJoinTimeSorter {
		public static string Name = "Join Time";
		public static Orders DefaultPredicate = default(Orders);

		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			switch((Orders)Enum.ToObject(typeof(Orders), source._predicate)) {
			case Orders.Ascending:	filter = 0; break;
			case Orders.Descending:	filter = 1; break;
			default:				filter = 0; break;
			}
			predicate = 0;
			argument = 0;
		}
	}
	public class UserAgeFilter {
		public static string Name = "Age";
		public static Relatives DefaultPredicate = default(Relatives);
		public static int DefaultArgument = 0;

		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			filter = 0;
			// Each code is the Relatives value plus one, so LessThan, which is 4, becomes 5; a
			// value outside the enum gives 0.
			switch((Relatives)Enum.ToObject(typeof(Relatives), source._predicate)) {
			case Relatives.GreaterThan:			predicate = 1; break;
			case Relatives.GreaterThanEqual:	predicate = 2; break;
			case Relatives.Equal:				predicate = 3; break;
			case Relatives.LessThan:			predicate = 5; break;
			case Relatives.LessThanEqual:		predicate = 4; break;
			case Relatives.NotEqual:			predicate = 6; break;
			default:							predicate = 0; break;
			}
			// Argument text that is not a number leaves 0.
			long.TryParse(source._argument, out argument);
		}
	}
	public class UserGenderFilter {
		public enum Arguments {
			Male, Female
		}

		public static string Name = "Gender";
		public static Arguments
			DefaultArgument = default(Arguments);
		public static Relatives DefaultPredicate = Relatives.Equal;

		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			switch((Arguments)Enum.Parse(typeof(Arguments), source._argument)) {
			case Arguments.Male:	filter = 1; break;
			case Arguments.Female:	filter = 2; break;
			default:				filter = 0; break;
			}
			predicate = 3;
			argument = 0;
		}
	}

	public class FriendRegisterTimeSorter {
		public static string Name = "Time";
		public static Orders DefaultPredicate = default(Orders);

		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			switch((Orders)Enum.ToObject(typeof(Orders), source._predicate)) {
			case Orders.Ascending:	filter = 0; break;
			// Descending is rejected with NotSupportedException, so only the ascending order can
			// be parsed.
			case Orders.Descending:
				throw new NotSupportedException();
			default:				filter = 0; break;
			}
			predicate = 0;
			argument = 0;
		}
	}

	public class FriendOnlineFilter {
		public enum Predicates {
			All, OnlineOnly
		}
		public static string Name = "Online";
		public static Predicates DefaultPredicate = default(Predicates);

		public static void Parse(Filter source, out int filter, out int predicate, out long argument) {
			switch((Predicates)Enum.ToObject(typeof(Predicates), source._predicate)) {
			case Predicates.All:		filter = 0; break;
			case Predicates.OnlineOnly:	filter = 1; break;
			default:					filter = 0; break;
			}
			predicate = 0;
			argument = 0;
		}
	}
	public class FriendGameMateFilter {
		public enum Predicates {
			NoMate, GameMate, PlayMate, GameAndPlayMate
		}

		public static string Name = "Game Mate";
		public static Predicates
			DefaultPredicate = Predicates.GameMate;

		/// <summary>
		/// Has Process and no Parse, so Filter.Parse yields three zeros for it and the work happens
		/// in Filter.Preprocess. Every user in Caramel.instance.friends whose _mate differs from
		/// the filter's predicate is removed from that list in place. The index advances only when
		/// a user is kept, because RemoveAt shifts the next user into the current slot.
		/// </summary>
		public static void Process(Filter filter) {
			List<User> users = Caramel.instance.friends;
			User.Mate mate = (User.Mate)filter.predicate;
			
			for(int i = 0; i < users.Count;) {
				if(users[i]._mate != mate) {
					users.RemoveAt(i);
				} else {
					i++;
				}
			}
		}
	}
}
