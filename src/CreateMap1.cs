/*
 * Spawns enemies on a timer once createEnemyInMap is called: the first after 2 s, then one every
 * 1.5 s. Each spawn loads prefabs E1 to E9 in turn, parents the result under parentGamePlay, adds
 * it to listEnemyInMap and places it at camera x plus wCamera. E9 is placed 100 units further
 * left. The enemy gets a random integer y and follows the player.
 */
using UnityEngine;

public class CreateMap1 : MonoBehaviour
{
	private int countEnemy;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void createEnemyInMap() {
		InvokeRepeating ("createEnemy", 2f, 1.5f);
	}
	/**tao quai**/
	private void createEnemy() {
		GameObject go = null;
		float addXc = 0;
		// Cycles through the nine prefabs; e.g. countEnemy 17 gives 17 % 9 = 8, which selects E9.
		switch (countEnemy%9) {
		case 0:
			go = Instantiate(Resources.Load("Enemy/E1")) as GameObject;break;
		case 1:
			go = Instantiate(Resources.Load("Enemy/E2")) as GameObject;break;
		case 2:
			go = Instantiate(Resources.Load("Enemy/E3")) as GameObject;break;
		case 3:
			go = Instantiate(Resources.Load("Enemy/E4")) as GameObject;break;
		case 4:
			go = Instantiate(Resources.Load("Enemy/E5")) as GameObject;break;
		case 5:
			go = Instantiate(Resources.Load("Enemy/E6")) as GameObject;break;
		case 6:
			go = Instantiate(Resources.Load("Enemy/E7")) as GameObject;break;
		case 7:
			go = Instantiate(Resources.Load("Enemy/E8")) as GameObject;break;
		case 8:
			go = Instantiate(Resources.Load("Enemy/E9")) as GameObject;addXc = 100;break;
		default:
			go = Instantiate(Resources.Load("Enemy/E4")) as GameObject;break;
		}
		AbstractEnemy enemyMay = go.GetComponent<AbstractEnemy> ();
		go.transform.parent = MainGamePlay.Instance.parentGamePlay;
		MainGamePlay.Instance.listEnemyInMap.Add (go.transform);
		enemyMay.startCreateEnemy (MainGamePlay.Instance.controlPlayer.transform, 
		                           CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera - addXc,
		                           Random.Range((int)ConfigGameplayer.endMoveBot, (int)ConfigGameplayer.yMaxCamera));
		enemyMay.targetFollow = MainGamePlay.Instance.controlPlayer.transform;
		countEnemy ++;
		// The check follows the increment, so spawning stops after the 501st enemy.
		if (countEnemy > 500) {
			CancelInvoke("createEnemy");
		}
	}
}
