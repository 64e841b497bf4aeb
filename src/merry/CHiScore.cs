/*
 * Holds a high score that starts at zero; CScore raises it.
 */
namespace merry
{
	class CHiScore
	{
		int hiscore;

		public CHiScore()
		{
			hiscore=0;
		}

		public int Gethiscore(){
			return hiscore;
		}

		public void Sethiscore(int hs){
			hiscore=hs;
		}
	}
}
