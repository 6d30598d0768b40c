/*
 * Declares three enumerations: the kinds of special pickup, the states the game moves between, and
 * the kinds of spray.
 */
namespace Outbreak_On_Uranus
{
    enum special_type
    {
        Life,
        Double_Damage,
        Invincible,
    }

    enum state
    {
        Load,
        Title,
        Play,
        MIROVIA,
        Splash,
        Null,
        Highscores
    }
    
    enum spray_type
    {
        Persistent,
        Fading,
        Circular,
    }
}
