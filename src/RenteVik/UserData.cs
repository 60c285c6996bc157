/*
 * Holds shared numeric constants: a set of fixed ID numbers with a default timeout value, and
 * three artbook levels numbered 1 to 3.
 */
namespace RenteVik
{
	public class UserData
	{ 
		public static int DiamondID = 900001;
		public static int SpiritID = 900002;
		public static int VIPID = 900003;
		public static int GoldBellID = 900004;
		public static int SilverBellID = 900005;
		public static int BronzeBellID = 900006;
		public static int AdID = 900007;
		public static int DefaultTimeout = 10;
	}

	public class ArtbookLevel{ 
		public static int Common = 1;
		public static int Rare = 2;
		public static int Epic = 3;
	}

}
