/*
 * Counters and limits kept together: Drop_Counter and Special_Counter start at random values,
 * MinMax_Counter at 1200 and Release_Counter at zero, while Zombie_Min, Zombie_Max, Boss_Number,
 * Release_Max and Factor have fixed starting values.
 */
using Microsoft.Xna.Framework;

namespace Outbreak_On_Uranus {
    class stream {
        public int Release_Counter,
            Zombie_Min = 0,
            Zombie_Max = 9,
            MinMax_Counter,
            Drop_Counter,
            Special_Counter,
            Boss_Counter,
            Boss_Number = 47;
        public float Release_Max = 160,
            Factor = 0.000617284f;
        public stream() {
            Release_Counter = 0;
            Drop_Counter = MyMath.GetRandomInteger(500, 900);
            Special_Counter = MyMath.GetRandomInteger(900, 1600);
            MinMax_Counter = 1200;
        }
    }
}
