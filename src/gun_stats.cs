/*
 * Per-gun tables kept as parallel arrays of seven entries each, so one gun number indexes the
 * reload value, damage, ammo, speed, Hit_Back, R_Dis, flare scale, blood amount, two offsets and
 * sound name.
 */
using Microsoft.Xna.Framework;

namespace Outbreak_On_Uranus {
    class gun_stats {
        public int[] Reload = new int[] { 10, 30, 5, 45, 60, 1, 30 };
        public float[] Damage = new float[] { 1.5f, 12, 1.5f, 15, 5, 0.02f, 3 };
        public int[] Ammo = new int[] { 0, 15, 120, 10, 8, 400, 15 };
        public int[] Speed = new int[] { 20, 20, 20, 40, 20, 20, 20 };
        public int[] Hit_Back = new int[] { 2, 10, 2, 20, 15, 0, 10 };
        public int[] R_Dis = new int[] { 5, 10, 10, 15, 50, 10, 10 };
        public float[] Flare_Scale = new float[] { 0.5f, 0.75f, 0.6f, 0.5f, 1, 0, 0 };
        public int[] Blood = new int[] { 5, 10, 5, 20, 8, 0, 15 };
        public Vector2[] Offset = new Vector2[] { new Vector2(85, 90), new Vector2(85, 90), new Vector2(15, 75), new Vector2(60, 90), new Vector2(15, 90), new Vector2(-10, 70), new Vector2(75, 130) };
        public Vector2[] Offset2 = new Vector2[] {
            new Vector2(-35,-4),
            new Vector2(-87,-11),
            new Vector2(-70,-1),
            new Vector2(-129,-3),
            new Vector2(-134,-6),
            new Vector2(-135,10),
            new Vector2(0,13)
        };
        /// <summary>
        /// The sound names run handgun, shotgun, machinegun, sniper, bazooka, flamer, saw, so index
        /// 0 is the handgun and index 6 the saw; adding a gun means extending every array here by
        /// one entry in the same position.
        /// </summary>
        public string[] Sound = new string[] { "handgun", "shotgun", "machinegun", "sniper", "bazooka", "flamer", "saw" };
    }
}
