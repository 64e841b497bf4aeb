using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace merry.Tests
{
	// Runs the real game: needs a display (xvfb-run) and, without a sound card, ALSOFT_DRIVERS=null.
	public class GameTests
	{
		/// <summary>
		/// Copies each rendered frame out of the back buffer so tests can check pixels.
		/// </summary>
		class TestGame : merry
		{
			public Color[] frame;

			protected override void Draw(GameTime gameTime)
			{
				base.Draw(gameTime);
				// The array must match the 800x600 back buffer: merry sets the height, and 800 is
				// the default width.
				frame = new Color[800 * 600];
				GraphicsDevice.GetBackBufferData(frame);
			}

			public T Get<T>(string name)
			{
				// The fields are private to merry, so the lookup goes through typeof(merry); the
				// subclass type would not find them.
				return (T)typeof(merry).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
			}
		}

		// The keys that MonoGame's SDL platform holds down; the game reads them through Keyboard.GetState().
		static List<Keys> keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

		/// <summary>
		/// The key is held for exactly one frame, so Update sees a single press.
		/// </summary>
		static void Press(TestGame game, Keys key)
		{
			keys.Add(key);
			game.RunOneFrame();
			keys.Remove(key);
		}

		// Runs frames until done (ten seconds at most); returns the seconds that took.
		static double RunUntil(TestGame game, Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.Elapsed.TotalSeconds < 10) {
				game.RunOneFrame();
			}
			Assert.True(done());
			return watch.Elapsed.TotalSeconds;
		}

		[Fact]
		public void GameLoadsItsContentAndDrawsTheBoard()
		{
			using (TestGame game = new TestGame())
			{
				game.RunOneFrame();
				Assert.Equal(600, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
				// Index is y*800 + x, so these sample cells (6,22), (1,23) on the flower row, and
				// (1,24) on the ground row.
				Assert.Equal(new Color(255, 255, 0), game.frame[540 * 800 + 156]);
				Assert.Equal(new Color(255, 96, 192), game.frame[564 * 800 + 36]);
				Assert.Equal(new Color(139, 90, 43), game.frame[588 * 800 + 36]);
			}
		}

		[Fact]
		public void RoundStartsScoresEndsAndReturnsToTitle()
		{
			using (TestGame game = new TestGame())
			{
				bool exited = false;
				game.Exiting += (sender, args) => exited = true;
				Func<CBallkun> ballkun = () => game.Get<CBallkun>("ballkun");
				game.RunOneFrame();

				// Space at the title: the ball waits for the "start" sound (one second).
				Press(game, Keys.Space);
				Assert.Equal(2, game.Get<int>("gamestatus"));
				// Taking more than 0.9 s shows the ball stayed put while the start sound played.
				Assert.True(RunUntil(game, () => ballkun().Getball_y() == 20) > 0.9);

				// Space drops the ball onto a flower: a point, the hi-score and "pi".
				Press(game, Keys.Space);
				RunUntil(game, () => ballkun().Getball_y() == 21);
				Assert.Equal(2, ballkun().Getball_status());
				Assert.Equal(1, game.Get<CScore>("score").Getscore());
				Assert.Equal(1, game.Get<CHiScore>("hiscore").Gethiscore());
				Assert.True(game.Get<Cue>("se_pi").IsPlaying);

				// A drop onto a gap ends the round; S works once "end" has stopped.
				RunUntil(game, () => ballkun().Getball_y() == 20);
				// Index 6 is where the falling ball lands, as in RuleTests; status 0 turns it into
				// a gap.
				game.Get<CFlower>("flower").SetflowerStatus(6, 0);
				Press(game, Keys.Space);
				RunUntil(game, () => ballkun().Getball_y() == 21);
				Assert.Equal(3, game.Get<int>("gamestatus"));
				Assert.True(game.Get<Cue>("se_end").IsPlaying);
				// S is held rather than pressed because it is ignored until the end sound stops,
				// and more than 0.9 s shows that wait.
				keys.Add(Keys.S);
				Assert.True(RunUntil(game, () => game.Get<int>("gamestatus") == 1) > 0.9);
				keys.Remove(Keys.S);
				Assert.Equal(0, game.Get<CScore>("score").Getscore());
				Assert.Equal(1, game.Get<CHiScore>("hiscore").Gethiscore());

				// The timer bar running out ends the next round with the ball in the air.
				Press(game, Keys.Space);
				CGTimer gtimer = game.Get<CGTimer>("gtimer");
				// 140 steps leave the timer one short of 145, so the game's first step ends the
				// round right after the ball's first move.
				for (int i = 0; i < 140; i++) {
					gtimer.AddnowGTimer();
				}
				RunUntil(game, () => game.Get<int>("gamestatus") == 3);
				Assert.Equal(20, ballkun().Getball_y());

				Press(game, Keys.Escape);
				Assert.True(exited);
			}
		}
	}
}
