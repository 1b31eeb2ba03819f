/*
 * Declares empty Japanese and English classes in Multilingual.
 */
using UnityEngine;

namespace Multilingual {
public class Japanese
{
}

public class English
{
}

}	// namespace
