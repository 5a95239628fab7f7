using Nettention.Proud;

namespace MultiC2C
{
    public partial class Common
    {
        // The names the stub (Assets/Scripts/Network/Stub.cs) uses for the ids of Common.
        public const RmiID SendFriendBattleChoiceObserversRmiID = SendFriendBattleChoiceObservers;
        public const RmiID SendFriendBattleReadyRmiID = SendFriendBattleReady;
        public const RmiID SendFriendBattleChoiceCarRmiID = SendFriendBattleChoiceCar;
        public const RmiID SendMyInfoRmiID = SendMyInfo;
        public const RmiID SendLoadingRaceSceneRmiID = SendLoadingRaceScene;
        public const RmiID SendRaceMoveRmiID = SendRaceMove;
        public const RmiID SendRaceFlipRmiID = SendRaceFlip;
        public const RmiID SendRaceDriftRmiID = SendRaceDrift;
        public const RmiID SendRaceAccelRmiID = SendRaceAccel;
        public const RmiID SendRaceBrakeRmiID = SendRaceBrake;
        public const RmiID SendRaceUseStartBoosterRmiID = SendRaceUseStartBooster;
        public const RmiID SendRaceGetNitroRmiID = SendRaceGetNitro;
        public const RmiID SendRaceUseNitroRmiID = SendRaceUseNitro;
        public const RmiID SendRaceUseItemRmiID = SendRaceUseItem;
        public const RmiID SendRaceUseItemButterRmiID = SendRaceUseItemButter;
        public const RmiID SendRaceAlramItemHitRmiID = SendRaceAlramItemHit;
        public const RmiID SendRaceHitItemBombRmiID = SendRaceHitItemBomb;
        public const RmiID SendRaceHitItemIceBulletRmiID = SendRaceHitItemIceBullet;
        public const RmiID SendRaceHitItemIceZoneRmiID = SendRaceHitItemIceZone;
        public const RmiID SendRaceHitItemSlideRmiID = SendRaceHitItemSlide;
        public const RmiID SendRaceHitItemWaterPrisonRmiID = SendRaceHitItemWaterPrison;
        public const RmiID SendRaceHitItemPowerRocketRmiID = SendRaceHitItemPowerRocket;
        public const RmiID SendRaceHitItemShockWaveRmiID = SendRaceHitItemShockWave;
        public const RmiID SendRaceHitItemElectroPulseRmiID = SendRaceHitItemElectroPulse;
        public const RmiID SendRaceCancelRmiID = SendRaceCancel;
        public const RmiID CheckLoadingRmiID = CheckLoading;
    }
}
