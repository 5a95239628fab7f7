using Nettention.Proud;

namespace MultiC2C
{

    public partial class Common
    {
        // 멀티 친구 대전 상대방 선택 사항 보냄
        public const RmiID SendFriendBattleChoiceObservers = (RmiID)3401;
        // 멀티 친구 대전 서로 준비 보냄
        public const RmiID SendFriendBattleReady = (RmiID)3402;
        // 멀티 친구 대전 고양이 선택 보냄
        public const RmiID SendFriendBattleChoiceCar = (RmiID)3403;
        // 멀티 친구 대전 선택한 고양이 데이터 보냄
        public const RmiID SendMyInfo = (RmiID)3404;
        // 클라이언트 로딩 끝남 보냄
        public const RmiID SendLoadingRaceScene = (RmiID)3405;
        // 멀티대전 게임 자동차 이동
        public const RmiID SendRaceMove = (RmiID)3406;
        // 멀티대전 게임 차량 뒤집혔을때 부활
        public const RmiID SendRaceFlip = (RmiID)3407;
        // 멀티대전 게임 차량 드리프트 On/Off
        public const RmiID SendRaceDrift = (RmiID)3408;
        // 멀티대전 게임 차량 가속
        public const RmiID SendRaceAccel = (RmiID)3409;
        // 멀티대전 게임 차량 감속
        public const RmiID SendRaceBrake = (RmiID)3410;
        // 멀티대전 게임 차량 부스터 사용
        public const RmiID SendRaceUseStartBooster = (RmiID)3411;
        // 멀티대전 게임 차량 부스터 시도시 아이템 획득
        public const RmiID SendRaceGetNitro = (RmiID)3412;
        // 멀티대전 게임 차량 부스터 사용
        public const RmiID SendRaceUseNitro = (RmiID)3413;
        // 멀티대전 게임 차량 아이템 사용
        public const RmiID SendRaceUseItem = (RmiID)3414;
        // 멀티대전 게임 차량 아이템 버터 사용
        public const RmiID SendRaceUseItemButter = (RmiID)3415;
        // 멀티대전 게임 차량 아이템 호출
        public const RmiID SendRaceAlramItemHit = (RmiID)3416;
        // 멀티대전 게임 차량 아이템 벙 사용
        public const RmiID SendRaceHitItemBomb = (RmiID)3417;
        // 멀티대전 게임 차량 아이템 아이스 불릿 사용
        public const RmiID SendRaceHitItemIceBullet = (RmiID)3418;
        // 멀티대전 게임 차량 아이템 아이스 존 사용
        public const RmiID SendRaceHitItemIceZone = (RmiID)3419;
        // 멀티대전 게임 차량 아이템 슬라이드 사용
        public const RmiID SendRaceHitItemSlide = (RmiID)3420;
        // 멀티대전 게임 차량 아이템 물 감옥 사용
        public const RmiID SendRaceHitItemWaterPrison = (RmiID)3421;
        // 멀티대전 게임 차량 아이템 파워 로켓 사용
        public const RmiID SendRaceHitItemPowerRocket = (RmiID)3422;
        // 멀티대전 게임 차량 아이템 쇼크 웨이브 사용
        public const RmiID SendRaceHitItemShockWave = (RmiID)3423;
        // 멀티대전 게임 차량 아이템 일렉트로 펄스
        public const RmiID SendRaceHitItemElectroPulse = (RmiID)3424;
        // 멀티대전 게임 취소 메시지
        public const RmiID SendRaceCancel = (RmiID)3425;
        // 멀티대전 게임 로딩 상태 체크
        public const RmiID CheckLoading = (RmiID)3426;

        public static RmiID[] RmiIDList =
		{
			SendFriendBattleChoiceObservers,
			SendFriendBattleReady,
			SendFriendBattleChoiceCar,
			SendMyInfo,
			SendLoadingRaceScene,
			SendRaceMove,
			SendRaceFlip,
			SendRaceDrift,
			SendRaceAccel,
			SendRaceBrake,
			SendRaceUseStartBooster,
			SendRaceGetNitro,
			SendRaceUseNitro,
			SendRaceUseItem,
			SendRaceUseItemButter,
			SendRaceAlramItemHit,
			SendRaceHitItemBomb,
			SendRaceHitItemIceBullet,
			SendRaceHitItemIceZone,
			SendRaceHitItemSlide,
			SendRaceHitItemWaterPrison,
			SendRaceHitItemPowerRocket,
			SendRaceHitItemShockWave,
			SendRaceHitItemElectroPulse,
			SendRaceCancel,
			CheckLoading
		};
    }
}
