/*
 * Seven internal constants numbered 0 to 6 by declaration order, so inserting one shifts every
 * later value.
 */
namespace Boxer
{
	enum Blocks
	{
		Jewel,
		Fragments,
		Aura,
		GravityLight,
		Mark,
        Flash,
        Hint,
	}
}
