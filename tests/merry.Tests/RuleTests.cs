/*
 * Unit tests that call the game's rule classes directly, with no window or sound. xUnit builds a
 * new RuleTests for each test, so every test starts with its own fresh flower row, score and
 * hi-score. Each test moves the ball, timer or flowers by hand and checks the status numbers that
 * result.
 */
using Xunit;

namespace merry.Tests
{
	public class RuleTests
	{
		CFlower flower = new CFlower();
		CScore score = new CScore();
		CHiScore hiscore = new CHiScore();

		/// <summary>
		/// A ball at height 20 with v 1 is moving down, so a single MoveBallkun call lands it on
		/// row 21, which the landing tests rely on.
		/// </summary>
		CBallkun FallingBallkun()
		{
			CBallkun ballkun = new CBallkun();
			ballkun.Setball_y(20);
			ballkun.Setball_v(1);
			return ballkun;
		}

		[Fact]
		public void BallkunRisesToTheTopAndFallsBack()
		{
			CBallkun ballkun = new CBallkun();
			for (int i = 0; i < 19; i++) {
				ballkun.MoveBallkun(flower, score, hiscore);
				Assert.Equal(1, ballkun.Getball_status());
			}
			Assert.Equal(2, ballkun.Getball_y());
			ballkun.MoveBallkun(flower, score, hiscore);
			Assert.Equal(3, ballkun.Getball_y());
			Assert.Equal(1, ballkun.Getball_v());
		}

		[Fact]
		public void LandingOnAFlowerScoresAndMarksIt()
		{
			CBallkun ballkun = FallingBallkun();
			ballkun.MoveBallkun(flower, score, hiscore);
			Assert.Equal(21, ballkun.Getball_y());
			Assert.Equal(2, ballkun.Getball_status());
			Assert.Equal(2, flower.GetflowerStatus(6));
			Assert.Equal(1, score.Getscore());
			Assert.Equal(1, hiscore.Gethiscore());
		}

		[Fact]
		public void LandingOnAGapMissesWithoutScore()
		{
			CBallkun ballkun = FallingBallkun();
			flower.SetflowerStatus(6, 0);
			ballkun.MoveBallkun(flower, score, hiscore);
			Assert.Equal(3, ballkun.Getball_status());
			Assert.Equal(0, score.Getscore());
		}

		[Fact]
		public void ScoreRaisesHiScoreOnlyWhenPassingIt()
		{
			// Score starts at 0, so two points only equal the hi-score of 2 and leave it
			// unchanged; the third point passes it and lifts it to 3.
			hiscore.Sethiscore(2);
			score.addScore(hiscore);
			score.addScore(hiscore);
			Assert.Equal(2, hiscore.Gethiscore());
			score.addScore(hiscore);
			Assert.Equal(3, hiscore.Gethiscore());
		}

		[Fact]
		public void TimerBarFillsUntilItRunsOut()
		{
			CGTimer gtimer = new CGTimer();
			for (int i = 0; i < 140; i++) {
				gtimer.AddnowGTimer();
			}
			Assert.True(gtimer.GetnowGTimer() < 145);
			Assert.Equal(0, gtimer.GetgtimerStatus(29));
			gtimer.AddnowGTimer();
			Assert.Equal(145, gtimer.GetnowGTimer());
			Assert.Equal(1, gtimer.GetgtimerStatus(0));
			for (int i = 1; i < 30; i++) {
				Assert.Equal(3, gtimer.GetgtimerStatus(i));
			}
			Assert.Equal(2, gtimer.GetgtimerStatus(30));
		}

		[Fact]
		public void ScrollMovesFlowersLeftAndAddsOneAtTheEnd()
		{
			// Statuses 0, 1, 2 repeat so that a one-place shift is visible. The slot added at the
			// end may be 0 or 1, so only its range is checked.
			for (int i = 0; i < 31; i++) {
				flower.SetflowerStatus(i, i % 3);
			}
			flower.scrollFlower();
			for (int i = 0; i < 30; i++) {
				Assert.Equal((i + 1) % 3, flower.GetflowerStatus(i));
			}
			Assert.InRange(flower.GetflowerStatus(30), 0, 1);
		}
	}
}
