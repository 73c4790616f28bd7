/*
 * Plain data holders for up to four constituents: selected indexes, plus per-constituent values,
 * sample arrays and display settings.
 */
using System;
using System.Drawing;

namespace MultiScanView
{
	public class ConstituentCollection
	{
		public Byte Count;
		/// <summary>
		/// Four index slots, zeroed by the constructor along with Count.
		/// </summary>
		public SByte[] Index = new SByte[4];

		#region Private Functions
		public ConstituentCollection()
		{
			Count = 0;
			Index[0] = 0;
			Index[1] = 0;
			Index[2] = 0;
			Index[3] = 0;
		}
		#endregion

	}

	//*************** Constituent values based on definition above
	public class ConstituentValuesCollection
	{
		public Byte Count;
		public ConstituentValuesTemplate[] Details = new ConstituentValuesTemplate[4];

		/// <summary>
		/// Builds four templates of Samples slots each, coloured blue, lime, yellow and red in
		/// index order; Count starts at 0.
		/// </summary>
		public ConstituentValuesCollection(int Samples)
		{
			Count = 0;
			Details[0] = new ConstituentValuesTemplate(Samples);
			Details[0].Colour = Color.Blue;
			Details[1] = new ConstituentValuesTemplate(Samples);
			Details[1].Colour = Color.Lime;
			Details[2] = new ConstituentValuesTemplate(Samples);
			Details[2].Colour = Color.Yellow;
			Details[3] = new ConstituentValuesTemplate(Samples);
			Details[3].Colour = Color.Red;
		}
	}

	public class ConstituentValuesTemplate
	{
		public Single Single;
		public Single Average;
		public object[] Array;
		public string Name;
		public Color Colour;
		public Single Damp;
		public string Units;
		public Boolean Enabled;
		/// <summary>
		/// Seven rows of two values, all 0 on creation; Units stays null until set.
		/// </summary>
		public Single[,] Constants = new Single[7, 2];

		public ConstituentValuesTemplate(int Samples)
		{
			Array = new object[Samples];
			Single = 0;
			Name = string.Empty;
		}

	}
}
