/*
 * Holds the signed-in player's state on one Unity component: profile and currency in Info, owned
 * cars and garage lists, material inventory, entry resources, friends, missions, mail, shop stock
 * and campaign clear records. Server replies arrive as Boomlagoon JSON objects and the
 * FromJsonObject methods route them into these fields. Load and LoadFromJson rebuild everything
 * from the account's encrypted local file, and Save writes selected sections back through
 * EncryptedPlayerPrefs. Whenever owned cars or inventory change, InitCargoList has to run so the
 * joint-id index and the sorted garage lists match CarTableDataList again. Many property setters
 * call Save straight away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Boomlagoon.JSON;
using Revolt3.Car;
using System;

namespace Revolt3.User
{
#region Public_SubClass
    /// <summary>
    /// Needs an EncryptedPlayerPrefs on the same GameObject. Every method that touches storage
    /// fetches it with GetComponent if it has not been cached yet, so any entry point can be the
    /// first call.
    /// </summary>
    public class Data : MonoBehaviour
    {
        /// <summary>
        /// Storage backend. Its fileName decides which per-account file Save and Load read and
        /// write.
        /// </summary>
        private EncryptedPlayerPrefs myPlayerPrefs;

        /// <summary>
        /// Set by the first Awake and cleared in OnDestroy. Some methods here go through
        /// GameManager.Instance.UserData rather than through this field or the current instance.
        /// </summary>
        public static Data Instance;

        public bool AutoplayVIP;

        /// <summary>
        /// Inspector switch. When set, loading and FirstCarSetting build a car list from every
        /// piece item, and Save does not write the car list.
        /// </summary>
        [SerializeField] bool unlockAllCar_;
        public bool IsUnlockAllCar { get {return unlockAllCar_;} }

        /// <summary>
        /// Cars the player owns. Positions in this list are the values stored in CarJointList, so
        /// entries must not be reordered or removed without rebuilding that map.
        /// </summary>
        public List<Revolt3.Car.CarTableData> CarTableDataList = new List<CarTableData>();
        /// <summary>
        /// Unowned cars whose kit piece count in Inven has reached BodyTable.CarKitValue.
        /// InitCargoList rebuilds it.
        /// </summary>
        public List<Revolt3.Car.CarTableData> fullKitList_ = new List<CarTableData>();
        /// <summary>
        /// Unowned, piece-collectable cars that are still short of their kit count.
        /// </summary>
        private List<Revolt3.Car.CarTableData> haveKitList_ = new List<CarTableData>();
        /// <summary>
        /// Copy of the owned cars used for sorting, so that CarTableDataList itself keeps the index
        /// order that CarJointList depends on.
        /// </summary>
        private List<Revolt3.Car.CarTableData> haveCarList_ = new List<CarTableData>();
        /// <summary>
        /// Cars newly added to the owned list by FromJsonObjectInventoryCarsParts. Each one is
        /// flagged NewCar_.
        /// </summary>
        public List<Revolt3.Car.CarTableData> buyNewCarTableData = new List<CarTableData>();

        private List<int> send_SelectedCar;
        private Dictionary<int, MakeUpParam> send_CarMakeUp;
        public class CarUpgradeData
        {
            public int Index;
            public int Type;
            public int UseGold;
            MaterialsParam[] Materials;
        }
        private Dictionary<int, CarUpgradeData> send_CarUpgrade;

        /// <summary>
        /// Garage display order built by SortCargoList(true): the selected car, then full kits,
        /// owned cars and partial kits. InitCargoList also checks whether this list is empty to
        /// decide which rebuild branch to run.
        /// </summary>
        public List<CarTableData> CargoDataList = new List<CarTableData>();
        /// <summary>
        /// Maps a joint id to its index in CarTableDataList. CheckHaveCar and GetHaveCarTable use
        /// it as the ownership test.
        /// </summary>
        private Dictionary<int, int> CarJointList = new Dictionary<int, int>();
        /// <summary>
        /// Maps a joint id to a car table, for owned cars and for every piece-collectable car.
        /// InitCargoList's rebuild branch and SetAllCar fill it, and GetCarTable reads it.
        /// </summary>
        private Dictionary<int, CarTableData> JointToCarTable = new Dictionary<int, CarTableData>();

        public List<Friend> InviteFriendList = new List<Friend>();
        public List<Friend> FriendList = new List<Friend>();
        public List<Friend> SearchFriendList = new List<Friend>();
        public List<Friend> WaitInvateFriendList = new List<Friend>();
        public List<FBFriend> InviteFBFriendList = new List<FBFriend>();

        public DelegateDefault onChangeSelectedMyCar;
        /// <summary>
        /// Length of the last server friend array, including entries that were skipped because they
        /// had no id.
        /// </summary>
        public int MaxInGameFriendCount;

        public List<MissionInfo> dailyMissionList_;
        public List<MissionInfo> challengeList_;

        public List<int> MoreGamesRewardedList = new List<int>();

        public TotalRace totalRace_ = null;
        public AttendenceInfo AttendenceInfo_ = null;
        public List<EventAttendenceInfo> EventAttendenceInfoList = null;

        public AdsInfo AdsInfo_ = null;

        /// <summary>
        /// One level byte per RaceItemGroup, indexed by group id from 0 to Max-1.
        /// </summary>
        public byte[] RaceItemGroupLevel = new byte[ (int)RaceItemGroup.Max];

        /// <summary>
        /// Backing fields for newDailyCount_ and newChallengeCount_. Write through the properties
        /// so the lobby icon gets refreshed.
        /// </summary>
        private int dailyMissionCount_ = 0;
        private int challengeMissionCount = 0;


        public DelegateDefault OnChangeInventoryMaterials;

        /// <summary>
        /// Counts as they were before the latest FromJsonObjectInven update, kept only for ids that
        /// already existed. Read them through GetOldInvenCount.
        /// </summary>
        private Dictionary<int, int> OldInven = new Dictionary<int, int>();
        /// <summary>
        /// Maps an item id to its material type and current count.
        /// </summary>
        public Dictionary<int, Item> Inven = new Dictionary<int, Item>();
        public ContainerItemInfo[] ContainerItem = null;

        public List<MailItem> mailList_ = new List<MailItem>();

        public Multi.RaceInvitation MultiFriendRaceInfo = new Multi.RaceInvitation();

        private int mailCount_ = 0;

        public ExclusiveItemInfo exclusiveItemInfo_ = null;

        public List<RankItem> RankList = new List<RankItem>();

        public ShopData Shop = new ShopData();

        /// <summary>
        /// Maps a stage id to its clear record. It is also the source of the singlestage array that
        /// Save writes.
        /// </summary>
        private Dictionary<int, CampaignClearInfo> clearInfoDic_ = new Dictionary<int, CampaignClearInfo>();
        /// <summary>
        /// Furthest cleared campaign chapter and stage. UpdateProgressChapterStage only ever raises
        /// this pair, and InitProgressChapterStage resets it to zero.
        /// </summary>
        public int ProgressChapterNum = 0;
        public int ProgressStageNum = 0;

        public int LastPlayChapterNum = 0;
        public int LastPlayStageNum = 0;

        /// <summary>
        /// Lists of finished scenario scenes and guides. These are saved both inside Save and, on
        /// their own, through the scenario record.
        /// </summary>
        private Campaign campagin_ = new Campaign();

        [SerializeField] private Info info = new Info();
        public bool NewCompleteRcBook = false;
        public List<int> RcBook_CompleteList = new List<int>();

        /// <summary>
        /// Drops the static reference so it no longer points at a destroyed component.
        /// </summary>
        void OnDestroy()
        {
            Instance = null;
        }

        /// <summary>
        /// Returns the storage component's JSON instead of serializing the fields of this class.
        /// </summary>
        public override string ToString()
        {
            return myPlayerPrefs.JSON.ToString();
        }

        /// <summary>
        /// Only the first instance claims Instance. Later instances still cache their storage
        /// component but are not reachable through Instance.
        /// </summary>
        void Awake()
        {
            if( Instance == null )
            {
                Instance = this;
            }
            if( myPlayerPrefs == null )
            {
                myPlayerPrefs = GetComponent<EncryptedPlayerPrefs>();
            }
        }

        /// <summary>
        /// Points storage at userid + "_u.dat". Load builds the same file name from the saved login
        /// ids, so a Save after Init writes to the file a later Load will read.
        /// </summary>
        public void Init( string userid )
        {
            if( myPlayerPrefs == null )
            {
                myPlayerPrefs = GetComponent<EncryptedPlayerPrefs>();
            }

            myPlayerPrefs.fileName = userid + "_u.dat";
        }
        /// <summary>
        /// Zeroes the profile fields and empties the car lists and the joint index. Inven,
        /// missions, friends and stage records are left as they are.
        /// </summary>
        public void InitData()
        {
            info.uuid = 0;
            info.gold = 0;
            info.gem = 0;
            info.level = 0;
            info.vip_level = 0;
            info.vip_exp = 0;
            info.selectCar = 0;
            info.ver = 0;
            info.lastlogin = 0;
            info.DescInfo.pic_url = string.Empty;
            CargoDataList.Clear();
            CarJointList.Clear();
            CarTableDataList.Clear();
            haveCarList_.Clear();
            fullKitList_.Clear();
            haveKitList_.Clear();
        }
        /// <summary>
        /// Sets new-account defaults: 1000 gold, 5 gems, level 1. The starter car must be in place
        /// before InitCargoList indexes it, and Save then persists the result. FirstCarSetting has
        /// already saved once through the SelectedMyCarJoint setter.
        /// </summary>
        public void Create( ulong uuid )
        {
            if( myPlayerPrefs == null )
            {
                myPlayerPrefs = GetComponent<EncryptedPlayerPrefs>();
            }
            info.uuid = uuid;
            info.gold = 1000;
            info.gem = 5;
            info.level = 1;
            info.vip_level = 0;
            info.vip_exp = 0;
            info.selectCar = 0;
            info.ver = 0;
            info.lastlogin = 0;
            info.DescInfo.pic_url = string.Empty;

            FirstCarSetting();
            InitCargoList();

            Save();
        }

        /// <summary>
        /// Stages each section under its key and then writes the file once with myPlayerPrefs.Save
        /// at the end.
        /// </summary>
        public void Save()
        {
            if( myPlayerPrefs == null )
            {
                myPlayerPrefs = GetComponent<EncryptedPlayerPrefs>();
            }

            myPlayerPrefs.AddKey( "userdata", info.ToJsonObject() );

            if ( totalRace_ != null )
            myPlayerPrefs.AddKey( "total_race", totalRace_.ToJsonObject() );

            // The car list is written only in normal mode. The full list that SetAllCar builds
            // never goes into the file.
            if ( !IsUnlockAllCar )
            {
                JSONArray arr = new JSONArray();
                for ( int i = 0; i < CarTableDataList.Count; ++i )
                {
                    arr.Add( CarTableDataList[i].ToJsonObject() );
                }
                myPlayerPrefs.AddKey( "inventory_cars_parts", arr );
            }

            // Inventory is saved as id and count pairs only. On load, the material type is looked
            // up again from the item table.
            myPlayerPrefs.AddKey( "inventory_materials", InvenToJsonArray() );
            myPlayerPrefs.AddKey( "campaign", campagin_.ToJsonObject() );

            myPlayerPrefs.AddKey( "raceItem_level_list", RaceItemGroupLevelToJsonArray() );
            myPlayerPrefs.AddKey("pic_url", PicUrl);

            myPlayerPrefs.AddKey( "singlestage", SinglestageToJsonArray() );

            myPlayerPrefs.Save();
        }

        /// <summary>
        /// Parses a raw JSON string and applies it with LoadFromJson. It returns true in every
        /// case.
        /// </summary>
        public bool LoadFromJsonString( string jsonString )
        {
            JSONObject _json = JSONObject.Parse( jsonString );
            LoadFromJson( _json );
            return true;
        }

        #region Json
        /// <summary>
        /// Has an effect only when the object holds a change_money key. See
        /// Info.FromJsonObjectChangeMoney.
        /// </summary>
        public void FromJsonObjectChangeMoney( JSONObject json )
        {
            info.FromJsonObjectChangeMoney( json );
        }

        public void FromJsonObjectUserData( JSONObject json )
        {
            info.FromJsonObjectUserData( json );
        }

        /// <summary>
        /// Some replies carry batteries as a bare array. Wrapping the array under a battery key
        /// lets the same Info parser handle both shapes.
        /// </summary>
        public void FromJsonObjectBattery( string jsonString )
        {
            JSONArray jsonArray = JSONArray.Parse( jsonString );
            JSONObject _json = new JSONObject();
            _json.Add( "battery", jsonArray );
            info.FromJsonObjectBattery( _json );
        }

        public void FromJsonObjectBattery( JSONObject json )
        {
            info.FromJsonObjectBattery( json );
        }

        /// <summary>
        /// Applies a single stage record stored under singlestage. LoadFromJson, by contrast,
        /// expects an array under that key.
        /// </summary>
        public void FromJsonObjectSinglestage( JSONObject json )
        {
            if(json.ContainsKey("singlestage"))
            {
                JSONObject clearInfoJson = json.GetObject("singlestage");
                SetCampaignClearInfo( clearInfoJson );
            }
        }

        /// <summary>
        /// Creates exclusiveItemInfo_ on first use and then overwrites its counts and refresh
        /// times. The times must match the exact pattern year-month-day hour:minute:second. A
        /// string that does not match leaves the field at DateTime.MinValue, which TryParseExact
        /// assigns when it fails.
        /// </summary>
        public void FromJsonObjectFreeGacha( JSONObject json )
        {
            if(json.ContainsKey("free_gacha"))
            {
                JSONObject freeGachaJson = json.GetObject("free_gacha");
                Debug.Log("freegacha : " + freeGachaJson.ToString());
                if( exclusiveItemInfo_ == null )
                {
                    exclusiveItemInfo_ = new ExclusiveItemInfo();
                }
                exclusiveItemInfo_.standardCount_ = (int)freeGachaJson.GetNumber("gachfree_normal_count");
                exclusiveItemInfo_.premiumCount_ = (int)freeGachaJson.GetNumber("gachfree_premium_count");
                string dateFormatString = "yyyy-MM-dd HH:mm:ss";
                DateTime.TryParseExact(freeGachaJson.GetString("gachfree_normal_time"), dateFormatString, null, DateTimeStyles.None, out exclusiveItemInfo_.refreshTime_Standard_);
                DateTime.TryParseExact(freeGachaJson.GetString("gachfree_premium_time"), dateFormatString, null, DateTimeStyles.None, out exclusiveItemInfo_.refreshTine_Premium_);
            }
        }

        /// <summary>
        /// Works the same way as the free gacha handler, for the coin and gem ad rewards. The offer
        /// count and offer time are not touched here.
        /// </summary>
        public void FromJsonObjectFreeAds( JSONObject json )
        {
            if(json.ContainsKey("ad"))
            {
                JSONObject adJson = json.GetObject("ad");
                Debug.Log("ad : " + adJson.ToString());
                if( AdsInfo_ == null )
                {
                    AdsInfo_ = new AdsInfo();
                }
                AdsInfo_.rewardCoinCount = (int)adJson.GetNumber("ad_coin_reward_count");
                AdsInfo_.rewardGemCount = (int)adJson.GetNumber("ad_gem_reward_count");
                string dateFormatString = "yyyy-MM-dd HH:mm:ss";
                DateTime.TryParseExact(adJson.GetString("ad_coin_reward_date"), dateFormatString, null, DateTimeStyles.None, out AdsInfo_.refreshTime_Coin);
                DateTime.TryParseExact(adJson.GetString("ad_gem_reward_date"), dateFormatString, null, DateTimeStyles.None, out AdsInfo_.refreshTime_Gem);
            }
        }

        /// <summary>
        /// Always clears the list first, so a null object or a missing more_list leaves it empty
        /// rather than holding old values.
        /// </summary>
        public void FromJsonObjectMoreGames(JSONObject json)
        {
            MoreGamesRewardedList.Clear();
            if (json != null && json.ContainsKey("more_list"))
            {
                var morelist = json.GetArray("more_list");
                for (int i = 0; i < morelist.Length; i++)
                {
                    MoreGamesRewardedList.Add((int)morelist[i].Obj.GetNumber("more_id"));
                }
            }
        }

        /// <summary>
        /// Creates totalRace_ on first use. TotalRace.FromJsonObject also reports the distance to
        /// the leaderboard.
        /// </summary>
        public void FromJsonObjectTotalRace(JSONObject json)
        {
            if(json.ContainsKey("total_race"))
            {
                var total_race = json.GetObject("total_race");
                if ( totalRace_ == null )
                    totalRace_ = new TotalRace();
                if ( total_race != null )
                    totalRace_.FromJsonObject( total_race );
            }
        }

        /// <summary>
        /// Applies a full snapshot in a fixed order. Profile first, which also sets battery caps
        /// through ApplyVIPLevel, then batteries, counters and attendance, inventory, cars,
        /// campaign, stage records and race item levels, and finally InitCargoList. Inventory has
        /// to load before InitCargoList because kit sorting reads piece counts. Cars have to load
        /// before it so the joint index matches. Returns true in every case.
        /// </summary>
        public bool LoadFromJson(JSONObject json)
        {
            FromJsonObjectUserData( json );
            FromJsonObjectBattery( json );
            FromJsonObjectTotalRace( json );

            // Setting newDailyCount_ also refreshes the lobby mission icon when a lobby exists.
            if(json.ContainsKey("dailyreward"))
            {
                newDailyCount_ = (int)json.GetNumber("dailyreward");
            }
            FromJsonObjectFreeGacha(json);
            FromJsonObjectFreeAds(json);

            // A missing attendance key sets AttendenceInfo_ to null, so null means there is no
            // attendance reward data.
            if(json.ContainsKey("attendance"))
            {
                var attendance = json.GetObject("attendance");
                AttendenceInfo_ = new AttendenceInfo();
                // The key is read as a string first. If that converts to 0, it is read again as a
                // number, which covers both ways the key can be encoded.
                AttendenceInfo_.key = Convert.ToInt32(attendance.GetString("key"));
                if ( AttendenceInfo_.key == 0 )
                    AttendenceInfo_.key = (int)attendance.GetNumber("key");
                // rewordType must be an exact enum member name, or Enum.Parse throws.
                AttendenceInfo_.rewordType = (MyData.Data.eAttendanceRewardType)Enum.Parse(typeof(MyData.Data.eAttendanceRewardType), attendance.GetString("rewordType"));
                AttendenceInfo_.rewardIndex = (int)attendance.GetNumber("rewardIndex");
                AttendenceInfo_.rewardValue = (int)attendance.GetNumber("rewardValue");
            }
            else
            {
                AttendenceInfo_ = null;
            }

            // The list is replaced only when a non-empty array arrives. An empty or missing array
            // leaves the previous list, which may be null.
            if(json.ContainsKey("event_attendance"))
            {
                var eventattendance = json.GetArray("event_attendance");
                if(eventattendance != null && eventattendance.Length > 0)
                {
                    EventAttendenceInfoList = new List<EventAttendenceInfo>();
                    for(int i = 0; i < eventattendance.Length; ++i)
                    {
                        EventAttendenceInfo attendInfo = new EventAttendenceInfo();
                        if(eventattendance[i].Obj.ContainsKey("eventID"))
                        {
                            attendInfo.eventID = (int)eventattendance[i].Obj.GetNumber("eventID");
                        }
                        if(eventattendance[i].Obj.ContainsKey("attendance"))
                        {
                            attendInfo.eventDate = (int)eventattendance[i].Obj.GetNumber("attendance");
                        }
                        EventAttendenceInfoList.Add(attendInfo);
                    }
                }
            }

            // Clearing first makes every incoming id a new entry, so a full load records no old
            // counts in OldInven.
            Inven.Clear();
            FromJsonObjectInven( json );

            // The car list comes from one of three sources: the generated all-car list, the saved
            // list, or a single starter car when the key is missing.
            if ( IsUnlockAllCar )
            {
                SetAllCar();
            }
            else if( json.ContainsKey( "inventory_cars_parts" ) )
            {
                JSONArray arr = json.GetArray( "inventory_cars_parts" );
                Debug.Log("inventory_cars_parts : " + arr.ToString());
                // CarJointList is emptied here and rebuilt by InitCargoList at the end of this
                // method. Until then, CheckHaveCar and GetHaveCarTable see no owned cars.
                CarJointList.Clear();
                CarTableDataList.Clear();
                for( int i = 0; i < arr.Length; ++i )
                {
                    CarTableData table = new CarTableData( arr[i].Obj );
                    CarTableDataList.Add( table );
                }
            }
            else
            {
                Debug.LogError("CarParts == null");
                FirstCarSetting();
            }

            if(json.ContainsKey("campaign"))
            {
                campagin_.FromJsonObject( json.GetObject( "campaign" ) );
            }

            // Clears stage records and progress before the singlestage array is replayed, so
            // progress is worked out from the loaded records alone.
            InitProgressChapterStage();

            if(json.ContainsKey("singlestage"))
            {
                JSONArray stageArr = json.GetArray("singlestage");
                if(stageArr != null)
                {
                    for(int i = 0; i < stageArr.Length; ++i)
                    {
                        SetCampaignClearInfo( stageArr[i].Obj );
                    }
                }
            }

            if(json.ContainsKey("item"))
            {
                JSONArray jsonData = json.GetArray("item");
                
                RaceItemGroupLevelFromJsonArray(jsonData);
            }

            // Must run last. It indexes the newly loaded cars and splits unowned cars by the newly
            // loaded piece counts.
            InitCargoList();
            return true;
        }

        /// <summary>
        /// Picks the account file from the login provider remembered in PlayerPrefs: the guest id,
        /// the second provider's id, or otherwise the social-login id, each with "_u.dat" added.
        /// Returns false when no first-login provider is stored or the file fails to load.
        /// Otherwise it applies the file through LoadFromJson.
        /// </summary>
        public bool Load()
        {
            string firstLoginPID = PlayerPrefs.GetString(Constants.PlayerPrefs.FirstLoginPID, string.Empty);
            
            if( firstLoginPID.Length == 0 )
            {
                return false;
            }
            
            string fileName = string.Empty;
            
            if( firstLoginPID == Constants.guest )
            {
                fileName = PlayerPrefs.GetString(Constants.PlayerPrefs.GUESTID, string.Empty);
            }
            else if( firstLoginPID == Constants.dorsaren )
            {
                fileName = PlayerPrefs.GetString(Constants.PlayerPrefs.WGID, string.Empty);
            }
            else
            {
                fileName = PlayerPrefs.GetString(Constants.PlayerPrefs.FBID, string.Empty);
            }
            
            if( myPlayerPrefs == null )
            {
                myPlayerPrefs = GetComponent<EncryptedPlayerPrefs>();
            }
            
            myPlayerPrefs.fileName = fileName +  "_u.dat";
            
            if( !myPlayerPrefs.Load() )
            {
                return false;
            }
            
            var json = myPlayerPrefs.JSON;
            
            LoadFromJson( json );
            
            return true;
        }
        #endregion

        #region CarTable
        /// <summary>
        /// With _isDefault set on an owned car, it builds a fresh table from the joint data, which
        /// is the car without the player's progress. In all other cases it returns the shared entry
        /// from JointToCarTable, or null when the joint is unknown.
        /// </summary>
        public CarTableData GetCarTable(int _jointID, bool _isDefault = false)
        {
            if (_isDefault)
            {
                if(CarJointList.ContainsKey(_jointID))
                {
                    CarTableData carTable = new CarTableData(MyData.Data.DataManager.GetRV3_CarJointTable(_jointID));
                    return carTable;
                }

                return GetCarTable(_jointID);
            }

            if (JointToCarTable.ContainsKey(_jointID))
            {
                return JointToCarTable[_jointID];
            }

            return null;
        }
        /// <summary>
        /// Looks up the owned instance by the index stored in CarJointList. Returns null when the
        /// car is not owned.
        /// </summary>
        public CarTableData GetHaveCarTable( int _jointID )
        {
            if( CarJointList.ContainsKey( _jointID ) )
            {
                return CarTableDataList[ CarJointList[ _jointID ] ];
            }

            return null;
        }
        /// <summary>
        /// True when any of the given joint ids is owned. With no arguments it returns false.
        /// </summary>
        public bool CheckHaveCar( params int[] _jointID )
        {
            for (int i = 0; i < _jointID.Length; ++i )
            {
                if ( CarJointList.ContainsKey( _jointID[i] ) )
                {
                    return true;
                }
            }
            return false;
        }
        public int MyCarCount { get { return CarTableDataList.Count; } }
        /// <summary>
        /// Null when the selected joint is not in CarJointList, for example before InitCargoList
        /// has indexed the cars.
        /// </summary>
        public CarTableData SelectedCarTableData
        {
            get
            {
                return GetHaveCarTable( SelectedMyCarJoint );
            }
        }

        /// <summary>
        /// Returns an empty string when no car is selected or the selected car has no decal group.
        /// </summary>
        public string SelectedCarBodyPrefabName
        {
            get
            {
                if ( SelectedCarTableData == null || SelectedCarTableData.DecalGroupTable == null )
                {
                    return string.Empty;
                }
                return SelectedCarTableData.DecalGroupTable.Prefab;
            }
        }
        /// <summary>
        /// These three level properties read SelectedCarTableData directly, so a selected, indexed
        /// car must exist.
        /// </summary>
        public int  SelectedCarControlLV
        {
            get { return SelectedCarTableData.ControlLV; }
            set { SelectedCarTableData.ControlLV = value; }
        }
        public int SelectedCarOperationLV
        {
            get { return SelectedCarTableData.OperationLV; }
            set { SelectedCarTableData.OperationLV = value; }
        }
        public int SelectedCarTireLV
        {
            get { return SelectedCarTableData.TireLV; }
            set { SelectedCarTableData.TireLV = value; }
        }

        /// <summary>
        /// Without _getTotalLevel, returns the upgrade steps above the joint's base upgrade entry.
        /// With it, returns start grade plus those steps, capped at BodyEndGrade. Example: start
        /// grade 1, car UpgradeLV 5 and base UpgradeLV 3 give 2 steps, so the total is 3, or 2 if
        /// BodyEndGrade is 2. A car with no UpgradeTable counts 0 steps.
        /// </summary>
        public int GetUpgradeLevel( CarTableData _carTable, bool _getTotalLevel )
        {
            int carLevel = _carTable.BodyTable.BodyStartGrade;
            MyData.Data.RV3_CarUpgradeTable upgradeLevelTable = MyData.Data.DataManager.GetRV3_CarUpgradeTable( _carTable.JointTable.UpgradeLV );
            int upgradeLevel = 0;
            if ( _carTable.UpgradeTable != null )
            {
                upgradeLevel = _carTable.UpgradeTable.UpgradeLV;
                if ( upgradeLevelTable != null )
                {
                    upgradeLevel -= upgradeLevelTable.UpgradeLV;
                }
            }
            if ( _getTotalLevel )
            {
                int level = carLevel + upgradeLevel;
                if( level > _carTable.BodyTable.BodyEndGrade )
                {
                    level = _carTable.BodyTable.BodyEndGrade;
                }
                return level;
            }
            return upgradeLevel;
        }

        /// <summary>
        /// Returns the pieces needed for the next step. For an owned car that is the upgrade cost,
        /// with _maxUpgrade set once two steps are reached. For an unowned car it is the kit cost,
        /// with _maxUpgrade false. The ownership and level checks go through
        /// GameManager.Instance.UserData.
        /// </summary>
        public int GetNextPieceCount(CarTableData _carTable, out bool _maxUpgrade)
        {
            if( GameManager.Instance.UserData.CheckHaveCar( _carTable.CarJointID ) )
            {
                // 보유한 차
                int nowLevel = GameManager.Instance.UserData.GetUpgradeLevel( _carTable, false );
                _maxUpgrade = nowLevel >= 2;
                return _carTable.UpgradeTable.CarUpgradeValue;
            }
            // 미보유차
            _maxUpgrade = false;
            return _carTable.BodyTable.CarKitValue;
        }

        #endregion
        /// <summary>
        /// Merges server car records into the shared tables by joint id. Each record resets the
        /// table taken from JointToCarTable. A car not yet owned is also flagged new, appended to
        /// the owned list and index, queued in buyNewCarTableData and saved. Every id must already
        /// have an entry in JointToCarTable. An empty array only logs an error.
        /// </summary>
        public void FromJsonObjectInventoryCarsParts( JSONObject _jsonArray )
        {
            if ( _jsonArray.ContainsKey( "inventory_cars_parts" ) )
            {
                JSONArray carPartsAray = _jsonArray.GetArray( "inventory_cars_parts" );
                if ( carPartsAray.Length < 1 )
                {
                    Debug.LogError( "Inventory cars parts -> null" );
                    return;
                }

                for ( int i = 0; i < carPartsAray.Length; ++i )
                {
                    JSONObject json = carPartsAray[i].Obj;
                    int jointID = (int)json.GetNumber( "id" );
                    CarTableData carTable = GetCarTable( jointID );
                    carTable.ResetData( json );

                    if(!CheckHaveCar( jointID ))
                    {
                        carTable.NewCar_ = true;
                        buyNewCarTableData.Add( carTable );
                        CarTableDataList.Add( carTable );
                        // Calling IndexOf on the table just appended gives its position in the
                        // list, which keeps CarJointList aligned with CarTableDataList.
                        CarJointList.Add( jointID, CarTableDataList.IndexOf( carTable ) );
                        // Saves once for each newly owned car in the batch.
                        Save();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the split between owned cars and kits. If CargoDataList already has entries, it
        /// adds missing ids to CarJointList and sorts the cars listed in CargoDataList into the kit
        /// lists. Otherwise it rebuilds JointToCarTable from scratch, indexing owned cars and
        /// creating a table for every piece item linked to an unowned car. A car goes to
        /// fullKitList_ when the pieces held reach its kit cost, for example 60 of 60, and to
        /// haveKitList_ otherwise.
        /// </summary>
        public void InitCargoList()
        {
            haveCarList_.Clear();
            fullKitList_.Clear();
            haveKitList_.Clear();
            // 보유한 차부터
            if(CargoDataList.Count > 0)
            {
                for(int i = 0; i < CarTableDataList.Count; ++i)
                {
                    if(CarJointList.ContainsKey(CarTableDataList[i].CarJointID) == false)
                    {
                        // Only missing ids are added, so existing indices are kept.
                        CarJointList.Add(CarTableDataList[i].CarJointID, i);
                    }
                    haveCarList_.Add(CarTableDataList[i]);
                }

                for(int i = 0; i < CargoDataList.Count; ++i)
                {
                    if ( CarJointList.ContainsKey( CargoDataList[ i ].CarJointID ) )
                    {
                        continue;
                    }
                    if ( GetInvenCount( CargoDataList[ i ].BodyTable.CarKitID ) >= CargoDataList[ i ].BodyTable.CarKitValue )
                    {
                        fullKitList_.Add( CargoDataList[i] );
                    }
                    else
                    {
                        haveKitList_.Add( CargoDataList[i] );
                    }
                }
            }
            else
            {
                // This branch adds to CarJointList without checking for existing keys, so it
                // expects the map to be empty, which is how the load and setup paths leave it.
                JointToCarTable.Clear();
                MyData.Data.RV3_ItemTable[] carParts = MyData.Data.DataManager.GetRV3_ItemTables();

                for( int i = 0; i < CarTableDataList.Count; ++i )
                {
                    CarJointList.Add(CarTableDataList[i].CarJointID, i);
                    haveCarList_.Add( CarTableDataList[i] );
                    JointToCarTable.Add(CarTableDataList[i].CarJointID, CarTableDataList[i]);
                }
                for ( int i = 0; i < carParts.Length; ++i )
                {
                    // Skips items that are not pieces, items not linked to a car (CarConnect 0)
                    // and cars already owned.
                    if ( carParts[i].MaterialType != MyData.Data.eMaterialType.Piece || CheckHaveCar( carParts[i].CarConnect ) || carParts[i].CarConnect == 0 )
                    {
                        continue;
                    }

                    CarTableData carTable = new CarTableData( MyData.Data.DataManager.GetRV3_CarJointTable(carParts[i].CarConnect));
                    JointToCarTable.Add(carTable.CarJointID, carTable);

                    if ( GetInvenCount( carTable.BodyTable.CarKitID ) >= carTable.BodyTable.CarKitValue )
                    {
                        fullKitList_.Add( carTable );
                    }
                    else
                    {
                        haveKitList_.Add( carTable );
                    }
                }
            }
            // CargoDataList is built before the kit lists below are sorted, so it takes them in
            // their current order. Later SortCargoList calls see the sorted order.
            CargoDataList = SortCargoList( true );

            fullKitList_.Sort( CargoListSort_Garage );
            haveKitList_.Sort( CargoListSort_Garage );
        }

        /// <summary>
        /// Sorts only the owned copy, in garage or mode order, and then assembles the combined
        /// list. The kit lists keep the order InitCargoList gave them.
        /// </summary>
        public List<CarTableData> SortCargoList( bool _garage )
        {
            if ( _garage )
            {
                haveCarList_.Sort( CargoListSort_Garage );
            }
            else
            {
                haveCarList_.Sort( CargoListSort_Mode );
            }
            return SetCargoList( _garage );
        }

        /// <summary>
        /// Puts the selected car first, then the full kits (garage only), the owned cars, and the
        /// partial kits (garage only). It then removes the last occurrence of the selected car.
        /// Example: selected B and owned [A,B,C] give [B,A,B,C], and removing index 2 leaves
        /// [B,A,C]. If the car appears only at the front, LastIndexOf returns 0 and that copy is
        /// the one removed.
        /// </summary>
        public List<CarTableData> SetCargoList( bool _garage )
        {
            List<CarTableData> newTable = new List<CarTableData>();

            newTable.Add( SelectedCarTableData );

            if ( _garage )
            {
                newTable.AddRange( fullKitList_ );
            }
            newTable.AddRange( haveCarList_ );
            if ( _garage )
            {
                newTable.AddRange( haveKitList_ );
            }

            int nowselectedcaridx = newTable.LastIndexOf( SelectedCarTableData );
            newTable.RemoveAt( nowselectedcaridx );

            return newTable;
        }

        /// <summary>
        /// A negative requirement disables the check. Otherwise a car passes when its reinforced
        /// total score reaches the requirement, or when it is the currently selected car.
        /// </summary>
        bool CheckRc( CarTableData _tableData, float _enterRC )
        {
            if ( _enterRC < 0 )
            {
                return true;
            }
            if ( _tableData.MajorStatWithReinforce.TotalScore >= _enterRC || _tableData.CarJointID == GameManager.Instance.UserData.SelectedCarTableData.CarJointID )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// None returns the whole sorted list. Any other type keeps only the cars of that body
        /// type, in the same order.
        /// </summary>
        public List<CarTableData> GetCargoList( MyData.Data.eBodyType _type, bool _isGarage )
        {
            List<CarTableData> cargoList = SortCargoList(_isGarage);
            if( _type == MyData.Data.eBodyType.None )
            {
                return cargoList;
            }
            List<CarTableData> newCargoList = new List<CarTableData>();
            for( int i = 0; i < cargoList.Count; ++i )
            {
                if ( cargoList[i].BodyTable.BodyType == _type || _type == MyData.Data.eBodyType.None )
                {
                    newCargoList.Add( cargoList[i] );
                }
            }
            return newCargoList;
        }

        /// <summary>
        /// A null limit table returns every car. Otherwise it keeps the cars that
        /// Constants.GetLimitModeOpenState accepts for that table.
        /// </summary>
        public List<CarTableData> GetCargoList( MyData.Data.RV3_LimitGroupTable _limitTable, bool _isGarage )
        {
            List<CarTableData> cargoList = SortCargoList( _isGarage );
            if ( _limitTable == null )
            {
                return cargoList;
            }
            List<CarTableData> newCargoList = new List<CarTableData>();
            for ( int i = 0; i < cargoList.Count; ++i )
            {
                if( Constants.GetLimitModeOpenState( _limitTable, cargoList[i] ) )
                {
                    newCargoList.Add( cargoList[i] );
                }
            }
            return newCargoList;
        }

        /// <summary>
        /// Uses mode order and keeps cars whose starting grade equals the rank's integer value, for
        /// D, C and B only. Any other rank value gives an empty list. The body-type filter is then
        /// applied, and the result is sorted again with the mode comparer.
        /// </summary>
        public List<CarTableData> GetCargoList( MyData.Data.eCarRankType _carRankType, MyData.Data.eBodyType _type = MyData.Data.eBodyType.None )
        {
            List<CarTableData> cargoList = SortCargoList( false );
            List<CarTableData> newCargoList = new List<CarTableData>();
            for ( int i = 0; i < cargoList.Count; ++i )
            {
                if (
                    ( _carRankType == MyData.Data.eCarRankType.D && cargoList[i].BodyTable.BodyStartGrade == (int)MyData.Data.eCarRankType.D ) ||
                    ( _carRankType == MyData.Data.eCarRankType.C && cargoList[i].BodyTable.BodyStartGrade == (int)MyData.Data.eCarRankType.C ) ||
                    ( _carRankType == MyData.Data.eCarRankType.B && cargoList[i].BodyTable.BodyStartGrade == (int)MyData.Data.eCarRankType.B ))
                {
                    if ( cargoList[i].BodyTable.BodyType == _type || _type == MyData.Data.eBodyType.None )
                    {
                        newCargoList.Add( cargoList[i] );
                    }
                }
            }
            newCargoList.Sort( CargoListSort_Mode );
            return newCargoList;
        }

        #region Sort
        // 기본 정렬 순서
        // 1. 등급이 보라(new)
        // 2. 조각 개수(카운트/갯수) / 등급 최대 보유 개수 내림차순
        // 3. 조각 개수 (갯수) 내림차순
        // 4. 등급 최소 등급 -> 곱하기 높을수록 유리. 올림차순
        // 5. 등급 최대 등급 올림차순
        // 6. 종합 점수 올림차순
        private int CargoListSort_Garage(CarTableData _table1, CarTableData _table2)
        {
            // Garage comparator. A negative result puts _table1 earlier. New cars come before
            // everything else.
            if ( _table1.NewCar_ && !_table2.NewCar_ )
            {
                return -1;
            }
            else if ( _table2.NewCar_ && !_table1.NewCar_ )
            {
                return 1;
            }

            float count1 = GetInvenCount( _table1.BodyTable.CarKitID );
            float count2 = GetInvenCount( _table2.BodyTable.CarKitID );

            bool maxCount1 = false;
            bool maxCount2 = false;

            // Piece counts become a fraction of the next requirement. For example, 30 held against
            // a cost of 60 gives 0.5. The max-upgrade flag is only computed when pieces are held,
            // so a car with none keeps false.
            if ( count1 > 0 )
            {
                count1 = count1 / GetNextPieceCount( _table1, out maxCount1 );
            }
            if ( count2 > 0 )
            {
                count2 = count2 / GetNextPieceCount( _table2, out maxCount2 );
            }

            // Cars not yet at maximum upgrade come before cars that are.
            if( maxCount1 == false && maxCount2 )
            {
                return -1;
            }
            else if( maxCount1 && maxCount2 == false )
            {
                return 1;
            }


            // Next the higher fraction comes first, then cars with pieces come before cars with
            // none, then lower start grade, lower CarGrade and lower total score. Returns 0 only
            // when all of these are equal.
            if ( count1 > count2 ) // 등급비율
            {
                return -1;
            }
            else if ( count1 < count2 )
            {
                return 1;
            }

            // 조각갯수 비교 처리 카운트는 보유분만 넣자.
            if ( count1 > 0 && count2 == 0 )
            {
                return -1;
            }
            else if ( count2 > 0 && count1 == 0 )
            {
                return 1;
            }

            if ( _table1.BodyTable.BodyStartGrade < _table2.BodyTable.BodyStartGrade )
            {
                return -1;
            }
            else if ( _table2.BodyTable.BodyStartGrade < _table1.BodyTable.BodyStartGrade )
            {
                return 1;
            }

            if ( _table1.BodyTable.CarGrade < _table2.BodyTable.CarGrade )
            {
                return -1;
            }
            else if ( _table2.BodyTable.CarGrade < _table1.BodyTable.CarGrade )
            {
                return 1;
            }

            if ( _table1.MajorStatWithReinforce.TotalScore < _table2.MajorStatWithReinforce.TotalScore )
            {
                return -1;
            }
            else if ( _table2.MajorStatWithReinforce.TotalScore < _table1.MajorStatWithReinforce.TotalScore )
            {
                return 1;
            }

            return 0;
        }

        // 기본 정렬 순서
        // 1. 능력치 높은 순서
        // CargoListSort_Garage 참조
        private int CargoListSort_Mode( CarTableData _table1, CarTableData _table2 )
        {
            // Mode comparator. Owned cars come first, then higher reinforced total score, and ties
            // fall back to the garage order. CarJointList is checked on every comparison.
            if( CheckHaveCar( _table1.CarJointID ) && CheckHaveCar( _table2.CarJointID ) == false )
            {
                return -1;
            }
            else if ( CheckHaveCar( _table2.CarJointID ) && CheckHaveCar( _table1.CarJointID ) == false )
            {
                return 1;
            }

            if ( _table1.MajorStatWithReinforce.TotalScore > _table2.MajorStatWithReinforce.TotalScore )
            {
                return -1;
            }
            else if ( _table2.MajorStatWithReinforce.TotalScore > _table1.MajorStatWithReinforce.TotalScore )
            {
                return 1;
            }

            return CargoListSort_Garage( _table1, _table2 );
        }
        #endregion

        #region MyCar
        /// <summary>
        /// Makes the first joint table the only owned car and selects it, which saves. With
        /// unlock-all on, it builds the full list instead. It does not index the car; InitCargoList
        /// does that.
        /// </summary>
        public void FirstCarSetting()
        {
            CarJointList.Clear();
            CarTableDataList.Clear();
            MyData.Data.RV3_CarJointTable[] allCar = MyData.Data.DataManager.GetRV3_CarJointTables();

            // The starter table is built even when SetAllCar then replaces the list.
            CarTableData carTable = new CarTableData(allCar[0]);
            if ( unlockAllCar_ )
            {
                SetAllCar();
            }
            else
            {
                CarTableDataList.Add( carTable );

                SelectedMyCarJoint = carTable.CarJointID;
            }
        }
        
        /// <summary>
        /// Creates one owned car for each piece item linked to a car, in item-table order, and
        /// selects the first one. JointToCarTable is added to here but not cleared, and
        /// CarJointList is left empty for InitCargoList to fill.
        /// </summary>
        public void SetAllCar()
        {
            CarJointList.Clear();
            CarTableDataList.Clear();
            MyData.Data.RV3_ItemTable[] allCar = MyData.Data.DataManager.GetRV3_ItemTables();
            for(int i = 0; i < allCar.Length; ++i)
            {
                if(allCar[i].MaterialType != MyData.Data.eMaterialType.Piece)
                {
                    continue;
                }
                if(allCar[i].CarConnect == 0)
                {
                    continue;
                }
                CarTableData carTable = new CarTableData(MyData.Data.DataManager.GetRV3_CarJointTable(allCar[i].CarConnect));
                CarTableDataList.Add(carTable);
                JointToCarTable.Add(allCar[i].CarConnect, carTable);
            }
            
            // Needs at least one linked piece item, otherwise index 0 does not exist.
            SelectedMyCarJoint = CarTableDataList[0].CarJointID;
            Debug.Log( "Unlock All Car : " + CarTableDataList.Count );
        }
        /// <summary>
        /// Collects the joint ids of cars in CargoDataList that have the given starting grade and
        /// counts how many of them are owned. Example: three C-grade cars listed and two owned give
        /// 2 of 3, so false. No cars of that grade gives 0 of 0, so true.
        /// </summary>
        public bool HaveGotAllCar_BaseRank( MyData.Data.eCarRankType carRank )
        {
            List<int> jointIds = new List<int>();

            for ( int i = 0; i < CargoDataList.Count; ++i )
            {
                if ( CargoDataList[i].BodyTable.BodyStartGrade == (int)carRank )
                {
                    jointIds.Add( CargoDataList[i].CarJointID );
                }
            }

            int matched = 0;
            for ( int i = 0; i < jointIds.Count; ++i )
            {
                for ( int j = 0; j < CarTableDataList.Count; ++j )
                {
                    if ( jointIds[i] == CarTableDataList[j].CarJointID )
                    {
                        ++matched;
                    }
                }
            }

            return jointIds.Count.Equals( matched );

        }
        #endregion
        #region Friend
        /// <summary>
        /// Rebuilds the outgoing-invite list from wait_invate_friend, marking each entry as not FB.
        /// </summary>
        public void FromJsonObjectWaitInvateFriendList( JSONObject _json )
        {
            WaitInvateFriendList.Clear();
            if( _json.ContainsKey("wait_invate_friend") )
            {
                JSONArray invite_friendAray = _json.GetArray("wait_invate_friend");
                for( int i = 0; i < invite_friendAray.Length; ++i )
                {
                    Friend friend = new Friend(invite_friendAray[i].Obj, false);
                    WaitInvateFriendList.Add(friend);
                }
            }
        }
        
        /// <summary>
        /// Keeps FB-flagged friends from the previous list and drops the rest. It then merges the
        /// server friend array by token: a matching kept entry is updated in place, and anything
        /// else is appended. The incoming-invite and waiting lists are rebuilt, and finally
        /// FaceBookMgr is asked for the social friend list.
        /// </summary>
        public void FromJsonObjectFriendList( JSONObject _json )
        {
            InviteFriendList.Clear();
            List<Friend> oldList = new List<Friend>();
            oldList.AddRange( FriendList.ToArray() );
            FriendList.Clear();
            for ( int i = 0; i < oldList.Count; ++i )
            {
                if(oldList[i].IsFBFriend == true)
                {
                    FriendList.Add( oldList[i] );
                }
            }
            
            InviteFBFriendList.Clear();
            if( _json.ContainsKey("invite_friend") )
            {
                JSONArray invite_friendAray = _json.GetArray("invite_friend");
                for( int i = 0; i < invite_friendAray.Length; ++i )
                {
                    Friend friend = new Friend(invite_friendAray[i].Obj, false);
                    InviteFriendList.Add(friend);
                }
            }
            
            if( _json.ContainsKey("friend") )
            {
                JSONArray friendAray = _json.GetArray("friend");
                MaxInGameFriendCount = friendAray.Length;
                for( int i = 0; i < friendAray.Length; ++i )
                {
                    if(friendAray[i].Obj.ContainsKey("id"))
                    {
                        string token = friendAray[i].Obj.GetString("id");
                        bool isFaceBook = false;
                        for ( int j = 0; j < FriendList.Count; ++j )
                        {
                            if( FriendList[j].token == token )
                            {
                                // The update passes the non-FB flag, so a kept FB friend matched
                                // here is marked as a game friend from now on.
                                FriendList[j].FromJsonObject( friendAray[i].Obj, false );
                                isFaceBook = true;
                                break;
                            }
                        }
                        if(isFaceBook == false)
                        {
                            Friend friend = new Friend(friendAray[i].Obj, false);
                            FriendList.Add( friend );
                        }
                    }
                }
            }

            FromJsonObjectWaitInvateFriendList( _json );
            
            FaceBookMgr.Ins.GetFriendList();
        }
        
        public void FromJsonObjectFriendSearch( JSONObject _json )
        {
            SearchFriendList.Clear();
            if( _json.ContainsKey("invite") )
            {
                JSONObject invite_friend = _json.GetObject("invite");
                Friend friend = new Friend(invite_friend, false);
                SearchFriendList.Add(friend);
            }
        }
        
        /// <summary>
        /// Matches on the id field, not on token. Matches are updated in place and marked FB, and
        /// the rest are appended. The list is not cleared, so repeated calls only add or update
        /// entries.
        /// </summary>
        public void FromJsonObjectFBFriend( JSONObject _json )
        {
            if( _json.ContainsKey("facebook") )
            {
                JSONArray facebookAray = _json.GetArray("facebook");
                for( int i = 0; i < facebookAray.Length; ++i )
                {
                    if(facebookAray[i].Obj.ContainsKey("id"))
                    {
                        string token = facebookAray[i].Obj.GetString("id");
                        bool isFaceBook = false;
                        for ( int j = 0; j < FriendList.Count; ++j )
                        {
                            if( FriendList[j].id == token )
                            {
                                FriendList[j].FromJsonObject( facebookAray[i].Obj, true );
                                isFaceBook = true;
                                break;
                            }
                        }
                        if(isFaceBook == false)
                        {
                            Friend friend = new Friend(facebookAray[i].Obj, true);
                            FriendList.Add( friend );
                        }
                    }
                }
            }
        }
        #endregion

        #region Mission
        /// <summary>
        /// Turns a batch of mission events into top-bar messages. Each successful daily mission
        /// adds a clear message and increments newDailyCount_. Each successful event mission
        /// increments newChallengeCount_, and an unfinished event whose flag marks a newly opened
        /// challenge gets a message formatted with its type id. Null, missing or empty input does
        /// nothing.
        /// </summary>
        public void FromJsonObjectDailyMissionMsg( JSONObject _json )
        {
            if( _json != null )
            {
                if( _json.ContainsKey( "daily_mission" ) )
                {
                    JSONArray missionJson = _json.GetArray( "daily_mission" );
                    if ( missionJson.Length < 1 )
                    {
                        return;
                    }
                    List<string> msgData = new List<string>();
                    Debug.Log( "MissionList Array -> " + missionJson.ToString() );
                    for ( int i = 0; i < missionJson.Length; ++i )
                    {
                        JSONObject json = missionJson[i].Obj;
                        int id = (int)json.GetNumber( "type" );
                        MissionInfo.eCompleteType reward = (MissionInfo.eCompleteType)(int)json.GetNumber( "reward" );
                        MissionInfo.eType eventType = (MissionInfo.eType)(int)json.GetNumber( "kind" );
                        MissionInfo.eFlag missionFlag = (MissionInfo.eFlag)(int)json.GetNumber( "flag" );

                        if ( eventType == MissionInfo.eType.DAILYMISSION )
                        {
                            if ( reward == MissionInfo.eCompleteType.Success )
                            {
                                msgData.Add( Constants.STR.Mission_Clear_Daily );
                                ++newDailyCount_;
                            }
                        }
                        else
                        {
                            if ( reward == MissionInfo.eCompleteType.Success )
                            {
                                msgData.Add( Constants.STR.Mission_Clear_Event );
                                ++newChallengeCount_;
                            }
                            else if ( missionFlag == MissionInfo.eFlag.EVENT_CHALLENGE_OPEN )
                            {
                                msgData.Add( string.Format(Constants.STR.Mission_GetEvent, id ) );
                            }
                        }
                    }
                    if( msgData.Count > 0 )
                    {
                        UISystem.uTopMsg.Instance.SetMsg( msgData );
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the list and recounts newDailyCount_ as the number of Success entries. This
        /// replaces any increments made earlier by the message handler.
        /// </summary>
        public void FromJsonObjectDailyMissionList( JSONObject _json )
        {
            if(_json.ContainsKey("daily_mission_list"))
            {
                if ( dailyMissionList_ == null )
                {
                    dailyMissionList_ = new List<MissionInfo>();
                }
                else
                {
                    dailyMissionList_.Clear();
                }

                newDailyCount_ = 0;
                JSONArray missionJson = _json.GetArray( "daily_mission_list" );
                for ( int i = 0; i < missionJson.Length; ++i )
                {
                    MissionInfo missionInfo = new MissionInfo( missionJson[i].Obj, MissionInfo.eType.DAILYMISSION );
                    if ( missionInfo.reward_ == MissionInfo.eCompleteType.Success )
                    {
                        ++newDailyCount_;
                    }
                    dailyMissionList_.Add( missionInfo );
                }
                dailyMissionList_.Sort( MissionSort );
            }
        }
        /// <summary>
        /// Works like the daily list, but reads daily_challange. Duplicate ids are dropped, keeping
        /// the first occurrence, and only kept entries are counted.
        /// </summary>
        public void FromJsonObjectChallengeList( JSONObject _json )
        {
            if( _json.ContainsKey("daily_challange") )
            {
                if ( challengeList_ == null )
                {
                    challengeList_ = new List<MissionInfo>();
                }
                else
                {
                    challengeList_.Clear();
                }
                newChallengeCount_ = 0;
                JSONArray missionJson = _json.GetArray( "daily_challange" );
                Dictionary<int, int> missionIDs = new Dictionary<int, int>();
                for ( int i = 0; i < missionJson.Length; ++i )
                {
                    MissionInfo missionInfo = new MissionInfo( missionJson[i].Obj, MissionInfo.eType.CHALLENGE );
                    if( missionIDs.ContainsKey(missionInfo.id_) == false )
                    {
                        if ( missionInfo.reward_ == MissionInfo.eCompleteType.Success )
                        {
                            ++newChallengeCount_;
                        }
                        missionIDs.Add( missionInfo.id_, i );
                        challengeList_.Add( missionInfo );
                    }
                }
                challengeList_.Sort( MissionSort );
            }
        }

        /// <summary>
        /// Puts claimable missions first, then sorts by state value (Progress before Completion),
        /// then by higher progress, then by lower id. Example: a Completion mission at progress 1
        /// still comes after a Progress mission at 0.2.
        /// </summary>
        private int MissionSort( MissionInfo _info1, MissionInfo _info2 )
        {
            if ( _info1.reward_ == MissionInfo.eCompleteType.Success && _info2.reward_ != MissionInfo.eCompleteType.Success )
            {
                return -1;
            }
            else if ( _info2.reward_ == MissionInfo.eCompleteType.Success && _info1.reward_ != MissionInfo.eCompleteType.Success )
            {
                return 1;
            }

            if ( _info1.reward_ < _info2.reward_ )
            {
                return -1;
            }
            else if ( _info2.reward_ < _info1.reward_ )
            {
                return 1;
            }

            if ( _info1.progress_ > _info2.progress_ )
            {
                return -1;
            }
            else if ( _info2.progress_ > _info1.progress_ )
            {
                return 1;
            }

            if ( _info1.id_ < _info2.id_ )
            {
                return -1;
            }
            else if ( _info2.id_ < _info1.id_ )
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Every write, including each ++ from the handlers, refreshes the lobby mission icon when
        /// a lobby exists.
        /// </summary>
        public int newDailyCount_
        {
            get { return dailyMissionCount_; }
            set 
            {
                dailyMissionCount_ = value; 
                if( LobbyManager.Instance != null )
                    LobbyManager.Instance.SetNewMissionIcon();
            }
        }

        public int newChallengeCount_
        {
            get { return challengeMissionCount; }
            set 
            {
                challengeMissionCount = value;
                if( LobbyManager.Instance != null )
                    LobbyManager.Instance.SetNewMissionIcon();
            }
        }
        #endregion
        #region RaceItemGroupLevel
        /// <summary>
        /// Ids at or beyond the array length are ignored. A null array changes nothing.
        /// </summary>
        public void RaceItemGroupLevelFromJsonArray(JSONArray jsonArray)
        {
            if (jsonArray != null)
            {
                for (int i=0;i<jsonArray.Length;i++)
                {
                    int groupID = (int)jsonArray[i].Obj.GetNumber("id");
                    if (groupID < RaceItemGroupLevel.Length)
                    {
                        RaceItemGroupLevel[groupID] = (byte)jsonArray[i].Obj.GetNumber("level");
                    }
                }
            }
        }

        /// <summary>
        /// Always writes every group from 0 to Max-1, so the array can be read back by
        /// RaceItemGroupLevelFromJsonArray.
        /// </summary>
        public JSONArray RaceItemGroupLevelToJsonArray()
        {
            JSONArray jsonArray = new JSONArray();
            for (int i = 0; i < (int)RaceItemGroup.Max; ++i)
            {
                JSONObject groupJson = groupJson = new JSONObject();
                groupJson.Add("id", (double)i);
                groupJson.Add("level", (double)RaceItemGroupLevel[i]);
                jsonArray.Add(groupJson);
            }
            return jsonArray;
        }
        #endregion
        /// <summary>
        /// Applies absolute counts from inventory_materials and returns whether any piece item was
        /// touched. OldInven is reset first. Id 0 is skipped, unknown ids are logged and skipped,
        /// and new ids take their material type from the item table. The change event fires only
        /// when the key is present. A null array returns false without firing it.
        /// </summary>
        public bool FromJsonObjectInven(JSONObject _json)
        {
            bool isPiece = false;
            if (_json.ContainsKey("inventory_materials"))
            {
                JSONArray materialsArray = _json.GetArray("inventory_materials");
                if ( materialsArray == null)
                {
                    return false;
                }

                OldInven.Clear();
                for (int i = 0; i < materialsArray.Length; ++i )
                {
                    int id = (int)materialsArray[i].Obj.GetNumber("id");

                    if ( id.Equals( 0 ) )
                        continue;

                    if ( Inven.ContainsKey(id))
                    {
                        
                        // Keeps the count from before the overwrite so it can still be read
                        // through GetOldInvenCount.
                        SetOldInvenCount( id, Inven[id].Count );
                        Inven[id].Count = (int)materialsArray[i].Obj.GetNumber("count");

                        if( Inven[id].Type.Equals( MyData.Data.eMaterialType.Piece ) )
                        {
                            isPiece = true;
                        }
                    }
                    else
                    {
                        MyData.Data.RV3_ItemTable table = MyData.Data.DataManager.GetRV3_ItemTable( id );
                        if ( table == null )
                        {
                            Debug.LogError("Not Find RV3_ItemTable : id = " + id );
                            continue;
                        }
                        Item item = new Item();
                        item.Count = (int)materialsArray[i].Obj.GetNumber("count");
                        item.Type = table.MaterialType;

                        Inven.Add(id, item);
                        if ( Inven[id].Type.Equals( MyData.Data.eMaterialType.Piece ) )
                        {
                            isPiece = true;
                        }
                    }
                }
                if( OnChangeInventoryMaterials != null )
                {
                    OnChangeInventoryMaterials.Invoke();
                }
            }
            return isPiece;
        }
        /// <summary>
        /// Applies absolute counts from a package purchase, adding unknown ids with their table
        /// type. Returns whether any piece was among the items, and always fires the change event.
        /// </summary>
        public bool FromPackageItemToInven( JSONArray _array )
        {
            bool isPiece = false;
            for ( int i = 0; i < _array.Length; ++i )
            {
                int id = (int)_array[i].Obj.GetNumber("itemID");
                int count = (int)_array[i].Obj.GetNumber("itemCount");

                if ( Inven.ContainsKey(id))
                {
                    Inven[id].Count = count;
                }
                else
                {
                    MyData.Data.RV3_ItemTable table = MyData.Data.DataManager.GetRV3_ItemTable( id );
                    if ( table == null )
                    {
                        Debug.LogError("Not Find RV3_ItemTable : id = " + id );
                        continue;
                    }
                    Item item = new Item();
                    item.Count = count;
                    item.Type = table.MaterialType;

                    Inven.Add(id, item);
                }

                if ( Inven[id].Type.Equals( MyData.Data.eMaterialType.Piece ) )
                {
                    isPiece = true;
                }
            }
            if( OnChangeInventoryMaterials != null )
            {
                OnChangeInventoryMaterials.Invoke();
            }

            return isPiece;
        }

        /// <summary>
        /// Same as FromPackageItemToInven, for RC book rewards. Counts are assigned, not added.
        /// </summary>
        public bool FromRcBookRewardToInven( JSONArray _array )
        {
            bool isPiece = false;
            for ( int i = 0; i < _array.Length; ++i )
            {
                int id = (int)_array[i].Obj.GetNumber("itemID");
                int count = (int)_array[i].Obj.GetNumber("itemCount");

                if ( Inven.ContainsKey(id))
                {
                    Inven[id].Count = count;
                }
                else
                {
                    MyData.Data.RV3_ItemTable table = MyData.Data.DataManager.GetRV3_ItemTable( id );
                    if ( table == null )
                    {
                        Debug.LogError("Not Find RV3_ItemTable : id = " + id );
                        continue;
                    }
                    Item item = new Item();
                    item.Count = count;
                    item.Type = table.MaterialType;

                    Inven.Add(id, item);
                }

                if ( Inven[id].Type.Equals( MyData.Data.eMaterialType.Piece ) )
                {
                    isPiece = true;
                }
            }
            if( OnChangeInventoryMaterials != null )
            {
                OnChangeInventoryMaterials.Invoke();
            }

            return isPiece;
        }

        /// <summary>
        /// Unlike the package paths, quantities here are added to the existing counts. Only Item
        /// entries whose table marks direct delivery are applied, and each must exist in the item
        /// table.
        /// </summary>
        public void FromContainerItemToInven( JSONArray _array )
        {
            for ( int i = 0; i < _array.Length; ++i )
            {
                string type = _array[i].Obj.GetString("itemType");
                if(type.Equals("Item") == false)
                {
                    continue;
                }

                int id = (int)_array[i].Obj.GetNumber("itemID");
                int count = (int)_array[i].Obj.GetNumber("itemQty");

                MyData.Data.RV3_ItemTable table = MyData.Data.DataManager.GetRV3_ItemTable(id);
                if(table == null)
                {
                    Debug.LogError("Not Find RV3_ItemTable : id = " + id );
                    continue;
                }
                if(table.DeliveryType != MyData.Data.eDeliveryType.Direct)
                {
                    continue;
                }

                if ( Inven.ContainsKey(id))
                {
                    Inven[id].Count += count;
                }
                else
                {
                    Item item = new Item();
                    item.Count = count;
                    item.Type = table.MaterialType;
                    Inven.Add(id, item);
                }
            }
            if( OnChangeInventoryMaterials != null )
            {
                OnChangeInventoryMaterials.Invoke();
            }
        }

        /// <summary>
        /// Writes every entry as an id and a count, in dictionary enumeration order.
        /// </summary>
        public JSONArray InvenToJsonArray()
        {
            JSONArray jsonArray = new JSONArray();
            var enumerator = Inven.GetEnumerator();
            while ( enumerator.MoveNext() )
            {
                JSONObject json = new JSONObject();
                json.Add( "id", (double)enumerator.Current.Key );
                json.Add( "count", (double)enumerator.Current.Value.Count );

                jsonArray.Add( json );
            }
            return jsonArray;
        }

        public int GetInvenCount( int _id )
        {
            if ( Inven.ContainsKey(_id) )
            {
                return Inven[_id].Count;
            }
            return 0;
        }
        /// <summary>
        /// Falls back to the current count, so an id with no recorded change shows no difference.
        /// </summary>
        public int GetOldInvenCount( int _id )
        {
            if ( OldInven.ContainsKey(_id) )
            {
                return OldInven[_id];
            }
            return GetInvenCount( _id );
        }
        /// <summary>
        /// Adds to an existing entry. OldInven is cleared at the start of each FromJsonObjectInven
        /// call, so an id repeated within one batch adds up its earlier counts.
        /// </summary>
        public void SetOldInvenCount( int _id, int _count )
        {
            if( OldInven.ContainsKey(_id) )
            {
                OldInven[_id] += _count;
            }
            else
            {
                OldInven.Add( _id, _count );
            }
        }

        /// <summary>
        /// Adds up the counts of every non-piece entry.
        /// </summary>
        public int GetTotalInvenCount()
        {
            int count = 0;
            var enumerator = Inven.GetEnumerator();
            while ( enumerator.MoveNext() )
            {
                if(enumerator.Current.Value.Type != MyData.Data.eMaterialType.Piece)
                    count += enumerator.Current.Value.Count;
            }
            return count;
        }
        /// <summary>
        /// Replaces the mail list. The unread counter is set only when the messages key is present.
        /// </summary>
        public void FromJsonObjectMessage( JSONObject _json )
        {
            mailList_.Clear();
            if (_json.ContainsKey("messages"))
            {
                JSONArray jsonArray = _json.GetArray("messages");
                for( int i = 0; i < jsonArray.Length; ++i )
                {
                    MailItem item = new MailItem();
                    item.FromJsonObject(jsonArray[i].Obj);
                    mailList_.Add(item);
                }
                newMailCount_ = mailList_.Count;
            }
        }
        /// <summary>
        /// The setter refreshes the lobby mail badge and needs LobbyManager.Instance to be set.
        /// </summary>
        public int newMailCount_
        {
            get { return mailCount_; }
            set
            {
                mailCount_ = value;
                LobbyManager.Instance.SetNewMail();
            }
        }

        /// <summary>
        /// The list is cleared before the result is checked, so a failed request leaves it empty.
        /// </summary>
        public void FromJsonObjectRankList( NetworkManager.HttpResult _err, JSONObject _json )
        {
            RankList.Clear();
            if(_err == NetworkManager.HttpResult.Success)
            {
                if ( _json.ContainsKey("wgp_rank") )
                {
                    JSONArray jsonArray = _json.GetArray("wgp_rank");
                    if( jsonArray != null )
                    {
                        for ( int i = 0; i < jsonArray.Length; ++i )
                        {
                            RankItem rankItem = new RankItem();
                            rankItem.FromJsonObject( jsonArray[i].Obj );
                            RankList.Add( rankItem );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges one stage record into clearInfoDic_, creating the record if it is new.
        /// CampaignClearInfo.FromJsonObject stores every key, stageid included, which lets
        /// SinglestageToJsonArray write the id back. A positive sucess value on a Campaign-mode
        /// stage raises the progress marker. If the limit-mode popup is open, its play count is
        /// refreshed.
        /// </summary>
        public void SetCampaignClearInfo(JSONObject _json)
        {
            int stageID = (int)_json.GetNumber("stageid");
            CampaignClearInfo clearInfo = null;

            if(clearInfoDic_.ContainsKey(stageID) == false)
            {
                clearInfo = new CampaignClearInfo();
                clearInfoDic_.Add(stageID, clearInfo);
            }
            clearInfoDic_[stageID].FromJsonObject(_json);

            // GetValue returns -1 for a missing key, so records without sucess never count as
            // cleared.
            if(clearInfoDic_[stageID].GetValue("sucess") > 0)
            {
                MyData.Data.RV3_CampaignModeTable campagin = MyData.Data.DataManager.GetRV3_CampaignModeTable(stageID);
                if(campagin != null && campagin.CampaignModeType == MyData.Data.eCampaignModeType.Campaign)
                {
                    UpdateProgressChapterStage(campagin.ChapterNum, campagin.StageNum);
                }
            }
            UISystem.SubUIBase uBase = UISystem.UIManager.Instance.FindSubUI( eSubUI.SU_POPUP_LIMIT_MAIN );
            if( uBase != null )
            {
                UISystem.uLimit_Main limitUI = (UISystem.uLimit_Main)uBase;
                limitUI.ResetPlayCount();
            }
        }

        /// <summary>
        /// Array order follows dictionary enumeration. Each element carries its own stageid through
        /// the stored values.
        /// </summary>
        public JSONArray SinglestageToJsonArray()
        {
            JSONArray array = new JSONArray();
            var enumerator = clearInfoDic_.GetEnumerator();
            while(enumerator.MoveNext())
            {
                JSONObject infoJson = enumerator.Current.Value.ToJsonObject();
                array.Add( infoJson );
            }
            return array;
        }

        /// <summary>
        /// Also drops every stage record, not only the progress marker.
        /// </summary>
        public void InitProgressChapterStage()
        {
            ProgressChapterNum = 0;
            ProgressStageNum = 0;
            clearInfoDic_.Clear();
        }

        /// <summary>
        /// Keeps the larger chapter and stage pair. Example: at (2,5), the input (3,1) moves it to
        /// (3,1) and (2,7) moves it to (2,7), while (2,3) or (1,9) changes nothing.
        /// </summary>
        public void UpdateProgressChapterStage(int _chapterNum, int _stageNum)
        {
            if(ProgressChapterNum < _chapterNum)
            {
                ProgressChapterNum = _chapterNum;
                ProgressStageNum = _stageNum;
            }
            else if(ProgressChapterNum.Equals(_chapterNum))
            {
                if(ProgressStageNum < _stageNum)
                {
                    ProgressStageNum = _stageNum;
                }
            }
        }

        /// <summary>
        /// Returns the recharge purchases left today: the VIP recharge count minus buy_count, as
        /// long as buy_date is after today's midnight. Otherwise, whether the record is stale or
        /// missing, buy_count is reset to 0 with buy_date set to now, and the full VIP allowance is
        /// returned. A record created here starts with play_count 0 and update_date now.
        /// </summary>
        public int GetCampaignClearBuyCount(int _stageID)
        {
            MyData.Data.RV3_VIPTable vipTable = MyData.Data.DataManager.GetRV3_VIPTable(Vip_level);
            if(clearInfoDic_.ContainsKey(_stageID))
            {
                DateTime now = DateClass.Now;
                // Midnight is built from the calendar date of DateClass.Now and tagged UTC. The
                // comparison uses raw ticks.
                DateTime today = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, DateTimeKind.Utc);
                if(clearInfoDic_[_stageID].buy_date.Ticks - today.Ticks > 0)
                {
                    return vipTable.VIPLimitRechargeCount - clearInfoDic_[_stageID].buy_count;
                }
            }
            else
            {
                CampaignClearInfo clearInfo = new CampaignClearInfo();
                clearInfo.play_count = 0;
                clearInfo.update_date = DateClass.Now;
                clearInfoDic_.Add(_stageID, clearInfo);
            }
            clearInfoDic_[_stageID].buy_date = DateClass.Now;
            clearInfoDic_[_stageID].buy_count = 0;
            return vipTable.VIPLimitRechargeCount - clearInfoDic_[_stageID].buy_count;
        }

        /// <summary>
        /// Same day-reset logic, for retries. Returns VIPLimitRetryCount minus play_count when
        /// update_date is after today's midnight; otherwise play_count is reset. Example: an
        /// allowance of 5 with 2 plays recorded today gives 3, and a record from yesterday is reset
        /// and gives 5.
        /// </summary>
        public int GetCampaignClearPlayCount(int _stageID)
        {
            MyData.Data.RV3_VIPTable vipTable = MyData.Data.DataManager.GetRV3_VIPTable(Vip_level);
            if(clearInfoDic_.ContainsKey(_stageID))
            {
                DateTime now = DateClass.Now;
                DateTime today = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, DateTimeKind.Utc);
                if(clearInfoDic_[_stageID].update_date.Ticks - today.Ticks > 0)
                {
                    return vipTable.VIPLimitRetryCount - clearInfoDic_[_stageID].play_count;
                }
            }
            else
            {
                CampaignClearInfo clearInfo = new CampaignClearInfo();
                clearInfo.buy_count = 0;
                clearInfo.buy_date = DateClass.Now;
                clearInfoDic_.Add(_stageID, clearInfo);
            }
            clearInfoDic_[_stageID].play_count = 0;
            clearInfoDic_[_stageID].update_date = DateClass.Now;
            return vipTable.VIPLimitRetryCount - clearInfoDic_[_stageID].play_count;
        }

        /// <summary>
        /// Returns 0 for a stage without a record and never creates one. Otherwise it can reset the
        /// day's count, as GetCampaignClearPlayCount does.
        /// </summary>
        public int GetLimitPlayCount( int _stageID )
        {
            if ( clearInfoDic_.ContainsKey( _stageID ) )
            {
                return GetCampaignClearPlayCount(_stageID);
            }
            return 0;
        }
        /// <summary>
        /// Returns 1 when a record shows success. Returns 0 when a record exists without success,
        /// when the stage id ends in 1, or when the previous id is cleared. Returns -1 otherwise.
        /// Example: 1023 with no record gives 0 if 1022 is cleared. Stages of a group must be
        /// consecutive ids, with the first ending in 1.
        /// </summary>
        public int GetCampaignClearState(int _stageID)
        {
            if(clearInfoDic_.ContainsKey(_stageID))
            {
                if(clearInfoDic_[_stageID].GetValue("sucess") > 0)
                {
                    return 1;
                }
                return 0;
            }

            int stageNum = _stageID % 10;
            if(stageNum == 1)
            {
                return 0;
            }

            if(clearInfoDic_.ContainsKey(_stageID - 1) && clearInfoDic_[_stageID - 1].GetValue("sucess") > 0)
            {
                return 0;
            }

            return -1;
        }

        public bool IsProgressedScenario( int _chapterNum, int _stageNum, MyData.Data.eScenarioPosition _position )
        {
            return campagin_.IsProgressedScenario( _chapterNum, _stageNum, _position );
        }

        /// <summary>
        /// Saves straight away to the separate scenario record, not through Save. The entry is
        /// appended even if it is already listed.
        /// </summary>
        public void AddToProgressScenario( int _chapterNum, int _stageNum, MyData.Data.eScenarioPosition _position )
        {
            campagin_.AddToProgressScenario( _chapterNum, _stageNum, _position );
            myPlayerPrefs.SaveScenarioRecord( campagin_.ToJsonObject() );
        }

        public bool IsProgressedGuide(int scenarioID)
        {
            return campagin_.IsProgressedGuide(scenarioID);
        }

        /// <summary>
        /// Also saves straight away to the scenario record. Guides are keyed by their id as a
        /// string.
        /// </summary>
        public void AddToProgressGuide(int scenarioID)
        {
            campagin_.AddToProgressGuide(scenarioID);
            myPlayerPrefs.SaveScenarioRecord(campagin_.ToJsonObject());
        }
        /// <summary>
        /// Replaces both lists from the scenario record. A null record empties them.
        /// </summary>
        public void InitProgressedScenario()
        {
            campagin_.FromJsonObject( myPlayerPrefs.LoadScenarioRecord( ) );
        }

        public long VER { get { return info.ver; } }
        public ulong UUID { get { return info.uuid; } }
        public Info MyInfo { get { return info; } }

        #region Battery EnterResource
        /// <summary>
        /// Creates and registers an empty battery for a missing type, so callers always get an
        /// object back.
        /// </summary>
        public Battery GetBattery( MyData.Data.eTicketType _Type )
        {
            if ( info.battery.ContainsKey( _Type ) == false )
            {
                Battery battery = new Battery( _Type );
                info.battery.Add( _Type, battery );
            }
            return info.battery[_Type];
        }

        /// <summary>
        /// A zero cost always passes and an unknown type always fails. Reading Count first adds any
        /// recharge that is due.
        /// </summary>
        public bool CheckBattery( MyData.Data.eTicketType _Type, int _Value )
        {
            if ( _Value == 0 )
            {
                return true;
            }
            if ( info.battery.ContainsKey( _Type ) && _Value <= info.battery[_Type].Count )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 for types that have no battery yet.
        /// </summary>
        public long BatteryFullChargeTime( MyData.Data.eTicketType _Type )
        {
            if ( info.battery.ContainsKey( _Type ) )
            {
                return info.battery[_Type].FullChargeTime;
            }
            return 0;
        }
        #endregion

        #region Money
        /// <summary>
        /// Coin is compared against gold. Any cost type other than Gem, Coin and BP returns false.
        /// </summary>
        public bool CheckCost( MyData.Data.eCostType _type, int _Value )
        {
            if ( _type == MyData.Data.eCostType.Gem )
            {
                if ( info.gem >= _Value )
                {
                    return true;
                }
            }
            else if ( _type == MyData.Data.eCostType.Coin )
            {
                if ( info.gold >= _Value )
                {
                    return true;
                }
            }
            else if ( _type == MyData.Data.eCostType.BP )
            {
                if ( info.bp >= _Value )
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region UserData
        /// <summary>
        /// The getter returns the saved selection only if it is an indexed owned car, and otherwise
        /// the first owned car, so at least one owned car must exist. The setter stores the id,
        /// saves and fires onChangeSelectedMyCar.
        /// </summary>
        public int SelectedMyCarJoint
        {
            get 
            {
                if(CarJointList.ContainsKey(info.selectCar) == true) 
                {
                    return info.selectCar;
                }
                return CarTableDataList[0].CarJointID; 
            }
            set 
            {
                info.selectCar = value;
                Save();
                if ( onChangeSelectedMyCar != null )
                {
                    onChangeSelectedMyCar.Invoke();
                }
            }
        }
        /// <summary>
        /// Chooses by the provider id on NetworkManager: the FB email, the second provider's id, or
        /// the guest id.
        /// </summary>
        public string MyEmail
        {
            get
            {
                if( Constants.facebook.Equals( NetworkManager.Instance.pid ) )
                {
                    return FaceBookMgr.Ins.user_email;
                }
                else if( Constants.dorsaren.Equals( NetworkManager.Instance.pid ) )
                {
                    return NetworkManager.Instance.Wegoid;
                }
                return NetworkManager.Instance.Guestid;
            }
        }
        /// <summary>
        /// Makes the same choice through NetworkManager's provider flags, returning the FB id
        /// instead of an email.
        /// </summary>
        public string MyID
        {
            get
            {
                if ( NetworkManager.Instance.IsFacebookID )
                {
                    return NetworkManager.Instance.Facebookid;
                }
                else if ( NetworkManager.Instance.IsRalvanexID )
                {
                    return NetworkManager.Instance.Wegoid;
                }
                return NetworkManager.Instance.Guestid;
            }
        }

        /// <summary>
        /// Each of these setters writes the whole file on every assignment.
        /// </summary>
        public string Nickname
        {
            get { return info.DescInfo.nickname; }
            set
            {
                info.DescInfo.nickname = value;
                Save();
            }
        }
        public int Coin
        {
            get { return info.gold; }
            set
            {
                info.gold = value;
                Save();
            }
        }
        public int Gem
        {
            get { return info.gem; }
            set
            {
                info.gem = value;
                Save();
            }
        }
        public int Bp
        {
            get { return info.bp; }
            set
            {
                info.bp = value;
                Save();
            }
        }
        public int Level
        {
            get { return info.level; }
        }
        public bool IsLevelUp
        {
            get { return info.IsLevelUp; }
        }
        public int Exp
        {
            get { return info.exp; }
            set
            {
                info.exp = value;
                Save();
            }
        }
        public string Country
        {
            get { return info.DescInfo.country; }
            set
            {
                info.DescInfo.country = value;
                Save();
            }
        }

        public int Vip_level
        {
            get { return info.vip_level; }
        }
        public int Vip_exp
        {
            get { return info.vip_exp; }
        }

        /// <summary>
        /// Unlike the other setters, this one does not save.
        /// </summary>
        public string PicUrl
        {
            get { return info.DescInfo.pic_url; }
            set { info.DescInfo.pic_url = value; }
        }

        public Texture2D Tex_Pic
        {
            get { return info.DescInfo.tex_pic; }
        }
        /// <summary>
        /// Starts the download coroutine on this component. See DescInfo.ResetPicture for when the
        /// callback runs.
        /// </summary>
        public void GetTex_Pic( DelegateCallback<Texture2D> _Callback )
        {
            StartCoroutine( info.DescInfo.ResetPicture( _Callback ) );
        }
        #endregion

        #region RC
        /// <summary>
        /// Sets NewCompleteRcBook when any collection not yet in RcBook_CompleteList is fully
        /// owned, stopping at the first such collection. uRcBookBtn is told to refresh in either
        /// case.
        /// </summary>
        public void CheckCompleteRcBook()
        {
            MyData.Data.RV3_RCCollectTable[] rcTableArray = MyData.Data.DataManager.GetRV3_RCCollectTables();
            for(int i = 0; i < rcTableArray.Length; ++i)
            {
                if(RcBook_CompleteList.Contains(rcTableArray[i].ID))
                {
                    continue;
                }

                if(CheckRcBookItem(rcTableArray[i]))
                {
                    NewCompleteRcBook = true;
                    uRcBookBtn.CheckBtn();
                    return;
                }
            }
            NewCompleteRcBook = false;
            uRcBookBtn.CheckBtn();
        }

        /// <summary>
        /// Every one of the fifteen slots holding a positive joint id must be owned. Empty slots
        /// are ignored, so a table with no filled slots counts as complete.
        /// </summary>
        private bool CheckRcBookItem(MyData.Data.RV3_RCCollectTable _table)
        {
            if(_table.CollectRC1 > 0 && CheckHaveCar(_table.CollectRC1) == false )
            {
                return false;
            }
            if(_table.CollectRC2 > 0 && CheckHaveCar(_table.CollectRC2) == false )
            {
                return false;
            }
            if(_table.CollectRC3 > 0 && CheckHaveCar(_table.CollectRC3) == false )
            {
                return false;
            }
            if(_table.CollectRC4 > 0 && CheckHaveCar(_table.CollectRC4) == false )
            {
                return false;
            }
            if(_table.CollectRC5 > 0 && CheckHaveCar(_table.CollectRC5) == false )
            {
                return false;
            }
            if(_table.CollectRC6 > 0 && CheckHaveCar(_table.CollectRC6) == false )
            {
                return false;
            }
            if(_table.CollectRC7 > 0 && CheckHaveCar(_table.CollectRC7) == false )
            {
                return false;
            }
            if(_table.CollectRC8 > 0 && CheckHaveCar(_table.CollectRC8) == false )
            {
                return false;
            }
            if(_table.CollectRC9 > 0 && CheckHaveCar(_table.CollectRC9) == false )
            {
                return false;
            }
            if(_table.CollectRC10 > 0 && CheckHaveCar(_table.CollectRC10) == false )
            {
                return false;
            }
            if(_table.CollectRC11 > 0 && CheckHaveCar(_table.CollectRC11) == false )
            {
                return false;
            }
            if(_table.CollectRC12 > 0 && CheckHaveCar(_table.CollectRC12) == false )
            {
                return false;
            }
            if(_table.CollectRC13 > 0 && CheckHaveCar(_table.CollectRC13) == false )
            {
                return false;
            }
            if(_table.CollectRC14 > 0 && CheckHaveCar(_table.CollectRC14) == false )
            {
                return false;
            }
            if(_table.CollectRC15 > 0 && CheckHaveCar(_table.CollectRC15) == false )
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Social friend entry built from a profile object's id, name and picture.
        /// </summary>
        [System.Serializable]
        public class FBFriend
        {
            public string token;
            public string nickname;
            public string pic_url;
            string oldpic_url;
            public Texture2D tex_pic;

            public bool IsSelected = false;
            /// <summary>
            /// The nickname is passed through Constants.DecodeEncodedNonAsciiCharacters, and
            /// escaped slashes in the picture URL are turned back into plain slashes.
            /// picture.data.url must exist.
            /// </summary>
            public FBFriend(JSONObject _json)
            {
                this.token = _json.GetString("id");
                string nickname = _json.GetString("name");
                this.nickname = Constants.DecodeEncodedNonAsciiCharacters( nickname );

                string picUrl = _json.GetObject("picture").GetObject("data").GetString("url");
                this.pic_url = picUrl.Replace("\\/", "/");
            }

            /// <summary>
            /// Downloads only when pic_url differs from the last URL tried, so repeated calls reuse
            /// tex_pic. The callback runs exactly once: after clearing the texture on an error,
            /// otherwise at the end. An empty URL clears the texture.
            /// </summary>
            public IEnumerator ResetPicture(DelegateDefault _Callback = null)
            {
                if( oldpic_url != pic_url )
                {
                    oldpic_url = pic_url;
                    if( pic_url != null && pic_url.Length > 0 )
                    {
                        WWW www = new WWW(this.pic_url);
                        yield return www;
                        if (null != www.error)
                        {
                            tex_pic = null;
                            if( _Callback != null )
                            {
                                _Callback();
                            }
                            yield break;
                        }

                        if (www.isDone)
                        {
                            tex_pic = www.texture;
                        }
                    }
                    else
                    {
                        tex_pic = null;
                    }
                }
                if( _Callback != null )
                {
                    _Callback();
                }
            }

            /// <summary>
            /// Case-sensitive substring match on the decoded nickname.
            /// </summary>
            public bool ContainsNickname(string _name)
            {
                return nickname.Contains(_name);
            }
        }


        /// <summary>
        /// Another player's detail view, rebuilt from their snapshot: stage records, owned cars,
        /// top car and limit-mode clear totals.
        /// </summary>
        [System.Serializable]
        public class FriendInfo
        {
            public int ProgressChapterNum = 0;
            public int ProgressStageNum = 0;

            public float _totalLimitCount = 0;
            public float _nowLimitCount = 0;

            public int maxQty = 0;
            int maxIndex = 0;

            private Dictionary<int, CampaignClearInfo> clearInfoDic_ = new Dictionary<int, CampaignClearInfo>();

            private List<Revolt3.Car.CarTableData> CarTableDataList = new List<CarTableData>();

            /// <summary>
            /// Both properties read the top car chosen in FromJsonObject, so the car list must not
            /// be empty.
            /// </summary>
            public string CarBodyName
            {
                get
                {
                    return GameManager.GetString(CarTableDataList[ maxIndex ].BodyTable.CarBodyName);
                }
            }
            public string CarBodyIcon
            {
                get
                {
                    return CarTableDataList[ maxIndex ].BodyTable.CarBodyIcon;
                }
            }

            /// <summary>
            /// Replays stage records, then rebuilds the car list and remembers the car with the
            /// highest useQty. On ties the first such car is kept. Finally it counts cleared limit
            /// stages.
            /// </summary>
            public void FromJsonObject(JSONObject _json)
            {
                if ( _json.ContainsKey( "singlestage" ) )
                {
                    JSONArray stageArr = _json.GetArray( "singlestage" );
                    if ( stageArr != null )
                    {
                        for ( int i = 0; i < stageArr.Length; ++i )
                        {
                            SetCampaignClearInfo( stageArr[ i ].Obj );
                        }
                    }
                }

                if ( _json.ContainsKey( "inventory_cars_parts" ) )
                {
                    JSONArray arr = _json.GetArray( "inventory_cars_parts" );
                    Debug.Log( "inventory_cars_parts : " + arr.ToString() );
                    CarTableDataList.Clear( );
                    maxQty = 0;
                    maxIndex = 0;
                    for ( int i = 0; i < arr.Length; ++i )
                    {
                        CarTableData table = new CarTableData( arr[ i ].Obj );
                        CarTableDataList.Add( table );

                        // 가장 레벨 높은차 찾기.
                        if ( CarTableDataList[i].useQty > maxQty )
                        {
                            maxQty = CarTableDataList[i].useQty;
                            maxIndex = i;
                        }
                    }
                }

                // 전체 제한전 클리어 수 
                MyData.Data.RV3_LimitGroupTable[] limitTables = MyData.Data.DataManager.GetRV3_LimitGroupTables();
                _nowLimitCount = 0;
                for ( int i = 0; i < limitTables.Length; ++i )
                {
                    // Each group adds its cleared-stage count only when the friend owns one of its
                    // entry cars.
                    _nowLimitCount += GetLimitOpenState( limitTables[i] );
                }

                // Example: 4 limit groups with MaxStageCount 10 give a total of 40.
                _totalLimitCount = limitTables.Length * Constants.Limit.MaxStageCount;
            }

            /// <summary>
            /// Same merge as Data.SetCampaignClearInfo, but it only updates this friend's progress
            /// and does not touch any UI.
            /// </summary>
            public void SetCampaignClearInfo( JSONObject _json )
            {
                int stageID = ( int )_json.GetNumber( "stageid" );
                CampaignClearInfo clearInfo = null;

                if ( clearInfoDic_.ContainsKey( stageID ) == false )
                {
                    clearInfo = new CampaignClearInfo();
                    clearInfoDic_.Add( stageID, clearInfo );
                }
                clearInfoDic_[ stageID ].FromJsonObject( _json );

                if ( clearInfoDic_[ stageID ].GetValue( "sucess" ) > 0 )
                {
                    MyData.Data.RV3_CampaignModeTable campagin = MyData.Data.DataManager.GetRV3_CampaignModeTable( stageID );
                    if ( campagin != null && campagin.CampaignModeType == MyData.Data.eCampaignModeType.Campaign )
                    {
                        UpdateProgressChapterStage( campagin.ChapterNum, campagin.StageNum );
                    }
                }
            }

            public void UpdateProgressChapterStage( int _chapterNum, int _stageNum )
            {
                if ( ProgressChapterNum < _chapterNum )
                {
                    ProgressChapterNum = _chapterNum;
                    ProgressStageNum = _stageNum;
                }
                else if ( ProgressChapterNum.Equals( _chapterNum ) )
                {
                    if ( ProgressStageNum < _stageNum )
                    {
                        ProgressStageNum = _stageNum;
                    }
                }
            }

            //  1 = 클리어
            //  0 = 필요차량보유
            // -1 = 출전차량미보유
            private int GetLimitOpenState( MyData.Data.RV3_LimitGroupTable _table )
            {
                // Returns the number of cleared stages from StartID upward, between 0 and
                // MaxStageCount, or 0 when none of the six entry cars is owned.
                if ( CheckHaveCar( _table.EnterCar1, _table.EnterCar2, _table.EnterCar3, _table.EnterCar4, _table.EnterCar5, _table.EnterCar6 ) )
                {
                    int clearCount = 0;
                    for ( int i = 0; i < Constants.Limit.MaxStageCount; ++i )
                    {
                        if ( GetCampaignClearState( _table.StartID + i ) == 1 )
                        {
                            clearCount++;
                        }
                    }

                    return clearCount;
                }
                return 0;
            }

            //  1 = 클리어
            //  0 = 진행가능
            // -1 = 차단
            public int GetCampaignClearState( int _stageID )
            {
                // Same stage rules as Data.GetCampaignClearState, applied to this friend's
                // records.
                if ( clearInfoDic_.ContainsKey( _stageID ) )
                {
                    if ( clearInfoDic_[ _stageID ].GetValue( "sucess" ) > 0 )
                    {
                        return 1;
                    }
                    return 0;
                }

                int stageNum = _stageID % 10;
                if ( stageNum == 1 )
                {
                    return 0;
                }

                if ( clearInfoDic_.ContainsKey( _stageID - 1 ) && clearInfoDic_[ _stageID - 1 ].GetValue( "sucess" ) > 0 )
                {
                    return 0;
                }

                return -1;
            }
            /// <summary>
            /// Linear scan on jointid. True if any given id matches.
            /// </summary>
            public bool CheckHaveCar( params int[] _jointID )
            {
                for ( int i = 0; i < _jointID.Length; ++i )
                {
                    for ( int j = 0; j < CarTableDataList.Count; ++j )
                    {
                        if( CarTableDataList[ j ].jointid == _jointID[i] )
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        [System.Serializable]
        public class Friend
        {
            public string token;
            public int Level;
            public int exp;
            public int vip_level;
            public int drank1;
            public int drank2;
            public int drank3;
            public int crank1;
            public int crank2;
            public int crank3;
            public int brank1;
            public int brank2;
            public int brank3;
            public string lastlogin;
            public int laststage;
            public float RemainTime;
            public bool IsFBFriend;

            public FriendInfo Info;
            public bool IsReceiveInfoData;

            public string id;

            public DescInfo DescInfo_ = new DescInfo();

            /// <summary>
            /// IsReceiveInfoData stays false until FromJsonObjectInfo attaches the detail snapshot.
            /// </summary>
            public Friend(JSONObject _json, bool _IsFBFriend)
            {
                IsReceiveInfoData = false;
                FromJsonObject( _json, _IsFBFriend );
            }

            /// <summary>
            /// Refreshes the entry from a friend record. Optional fields such as laststage, the
            /// rank counts and id keep their previous values when absent, while pic_url is reset to
            /// empty. IsFBFriend is always overwritten with the given flag.
            /// </summary>
            public void FromJsonObject(JSONObject _json, bool _IsFBFriend)
            {
                if ( DescInfo_ == null )
                {
                    DescInfo_ = new DescInfo();
                }
                this.IsFBFriend = _IsFBFriend;
                if( _json.ContainsKey("pic_url") )
                {
                    DescInfo_.pic_url = _json.GetString("pic_url");
                }
                else
                {
                    DescInfo_.pic_url = string.Empty;
                }

                if( _json.ContainsKey("laststage") )
                {
                    this.laststage = (int)_json.GetNumber("laststage");
                }
                this.token = _json.GetString("token");
                DescInfo_.nickname = _json.GetString("username");
                DescInfo_.country = _json.GetString("country");
                this.Level = (int)_json.GetNumber("level");
                this.exp = (int)_json.GetNumber("exp");
                this.vip_level = (int)_json.GetNumber("vip_level");
                this.lastlogin = _json.GetString("lastlogin");
                
                if( _json.ContainsKey("drank_1") )
                {
                    this.drank1 = (int)_json.GetNumber("drank_1");
                }
                if( _json.ContainsKey("drank_2") )
                {
                    this.drank2 = (int)_json.GetNumber("drank_2");
                }
                if( _json.ContainsKey("drank_3") )
                {
                    this.drank3 = (int)_json.GetNumber("drank_3");
                }
                if( _json.ContainsKey("crank_1") )
                {
                    this.crank1 = (int)_json.GetNumber("crank_1");
                }
                if( _json.ContainsKey("crank_2") )
                {
                    this.crank2 = (int)_json.GetNumber("crank_2");
                }
                if( _json.ContainsKey("crank_3") )
                {
                    this.crank3 = (int)_json.GetNumber("crank_3");
                }
                if( _json.ContainsKey("brank_1") )
                {
                    this.brank1 = (int)_json.GetNumber("brank_1");
                }
                if( _json.ContainsKey("brank_2") )
                {
                    this.brank2 = (int)_json.GetNumber("brank_2");
                }
                if( _json.ContainsKey("brank_3") )
                {
                    this.brank3 = (int)_json.GetNumber("brank_3");
                }
                if ( _json.ContainsKey("id") )
                {
                    this.id = _json.GetString("id");
                }

            }
            /// <summary>
            /// Creates Info on the first call and reuses it afterwards.
            /// </summary>
            public void FromJsonObjectInfo(JSONObject _json)
            {
                IsReceiveInfoData = true;
                if ( Info == null )
                    Info = new FriendInfo();
                Info.FromJsonObject( _json );
            }
        }

        #region AdsInfo
        public class TotalRace
        {
            public int totalRange_ = 0;
            /// <summary>
            /// Loading also reports the distance to the RaceDistance leaderboard.
            /// </summary>
            public void FromJsonObject(JSONObject _json)
            {
                totalRange_ = (int)_json.GetNumber( "range" );
                NativeServiceMgr.Instance.SetLeaderboard( eLeaderboardType.RaceDistance, totalRange_ ); ;
            }

            public JSONObject ToJsonObject()
            {
                JSONObject jsonObject = new JSONObject();
                jsonObject.Add( "range", (double)totalRange_ );
                return  jsonObject;
            }
        }

        public class AttendenceInfo
        {
            public int key;                                 // 지급받은 최근 day key
            public MyData.Data.eAttendanceRewardType rewordType;// 보상 타입 (재화, 아이템)
            public int rewardIndex;                         // 보상한 타입별 인덱스(coin, itemList(index)
            public int rewardValue;                         // 보상 값
        }

        public class EventAttendenceInfo
        {
            public int eventID;
            public int eventDate;
        }

        public class AdsInfo
        {
            public int rewardCoinCount;
            public int rewardGemCount;
            public int rewardOfferCount;

            public DateTime refreshTime_Coin;
            public DateTime refreshTime_Gem;
            public DateTime refreshTime_Offer;
        }
        #endregion

        #region Challenge
        public class MissionInfo
        {
            public enum eType
            {
                DAILYMISSION = 0,   // 일일 미션
                CHALLENGE = 1,   // 이벤트
                DAILY = DAILYMISSION,
            }

            public enum eCompleteType
            {
                Progress = 0,       // 진행중
                Success = 1,        // 미션 성공 (보상 받기 가능)
                Completion = 2,     // 보상 받음 (종료)
            }
            
            // 도전과제 서버 플래그 (1=이벤트 미션이 설정 또는 변경되었으면, 2=이벤트 도전과제가 개시되었으면, 3=도전과제가 변경되었다면
            public enum eFlag
            {
                EVENT_DAILY_CHANGE = 1,
                EVENT_CHALLENGE_OPEN = 2,
                EVENT_CHALLENGE_CHANGE = 3,
            }

            public int        id_;              // default notnull
            public eCompleteType       reward_;          // default 0 : progress, 1: success, 2: complete
            public int        qty_;           // q
            public float      progress_;          // progress
            /// <summary>
            /// progress_ is qty_ mapped onto 0..1 against the table target, with clamping. Target
            /// 10 and qty 4 give 0.4, and qty 15 gives 1. A missing table gives 0.
            /// </summary>
            public MissionInfo( JSONObject _json, eType _type )
            {
                id_ = (int)_json.GetNumber( "id" );
                reward_ = (eCompleteType)(int)_json.GetNumber( "reward" );
                qty_ = (int)_json.GetNumber( "qty" );
                if ( _type == eType.DAILYMISSION )
                {
                    MyData.Data.RV3_DailyChallangeTable infoTable = MyData.Data.DataManager.GetRV3_DailyChallangeTable( id_ );
                    if ( infoTable != null )
                    {
                        progress_ = Mathf.InverseLerp( 0, infoTable.DCCount, qty_ );
                    }
                    else
                    {
                        progress_ = 0f;
                    }
                }
                else
                {
                    MyData.Data.RV3_EventChallangeTable infoTable = MyData.Data.DataManager.GetRV3_EventChallangeTable( id_ );
                    if ( infoTable != null )
                    {
                        progress_ = Mathf.InverseLerp( 0, infoTable.ECCount, qty_ );
                    }
                    else
                    {
                        progress_ = 0f;
                    }
                }
            }

            /// <summary>
            /// Creates an unstarted mission from an event challenge table.
            /// </summary>
            public MissionInfo(MyData.Data.RV3_EventChallangeTable _table)
            {
                id_ = _table.ID;
                reward_ = eCompleteType.Progress;
                qty_ = 0;
                progress_ = 0;
            }
        }
        #endregion

        public class Item
        {
            public MyData.Data.eMaterialType Type ;
            public int Count ;
        }

        public class ContainerItemInfo
        {
            public int ID;
            public int ItemID;
            public int OpenTime;
            public int Count;
            public bool IsOpen;
            public DateTime RewardTime;

            /// <summary>
            /// Copies the id, item and open time from the container table. A missing table logs an
            /// error and leaves every field at its default.
            /// </summary>
            public ContainerItemInfo(int _ID)
            {
                MyData.Data.RV3_MultiPlayContainerTable table = MyData.Data.DataManager.GetRV3_MultiPlayContainerTable(_ID);
                if(table == null)
                {
                    Debug.LogError("ContainerItem is null : " + _ID);
                    return;
                }

                ID = table.ID;
                ItemID = table.StringID;
                OpenTime = table.ReqTime;
                Count = 0;
                RewardTime = DateClass.Now;
                IsOpen = false;
            }

            /// <summary>
            /// RewardTime is now plus the remaining seconds. For example, 90 puts it 1.5 minutes
            /// ahead.
            /// </summary>
            public ContainerItemInfo(int _ID, int _Count, int _RemainTime, bool _IsOpen)
            {
                MyData.Data.RV3_MultiPlayContainerTable table = MyData.Data.DataManager.GetRV3_MultiPlayContainerTable( _ID );
                if ( table == null )
                {
                    Debug.LogError( "ContainerItem is null : " + _ID );
                    return;
                }
                ID = table.ID;
                ItemID = table.StringID;
                OpenTime = table.ReqTime;
                Count = _Count;
                RewardTime = DateClass.Now.AddSeconds((double)_RemainTime);
                IsOpen = _IsOpen;
            }

            /// <summary>
            /// Applies the same time rule to an existing slot.
            /// </summary>
            public void Set( int _count, int _remainTime, bool _isOpen )
            {
                Count = _count;
                RewardTime = DateClass.Now.AddSeconds( (double)_remainTime );
                IsOpen = _isOpen;
            }
            public void SetOff()
            {
                IsOpen = false;
            }
        }

        public class MailItem
        {
            public enum eType
            {
                WGP = 1,    // WGP레이스 보상
                EVENT = 2,  // 이벤트 보상
                MESSAGE = 3,// 쿠폰
                CONTAINER = 4,  // 상자 보상
                BUY_PACKAGE = 5,    // 패키지 구입 보상
                PVP = 6,            // 멀티 레이스 보상
            }

            public int index_;
            public eType type_;    // 1. WGP, 2. Event 3. Coupon 
            public string title_;  // default notnull ''
            public string value_;  // body message
            public MyData.Data.eRewardType rewardType_; // item type
            public int itemId_;
            public int rewardQty_;   // q
            public DateTime expireDate_;
            public MailItem(){}

            /// <summary>
            /// item_type must be an exact eRewardType name. Monthly rewards always carry a quantity
            /// of 1. A date that does not match the exact pattern leaves expireDate_ at
            /// DateTime.MinValue.
            /// </summary>
            public void FromJsonObject(JSONObject _json)
            {
                index_ = (int)_json.GetNumber("index");
                int type = (int)_json.GetNumber("type");
                type_ = (eType)type;
                title_ = _json.GetString("title");
                value_ = _json.GetString("msg");
                rewardType_ = (MyData.Data.eRewardType)Enum.Parse(typeof(MyData.Data.eRewardType), _json.GetString("item_type"));
                itemId_ = (int)_json.GetNumber("item_Id");
                if(rewardType_ == MyData.Data.eRewardType.Monthly)
                {
                    rewardQty_ = 1;
                }
                else
                {
                    rewardQty_ = (int)_json.GetNumber("qty");
                }
                
                string dateFormatString = "yyyy-MM-dd HH:mm:ss"; // Your own date format
                DateTime.TryParseExact(_json.GetString("date"), dateFormatString, null, DateTimeStyles.None, out expireDate_);
            }
        }

        [System.Serializable]
        public class RankItem
        {
            public ulong uuid;
            public int rank;
            public string pic_url;
            public string acesstoken;
            public string nickname;
            public string country;
            public int Level;
            public int score;
            public int carId;
            public int race_count;

            public RankItem()
            {
            }
            /// <summary>
            /// pic_url defaults to an empty string when absent.
            /// </summary>
            public void FromJsonObject( JSONObject _json )
            {
                uuid = (ulong)_json.GetNumber("uuid");
                rank = (int)_json.GetNumber("rank");
                if(_json.ContainsKey("pic_url"))
                {
                    pic_url = _json.GetString("pic_url");
                }
                else
                {
                    pic_url = string.Empty;
                }
                nickname = _json.GetString("nickname");
                country = _json.GetString("country");
                Level = (int)_json.GetNumber("level");
                score = (int)_json.GetNumber("score");
                carId = (int)_json.GetNumber("carId");
                race_count = (int)_json.GetNumber("race_count");
            }

            /// <summary>
            /// Compares against the current player's uuid.
            /// </summary>
            public bool IsMe
            {
                get
                {
                    return GameManager.Instance.UserData.UUID == uuid ? true : false;
                }
            }
        }

        #region
        public class ShopRandomItem
        {
            public int id_;
            public int itemId_;
            public bool sold_;
            public int time_;
            public int count_;
            public int qty_;
            public int total_;
            public int price_;
            public MyData.Data.eCostType priceType_;
            public float moreRate_;
            public float discountRate_;
        }

        public class ShopRandomSet
        {
            public long refreshTime_;
            public int refreshCount_;
            
            public MyData.Data.eCostType priceType_;
            public int price_;

            public ShopRandomSet(JSONObject _obj)
            {
                if(_obj == null)
                {
                    Debug.Log("ShopRandomSet == null!!");
                    return;
                }
                refreshTime_ = (long)_obj.GetNumber("refresh_time");
                refreshCount_ = (int)_obj.GetNumber("count");

                priceType_ = (MyData.Data.eCostType)Enum.Parse(typeof(MyData.Data.eCostType), _obj.GetString("shopRefreshType"));
                price_ = (int)_obj.GetNumber("price");
            }
        }

        public class ShopData
        {
            public MyData.Data.RV3_ShopGoodsTable[] CoinList_;
            public MyData.Data.RV3_ShopGoodsTable[] GemList_;
            public MyData.Data.RV3_ShopGoodsTable[] CoinPackList_;
            public MyData.Data.RV3_ShopGoodsTable[] MonthlyList_;

            public List<ShopRandomItem> BpList_ = new List<ShopRandomItem>();

            public List<ShopRandomItem> AfterList_ = new List<ShopRandomItem>();

            public ShopRandomSet BpSet_;
            public ShopRandomSet AfterSet_;

            private Dictionary<int, int> packageBuyCount_ = new Dictionary<int, int>();

            /// <summary>
            /// Replaces the chosen list with the array's items, in array order.
            /// </summary>
            public void InitRandomItem(JSONArray _array, bool _bpShop)
            {
                if(_bpShop)
                {
                    BpList_.Clear();
                }
                else
                {
                    AfterList_.Clear();
                }
                for(int i = 0; i < _array.Length; ++i)
                {
                    JSONObject json = _array[i].Obj;
                    ShopRandomItem item = new ShopRandomItem();
                    item.id_ = (int)json.GetNumber("id");
                    item.itemId_ = (int)json.GetNumber("itemId");
                    item.sold_ = json.GetBoolean("sold");
                    item.count_ = (int)json.GetNumber("count");
                    item.qty_ = (int)json.GetNumber("qty");
                    item.total_ = (int)json.GetNumber("total");
                    item.price_ = (int)json.GetNumber("price");
                    item.priceType_ = (MyData.Data.eCostType)Enum.Parse(typeof(MyData.Data.eCostType), json.GetString("price_type"));
                    item.moreRate_ = (float)json.GetNumber("more");
                    item.discountRate_ = (float)json.GetNumber("sale");
                    if(_bpShop)
                    {
                        BpList_.Add(item);
                    }
                    else
                    {
                        AfterList_.Add(item);
                    }
                }
            }
            /// <summary>
            /// Replaces list entries whose id matches. An id not already listed is not added.
            /// </summary>
            public void InitRandomItem(JSONObject _shopObj, bool _bpShop)
            {
                ShopRandomItem item = new ShopRandomItem();
                item.id_ = (int)_shopObj.GetNumber("id");
                item.itemId_ = (int)_shopObj.GetNumber("itemId");
                item.sold_ = _shopObj.GetBoolean("sold");
                item.count_ = (int)_shopObj.GetNumber("count");
                item.qty_ = (int)_shopObj.GetNumber("qty");
                item.total_ = (int)_shopObj.GetNumber("total");
                item.price_ = (int)_shopObj.GetNumber("price");
                item.priceType_ = (MyData.Data.eCostType)Enum.Parse(typeof(MyData.Data.eCostType), _shopObj.GetString("price_type"));
                item.moreRate_ = (float)_shopObj.GetNumber("more");
                item.discountRate_ = (float)_shopObj.GetNumber("sale");

                if(_bpShop)
                {
                    for(int i = 0; i < BpList_.Count; ++i)
                    {
                        if( BpList_[i].id_ == item.id_)
                        {
                            BpList_[i] = item;
                        }
                    }
                }
                else
                {
                    for(int i = 0; i < AfterList_.Count; ++i)
                    {
                        if( AfterList_[i].id_ == item.id_)
                        {
                            AfterList_[i] = item;
                        }
                    }
                }
            }

            /// <summary>
            /// Keeps goods with a positive slot, ordered by slot ascending. Every id must exist in
            /// the goods table.
            /// </summary>
            public void InitCoinItem(JSONArray _array)
            {
                List<MyData.Data.RV3_ShopGoodsTable> tableList = new List<MyData.Data.RV3_ShopGoodsTable>();
                for(int i = 0; i < _array.Length; ++i)
                {
                    JSONObject json = _array[i].Obj;
                    int id = (int)json.GetNumber("id");
                    MyData.Data.RV3_ShopGoodsTable table = MyData.Data.DataManager.GetRV3_ShopGoodsTable(id);
                    if(table.GoodsSlot > 0)
                    {
                        tableList.Add(table);
                    }
                }
                tableList.Sort(SortShopItem);
                CoinList_ = tableList.ToArray();
            }
            public void InitGemItem(JSONArray _array)
            {
                List<MyData.Data.RV3_ShopGoodsTable> tableList = new List<MyData.Data.RV3_ShopGoodsTable>();
                for(int i = 0; i < _array.Length; ++i)
                {
                    JSONObject json = _array[i].Obj;
                    int id = (int)json.GetNumber("id");
                    MyData.Data.RV3_ShopGoodsTable table = MyData.Data.DataManager.GetRV3_ShopGoodsTable(id);
                    if(table.GoodsSlot > 0)
                    {
                        tableList.Add(table);
                    }
                }
                tableList.Sort(SortShopItem);
                GemList_ = tableList.ToArray();
            }
            /// <summary>
            /// Filters by coin price instead of by slot.
            /// </summary>
            public void InitCoinPackageItem(JSONArray _array)
            {
                List<MyData.Data.RV3_ShopGoodsTable> tableList = new List<MyData.Data.RV3_ShopGoodsTable>();
                for(int i = 0; i < _array.Length; ++i)
                {
                    JSONObject json = _array[i].Obj;
                    int id = (int)json.GetNumber("id");
                    MyData.Data.RV3_ShopGoodsTable table = MyData.Data.DataManager.GetRV3_ShopGoodsTable(id);
                    if(table.GoodsPriceType == MyData.Data.eCostType.Coin)
                    {
                        tableList.Add(table);
                    }
                }
                tableList.Sort(SortShopItem);
                CoinPackList_ = tableList.ToArray();
            }
            /// <summary>
            /// Records per-item purchase counts, overwriting earlier values. Without packageBuyList
            /// nothing changes.
            /// </summary>
            public void InitPackageItem( JSONObject _obj)
            {
                if(_obj.ContainsKey("packageBuyList") == false)
                {
                    return;
                }
                JSONArray jsonArray = _obj.GetArray("packageBuyList");
                for(int i = 0; i < jsonArray.Length; ++i)
                {
                    JSONObject json = jsonArray[i].Obj;
                    int itemId = (int)json.GetNumber("itemId");
                    int count = (int)json.GetNumber("count");
                    if(packageBuyCount_.ContainsKey(itemId))
                    {
                        packageBuyCount_[itemId] = count;
                    }
                    else
                    {
                        packageBuyCount_.Add(itemId, count);
                    }
                }
            }
            /// <summary>
            /// Returns the purchases left: the total minus recorded buys. For example, 3 allowed
            /// and 1 bought gives 2. Items with no record return the full total.
            /// </summary>
            public int GetPackageItemBuyCount(int _id, int _totalCount)
            {
                if(packageBuyCount_.ContainsKey(_id))
                {
                    return _totalCount - packageBuyCount_[_id];
                }
                return _totalCount;
            }

            public void InitMonthlyItem(JSONArray _array)
            {
                List<MyData.Data.RV3_ShopGoodsTable> tableList = new List<MyData.Data.RV3_ShopGoodsTable>();
                for(int i = 0; i < _array.Length; ++i)
                {
                    JSONObject json = _array[i].Obj;
                    int id = (int)json.GetNumber("id");
                    MyData.Data.RV3_ShopGoodsTable table = MyData.Data.DataManager.GetRV3_ShopGoodsTable(id);
                    if(table.GoodsSlot > 0)
                    {
                        tableList.Add(table);
                    }
                }
                tableList.Sort(SortShopItem);
                MonthlyList_ = tableList.ToArray();
            }

            /// <summary>
            /// A higher slot sorts later. Every other case returns -1, including equal slots.
            /// </summary>
            private int SortShopItem(MyData.Data.RV3_ShopGoodsTable _table1, MyData.Data.RV3_ShopGoodsTable _table2)
            {
                if(_table1.GoodsSlot > _table2.GoodsSlot)
                {
                    return 1;
                }
                return -1;
            }
        }
        #endregion

        public class ExclusiveItemInfo
        {
            public int standardCount_;
            public int premiumCount_;
            public DateTime refreshTime_Standard_;
            public DateTime refreshTine_Premium_;
        }

        /// <summary>
        /// Stage record: play and buy counters with their dates, plus any other numeric keys, kept
        /// by name in values_.
        /// </summary>
        [Serializable]
        public class CampaignClearInfo
        {
            public int play_count;
            public int buy_count;
            public DateTime update_date;
            public DateTime buy_date;

            public CampaignClearInfo(){}

            Dictionary<string, int> values_ = new Dictionary<string, int>();

            /// <summary>
            /// Dates that fail to parse fall back to DateClass.Now. Every other unrecognised key is
            /// read as a number and stored, so stageid and sucess live in values_.
            /// </summary>
            public void FromJsonObject(JSONObject _json)
            {
                var enumerator = _json.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    if(enumerator.Current.Key == "update_date")
                    {
                        if ( !DateTime.TryParse(enumerator.Current.Value.Str, out update_date ) )
                        {
                            update_date = DateClass.Now;
                        }
                    }
                    else if ( enumerator.Current.Key == "buy_date" )
                    {
                        if ( !DateTime.TryParse(enumerator.Current.Value.Str, out buy_date ) )
                        {
                            buy_date = DateClass.Now;
                        }
                    }
                    else if(enumerator.Current.Key == "play_count")
                    {
                        this.play_count = (int)enumerator.Current.Value.Number;
                    }
                    else if(enumerator.Current.Key == "buy_count")
                    {
                        this.buy_count = (int)enumerator.Current.Value.Number;
                    }
                    else
                    {
                        SetValue(enumerator.Current.Key, (int)enumerator.Current.Value.Number);
                    }
                }
            }
            /// <summary>
            /// Dates are written with DateTime.ToString and read back with TryParse.
            /// </summary>
            public JSONObject ToJsonObject()
            {
                JSONObject json = new JSONObject();
                json.Add("update_date", this.update_date.ToString());
                json.Add("play_count", (double)this.play_count);
                json.Add("buy_count", (double)this.buy_count );
                json.Add("buy_date", this.buy_date.ToString() );
                var enumerator = values_.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    json.Add(enumerator.Current.Key, (double)enumerator.Current.Value);
                }
                return json;
            }

            public void SetValue(string _key, int _value)
            {
                if(values_.ContainsKey(_key) == true)
                {
                    values_[_key] = _value;
                }
                else
                {
                    values_.Add(_key, _value);
                }
            }

            /// <summary>
            /// Returns -1 for a missing key.
            /// </summary>
            public int GetValue(string _key)
            {
                if(values_.ContainsKey(_key) == true)
                {
                    return values_[_key];
                }
                return -1;
            }
        }

        /// <summary>
        /// Scenario and guide progress, stored as string keys and saved under scenariolist and
        /// guidelist.
        /// </summary>
        [Serializable]
        private class Campaign
        {
            List<string> progressScenarioList_ = new List<string>();
            List<string> progressGuideList_ = new List<string>();

            public void FromJsonObject(JSONObject json)
            {
                progressScenarioList_.Clear();
                progressGuideList_.Clear();
                if( json == null )
                {
                    return;
                }
                if(json.ContainsKey("scenariolist"))
                {
                    JSONArray jsonArray = json.GetArray("scenariolist");
                    for(int i = 0; i < jsonArray.Length; ++i)
                    {
                        progressScenarioList_.Add(jsonArray[i].Str);
                    }
                }
                if(json.ContainsKey("guidelist"))
                {
                    JSONArray jsonArray = json.GetArray("guidelist");
                    for(int i = 0; i < jsonArray.Length; ++i)
                    {
                        progressGuideList_.Add(jsonArray[i].Str);
                    }
                }
            }

            public JSONObject ToJsonObject()
            {
                JSONObject json = new JSONObject();

                JSONArray scenarioArray = new JSONArray();
                for(int i = 0; i < progressScenarioList_.Count; ++i)
                {
                    scenarioArray.Add(new JSONValue(progressScenarioList_[i]));
                }

                JSONArray guideArray = new JSONArray();
                for(int i = 0; i < progressGuideList_.Count; ++i)
                {
                    guideArray.Add(new JSONValue(progressGuideList_[i]));
                }

                json.Add("scenariolist", scenarioArray);
                json.Add("guidelist", guideArray);

                return json;
            }

            public bool IsProgressedScenario( int _chapterNum, int _stageNum, MyData.Data.eScenarioPosition _position )
            {
                return progressScenarioList_.Contains(GetScenarioHashCode(_chapterNum, _stageNum, _position)) ;
            }

            public void AddToProgressScenario( int _chapterNum, int _stageNum, MyData.Data.eScenarioPosition _position )
            {
                progressScenarioList_.Add( GetScenarioHashCode(_chapterNum, _stageNum, _position) );
            }

            public bool IsProgressedGuide( int scenarioID )
            {
                return  progressGuideList_.Contains(scenarioID.ToString()) ;
            }

            public void AddToProgressGuide( int scenarioID )
            {
                progressGuideList_.Add(scenarioID.ToString());
            }

            /// <summary>
            /// The key is chapter and stage padded to two digits plus the position name. For
            /// example, chapter 3 stage 7 uses 03 and 07, combined with Values.MakeString.
            /// </summary>
            string GetScenarioHashCode( int _chapterNum, int _stageNum, MyData.Data.eScenarioPosition _position )
            {
                return Values.MakeString( _chapterNum.ToString("00"), _stageNum.ToString("00"), _position.ToString() );
            }
        }

        /// <summary>
        /// Entry resource that refills either one unit every ERRechargeTime minutes (Charge) or to
        /// full once a day. The refill is worked out lazily against Time.realtimeSinceStartup.
        /// </summary>
        [Serializable]
        public class Battery
        {
            public MyData.Data.eTicketType Key;
            private int count_;

            public float RemainTime;
            private MyData.Data.RV3_EnterResourceTable Table;

            /// <summary>
            /// Set from the VIP table by Info.ApplyVIPLevel. It starts at 0, and while it is 0
            /// Count never refills.
            /// </summary>
            public int maxCount;

            /// <summary>
            /// The first refill is due one period after creation, or a day later for the daily
            /// type. The table for the type must exist.
            /// </summary>
            public Battery( MyData.Data.eTicketType _Type )
            {
                Key = _Type;
                count_ = 0;

                Table = MyData.Data.DataManager.GetRV3_EnterResourceTable( Key );
                if ( Table.ERRechargeType == MyData.Data.eERRechargeType.Charge )
                {
                    RemainTime = Time.realtimeSinceStartup + ( Table.ERRechargeTime * 60f );
                }
                else
                {
                    RemainTime = Time.realtimeSinceStartup + 86400f;
                }
            }

            /// <summary>
            /// Adds any units that are due before returning. With ERRechargeTime 5, the period is
            /// 300 seconds. If RemainTime is 700 seconds in the past, the loop adds three units and
            /// leaves RemainTime 200 seconds ahead, stopping early once maxCount is reached. The
            /// daily type jumps to maxCount and moves RemainTime ahead by one day.
            /// </summary>
            public int Count
            {
                get
                {
                    if ( Table.ERRechargeType == MyData.Data.eERRechargeType.Charge )
                    {
                        if ( count_ < maxCount )
                        {
                            while ( RemainTime < Time.realtimeSinceStartup )
                            {
                                RemainTime += Table.ERRechargeTime * 60f;
                                ++count_;

                                if ( count_ >= maxCount )
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        if ( count_ < maxCount )
                        {
                            if ( RemainTime < Time.realtimeSinceStartup )
                            {
                                RemainTime += 86400f;
                                count_ = maxCount;
                            }
                        }
                    }

                    return count_;
                }
            }

            /// <summary>
            /// For Charge, returns the missing units times the period in seconds. For example, max
            /// 5, a stored count of 2 and 5 minutes give 900. It uses the stored count without the
            /// catch-up that Count performs. For the daily type it returns the seconds until
            /// RemainTime. Returns 0 when maxCount is 0 or there is no table.
            /// </summary>
            public long FullChargeTime
            {
                get
                {
                    if ( maxCount == 0 || Table == null )
                    {
                        return 0;
                    }
                    if ( Table.ERRechargeType == MyData.Data.eERRechargeType.Charge )
                    {
                        return ( maxCount - count_ ) * Table.ERRechargeTime * 60;
                    }
                    return (long)( RemainTime - Time.realtimeSinceStartup );
                }
            }

            /// <summary>
            /// The key must be an exact eTicketType name. For Charge, remain_time is split into
            /// whole periods added to the count and a remainder. A period of 300 and a remain_time
            /// of 700 add 2 units and put the next one 200 seconds ahead. The lobby ticket display
            /// is reset at the end, which needs LobbyManager.Instance.
            /// </summary>
            public void FromJsonObject( JSONObject _json )
            {
                Debug.Log( "Battery : " + _json.ToString() );
                Key = (MyData.Data.eTicketType)Enum.Parse( typeof( MyData.Data.eTicketType ), _json.GetString( "key" ) );
                count_ = (int)_json.GetNumber( "count" );

                Table = MyData.Data.DataManager.GetRV3_EnterResourceTable( Key );
                if ( _json.ContainsKey( "remain_time" ) )
                {
                    int resttime = (int)_json.GetNumber( "remain_time" );
                    if ( Table.ERRechargeType == MyData.Data.eERRechargeType.Charge )
                    {
                        // 계산에 의해서 넘겨주는 값이 제대로 오지 않는다.

                        int addcount = resttime / ( ( Table.ERRechargeTime * 60 ) );
                        count_ = count_ + addcount;
                        
                        int timesup = resttime % ( ( Table.ERRechargeTime * 60 ) );
                        RemainTime = Time.realtimeSinceStartup + ( Table.ERRechargeTime * 60 ) - timesup;
                    }
                    else
                    {
                        RemainTime = Time.realtimeSinceStartup + resttime;
                    }
                }
                else
                {
                    Debug.LogError( Key + " Battery Not Find remain_time_tick Key" );
                    if ( Table.ERRechargeType == MyData.Data.eERRechargeType.Charge )
                    {
                        RemainTime = Time.realtimeSinceStartup + ( Table.ERRechargeTime * 60f );
                    }
                    else
                    {
                        RemainTime = Time.realtimeSinceStartup + 86400f;
                    }
                }

                LobbyManager.Instance.SetTicket_Reset();
            }
            
        }

        /// <summary>
        /// Display profile shared by the player and by friends.
        /// </summary>
        public class DescInfo
        {
            private string nickname_;
            /// <summary>
            /// A non-zero AINameIndex makes the name a localized string looked up through
            /// GameManager.GetString. Assigning a name clears that index.
            /// </summary>
            public string nickname { get { return AINameIndex == 0 ? nickname_ : GameManager.GetString( AINameIndex ); } set { nickname_ = value; AINameIndex = 0; } }
            public string pic_url = string.Empty;

            public Texture2D tex_pic = null;
            public string country;

            public int AINameIndex = 0;
            /// <summary>
            /// Downloads pic_url on every call. On success, or with an empty URL, _CallBack
            /// receives the texture, which is null when the URL is empty. On a download error the
            /// texture is cleared and the coroutine ends without calling _CallBack.
            /// </summary>
            public IEnumerator ResetPicture( DelegateCallback<Texture2D> _CallBack )
            {
                if(pic_url != null && pic_url.Length > 0)
                {
                    WWW www = new WWW(this.pic_url);
                    yield return www;
                    if (null != www.error)
                    {
                        tex_pic = null;
                        yield break;
                    }

                    if (www.isDone)
                    {
                        tex_pic = www.texture;
                    }
                }
                else
                {
                    tex_pic = null;
                }
                _CallBack( tex_pic );
            }
        }

        /// <summary>
        /// Profile, currency and counters for one player, plus that player's batteries keyed by
        /// ticket type.
        /// </summary>
        [Serializable]
        public class Info
        {
            public ulong uuid;

            public int gold = 0;
            public int gem;
            public int bp;

            public int vip_level;
            public int vip_exp;

            public int selectCar;

            public int level = 0;
            public int exp = 0;

            public long ver;

            public long lastlogin;
            
            public Dictionary<MyData.Data.eTicketType, Battery> battery = new Dictionary<MyData.Data.eTicketType, Battery>();
            public DescInfo DescInfo = new DescInfo();

            public DateTime monthlyDate;

            public int totalrace_limit;
            public int totalrace_campaign;
            public int totalrace_gp;
            public int totalcoin;

            public int wgp_d_1st_cnt;
            public int wgp_d_2nd_cnt;
            public int wgp_d_best_ranking;
            public int wgp_c_1st_cnt;
            public int wgp_c_2nd_cnt;
            public int wgp_c_best_ranking;
            public int wgp_b_1st_cnt;
            public int wgp_b_2nd_cnt;
            public int wgp_b_best_ranking;

            public int[] multi_rank_cnt = new int[4];
            public int multi_totalLP;
            public int multi_todayLP;
            public int multi_seasonLP;

            /// <summary>
            /// Level from before the last profile load. IsLevelUp compares against it until
            /// SetLevelChapterComplete brings it up to date.
            /// </summary>
            private int oldlevel = 0;
            public bool IsLevelUp { get { return oldlevel < level; } }
            public void SetLevelChapterComplete()
            {
                oldlevel = level;
            }

            /// <summary>
            /// Copies profile fields into another Info. Batteries are added by reference for each
            /// type from Battery up to Max, so both Infos share the same Battery objects. The
            /// nickname goes through the setter, which clears the target's AINameIndex.
            /// </summary>
            public void CopyUserData(ref Info _Info)
            {
                _Info.uuid = this.uuid;
                _Info.gold = this.gold;
                _Info.gem = this.gem;
                _Info.bp = this.bp;
                _Info.vip_level = this.vip_level;
                _Info.vip_exp = this.vip_exp;
                _Info.selectCar = this.selectCar;
                _Info.level = this.level;
                _Info.exp = this.exp;
                _Info.ver = this.ver;
                _Info.lastlogin = this.lastlogin;

                _Info.battery.Clear();
                for ( MyData.Data.eTicketType type = MyData.Data.eTicketType.Battery; type < MyData.Data.eTicketType.Max; ++type )
                {
                    if ( battery.ContainsKey( type ) )
                    {
                        _Info.battery.Add( type, battery[type] );
                    }
                }

                _Info.DescInfo.pic_url = this.DescInfo.pic_url;
                _Info.DescInfo.nickname = this.DescInfo.nickname;
                _Info.DescInfo.country = this.DescInfo.country;

                _Info.totalrace_campaign = this.totalrace_campaign;
                _Info.totalrace_gp = this.totalrace_gp;
                _Info.totalrace_limit = this.totalrace_limit;
                _Info.totalcoin = this.totalcoin;
            }

            /// <summary>
            /// Updates existing batteries in place and creates missing ones. Entries without a key
            /// are skipped, and each key must be an exact eTicketType name.
            /// </summary>
            public void FromJsonObjectBattery(JSONObject json)
            {
                if(json.ContainsKey("battery"))
                {
                    JSONArray batteryList = json.GetArray("battery");
                    if( batteryList != null )
                    {
                        for(int i = 0; i < batteryList.Length; ++i)
                        {
                            if(batteryList[i].Obj.ContainsKey("key"))
                            {
                                string key = batteryList[i].Obj.GetString("key");
                                
                                MyData.Data.eTicketType type = (MyData.Data.eTicketType)Enum.Parse( typeof( MyData.Data.eTicketType ), key );

                                if(battery.ContainsKey(type))
                                {
                                    battery[type].FromJsonObject(batteryList[i].Obj);
                                }
                                else
                                {
                                    Battery battery_ = new Battery( type );
                                    battery_.FromJsonObject(batteryList[i].Obj);
                                    battery.Add(type, battery_);
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// A higher vip_level opens the level-up popup with the old and new levels before the
            /// new level is stored and applied to the battery caps.
            /// </summary>
            public void FromJsonObjectChangeMoney(JSONObject _json)
            {
                if(_json.ContainsKey("change_money"))
                {
                    JSONObject moneyjson = _json.GetObject("change_money");

                    this.gold = (int)moneyjson.GetNumber("gold");
                    this.gem = (int)moneyjson.GetNumber("gem");
                    this.bp = (int)moneyjson.GetNumber("bp");
                    int newViplevel = (int)moneyjson.GetNumber("vip_level");
                    if( newViplevel > vip_level )
                    {
                        UISystem.uMsgBox_VipLevelUp.Value val = new UISystem.uMsgBox_VipLevelUp.Value( vip_level, newViplevel );
                        // 팝업 띄우기 
                        UISystem.UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_VIP_LEVELUP, val );
                    }

                    this.vip_level = newViplevel;
                    ApplyVIPLevel();
                    this.vip_exp = (int)moneyjson.GetNumber("vip_exp");

                    if ( moneyjson.ContainsKey( "total_coin" ) )
                    {
                        this.totalcoin = (int)moneyjson.GetNumber("total_coin");
                        NativeServiceMgr.Instance.SetAchieve_Coin(totalcoin);
                    }
                }
            }

            /// <summary>
            /// Reads the profile block. vip_level is applied before vip_exp, so the battery caps
            /// follow the new level. The level is raised to at least 1, and optional counters keep
            /// their previous values when absent. A missing monthly_fixed sets monthlyDate to
            /// 1900-01-01.
            /// </summary>
            public void FromJsonObjectUserData( JSONObject _json )
            {
                if(_json.ContainsKey("userdata"))
                {
                    JSONObject userdata = _json.GetObject("userdata");
                    this.uuid = (ulong)userdata.GetNumber("uuid");
                    this.gold = (int)userdata.GetNumber("gold");
                    this.gem = (int)userdata.GetNumber("gem");
                    this.bp = (int)userdata.GetNumber("bp");
                    this.vip_level = (int)userdata.GetNumber("vip_level");
                    ApplyVIPLevel();
                    this.vip_exp = (int)userdata.GetNumber("vip_exp");
                    this.selectCar = (int)userdata.GetNumber("selectCar");
                    this.ver = (long)userdata.GetNumber("ver");
                    this.DescInfo.nickname = userdata.GetString("username");
                    PlayerPrefs.SetString(Constants.PlayerPrefs.user_name, this.DescInfo.nickname);
                    this.DescInfo.country = userdata.GetString("country");
                    // Keeping the previous level here makes IsLevelUp true after any level
                    // increase.
                    this.oldlevel = this.level;
                    this.level = (int)userdata.GetNumber("level");
                    if( this.level < 1)
                    {
                        this.level = 1;
                    }
                    this.exp = (int)userdata.GetNumber("exp");

                    if(userdata.ContainsKey("pic_url"))
                    {
                        this.DescInfo.pic_url = userdata.GetString("pic_url");
                    }

                    if(userdata.ContainsKey("total_race_limit"))
                    {
                        totalrace_limit = (int)userdata.GetNumber("total_race_limit");
                        NativeServiceMgr.Instance.SetAchieve_Limit(totalrace_limit);
                    }
                    if(userdata.ContainsKey("total_race_cp"))
                    {
                        totalrace_campaign = (int)userdata.GetNumber("total_race_cp");
                        NativeServiceMgr.Instance.SetAchieve_Campaign(totalrace_campaign);
                    }
                    if(userdata.ContainsKey("total_race_dp"))
                    {
                        totalrace_gp = (int)userdata.GetNumber("total_race_dp");
                        NativeServiceMgr.Instance.SetAchieve_GP(totalrace_gp);
                    }

                    if ( userdata.ContainsKey( "total_coin" ) )
                    {
                        totalcoin = (int)userdata.GetNumber("total_coin");
                        NativeServiceMgr.Instance.SetAchieve_Coin(totalcoin);
                }

                    if(userdata.ContainsKey("drank_1"))
                    {
                        wgp_d_1st_cnt = (int)userdata.GetNumber("drank_1");
                    }

                    if ( userdata.ContainsKey( "drank_2" ) )
                    {
                        wgp_d_2nd_cnt = (int)userdata.GetNumber( "drank_2" );
                    }

                    if ( userdata.ContainsKey( "drank_3" ) )
                    {
                        wgp_d_best_ranking = (int)userdata.GetNumber( "drank_3" );
                    }

                    if ( userdata.ContainsKey( "crank_1" ) )
                    {
                        wgp_c_1st_cnt = (int)userdata.GetNumber( "crank_1" );
                    }

                    if ( userdata.ContainsKey( "crank_2" ) )
                    {
                        wgp_c_2nd_cnt = (int)userdata.GetNumber( "crank_2" );
                    }

                    if ( userdata.ContainsKey( "crank_3" ) )
                    {
                        wgp_c_best_ranking = (int)userdata.GetNumber( "crank_3" );
                    }

                    if ( userdata.ContainsKey( "brank_1" ) )
                    {
                        wgp_b_1st_cnt = (int)userdata.GetNumber( "brank_1" );
                    }

                    if ( userdata.ContainsKey( "brank_2" ) )
                    {
                        wgp_b_2nd_cnt = (int)userdata.GetNumber( "brank_2" );
                    }

                    if ( userdata.ContainsKey( "brank_3" ) )
                    {
                        wgp_b_best_ranking = (int)userdata.GetNumber( "brank_3" );
                    }

                    for(int i = 0; i < 4; ++i)
                    {
                        string key = Values.MakeString( "multi_rank_", (i + 1).ToString() );
                        if ( userdata.ContainsKey( key ) )
                        {
                            multi_rank_cnt[i] = (int)userdata.GetNumber( key );
                        }
                    }

                    if ( userdata.ContainsKey( "total_lp" ) )
                    {
                        multi_totalLP = (int)userdata.GetNumber( "total_lp" );
                    }

                    if ( userdata.ContainsKey( "today_lp" ) )
                    {
                        multi_todayLP = (int)userdata.GetNumber( "today_lp" );
                    }

                    if ( userdata.ContainsKey( "season_lp" ) )
                    {
                        multi_seasonLP = (int)userdata.GetNumber( "season_lp" );
                    }

                    Debug.Log( "User : " + userdata.ToString() );
                }

                if(_json.ContainsKey("monthly_fixed"))
                {
                    string dateFormatString = "yyyy-MM-dd"; // Your own date format
                    DateTime.TryParseExact(_json.GetString("monthly_fixed"), dateFormatString, null, DateTimeStyles.None, out monthlyDate);
                }
                else
                {
                    monthlyDate = new DateTime(1900, 1, 1);
                }
            }

            /// <summary>
            /// Writes the same keys that FromJsonObjectUserData reads, with every number stored as
            /// a double.
            /// </summary>
            public JSONObject ToJsonObject()
            {
                JSONObject jsonObject = new JSONObject();
                jsonObject.Add("uuid", (double)this.uuid);

                jsonObject.Add("gold", (double)this.gold);
                jsonObject.Add("gem", (double)this.gem);
                jsonObject.Add("bp", (double)this.bp);
                jsonObject.Add("vip_level", (double)this.vip_level);
                jsonObject.Add("vip_exp", (double)this.vip_exp);
                jsonObject.Add("selectCar", (double)this.selectCar);
                jsonObject.Add("ver", (double)this.ver);
                jsonObject.Add("username", this.DescInfo.nickname);
                jsonObject.Add("country", this.DescInfo.country);
                jsonObject.Add("level", (double)this.level);
                jsonObject.Add("exp", (double)this.exp);
                jsonObject.Add("pic_url", this.DescInfo.pic_url);
                jsonObject.Add("total_race_limit", (double)this.totalrace_limit);
                jsonObject.Add("total_race_cp", (double)this.totalrace_campaign);
                jsonObject.Add("total_race_dp", (double)this.totalrace_gp);
                jsonObject.Add("total_coin", (double)this.totalcoin);

                jsonObject.Add("drank_1", (double)this.wgp_d_1st_cnt);
                jsonObject.Add("drank_2", (double)this.wgp_d_2nd_cnt);
                jsonObject.Add("drank_3", (double)this.wgp_d_best_ranking);
                jsonObject.Add("crank_1", (double)this.wgp_c_1st_cnt);
                jsonObject.Add("crank_2", (double)this.wgp_c_2nd_cnt);
                jsonObject.Add("crank_3", (double)this.wgp_c_best_ranking);
                jsonObject.Add("brank_1", (double)this.wgp_b_1st_cnt);
                jsonObject.Add("brank_2", (double)this.wgp_b_2nd_cnt);
                jsonObject.Add("brank_3", (double)this.wgp_b_best_ranking);

                for ( int i = 0; i < 4; ++i )
                {
                    string key = Values.MakeString( "multi_rank_", ( i + 1 ).ToString() );
                    jsonObject.Add( key, (double)this.multi_rank_cnt[i] );
                }
                jsonObject.Add( "total_lp", (double)multi_totalLP );
                jsonObject.Add( "today_lp", ( double )multi_todayLP );
                jsonObject.Add( "season_lp", ( double )multi_seasonLP );

                return jsonObject;
            }

            /// <summary>
            /// Raises vip_level to at least 1 and sets the caps of Ticket, Token and Battery from
            /// that level's VIP row, creating missing batteries. It then asks the lobby to redraw
            /// tickets, which needs LobbyManager.Instance.
            /// </summary>
            private void ApplyVIPLevel()
            {
                if( vip_level < 1 )
                {
                    vip_level = 1;
                }
                MyData.Data.RV3_VIPTable table = MyData.Data.DataManager.GetRV3_VIPTable( vip_level );

                if ( battery.ContainsKey( MyData.Data.eTicketType.Ticket ) )
                {
                    battery[MyData.Data.eTicketType.Ticket].maxCount = table.VIPAddTicket;
                }
                else
                {
                    Battery battery_ = new Battery( MyData.Data.eTicketType.Ticket );
                    battery_.maxCount = table.VIPAddTicket;
                    battery.Add( MyData.Data.eTicketType.Ticket, battery_ );
                }

                if ( battery.ContainsKey( MyData.Data.eTicketType.Token ) )
                {
                    battery[MyData.Data.eTicketType.Token].maxCount = table.VIPAddToken;
                }
                else
                {
                    Battery battery_ = new Battery( MyData.Data.eTicketType.Token );
                    battery_.maxCount = table.VIPAddToken;
                    battery.Add( MyData.Data.eTicketType.Token, battery_ );
                }


                if ( battery.ContainsKey( MyData.Data.eTicketType.Battery ) )
                {
                    battery[MyData.Data.eTicketType.Battery].maxCount = table.BatteryMax;
                }
                else
                {
                    Battery battery_ = new Battery( MyData.Data.eTicketType.Battery );
                    battery_.maxCount = table.BatteryMax;
                    battery.Add( MyData.Data.eTicketType.Battery, battery_ );
                }

                LobbyManager.Instance.SetTicket_Reset();
            }
        }



        /// <summary>
        /// Max sizes RaceItemGroupLevel and the saved level array.
        /// </summary>
        public enum RaceItemGroup : int
        {
            Group1 = 0,
            Group2 = 1,
            Group3 = 2,
            Max = 3,
        }
    }
#endregion

}
