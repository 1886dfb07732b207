// Stand-in for the GameSparks SDK's Unity platform component (GameSparks.Platforms): when added it
// opens the connection to the backend stand-in (GS raises GameSparksAvailable), and closes it on destroy.
using GameSparks.Core;
using UnityEngine;

namespace GameSparks.Platforms
{
    public class DefaultPlatform : MonoBehaviour
    {
        void Awake() => GS.Connect(this);
        void OnDestroy() { if (GS.Owner == this) GS.Disconnect(); }
    }
}
