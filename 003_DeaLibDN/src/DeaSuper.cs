/*
 * Dea subclass that Run builds for BCC super task types, only forwarding construction.
 */
namespace DeaLibDN
{
	#pragma warning disable 1591

	unsafe internal class DeaSuper : Dea
	{
		public DeaSuper(
			int countDmu,
			int countVar,
			C2DArray* vals
		) : base(countDmu, countVar, vals)
		{
		}

	}
}
#pragma warning restore 1591
