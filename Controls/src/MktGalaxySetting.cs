/*
 * Holds per-item boolean flags and integer counters, plus a process-wide set of static integer
 * weights. Loadvalues and Save move ten of those weights to and from one comma-separated string
 * under the "Editmktgalaxy" key in Store, in a fixed order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Data;

namespace Controls
{
	public class MktGalaxyData
	{
		public bool h52 = false;
		public bool l52 = false;
		public bool tg = false;// TODAYS GAIN
		public bool tl = false;// TODAYS LOSS
		public bool twg = false; // GAIN THIS WEEK
		public bool twl = false;// LOSS THIS WEEK
		public bool tm1g = false; //GAIN THIS MONTH
		public bool tm1l = false; // LOSS THIS MONTH 
		public bool ty1g = false;// gain this year
		public bool ty1l = false;// LOSS THIS YEAR
		public bool rl2 = false;// RECENTLY LISTED 2 YEARS 
		public bool sl2 = false;// STOCK LOSER IN LAST 2 YEARS
		public bool ann = false;// More than max Announcement
		public bool uVol = false; // Unusual volume
		public bool sVol = false; // Surging volume
		public bool tVol = false; // High volume
		public bool tTO = false;

		public int score = 0;
		public int green = 0;
		public int red = 0;
		public int blue = 0;
		public Font fontsize;
		/// <summary>
		/// Leaves the current weights untouched when the stored string is empty or has fewer than
		/// ten entries; a single entry that fails to parse sets its weight to zero.
		/// </summary>
		public static void Loadvalues()
		{
			string str = "";
			str = Store.Get("Editmktgalaxy");
			if (str == "") return;
			// RemoveEmptyEntries drops empty slots, so "5,,4,..." shifts every later value one
			// position earlier rather than keeping its place.
			string[] val = str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (val.Length < 10) return;

			// Positions must match Save's order: h52, tg, twg, tm1g, ty1g, rl2, ann, uVol, tVol,
			// tTO.
			int.TryParse(val[0], out int h52);
			int.TryParse(val[1], out int tg);
			int.TryParse(val[2], out int twg);
			int.TryParse(val[3], out int tm1g);
			int.TryParse(val[4], out int ty1g);
			int.TryParse(val[5], out int rl2);

			int.TryParse(val[6], out int ann);
			int.TryParse(val[7], out int uVol);
			int.TryParse(val[8], out int tVol);
			int.TryParse(val[9], out int tTO);

			MktGalaxyWeightage.h52 = h52;
			MktGalaxyWeightage.tg = tg;
			MktGalaxyWeightage.twg = twg;
			MktGalaxyWeightage.tm1g = tm1g;
			MktGalaxyWeightage.ty1g = ty1g;
			MktGalaxyWeightage.rl2 = rl2;
			MktGalaxyWeightage.ann = ann;
			MktGalaxyWeightage.uVol = uVol;
			MktGalaxyWeightage.tVol = tVol;
			MktGalaxyWeightage.tTO = tTO;
		}
		/// <summary>
		/// With the initial weights this writes "5,4,2,3,4,4,2,3,4,4".
		/// </summary>
		public static void Save()
		{
			Store.Insert("Editmktgalaxy", $"{MktGalaxyWeightage.h52}," +
				$"{MktGalaxyWeightage.tg}," +
				$"{MktGalaxyWeightage.twg}," +
				$"{MktGalaxyWeightage.tm1g}," +
				$"{MktGalaxyWeightage.ty1g}," +
				$"{MktGalaxyWeightage.rl2}," +
				$"{MktGalaxyWeightage.ann}," +
				$"{MktGalaxyWeightage.uVol}," +
				$"{MktGalaxyWeightage.tVol}," +
				$"{MktGalaxyWeightage.tTO}");
		}
	}

	/// <summary>
	/// Every field is static, so all code shares one set of weights, and an instance of this struct
	/// holds nothing. The d-prefixed fields start with the same values as the ten persisted
	/// weights.
	/// </summary>
	public struct MktGalaxyWeightage
	{
		public static int h52 = 5;
		public static int l52 = 5;
		public static int tg = 4;
		public static int tl = 4;
		public static int twg = 2;
		public static int twl = 2;
		public static int tm1g = 3;
		public static int tm1l = 3;
		public static int ty1g = 4;
		public static int ty1l = 4;
		public static int rl2 = 4;
		public static int sl2 = 4;
		public static int ann = 2;
		public static int uVol = 3;
		public static int tVol = 4;
		public static int tTO = 4;

		public static int dh52 = 5;
		public static int dtg = 4;
		public static int dtwg = 2;
		public static int dtm1g = 3;
		public static int dty1g = 4;
		public static int drl2 = 4;
		public static int dann = 2;
		public static int duVol = 3;
		public static int dtVol = 4;
		public static int dtTO = 4;
	}
}
