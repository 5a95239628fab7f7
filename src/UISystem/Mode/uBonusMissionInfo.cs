/*
 * Writes a campaign stage's two bonus missions into their labels. GetMissionType maps each
 * sub-type to a format string, and the stage's matching sub-value fills that string. Unknown types
 * blank the label.
 */
using MyData.Data;
using Revolt3;
using STR = Revolt3.Constants.STR;
using UnityEngine;

namespace UISystem.Mode
{
    public class uBonusMissionInfo : MonoBehaviour
    {
        #region Serialized Variables
		[SerializeField] UILabel		labMission1_;
		[SerializeField] UILabel		labMission2_;
        #endregion

        #region Local Variables
        #endregion

        #region Local Functions
        public void Set(RV3_CampaignModeTable _modeTable)
		{
			string strMission = GetMissionType (_modeTable.StageClearSubType1);
			// The stage's sub-value is passed as the single format argument of the mission string.
			if (strMission != null) 
				labMission1_.text = string.Format (strMission, _modeTable.StageClearSubValue1);
			else 
				labMission1_.text = string.Empty;
			
			strMission = GetMissionType (_modeTable.StageClearSubType2);
			if (strMission != null) 
				labMission2_.text = string.Format (strMission, _modeTable.StageClearSubValue2);
			else
				labMission2_.text = string.Empty;
		}
		
		/// <summary>
		/// Returns the format string for PerfectRace, NearMiss, NitroMaxUse or Jump. It returns
		/// null for any other type, which Set treats as no mission.
		/// </summary>
		private string GetMissionType(eStageClearSubType _type)
		{
			if (_type == eStageClearSubType.PerfectRace)
				return STR.BonusMission_PerfectRace;
			else if (_type == eStageClearSubType.NearMiss)
				return STR.BonusMission_NearMiss;
			else if (_type == eStageClearSubType.NitroMaxUse)
				return STR.BonusMission_Nitro;
			else if (_type == eStageClearSubType.Jump)
				return STR.BonusMission_Jump;

			return null;
		}
        #endregion

    } // End of Class : uBonusMissionInfo
} // End of Namespace : UISystem.Mode
