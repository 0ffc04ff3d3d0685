/*
 * Holds the selected dragon as a DragonSetting on a static instance that survives scene loads, and
 * mirrors it to the PlayerPrefs key lastdragon as a number from 1 to 6. Start restores the saved
 * number, or stores 1 on first run. LastDragonSetting saves a new choice and updates ds to match.
 */
using UnityEngine;

public class DragonSettingManager : MonoBehaviour {

	public static DragonSettingManager instance;
	
	public enum DragonSetting
	{
		dragon_rosea_1,	
		dragon_aurum_2,
		dragon_rubrum_3,	
		dragon_hracintho_4,
		dragon_vermicvrus_5,
		dragon_nigrum_6
	}
	
	public DragonSetting ds;
	// Use this for initialization
	void Start () {
		instance =this;
		Application.targetFrameRate = 60;
		// DontDestroyOnLoad keeps this object, and so the value reached through instance, alive
		// across scene changes.
		DontDestroyOnLoad(this);
		
		if(!PlayerPrefs.HasKey("lastdragon"))
		{
			ds = DragonSetting.dragon_rosea_1;
			PlayerPrefs.SetInt("lastdragon",1);
		}
		else
		{
			int character_num = PlayerPrefs.GetInt("lastdragon");
			
			// A stored number outside 1 to 6 matches no case, so ds keeps the value it already
			// held.
			switch(character_num)
			{
			case 1:
				ds = DragonSetting.dragon_rosea_1;
				break;
			case 2:
				ds = DragonSetting.dragon_aurum_2;
				break;
			case 3:
				ds = DragonSetting.dragon_rubrum_3;
				break;
			case 4:
				ds = DragonSetting.dragon_hracintho_4;
				break;
			case 5:
				ds = DragonSetting.dragon_vermicvrus_5;
				break;
			case 6:
				ds = DragonSetting.dragon_nigrum_6;
				break;
			}
		}
	}
	
	public void LastDragonSetting(int dragonNum)
	{
		// The number is saved before the switch. A value that matches no case below is still
		// stored, while ds stays as it was.
		PlayerPrefs.SetInt("lastdragon",dragonNum);
		switch(dragonNum)
		{
		case 1:
			ds = DragonSetting.dragon_rosea_1;
			break;
		case 2:
			ds = DragonSetting.dragon_aurum_2;
			break;
		case 3:
			ds = DragonSetting.dragon_rubrum_3;
			break;
		case 4:
			ds = DragonSetting.dragon_hracintho_4;
			break;
		case 5:
			ds = DragonSetting.dragon_vermicvrus_5;
			break;
		case 6:
			ds = DragonSetting.dragon_nigrum_6;
			break;
		}
	}
}
