/*
 * Holds the mission table as a singleton created on first use. The constructor builds 21 fixed
 * missions, and GetInstance then runs Initialize, which reloads each cleared flag saved under the
 * mission's SaveName and counts cleared total-length missions into RunSpeedLevel. After a run,
 * IsClearMission checks the score manager's run length, fish count and total length against the
 * uncleared missions. DisplayClearMission does the same checks, then marks and saves the newly met
 * missions and lays out their UI rows. Mission IDs are 1-based and match the two-digit suffixes of
 * the Mission and CheckBox object names.
 */
using UnityEngine;

public class MissionData
{
	public enum MISSION_CATEGORY
	{
		/// <summary>
		/// AVOID and GOLD_FISH have no missions in the list and no case in the checks below.
		/// </summary>
		LENGTH = 1,
		AVOID, 
		FISH,
		GOLD_FISH,
		TOTAL_LENGTH,
		CATEGORY_MAX,		
	};

	public struct MISSION_DATA
	{
		public	int 					MissionID;			//ミッションID
		public	string					MissionName;		//ミッション名
		public	string					MissionDetail;		//ミッションの内容
		public	string					SaveName;			//セーブ名
		/// <summary>
		/// Cleared once the category's score value is greater than or equal to this threshold.
		/// </summary>
		public  int						Mission;			//内容
		public	MISSION_CATEGORY		MissionCategory;
		public	bool					isCleared;			//クリアしたかどうか
		
		public MISSION_DATA( int id, string name, string detail, string saveName, int num, MISSION_CATEGORY category, bool cleared )
		{
			MissionID		= id;
			MissionName		= name;
			MissionDetail	= detail;
			SaveName		= saveName;
			Mission			= num;
			MissionCategory	= category;
			isCleared		= cleared;
		}
	};
	
