/*
 * Declares CARAMEL as a subclass of CaramelBehaviour that adds no members of its own.
 */
using UnityEngine;

public class CARAMEL : CaramelBehaviour {
}
