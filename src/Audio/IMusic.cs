/*
 * An empty class in the BUTTON.Audio namespace, with no members.
 */
using Microsoft.Xna.Framework;

namespace BUTTON.Audio
{
    class IMusic
    {
    }
}
