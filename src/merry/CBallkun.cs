/*
 * Holds a ball's grid cell, vertical step and display status, and advances it one row per
 * MoveBallkun call, bouncing between rows 2 and 21. When the ball lands on row 21 while falling,
 * it checks flower slot 6. A flower there adds a score and changes that slot; otherwise the ball
 * status becomes 3.
 */
namespace merry
{
    class CBallkun
    {
        int ball_x;
        int ball_y;
        int ball_v;
        int ball_status;

        public CBallkun()
        {
            ball_x = 5;
            ball_y = 21;
            ball_v = -1;
            ball_status = 2;

        }

        public int Getball_x()
        {
            return ball_x;
        }

        public int Getball_y()
        {
            return ball_y;
        }
        public int Getball_v()
        {
            return ball_v;
        }
        public int Getball_status()
        {
            return ball_status;
        }
        public void Setball_x(int x)
        {
            ball_x = x;
        }
        public void Setball_y(int y)
        {
            ball_y = y;
        }
        public void Setball_v(int v)
        {
            ball_v = v;
        }
        public void Setball_status(int s)
        {
            ball_status = s;
        }

        /// <summary>
        /// A full bounce from row 21 takes 38 calls: 19 up to row 2, then 19 back down. Status is 1
        /// in flight, 2 after a scoring landing and 3 after a miss.
        /// </summary>
        public void MoveBallkun(CFlower flower, CScore score,CHiScore hiscore)
        {
            if (ball_y == 2)
            {
                ball_v = 1;
            }

            if (ball_y == 21)
            {
                ball_v = -1;
            }

            ball_y = ball_y + ball_v;

            if (ball_y == 21 && ball_v == 1)
            {
                int status = flower.GetflowerStatus(6);
                if (status == 1)
                {
                    ball_status = 2;
                    score.addScore(hiscore);
                    flower.SetflowerStatus(6, 2);
                }
                else
                {
                    ball_status = 3;
                }
            }
            else
            {
                ball_status = 1;
            }
        }
    }
}
