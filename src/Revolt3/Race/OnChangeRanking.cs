using System.Collections.Generic;

namespace Revolt3.Race
{
    /// <summary>
    /// Called by a rule with its race infos sorted by ranking after each ranking pass.
    /// </summary>
    public delegate void OnChangeRanking( List<RaceInfo> _raceInfoList );
}
