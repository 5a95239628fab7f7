/*
 * Fills the campaign bottom menu from a campaign mode table. It passes the table to the bonus
 * mission panel, turns the table's default race selection into a play type for the race type
 * buttons, and hides the tutorial arrow. Each of these three parts is skipped when its field is
 * unassigned.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.Mode.Campaign
{
    public class uBottomMenu : MonoBehaviour
    {
        [SerializeField]
        private uRaceType raceType_;

        [SerializeField]
        private uBonusMissionInfo bonusMissionInfo_;

        [SerializeField]
        private GameObject objTutorialArrow_;

        public void Set(RV3_CampaignModeTable _modeTable, bool _tutorial = false)
        {
            if ( bonusMissionInfo_ != null )
            {
                bonusMissionInfo_.Set(_modeTable);
            }

            if (raceType_ != null)
            {
                raceType_.SetType(GetType(_modeTable.DefaultRaceSelect));
            }

            if ( objTutorialArrow_ != null)
            {
                objTutorialArrow_.SetActive(false);
            }
        }

        /// <summary>
        /// Maps None to None, ItemRace to Item and every other race type to Speed.
        /// </summary>
        ePlayType GetType(eRaceType _type)
        {
            if (_type == eRaceType.None)
            {
                return ePlayType.None;
            }
            else if (_type == eRaceType.ItemRace)
            {
                return ePlayType.Item;
            }
            else
            {
                return ePlayType.Speed;
            }
        }
    }
}
