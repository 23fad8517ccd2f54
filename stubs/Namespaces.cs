// Stand-in for SDK namespaces that the game only imports with using (Play Games, Unity Analytics and Networking, DOTween, Introloop, Stores).
namespace GooglePlayGames
{
    class Placeholder
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    class Placeholder
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    class Placeholder
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    class Placeholder
    {
    }
}

namespace UnityEngine.Analytics
{
    class Placeholder
    {
    }
}

namespace UnityEngine.Networking
{
    class Placeholder
    {
    }
}

namespace DG.Tweening
{
    class Placeholder
    {
    }
}

namespace E7.Introloop
{
    class Placeholder
    {
    }
}

namespace Stores
{
    class Placeholder
    {
    }
}
