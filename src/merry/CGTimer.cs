/*
 * Counts game ticks from 4 and fills one of 31 gauge slots every five ticks; slot 0 starts as 1
 * and slot 30 as 2.
 */
namespace merry
{
    class CGTimer
    {
        int nowGTimer;
        int[] gtimerStatus = new int[31];

        public CGTimer()
        {
            nowGTimer = 4;
            gtimerStatus.Initialize();
            gtimerStatus[0] = 1;
            gtimerStatus[30] = 2;
        }

        public int GetnowGTimer()
        {
            return nowGTimer;
        }
        public int GetgtimerStatus(int ii)
        {
            return gtimerStatus[ii];
        }

        public void AddnowGTimer()
        {
            nowGTimer++;
            // Ticks 5 through 145 map to slots 1 through 29.
            if (nowGTimer <= 145)
            {
                gtimerStatus[nowGTimer / 5] = 3;
            }
        }
    }
}
