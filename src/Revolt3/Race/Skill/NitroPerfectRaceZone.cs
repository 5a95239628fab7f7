/*
 * Unity component that only stores two serialized, Inspector-editable group index fields.
 */
using UnityEngine;

namespace Revolt3.Race.Skill
{
    public class NitroPerfectRaceZone : MonoBehaviour
    {
        public int EndGroupIndex;
        public int StartGroupIndex;
    }
} // end namespace
