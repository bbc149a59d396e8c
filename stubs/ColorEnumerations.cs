// Stand-in for the vendor's colour enumerations and colour structs library, which cannot be had
// here: only the members that src/ and its tests name.
namespace XRite.ColorEnumerations
{
	public enum EIllumObs { E_D50_2 }
	public enum EDensityStatus { E_UNSPECIFIED }
	public enum ECalSpaceType { E_STANDARD, E_INTERNAL }
	public enum EPatchType { E_SOLID }
	public enum DeviceMeasurementCondition { E_UNDEFINED }
}

namespace XRite.ColorEnumerations.ColorStructs
{
	public struct CIELABCOORD
	{
		public double L;
		public double a;
		public double b;

		public CIELABCOORD(double L, double a, double b)
		{
			this.L = L;
			this.a = a;
			this.b = b;
		}
	}

	public struct CIELCHCOORD
	{
		public double L;
		public double C;
		public double h;
	}

	public struct DENSITYSTRUCT_NS
	{
		public double Cyan;
		public double Magenta;
		public double Yellow;
		public double Black;
		public double Visual;
	}
}
