/*
 * Picks the avatar sprite for one ranking row on Start: if the row's Name label matches the
 * top-ranked entry it gets a fixed sprite, otherwise it gets one of seven sprites at random.
 */
using UnityEngine;

public class RandomPicture : MonoBehaviour {

	int picNum;
	UISprite touxiang;

	// Use this for initialization
	void Start () {
		touxiang = gameObject.GetComponent<UISprite>();//unit的头像图片

		if(gameObject.transform.parent.FindChild("Name").GetComponent<UILabel>().text == GlobalVariable.listRanking[0].DT_Name){
			touxiang.spriteName = "baiji00101";
		}else{
			// Random.Range with ints excludes the upper bound, so picNum is 1 to 7 and every case
			// below can be hit.
			picNum= Random.Range(1, 8);//随机获取图片

			switch (picNum)
			{
			case 1:
				touxiang.spriteName = "baiji00101";
				break;
			case 2:
				touxiang.spriteName = "huangji00101";
				break;
			case 3:
				touxiang.spriteName = "hongji00101";
				break;
			case 4:
				touxiang.spriteName = "ziji00101";
				break;
			case 5:
				touxiang.spriteName = "lvji00101";
				break;
			case 6:
				touxiang.spriteName = "xiongcanji00101";
				break;
			case 7:
				touxiang.spriteName = "lanji00101";
				break;
			default:
				
				break;
			}
		}

	}
	


}
