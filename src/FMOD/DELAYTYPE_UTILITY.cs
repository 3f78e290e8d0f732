/*
 * Adds or subtracts 64-bit values held as high and low 32-bit halves, carrying into or borrowing
 * from the high half.
 */
namespace FMOD
{
	public class DELAYTYPE_UTILITY
	{
		void FMOD_64BIT_ADD(ref uint hi1, ref uint lo1, uint hi2, uint lo2) { hi1 += (hi2 + ((lo1 + lo2 < lo1) ? 1u : 0u)); lo1 += lo2; }
		void FMOD_64BIT_SUB(ref uint hi1, ref uint lo1, uint hi2, uint lo2) { hi1 -= (hi2 + ((lo1 - lo2 > lo1) ? 1u : 0u)); lo1 -= lo2; }
	}
}
