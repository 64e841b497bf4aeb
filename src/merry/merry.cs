/*
 * Runs the game loop for a one-key ball game laid out on a grid of 24-pixel tiles. Update drives a
 * three-state machine in gamestatus. Status 1 waits for Space; status 2 advances the ball, gauge
 * and flowers once per 0.2 seconds after the start sound ends; status 3 freezes play until S
 * rebuilds everything but the high score. Each sound is replayed by fetching a fresh cue by name.
 * Draw reads the ball, timer, flower and score objects every frame and turns their grid indices
 * into pixels with (index + 1) * 24.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace merry
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class merry : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont fontArial;

        /// <summary>
        /// Sampled once per Update, and every key check below reads this snapshot. Holding a key
        /// runs its branch on every frame it stays down.
        /// </summary>
        KeyboardState keyboardState;

        /// <summary>
        /// XACT audio objects; engine.Update must run every frame for cue playback to be processed.
        /// </summary>
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank wavebank;
        /// <summary>
        /// An XACT cue plays only once, so each of these is replaced by a new cue from soundBank
        /// before it is played again.
        /// </summary>
        Cue se_start;
        Cue se_end;
        Cue se_pi;
        AudioCategory audioCategory;
        /// <summary>
        /// Applied to the Default category once, in LoadContent.
        /// </summary>
        float volume = 1.0f;

        /// <summary>
        /// score0 to score9 are the digit tiles for both score readouts. Draw places the status,
        /// time, flower, ground and ball tiles at fixed positions or picks them from model state.
        /// </summary>
        Texture2D score0;
        Texture2D score1;
        Texture2D score2;
        Texture2D score3;
        Texture2D score4;
        Texture2D score5;
        Texture2D score6;
        Texture2D score7;
        Texture2D score8;
        Texture2D score9;
        Texture2D status1;
        Texture2D status2;
        Texture2D status3;
        Texture2D status4;
        Texture2D status5;
        Texture2D status6;
        Texture2D status7;
        Texture2D status8;
        Texture2D status9;
        Texture2D status10;
        Texture2D flower1;
        Texture2D flower2;
        Texture2D flower3;
        Texture2D ground;
        Texture2D time1;
        Texture2D time2;
        Texture2D time3;
        Texture2D time4;
        Texture2D ball1;
        Texture2D ball2;
        Texture2D ball3;

        /// <summary>
        /// Pixel position of the ball, recomputed after every change to the ball's grid cell so
        /// that Draw stays in step with ballkun.
        /// </summary>
        Vector2 ballPos = new Vector2(0, 0);

        /// <summary>
        /// Game model objects. All but hiscore are rebuilt when a finished round is restarted, so
        /// the high score carries over between rounds.
        /// </summary>
        CBallkun ballkun = new CBallkun();
        CGTimer gtimer = new CGTimer();
        CFlower flower = new CFlower();
        CScore score = new CScore();
        CHiScore hiscore = new CHiScore();

        /// <summary>
        /// Tile size in pixels. Every grid index is drawn at (index + 1) times this, which leaves
        /// an empty tile at the left and top edges.
        /// </summary>
        int CHRBMPSIZEX = 24;
        int CHRBMPSIZEY = 24;

        /// <summary>
        /// 1 = waiting for Space, 2 = playing, 3 = game over.
        /// </summary>
        int gamestatus = 1;
        /// <summary>
        /// Total game seconds at the last tick, compared against gameTime to space ticks more than
        /// 0.2 seconds apart.
        /// </summary>
        double uptime = 0;

        public merry()
        {
            graphics = new GraphicsDeviceManager(this);
            // 600 pixels is exactly 25 tile rows of 24, so the ground row at index 24 (y = 576)
            // fills the bottom tile.
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // For the starting cell (5, 21) this gives the pixel position (144, 528).
            ballPos.X = (ballkun.Getball_x() + 1) * CHRBMPSIZEX;
            ballPos.Y = (ballkun.Getball_y() + 1) * CHRBMPSIZEY;

            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            fontArial = Content.Load<SpriteFont>("Arial");

            // The global settings, sound bank and wave bank are opened from files under Content by
            // path, not through Content.Load.
            engine = new AudioEngine("Content\\merrysound.xgs");
            soundBank = new SoundBank(engine, "Content\\Sound Bank.xsb");
            wavebank = new WaveBank(engine, "Content\\Wave Bank.xwb");
            audioCategory = engine.GetCategory("Default");
            audioCategory.SetVolume(volume);
            
            // Cues are fetched by name; Update reuses these names when it fetches replacements.
            se_start = soundBank.GetCue("start");
            se_end = soundBank.GetCue("end");
            se_pi = soundBank.GetCue("pi");

            // Update only plays a cue or advances play when the cue reports IsStopped, so each cue
            // is stopped here before anything is played.
            se_start.Stop(AudioStopOptions.AsAuthored);
            se_end.Stop(AudioStopOptions.AsAuthored);
            se_pi.Stop(AudioStopOptions.AsAuthored);

            // Texture asset names match the field names, except the digits, which load assets
            // named by the digit alone.
            score1 = Content.Load<Texture2D>("1");
            score2 = Content.Load<Texture2D>("2");
            score3 = Content.Load<Texture2D>("3");
            score4 = Content.Load<Texture2D>("4");
            score5 = Content.Load<Texture2D>("5");
            score6 = Content.Load<Texture2D>("6");
            score7 = Content.Load<Texture2D>("7");
            score8 = Content.Load<Texture2D>("8");
            score9 = Content.Load<Texture2D>("9");
            score0 = Content.Load<Texture2D>("0");
            status1 = Content.Load<Texture2D>("status1");
            status2 = Content.Load<Texture2D>("status2");
            status3 = Content.Load<Texture2D>("status3");
            status4 = Content.Load<Texture2D>("status4");
            status5 = Content.Load<Texture2D>("status5");
            status6 = Content.Load<Texture2D>("status6");
            status7 = Content.Load<Texture2D>("status7");
            status8 = Content.Load<Texture2D>("status8");
            status9 = Content.Load<Texture2D>("status9");
            status10 = Content.Load<Texture2D>("status10");
            flower1 = Content.Load<Texture2D>("flower1");
            flower2 = Content.Load<Texture2D>("flower2");
            flower3 = Content.Load<Texture2D>("flower3");
            ground = Content.Load<Texture2D>("ground");
            time1 = Content.Load<Texture2D>("time1");
            time2 = Content.Load<Texture2D>("time2");
            time3 = Content.Load<Texture2D>("time3");
            time4 = Content.Load<Texture2D>("time4");
            ball1 = Content.Load<Texture2D>("ball1");
            ball2 = Content.Load<Texture2D>("ball2");
            ball3 = Content.Load<Texture2D>("ball3");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

            // Must be called every frame so that XACT processes cue playback.
            engine.Update();
            keyboardState = Keyboard.GetState();

            // Escape, like the gamepad Back button, exits from any game status.
            if (keyboardState.IsKeyDown(Keys.Escape))
            {
                this.Exit();
            }
            // Space means different things by state. It starts a round from status 1, and during
            // play it sets the ball's step to +1 so the ball heads down toward the flowers.
            // Holding it keeps resetting the step every frame.
            if (keyboardState.IsKeyDown(Keys.Space))
            {
                if (gamestatus == 1)
                {
                    gamestatus = 2;
                    // The start sound only plays if the previous start cue has finished. The tick
                    // branch below then waits on this same cue before play begins.
                    if (se_start.IsStopped)
                    {
                        // A finished cue cannot be replayed, so a new instance is fetched under
                        // the same name.
                        se_start = soundBank.GetCue(se_start.Name);
                        se_start.Play();
                    }
                }
                else if (gamestatus == 2)
                {
                    // On row 21, MoveBallkun overrides this with -1 on its next call, so a press
                    // there has no effect. From row 2 the ball already falls.
                    ballkun.Setball_v(1);
                }
            }
            // Restart needs status 3 and a finished end sound, so S is ignored while the game-over
            // cue is still playing.
            if (keyboardState.IsKeyDown(Keys.S) && gamestatus == 3 && se_end.IsStopped)
            {
                // New ball, timer, flower and score objects return the round to its starting
                // layout; hiscore is kept.
                ballkun = new CBallkun();
                gtimer = new CGTimer();
                flower = new CFlower();
                score = new CScore();
                // Back to waiting for Space. With uptime zeroed, the first tick after the next
                // start fires at once, because total game time is already past 0.2 seconds.
                gamestatus = 1;
                uptime = 0;
                // Recomputed so that Draw shows the reset ball at its start cell before any tick
                // runs.
                ballPos.X = (ballkun.Getball_x() + 1) * CHRBMPSIZEX;
                ballPos.Y = (ballkun.Getball_y() + 1) * CHRBMPSIZEY;
            }
            // Ticks only run while playing and after the start sound has ended, so the round
            // actually begins when that cue finishes.
            if (gamestatus == 2 && se_start.IsStopped)
            {
                double nowuptime = gameTime.TotalGameTime.TotalSeconds;
                // More than 0.2 seconds must pass between ticks, which gives at most five ticks a
                // second.
                if (nowuptime - uptime > 0.2)
                {
                    // The ball moves before scrollFlower, so a landing is judged against flower
                    // slot 6 as it stood before this tick's scroll. The pixel position, gauge and
                    // flower row follow in that order.
                    ballkun.MoveBallkun(flower, score, hiscore);
                    ballPos.X = (ballkun.Getball_x() + 1) * CHRBMPSIZEX;
                    ballPos.Y = (ballkun.Getball_y() + 1) * CHRBMPSIZEY;
                    // Each tick adds one to the gauge count, and the round ends once the count
                    // reaches 145.
                    gtimer.AddnowGTimer();
                    flower.scrollFlower();
                    // The next tick waits a further 0.2 seconds from this tick's time, not from
                    // when the frame began.
                    uptime = nowuptime;
                    // Status 2 follows a scoring landing, so the pi sound marks a score. If the
                    // previous pi cue is still playing, this one is skipped.
                    if (ballkun.Getball_status() == 2 && se_pi.IsStopped)
                    {
                        se_pi = soundBank.GetCue(se_pi.Name);
                        se_pi.Play();
                    }
                    // The round ends on a missed landing (status 3) or when the gauge count
                    // reaches 145. Starting from 4, that is 141 ticks, at least 28.2 seconds of
                    // play.
                    if (ballkun.Getball_status() == 3 || gtimer.GetnowGTimer() >= 145)
                    {
                        gamestatus = 3;
                        // Forcing status 3 on a timeout as well makes Draw show the ball3 tile in
                        // both end cases.
                        ballkun.Setball_status(3);
                        if (se_end.IsStopped)
                        {
                            se_end = soundBank.GetCue(se_end.Name);
                            se_end.Play();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {

            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();

            // Header row 1 is a fixed arrangement of tiles. Columns 10–11 and 29–30 are left empty
            // for the score and high-score digits drawn below.
            spriteBatch.Draw(status1, new Vector2(1 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status2, new Vector2(2 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(score5, new Vector2(3 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status3, new Vector2(4 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(score0, new Vector2(5 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status4, new Vector2(6 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status5, new Vector2(7 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status6, new Vector2(12 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(time4, new Vector2(14 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status7, new Vector2(15 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status5, new Vector2(16 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status4, new Vector2(17 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status4, new Vector2(18 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status8, new Vector2(19 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(time2, new Vector2(20 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status1, new Vector2(22 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status2, new Vector2(23 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status7, new Vector2(24 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status9, new Vector2(25 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status10, new Vector2(26 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
            spriteBatch.Draw(status6, new Vector2(31 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);

            // The tens digit is drawn only from 10 up, so a single-digit score shows one tile at
            // column 11 and leaves column 10 blank. For example, 37 draws 3 at column 10 and 7 at
            // column 11.
            if (score.Getscore() >= 10)
            {
                // A value of 100 or more gives a quotient above 9, which matches no case, so no
                // tens tile is drawn.
                int keta = score.Getscore() / 10;
                switch (keta)
                {
                    case 0:
                        spriteBatch.Draw(score0, new Vector2(10 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 1:
                        spriteBatch.Draw(score1, new Vector2(10 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 2:
                        spriteBatch.Draw(score2, new Vector2(10 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 3:
                        spriteBatch.Draw(score3, new Vector2(10 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 4:
                        spriteBatch.Draw(score4, new Vector2(10 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 5:
                        spriteBatch.Draw(score5, new Vector2(10 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 6:
                        spriteBatch.Draw(score6, new Vector2(10 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 7:
                        spriteBatch.Draw(score7, new Vector2(10 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 8:
                        spriteBatch.Draw(score8, new Vector2(10 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 9:
                        spriteBatch.Draw(score9, new Vector2(10 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                }
            }
            // The ones digit is always drawn at column 11, so a score of 0 still shows a single 0.
            int ichi = score.Getscore() % 10;
            switch (ichi)
            {
                case 0:
                    spriteBatch.Draw(score0, new Vector2(11 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 1:
                    spriteBatch.Draw(score1, new Vector2(11 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(score2, new Vector2(11 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(score3, new Vector2(11 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 4:
                    spriteBatch.Draw(score4, new Vector2(11 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                      break;
                case 5:
                    spriteBatch.Draw(score5, new Vector2(11 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 6:
                    spriteBatch.Draw(score6, new Vector2(11 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 7:
                    spriteBatch.Draw(score7, new Vector2(11 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 8:
                    spriteBatch.Draw(score8, new Vector2(11 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                      break;
                case 9:
                    spriteBatch.Draw(score9, new Vector2(11 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
            }
            // The high score uses the same two-digit layout at columns 29 and 30, with the same
            // digit tiles.
            if (hiscore.Gethiscore() >= 10)
            {
                int keta = hiscore.Gethiscore() / 10;
                switch (keta)
                {
                    case 0:
                        spriteBatch.Draw(score0, new Vector2(29 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 1:
                        spriteBatch.Draw(score1, new Vector2(29 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 2:
                        spriteBatch.Draw(score2, new Vector2(29 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 3:
                        spriteBatch.Draw(score3, new Vector2(29 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 4:
                        spriteBatch.Draw(score4, new Vector2(29 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 5:
                        spriteBatch.Draw(score5, new Vector2(29 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 6:
                        spriteBatch.Draw(score6, new Vector2(29 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 7:
                        spriteBatch.Draw(score7, new Vector2(29 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 8:
                        spriteBatch.Draw(score8, new Vector2(29 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                    case 9:
                        spriteBatch.Draw(score9, new Vector2(29 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                        break;
                }
            }

            int hi_ichi = hiscore.Gethiscore() % 10;
            switch (hi_ichi)
            {
                case 0:
                    spriteBatch.Draw(score0, new Vector2(30 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 1:
                    spriteBatch.Draw(score1, new Vector2(30 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(score2, new Vector2(30 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(score3, new Vector2(30 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 4:
                    spriteBatch.Draw(score4, new Vector2(30 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 5:
                    spriteBatch.Draw(score5, new Vector2(30 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 6:
                    spriteBatch.Draw(score6, new Vector2(30 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 7:
                    spriteBatch.Draw(score7, new Vector2(30 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 8:
                    spriteBatch.Draw(score8, new Vector2(30 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
                case 9:
                    spriteBatch.Draw(score9, new Vector2(30 * CHRBMPSIZEX, 1 * CHRBMPSIZEY), Color.White);
                    break;
            }

            // Gauge row 2 draws all 31 timer slots at columns 1–31. Value 0 is a slot not yet
            // reached, 1 and 2 are the fixed first and last slots set by CGTimer, and 3 is a slot
            // reached by the tick count.
            for (int ii = 0; ii < 31; ii++)
            {
                int status = gtimer.GetgtimerStatus(ii);
                switch (status)
                {
                    case 0:
                        spriteBatch.Draw(time3, new Vector2((ii + 1) * CHRBMPSIZEX, 2 * CHRBMPSIZEY), Color.White);
                        break;
                    case 1:
                        spriteBatch.Draw(time2, new Vector2((ii + 1) * CHRBMPSIZEX, 2 * CHRBMPSIZEY), Color.White);
                        break;
                    case 2:
                        spriteBatch.Draw(time4, new Vector2((ii + 1) * CHRBMPSIZEX, 2 * CHRBMPSIZEY), Color.White);
                        break;
                    case 3:
                        spriteBatch.Draw(time1, new Vector2((ii + 1) * CHRBMPSIZEX, 2 * CHRBMPSIZEY), Color.White);
                        break;
                }
            }

            // Flower row 23 draws slots 0–30, one per column, by status; other values draw
            // nothing. Status 1 is what a landing scores on, and 2 is what that slot becomes
            // afterwards. Ground is drawn beneath every column on row 24.
            for (int ii = 0; ii < 31; ii++)
            {
                int status = flower.GetflowerStatus(ii);
                switch (status)
                {
                    case 0:
                        spriteBatch.Draw(flower2, new Vector2((ii + 1) * CHRBMPSIZEX, 23 * CHRBMPSIZEY), Color.White);
                        break;
                    case 1:
                        spriteBatch.Draw(flower1, new Vector2((ii + 1) * CHRBMPSIZEX, 23 * CHRBMPSIZEY), Color.White);
                        break;
                    case 2:
                        spriteBatch.Draw(flower3, new Vector2((ii + 1) * CHRBMPSIZEX, 23 * CHRBMPSIZEY), Color.White);
                        break;
                }
                spriteBatch.Draw(ground, new Vector2((ii + 1) * CHRBMPSIZEX, 24 * CHRBMPSIZEY), Color.White);
            }
            // The ball tile follows its status: 1 in flight, 2 at start or after a score, 3 after
            // a miss or timeout.
            switch (ballkun.Getball_status())
            {
                case 1:
                    spriteBatch.Draw(ball1, ballPos, Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(ball2, ballPos, Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(ball3, ballPos, Color.White);
                    break;
            }

            // The game-over text is placed at fixed pixel positions, not on the tile grid.
            if (gamestatus == 3)
            {
                spriteBatch.DrawString(fontArial, "GAME OVER", new Vector2(330, 100), Color.White);
                spriteBatch.DrawString(fontArial, "**** PUSH ONLY [S] KEY ****", new Vector2(260, 140), Color.White);

            }
            // End sends the batched sprites to the screen; every draw above must come before it.
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
