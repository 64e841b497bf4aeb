/*
 * Counts points from zero; each addScore adds one and raises the given high score once it is
 * passed.
 */
namespace merry
{
	class CScore
	{
		int score;

		public CScore()
		{
			score=0;
		}

		public int Getscore(){
			return score;
		}

		public void addScore(CHiScore hiscore){
			score++;
			if(score>hiscore.Gethiscore()){
				hiscore.Sethiscore(score);
			}
		}
	}
}
