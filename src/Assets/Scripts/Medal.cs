/*
 * Marker component for the medals that GameBoard spawns, shrinks and despawns.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public class Medal : MonoBehaviour
    {
    }
}