	private MissionData()
	{
		// Matches the number of entries built below.
		MissionNum = 21;
		MissionList = new MISSION_DATA[]
		{ 
			new MISSION_DATA(1, "50m繝阪さ",	  "RUN10" , "MISSION_LENGTH_1", 	50, MISSION_CATEGORY.LENGTH, false),
			new MISSION_DATA(2, "100m繝阪さ",  "RUN500", "MISSION_LENGTH_2",  100, MISSION_CATEGORY.LENGTH, false),
			new MISSION_DATA(3, "150m繝阪さ",  "RUN500", "MISSION_LENGTH_3",  150, MISSION_CATEGORY.LENGTH, false),
			new MISSION_DATA(4, "250m繝阪さ",  "RUN500", "MISSION_LENGTH_4",  250, MISSION_CATEGORY.LENGTH, false),
			new MISSION_DATA(5, "300m繝阪さ",  "RUN500", "MISSION_LENGTH_5",  300, MISSION_CATEGORY.LENGTH, false),
			new MISSION_DATA(6, "350m繝阪さ",  "RUN500", "MISSION_LENGTH_6",  350, MISSION_CATEGORY.LENGTH, false),
			new MISSION_DATA(7, "500m繝阪さ",  "RUN500", "MISSION_LENGTH_7",  500, MISSION_CATEGORY.LENGTH, false),
			new MISSION_DATA(8, "1000m繝阪さ", "RUN500", "MISSION_LENGTH_8",  1000, MISSION_CATEGORY.LENGTH, false),
			
			new MISSION_DATA(9 , "隕狗ｿ偵＞繝阪さ", "RUN500", "MISSION_FISH_1",   5 , MISSION_CATEGORY.FISH, false),
			new MISSION_DATA(10, "蜊贋ｺｺ蜑阪ロ繧ｳ", "RUN500", "MISSION_FISH_2",   10, MISSION_CATEGORY.FISH, false),
			new MISSION_DATA(11, "蛻晉ｴ壹ロ繧ｳ",  "RUN500", "MISSION_FISH_3",   20, MISSION_CATEGORY.FISH, false),
			new MISSION_DATA(12, "荳ｭ邏壹ロ繧ｳ",  "RUN500", "MISSION_FISH_4",   50, MISSION_CATEGORY.FISH, false),	
			new MISSION_DATA(13, "荳顔ｴ壹ロ繧ｳ",  "RUN500", "MISSION_FISH_5",   70, MISSION_CATEGORY.FISH, false),
			new MISSION_DATA(14, "驕比ｺｺ繝阪さ",  "RUN500", "MISSION_FISH_6",   100, MISSION_CATEGORY.FISH, false),
			new MISSION_DATA(15, "蟶ｫ蛹?繝阪さ",  "RUN500", "MISSION_FISH_7",   150, MISSION_CATEGORY.FISH, false),
			new MISSION_DATA(16, "螳檎挑繝阪さ",  "RUN500", "MISSION_FISH_8",   200, MISSION_CATEGORY.FISH, false),
			
			new MISSION_DATA(17, "繧ｸ繝ｧ繧ｮ繝ｳ繧ｰ", "RUN500", "MISSION_TOTAL_LENGTH_1", 1000, MISSION_CATEGORY.TOTAL_LENGTH, false),
			new MISSION_DATA(18, "繝ｩ繝ｳ繝九Φ繧ｰ", "RUN500", "MISSION_TOTAL_LENGTH_2", 3000, MISSION_CATEGORY.TOTAL_LENGTH, false),
			new MISSION_DATA(19, "蟶よｰ代?繝ｩ繧ｽ繝ｳ", "RUN500", "MISSION_TOTAL_LENGTH_3", 10000, MISSION_CATEGORY.TOTAL_LENGTH, false),
			new MISSION_DATA(20, "繝上?繝輔?繝ｩ繧ｽ繝ｳ", "RUN500", "MISSION_TOTAL_LENGTH_4", 20000, MISSION_CATEGORY.TOTAL_LENGTH, false),
			new MISSION_DATA(21, "繝輔Ν繝槭Λ繧ｽ繝ｳ", "RUN500", "MISSION_TOTAL_LENGTH_5", 42195, MISSION_CATEGORY.TOTAL_LENGTH, false),
		};
		
		for(int i = 0; i < MissionList.Length; i ++ )
		{
			MissionList[i].isCleared = SaveManager.GetBool( MissionList[i].SaveName );
		}
	}

	
	private static MissionData Instance = null;
	
	private int		runSpeedLevel;
	public int		RunSpeedLevel{ get { return runSpeedLevel; } }
	
	public static MissionData GetInstance()
	{
		if( Instance == null )
		{
			Instance = new MissionData();
			Instance.Initialize();
		}
		return Instance; 
	}
	
	public int MissionNum;
	
	private MISSION_DATA[] MissionList = null;
	
	public bool Initialize()
	{
		//MEMO セーブデータから読み込み
		runSpeedLevel = 0;
		for(int i = 0; i < MissionList.Length; i ++ )
		{
			MissionList[i].isCleared = SaveManager.GetBool( MissionList[i].SaveName );
			if( MissionList[i].isCleared 
			&&  MissionList[i].MissionCategory == MISSION_CATEGORY.TOTAL_LENGTH )
			{
				runSpeedLevel ++;
			}
		}
		// GetInstance calls this too, so a DornelioController object must already exist in the
		// scene on first access.
		GameObject.Find( "DornelioController" ).GetComponent<DornelioSetting>().Initialize();
		return true;
	}
	
	//MEMO ミッションセーブデータのチェックマークに値をセットする
	public void SetCheckBoxObject()
	{
		for(int i = 0; i < MissionList.Length; i ++ )
		{
			if( MissionList[i].isCleared )
			{
				// The list is 0-based and the object names are 1-based with two digits: i = 0
				// finds CheckBox01 and i = 20 finds CheckBox21.
				int index = i + 1;
				GameObject.Find( "CheckBox"+index.ToString("00") ).GetComponent<UISprite>().spriteName = "mission_check_on";
			}
		}
	}
	
