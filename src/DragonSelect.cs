/*
 * Shows which dragon is currently chosen. At start it hides every object in check, then shows the
 * one whose index matches DragonSettingManager.instance.ds. The DragonSettingManager instance must
 * already be assigned, which happens in that class's own Start.
 */
using UnityEngine;

public class DragonSelect : MonoBehaviour {

	public GameObject[] check;
		
	void Start () 
	{
		for(int i = 0; i < check.Length;i++ )
		{
			check[i].active = false;
		}
		
		// check[0] to check[5] pair with the six enum values in declaration order. Only the entry
		// for the current value is touched, so check must be at least that long.
		if(DragonSettingManager.instance.ds == DragonSettingManager.DragonSetting.dragon_rosea_1)
		{
			check[0].active = true;
		}
		else if(DragonSettingManager.instance.ds == DragonSettingManager.DragonSetting.dragon_aurum_2)
		{
			check[1].active = true;
		}
		else if(DragonSettingManager.instance.ds == DragonSettingManager.DragonSetting.dragon_rubrum_3)
		{
			check[2].active = true;
		}
		else if(DragonSettingManager.instance.ds == DragonSettingManager.DragonSetting.dragon_hracintho_4)
		{
			check[3].active = true;
		}
		else if(DragonSettingManager.instance.ds == DragonSettingManager.DragonSetting.dragon_vermicvrus_5)
		{
			check[4].active = true;
		}
		else if(DragonSettingManager.instance.ds == DragonSettingManager.DragonSetting.dragon_nigrum_6)
		{
			check[5].active = true;
		}
	}
}
