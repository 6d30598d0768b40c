namespace Outbreak_On_Uranus
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        void Zombie_Move()
        {
        }
    }
}