	//MEMO ミッションを達成したかどうかのチェック
	public bool IsClearMission()
	{
		ScoreManager score = GameObject.Find( "ScoreManager" ).GetComponent<ScoreManager>();
		// The casts drop any fraction, so a run length of 49.9 does not meet the 50 threshold.
		int runLength 	= (int)score.RunLength;
		int fishNum		= score.FishNum;
		int totalLength	= (int)score.TotalLength;
		
		
		// Returns true at the first uncleared mission whose threshold is met and changes no state,
		// unlike DisplayClearMission.
		foreach( MISSION_DATA mission in MissionList )
		{
			if( !mission.isCleared )
			{
				switch( mission.MissionCategory )
				{
				case MISSION_CATEGORY.LENGTH:
					if( mission.Mission <= runLength )
					{
						return true;
					}
				break;
				case MISSION_CATEGORY.FISH:
					if( mission.Mission <= fishNum )
					{
						return true;
					}
				break;
				case MISSION_CATEGORY.TOTAL_LENGTH:
					if( mission.Mission <= totalLength )
					{
						return true;
					}
				break;
				default:
					break;
				}
			}
		}
		return false;

	}
	
	public void DisplayClearMission()
	{
		// ミッション達成の次の座標
		GameObject startMission = GameObject.Find("Mission01");
		float nextPos = startMission.transform.position.y;
		// Row spacing comes from the first two rows' y positions, read before any row moves; y 2.0
		// and 1.5 give a margin of 0.5.
		float margin  = GameObject.Find("Mission01").transform.position.y - GameObject.Find("Mission02").transform.position.y;

		int displayNum = 1;
		
		ScoreManager score = GameObject.Find( "ScoreManager" ).GetComponent<ScoreManager>();
		int runLength 	= (int)score.RunLength;
		int fishNum		= score.FishNum;
		int totalLength	= (int)score.TotalLength;
		
		// Each row is either moved or destroyed: newly met missions stack downward from
		// Mission01's y in list order; if only missions 3 and 9 are met, Mission03 goes to 2.0 and
		// Mission09 to 1.5.
		for( int i = 0 ; i < MissionList.Length; i ++ )
		{
			bool isClear = false;
			if( !MissionList[i].isCleared )
			{
				switch( MissionList[i].MissionCategory )
				{
				case MISSION_CATEGORY.LENGTH:
					if( MissionList[i].Mission <= runLength )
					{
						isClear = true;
						MissionList[i].isCleared = true;
					}
				break;
				case MISSION_CATEGORY.FISH:
					if( MissionList[i].Mission <= fishNum )
					{
						isClear = true;
						MissionList[i].isCleared = true;
					}
				break;
				case MISSION_CATEGORY.TOTAL_LENGTH:
					if( MissionList[i].Mission <= totalLength )
					{
						isClear = true;
						MissionList[i].isCleared = true;
						// Keeps RunSpeedLevel current without reloading the save data.
						runSpeedLevel ++;
					}
				break;
				}
				
				int index = i + 1;
				if( isClear )
				{
					// Written under the same SaveName that Initialize and the constructor read
					// back.
					SaveManager.Save( MissionList[i].SaveName, true );	
					
					GameObject.Find( "Mission" + index.ToString("00") ).transform.position = new Vector3( 0.0f, nextPos, 0.0f );
					nextPos -= margin;
					displayNum++;
				}	
				else
				{
					Object.Destroy( GameObject.Find( "Mission" + index.ToString("00") ) );
				}
			}
			else
			{
				int index = i + 1;
				Object.Destroy( GameObject.Find( "Mission" + index.ToString("00") ) );
			}
		}
	}
	
	public string GetSaveName( int id )
	{
		// id is the 1-based MissionID, so id 1 returns MISSION_LENGTH_1.
		return MissionList[ id - 1 ].SaveName;
	}

}
