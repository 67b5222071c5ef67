/*
 * Scores a signature by finding its smallest distance to any library signature and mapping that
 * distance onto fixed score bands. The distance between two signatures is the largest
 * per-attribute percentage difference over the attributes they share.
 */
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageSignature80;
using System;
using System.Windows.Forms;

namespace Peldador.TransApplet80.ScoreEngine
{
	using Helper80 = Peldador.TransApplet80.Helper80.Helper80;
	using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

	class ScoreEngineLayer
	{

		Helper80 h80;
		ScoreEngine engine;
		internal ScoreEngineLayer(ScoreEngine engine1)
		{
			engine = engine1;
		}


		public int getScore(ImageSignature80 sig, Helper80 msg)
		{
			h80 = msg;
			int score = computing(sig);
			// For example, a nearest distance of 12 gives 70, while 50 or more, including the 100
			// cutoff, gives 0.
			if (score < 5)
			{
				return 85;
			}
			if (score < 10)
			{
				return 80;
			}
			if (score < 20)
			{
				return 70;
			}
			if (score < 30)
			{
				return 60;
			}
			if (score < 40)
			{
				return 50;
			}
			if (score < 50)
			{
				return 40;
			}
			return 0;
		}


		private int computing(ImageSignature80 sig1)
		{
			engine.lib.getList().Reset();
			// With an empty list min stays 10000, so the score is 0.
			int min = 10000;
			int n = 10000;
			while (!engine.lib.getList().EndOfList())
			{
				ImageSignature80 sig2 = engine.lib.getList().CurrentItem();
				n = L1_distance(sig1, sig2);
				min = Math.Min(min, n);
				if (min == 0)
				{
					return 0;
				}
				engine.lib.getList().Advance();
			}
			return min;
		}



		internal int L1_distance(ImageSignature80 c1, ImageSignature80 c2)
		{

			int na = c1.getNumberOfAttributes();
			int nb = c2.getNumberOfAttributes();
			int n12 = Math.Min(na, nb);
			int value1, value2, dist;

			// Default is 0: the highest score
			dist = 0;

			for (int i = 0; i < n12; i++)
			{
				value1 = c1.getSignatureAttributes(i);
				value2 = c2.getSignatureAttributes(i);
				dist = Math.Max(dist, L1_distance(value1, value2));
				// Any single attribute past 50 ends the loop, so 100 stands for every worse match.
				if (dist > 50) // We do not care if the score is worse than this
				{
					return 100;
				}
			}
			return dist;
		}


		private int L1_distance(int i1, int i2)
		{

			int diff = Math.Abs(i1 - i2);
			if (diff == 0)
			{
				return 0;
			}
			// For example, 40 and 60 differ by 20 with an average of 50, giving 40; a zero average
			// returns 0 to avoid dividing by zero.
			int avg = Math.Abs(i1 + i2) / 2;
			if (avg == 0)
			{
				return 0;
			}
			return diff * 100 / avg;
		}
	}
}
